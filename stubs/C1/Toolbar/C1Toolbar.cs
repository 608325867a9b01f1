// Stand-in for ComponentOne C1.WPF.Toolbar (C1.WPF.Toolbar.4.dll): a toolbar of tabs, each tab
// holding groups and buttons in a row, as plain WPF controls.
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;

[assembly: XmlnsDefinition("http://schemas.componentone.com/winfx/2006/xaml", "C1.WPF.Toolbar")]

namespace C1.WPF.Toolbar
{
    /// <summary>The toolbar: one tab per C1ToolbarTabItem, headed by its Header.</summary>
    public class C1Toolbar : TabControl
    {
        protected override bool IsItemItsOwnContainerOverride(object item) { return item is TabItem; }

        protected override void PrepareContainerForItemOverride(DependencyObject element, object item)
        {
            base.PrepareContainerForItemOverride(element, item);
            var tab = item as C1ToolbarTabItem;
            if (tab != null) ((TabItem)element).Header = tab.Header;
        }
    }

    /// <summary>Items shown side by side, with the header under them.</summary>
    public class C1ToolbarItemsBase : HeaderedItemsControl
    {
        static C1ToolbarItemsBase()
        {
            var dock = new FrameworkElementFactory(typeof(DockPanel));
            var header = new FrameworkElementFactory(typeof(ContentPresenter));
            header.SetValue(ContentPresenter.ContentSourceProperty, "Header");
            header.SetValue(DockPanel.DockProperty, Dock.Bottom);
            header.SetValue(FrameworkElement.HorizontalAlignmentProperty, HorizontalAlignment.Center);
            dock.AppendChild(header);
            dock.AppendChild(new FrameworkElementFactory(typeof(ItemsPresenter)));
            TemplateProperty.OverrideMetadata(typeof(C1ToolbarItemsBase), new FrameworkPropertyMetadata(new ControlTemplate(typeof(C1ToolbarItemsBase)) { VisualTree = dock }));
            var row = new FrameworkElementFactory(typeof(StackPanel));
            row.SetValue(StackPanel.OrientationProperty, Orientation.Horizontal);
            ItemsPanelProperty.OverrideMetadata(typeof(C1ToolbarItemsBase), new FrameworkPropertyMetadata(new ItemsPanelTemplate(row)));
        }
    }

    public class C1ToolbarTabItem : C1ToolbarItemsBase { }

    public class C1ToolbarGroup : C1ToolbarItemsBase { }

    public class C1ToolbarButton : Button { }
}
