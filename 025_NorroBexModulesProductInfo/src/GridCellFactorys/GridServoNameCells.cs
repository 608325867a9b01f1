/*
 * Horizontal button bar placed in the ProductName cell of a header row, holding one QR code button
 * tied to that row's servo component ID. A click asks the shared model for the QR code list of
 * that ID. Two result codes show an error message; any other result opens ProductInfoQRCodeView as
 * a modal dialog, with a newly resolved view model initialized with the list. The model must be
 * set through ObservableParameterM before the button is clicked.
 */
using C1.WPF.FlexGrid;
using Microsoft.Practices.Unity;
using NorroBex.Infrastructure.Interfaces;
using NorroBex.Modules.ProductInfo.Interface;
using NorroBex.Modules.ProductInfo.Properties;
using NorroBex.Modules.ProductInfo.Views;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace NorroBex.Modules.ProductInfo.GridCellFactorys {
	public class GridServoNameCells : StackPanel {
		#region Field
		private readonly IUnityContainer _container;
		private readonly IResourceService _resourceService;
		private readonly IMessageBoxService _msgboxService;
		private IObservableProductInfoModel _observableProductInfoModel;
		private IProductInfoQRCodeViewModel _productInfoQRCodeViewModel;
		/// <summary>
		/// Re-entry guard for ShowQRCodeView; set at its start and cleared at its end.
		/// </summary>
		private bool _ProcessRunningFlg = false;

		#endregion

		#region Control

		private Button _QRCodeBtn;
		#endregion
		#region プロパティ

		public IObservableProductInfoModel ObservableParameterM { set { _observableProductInfoModel = value; } }

		#endregion

		#region コンストラクタ
		/// <summary>
		/// servoComponentId is captured by the click handler, so each bar always queries the ID it
		/// was built with.
		/// </summary>
		public GridServoNameCells(IUnityContainer container, Brush Select, Brush Normal, uint servoComponentId) {
			_container = container;
			_resourceService = container.Resolve<IResourceService>();
			_msgboxService = container.Resolve<IMessageBoxService>();
			//コントロールをセットする
			Orientation = Orientation.Horizontal;


			_QRCodeBtn = new Button();
			_QRCodeBtn.Content = _resourceService.GetResourceString("NorroBex.Modules.ProductInfo.Properties.Resources", "MENU_TEXT_QRCODE");
			_QRCodeBtn.Width = 80;
			_QRCodeBtn.FontSize = 11;
			_QRCodeBtn.VerticalAlignment = VerticalAlignment.Center;

			_QRCodeBtn.Click += delegate (object s1, RoutedEventArgs e1) {
				ShowQRCodeView(servoComponentId);
			};

			Children.Insert(0,_QRCodeBtn);
		}
		#endregion

		#region 編集関連 メソッド

		public void ShowQRCodeView(uint servoComponentId) {
			string str = string.Empty;
			//二重起動防止
			if (_ProcessRunningFlg) {
				return;
			}
			_ProcessRunningFlg = true;

			//QRCode情報の取得
			long ret;
			List<DataItem.ItemProductInfoQRCodeValue> qrCodeValue;
			// ret carries the result code; the returned list is used only when ret is neither of
			// the two error codes checked below.
			qrCodeValue = _observableProductInfoModel.GetQRCodeList(servoComponentId, out ret);

			// Unsupported component: show an error and open no dialog.
			if(ret == (long)ProductInfoCommon.Result.ERR_NOT_SUPPORT) {
				//メッセージ表示
				str = _resourceService.GetResourceString("NorroBex.Modules.ProductInfo.Properties.Resources", "MB_ERR_QRCODE_VIEW_UNSUPPORTED");
				_msgboxService.ShowMsg(str, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error, System.Windows.Forms.MessageBoxDefaultButton.Button1);

			}else if (ret == (long)ProductInfoCommon.Result.ERR_NONE_LIST) {
				//メッセージ表示
				str = _resourceService.GetResourceString("NorroBex.Modules.ProductInfo.Properties.Resources", "MB_ERR_QRCODE_VIEW_NONE_PRODUCT_INFO");
				// An empty product list is reported the same way, with its own message and no
				// dialog.
				_msgboxService.ShowMsg(str, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error, System.Windows.Forms.MessageBoxDefaultButton.Button1);

			}else {
				//ダイアログ表示
				ProductInfoQRCodeView QRCodeView = new ProductInfoQRCodeView();

				//QRComponent用のViewModelのインスタンス生成
				_productInfoQRCodeViewModel = _container.Resolve<IProductInfoQRCodeViewModel>();
				// A fresh view model is resolved on each click and given the same model instance
				// the cell factory shared.
				_productInfoQRCodeViewModel.ObservableParameterM = _observableProductInfoModel;

				//コンポーネントに伝達
				QRCodeView.QRCodeViewModel = _productInfoQRCodeViewModel;

				//ViewModelの初期化
				QRCodeView.QRCodeViewModel.Initialize(qrCodeValue);

				//ダイアログ表示
				QRCodeView.ShowDialog();
			}

			// ShowDialog blocks until the dialog closes, so the guard is cleared only after the QR
			// code view is dismissed.
			_ProcessRunningFlg = false;
		}
		#endregion
	}
}
