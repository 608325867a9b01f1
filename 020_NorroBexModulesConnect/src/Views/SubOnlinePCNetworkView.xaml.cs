/*
 * Window that creates its own SubOnlinePCNetworkViewModel from the passed services and lets that
 * view model close the window through a ViewClose callback.
 */
using System.Windows;
using NorroBex.Modules.Connect.ViewModels;
using NorroBex.Infrastructure.Interfaces;

namespace NorroBex.Modules.Connect.Views
{
	/// <summary>
	/// サブオンラインPCネットワーク情報設定ビュー
	/// </summary>
	public partial class SubOnlinePCNetworkView : Window
	{
		/// <summary>
		/// コンストラクタ
		/// </summary>
		/// <param name="funcConnect">機能クラス</param>
		/// <param name="resourceService">リソースサービス</param>
		/// <param name="messageBoxService">メッセージボックスサービス</param>
		public SubOnlinePCNetworkView(IFunctionConnect funcConnect, IResourceService resourceService, IMessageBoxService messageBoxService)
		{

            // The handler is attached before DataContext is assigned so that the assignment below
            // fires it and sets ViewClose. If the order were reversed, ViewClose would stay unset.
            DataContextChanged += (o, e) =>
            {
				var vm = e.NewValue as SubOnlinePCNetworkViewModel;
				if (vm != null)
				{
					vm.ViewClose = CloseWindow;
				}
            };
			DataContext = new SubOnlinePCNetworkViewModel(funcConnect, resourceService, messageBoxService);
			InitializeComponent();
		}

		/// <summary>
		/// 画面を閉じる
		/// </summary>
		private void CloseWindow()
		{
			this.Close();
		}
	}
}
