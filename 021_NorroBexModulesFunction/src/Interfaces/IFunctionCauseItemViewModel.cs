/*
 * A disposable purpose-based menu group: SetItemList fills it from a display type id, and
 * ChangeMenuStatusLink refreshes it from axis ids and online state.
 */
using System;
using System.Collections.Generic;
using System.Windows.Input;

namespace NorroBex.Modules.Function.Interfaces
{
    /// <summary>
    /// 目的別メニューのビューモデル
    /// </summary>
    public interface IFunctionCauseItemViewModel : IDisposable
    {
        ICommand MenuCommand { get; set; }

        void SetItemList(string dispTypeId);
        void ChangeMenuStatusLink(List<uint> axisIdList, bool IsOnline, bool bAllFalse);
    }
}
