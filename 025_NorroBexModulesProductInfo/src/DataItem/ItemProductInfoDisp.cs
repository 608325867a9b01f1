/*
 * One display row of the product information grid, carrying four identity ids (servo component,
 * motor component, product, detail), a series id, flags for header, expand and select state, seven
 * text columns, and a check-box flag for each text column. The text columns raise change
 * notifications through Prism's BindableBase, so a bound view refreshes when they are set. The ids
 * and flags are plain auto-properties and notify nothing. The ids come from the group constants
 * below, which alias the base ids in ProductInfoCommon. Through IEquatable, two rows are equal
 * when all four identity ids match, whatever their text.
 */
using System;
using Microsoft.Practices.Prism.Mvvm;

namespace NorroBex.Modules.ProductInfo.DataItem
{
    /// <summary>
    /// プロダクト情報データクラス
    /// </summary>
    public class ItemProductInfoDisp : BindableBase, IEquatable<ItemProductInfoDisp>
    {
        #region "定数・列挙定義"
        // 行のID (ProductId/DetailId)。見出し行は ProductId と DetailId が同じ値になる
        public const Int64 HEADER_ID_SERVONAME = ProductInfoCommon.BASE_ID_SERVO_BASE;             // Ｔｙｐｅ名称
        /// <summary>
        /// Each device group has a header id ending in hex 0 and item ids counting up from 1. For
        /// the motor group, the header is 0x20, the motor item 0x21 and its encoder item 0x22.
        /// </summary>
        public const Int64 HEADER_ID_SERVO = ProductInfoCommon.BASE_ID_SERVO;                      // サーボパック
        public const Int64 ITEM_ID_SERVO = ProductInfoCommon.BASE_ID_SERVO_INFO;
        public const Int64 HEADER_ID_MOTOR = ProductInfoCommon.BASE_ID_MOTER;                      // モータ
        public const Int64 ITEM_ID_MOTOR = ProductInfoCommon.BASE_ID_MOTER_INFO;
        public const Int64 ITEM_ID_MOTOR_ENC = ProductInfoCommon.BASE_ID_MOTER_ENCODER_INFO;
        public const Int64 HEADER_ID_CM_OPTION = ProductInfoCommon.BASE_ID_OPCM_STR_GRP;           // オプション(VVV)
        /// <summary>
        /// Equal to HEADER_ID_CM_OPTION (0x30), so an item row built with this id carries the same
        /// value as its group header. The same holds for the F-Safety and F-OPT pairs below.
        /// </summary>
        public const Int64 ITEM_ID_CM_OPTION = ProductInfoCommon.BASE_ID_OPCM_STR_GRP;
        public const Int64 ITEM_ID_CM_OPTION_CARD = ProductInfoCommon.BASE_ID_OPCM_STR_GRP_INFO;
        public const Int64 HEADER_ID_SF_OPTION = ProductInfoCommon.BASE_ID_OPSAFETY_STR_GRP;       // オプション(F-Safety)
        public const Int64 ITEM_ID_SF_OPTION = ProductInfoCommon.BASE_ID_OPSAFETY_STR_GRP;
        public const Int64 ITEM_ID_SF_OPTION_CARD = ProductInfoCommon.BASE_ID_OPSAFETY_STR_GRP_INFO;
        public const Int64 HEADER_ID_FB_OPTION = ProductInfoCommon.BASE_ID_OPFB_STR_GRP;           // オプション(F-OPT)
        public const Int64 ITEM_ID_FB_OPTION = ProductInfoCommon.BASE_ID_OPFB_STR_GRP;
        public const Int64 ITEM_ID_FB_OPTION_CARD = ProductInfoCommon.BASE_ID_OPFB_STR_GRP_INFO;
        public const Int64 ITEM_ID_FB_OPTION_MOTOR = ProductInfoCommon.BASE_ID_OPFB_STR_GRP_MOTER_INFO;
        public const Int64 ITEM_ID_FB_OPTION_ENC = ProductInfoCommon.BASE_ID_OPFB_STR_GRP_ENCODER_INFO;
        public const Int64 HEADER_ID_CONVERTER = ProductInfoCommon.BASE_ID_CONVERTER;              // コンバータ
        public const Int64 ITEM_ID_CONVERTER = ProductInfoCommon.BASE_ID_CONVERTER_INFO;
        public const Int64 HEADER_ID_MOTOR_SERVO = ProductInfoCommon.BASE_ID_SERVOMOTOR;           // サーボモータ
        public const Int64 ITEM_ID_MOTOR_SERVO = ProductInfoCommon.BASE_ID_SERVOMOTOR_INFO;
        #endregion

        #region "メンバ変数"
        /// <summary>
        /// Backing fields for the notifying text properties; as reference fields they stay null
        /// until first assigned.
        /// </summary>
        string _numberSpace;		    // 軸名称
        string _dispNameBase;           // 基本名
        string _productName;            // 製品名
        string _serialNo;               // シリアル№
        string _date;                   // 製造年月
        string _softVersion;            // ソフトバージョン
        string _remarks;                // 備考
        #endregion

        #region "メンバ関数"
        /// <summary>
        /// Leaves every id at 0 and every text and flag at its default.
        /// </summary>
        public ItemProductInfoDisp()
        {
        }

        /// <summary>
        /// Sets only the four ids that Equals compares; series, flags and text stay at their
        /// defaults for the caller to fill in.
        /// </summary>
        public ItemProductInfoDisp(uint svId, uint mtId, Int64 prdId, Int64 dtlId)
        {
            ServoComponentId = svId;
            MotorComponentId = mtId;
            ProductId = prdId;
            DetailId = dtlId; ;
        }

        /// <summary>
        /// サーボパックのコンポーネントID
        /// </summary>
        public uint ServoComponentId { get; set; }

        /// <summary>
        /// サーボモータのコンポーネントID
        /// </summary>
        public uint MotorComponentId { get; set; }

        /// <summary>
        /// プロダクトID
        /// サーボパック1件に対してモータ情報の数分生成する
        /// </summary>
        public Int64 ProductId { get; set; }

        /// <summary>
        /// 明細ID
        /// </summary>
        public Int64 DetailId { get; set; }

        /// <summary>
        /// シリーズ種別
        /// </summary>
        public uint SeriesId { get; set; }

        /// <summary>
        /// HeaderFlg, OpenFlg, SelectFlg and ServoName notify nothing, so a view bound to them is
        /// not updated when they change after binding.
        /// </summary>
        public bool HeaderFlg { get; set; }  			// ヘッダのOFF/ON

        public bool OpenFlg { get; set; }               // 開閉OPEN/Close

        public bool SelectFlg { get; set; }             // 選択
        
        public String ServoName { get; set; }           // サーボ名

        /// <summary>
        /// 軸名称
        /// </summary>
        public String NumberSpace
        {
            get { return _numberSpace; }
            set
            {
                // Assigns the value and then raises the change for NumberSpace every time, even
                // when the value is the same; the other text setters below follow this pattern.
                _numberSpace = value; OnPropertyChanged(() => NumberSpace);
            }
        }

        /// <summary>
        /// 基本名
        /// </summary>
        public String DispBaseName
        {
            // The property is DispBaseName while its backing field is _dispNameBase;
            // ProductInfoCommon.DISP_BASENAME holds the property's name.
            get { return _dispNameBase; }
            set
            {
               _dispNameBase = value; OnPropertyChanged(() => DispBaseName);
            }
        }

        /// <summary>
        /// 製品名
        /// </summary>
        public String ProductName
        {
            get { return _productName; }
            set
            {
                _productName = value; OnPropertyChanged(() => ProductName);
            }
        }

        /// <summary>
        /// シリアル番号
        /// </summary>
        public String SerialNo
        {
            get { return _serialNo; }
            set
            {
                _serialNo = value; OnPropertyChanged(() => SerialNo);
            }
        }

        /// <summary>
        /// 製造年月
        /// </summary>
        public String Date
        {
            get { return _date; }
            set
            {
                _date = value; OnPropertyChanged(() => Date);
            }
        }

        /// <summary>
        /// ソフトバージョン
        /// </summary>
        public String SoftVersion
        {
            get { return _softVersion; }
            set
            {
                _softVersion = value; OnPropertyChanged(() => SoftVersion);
            }
        }

       /// <summary>
       /// 備考
       /// </summary>
        public String Remarks
        {
            get { return _remarks; }
            set
            {
                _remarks = value; OnPropertyChanged(() => Remarks);
            }
        }

        /// <summary>
        /// 製品名チェックボックスFlg
        /// </summary>
        public bool ProductNameFlg { get; set; }

        /// <summary>
        /// シリアル番号チェックボックスFlg
        /// </summary>
        public bool SerialNoFlg { get; set; }

        /// <summary>
        /// 製造年月チェックボックスFlg
        /// </summary>
        public bool DateFlg { get; set; }

        /// <summary>
        /// ソフトバージョンチェックボックスFlg
        /// </summary>
        public bool SoftVersionFlg { get; set; }

        /// <summary>
        /// 備考チェックボックスFlg
        /// </summary>
        public bool RemarksFlg { get; set; }

        /// <summary>
        /// 比較
        /// </summary>
        /// <param name="other"></param>
        /// <returns></returns>
        public bool Equals(ItemProductInfoDisp other)
        {
            // A null other gives false. Otherwise only the four ids decide: two rows with
            // ProductId 0x20 and DetailId 0x21 under the same servo and motor ids are equal even
            // if their SerialNo or Remarks differ.
            bool flg = false;
            if (other != null)
            {
                if (ServoComponentId == other.ServoComponentId && MotorComponentId == other.MotorComponentId &&
                    ProductId == other.ProductId && DetailId == other.DetailId)
                {
                    flg = true;
                }
            }
            return flg;
        }

        #endregion

    }
}
