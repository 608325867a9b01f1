// Stand-in for ComponentOne C1.WPF.4.dll: the XAML namespace of the ComponentOne controls, and
// namespaces that callers import with a using line while using none of their types.
using System.Windows.Markup;

[assembly: XmlnsDefinition("http://schemas.componentone.com/winfx/2006/xaml", "C1.WPF")]
[assembly: XmlnsDefinition("http://schemas.componentone.com/winfx/2006/xaml", "C1.WPF.C1Chart")]
[assembly: XmlnsPrefix("http://schemas.componentone.com/winfx/2006/xaml", "c1")]

namespace C1.WPF.C1Chart.Extended { internal static class NamespaceInfo { } }
namespace C1.WPF.C1Chart.Imaging { internal static class NamespaceInfo { } }
namespace C1.WPF.DataGrid { internal static class NamespaceInfo { } }
