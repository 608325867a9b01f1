/*
 * Base for the other-station grid row classes: the row's OSCellIODatas sits in the public field
 * _osiodataItem and is exposed through OSIOdataItem, whose name BindingOSPrmName holds for binding
 * by name.
 */
using System.Windows;
using System.Windows.Automation;

namespace NorroBex.Modules.IOSignal.DataItem
{
    /// <summary>
    /// I/O信号のグリッドのデータクラス
    /// </summary>
    public class OSIOGridData
    {
        /// <summary> 表示データバインディングプロパティ名 </summary>
        public const string BindingOSPrmName = "OSIOdataItem";

        public OSCellIODatas _osiodataItem;

        public OSCellIODatas OSIOdataItem
        {
            get { return _osiodataItem;  }
            set { _osiodataItem = value; }
        }
    }
}
