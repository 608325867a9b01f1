using Microsoft.Practices.Unity;

namespace NorroBex.Functions.Adapter
{
    /// <summary>
    /// Adapterパッケージで使用するStaticクラス
    /// </summary>
    public static class StaticAdapterClass
    {
        /// <summary>
        /// インスタンスのキャッシュ機能を提供するライブラリのコンテナを設定します。
        /// </summary>
        public static IUnityContainer Container { get; set; }
    }
}
