/*
 * Code-behind for the grid view. GridViewModel reads and writes DataContext and returns null when
 * the context is not an ITableEditGridViewModel.
 */
using System.Windows.Controls;
using NorroBex.Modules.TableEdit.Interface;

namespace NorroBex.Modules.TableEdit.Views
{
	/// <summary>
	/// TableEditGridView.xaml の相互作用ロジック
	/// </summary>
	public partial class TableEditGridView : UserControl
	{
		public ITableEditGridViewModel GridViewModel
		{
			get => DataContext as ITableEditGridViewModel;
			set => DataContext = value;
		}

		public TableEditGridView()
		{
			InitializeComponent();
		}

	}
}
