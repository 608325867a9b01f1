/*
 * Holds the fixed description of one monitor item and turns the raw control-type flags written to
 * SvControlType into a small display order. ItemMonDisp copies these fields into each grid row.
 */
using System;

namespace NorroBex.Modules.Monitor.DataItem
{
    /// <summary>
    /// モニタ固定項
    /// </summary>
    public class ItemMonDispFixed
    {
        // 関節/直線/ロボ/Parallel
        private UInt32 _svControlType;
        // 上記の表示順
        private UInt32 _svControlTypeOrder;

        public ItemMonDispFixed()
        {
        }

        //固定項目コピー用のconstructor　2016/10/17
        public ItemMonDispFixed(ItemMonDispFixed imd)
        {
            // Copies field by field so the new item can be changed without touching the source;
            // the strings are shared references, which strings being immutable makes harmless.
            CategoryId = imd.CategoryId;
            MonId = imd.MonId;
            DispType = imd.DispType;
            UnitMultiplier = imd.UnitMultiplier;
            UnitName = imd.UnitName;
            ControlKind = imd.ControlKind;
            ControlKindNm = imd.ControlKindNm;
            IfKind = imd.IfKind;
            IfKindNm = imd.IfKindNm;
            MonNumber = imd.MonNumber;
            MonName = imd.MonName;
            Unit = imd.Unit;
            // Passes the raw flags, not the getter's value, so the setter derives the same order
            // again for the copy.
            SvControlType = imd._svControlType;
        }

        /// <summary>
        /// 関節/直線/ロボ/Parallel(比較対象テーブルition)
        /// </summary>
        public UInt32 SvControlType
        {
            // Reading SvControlType gives the derived order, not the flags that were written; the
            // flags are kept in _svControlType.
            get { return _svControlTypeOrder; }
            set
            {
                UInt32 svControlTypeOrder = 0;
                bool linear = false;
                bool parallel = false;
                bool robot = false;

                // Three bits are tested independently: 0x200 marks linear, 0x800 parallel and
                // 0x400 robot. Other bits play no part in the order but are still stored in the
                // raw value.
                if ((value & 0x00000200) != 0)      // 直線
                {
                    linear = true;
                }
                if ((value & 0x00000800) != 0)      // 並進
                {
                    parallel = true;
                }
                if ((value & 0x00000400) != 0)      // ロボ
                {
                    robot = true;
                }

                // Linear takes precedence, then parallel, then robot. Linear alone gives 0, linear
                // with parallel gives 1 whatever the robot bit is, and linear with robot gives 2.
                // Parallel alone gives 10, parallel with robot gives 11, robot alone gives 20, and
                // no bits gives 0. Example: 0xC00 sets parallel and robot without linear, so the
                // order is 11.
                if (linear)
                {
                    svControlTypeOrder = 0;
                    if (parallel)
                    {
                        svControlTypeOrder = 1;
                    }
                    else if (robot)
                    {           // 関節ロボ qE
                        svControlTypeOrder = 2;
                    }
                }
                else if (parallel)
                {                      // 直線:×＆並進：○
                    svControlTypeOrder = 10;
                    if (robot)
                    {               // 関節ロボ qF
                        svControlTypeOrder = 11;
                    }
                }
                else if (robot)
                {                              // 直線:×＆並進：×＆ロボ：○
                    svControlTypeOrder = 20;
                }

                // 関節軌道,直進軌道
                // クリア時はparallel==0とrobot==0とすることで、linear=0の場合、svControlTypeOrder=0となる

                _svControlType = value;
                _svControlTypeOrder = svControlTypeOrder;
            }
        }

        /// <summary>
        /// 上記の表示順
        /// </summary>
        public UInt32 SvControlTypeOrder
        {
            get { return _svControlTypeOrder; }
        }

        // モニタ固定項目
        public UInt16 CategoryId { get; set; }
        // モニタID
        public UInt64 MonId { get; set; }
        // 表示タイプ(0：通常、1：Bit、2：日付)
        public UInt16 DispType { get; set; }
        // 単位換算倍数
        public Single UnitMultiplier { get; set; }
        // 単位名称
        public String UnitName { get; set; }
        // 制御方式
        public UInt16 ControlKind { get; set; }
        // 制御方式名称
        public String ControlKindNm { get; set; }
        // インターフェース
        public UInt16 IfKind { get; set; }
        // インターフェース名称
        public String IfKindNm { get; set; }
        // モニタID[10進数表示]
        public String MonNumber { get; set; }
        // 項目名
        public String MonName { get; set; }
        // モニタ単位
        public String Unit { get; set; }
    }
}
