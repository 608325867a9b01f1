/*
 * Result record for one user parameter write. Success holds the returned status, where 0 means
 * success, and the constructor zeroes all three fields.
 */
using System;

namespace NorroBex.Modules.AnomalyDetection.DataItem
{
    /// <summary>
    /// ユーザパラメータ書込成否格納クラス
    /// </summary>
    public class ItemWriteParm
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public ItemWriteParm()
        {
            // Zero in Success reads as success, so a fresh instance looks successful before any
            // result is stored.
            ParamID = 0;
            Success = 0;
            Value = 0;
        }

        /// <summary>
        /// 書込み成否⇒成功は0
        /// </summary>
        public UInt16 Success
        {
            get;
            set;
        }

        /// <summary>
        /// ユーザパラメータIDを格納する予定だったが未使用
        /// </summary>
        public UInt32 ParamID
        {
            get;
            set;
        }

        /// <summary>
        /// ユーザパラメータを格納する予定だったが未使用
        /// </summary>
        public UInt32 Value
        {
            get;
            set;
        }
    }
}
