/*
 * Contract between a popup host and its content: the host assigns the close command and the parent
 * window, and calls PopupClose to end the content's popup work.
 */
using System.Windows;
using System.Windows.Input;

namespace NorroBex.Modules.Tuning.Interface
{
    public interface IPopupContents
    {
        /// <summary>
        /// ポップアップを閉じる為のコマンド
        /// </summary>
        ICommand CommandPopupClose { get; set; }
        /// <summary>
        /// ポップアップＷｉｎｄｏｗの親
        /// </summary>
        Window ParentPopWindow { get; set; }
        /// <summary>
        /// ポップアップ（上記、ＵｓｅｒＣｏｎｔｒｏｌｌｅｒ）を終了する。
        /// </summary>
        bool PopupClose();
    }
}
