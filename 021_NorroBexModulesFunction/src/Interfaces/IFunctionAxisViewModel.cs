/*
 * Per-axis view model contract: a component id, online and checked flags, a command for selection
 * changes, and disposal.
 */
using System;
using System.Windows.Input;

namespace NorroBex.Modules.Function.Interfaces
{
    /// <summary>
    /// 機能ダイアログの軸表示ビューモデル
    /// </summary>
    public interface IFunctionAxisViewModel : IDisposable
    {
        uint AxisCompornentId { get; set; }
        bool IsOnline { get; set; }
        bool IsChecked { get; set; }
        ICommand AxisSelectChangeCommand { get; set; }
    }
}
