// Stand-in for the Telerik WPF tree (RadTreeView, RadTreeViewItem): a WPF TreeView whose items show a
// check box bound to IsChecked (raising Checked / Unchecked) and can load their children on demand:
// while IsLoadOnDemandEnabled is set the item shows its expander and raises LoadOnDemand when expanded.
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;

namespace Telerik.Windows.Controls
{
    public class RadTreeView : TreeView
    {
        public static readonly RoutedEvent CheckedEvent = RadTreeViewItem.CheckedEvent.AddOwner(typeof(RadTreeView));
        public static readonly RoutedEvent UncheckedEvent = RadTreeViewItem.UncheckedEvent.AddOwner(typeof(RadTreeView));
        public event EventHandler<RadRoutedEventArgs> Checked { add { AddHandler(CheckedEvent, value); } remove { RemoveHandler(CheckedEvent, value); } }
        public event EventHandler<RadRoutedEventArgs> Unchecked { add { AddHandler(UncheckedEvent, value); } remove { RemoveHandler(UncheckedEvent, value); } }
    }

    public class RadTreeViewItem : TreeViewItem
    {
        public static readonly DependencyProperty IsCheckedProperty = DependencyProperty.Register("IsChecked", typeof(bool?), typeof(RadTreeViewItem),
            new FrameworkPropertyMetadata(false, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault, (d, e) => ((RadTreeViewItem)d).OnIsCheckedChanged()));
        public static readonly RoutedEvent CheckedEvent = EventManager.RegisterRoutedEvent("Checked", RoutingStrategy.Bubble, typeof(EventHandler<RadRoutedEventArgs>), typeof(RadTreeViewItem));
        public static readonly RoutedEvent UncheckedEvent = EventManager.RegisterRoutedEvent("Unchecked", RoutingStrategy.Bubble, typeof(EventHandler<RadRoutedEventArgs>), typeof(RadTreeViewItem));
        public static readonly RoutedEvent LoadOnDemandEvent = EventManager.RegisterRoutedEvent("LoadOnDemand", RoutingStrategy.Direct, typeof(EventHandler<RadRoutedEventArgs>), typeof(RadTreeViewItem));

        public bool? IsChecked { get { return (bool?)GetValue(IsCheckedProperty); } set { SetValue(IsCheckedProperty, value); } }
        public event EventHandler<RadRoutedEventArgs> Checked { add { AddHandler(CheckedEvent, value); } remove { RemoveHandler(CheckedEvent, value); } }
        public event EventHandler<RadRoutedEventArgs> Unchecked { add { AddHandler(UncheckedEvent, value); } remove { RemoveHandler(UncheckedEvent, value); } }
        public event EventHandler<RadRoutedEventArgs> LoadOnDemand { add { AddHandler(LoadOnDemandEvent, value); } remove { RemoveHandler(LoadOnDemandEvent, value); } }

        bool loadOnDemand;
        public bool IsLoadOnDemandEnabled { get { return loadOnDemand; } set { loadOnDemand = value; ShowExpander(); } }

        static readonly DataTemplate checkHeader = CheckHeader();

        // The header: a check box bound to the item's IsChecked, then the header itself.
        static DataTemplate CheckHeader()
        {
            var box = new FrameworkElementFactory(typeof(CheckBox));
            box.SetBinding(ToggleButton.IsCheckedProperty, new Binding("IsChecked") { RelativeSource = new RelativeSource(RelativeSourceMode.FindAncestor, typeof(RadTreeViewItem), 1), Mode = BindingMode.TwoWay });
            box.SetValue(VerticalAlignmentProperty, VerticalAlignment.Center);
            box.SetValue(MarginProperty, new Thickness(0, 0, 4, 0));
            var header = new FrameworkElementFactory(typeof(ContentPresenter));
            header.SetBinding(ContentPresenter.ContentProperty, new Binding());
            var panel = new FrameworkElementFactory(typeof(StackPanel));
            panel.SetValue(StackPanel.OrientationProperty, Orientation.Horizontal);
            panel.AppendChild(box);
            panel.AppendChild(header);
            var template = new DataTemplate { VisualTree = panel };
            template.Seal();
            return template;
        }

        public RadTreeViewItem() { HeaderTemplate = checkHeader; }

        void OnIsCheckedChanged()
        {
            if (IsChecked == true) RaiseEvent(new RadRoutedEventArgs(CheckedEvent, this));
            else if (IsChecked == false) RaiseEvent(new RadRoutedEventArgs(UncheckedEvent, this));
        }

        protected override void OnExpanded(RoutedEventArgs e)
        {
            base.OnExpanded(e);
            if (IsLoadOnDemandEnabled) RaiseEvent(new RadRoutedEventArgs(LoadOnDemandEvent, this));
        }

        // The WPF item hides its expander while it has no children; one to be loaded on demand shows it.
        void ShowExpander()
        {
            var expander = GetTemplateChild("Expander") as UIElement;
            if (expander == null) return;
            if (loadOnDemand) expander.Visibility = Visibility.Visible;
            else expander.ClearValue(VisibilityProperty);
        }

        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
            ShowExpander();
        }
    }
}
