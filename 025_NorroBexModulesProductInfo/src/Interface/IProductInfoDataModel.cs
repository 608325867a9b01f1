using Microsoft.Practices.Prism.Mvvm;
using NorroBex.Modules.ProductInfo.DataItem;
using System.Collections.Generic;

namespace NorroBex.Modules.ProductInfo.Interface
{
    /// <summary>
    /// プロダクト情報表示処理のインターフェイス
    /// </summary>
    public interface IProductInfoDataModel
    {
        /// <summary>
        /// サーボ情報辞書
        /// </summary>
        Dictionary<uint, ItemProductInfoServoHeader> ServoInfoDict { get; set; }

        /// <summary>
        /// 表示用リスト取得
        /// </summary>
        /// <returns></returns>
        IList<ItemProductInfoDisp> GetProductInfoDispList();

        /// <summary>
        /// 選択されたサーボリスト情報の削除
        /// </summary>
        long DeleteServoList(List<uint> list);

        /// <summary>
        /// モータヘッダー情報を取得
        /// </summary>
        /// <param name="componentId"></param>
        /// <returns></returns>
        ItemProductInfoMotorHeader GetMotorHeader(uint componentId);

        /// <summary>
        /// サーボヘッダー情報を取得
        /// </summary>
        /// <param name="componentId"></param>
        /// <param name="filePath"></param>
        /// <returns></returns>
        ItemProductInfoServoHeader GetServoHeader(uint componentId, string filePath);

        /// <summary>
        /// プロダクト情報を表示用リストに追加,作成する
        /// </summary>
        /// <param name="servoInfo"></param>
        void CreateProductInfoData(ItemProductInfoServoHeader servoInfo);

        /// <summary>
        /// プロダクト情報を取得する
        /// </summary>
        /// <param name="servoInfo"></param>
        /// <returns></returns>
        bool GetProductInfo(ItemProductInfoServoHeader servoInfo);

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
