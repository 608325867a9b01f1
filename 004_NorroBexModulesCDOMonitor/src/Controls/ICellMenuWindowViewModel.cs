/*
 * Contract for the cell menu window's data context: a closed flag, a cell type to display, and
 * read, write and column-delete commands, disposable when done.
 */
using System;
using System.Windows.Input;

namespace NorroBex.Modules.CDOMonitor.Controls
{
    /// <summary>
    /// セルメニューウィンドウのViewModelインターフェース
    /// </summary>
    internal interface ICellMenuWindowViewModel : IDisposable
    {
        bool ClosedFlag { get; set; }

        int DispCellType { get; set; }

        ICommand ReadCommand { get; set; }

        ICommand WriteCommand { get; set; }

        ICommand DelColCommand { get; set; }
    }
}
