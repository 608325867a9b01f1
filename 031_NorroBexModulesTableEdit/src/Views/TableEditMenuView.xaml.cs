/*
 * Code-behind for the menu view. MenuViewModel reads and writes DataContext and returns null when
 * the context is not an ITableEditMenuViewModel.
 */
using System.Windows.Controls;
using NorroBex.Modules.TableEdit.Interface;

namespace NorroBex.Modules.TableEdit.Views
{
	/// <summary>
	/// TableEditMenuView.xaml の相互作用ロジック
	/// </summary>
	public partial class TableEditMenuView : UserControl
	{
		public ITableEditMenuViewModel MenuViewModel
		{
			get => DataContext as ITableEditMenuViewModel;
			set => DataContext = value;
		}

		public TableEditMenuView()
		{
			InitializeComponent();
		}
	}
}
