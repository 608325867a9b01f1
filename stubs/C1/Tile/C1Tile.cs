// Stand-in for ComponentOne C1.WPF.Tile (C1.WPF.Tile.4.dll): a tile, a button that shows its
// Content with its Header under it.
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;

[assembly: XmlnsDefinition("http://schemas.componentone.com/winfx/2006/xaml", "C1.WPF.Tile")]

namespace C1.WPF.Tile
{
    public class C1Tile : Button
    {
        public static readonly DependencyProperty HeaderProperty = DependencyProperty.Register(
            "Header", typeof(object), typeof(C1Tile), new PropertyMetadata(null));

        static C1Tile()
        {
            var border = new FrameworkElementFactory(typeof(Border));
            border.SetValue(Border.BackgroundProperty, new TemplateBindingExtension(BackgroundProperty));
            border.SetValue(Border.BorderBrushProperty, new TemplateBindingExtension(BorderBrushProperty));
            border.SetValue(Border.BorderThicknessProperty, new TemplateBindingExtension(BorderThicknessProperty));
            var dock = new FrameworkElementFactory(typeof(DockPanel));
            var header = new FrameworkElementFactory(typeof(ContentPresenter));
            header.SetValue(ContentPresenter.ContentProperty, new TemplateBindingExtension(HeaderProperty));
            header.SetValue(DockPanel.DockProperty, Dock.Bottom);
            header.SetValue(FrameworkElement.MarginProperty, new Thickness(4));
            var content = new FrameworkElementFactory(typeof(ContentPresenter));
            content.SetValue(FrameworkElement.HorizontalAlignmentProperty, HorizontalAlignment.Center);
            content.SetValue(FrameworkElement.VerticalAlignmentProperty, VerticalAlignment.Center);
            dock.AppendChild(header);
            dock.AppendChild(content);
            border.AppendChild(dock);
            TemplateProperty.OverrideMetadata(typeof(C1Tile), new FrameworkPropertyMetadata(new ControlTemplate(typeof(C1Tile)) { VisualTree = border }));
        }

        public object Header { get { return GetValue(HeaderProperty); } set { SetValue(HeaderProperty, value); } }
    }
}
