/*
 * Groups monitor constants: a category ID enum, a request function ID enum, and the display type
 * codes stored in MONINFO.disp_type. The request IDs are not numbered here but taken from
 * SigmaFuncExecuteID, so they always equal those execute IDs and follow any change to them.
 * DispType holds plain ushort constants instead of an enum, so they compare directly with a raw
 * ushort field without casts.
 */
using NorroBex.Infrastructure.Interfaces;

namespace NorroBex.Infrastructure.Consts
{
    /// <summary>
    /// モニタ定義
    /// </summary>
    public static class MonitorConsts
    {
        /// <summary>
        /// モニタカテゴリID
        /// </summary>
        public enum CategoryId : ushort
        {
            /// <summary>指令（モーション）</summary>
            CATEGORY_COMMAND = 1,
            /// <summary>ステータス</summary>
            CATEGORY_STATUS = 2,
            /// <summary>ユーザパラメータ（I/O）</summary>
            CATEGORY_PARAMETER = 3,
            /// <summary>アドバンストパラメータ</summary>
            CATEGORY_ADVANCE_PARAMETER = 4,
        }

        /// <summary>
        /// 指定モニタの要求関数ID
        /// </summary>
        public enum KsReqFunc : ushort
        {
            /// <summary>
            /// The explicit cast is required because a member initializer of a ushort enum cannot
            /// take a value of another enum type directly.
            /// </summary>
            YE_REQ_SPEC_MON_CMD = (ushort)SigmaFuncExecuteID.MOVEMENTMON,
            YE_REQ_SPEC_MON_SV = (ushort)SigmaFuncExecuteID.STATUSMON,
            /// <summary>
            /// The name pairs do not match one to one: the event request maps to MON_IO and the
            /// advance request maps to SYSTEMMON.
            /// </summary>
            YE_REQ_SPEC_MON_EVENT = (ushort)SigmaFuncExecuteID.MON_IO,
            YE_REQ_SPEC_MON_ADVANCE = (ushort)SigmaFuncExecuteID.SYSTEMMON,
        }

        /// <summary>
        /// モニタ表示タイプ（MONINFO.disp_type）
        /// </summary>
        public static class DispType
        {
            /// <summary>10進符号付</summary>
            public const ushort SignDegint = 0;
            /// <summary>10進符号無</summary>
            public const ushort UnsignDegint = 1;
            /// <summary>16進</summary>
            public const ushort Hex = 2;
            /// <summary>入力ビット</summary>
            public const ushort BitInput = 3;
            /// <summary>出力ビット</summary>
            public const ushort BitOutput = 4;
            /// <summary>現在のアラーム</summary>
            public const ushort NowAlarm = 5;
            /// <summary>アラーム履歴</summary>
            public const ushort HistAlarm = 6;
            /// <summary>指令単位符号付</summary>
            public const ushort Referenceunitsigned = 7;
            /// <summary>指令単位符号無</summary>
            public const ushort Referenceunitunsigned = 8;
            /// <summary>EtherCAT（16進）</summary>
            public const ushort EtherCAT = 9;
            /// <summary>INDEXERステップ</summary>
            public const ushort IndexerStep = 10;
        }
    }
}
