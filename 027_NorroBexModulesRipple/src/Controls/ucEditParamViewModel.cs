/*
 * Backs the parameter edit dialog, which runs in one of two modes. With IsTableRun true the user
 * edits a moving speed and an acceleration/deceleration time; otherwise the user edits a jog
 * speed. The constructor derives limits and explanation text from the sampling value, the motor
 * type and calledMovableSetting, then subscribes to its own PropertyChanged so that each change of
 * MovingSpeedVal recomputes ACTimeMin through the RippleDataModel. OnOK validates the active mode
 * and only then sets OKFlg and CloseWindow, and Dispose removes the subscription.
 * SetJogSpeedPrmInfo is a separate call that fills the jog fields and sets JogSpeedMax.
 */
using C1.WPF;
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Input;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Mvvm;
using Microsoft.Practices.Unity;
using System.Windows.Forms;
using NorroBex.Infrastructure.Interfaces;
using NorroBex.Modules.Ripple.Models;
using NorroBex.Modules.Ripple.DataItem;
using NorroBex.Infrastructure.Service;

namespace NorroBex.Modules.Ripple.Controls
{
    public class ucEditParamViewModel : BindableBase, IDisposable
    {
        #region Fields and Descriptions

        private readonly String _resxName = "NorroBex.Modules.Ripple.Properties.Resources";
        private readonly IUnityContainer _container;
        private readonly IResourceService _resourceService;
        private readonly IMessageBoxService _messageBoxService;
        /// <summary>
        /// OnOK uses the model for the sampling-cycle check and the property handler uses it for
        /// the sampling time. The constructor does not check it for null, so a null model fails at
        /// the first of those uses.
        /// </summary>
        private RippleDataModel m_DataM;
        /// <summary>
        /// Stays NONE unless the constructor sets it. NONE, and any type other than LINEAR or
        /// TORQUE, keeps the default jog explanation numbers; in SetJogSpeedPrmInfo any type other
        /// than LINEAR or TORQUE gives a JogSpeedMax of 100.
        /// </summary>
        private MotorType m_MotorType = MotorType.NONE;

        private bool _CloseWindow;
        private string _WindowTitle = string.Empty;

        private string _JogSpeedPrmID = string.Empty;
        private string _JogSpeedPrmNm = string.Empty;
        private string _JogSpeedPrmUnit = string.Empty;
        private int _JogSpeedMin = 0;
        /// <summary>
        /// This default of 10000 holds only until SetJogSpeedPrmInfo runs; OnOK compares
        /// JogSpeedVal against whatever value is current.
        /// </summary>
        private int _JogSpeedMax = 10000;
        private int _JogSpeedVal = 0;
        private string _JogSpeedExplanation = string.Empty;

        private Visibility _VisibilityJogSpeedExplanation = Visibility.Visible;
        private Visibility _VisibilityImage = Visibility.Visible;

        /// <summary>
        /// Starts at 25 and is not recomputed until it changes, so at first ACTimeMin reflects
        /// nSamplingValue rather than this speed.
        /// </summary>
        private int _MovingSpeedVal = 25;
        private int _MovingSpeedValMax = 25;

        private int _ACTimeVal = 0;
        private string _MovingACTimeExplanation = string.Empty;

        private bool _IsTableRun = false;
        /// <summary>
        /// When true, selects the round-trip run mode instead of move-and-measure in both the
        /// sampling check and the sampling time calculation, and picks the speed ceiling of 10000
        /// instead of 100.
        /// </summary>
        private bool m_calledMovableSetting = false;
        #endregion //Fields and Descriptions

        #region Constructor

        #endregion //Constructors
        // methods ****************************************************
        /// <summary>
        /// OKボタンクリック時の処理
        /// </summary>
        private void OnOK()
        {
            // The table-run path checks, in order, a non-zero speed, the speed ceiling, the
            // acceleration time floor and then the model's sampling-cycle check; the first check
            // that fails returns with OKFlg still false.
            if (IsTableRun)
            {
                if (this.MovingSpeedVal == 0)
                {
                    // A zero speed returns with no message and leaves the dialog open.
                    return;
                }
                // MovingSpeedMax is a string and must hold integer text; the constructor sets it
                // to "10000" or "100". Example: with "100", a speed of 150 shows the out-of-range
                // message with 100 filled in.
                int spMax = int.Parse(this.MovingSpeedMax);
                if (this.MovingSpeedVal > spMax)
                {
                    string msg = String.Format(_resourceService.GetResourceString(_resxName, "MSG_SPEED_OUTRANGE"),
                        spMax);
                    _messageBoxService.ShowMsg(msg, MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                    return;
                }
                int acMin = int.Parse(this.ACTimeMin);
                // A value of 0 is exempt from the floor, and the property handler resets values
                // below the floor to 0, so 0 always passes here. Example: with a floor of 1230,
                // 500 warns and 0 passes.
                if (this.ACTimeVal != 0 && this.ACTimeVal < acMin)
                {
                    string msg = String.Format(_resourceService.GetResourceString(_resxName, "MSG_ACTIME_OUTRANGE"), 
                        acMin);
                    _messageBoxService.ShowMsg(msg, MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                    return;
                }

                // The two branches differ only in the run mode; the model receives the speed and
                // the computed floor acMin.
                if (m_calledMovableSetting)
                {
                    TableRunMode mode = TableRunMode.MOVE_ROUNDTRIP;
                    if (!m_DataM.CheckSamplingCycleLinear(mode, (uint)this.MovingSpeedVal, (uint)acMin))
                    {
                        // Returns with no message from this class, so any notice to the user would
                        // have to come from CheckSamplingCycleLinear.
                        return;
                    }
                }
                else
                {
                    TableRunMode mode = TableRunMode.MOVE_MEASURE;
                    if (!m_DataM.CheckSamplingCycleLinear(mode, (uint)this.MovingSpeedVal, (uint)acMin))
                    {
                        return;
                    }
                }
            }
            else
            {
                // The jog path checks only the upper limit; JogSpeedMin is not compared here.
                if (this.JogSpeedVal > this.JogSpeedMax)
                {
                    string msg = String.Format(_resourceService.GetResourceString(_resxName, "MSG_SPEED_OUTRANGE"),
                        this.JogSpeedMax);
                    _messageBoxService.ShowMsg(msg, MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                    return;
                }
            }

            // Reached only after the checks of the active mode have passed. OKFlg is set before
            // CloseWindow so that a reaction to the close already sees acceptance.
            OKFlg = true;
            this.CloseWindow = true;
        }

        /// <summary>
        /// Cancelボタンクリック時の処理
        /// </summary>
        private void OnCancel()
        {
            this.CloseWindow = true;
        }

        /// <summary>
        /// Public Field
        /// </summary>
        public bool OKFlg = false;       // OK/Cancel Flg

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public ucEditParamViewModel(RippleDataModel dataM, IUnityContainer container, bool isTableRun, MotorType motorType, UInt32 nSamplingValue, bool calledMovableSetting, bool bJogSpeedExplanation = true)
        {
            this._container = container;
            this._resourceService = container.Resolve<IResourceService>();
            this._messageBoxService = container.Resolve<IMessageBoxService>();
            m_MotorType = motorType;

            m_DataM = dataM;
            WindowTitle = _resourceService.GetResourceString(_resxName, "RIPPLE_TITLE");
            IsTableRun = isTableRun;
            m_calledMovableSetting = calledMovableSetting;

            // nSamplingValue is UInt32, so the division truncates before the multiplication.
            // Example: 123456 gives 123 * 10 = 1230, while 2000000 gives 20000, which exceeds the
            // cap and becomes "10000".
            if (nSamplingValue / 1000 * 10 <= 10000)
            {
                ACTimeMin = (nSamplingValue / 1000 * 10).ToString();
            }
            else
            {
                ACTimeMin = "10000";
            }

            // Sets MovingSpeedMax and MovingSpeedValMax to the same ceiling, one as a string and
            // one as an int: 10000 with the image hidden, or 100 with the acceleration time
            // explanation loaded.
            if (this.m_calledMovableSetting)
            {
                MovingSpeedMax = "10000";
                MovingSpeedValMax = 10000;
                VisibilityImage = Visibility.Collapsed;
            }
            else
            {
                MovingSpeedMax = "100";
                MovingSpeedValMax = 100;
                MovingACTimeExplanation = _resourceService.GetResourceString(_resxName, "LBL_MOVINGACTIME_EXPLANATION");
            }

            // The jog explanation is filled with three values chosen by motor type: by default 10,
            // "min-1" and 100; for LINEAR 33, "0.1min-1" and 1000; for TORQUE 25 and "mm/s", with
            // the multiplier left at 100.
            if (!IsTableRun)
            {
                int excOriginDirSt = 10;
                string unit = "min-1";
                int mulNum = 100;

                if (m_MotorType == MotorType.LINEAR)
                {
                    excOriginDirSt = 33;
                    unit = "0.1min-1";
                    mulNum = 1000;
                }
                if (m_MotorType == MotorType.TORQUE)
                {
                    excOriginDirSt = 25;
                    unit = "mm/s";
                }

                JogSpeedExplanation = String.Format(_resourceService.GetResourceString(_resxName, "LBL_JOGSP_EXPLANATION"),
                    excOriginDirSt, unit, mulNum);
            }

            if (!bJogSpeedExplanation)
            {
                // Only hides the text; the jog explanation above is still computed.
                VisibilityJogSpeedExplanation = Visibility.Collapsed;
            }
            // Subscribed after every other constructor assignment, so the handler first runs on a
            // later MovingSpeedVal change; Dispose removes the subscription.
            PropertyChanged += this.EditPramViewModel_PropertyChanged;
        }

        /// <summary>
        /// PropertiyChanged
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void EditPramViewModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Reacts only to MovingSpeedVal. A temporary ItemAxisInfo carries the model's
            // SamplingCount into SetSamplingTimeLinear, and its SamplingTimeVal is read back to
            // form the new floor.
            if (e.PropertyName.Equals("MovingSpeedVal"))
            {
                ItemAxisInfo axis = new ItemAxisInfo();
                axis.TraceSetting = new ItemTraceSetting();
                axis.TraceSetting.ReqSamplingCount = m_DataM.SamplingCount;

                int ret = 0;
                TableRunMode mode = TableRunMode.MOVE_MEASURE;
                if (this.m_calledMovableSetting)
                {
                    mode = TableRunMode.MOVE_ROUNDTRIP;
                }
                // The mode follows calledMovableSetting as in OnOK, and the range edges come from
                // the model's positive and negative movable range fields.
                m_DataM.SetSamplingTimeLinear(axis,
                    (uint)this.MovingSpeedVal,
                    0,
                    m_DataM.m_MovableRngEdge_Pstv,
                    m_DataM.m_MovableRngEdge_Ngtv,
                    mode,
                    ref ret);

                // Same scale-and-cap rule as the constructor: divide by 1000, multiply by 10, cap
                // at 10000.
                if (axis.TraceSetting.SamplingTimeVal / 1000 * 10 <= 10000)
                {
                    ACTimeMin = (axis.TraceSetting.SamplingTimeVal / 1000 * 10).ToString();
                }
                else
                {
                    ACTimeMin = "10000";
                }

                int acMin = int.Parse(this.ACTimeMin);
                // A value below the new floor is reset to 0, which OnOK accepts. Example: if the
                // floor rises to 1230 while ACTimeVal is 800, ACTimeVal becomes 0. Setting
                // ACTimeVal raises PropertyChanged again, but the handler ignores that name.
                if (this.ACTimeVal < acMin)
                {
                    ACTimeVal = 0;
                }
            }
        }
        /// <summary>
        /// Copies the number, name, unit and minimum from prmInfo, but takes the maximum from the
        /// motor type: 100 for ROTARY, 1000 for LINEAR, prmInfo.max for TORQUE, and 100 from the
        /// preceding default for any other type.
        /// </summary>
        public void SetJogSpeedPrmInfo(NorroBex.Infrastructure.Interfaces.EvlavanServoPRMINFO prmInfo)
        {
            this.JogSpeedPrmID = prmInfo.prm_number;
            this.JogSpeedPrmNm = prmInfo.prm_name;
            this.JogSpeedPrmUnit = prmInfo.unit;
            this.JogSpeedMin = prmInfo.min;
            this.JogSpeedMax = 100;

            switch (this.m_MotorType)
            {
                case MotorType.ROTARY:
                    this.JogSpeedMax = 100;
                    break;
                case MotorType.LINEAR:
                    this.JogSpeedMax = 1000;
                    break;
                case MotorType.TORQUE:
                    this.JogSpeedMax = prmInfo.max;
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Window Close
        /// </summary>
        public bool CloseWindow
        {
            get { return _CloseWindow; }
            set { SetProperty(ref _CloseWindow, value); }
        }

        /// <summary>
        /// WindowTitle
        /// </summary>
        public string WindowTitle
        {
            get { return _WindowTitle; }
            set { SetProperty(ref _WindowTitle, value); }
        }

        /// <summary>
        /// IsTableRun
        /// </summary>
        public bool IsTableRun
        {
            get { return _IsTableRun; }
            set { SetProperty(ref _IsTableRun, value); }
        }

        /// <summary>
        /// Jog速度パラメータID
        /// </summary>
        public string JogSpeedPrmID
        {
            get { return _JogSpeedPrmID; }
            set { SetProperty(ref _JogSpeedPrmID, value); }
        }
        /// <summary>
        /// Jog速度パラメータ名称
        /// </summary>
        public string JogSpeedPrmNm
        {
            get { return _JogSpeedPrmNm; }
            set { SetProperty(ref _JogSpeedPrmNm, value); }
        }
        /// <summary>
        /// Jog速度パラメータ単位
        /// </summary>
        public string JogSpeedPrmUnit
        {
            get { return _JogSpeedPrmUnit; }
            set { SetProperty(ref _JogSpeedPrmUnit, value); }
        }
        
        /// <summary>
        /// Jog速度パラメータ最小値
        /// </summary>
        public int JogSpeedMin
        {
            get { return _JogSpeedMin; }
            set { SetProperty(ref _JogSpeedMin, value); }
        }
        /// <summary>
        /// Jog速度パラメータ最大値
        /// </summary>
        public int JogSpeedMax
        {
            get { return _JogSpeedMax; }
            set { SetProperty(ref _JogSpeedMax, value); }
        }

        /// <summary>
        /// Jog速度
        /// </summary>
        public int JogSpeedVal
        {
            get { return _JogSpeedVal; }
            set { SetProperty(ref _JogSpeedVal, value); }
        }

        /// <summary>
        /// Jog速度説明
        /// </summary>
        public string JogSpeedExplanation
        {
            get { return _JogSpeedExplanation; }
            set { SetProperty(ref _JogSpeedExplanation, value); }
        }

        /// <summary>
        /// Jog速度説明表示
        /// </summary>
        public Visibility VisibilityJogSpeedExplanation
        {
            get { return _VisibilityJogSpeedExplanation; }
            set { SetProperty(ref _VisibilityJogSpeedExplanation, value); }
        }

        /// <summary>
        /// 画像表示
        /// </summary>
        public Visibility VisibilityImage
        {
            get { return _VisibilityImage; }
            set { SetProperty(ref _VisibilityImage, value); }
        }
        /// <summary>
        /// Moving速度
        /// </summary>
        public int MovingSpeedVal
        {
            get { return _MovingSpeedVal; }
            set { SetProperty(ref _MovingSpeedVal, value); }
        }

        /// <summary>
        /// Moving速度上限値
        /// </summary>
        public string MovingSpeedMax { get; set; } = "10000";

        /// <summary>
        /// Moving速度上限値
        /// </summary>
        public int MovingSpeedValMax
        {
            get { return _MovingSpeedValMax; }
            set { SetProperty(ref _MovingSpeedValMax, value); }
        }

        /// <summary>
        /// 加減速時間
        /// </summary>
        public int ACTimeVal
        {
            get { return _ACTimeVal; }
            set { SetProperty(ref _ACTimeVal, value); }
        }
        /// <summary>
        /// Moving加減速時間説明
        /// </summary>
        public string MovingACTimeExplanation
        {
            get { return _MovingACTimeExplanation; }
            set { SetProperty(ref _MovingACTimeExplanation, value); }
        }

        /// <summary>
        /// 加減速時間下限値
        /// </summary>
        private string _ACTimeMin = "0";
        /// <summary>
        /// Kept as a string and parsed by OnOK and the handler, so any value assigned to it must be
        /// integer text; it is "0" until the constructor computes it.
        /// </summary>
        public string ACTimeMin
        {
            get { return _ACTimeMin; }
            set { SetProperty(ref _ACTimeMin, value); }
        }

        // commands--------------------------------------------
        private ICommand _CommandOK;
        public ICommand CommandOK
        {
            get
            {
                // Created once on first read, so every binding gets the same command instance.
                if (_CommandOK == null)
                    _CommandOK = new DelegateCommand(OnOK);
                return _CommandOK;
            }
        }

        private ICommand _CommandCancel;
        public ICommand CommandCancel
        {
            get
            {
                if (_CommandCancel == null)
                    _CommandCancel = new DelegateCommand(OnCancel);
                return _CommandCancel;
            }
        }

        #region IDisposable Support

        private bool disposedValue = false;        // ダブルディスポーズを検出するには

        protected virtual void Dispose(bool disposing)
        {
            if (!disposedValue)
            {
                // Removing the self-subscription is the only cleanup; disposedValue makes repeated
                // calls skip it.
                if (disposing)
                {
                    // 項目値通知のリスナを登録解除する
                    PropertyChanged -= this.EditPramViewModel_PropertyChanged;
                }

                disposedValue = true;
            }
        }

        /// <summary>
        /// このコードは、破棄可能なパターンを正しく実装できるように追加されました。
        /// </summary>
        public void Dispose()
        {
            // このコードを変更しないでください。クリーンアップ コードを上の Dispose(bool disposing) に記述します。
            Dispose(true);
        }
        #endregion
    }
}
