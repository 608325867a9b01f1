using Microsoft.Practices.Prism.Modularity;
using Microsoft.Practices.Prism.Regions;
using Microsoft.Practices.Unity;
using NorroBex.Modules.SigmaLinkII.Views;

namespace NorroBex.Modules.SigmaLinkII
{
  /// <summary>
  /// SWPlusのEntry(SigmaLinkII)
  /// </summary>
  internal class SigmaLinkIIModule : IModule
  {
    /// <summary>
    /// Unity UnityContainer
    /// </summary>
    private readonly IUnityContainer _container;
    /// <summary>
    /// Prism IRegionManager
    /// </summary>
    private readonly IRegionManager _regionManager;

    /// <summary>
    /// Constructor
    /// </summary>
    /// <param name="container">Unity UnityContainer</param>
    /// <param name="regionManager">Prism IRegionManager</param>
    public SigmaLinkIIModule(IUnityContainer container, IRegionManager regionManager)
    {
      _container = container;
      _regionManager = regionManager;
    }

    /// <summary>
    /// ｲﾆｼｬﾗｲｽﾞ処理
    /// </summary>
    public void Initialize()
    {
      // ﾒｲﾝﾋﾞｭｰ（FuncCallServiceが開く。ﾅﾋﾞｹﾞｰｼｮﾝはﾋﾞｭｰ名で解決）
      _container.RegisterType<object, SigmaLinkIIMainView>(typeof(SigmaLinkIIMainView).Name);
    }
  }
}
