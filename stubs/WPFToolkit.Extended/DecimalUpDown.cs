// Stand-in for the Xceed WPF toolkit's DecimalUpDown (assembly WPFToolkit.Extended): a box for a
// decimal number kept between Minimum and Maximum, changed by typing, the arrow buttons, the Up and
// Down keys or the mouse wheel (steps of 1). ValueChanged is raised on each change of Value.
using System.Globalization;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;

namespace Xceed.Wpf.Toolkit
{
    public class DecimalUpDown : ContentControl
    {
        public static readonly DependencyProperty ValueProperty = DependencyProperty.Register("Value", typeof(decimal?), typeof(DecimalUpDown),
            new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault, (d, e) => ((DecimalUpDown)d).OnValueChanged(e), (d, v) => ((DecimalUpDown)d).Clamp((decimal?)v)));
        public static readonly DependencyProperty MinimumProperty = DependencyProperty.Register("Minimum", typeof(decimal?), typeof(DecimalUpDown),
            new PropertyMetadata(null, (d, e) => d.CoerceValue(ValueProperty)));
        public static readonly DependencyProperty MaximumProperty = DependencyProperty.Register("Maximum", typeof(decimal?), typeof(DecimalUpDown),
            new PropertyMetadata(null, (d, e) => d.CoerceValue(ValueProperty)));
        public static readonly RoutedEvent ValueChangedEvent = EventManager.RegisterRoutedEvent("ValueChanged", RoutingStrategy.Bubble, typeof(RoutedPropertyChangedEventHandler<object>), typeof(DecimalUpDown));

        public decimal? Value { get { return (decimal?)GetValue(ValueProperty); } set { SetValue(ValueProperty, value); } }
        public decimal? Minimum { get { return (decimal?)GetValue(MinimumProperty); } set { SetValue(MinimumProperty, value); } }
        public decimal? Maximum { get { return (decimal?)GetValue(MaximumProperty); } set { SetValue(MaximumProperty, value); } }
        public event RoutedPropertyChangedEventHandler<object> ValueChanged { add { AddHandler(ValueChangedEvent, value); } remove { RemoveHandler(ValueChangedEvent, value); } }

        readonly TextBox text = new TextBox { VerticalContentAlignment = VerticalAlignment.Center };

        public DecimalUpDown()
        {
            var up = new RepeatButton { Content = "▴", FontSize = 8, Padding = new Thickness(2, 0, 2, 0) };
            var down = new RepeatButton { Content = "▾", FontSize = 8, Padding = new Thickness(2, 0, 2, 0) };
            up.Click += (s, e) => Step(1);
            down.Click += (s, e) => Step(-1);
            text.KeyDown += (s, e) => { if (e.Key == Key.Enter) TakeText(); };
            text.PreviewKeyDown += (s, e) => { if (e.Key == Key.Up || e.Key == Key.Down) { Step(e.Key == Key.Up ? 1 : -1); e.Handled = true; } };
            text.MouseWheel += (s, e) => { if (text.IsKeyboardFocusWithin) Step(e.Delta > 0 ? 1 : -1); };
            text.LostKeyboardFocus += (s, e) => TakeText();
            var buttons = new UniformGrid { Columns = 1 };
            buttons.Children.Add(up); buttons.Children.Add(down);
            var panel = new DockPanel();
            DockPanel.SetDock(buttons, Dock.Right);
            panel.Children.Add(buttons); panel.Children.Add(text);
            Content = panel;
        }

        decimal? Clamp(decimal? v)
        {
            if (v == null) return null;
            if (Maximum != null && v > Maximum) v = Maximum;
            if (Minimum != null && v < Minimum) v = Minimum;
            return v;
        }

        void Step(int by)
        {
            TakeText();
            Value = (Value ?? Minimum ?? 0) + by;
        }

        void OnValueChanged(DependencyPropertyChangedEventArgs e)
        {
            ShowText();
            RaiseEvent(new RoutedPropertyChangedEventArgs<object>(e.OldValue, e.NewValue, ValueChangedEvent));
        }

        // Takes the typed number; text that is no number puts the current value back in the box.
        void TakeText()
        {
            decimal v;
            if (text.Text.Trim() == "") Value = null;
            else if (decimal.TryParse(text.Text, NumberStyles.Number, CultureInfo.CurrentCulture, out v)) Value = v;
            ShowText();
        }

        void ShowText()
        {
            text.Text = Value == null ? "" : Value.Value.ToString(CultureInfo.CurrentCulture);
        }
    }
}
