using Microsoft.Practices.Unity;

namespace NorroBex.Modules.SOMPrmConfig
{
    /// <summary>
    /// SOMPrmConfigパッケージで使用するStaticクラス
    /// </summary>
    public static class StaticSOMPrmConfigClass
    {
        /// <summary>
        /// インスタンスのキャッシュ機能を提供するライブラリのコンテナを設定します。
        /// </summary>
        public static IUnityContainer Container { get; set; }
    }
}
