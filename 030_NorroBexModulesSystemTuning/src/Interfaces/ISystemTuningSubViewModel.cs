using NorroBex.Modules.SystemTuning.DataItem;
using System;
using System.Windows.Input;

namespace NorroBex.Modules.SystemTuning.Interfaces
{
	/// <summary>
	/// オートチューニング実行保存コントロール用のインターフェース
	/// </summary>
	public interface ISystemTuningSubViewModel : IDisposable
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
