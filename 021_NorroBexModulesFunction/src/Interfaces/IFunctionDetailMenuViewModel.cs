/*
 * Adds an icon and disposal to the menu entry contract shared with purpose-based menus.
 */
using System;
using System.Windows.Media;

namespace NorroBex.Modules.Function.Interfaces
{
    /// <summary>
    /// 詳細メニュー項目のビューモデル
    /// </summary>
    public interface IFunctionDetailMenuViewModel : IFunctionMenuViewModel, IDisposable
    {
        ImageSource MenuIcon { get; set; }
    }
}
