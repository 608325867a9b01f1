// Stand-in for Prism 5's XAML namespace: "http://www.codeplex.com/prism" names the regions namespace,
// so XAML can set prism:RegionManager.RegionName.
using System.Windows.Markup;

[assembly: XmlnsDefinition("http://www.codeplex.com/prism", "Microsoft.Practices.Prism.Regions")]
