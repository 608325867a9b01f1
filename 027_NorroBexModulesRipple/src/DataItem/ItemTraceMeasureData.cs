/*
 * Collects everything shown for one loaded trace. It holds the analog and I/O trace lines (each
 * pairing a type with its ItemTraceData), axis scroll info, the servo header, sampling conditions,
 * user parameters, IO position help and option data, plus status and button state.
 */
using NorroBex.Infrastructure.Interfaces;
using System;
using System.Collections.Generic;

namespace NorroBex.Modules.Ripple.DataItem
{
    public class ItemTraceMeasureData
    {

        /// <summary>
        /// The lists are created empty, but the single-object members (dataServo, dataCond,
        /// dataUser, dataIoOrigin, dataOption) start null and must be assigned before use. Nothing
        /// here keeps usMeasureAxis and usMeasureAxisData the same length.
        /// </summary>
        public List<long> lGrpEntryNum { get; set; } = new List<long>();                    //2021/06/22 グループ配置順序（トレース種）
        public List<ItemTraceInfo> dataTrace { get; set; } = new List<ItemTraceInfo>();     //アナログトレース種
        public List<ItemTraceIoInfo> dataIO { get; set; } = new List<ItemTraceIoInfo>();    //I/Oトレース種
        public List<ItemTraceGraphAxisData> dataAxis { get; set; } = new List<ItemTraceGraphAxisData>();    //X軸、Y軸スクロールバー情報
        public int nListOrder { get; set; }                                                 //一致したACC表上位
        public String szFileName { get; set; }                                              //トレースファイル名
        public UInt16 usStatus { get; set; }              // 波形表示ステータス
        public UInt16 usType { get; set; }                // トレースファイルのタイプ
        public ItemServoInfo dataServo { get; set; }                                        //Ｆｌａｓｈ読出しデータ
        public ItemTraceConData dataCond { get; set; }                                      //Flash設定内容
        public ItemTraceUserPrmData dataUser { get; set; }                                  //ユーザパラメータ
        public Int64 lBtnStatus { get; set; }                                               //ボタン押し状態
        public List<UInt16> usMeasureAxis { get; set; } = new List<UInt16>();                 //トレース接続リスト
        public List<UInt16> usMeasureAxisData { get; set; } = new List<UInt16>();             //トレース整数部桁数

        public ItemTraceIoOriginData dataIoOrigin { get; set; }                             //IO位置補助情報
        public ItemTraceOptionData dataOption { get; set; }                                 //Ｆｌａｓｈ取得オプション情報
        public UInt16 nServoType{ get; set; }                                                       //サーボタイプ
    }
}
