/*
 * Disposable view-model contract for the tuning menu, exposing a settable button command and an
 * object holding the buttons' enabled states.
 */
using NorroBex.Modules.SystemTuning.DataItem;
using System;
using System.Windows.Input;

namespace NorroBex.Modules.SystemTuning.Interfaces
{
	/// <summary>
	/// Same members as ISystemTuningSubViewModel, yet the two interfaces are separate types.
	/// </summary>
	public interface ISystemTuningMenuViewModel : IDisposable
	{
        /// <summary>
        /// メニューボタンのコマンド
        /// </summary>
        ICommand MenuCommand { get; set; }

        /// <summary>
        /// メニューボタンの有効設定
        /// </summary>
        ItemMenuEnabled MenuEnabled { get; set; }
	}
}
