/*
 * Fixed-width enums for trace options, trigger conditions and trace parameter types.
 */
namespace NorroBex.Modules.Ripple.DataItem
{
    public enum TraceOption : ushort
    {
        DEF_TRC_OPTION_NONE = 0x0000,

        /// <summary> トレース開始からの時間間隔指定               </summary> 
        DEF_TRC_OPTION_SETTINGTIME = 0x0001
    }

    public enum TriggerCond : ushort
    {
        /// <summary>
        /// Numbering starts at 1, so a TriggerCond of zero matches no named member.
        /// </summary>
        DEF_TRG_SINGLE = 0x0001,
        DEF_TRG_AND = 0x0002,
        DEF_TRG_OR = 0x0003,
    }

    public enum TracePrmType : int
    {
        Analog = 0,
        IO = 1,
        Edit = 2,
    }
}
