/*
 * Popup content for editing a total inertia parameter in a numeric box. SetInit loads the
 * parameter's number, name, unit, range and current value from the wizard data model, and also
 * fills the axis index, so it must run before the view is used. The up/down command steps the text
 * value by one, stopping at the range ends. Apply records the value and writes it back through the
 * data model only when the popup was opened in InertiaEdit mode; in other modes the opener reads
 * IsOk and the entered text after the dialog closes. Cancel just closes. PopupClose asks for
 * confirmation when the value changed without Apply.
 */
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Unity;
using NorroBex.Infrastructure.Events;
using static NorroBex.Infrastructure.Events.ApplicationEvents;
using NorroBex.Infrastructure.Interfaces;
using NorroBex.Modules.Tuning.Models.AutoAdjust;
using NorroBex.Modules.Tuning.Views.AutoAdjust;
using System;
using System.Linq;
using System.Windows;
using System.Windows.Input;

using System.Windows.Forms;
using System.Drawing;
using Microsoft.Practices.Prism.PubSubEvents;
using NorroBex.Modules.Tuning.Controls;
using NorroBex.Modules.Tuning.Views;
using Xceed.Wpf.AvalonDock.Controls;
using Xceed.Wpf.AvalonDock.Layout;
using NorroBex.Modules.Tuning.Interface;
using NorroBex.Modules.Tuning.DataItem;
using System.Windows.Threading;
using System.Windows.Media.Imaging;
using Xceed.Wpf.AvalonDock;
using Microsoft.Practices.Prism.Logging;

namespace NorroBex.Modules.Tuning.ViewModels.AutoAdjust
{
    /// <summary>
    /// The class keeps the last loaded or accepted value in m_inertiaValue and the value on screen
    /// in InertiaValue, and compares the two on close; m_container, m_resourceService,
    /// m_msgboxService and m_DataModel are inherited fields set by the constructor.
    /// </summary>
    public class ucInertiaEditViewModel : AutoAdjustBaseViewModel, IPopupContents, IDisposable
    {
        #region Public Properties

        // Prm情報
        public EvlavanServoPRMINFO m_prmInfo = new EvlavanServoPRMINFO() { };
        /// <summary>
        /// Holds an InertiaEditType cast to int; only InertiaEdit makes Apply write to the data
        /// model.
        /// </summary>
        private int m_menuType; 
        /// <summary>
        /// OkボダンFlag
        /// </summary>
        public bool IsOk = false;

        #region Notify Property

       
        private readonly IEventAggregator _eventAggregator;
        private readonly IComponentService _componentService;
        /// <summary>
        /// Filled at the end of SetInit; stays 0 if SetInit returned early because the parameter
        /// info could not be read.
        /// </summary>
        public ushort m_axisIndex = 0;

        /// <summary>
        /// Warning icon
        /// </summary>
        private BitmapSource _ImageSource;
        public BitmapSource ImageSource
        {
            get
            {
                // The warning bitmap is converted from the system icon handle once and then cached
                // for later reads.
                if (_ImageSource == null)
                {
                    _ImageSource = System.Windows.Interop.Imaging.CreateBitmapSourceFromHIcon(System.Drawing.SystemIcons.Warning.Handle, Int32Rect.Empty, BitmapSizeOptions.FromEmptyOptions());
                }

                return _ImageSource;
            }
        }

        /// <summary>
        /// Inertia edit header
        /// </summary>
        private string _InertiaEditHeader;
        public string InertiaEditHeader
        {
            get { return _InertiaEditHeader; }
            set { SetProperty(ref _InertiaEditHeader, value, "InertiaEditHeader"); }
        }

        /// <summary>
        /// Inertia prm number
        /// </summary>
        private string _InertiaPrmNumber;
        public string InertiaPrmNumber
        {
            get { return _InertiaPrmNumber; }
            set { SetProperty(ref _InertiaPrmNumber, value, "InertiaPrmNumber"); }
        }

        /// <summary>
        /// Inertia prm name
        /// </summary>
        private string _InertiaPrmName;
        public string InertiaPrmName
        {
            get { return _InertiaPrmName; }
            set { SetProperty(ref _InertiaPrmName, value, "InertiaPrmName"); }
        }

        /// <summary>
        /// Inertia value min
        /// </summary>
        private decimal _InertiaPrmValueMin;
        /// <summary>
        /// InertiaPrmValueMin and InertiaPrmValueMax are compared with InertiaValue as strings in
        /// ClickFFUpDownBtn, so their decimal ToString form must match the text exactly.
        /// </summary>
        public decimal InertiaPrmValueMin
        {
            get { return _InertiaPrmValueMin; }
            set { SetProperty(ref _InertiaPrmValueMin, value); }
        }

        /// <summary>
        /// Inertia value max
        /// </summary>
        private decimal _InertiaPrmValueMax;
        public decimal InertiaPrmValueMax
        {
            get { return _InertiaPrmValueMax; }
            set { SetProperty(ref _InertiaPrmValueMax, value); }
        }

        /// <summary>
        /// Inertia value from
        /// </summary>
        private string _InertiaPrmValueFrom;
        public string InertiaPrmValueFrom
        {
            get { return _InertiaPrmValueFrom; }
            set { SetProperty(ref _InertiaPrmValueFrom, value); }
        }

        /// <summary>
        /// Inertia value to
        /// </summary>
        private string _InertiaPrmValueTo;
        public string InertiaPrmValueTo
        {
            get { return _InertiaPrmValueTo; }
            set { SetProperty(ref _InertiaPrmValueTo, value); }
        }

        /// <summary>
        /// Inertia prm unit
        /// </summary>
        private string _InertiaPrmUnit;
        public string InertiaPrmUnit
        {
            get { return _InertiaPrmUnit; }
            set { SetProperty(ref _InertiaPrmUnit, value); }
        }

        /// <summary>
        /// Inertia value 
        /// </summary>
        public string m_inertiaValue = "0";    //自動調整結果の総慣量値
        /// <summary>
        /// Holds the edited text while m_inertiaValue keeps the baseline; PopupClose treats any
        /// difference between the two as an unapplied edit.
        /// </summary>
        private string _InertiaValue = "0";
        public string InertiaValue
        {
            get { return _InertiaValue; }
            set { SetProperty(ref _InertiaValue, value); }
        }

        /// <summary>
        /// Form title
        /// </summary>
        private string _AjustViewTitle = null;
        public string AjustTitle
        {
            get
            {
                return _AjustViewTitle;
            }
            set
            {
                SetProperty(ref _AjustViewTitle, value, "AjustTitle");
            }
        }

        /// <summary>
        /// warning icon visibility control
        /// </summary>
        private Visibility _VisibilityIcon = Visibility.Collapsed;
        public Visibility VisibilityIcon
        {
            get { return _VisibilityIcon; }
            set { SetProperty(ref _VisibilityIcon, value, "VisibilityIcon"); }
        }

        /// <summary>
        /// Inertia heder label visibility control
        /// </summary>
        private Visibility _VisibilityHeader = Visibility.Collapsed;
        public Visibility VisibilityHeader
        {
            get { return _VisibilityHeader; }
            set { SetProperty(ref _VisibilityHeader, value, "VisibilityHeader"); }
        }

        /// <summary>
        /// Value minus flag
        /// </summary>
        private bool _MinusApproval = true;
        /// <summary>
        /// Starts true and is recalculated by SetInit and SetInertiaTextProperty from the parameter
        /// minimum.
        /// </summary>
        public bool MinusApproval
        {
            get { return _MinusApproval; }
            set { SetProperty(ref _MinusApproval, value, "MinusApproval"); }
        }

        #endregion

        #region Command Property

        #region Apply

        private DelegateCommand _CommandApply;
        /// <summary>
        /// Executing Command to Apply
        /// </summary>
        public ICommand CommandApply
        {
            get
            {
                if (this._CommandApply == null) this._CommandApply = new DelegateCommand(OnApply);
                return this._CommandApply;
            }
        }

        #endregion

        #region Cancel

        private DelegateCommand _CommandCancel;
        /// <summary>
        /// Executing Command to Cancel
        /// </summary>
        public ICommand CommandCancel
        {
            get
            {
                if (this._CommandCancel == null) this._CommandCancel = new DelegateCommand(OnCancel);
                return this._CommandCancel;
            }
        }

        #endregion

        #region FFUpDown

        private DelegateCommand<string> _FFUpDownCommand;
        /// <summary>
        /// Executing Command to step the value up or down
        /// </summary>
        public ICommand FFUpDownCommand
        {
            get
            {
                // The command parameter is the step as text, "1" or "-1", which is parsed and
                // added to the value.
                if (this._FFUpDownCommand == null) this._FFUpDownCommand = new DelegateCommand<string>(ClickFFUpDownBtn);
                return this._FFUpDownCommand;
            }
        }
        #endregion

        /// <summary>
        /// Popup Close Command
        /// </summary>
        public ICommand CommandPopupClose { get; set; }

        /// <summary>
        /// Popup window
        /// </summary>
        public Window ParentPopWindow { get; set; }

        #endregion

        #endregion

        // UCリソースキー
        private readonly string _resxName = "NorroBex.Modules.Tuning.Properties.Resources";

        #region コンストラクタ

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="container">unity container.</param>
        ///<param name="AxisCompID">Axis CompID </param> 
        public ucInertiaEditViewModel(IUnityContainer container, uint axisCompID, AutoAdjustWizardModel dataM, int menuType)
        {
            // Nothing is loaded here, so SetInit has to be called before the view is shown.
            m_container = container;
            m_resourceService = m_container.Resolve<IResourceService>();
            m_functionServo = m_container.Resolve<IFunctionServo>();
            m_msgboxService = m_container.Resolve<IMessageBoxService>();
            m_errorService = m_container.Resolve<IErrorService>();

            _eventAggregator = m_container.Resolve<IEventAggregator>();
            _componentService = m_container.Resolve<IComponentService>();
            m_AxisCompID = axisCompID;
            m_DataModel = dataM;
            m_menuType = menuType;
        }
        #endregion

        #region public method

        /// <summary>
        /// Set initial
        /// </summary>
        public void SetInit(Controls.NumericTextBox txt)
        {
            // If the data model cannot supply the info, the bound properties and axis index are
            // left unchanged, although m_prmInfo and m_inertiaValue have already been replaced by
            // the lookup.
            if (!GetInertiaPrmInfo())
            {
                return;
            }

            InertiaPrmNumber = m_prmInfo.prm_number;
            InertiaPrmName = m_prmInfo.prm_name;
            InertiaPrmUnit = "[" + m_prmInfo.unit + "]";
            InertiaPrmValueMin = m_prmInfo.min;
            InertiaPrmValueMax = m_prmInfo.max;
            // The loaded value becomes both the baseline and the shown value, so PopupClose sees
            // no change until the user edits.
            InertiaValue = m_inertiaValue;
            InertiaPrmValueFrom = "(";
            InertiaPrmValueTo = ")";
            IsOk = false;

            // Negative input is allowed only when the parameter minimum is below zero: a minimum
            // of -100 gives true, while a minimum of 0 gives false.
            MinusApproval = false;

            // モータの場合は負値を許容しない
            if (m_prmInfo.min < 0)
            {
                MinusApproval = true;
            }

            // 軸インデックス取得
            var comp = _componentService.GetComponent(m_AxisCompID);
            m_axisIndex = (ushort)(comp.GetAxisIndex());
        }

        /// <summary>
        /// Called once the view exists: it clears MinusApproval again for a non-negative minimum
        /// and selects all text in the number box so that typing replaces it.
        /// </summary>
        public void SetInertiaTextProperty(ucInertiaEditView view)
        {
            if (InertiaPrmValueMin >= 0)
            {
                MinusApproval = false;
            }

            view.uiNumTxtInertia.SelectAll();
        }

        /// <summary>
        /// Get inertia prm info
        /// </summary>
        /// <returns></returns>
        private bool GetInertiaPrmInfo()
        {
            // The data model fills both the parameter info and the current value by reference; the
            // value is stored as its decimal string, so 1500 becomes "1500".
            uint unInertiaValue = 0;
            m_prmInfo = new EvlavanServoPRMINFO() { };
            bool bRet = m_DataModel.GetInertiaPrmInfo(ref this.m_prmInfo, ref unInertiaValue);
            m_inertiaValue = unInertiaValue.ToString();
            return bRet;
        }

        /// <summary>
        /// Set inertia value
        /// </summary>
        /// <returns></returns>
        public bool SetInertiaValue()
        {
            // The text is parsed as an unsigned integer, and the data model's bool result is
            // passed back to the caller.
            return m_DataModel.SetInertiaValue(m_prmInfo, uint.Parse(this.InertiaValue));
        }

        /// <summary>
        /// Up and down button click
        /// </summary>
        /// <param name="obj"></param>
        private void ClickFFUpDownBtn(string obj)
        {
            // An up click at the maximum does nothing; the check is by string, so a maximum of
            // 10000 and the value "10000" match.
            if (obj.Equals("1"))
            {
                // 最大値の場合はクリックしても何もしない
                if (this.InertiaPrmValueMax.ToString() == this.InertiaValue)
                {
                    return;
                }
            }

            // A down click at the minimum does nothing, using the same string comparison as the
            // maximum check.
            if (obj.Equals("-1"))
            {
                // 最小値の場合はクリックしても何もしない
                if (this.InertiaPrmValueMin.ToString() == this.InertiaValue)
                {
                    return;
                }
            }

            // Otherwise the step is added to the parsed value: "250" with "-1" gives "249", and
            // "250" with "1" gives "251".
            this.InertiaValue = (int.Parse(this.InertiaValue) + int.Parse(obj)).ToString();
        }
        #endregion

        #region Private Methods
        private void OnApply()
        {
            // IsOk is set before closing so PopupClose skips its confirmation and the opener can
            // see the value was accepted.
            IsOk = true;
            // Copying the value makes the baseline equal to the screen value, which also keeps
            // PopupClose from prompting.
            m_inertiaValue = InertiaValue;
           
            // In RealtimeEstimated mode nothing is written here; the opening view model reads the
            // text box itself.
            if (m_menuType == (int)InertiaEditType.InertiaEdit)
            {
                // データモデルに値を設定
                SetInertiaValue();
            }

            if (this.CommandPopupClose != null) this.CommandPopupClose.Execute(null);
        }
        /// <summary>
        /// Cancel leaves IsOk false, so an edited value still goes through the confirmation in
        /// PopupClose when the host asks.
        /// </summary>
        private void OnCancel()
        {
            if (this.CommandPopupClose != null) this.CommandPopupClose.Execute(null);
        }

        /// <summary>
        /// Returns true only when the value changed without Apply and the user answers anything but
        /// OK; otherwise it returns false.
        /// </summary>
        public bool PopupClose()
        {
            string label = string.Empty;
            bool bRet = false;


                if (!IsOk && m_inertiaValue != InertiaValue)
                {
                    label = string.Format(
                                   m_resourceService.GetResourceString(_resxName, "MSG_EDIT_CHECK"),
                                   m_resourceService.GetResourceString(_resxName, "TITLE_EDIT"));

                    // エディット画面に切り替えるか確認メッセージを表示する
                    DialogResult ret = m_msgboxService.ShowMsg(label, MessageBoxButtons.OKCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);
                    // Cancel is the preselected default button, so any answer other than OK,
                    // including the default, leads to true.
                    if (ret != System.Windows.Forms.DialogResult.OK)
                    {
                        bRet = true;
                        return bRet;
                    }
                }

            return bRet;
        }
        #endregion

        #region IDisposable Support
        private bool disposedValue = false; // 重複する呼び出しを検出するには

        /// <summary>
        /// Holds no resources; the flag only makes repeated Dispose calls do nothing.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (!disposedValue)
            {
                disposedValue = true;
            }
        }

        // このコードは、破棄可能なパターンを正しく実装できるように追加されました。
        public void Dispose()
        {
            // このコードを変更しないでください。クリーンアップ コードを上の Dispose(bool disposing) に記述します。
            Dispose(true);
        }
        #endregion
    }
}
