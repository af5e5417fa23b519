// Stand-in for the Telerik WPF ribbon (RadRibbonView, RadRibbonTab, RadRibbonGroup, RadButtonGroup,
// RadRibbonButton) and RadPanelBarItem. The ribbon is a TabControl of RadRibbonTab tabs; a tab holds
// its groups, a group its buttons, in Items, as placed in XAML. A double click on a tab's header
// minimizes the ribbon to its tab headers, or restores it.
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Markup;

namespace Telerik.Windows.Controls
{
    public class RadRibbonView : TabControl
    {
        public static readonly DependencyProperty IsMinimizedProperty = DependencyProperty.Register("IsMinimized", typeof(bool), typeof(RadRibbonView),
            new PropertyMetadata(false, (d, e) => ((RadRibbonView)d).OnIsMinimizedChanged()));
        public static readonly RoutedEvent MinimizedChangedEvent = EventManager.RegisterRoutedEvent("MinimizedChanged", RoutingStrategy.Bubble, typeof(EventHandler<RadRoutedEventArgs>), typeof(RadRibbonView));

        public bool IsMinimized { get { return (bool)GetValue(IsMinimizedProperty); } set { SetValue(IsMinimizedProperty, value); } }
        public event EventHandler<RadRoutedEventArgs> MinimizedChanged { add { AddHandler(MinimizedChangedEvent, value); } remove { RemoveHandler(MinimizedChangedEvent, value); } }
        // The selected tab changed (the tab selection only, not that of controls inside the tabs).
        public new event EventHandler<RadSelectionChangedEventArgs> SelectionChanged;

        void OnIsMinimizedChanged()
        {
            foreach (var tab in Items)
                if (tab is RadRibbonTab)
                    ((RadRibbonTab)tab).groups.Visibility = IsMinimized ? Visibility.Collapsed : Visibility.Visible;
            RaiseEvent(new RadRoutedEventArgs(MinimizedChangedEvent, this));
        }

        protected override void OnSelectionChanged(SelectionChangedEventArgs e)
        {
            base.OnSelectionChanged(e);
            if (SelectionChanged != null)
                SelectionChanged(this, new RadSelectionChangedEventArgs(e.RoutedEvent, e.RemovedItems, e.AddedItems));
        }
    }

    [ContentProperty("Items")]
    public class RadRibbonTab : TabItem
    {
        internal readonly ItemsControl groups = RadButtonGroup.Row();
        public RadRibbonTab() { Content = groups; }
        public ItemCollection Items { get { return groups.Items; } }

        protected override void OnMouseDoubleClick(MouseButtonEventArgs e)
        {
            base.OnMouseDoubleClick(e);
            var view = ItemsControl.ItemsControlFromItemContainer(this) as RadRibbonView;
            if (view != null) view.IsMinimized = !view.IsMinimized;
        }
    }

    [ContentProperty("Items")]
    public class RadRibbonGroup : GroupBox
    {
        readonly ItemsControl buttons = RadButtonGroup.Row();
        public RadRibbonGroup() { Content = buttons; Margin = new Thickness(2, 0, 2, 0); }
        public ItemCollection Items { get { return buttons.Items; } }
    }

    public class RadButtonGroup : ItemsControl
    {
        public RadButtonGroup() { ItemsPanel = Row().ItemsPanel; }

        // An ItemsControl laying its items out in a row.
        internal static ItemsControl Row()
        {
            var panel = new FrameworkElementFactory(typeof(StackPanel));
            panel.SetValue(StackPanel.OrientationProperty, Orientation.Horizontal);
            return new ItemsControl { ItemsPanel = new ItemsPanelTemplate(panel) };
        }
    }

    public class RadRibbonButton : Button
    {
    }

    public class RadPanelBarItem : Expander
    {
    }
}
