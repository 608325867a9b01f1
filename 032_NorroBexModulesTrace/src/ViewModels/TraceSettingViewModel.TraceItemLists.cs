/*
 * Flattens the nested analog and IO combo item lists of the trace settings view model into single
 * lists. Each getter builds a new List on every access, so adding or removing items in the result
 * does not change the source lists.
 */
using System.Collections.Generic;
using System.Linq;
using Microsoft.Practices.Prism.Mvvm;
using NorroBex.Modules.Trace.DataItem;

namespace NorroBex.Modules.Trace.ViewModels
{
    public partial class TraceSettingViewModel : BindableBase, System.IDisposable
    {
        /// <summary>
        /// サーボのトレース項目(アナログ)一覧
        /// </summary>
        private List<ItemTraceSetInfoE> ServoTraceSetInfoEList
        {
            // The order follows the outer list, then each inner list.
            get { return m_AnalogComboBaseInfo.SelectMany(x => x).ToList(); }
        }

        /// <summary>
        /// サーボの状態信号(IO)一覧
        /// </summary>
        private List<ItemTraceSetInfoE> ServoMonitorTraceSetInfoEList
        {
            get { return m_IOComboBaseInfo.SelectMany(x => x).ToList(); }
        }
    }
}
