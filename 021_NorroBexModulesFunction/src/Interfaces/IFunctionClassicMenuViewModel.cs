/*
 * A disposable classic menu entry with id, name, view type, icon, command, a multi-control flag
 * and visibilities for its multi-control and new icons. Its ChangeMenuStatusLink takes the same
 * five arguments as the classic group's.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media;

namespace NorroBex.Modules.Function.Interfaces
{
    /// <summary>
    /// 従来機能メニュー項目のビューモデル
    /// </summary>
    public interface IFunctionClassicMenuViewModel : IDisposable
    {
        string MenuId { get; set; }
        string MenuName { get; set; }
        uint ViewType { get; set; }
        ImageSource MenuIcon { get; set; }
        ICommand MenuCommand { get; set; }
        bool MultiControl { get; set; }
        Visibility MltCtlIconVisible { get; set; }
        Visibility NewIconVisible { get; set; }

        void ChangeMenuStatusLink(List<uint> axisIdList, bool IsOnline, bool bAllFalse, bool isConnectedAsmx, bool loggedIn);
    }
}
