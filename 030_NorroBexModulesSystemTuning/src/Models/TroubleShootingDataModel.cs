/*
 * Keeps a product info service resolved from the Unity container at construction. GetAxisImagePath
 * returns an empty string to every caller.
 */
using NorroBex.Infrastructure.Interfaces;
using Microsoft.Practices.Unity;

namespace NorroBex.Modules.SystemTuning.Models
{
    /// <summary>
    /// トラブルシューティングデータモデル
    /// </summary>
    class TroubleShootingDataModel
    {
        #region フィールド

        // プロダクト情報サービス
        private readonly IProductInfoService productInfoService;

        #endregion

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="container">コンテナ</param>
        /// <param name="axisCompornentId">対象軸</param>
        public TroubleShootingDataModel(IUnityContainer container, uint axisCompornentId)
        {
            // Resolve throws if the container cannot supply an IProductInfoService, so
            // construction fails rather than leaving the field null.
            productInfoService = container.Resolve<IProductInfoService>();
        }

        /// <summary>
        /// 軸画像のパスを返します。
        /// </summary>
        /// <returns></returns>
        public string GetAxisImagePath()
        {
            return "";
        }
    }
}
