using System;
using System.Collections.Generic;
using NorroBex.Modules.ProductInfo.Views;

namespace NorroBex.Modules.ProductInfo.Interface
{
    /// <summary>
    /// グリッド表示のインターフェイス
    /// </summary>
    public interface IProductInfoGridViewModel : IDisposable
    {
        /// <summary>
        /// 表示データの設定
        /// </summary>
        IObservableProductInfoModel ObservableParameterM { set; }

        /// <summary>
        /// 本体画面を保持
        /// </summary>
        ProductInfoView ProductView { get; set; }

        /// <summary>
        /// View閉じろハンドラ
        /// </summary>
        EventHandler ViewCloseHandler { set; get; }

        /// <summary>
        /// 終了ボタンの制御
        /// </summary>
        bool ViewCloseFlg { set; get; }

        /// <summary>
        /// サーボ情報設定
        /// </summary>
        /// <param name="u32ErrorCode"></param>
        void SetServoData(uint u32ErrorCode);

        /// <summary>
        /// 削除可能かどうか
        /// </summary>
        /// <returns>削除できる場合はtrueを返却する</returns>
        bool CanDelete(List<uint> compIdList);

        /// <summary>
        /// 削除する
        /// </summary>
        void Deleted(List<uint> compIdList);

        /// <summary>
        /// 終了ボタンの制御
        /// </summary>
        /// <returns></returns>
        bool CanClose();

        /// <summary>
        /// 終了
        /// </summary>
        void Close();
    }
}
