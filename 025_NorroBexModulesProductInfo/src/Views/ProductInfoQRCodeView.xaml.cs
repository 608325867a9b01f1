/*
 * Window that draws and saves QR codes through the embedded axQRmaker control, driven by events
 * from its view model. Each time DataContext changes, handlers are attached to the new view
 * model's RefreshQRCode and SaveQRCode events. The view model therefore triggers drawing and
 * saving without holding a reference to the control.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Forms.Integration;

using NorroBex.Modules.ProductInfo.Control;
using NorroBex.Modules.ProductInfo.Interface;
using NorroBex.Modules.ProductInfo.ViewModels;

namespace NorroBex.Modules.ProductInfo.Views
{
	/// <summary>
	/// ProductInfoQRCodeView.xaml の相互作用ロジック
	/// </summary>
	public partial class ProductInfoQRCodeView : Window
	{
		public ProductInfoQRCodeView()
		{
			InitializeComponent();

			DataContextChanged += (o, e) =>
			{
				// Only the concrete ProductInfoQRCodeViewModel is handled; any other data context
				// gets no handlers.
				var vm = DataContext as ProductInfoQRCodeViewModel;

				if (vm != null)
				{
					vm.RefreshQRCode += (sender, arg) =>
						{
							axQRmaker.QRCodeText(vm.SelectOutputType.QRCode);
						};

					vm.SaveQRCode += (sender, arg) =>
						{
							// The save path is the directory, a backslash, then the file name, and
							// the control's return value goes back to whoever raised the event.
							return axQRmaker.QRCodeSaveFile(vm.SaveDirName + @"\" + vm.SelectFileName);
						};
				}
			};
		}

		#region ##### プロパティ #####
		// ViewModelプロパティ
		public IProductInfoQRCodeViewModel QRCodeViewModel
		{
			get { return DataContext as IProductInfoQRCodeViewModel; }
			set { DataContext = value; }
		}
		#endregion #### プロパティ End ####
	}
}
