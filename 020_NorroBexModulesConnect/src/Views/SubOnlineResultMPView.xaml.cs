/*
 * A dialog that builds its own view model from the given services and adapter. When the view model
 * calls ViewClose, GetResult is copied into DialogResult, which closes a window shown with
 * ShowDialog.
 */
using System.Windows;
using NorroBex.Infrastructure.Interfaces;
using NorroBex.Modules.Connect.ViewModels;

namespace NorroBex.Modules.Connect.Views
{
	/// <summary>
	/// 制御装置検索結果ビュー
	/// </summary>
	public partial class SubOnlineResultMPView : Window
	{
		/// <summary>
		/// コンストラクタ（検索はビューモデルの生成時に行う）
		/// </summary>
		public SubOnlineResultMPView(IFunctionConnect funcConnect, IResourceService resourceService, IMessageBoxService messageBoxService, CMAP_NetworkAdapterInfo adapter)
		{
			SubOnlineResultMPViewModel vm = new SubOnlineResultMPViewModel(funcConnect, resourceService, messageBoxService, adapter);
			// 決定ならtrue、キャンセルならfalseでダイアログを閉じる
			vm.ViewClose = () => { DialogResult = vm.GetResult; };
			DataContext = vm;
			InitializeComponent();
		}

		/// <summary>
		/// 選択したコントローラーのIPアドレス
		/// </summary>
		public string GetSelectedIPAddress()
		{
			// The cast throws if DataContext has been replaced by an object of another type.
			return ((SubOnlineResultMPViewModel)DataContext).SelectedIPAddress;
		}
	}
}
