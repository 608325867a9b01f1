// Stand-in for ComponentOne C1.WPF.FlexGrid.4.dll: the XAML namespace of the grid, and namespaces
// that callers import with a using line while using none of their types.
using System.Windows.Markup;

[assembly: XmlnsDefinition("http://schemas.componentone.com/winfx/2006/xaml", "C1.WPF.FlexGrid")]

namespace C1.WPF.FlexGrid.Primitives { internal static class NamespaceInfo { } }
namespace C1.WPF.FlexGrid.Cells { internal static class NamespaceInfo { } }
