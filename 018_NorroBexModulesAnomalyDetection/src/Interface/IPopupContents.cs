using System.Windows;
using System.Windows.Input;

namespace NorroBex.Modules.AnomalyDetection.Interface
{
	/// <summary>
	/// ポップアップコンテンツビューモデルです。各ビューモデルの基底として使用します。
	/// </summary>
	public interface IPopupContents
	{
		/// <summary>
		/// ポップアップの表示元のWindowオブジェクトです。
		/// </summary>
		Window ParentPopWindow { get; set; }

		/// <summary>
		/// Cancel,Closebuttonで実行するコマンドを設定してください。
		/// </summary>
		ICommand CommandPopupClose { get; set; }
	}
}
