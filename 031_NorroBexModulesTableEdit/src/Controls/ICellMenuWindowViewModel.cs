using System.Windows.Input;

namespace NorroBex.Modules.TableEdit.Controls
{
    /// <summary>セルメニューウィンドウのビューモデル</summary>
    internal interface ICellMenuWindowViewModel
    {
        /// <summary>ウィンドウを閉じたかどうか</summary>
        bool ClosedFlag { get; set; }

        /// <summary>表示するセルの種別</summary>
        int DispCellType { get; set; }

        /// <summary>読出しコマンド</summary>
        ICommand ReadCommand { get; set; }

        /// <summary>書込みコマンド</summary>
        ICommand WriteCommand { get; set; }

        /// <summary>列削除コマンド</summary>
        ICommand DelColCommand { get; set; }
    }
}
