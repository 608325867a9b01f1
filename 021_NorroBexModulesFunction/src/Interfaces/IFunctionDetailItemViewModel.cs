/*
 * A disposable detail menu group: SetMenuViewList builds its entries without arguments, and
 * ChangeMenuStatusLink updates them from axis ids and online state.
 */
using System;
using System.Collections.Generic;
using System.Windows.Input;

namespace NorroBex.Modules.Function.Interfaces
{
    /// <summary>
    /// 詳細メニューのビューモデル
    /// </summary>
    public interface IFunctionDetailItemViewModel : IDisposable
    {
        ICommand MenuCommand { get; set; }

        void SetMenuViewList();
        void ChangeMenuStatusLink(List<uint> axisIdList, bool IsOnline, bool bAllFalse);
    }
}
