using NorroBex.Infrastructure.Interfaces;

namespace NorroBex.Modules.Ripple.DataItem
{
    /// <summary>
    /// ２点指定自動設定情報【Zoom In other function.】
    /// </summary>
    public class TraceDataAutoSetting
    {
        /// <summary>
        /// Display text.
        /// </summary>
        public string Display { get; set; }

        /// <summary>
        /// Key.
        /// </summary>
        public int Key { get; set; }

        /// <summary>
        /// Zoom set data.
        /// </summary>
        public EvlavanServoTRACE_CONDITION_EX ConditionEx { get; set; }

        /// <summary>
        /// 2021/06/30 サーボ向け情報も追加
        /// </summary>
        public TraceDataAutoSetting()
        {
            this.Display = string.Empty;
            this.Key = 0;
        }
    }
}
