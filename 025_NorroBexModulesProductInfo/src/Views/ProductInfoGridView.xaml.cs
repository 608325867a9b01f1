/*
 * Code-behind for the product-info grid user control; it exposes the control's DataContext as a
 * typed grid view model.
 */
using System.Windows;
using System.Windows.Controls;

using NorroBex.Infrastructure.Interfaces;
using NorroBex.Modules.ProductInfo.Interface;

namespace NorroBex.Modules.ProductInfo.Views
{
	/// <summary>
	/// ProductInfoGridView.xaml の相互作用ロジック
	/// </summary>
	public partial class ProductInfoGridView : UserControl
	{
		public ProductInfoGridView()
		{
			InitializeComponent();
		}

		#region ##### プロパティ #####
		// ViewModelプロパティ
		public IProductInfoGridViewModel ParaEditViewModel
		{
			// The 'as' cast returns null when DataContext is unset or is not an
			// IProductInfoGridViewModel, instead of throwing.
			get { return DataContext as IProductInfoGridViewModel; }
			set { DataContext = value; }
		}
		#endregion #### プロパティ End ####
	}
}
