// Stand-in for the Xceed WPF toolkit's TimePicker (assembly WPFToolkit.Extended): a box showing the
// time of day of Value as HH:mm; a typed time (H:mm) replaces the time and keeps Value's date
// (today when Value is empty). The Up and Down keys move it by a minute.
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace Xceed.Wpf.Toolkit
{
    public class TimePicker : TextBox
    {
        public static readonly DependencyProperty ValueProperty = DependencyProperty.Register("Value", typeof(DateTime?), typeof(TimePicker),
            new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault, (d, e) => ((TimePicker)d).ShowText()));

        public DateTime? Value { get { return (DateTime?)GetValue(ValueProperty); } set { SetValue(ValueProperty, value); } }

        public TimePicker()
        {
            VerticalContentAlignment = VerticalAlignment.Center;
            KeyDown += (s, e) => { if (e.Key == Key.Enter) TakeText(); };
            PreviewKeyDown += (s, e) => { if (e.Key == Key.Up || e.Key == Key.Down) { TakeText(); Value = (Value ?? DateTime.Today).AddMinutes(e.Key == Key.Up ? 1 : -1); e.Handled = true; } };
            LostKeyboardFocus += (s, e) => TakeText();
        }

        void TakeText()
        {
            TimeSpan t;
            if (Text.Trim() == "") Value = null;
            else if (TimeSpan.TryParseExact(Text.Trim(), new[] { "h\\:mm", "hh\\:mm", "h\\:mm\\:ss", "hh\\:mm\\:ss" }, CultureInfo.InvariantCulture, out t) && t < TimeSpan.FromDays(1))
                Value = (Value ?? DateTime.Today).Date + t;
            ShowText();
        }

        void ShowText()
        {
            Text = Value == null ? "" : Value.Value.ToString("HH:mm", CultureInfo.InvariantCulture);
        }
    }
}
