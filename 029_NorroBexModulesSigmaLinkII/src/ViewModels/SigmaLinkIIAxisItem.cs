/*
 * Bindable state of one axis tab: its label, the grid view shown for it, the command that removes
 * it and its component id; every setter uses SetProperty, so bound controls see each change.
 */
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Mvvm;
using Microsoft.Practices.Unity;
using NorroBex.Infrastructure.ViewModels;
using NorroBex.Modules.SigmaLinkII.Views;
using NorroBex.Modules.SigmaLinkII.Properties;
using System.Windows.Input;
using NorroBex.Infrastructure.Interfaces;

namespace NorroBex.Modules.SigmaLinkII.ViewModels
{
    public class SigmaLinkIIAxisItem : BindableBase
    {
        private string _AxisNm = string.Empty;
        public string AxisNm
        {
            get { return _AxisNm; }
            set { SetProperty(ref _AxisNm, value); }
        }

        private SigmaLinkIIGridView _AxisView;
        public SigmaLinkIIGridView AxisView
        {
            get { return _AxisView; }
            set { SetProperty(ref _AxisView, value); }
        }


        /// <summary>
        /// Set per item, so each tab's delete control reaches the owner's handler.
        /// </summary>
        private ICommand _CommandAxisDel;
        public ICommand CommandAxisDel
        {
            get { return _CommandAxisDel; }
            set { SetProperty(ref _CommandAxisDel, value); }
        }

        /// <summary>
        /// Axis component id; the owner matches items against it when a component is deleted.
        /// </summary>
        private uint _AxisId;
        public uint AxisId
        {
            get { return _AxisId ; }
            set { SetProperty(ref _AxisId, value); }
        }
    }
}
