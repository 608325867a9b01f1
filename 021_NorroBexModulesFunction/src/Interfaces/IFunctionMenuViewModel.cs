/*
 * Menu entry contract shared by purpose-based and detail menus: id, name, command, StatusLink and
 * multi-control flags, icon visibilities, and ChangeMenuStatusLink taking axis ids, online state
 * and an all-false flag.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Input;

namespace NorroBex.Modules.Function.Interfaces
{
    /// <summary>
    /// メニュー項目のビューモデル(目的別・詳細で共通)
    /// </summary>
    public interface IFunctionMenuViewModel
    {
        string MenuId { get; set; }
        string MenuName { get; set; }
        bool StatusLink { get; set; }
        ICommand MenuCommand { get; set; }
        bool MultiControl { get; set; }
        Visibility MltCtlIconVisible { get; set; }
        Visibility NewIconVisible { get; set; }

        void ChangeMenuStatusLink(List<uint> axisIdList, bool IsOnline, bool bAllFalse);
    }
}
