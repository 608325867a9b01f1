/*
 * Backs a popup for editing the auto-adjust detail settings of a servo axis: gain limit, adjust
 * margin, overshoot tolerance and an IP-control switch. SetInit must run first. It reads each
 * parameter's range, unit, number and current value for one axis from the wizard data model, then
 * keeps the starting values. On apply, the entries in the bound NumericTextBox controls are
 * range-checked, the edit flags are set by comparing against the starting values, and the values
 * are written through the servo function service to every axis in SettingDatas before the
 * popup-close command runs. Description buttons open one owned window per key, tracked in lstView
 * until that window closes.
 */
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Unity;
using NorroBex.Infrastructure.Interfaces;
using NorroBex.Modules.Tuning.Controls;
using NorroBex.Modules.Tuning.DataItem;
using NorroBex.Modules.Tuning.DataItem.MultiTuning;
using NorroBex.Modules.Tuning.Interface;
using NorroBex.Modules.Tuning.Models.AutoAdjust;
using NorroBex.Modules.Tuning.ViewModels.AutoAdjust;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Forms;
using System.Windows.Input;
using DialogResult = System.Windows.Forms.DialogResult;
using Control = System.Windows.Controls.Control;

namespace NorroBex.Modules.Tuning.ViewModels.MultiTuning
{
    /// <summary>
    /// ucAutoAdjustDetailのビューモデルクラス
    /// </summary>
    public class ucAutoAdjustDetailViewModel : AutoAdjustBaseViewModel, IPopupContents, IDisposable
    {
        /// <summary>
        /// リソースファイル名
        /// </summary>
        private readonly string _resxName = "NorroBex.Modules.Tuning.Properties.Resources";
        /// <summary>
        /// Shared item passed to every description view model; Pop_Closing reads its m_delDescrptId
        /// to decide which description entry to drop.
        /// </summary>
        private ItemCom IC;
        /// <summary>
        /// Set by CheckIsEdit only when the IP-control check differs from its starting value;
        /// cleared by SetInit and by OnCloseDetail.
        /// </summary>
        public bool IsNeedServoOff = false;
        /// <summary>
        /// Set by CheckIsEdit when any of the four edited values differs from its starting value;
        /// cleared by SetInit and OnCloseDetail, so a cancelled popup reports no change.
        /// </summary>
        public bool IsNeedAjustReflect = false;

        /// <summary>
        /// Controls handed in by SetInit; IsInputCheck returns false while this is null, which
        /// holds until a SetInit call has read the drive successfully.
        /// </summary>
        private List<Control> m_ctrlList;
        /// <summary>
        /// Names matched against Control.Name to tell the gain-limit box from the overshoot box,
        /// both when setting bounds and when naming the field in the range warning.
        /// </summary>
        private string m_NameGain = "uiNumTxtGain";
        private string m_NameOverShoot = "uiNumTxtOverShoot";
        /// <summary>
        /// Raw values written for the IP-control parameter when the box is unchecked or checked;
        /// reading treats any nonzero raw value as checked.
        /// </summary>
        private uint IP_CONTROL_OFF = 0x00;
        private uint IP_CONTROL_ON = 0x10;

        #region メンバ変数

        /// <summary>
        /// 説明
        /// 有効にしたWindowInfoを保持しておき、子画面から閉じられない場合の対応に使用する
        /// </summary>
        public List<clsPopUpWindow> lstView = new List<clsPopUpWindow>();
        /// <summary>
        /// Pairs an open description window with the key it was opened for, so the same key is not
        /// opened twice and the entry can be found again when the window closes.
        /// </summary>
        public class clsPopUpWindow
        {
            public ucPopupBaseWindow view;
            public string DescriptId;
            public clsPopUpWindow() { view = null; DescriptId = string.Empty; }
        }
        private List<string> lstDescript = new List<string>();

        /// <summary>
        /// Gain limit as parsed at SetInit, in display units (raw value times 0.1); CheckIsEdit
        /// compares it as a number, while WriteDetailValue compares its one-decimal text.
        /// </summary>
        private double m_InitGainLimitVal;
        private string _GainLimitVal = "0";
        private string _GainLimitUnit = string.Empty;
        private double _GainLimitMax;
        private double _GainLimitMin;


        /// <summary>
        /// Starting values captured by SetInit; these initializers only matter before the first
        /// successful SetInit.
        /// </summary>
        private int m_InitAjstMarginVal = 100;
        private int _AjstMarginVal = 100;
        private string _AjstMarginMaxMin = string.Empty;
        private string _AjstMarginUnit = string.Empty;

        private int m_InitOverShootVal = 0;
        private int _OverShootVal = 0;
        private int _OverShootMax;
        private int _OverShootMin;
        private string _OverShootUnit = string.Empty;

        /// <summary>
        /// Starting IP-control state; the live value's initializer of true is replaced by the drive
        /// value during the read.
        /// </summary>
        private bool m_InitIsCheckedIPControl = false;
        private bool _IsCheckedIPControl = true;

        private bool _IsCheckedLoadControl = true;

        private string _GainLimitLabel = string.Empty;
        private string _AjstMarginLabel = string.Empty;
        private string _OverShootLabel = string.Empty;
        private string _IPControlLabel = string.Empty;

        private string _GainLimitMaxMin = string.Empty;
        private string _OverShootMaxMin = string.Empty;

        private string _GainLimitPrmId = string.Empty;
        private string _AjstMarginPrmId = string.Empty;
        private string _OverShootPrmId = string.Empty;
        
        /// <summary>
        /// Overshoot percentage applied to the position completion band; recomputed by the
        /// OverShootVal setter and again once the band has been read.
        /// </summary>
        private double _OverShootToleranceVal = 0f;
        private int _PositionCompletionBandVal = 0;
        private string _PositionCompletionBandUnit = string.Empty;

        private int _AjstMarginMax = 10;
        private int _AjstMarginMin = 100;

        private int _GainLimitDecimalDigit = 0;
        private bool _GainLimitMinusApproval = true;
        private bool _OverShootMinusApproval = true;

        private DelegateCommand _CommandApplyDetail;
        private DelegateCommand _CommandCloseDetail;
        private DelegateCommand<string> _CommandDescription;

        private bool disposedValue;
        #endregion

        #region プロパティ
        /// <summary>
        /// Held as text in display units with one decimal, e.g. raw 250 shows as "25.0"; it is
        /// parsed with double.Parse wherever it is compared or written, so it must always hold a
        /// number.
        /// </summary>
        public string GainLimitVal
        {
            get { return _GainLimitVal; }
            set { SetProperty(ref _GainLimitVal, value); }
        }
        public string GainLimitUnit
        {
            get { return _GainLimitUnit; }
            set { SetProperty(ref _GainLimitUnit, value); }
        }
        /// <summary>
        /// Bounds in display units, i.e. the drive's raw bounds times 0.1.
        /// </summary>
        public double GainLimitMax
        {
            get { return _GainLimitMax; }
            set { SetProperty(ref _GainLimitMax, value); }
        }
        public double GainLimitMin
        {
            get { return _GainLimitMin; }
            set { SetProperty(ref _GainLimitMin, value); }
        }

        public int AjstMarginVal
        {
            get { return _AjstMarginVal; }
            set { SetProperty(ref _AjstMarginVal, value); }
        }
        public string AjstMarginMaxMin
        {
            get { return _AjstMarginMaxMin; }
            set { SetProperty(ref _AjstMarginMaxMin, value); }
        }
        public string AjstMarginUnit
        {
            get { return _AjstMarginUnit; }
            set { SetProperty(ref _AjstMarginUnit, value); }
        }

        /// <summary>
        /// Every assignment also recomputes OverShootToleranceVal as band times value/100 (value 10
        /// with band 7 gives 0.7), using whatever band is held at that moment.
        /// </summary>
        public int OverShootVal
        {
            get { return _OverShootVal; }
            set
            {

                SetProperty(ref _OverShootVal, value);

                if (_OverShootVal.ToString() == string.Empty) { return; }
                double percent = ((double.Parse(OverShootVal.ToString()) / 100d));

                OverShootToleranceVal = double.Parse(PositionCompletionBandVal.ToString()) * percent;

            }
        }
        public string OverShootUnit
        {
            get { return _OverShootUnit; }
            set { SetProperty(ref _OverShootUnit, value); }
        }
        public int OverShootMax
        {
            get { return _OverShootMax; }
            set { SetProperty(ref _OverShootMax, value); }
        }
        public int OverShootMin
        {
            get { return _OverShootMin; }
            set { SetProperty(ref _OverShootMin, value); }
        }

        public bool IsCheckedIPControl
        {
            get { return _IsCheckedIPControl; }
            set { SetProperty(ref _IsCheckedIPControl, value); }
        }
        public bool IsCheckedLoadControl
        {
            get { return _IsCheckedLoadControl; }
            set { SetProperty(ref _IsCheckedLoadControl, value); }
        }


        public string GainLimitLabel
        {
            get { return _GainLimitLabel; }
            set { SetProperty(ref _GainLimitLabel, value); }
        }
        public string AjstMarginLabel
        {
            get { return _AjstMarginLabel; }
            set { SetProperty(ref _AjstMarginLabel, value); }
        }
        public string OverShootLabel
        {
            get { return _OverShootLabel; }
            set { SetProperty(ref _OverShootLabel, value); }
        }
        public string IPControlLabel
        {
            get { return _IPControlLabel; }
            set { SetProperty(ref _IPControlLabel, value); }
        }

        public string GainLimitMaxMin
        {
            get { return _GainLimitMaxMin; }
            set { SetProperty(ref _GainLimitMaxMin, value); }
        }
        public string OverShootMaxMin
        {
            get { return _OverShootMaxMin; }
            set { SetProperty(ref _OverShootMaxMin, value); }
        }

        public string GainLimitPrmId
        {
            get { return _GainLimitPrmId; }
            set { SetProperty(ref _GainLimitPrmId, value); }
        }
        public string AjstMarginPrmId
        {
            get { return _AjstMarginPrmId; }
            set { SetProperty(ref _AjstMarginPrmId, value); }
        }
        public string OverShootPrmId
        {
            get { return _OverShootPrmId; }
            set { SetProperty(ref _OverShootPrmId, value); }
        }


        public double OverShootToleranceVal
        {
            get { return _OverShootToleranceVal; }
            set { SetProperty(ref _OverShootToleranceVal, value); }
        }
        /// <summary>
        /// Setting the band alone does not recompute the tolerance; GetDetailInfoValue recomputes
        /// it after reading the band.
        /// </summary>
        public int PositionCompletionBandVal
        {
            get { return _PositionCompletionBandVal; }
            set { SetProperty(ref _PositionCompletionBandVal, value); }
        }
        public string PositionCompletionBandUnit
        {
            get { return _PositionCompletionBandUnit; }
            set { SetProperty(ref _PositionCompletionBandUnit, value); }
        }


        public int AjstMarginMax
        {
            get { return _AjstMarginMax; }
            set { SetProperty(ref _AjstMarginMax, value); }
        }
        public int AjstMarginMin
        {
            get { return _AjstMarginMin; }
            set { SetProperty(ref _AjstMarginMin, value); }
        }
        public bool GainLimitMinusApproval
        {
            get { return _GainLimitMinusApproval; }
            set { SetProperty(ref _GainLimitMinusApproval, value); }
        }
        public int GainLimitDecimalDigit
        {
            get { return _GainLimitDecimalDigit; }
            set { SetProperty(ref _GainLimitDecimalDigit, value); }
        }
        public bool OverShootMinusApproval
        {
            get { return _OverShootMinusApproval; }
            set { SetProperty(ref _OverShootMinusApproval, value); }
        }

        /// <summary>
        /// Axes the apply writes to; it must be assigned before apply, because WriteDetailValue
        /// reads Count with no null check. Two or more entries switch writing to all four
        /// parameters on every axis.
        /// </summary>
        public List<SettingData> SettingDatas { get; set; }
        #endregion

        #region コンストラクタ

        /// <summary>
        /// ucAutoAdjustDetailViewModelクラスのコンストラクタ
        /// </summary>
        /// <param name="container">コンテナ</param>
        public ucAutoAdjustDetailViewModel(IUnityContainer container, uint axisCompID, AutoAdjustWizardModel dataM, ItemCom ic)
        {
            // Services resolved here serve the whole popup: resources for labels and messages,
            // servo functions for writing, the message box for range warnings, and the error
            // service for failed writes.
            m_container = container;
            m_resourceService = m_container.Resolve<IResourceService>();
            m_functionServo = m_container.Resolve<IFunctionServo>();
            m_msgboxService = m_container.Resolve<IMessageBoxService>();
            m_errorService = m_container.Resolve<IErrorService>();
            // The axis and model are used only for reading in GetDetailInfoValue; writing goes to
            // each SettingData axis instead.
            m_AxisCompID = axisCompID;
            m_DataModel = dataM;
            this.IC = ic;
        }
        #endregion

        #region コマンド

        public ICommand CommandApplyDetail
        {
            get
            {
                // Each command is created on first read and reused afterwards, so every binding
                // shares one instance.
                if (_CommandApplyDetail == null)
                {
                    _CommandApplyDetail = new DelegateCommand(OnApplyDetail);
                }
                return this._CommandApplyDetail;
            }
        }
        public ICommand CommandCloseDetail
        {
            get
            {
                if (_CommandCloseDetail == null)
                {
                    _CommandCloseDetail = new DelegateCommand(OnCloseDetail);
                }
                return this._CommandCloseDetail;
            }
        }

        public ICommand CommandDescription
        {
            get
            {
                if (_CommandDescription == null)
                {
                    _CommandDescription = new DelegateCommand<string>(OnDescription);
                }
                return this._CommandDescription;
            }
        }

        /// <summary>
        /// Supplied by the host; when null, apply and close still do their work but leave the
        /// window open.
        /// </summary>
        public ICommand CommandPopupClose { get; set; }

        /// <summary>
        /// Windowは、viewcodebehindに有る場合にのみ使用可能
        /// </summary>
        public Window ParentPopWindow { get; set; }
        #endregion






        #region メソッド
        /// <summary>
        /// Clears the edit flags and then reads the drive. If the read fails, it returns before
        /// storing the control list or the starting values, so a later apply stops at IsInputCheck.
        /// </summary>
        public void SetInit(List<Control> ctrlList)
        {
            IsNeedAjustReflect = false;
            IsNeedServoOff = false;

            if (!GetDetailInfoValue()) { return; }

            this.m_ctrlList = ctrlList;

            // Starting values are taken after the read, so CheckIsEdit and single-axis writes
            // compare against what the drive held.
            this.m_InitGainLimitVal = double.Parse(GainLimitVal);
            this.m_InitAjstMarginVal = AjstMarginVal;
            this.m_InitOverShootVal = OverShootVal;
            this.m_InitIsCheckedIPControl = IsCheckedIPControl;
 
        }

        /// <summary>
        /// Compares each of the four values with its starting value. Any difference sets
        /// IsNeedAjustReflect, and only an IP-control change also sets IsNeedServoOff. This method
        /// only sets flags and never clears them, so it builds on the cleared state left by
        /// SetInit.
        /// </summary>
        private bool CheckIsEdit()
        {
            bool rslt = false;
            // Gain is compared as parsed numbers, so "25" and "25.0" count as equal here.
            if (!m_InitGainLimitVal.Equals(double.Parse(GainLimitVal)))
            {
                this.IsNeedAjustReflect = true;
                rslt = true;
            }

            if (m_InitAjstMarginVal != AjstMarginVal)
            {
                this.IsNeedAjustReflect = true;
                rslt = true;
            }
            if (!m_InitOverShootVal.Equals(OverShootVal))
            {
                this.IsNeedAjustReflect = true;
                rslt = true;
            }

            if (m_InitIsCheckedIPControl != IsCheckedIPControl)
            {
                this.IsNeedAjustReflect = true;
                this.IsNeedServoOff = true;
                rslt= true;
            }


            return rslt;
        }

        /// <summary>
        /// 値入力方式による制御バリデート情報IF
        /// </summary>
        private void SetControlPropaty()
        {
            // Sets bounds on NumericTextBox controls found by name. The gain box gets decimal
            // bounds from GainLimitMax/Min, one decimal place, and negative entry only when the
            // minimum is below zero; the overshoot box gets integer bounds the same way. Controls
            // of other types or names are left alone.
            Int64 minValue = 0;
            Int64 maxValue = 0;
            decimal minDec = 0;
            decimal maxDec = 0;

            foreach (System.Windows.Controls.Control control in m_ctrlList)
            {
                if (control.GetType().Equals(typeof(NumericTextBox)))
                {
                    if (control.Name == m_NameGain)
                    {
                        maxDec = decimal.Parse(GainLimitMax.ToString());
                        minDec = decimal.Parse(GainLimitMin.ToString());
                        ((NumericTextBox)control).SetMaxValue(maxDec);
                        ((NumericTextBox)control).SetMinValue(minDec);
                        ((NumericTextBox)control).MinusApproval = false;
                        if (minDec < 0)
                        {
                            ((NumericTextBox)control).MinusApproval = true;
                        }
                        ((NumericTextBox)control).DecimalDigit = 1;
                    
                    }
                    else if (control.Name == m_NameOverShoot)
                    {
                        maxValue = OverShootMax;
                        minValue = OverShootMin;
                        ((NumericTextBox)control).SetMaxValue(maxValue);
                        ((NumericTextBox)control).SetMinValue(minValue);
                        ((NumericTextBox)control).MinusApproval = false;
                        if (minValue < 0)
                        {
                            ((NumericTextBox)control).MinusApproval = true;
                        }

                    }


                    // The current values are then written into the boxes, gain with one decimal
                    // (25 becomes "25.0").
                    if (control.Name == m_NameGain)
                    {
                        ((NumericTextBox)control).Text = double.Parse(GainLimitVal).ToString("F1");
                    }
                    else if (control.Name == m_NameOverShoot)
                    {
                        ((NumericTextBox)control).Text = OverShootVal.ToString();

                    }
                }

            }
        }

        /// <summary>
        /// 画面入力項目ﾁｪｯｸを行う
        /// </summary>
        /// <returns>入力に問題がなければtrue</returns>
        private bool IsInputCheck()
        {
            // rslt stays false unless the loop finishes with no failure; result records whether a
            // failure broke the loop.
            bool rslt = false;
            bool result = true;
            string msg = string.Empty;
            string strName = string.Empty;

            NumericTextBox numTxtBox = null;

            // Without a control list SetInit could not read the drive, so nothing is applied.
            if (m_ctrlList == null) { return rslt; }

            foreach (System.Windows.Controls.Control control in m_ctrlList)
            {
                //ｺﾝﾎﾞﾎﾞｯｸｽはｼｮﾊﾟｫｰﾏﾝｽが常に変化するため入力ﾁｪｯｸを無くす
                if (control.GetType().Equals(typeof(System.Windows.Controls.ComboBox))) { continue; }

                // Every control that is not a ComboBox is cast directly, so the list must hold
                // only ComboBoxes and NumericTextBoxes.
                numTxtBox = ((NumericTextBox)control);

                if (!numTxtBox.InputCheck(numTxtBox.Text))
                {
                    // The field name comes from the control name; a box matching neither name
                    // leaves strName empty in the message.
                    if (numTxtBox.Name == m_NameGain)
                    {
                        strName = m_resourceService.GetResourceString(_resxName, "LABEL_GAIN_LIMIT");
                    }
                    else if (numTxtBox.Name == m_NameOverShoot)
                    {
                        strName = m_resourceService.GetResourceString(_resxName, "LABEL_OVERSHOOT_TOLERANCE");
                    }

                    msg = m_resourceService.GetResourceString(_resxName, "MSG_PRGJOG_ERR"); //S076 数値はｺﾝﾄﾛｰﾙ内に収めて下さい。(%1%〜%2%)

                    // The message is filled with the field name and the box's own MinValue and
                    // MaxValue.
                    msg = string.Format(msg, strName, numTxtBox.MinValue, numTxtBox.MaxValue);

                    m_msgboxService.ShowMsg(msg, MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                    // The offending box is selected and focused, and the loop stops at the first
                    // failure, so only one warning is shown per apply.
                    numTxtBox.SelectAll();
                    numTxtBox.Focus();
                    result = false;
                    break;
                }
            }

            if (result) { rslt = true; }

            return rslt;
        }

        /// <summary>
        /// Order matters. Validation runs first, so nothing is written from out-of-range text; then
        /// CheckIsEdit sets the flags from the values about to be written. The popup closes only if
        /// every write succeeded; otherwise it stays open with the error reported, and the flags
        /// stay set.
        /// </summary>
        private void OnApplyDetail()
        {
            string Msg = string.Empty;
            string msg = string.Empty;

            //入力値CHECK
            if (!IsInputCheck()) { return; }

            CheckIsEdit();

            if (!WriteDetailValue()) { return; }
            //お好みウィンドウを閉じる
            if (CommandPopupClose != null) CommandPopupClose.Execute(null);

        }

        /// <summary>
        /// Cancelling clears both flags so the host sees no change, and nothing is written.
        /// </summary>
        private void OnCloseDetail()
        {
            this.IsNeedAjustReflect = false;
            this.IsNeedServoOff = false;

            //お好みウィンドウを閉じる
            if (CommandPopupClose != null) CommandPopupClose.Execute(null);

        }


        /// <summary>
        /// 説明ボタンのイベント処理を行います
        /// </summary>
        /// <param name="obj">パラメータ[KEY]</param>
        private void OnDescription(string obj)
        {
            // An empty key opens nothing; a key whose window is already listed returns early, so
            // each description is open at most once at a time.
            if (string.IsNullOrEmpty(obj)) { return; }
            string title = string.Empty;
            string descript = string.Empty;

            // lstView may have been set to null by DeleteDescriptData or Dispose, so it is
            // recreated here.
            if (this.lstView == null) this.lstView = new List<clsPopUpWindow>();


            foreach (var win in lstView)
            {
                if (win.DescriptId == obj) { return; }
            }

            // An unknown key leaves the title and text empty, which gives a window title with
            // empty parentheses.
            GetDescriptInfo(obj, ref title, ref descript);


            title = m_resourceService.GetResourceString(_resxName, "MSG_DESCRIPTION") + "(" + title + ")";


            // The shared ItemCom goes to the description view model as well, linking it to
            // Pop_Closing through m_delDescrptId.
            ucDetailDescriptionView ucDescView = new ucDetailDescriptionView(new ucDetailDescriptionViewModel(m_container, descript, obj, IC));

            //Windowの生成(PopupBaseの色々な性質を利用したい場合に使用)
            ucPopupBaseWindow descWindow = new ucPopupBaseWindow(title, ucDescView, m_container, true); //共通制御用のウィンドウ

            descWindow.Owner = ParentPopWindow;
            descWindow.WindowStartupLocation = WindowStartupLocation.CenterOwner;
            clsPopUpWindow windowAdd = new clsPopUpWindow();
            windowAdd.view = descWindow;
            windowAdd.DescriptId = obj;
            // The entry is listed before Show, and Pop_Closing removes it when the window closes.
            lstView.Add(windowAdd);

            descWindow.Closing += Pop_Closing;
            //Windowを開く
            descWindow.Show();

        }
        /// <summary>
        /// The entry to drop is picked by IC.m_delDescrptId, not by sender; if nothing matches,
        /// Remove receives null and changes nothing. The shared id is cleared afterwards either
        /// way.
        /// </summary>
        private void Pop_Closing(object sender, CancelEventArgs e)
        {
            clsPopUpWindow temp = null;
            foreach (var win in lstView ?? new List<clsPopUpWindow>())
            {
                if (win.DescriptId == this.IC.m_delDescrptId) { temp = win; break; }
            }
            if (this.lstView != null) this.lstView.Remove(temp);
            this.IC.m_delDescrptId = string.Empty;

        }

        /// <summary>
        /// IPopupContentsの実装
        /// </summary>
        /// <returns></returns>
        bool IPopupContents.PopupClose()
        {
           
            // Returns false in every case.
            return false;
        }



        /// <summary>
        /// 詳細説明情報を取得する
        /// </summary>
        /// <param name="descriptNo">詳細情報キー</param>
        /// <param name="title">説明タイトル</param>
        /// <param name="descript">説明内容</param>
        private void GetDescriptInfo(string descriptNo, ref string title, ref string descript)
        {
            // Keys "1" to "4" map to gain limit, adjust margin, overshoot tolerance and IP
            // control; key "2" takes its title from the parameter name read from the drive rather
            // than from resources.
            switch (descriptNo)
            {
                case "1":
                    title = m_resourceService.GetResourceString(_resxName, "LABEL_GAIN_LIMIT");
                    descript = m_resourceService.GetResourceString(_resxName, "LABEL_GAIN_DESIGNATION");
                    break;

                case "2":
                    title = AjstMarginLabel;
                    descript = m_resourceService.GetResourceString(_resxName, "LABEL_MARGIN_DESIGNATION");
                    break;

                case "3":
                    title = m_resourceService.GetResourceString(_resxName, "LABEL_OVERSHOOT_TOLERANCE");
                    descript = m_resourceService.GetResourceString(_resxName, "LABEL_OVERSHOOT_DESIGNATION");
                    break;
                case "4":
                    title = m_resourceService.GetResourceString(_resxName, "LABEL_IP_CONTROL");
                    descript = m_resourceService.GetResourceString(_resxName, "LABEL_IP_DESIGNATION");
                    break;

            }
        }

        /// <summary>
        /// Success is decided by the gain-limit lookup alone; the other four reads run inside that
        /// branch. A fresh info object is made for each parameter, while val is reused and
        /// overwritten by each read.
        /// </summary>
        private bool GetDetailInfoValue()
        {
            bool isRslt = false;
            EvlavanServoPRMINFO info = null;
            uint val = 0;


            info = new EvlavanServoPRMINFO();
            if (m_DataModel.GetPrmInfo(m_AxisCompID, (ushort)ServoConst.SERVO_PRM.fgnprmlvprmpgta, ref info))
            {
                // Gain values are stored raw in tenths: raw bounds 0 and 500 become 0 and 50,
                // shown as "(0 - 50)", and a raw value of 250 becomes "25.0".
                this.GainLimitMax = info.max * 0.1;
                this.GainLimitMin = info.min * 0.1;
                this.m_DataModel.GetPrmInfoValue(info.id, ref val);
                GainLimitVal = (val * 0.1).ToString("F1");
                this.GainLimitPrmId = "(" + info.prm_number + ")";
                this.GainLimitUnit = "[" + info.unit_name + "]";
                this.GainLimitMaxMin = "(" + info.min * 0.1 + " - " + info.max * 0.1 + ")";
                // Negative entry is allowed only when the scaled minimum is below zero.
                this.GainLimitMinusApproval = false;
                
                if (this.GainLimitMin < 0){this.GainLimitMinusApproval = true;}
                this.GainLimitDecimalDigit = 1;


                info = new EvlavanServoPRMINFO();
                m_DataModel.GetPrmInfo(m_AxisCompID, (ushort)ServoConst.SERVO_PRM.fgnprmlvprmpost, ref info);
                m_DataModel.GetPrmInfoValue(info.id, ref val);
                // Adjust margin is read from fgnprmlvprmpost and used unscaled; its label is the
                // parameter name from the drive.
                AjstMarginVal = (int)val;
                AjstMarginPrmId = "(" + info.prm_number + ")";
                AjstMarginUnit = "[" + info.unit_name + "]";
                AjstMarginMax = info.max;
                AjstMarginMin = info.min;
                AjstMarginLabel = info.prm_name; 
                AjstMarginMaxMin = "(" + info.min + " - " + info.max + ")";

            

                info = new EvlavanServoPRMINFO();
                this.m_DataModel.GetPrmInfo(m_AxisCompID, (ushort)ServoConst.SERVO_PRM.fgnprmlpmargin, ref info);
                this.m_DataModel.GetPrmInfoValue(info.id, ref val);
                OverShootMax = info.max;
                OverShootMin = info.min;
                // Overshoot is read from fgnprmlpmargin. Its setter runs here while the band still
                // holds its previous value, so the tolerance is recomputed below once the band is
                // known.
                OverShootVal = (int)(val);
                OverShootPrmId = "(" + info.prm_number + ")";
                OverShootUnit = "[" + info.unit_name + "]";
                OverShootMaxMin = "(" + info.min + " - " + info.max + ")";
                this.OverShootMinusApproval = false;
                if (this.OverShootMin < 0)
                {
                    this.OverShootMinusApproval = true;
                }
                

                info = new EvlavanServoPRMINFO();
                this.m_DataModel.GetPrmInfo(m_AxisCompID, (ushort)ServoConst.SERVO_PRM.fgnprmlpindist, ref info);
                this.m_DataModel.GetPrmInfoValue(info.id, ref val);
                PositionCompletionBandVal = (int)(val);
                PositionCompletionBandUnit = "[" + info.unit_name + "]";

                // Example: overshoot 20 and band 50 give 50 * 0.20 = 10.
                double Mergin = double.Parse(OverShootVal.ToString()) / 100d;
                OverShootToleranceVal = double.Parse(PositionCompletionBandVal.ToString()) * Mergin;



                info = new EvlavanServoPRMINFO();
                this.m_DataModel.GetPrmInfo(m_AxisCompID, (ushort)ServoConst.SERVO_PRM.fgnprmlvmodosw, ref info);
                this.m_DataModel.GetPrmInfoValue(info.id, ref val);

                IsCheckedIPControl = true;
                // Any nonzero raw value counts as checked; only zero unchecks the box.
                if (val == 0) { IsCheckedIPControl = false; }

                isRslt = true;

            }

            return isRslt;
        }

        /// <summary>
        /// 詳細情報の書き込み
        /// </summary>
        /// <returns></returns>
        private bool WriteDetailValue()
        {
            bool RsltIsCmp = false;

            
            //単体選択の場合は、変更された項目しか書き込みしない
            bool bool2 = this.SettingDatas.Count >= 2;
   

            // For each axis in turn, parameters are written in this order: gain limit, overshoot,
            // adjust margin, IP control.
            List<ushort> prmId = new List<ushort>{
                (ushort)ServoConst.SERVO_PRM.fgnprmlvprmpgta
               ,(ushort)ServoConst.SERVO_PRM.fgnprmlpmargin
               ,(ushort)ServoConst.SERVO_PRM.fgnprmlvprmpost
               ,(ushort)ServoConst.SERVO_PRM.fgnprmlvmodosw
             };



            bool error = false;
          
            uint iData = 0;
         
            uint pData = 0;

            #region メイン処理


            // With fewer than two axes, unchanged values are skipped; with two or more, all four
            // are written to each axis even if unchanged.
            foreach (SettingData sd in this.SettingDatas)
            {

                foreach (ushort prm in prmId)
                {
                    pData = prm;

                    if (prm == (int)ServoConst.SERVO_PRM.fgnprmlvprmpgta)
                    {
                        // Gain change is tested as text against the starting value formatted with
                        // one decimal, so "25" against "25.0" counts as changed and is written.
                        if (!(bool2) && this.GainLimitVal == this.m_InitGainLimitVal.ToString("F1")) { continue; }

                        // The display value is scaled back to tenths and truncated by the cast:
                        // "25.0" is written as 250.
                        iData = (uint)(double.Parse(GainLimitVal) * 10d);
                    }
                    else if (prm == (int)ServoConst.SERVO_PRM.fgnprmlpmargin)
                    {
                        if (!bool2 && this.OverShootVal == m_InitOverShootVal) { continue; }
                        iData = (uint)this.OverShootVal;
                    }
                    else if (prm == (int)ServoConst.SERVO_PRM.fgnprmlvprmpost)
                    {
                        if (!bool2 && this.AjstMarginVal == m_InitAjstMarginVal) { continue; }
                        iData = (uint)this.AjstMarginVal;
                    }
                    else if (prm == (int)ServoConst.SERVO_PRM.fgnprmlvmodosw)
                    {
                        if (!bool2 && this.IsCheckedIPControl == m_InitIsCheckedIPControl) { continue; }
                        // Unchecked writes IP_CONTROL_OFF and checked writes IP_CONTROL_ON.
                        iData = IP_CONTROL_OFF;
                        if (IsCheckedIPControl)
                        {
                            iData = IP_CONTROL_ON;
                        }
                    }

                    // The first write that does not return 1 is reported and stops the inner loop,
                    // and the check below then stops the axis loop. Writes already made to earlier
                    // parameters or axes are kept.
                    if (m_functionServo.YeSetPrmValueIF(sd.axisID, (ushort)ServoConst.PRMATTR.SWIFTTUNE, pData, iData) != 1)
                    {
                        // The servo layer's last error code is recorded against the failing axis.
                        uint errorCode = 0;
                        m_functionServo.YeGetLastErrorIF(ref errorCode);
                        m_errorService.SetError(sd.axisID, errorCode);
                        error = true; break;
                    }

                
               
                }
                if (error) { break; }

            }
            #endregion

            // True only when no write failed, including when SettingDatas is empty and nothing was
            // written.
            RsltIsCmp = !error;

          

            return RsltIsCmp;

        }




        /// <summary>
        /// アリスト用メソッド
        /// </summary>
        public void DeleteDescriptData()
        {

            // Drops the list of open description windows without closing them; OnDescription
            // recreates the list, and Pop_Closing tolerates null.
            this.lstView = null;

        }

        /// <summary>
        /// Only managed state is released: lstView is set to null on the first call, and later
        /// calls do nothing.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (!disposedValue)
            {
                if (disposing)
                {
                    this.lstView = null;
                }
                disposedValue = true;
            }
        }

        public void Dispose()
        {
            Dispose(true);
        }
        #endregion
    }
}
