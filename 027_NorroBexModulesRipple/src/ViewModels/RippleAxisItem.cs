/*
 * Holds the state of one ripple axis tab: its display name, the hosted axis view, a delete command
 * and the axis component ID. Each setter goes through Prism's SetProperty so that bindings update.
 * RippleMainViewModel fills in every field when it adds a tab.
 */
using System.Windows.Input;
using Microsoft.Practices.Prism.Mvvm;
using NorroBex.Modules.Ripple.Views;
using System.Windows;

namespace NorroBex.Modules.Ripple.ViewModels
{
	/// <summary>
	/// Defines the <see cref="RippleAxisItem" />
	/// </summary>
	public class RippleAxisItem : BindableBase
	{
        private string _AxisNm = string.Empty;

        public string AxisNm
        {
            get { return _AxisNm; }
            set
            {
                SetProperty(ref _AxisNm, value);
            }
        }

        private RippleAxisView _AxisView = null;

        public RippleAxisView AxisView
        {
            get { return _AxisView; }
            set
            {
                SetProperty(ref _AxisView, value);
            }
        }

        private ICommand _CommandAxisDel = null;

        public ICommand CommandAxisDel
        {
            get { return _CommandAxisDel; }
            set
            {
                SetProperty(ref _CommandAxisDel, value);
            }
        }

        private uint _AxisId = 0;

        /// <summary>
        /// The value is stored in _AxisId. The main view model matches tabs by it when it checks
        /// for duplicates and when it deletes a tab.
        /// </summary>
        public uint AxisCompId
        {
            get { return _AxisId; }
            set
            {
                SetProperty(ref _AxisId, value);
            }
        }
    }
}
