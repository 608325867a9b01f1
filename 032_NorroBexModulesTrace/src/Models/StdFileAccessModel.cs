using C1.WPF.C1Chart;
using NorroBex.Infrastructure;
using NorroBex.Infrastructure.Interfaces;
using NorroBex.Modules.Trace.DataItem;
using NorroBex.Modules.Trace.Interface;

namespace NorroBex.Modules.Trace.Models
{
    /// <summary>
    /// Trace STDファイルアクセスモデル
    /// </summary>
    public partial class StdFileAccessModel : IStdFileAccessModel
    {
        #region コンストラクタ
        /// <summary>
        /// Trace STDファイルアクセスモデル
        /// </summary>
        public StdFileAccessModel()
        {
        }
        #endregion
    }
}
