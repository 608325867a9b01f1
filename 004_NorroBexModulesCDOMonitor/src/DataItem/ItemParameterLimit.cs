using NorroBex.Infrastructure;
using NorroBex.Infrastructure.Interfaces;

namespace NorroBex.Modules.CDOMonitor.DataItem
{
    /// <summary>
    /// Holds the limit script for one parameter on one axis. It derives from BindableBase, but
    /// these auto-properties raise no change notification.
    /// </summary>
    public class ItemParameterLimit : Microsoft.Practices.Prism.Mvvm.BindableBase
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public ItemParameterLimit() { }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="compornentId">軸ID</param>
        /// <param name="parameter_id">パラメータID</param>
        /// <param name="extAxis">外部軸指定</param>
        /// <param name="sv_control_type">制御対象軸</param>
        /// <param name="script">パラメータ定義ファイルの処理</param>
        public ItemParameterLimit(uint compornentId, long parameter_id, long extAxis, int sv_control_type, string script)
        {
            CompornentId = compornentId;
            ParameterId = parameter_id;
            ExtAxis = extAxis;
            SvControlType = sv_control_type;
            // The script is kept exactly as given. Nothing here parses or checks it.
            Script = script;
        }

        /// <summary>
        /// 軸ID
        /// </summary>
        public uint CompornentId { get; set; }
        /// <summary>
        /// パラメータID
        /// </summary>
        public long ParameterId { get; set; }
        /// <summary>
        /// 外部軸指定
        /// </summary>
        public long ExtAxis { get; set; }
        /// <summary>
        /// 制御対象軸
        /// </summary>
        public int SvControlType { get; set; }
        /// <summary>
        /// パラメータ定義ファイルの処理
        /// </summary>
        public string Script { get; set; }
    }
}
