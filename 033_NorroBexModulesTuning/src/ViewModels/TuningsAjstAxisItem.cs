/*
 * Bindable item that holds an axis name, its ID, a TuningsAjstView instance and a delete command,
 * each raising change notification through SetProperty; the code that creates the item supplies
 * the command and the view.
 */
using System.Windows.Input;
using Microsoft.Practices.Prism.Mvvm;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Unity;
using NorroBex.Infrastructure;
using NorroBex.Infrastructure.Interfaces;
using NorroBex.Modules.Tuning.Views;
using C1.WPF.FlexGrid;

namespace NorroBex.Modules.Tuning.ViewModels
{
	public class TuningsAjstAxisItem : BindableBase
	{
		private string _AxisNm = string.Empty;
		public string AxisNm
		{
			get { return _AxisNm; }
			set { SetProperty(ref _AxisNm, value); }
		}

		private TuningsAjstView _AjstAxisView;
		public TuningsAjstView AjstAxisView
		{
			get { return _AjstAxisView; }
			set { SetProperty(ref _AjstAxisView, value); }
		}

		private ICommand _CommandAxisDel;
		public ICommand CommandAxisDel
		{
			get { return _CommandAxisDel; }
			set { SetProperty(ref _CommandAxisDel, value); }
		}

		private uint _AxisId;
		public uint AxisId
		{
			get { return _AxisId; }
			set { SetProperty(ref _AxisId, value); }
		}
	}
}
