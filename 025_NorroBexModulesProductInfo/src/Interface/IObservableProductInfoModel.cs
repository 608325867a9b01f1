using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using NorroBex.Modules.ProductInfo.DataItem;

namespace NorroBex.Modules.ProductInfo.Interface
{
    /// <summary>
    /// プロダクト情報のインターフェース情報
    /// </summary>
    public interface IObservableProductInfoModel : IDisposable
    {
        /// <summary>
        /// プロダクト情報のリスト
        /// </summary>
        ObservableCollection<ItemProductInfoDisp> ProductInfoData { get; }

        /// <summary>
        /// QRCode用のデータリスト
        /// </summary>
        /// <param name="servoComponentId"></param>
        /// <param name="resultValue"></param>
        /// <returns></returns>
        List<ItemProductInfoQRCodeValue> GetQRCodeList(uint servoComponentId, out long resultValue);

        /// <summary>
        /// ファイル取得用リスト
        /// </summary>
        /// <returns></returns>
        List<string> GetFileExportList();

        /// <summary>
        /// 初期化
        /// </summary>
        void ProductInfoInit(List<uint> list, uint svId);

        /// <summary>
        /// サーボ情報
        /// </summary>
        Dictionary<uint, ItemProductInfoServoHeader> DictServoInfo { get; }

        /// <summary>
        /// サーボ情報表示開始(一覧表示)
        /// </summary>
        /// <param name="list"></param>
        /// <returns></returns>
        uint ProductInfoBegin(List<uint> list);

        /// <summary>
        /// サーボ情報終了
        /// </summary>
        /// <param name="list"></param>
        /// <returns></returns>
        uint ProductInfoEnd(List<uint> list);

        /// <summary>
        /// 選択されたサーボリスト情報の削除
        /// </summary>
        /// <param name="list"></param>
        long DeleteServoList(List<uint> list);

        /// <summary>
        /// 製品の対応、非対応の確認
        /// </summary>
        uint CheckConnectServo(uint servoCmpId);

        /// <summary>
        /// コネクト対象のサーボを探し出す
        /// </summary>
        /// <param name="servoCmpId"></param>
        void SetConnectServoBegin(uint servoCmpId, uint errorCode);

        /// <summary>
        /// コネクトしていいモータデータか判断
        /// </summary>
        /// <param name="servoCmpId"></param>
        void SetConnectServoEnd(uint servoCmpId);
    }
}
