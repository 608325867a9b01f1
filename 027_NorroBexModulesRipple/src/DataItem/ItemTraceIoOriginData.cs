/*
 * Holds a selection number and a list of IO change positions; nPos starts empty.
 */
using System.Collections.Generic;

namespace NorroBex.Modules.Ripple.DataItem
{
    public class ItemTraceIoOriginData
    {
        public int nSelect { get; set; }                                        //IO位置補助ウィンドウ　選択番号
        public List<int> nPos { get; set; } = new List<int>();                      //IO変化位置リスト
    }
}
