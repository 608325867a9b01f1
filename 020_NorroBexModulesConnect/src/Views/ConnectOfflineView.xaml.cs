/*
 * Hosts the offline connect screen as one grid, with servo selection in column 0 and the detail
 * view in column 1. SetViewMode widens one column to full size and shrinks the other to zero. The
 * view takes the shared offline view model from the Unity container, resets its close flag, binds
 * to it and calls its Mpfnc_SetComp when unloaded.
 */
using System.Windows;
using System.Windows.Controls;
using Microsoft.Practices.Unity;
using NorroBex.Infrastructure.Interfaces;
using NorroBex.Modules.Connect.Interfaces;

namespace NorroBex.Modules.Connect.Views
{
	/// <summary>
	/// ConnectOfflineView.xaml の相互作用ロジック
	/// サーボ選択（列0）と詳細設定（列1）を切り替えて表示する
	/// </summary>
	public partial class ConnectOfflineView : UserControl, ISwView, IConnectOfflineView, IOfflineDetailInfo
	{
		private const string strResouceName = "NorroBex.Modules.Connect.Properties.Resources";

		private readonly IResourceService _resourceService;
		private readonly IConnectOfflineSelectServoViewModel _servoViewModel;
		private readonly SubOfflineSelectServoView _servoView;
		private readonly SubOfflineSelectDetailView _detailView;

		public ConnectOfflineView(IUnityContainer container)
		{
			_resourceService = container.Resolve<IResourceService>();
			// The cast to the concrete class gives access to CloseWindow and Mpfnc_SetComp, and it
			// throws InvalidCastException if the container maps the interface to another type.
			ViewModels.ConnectOfflineViewModel vm = (ViewModels.ConnectOfflineViewModel)container.Resolve<IConnectOfflineViewModel>();
			// ビューモデルはコンテナで1つなので、新しい画面は閉じていない状態から始める
			vm.CloseWindow = false;
			this.DataContext = vm;
			vm.View = this;
			// 画面を閉じたらMPEに結果を返す
			Unloaded += (o, e) => vm.Mpfnc_SetComp();
			InitializeComponent();

			// 詳細設定画面はAddBtnと同じGridに置く（詳細設定がAddBtnを探す）
			_servoView = new SubOfflineSelectServoView(container);
			_detailView = new SubOfflineSelectDetailView(container);
			baseGrid.Children.Add(_servoView);
			baseGrid.Children.Add(_detailView);
			// The servo view keeps the default column 0.
			Grid.SetColumn(_detailView, 1);
			_servoViewModel = container.Resolve<IConnectOfflineSelectServoViewModel>();

			SetViewMode(ViewMode.SelectListView);
		}

		public string Title
		{
			get { return _resourceService.GetResourceString(strResouceName, "Offline_WindowTitle"); }
		}

		public string DockPosition
		{
			get { return ""; }
		}

		/// <summary>
		/// 表示モードの切り替え：SelectListViewはサーボ選択、Servoは詳細設定
		/// </summary>
		public void SetViewMode(ViewMode mode)
		{
			bool bDetail = (mode == ViewMode.Servo);
			// For Servo the first column gets width 0 and the second gets star; for SelectListView
			// it is the reverse. ViewModeOnlineResult has the same value as Servo, so it also
			// shows the detail view.
			baseGrid.ColumnDefinitions[0].Width = bDetail ? new GridLength(0) : new GridLength(1, GridUnitType.Star);
			baseGrid.ColumnDefinitions[1].Width = bDetail ? new GridLength(1, GridUnitType.Star) : new GridLength(0);
			_servoView.IsEnabled = !bDetail;
			_detailView.IsEnabled = bDetail;
			// Hidden, unlike Collapsed, keeps the button's layout space.
			AddBtn.Visibility = bDetail ? Visibility.Visible : Visibility.Hidden;
			if (bDetail)
			{
				_detailView.NotifyActiveView();
			}
			else
			{
				_servoView.NotifyActiveView();
			}
		}

		/// <summary>
		/// MPEから設定中の軸と同じ軸か
		/// </summary>
		public bool CompAxis_No(EvlavanServoAXIS_INFO MPEServoInfo)
		{
			EvlavanServoAXIS_INFO info = _servoViewModel.GetMPEServoInfo();
			// Returns false when either side is null.
			return info != null && MPEServoInfo != null && info.axis_no == MPEServoInfo.axis_no;
		}
	}
}
