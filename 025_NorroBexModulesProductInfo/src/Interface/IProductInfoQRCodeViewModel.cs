using System;
using System.Collections.Generic;
using NorroBex.Modules.ProductInfo.DataItem;

namespace NorroBex.Modules.ProductInfo.Interface
{
    /// <summary>
    /// QRCode画面のインターフェイス
    /// </summary>
    public interface IProductInfoQRCodeViewModel : IDisposable
    {
        /// <summary>
        /// 表示データの設定
        /// </summary>
        IObservableProductInfoModel ObservableParameterM { set; }

        /// <summary>
        /// QRCodeデータセット
        /// </summary>
        /// <param name="qrCodeList"></param>
        void Initialize(List<ItemProductInfoQRCodeValue> qrCodeList);
    }
}
