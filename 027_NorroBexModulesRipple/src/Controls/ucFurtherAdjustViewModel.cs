/*
 * Backs the further adjustment dialog, which runs ripple compensation with a gain chosen by the
 * user. OnOK first checks the function mode through the RippleDataModel. Then, under a wait
 * cursor, it brackets the work between BeginJog and EndJog: it sets the compensation range, runs
 * the compensation with IsLinear and GainVal, and reports the outcome by message box. Only a full
 * success sets OKFlg and CloseWindow; every failure returns and leaves the dialog open. The
 * constructor only stores its inputs and the window title.
 */
using NorroBex.Infrastructure;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Mvvm;
using Microsoft.Practices.Unity;
using System;
using System.Windows;
using System.Windows.Input;
using NorroBex.Modules.Ripple.Models;
using NorroBex.Infrastructure.Service;
using System.Windows.Forms;
using NorroBex.Infrastructure.Interfaces;

namespace NorroBex.Modules.Ripple.Controls
{
    public class ucFurtherAdjustViewModel : BindableBase, IDisposable
    {
        #region Fields and Descriptions
        private readonly String _resxName = "NorroBex.Modules.Ripple.Properties.Resources";
        private readonly IUnityContainer _container;
        private readonly IResourceService _resourceService;
        private readonly IMessageBoxService _messageBoxService;
        private RippleDataModel m_DataM;

        private bool _CloseWindow;

        private string _WindowTitle = string.Empty;
        /// <summary>
        /// Public field set by the constructor and passed unchanged to ExeRippleCompensation.
        /// </summary>
        public bool IsLinear = false;

        /// <summary>
        /// In OnOK only TORQUE matters: with high precision mode on, it makes the model's stored
        /// edges the compensation range.
        /// </summary>
        private MotorType m_MotorType = MotorType.NONE;

        #endregion //Fields and Descriptions

        #region Constructor and Destructor
        #endregion //Constructor and Destructor

        #region Properties

        #region Common View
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

        #endregion //Common View

        #region Gain Setting

        /// <summary>
        /// パラメータ単位
        /// </summary>
        private string _GainPrmUnit = String.Empty;
        public string GainPrmUnit
        {
            get { return this._GainPrmUnit; }
            set { SetProperty(ref this._GainPrmUnit, value); }
        }

        /// <summary>
        /// _GainMin
        /// </summary>
        private UInt32 _GainMin = 1;
        /// <summary>
        /// GainMin and GainMax default to 1 and 300 and are exposed for binding.
        /// </summary>
        public UInt32 GainMin
        {
            get { return this._GainMin; }
            set { SetProperty(ref this._GainMin, value); }
        }

        /// <summary>
        /// _GainMax
        /// </summary>
        private UInt32 _GainMax = 300;
        public UInt32 GainMax
        {
            get { return this._GainMax; }
            set { SetProperty(ref this._GainMax, value); }
        }

        /// <summary>
        /// ゲイン値
        /// </summary>
        private UInt32 _GainVal = 0;
        /// <summary>
        /// Starts at 0 and is passed as it stands to ExeRippleCompensation in OnOK.
        /// </summary>
        public UInt32 GainVal
        {
            get { return _GainVal; }
            set { SetProperty(ref _GainVal, value); }
        }

        /// <summary>
        /// パラメータ説明
        /// </summary>
        private string _GainExplanation = String.Empty;
        public string GainExplanation
        {
            get { return this._GainExplanation; }
            set { SetProperty(ref this._GainExplanation, value); }
        }


        #endregion // Gain Setting  

        #endregion // Properties

        // commands--------------------------------------------

        /// <summary>
        /// OKボタンクリック時の処理
        /// </summary>
        private void OnOK()
        {
            UInt32 rippleF = 0;
            // There are two separate failures: a false return ends with no message, while a
            // successful read that yields 0 shows the function mode warning. In both cases the jog
            // has not started.
            if (!m_DataM.CheckFuncmode_RippleFMode(ref rippleF))
            {
                return;
            }
            else if (rippleF == 0)
            {
                _messageBoxService.ShowMsg(_resourceService.GetResourceString(_resxName, "MSG_FUNCMODE_ERROR"), MessageBoxButtons.OK,
                        MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                return;
            }

            // The previous override cursor is saved and restored in finally rather than cleared,
            // so a wait cursor set further out survives.
            System.Windows.Input.Cursor oldCur = Mouse.OverrideCursor;
            bool jogStarted = false;

            try
            {
                Mouse.OverrideCursor = System.Windows.Input.Cursors.Wait;
                m_DataM.BeginJog();
                // Set right after BeginJog, so finally ends the jog only when it actually began;
                // if BeginJog throws, EndJog is skipped.
                jogStarted = true;

                UInt32 nStEdge = 0;
                UInt32 nEdEdge = 0;
                // The range defaults to 0 to 0; only a TORQUE motor in high precision mode uses
                // the model's m_edge_start and m_edge_end.
                if ((this.m_MotorType == MotorType.TORQUE)
                    && (m_DataM.m_HighPrecisionMode == true))
                {
                    nStEdge = m_DataM.m_edge_start;
                    nEdEdge = m_DataM.m_edge_end;
                }

                // When the range or the compensation step fails, the method returns before EndJog.
                // That path ends jog in the finally block and leaves OKFlg false.
                if (!m_DataM.SetCompensateRange(nStEdge, nEdEdge))
                {
                    return;
                }

                // On failure, shows the servo write error and returns, and finally then ends the
                // jog.
                if (!m_DataM.ExeRippleCompensation(this.IsLinear, this.GainVal))
                {
                    //system error
                    _messageBoxService.ShowMsg(_resourceService.GetResourceString(_resxName, "MSG_SERV_WRT_ERR"), MessageBoxButtons.OK,
                            MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                    return;
                }
                else
                {
                    // サーボパラメータ書込中です
                    _messageBoxService.ShowMsg(_resourceService.GetResourceString(_resxName, "MSG_SERVO_WRITE"), MessageBoxButtons.OK,
                            MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
                }

                // On success, EndJog runs after the compensation succeeded and the user has acknowledged
                // the write message.
                m_DataM.EndJog();
                // Cleared after the explicit EndJog so finally does not call it again; if that
                // EndJog throws, the flag is still true and finally calls EndJog once more.
                jogStarted = false;

            }
            finally
            {
                // Covers every early return and any exception between BeginJog and the explicit
                // EndJog.
                if (jogStarted)
                {
                    m_DataM.EndJog();
                }
                Mouse.OverrideCursor = oldCur;
            }

            // Reached only when no return inside try fired, which means the compensation
            // succeeded.
            OKFlg = true;
            this.CloseWindow = true;
        }

        /// <summary>
        /// Cancelボタンクリック時の処理
        /// </summary>
        private void OnCancel()
        {
            // Cancel touches neither the model nor the jog.
            this.CloseWindow = true;
        }

        /// <summary>
        /// Public Field
        /// </summary>
        public bool OKFlg = false;       // OK/Cancel Flg

        private ICommand _CommandOK;
        public ICommand CommandOK
        {
            get
            {
                // Created once on first read and cached.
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

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public ucFurtherAdjustViewModel(IUnityContainer container, RippleDataModel dataM, bool isLinearMode, MotorType motor)
        {
            this._container = container;
            this._resourceService = container.Resolve<IResourceService>();
            this._messageBoxService = container.Resolve<IMessageBoxService>();
            // No model call happens here; the model is first used in OnOK.
            m_DataM = dataM;
            IsLinear = isLinearMode;
            m_MotorType = motor;

            WindowTitle = _resourceService.GetResourceString(_resxName, "RIPPLE_TITLE");
        }

        #region IDisposable Support

        private bool disposedValue = false;        // ダブルディスポーズを検出するには

        protected virtual void Dispose(bool disposing)
        {
            // No fields need releasing, so only the flag is set and later calls do nothing.
            if (!disposedValue)
            {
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
