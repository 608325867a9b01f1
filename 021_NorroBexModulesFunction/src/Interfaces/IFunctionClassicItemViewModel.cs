/*
 * A disposable classic function group with a name and view type. SetMenuViewList fills it from a
 * string list, and ChangeMenuStatusLink also takes the asmx connection and login state.
 */
using System;
using System.Collections.Generic;
using System.Windows.Input;

namespace NorroBex.Modules.Function.Interfaces
{
    /// <summary>
    /// 従来機能項目のビューモデル
    /// </summary>
    public interface IFunctionClassicItemViewModel : IDisposable
    {
        string ItemName { get; set; }
        uint ViewType { get; set; }
        ICommand MenuCommand { get; set; }

        void SetMenuViewList(List<string> menuList);
        void ChangeMenuStatusLink(List<uint> axisIdList, bool IsOnline, bool bAllFalse, bool isConnectedAsmx, bool loggedIn);
    }
}
