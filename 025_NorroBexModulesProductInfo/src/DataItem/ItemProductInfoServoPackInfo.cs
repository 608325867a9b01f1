using System;
using System.Collections.Generic;

namespace NorroBex.Modules.ProductInfo.DataItem
{
    /// <summary>
    /// サーボパック単位の情報クラス
    /// </summary>
    public class ItemProductInfoServoPackInfo : IEquatable<ItemProductInfoServoPackInfo>
    {
        /// <summary>
        /// One servo pack with its motors and option cards, gathered before being turned into
        /// display rows.
        /// </summary>
        public ItemProductInfoServoPackInfo()
        {
        }

        /// <summary>
        /// インデックス
        /// </summary>
        public int Index { get; set; }

        /// <summary>
        /// シリーズID（プロダクト）
        /// </summary>
        public UInt32 SeriesID { get; set; }


        /// <summary>
        /// シリーズ（サーボパックは固定記載、プロダクト）
        /// </summary>
        public string Series { get; set; }

        
        /// <summary>
        /// 基本名（空白＋モータ＋エンコーダ＋（変換器））
        /// </summary>
        public string BasicName { get; set; }


        /// <summary>
        /// サーボID（サーボパック‐プロダクト）
        /// </summary>
        public UInt32 ServoID { get; set; }


        /// <summary>
        /// オプションID（サーボパック‐プロダクト）
        /// </summary>
        public UInt32 OptionID { get; set; }


        /// <summary>
        /// サーボパック情報
        /// </summary>
        public ServoPackInfo ServoInfo { get; set; }


        /// <summary>
        /// モータ情報
        /// </summary>
        public Dictionary<UInt32, ServoMoterInfo> MotorInfo { get; set; }


        /// <summary>
        /// オプションカードストリンググループ情報
        /// </summary>
        public CmOptionInfo CmOpInfo { get; set; }


        /// <summary>
        /// 安全カードストリンググループ情報
        /// </summary>
        public SafetyOptionInfo SfOpInfo { get; set; }

        /// <summary>
        /// フィードバックオプションストリンググループ情報
        /// </summary>
        public FeedbackOptionInfo FbOpInfo { get; set; }


        /// <summary>
        /// オプションカードストリンググループのインデックス
        /// </summary>
        public int CmOpIndex { get; set; }


        /// <summary>
        /// 安全カードストリンググループのインデックス
        /// </summary>
        public int SfOpIndex { get; set; }


        /// <summary>
        /// フィードバックオプションストリンググループのインデックス
        /// </summary>
        public int FbOpIndex { get; set; }


        /// <summary>
        /// 使用モータ数取得フラグ
        /// </summary>
        public UInt32 UseMotorsFlg { get; set; }


        /// <summary>
        /// モータ数
        /// </summary>
        public UInt32 MotorNum { get; set; }


        /// <summary>
        /// モータ数プロダクト文字列（整数型）
        /// </summary>
        public string MotorNumStr { get; set; }


        /// <summary>
        /// 容量位置
        /// </summary>
        public UInt32 nCapacityPos { get; set; }


        /// <summary>
        /// 電源・I/Fおよび容量（プロダクト）
        /// </summary>
        public string InterfaceName { get; set; }


        /// <summary>
        /// 形式（プロダクト）
        /// </summary>
        public string Type { get; set; }


        /// <summary>
        /// 記号（プロダクト）
        /// </summary>
        public string Symbol { get; set; }


        /// <summary>
        /// 仕様（プロダクト）
        /// </summary>
        public string Detail { get; set; }


        /// <summary>
        /// オプション対応考慮用
        /// </summary>
        public int OptionSupport { get; set; }


        public override bool Equals(object obj)
        {
            ItemProductInfoServoPackInfo objAs = obj as ItemProductInfoServoPackInfo;
            if (objAs == null)
            {
                return false;
            }
            else
            {
                return Equals(objAs);
            }
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        /// <summary>
        /// 比較
        /// </summary>
        /// <param name="other"></param>
        /// <returns></returns>
        public bool Equals(ItemProductInfoServoPackInfo other)
        {
            if (other == null)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Each text value below is paired with an Is... flag that records whether that value was
        /// obtained.
        /// </summary>
        public class ServoPackInfo
        {
            /// <summary>
            /// サーボパックのUserName
            /// </summary>
            public string ServoName { get; set; }


            /// <summary>
            /// サーボパックのコメント
            /// </summary>
            public string ServoComment { get; set; }


            /// <summary>
            /// サーボパックのソフトウェアバージョン
            /// </summary>
            public string ServoSoftVersion { get; set; }


            /// <summary>
            /// サーボパックのシリアル
            /// </summary>
            public string ServoSerialNo { get; set; }

            /// <summary>
            /// サーボパックの年月日
            /// </summary>
            public string ServoYmod { get; set; }


            /// <summary>
            /// サーボパックの日付
            /// </summary>
            public string ServoDate { get; set; }

            /// <summary>
            /// サーボパックの製品名の有無
            /// </summary>
            public bool IsServoName  { get; set; }

            /// <summary>
            /// サーボパックのコメントの有無
            /// </summary>
            public bool IsServoComment  { get; set; }

            /// <summary>
            /// サーボパックのソフトウェアバージョンの有無
            /// </summary>
            public bool IsServoSoftVersion { get; set; }

            /// <summary>
            /// サーボパックのシリアルの有無
            /// </summary>
            public bool IsServoSerialNo { get; set; }

            /// <summary>
            /// サーボパックの年月日の有無
            /// </summary>
            public bool IsServoYmod  { get; set; }

            /// <summary>
            /// サーボパックの日付の有無
            /// </summary>
            public bool IsServoDate  { get; set; }

            /// <summary>
            /// サーボパックオプションの取得
            /// </summary>
            public string ServoOption { get; set; }

            /// <summary>
            /// サーボパックオプションの有無
            /// </summary>
            public bool IsServoOption { get; set; }

        }

        /// <summary>
        /// Motor and encoder data for one motor, held in MotorInfo keyed by a UInt32. Each string
        /// is paired with an Is... flag.
        /// </summary>
        public class ServoMoterInfo
        {
            /// <summary>
            /// サーボモータのUserName
            /// </summary>
            public string MoterName { get; set; }


            /// <summary>
            /// サーボモータのシリアル
            /// </summary>
            public string MoterSerialNo { get; set; }

            /// <summary>
            /// サーボモータの日付
            /// </summary>
            public string MoterDate { get; set; }


            /// <summary>
            /// エンコーダのUserName
            /// </summary>
            public string EncoderName { get; set; }


            /// <summary>
            /// エンコーダのコメント
            /// </summary>
            public string EncoderComment { get; set; }


            /// <summary>
            /// エンコーダのシリアル
            /// </summary>
            public string EncoderSerialNo { get; set; }

            /// <summary>
            /// エンコーダの日付
            /// </summary>
            public string EncoderDate { get; set; }

            /// <summary>
            /// エンコーダソフトウェアバージョン
            /// </summary>
            public string EncoderSoftVersion { get; set; }

            /// <summary>
            /// エンコーダの分解能
            /// </summary>
            public string EncoderBunkainou { get; set; }

            /// <summary>
            /// エンコーダのタイプ
            /// </summary>
            public string EncoderType { get; set; }

            /// <summary>
            /// サーボモータのUserNameの有無
            /// </summary>
            public bool IsMoterName { get; set; }

            /// <summary>
            /// サーボモータのシリアルの有無
            /// </summary>
            public bool IsMoterSerialNo { get; set; }

            /// <summary>
            /// サーボモータの日付の有無
            /// </summary>
            public bool IsMoterDate { get; set; }

            /// <summary>
            /// エンコーダのUserNameの有無
            /// </summary>
            public bool IsEncoderName { get; set; }

            /// <summary>
            /// エンコーダのコメントの有無
            /// </summary>
            public bool IsEncoderComment { get; set; }

            /// <summary>
            /// エンコーダのシリアルの有無
            /// </summary>
            public bool IsEncoderSerialNo { get; set; }

            /// <summary>
            /// エンコーダの日付の有無
            /// </summary>
            public bool IsEncoderDate { get; set; }

            /// <summary>
            /// エンコーダソフトウェアバージョンの有無
            /// </summary>
            public bool IsEncoderSoftVersion { get; set; }

            /// <summary>
            /// エンコーダの分解能の有無
            /// </summary>
            public bool IsEncoderBunkainou { get; set; }

            /// <summary>
            /// エンコーダのタイプ取得の有無
            /// </summary>
            public bool IsEncoderType { get; set; }

        }

        /// <summary>
        /// Option card data, with a presence flag for every value, including the later-added Ymod
        /// pair.
        /// </summary>
        public class CmOptionInfo
        {
            /// <summary>
            /// Userカード名称
            /// </summary>
            public string CmOptionName { get; set; }

            /// <summary>
            /// Userコメント
            /// </summary>
            public string CmOptionComment { get; set; }

            /// <summary>
            /// ソフトウェアバージョン
            /// </summary>
            public string CmOptionSoftVersion { get; set; }

            /// <summary>
            /// シリアル番号
            /// </summary>
            public string CmOptionSerialNo { get; set; }

            /// <summary>
            /// 製造日
            /// </summary>
            public string CmOptionDate { get; set; }

            /// <summary>
            /// Userカード名称の有無
            /// </summary>
            public bool IsCmOptionName { get; set; }

            /// <summary>
            /// Userコメントの有無
            /// </summary>
            public bool IsCmOptionComment { get; set; }

            /// <summary>
            /// ソフトウェアバージョンの有無
            /// </summary>
            public bool IsCmOptionSoftVersion { get; set; }

            /// <summary>
            /// シリアル番号の有無
            /// </summary>
            public bool IsCmOptionSerialNo { get; set; }

            /// <summary>
            /// 製造日の有無
            /// </summary>
            public bool IsCmOptionDate { get; set; }

            /// <summary>
            /// 製造年月
            /// </summary>
            public string CmOptionYmod { get; set; }

            /// <summary>
            /// 製造年月の有無
            /// </summary>
            public bool IsCmOptionYmod { get; set; }
        }

        /// <summary>
        /// Safety card data, laid out the same way as CmOptionInfo.
        /// </summary>
        public class SafetyOptionInfo
        {
            /// <summary>
            /// Userカード名称
            /// </summary>
            public string SafetyOptionName { get; set; }

            /// <summary>
            /// Userコメント
            /// </summary>
            public string SafetyOptionComment { get; set; }

            /// <summary>
            /// ソフトウェアバージョン
            /// </summary>
            public string SafetyOptionSoftVersion { get; set; }

            /// <summary>
            /// シリアル番号
            /// </summary>
            public string SafetyOptionSerialNo { get; set; }

            /// <summary>
            /// 製造日
            /// </summary>
            public string SafetyOptionDate { get; set; }

            /// <summary>
            /// Userカード名称の有無
            /// </summary>
            public bool IsSafetyOptionName { get; set; }

            /// <summary>
            /// Userコメントの有無
            /// </summary>
            public bool IsSafetyOptionComment { get; set; }

            /// <summary>
            /// ソフトウェアバージョンの有無
            /// </summary>
            public bool IsSafetyOptionSoftVersion { get; set; }

            /// <summary>
            /// シリアル番号の有無
            /// </summary>
            public bool IsSafetyOptionSerialNo { get; set; }

            /// <summary>
            /// 製造日の有無
            /// </summary>
            public bool IsSafetyOptionDate { get; set; }

            /// <summary>
            /// 製造年月
            /// </summary>
            public string SafetyOptionYmod { get; set; }

            /// <summary>
            /// 製造年月の有無
            /// </summary>
            public bool IsSafetyOptionYmod { get; set; }
        }

        /// <summary>
        /// Feedback option data. Besides the card itself it carries the motor and encoder seen
        /// through the card, each value with its own presence flag.
        /// </summary>
        public class FeedbackOptionInfo
        {
            /// <summary>
            /// Userカード名称
            /// </summary>
            public string FeedbackOptionName { get; set; }

            /// <summary>
            /// Userコメント
            /// </summary>
            public string FeedbackOptionComment { get; set; }

            /// <summary>
            /// ソフトウェアバージョン
            /// </summary>
            public string FeedbackOptionSoftVersion { get; set; }

            /// <summary>
            /// シリアル番号
            /// </summary>
            public string FeedbackOptionSerialNo { get; set; }

            /// <summary>
            /// 製造日
            /// </summary>
            public string FeedbackOptionDate { get; set; }

            /// <summary>
            /// サーボモータのUsername
            /// </summary>
            public string FeedbackMoterName { get; set; }

            /// <summary>
            /// サーボモータのシリアル
            /// </summary>
            public string FeedbackMoterSerialNo { get; set; }

            /// <summary>
            /// サーボモータの日付
            /// </summary>
            public string FeedbackMoterDate { get; set; }

            /// <summary>
            /// エンコーダのUserName
            /// </summary>
            public string FeedbackEncoderName { get; set; }

            /// <summary>
            /// エンコーダのシリアル
            /// </summary>
            public string FeedbackEncoderSerialNo { get; set; }

            /// <summary>
            /// エンコーダの製造日
            /// </summary>
            public string FeedbackEncoderDate { get; set; }

            /// <summary>
            /// エンコーダソフトウェアバージョン
            /// </summary>
            public string FeedbackEncoderSoftVersion { get; set; }

            /// <summary>
            /// エンコーダの分解能
            /// </summary>
            public string FeedbackEncoderBunkainou { get; set; }

            /// <summary>
            /// エンコーダのタイプ取得
            /// </summary>
            public string FeedbackEncoderType { get; set; }

            /// <summary>
            /// Userカード名称の有無
            /// </summary>
            public bool IsFeedbackOptionName { get; set; }

            /// <summary>
            /// Userコメントの有無
            /// </summary>
            public bool IsFeedbackOptionComment { get; set; }

            /// <summary>
            /// ソフトウェアバージョンの有無
            /// </summary>
            public bool IsFeedbackOptionSoftVersion { get; set; }

            /// <summary>
            /// シリアル番号の有無
            /// </summary>
            public bool IsFeedbackOptionSerialNo { get; set; }

            /// <summary>
            /// 製造日の有無
            /// </summary>
            public bool IsFeedbackOptionDate { get; set; }

            /// <summary>
            /// サーボモータのUsernameの有無
            /// </summary>
            public bool IsFeedbackMoterName { get; set; }

            /// <summary>
            /// サーボモータのシリアルの有無
            /// </summary>
            public bool IsFeedbackMoterSerialNo { get; set; }

            /// <summary>
            /// サーボモータの日付の有無
            /// </summary>
            public bool IsFeedbackMoterDate { get; set; }

            /// <summary>
            /// エンコーダのUserNameの有無
            /// </summary>
            public bool IsFeedbackEncoderName { get; set; }

            /// <summary>
            /// エンコーダのシリアルの有無
            /// </summary>
            public bool IsFeedbackEncoderSerialNo { get; set; }

            /// <summary>
            /// エンコーダの日付の有無
            /// </summary>
            public bool IsFeedbackEncoderDate { get; set; }

            /// <summary>
            /// エンコーダソフトウェアバージョンの有無
            /// </summary>
            public bool IsFeedbackEncoderSoftVersion { get; set; }

            /// <summary>
            /// エンコーダの分解能の有無
            /// </summary>
            public bool IsFeedbackEncoderBunkainou { get; set; }

            /// <summary>
            /// エンコーダのタイプ取得の有無
            /// </summary>
            public bool IsFeedbackEncoderType { get; set; }

            /// <summary>
            /// 製造年月
            /// </summary>
            public string FeedbackOptionYmod { get; set; }

            /// <summary>
            /// 製造年月の有無
            /// </summary>
            public bool IsFeedbackOptionYmod { get; set; }
        }
        public class DispProductInfo
        {

        }
    }
}
