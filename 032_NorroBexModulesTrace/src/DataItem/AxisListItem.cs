/*
 * Row of the axis selection list: the display text and axis number are plain properties, while
 * IsSelect raises change notification so bindings pick up selection changes.
 */
using Microsoft.Practices.Prism.Mvvm;

namespace NorroBex.Modules.Trace.DataItem
{
    /// <summary>
    /// 測定軸選択画面の軸アイテム
    /// </summary>
    public class AxisListItem : BindableBase
    {
        /// <summary>表示テキスト</summary>
        public string Disp { get; set; }
        /// <summary>軸番号</summary>
        public int Val { get; set; }

        private bool _IsSelect;
        /// <summary>選択されているか</summary>
        public bool IsSelect { get { return _IsSelect; } set { SetProperty(ref _IsSelect, value); } }
    }
}
