/*
 * Shows and closes a single progress window and feeds counter updates to its view model. All state
 * lives in static fields, so every service instance shares one window. CreateProgressWindow stores
 * the options and builds the view model and control once. ShowProgressWindow then creates and
 * shows the window, ParamCountUp advances the count, and CloseProgressWindow tears everything down
 * so the next Create starts fresh. After each step the dispatcher is pumped briefly so the window
 * can repaint while the caller is still running, and the cancel button reaches
 * CancelProgressHandler through CancelWindow.
 */
using System;
using System.Windows.Threading;
using System.Windows;
using Microsoft.Practices.Prism.Commands;

using SWDBJoin64.Controls;
using SWDBJoin64.Interfaces;
using SWDBJoin64.Properties;

namespace SWDBJoin64.Service
{
    public class ProgressWindowService : IProgressWindowService
    {
        private readonly IResourceService _resourceService;

        /// <summary>
        /// CreateInThread copies these options into a new view model; changing them later has no
        /// effect on an existing one.
        /// </summary>
        private static bool _AxisVisible = false;//軸番表示
        private static bool _ParamVisible = false;//パラメータ表示
        private static bool _CancelVisible = false;//キャンセルボタン表示
        private static string _ProcessMessage = string.Empty;//処理メッセージ表示

        private static Window _Owner = null;//オーナー Window
        /// <summary>
        /// Prevents a second window from being created; cleared by CreateInThread and on close.
        /// </summary>
        private static bool bShowFlg = false;//表示中フラグ
        /// <summary>
        /// Holds the ProgressType value; only PROGBAR_ONLY gets a control, so other types never
        /// produce a window.
        /// </summary>
        private static uint _PROGRESS_TYPE;

        private static ProgressWindow _progressWindow = null;
        private static IProgressControl _progressCtrl = null;
        static ProgressControlViewModel _progressCtrlVM = null;

        /// <summary>
        /// Static, so a handler set through any instance receives cancels from the shared window.
        /// </summary>
        static EventHandler<CancelTypeArgs> _cancelProgressHandler = null;

        public ProgressWindowService(IResourceService resourceService)
        {
            _resourceService = resourceService;
        }

        /// <summary>
        /// Stores the options on every call but builds the view model only when none exists. A
        /// second call before closing keeps the old view model and ignores the new message and
        /// visibility settings.
        /// </summary>
        public void CreateProgressWindow(ProgressType type, string sProcessMessage = "",
            bool bAxisVisible = false, bool bParamVisible = false, bool bCancelVisible = false)
        {
            _AxisVisible = bAxisVisible;
            _ParamVisible = bParamVisible;
            _CancelVisible = bCancelVisible;
            _PROGRESS_TYPE = (uint)type;

            //Null処理
            if (string.IsNullOrEmpty(sProcessMessage))
            {
                // A null or empty message falls back to the localized ProcessMessageAppWait
                // resource.
                _ProcessMessage = _resourceService.GetResourceString("SWDBJoin64.Properties.Resources", "ProcessMessageAppWait");
            }
            else
            {
                _ProcessMessage = sProcessMessage;
            }

            if (_progressCtrlVM == null)
            {
                CreateInThread();
            }
        }

        /// <summary>
        /// Does nothing new if the window is already shown; pumping at Background priority lets
        /// pending render work finish first.
        /// </summary>
        public void ShowProgressWindow()
        {
            //ウィンドウ表示
            _showProgressWindow();
            //描画
            DoEvents(1);
        }

        /// <summary>
        /// Mode 0 waits on an empty operation queued at Render priority; any other value pumps at
        /// Background priority, as Show does.
        /// </summary>
        public void CloseProgressWindow(int imode = 1)
        {
            //ウィンドウクローズ
            _closeProgressWindow();

            if (_Owner != null)
            {
                _Owner.Focus();
            }

            if (imode == 0)
            {
                RefreshBindAndRender();
            }
            else
            {
                //描画
                DoEvents(1);
            }
        }

        /// <summary>
        /// Ignored when no view model exists, that is, before Create or after Close.
        /// </summary>
        public void SetParamMaxCount(int paramMaxCount)
        {
            if (_progressCtrlVM == null) return;
            _progressCtrlVM.ParamCount = paramMaxCount;
        }

        public void ParamCountUp()
        {
            if (_progressCtrlVM == null) return;
            // Pumps at Background priority for the bar-only type and at Render priority otherwise.
            _progressCtrlVM.ParamIndex = _progressCtrlVM.ParamIndex + 1;
            if (_PROGRESS_TYPE == (uint)ProgressType.PROGBAR_ONLY)
            {
                DoEvents(1);
            }
            else
            {
                DoEvents(0);
            }
        }


        /// <summary>
        /// Runs synchronously on the calling thread, resets the counters to 0 of 1 and wires the
        /// cancel command before choosing a control.
        /// </summary>
        private static void CreateInThread()
        {
            _progressCtrl = null;
            _progressCtrlVM = new ProgressControlViewModel();

            _progressCtrlVM.AxisVisible = _AxisVisible;
            _progressCtrlVM.ParamVisible = _ParamVisible;
            _progressCtrlVM.CancelVisible = _CancelVisible;
            _progressCtrlVM.ProcessMessage = _ProcessMessage;

            _progressCtrlVM.ServoIndex = 0;
            _progressCtrlVM.AxisIndex = 0;
            _progressCtrlVM.ParamIndex = 0;
            _progressCtrlVM.ParamCount = 1;

            _progressCtrlVM.CancelCommand = new DelegateCommand<string>(CancelWindow); //キャンセルのハンドラ

            switch (_PROGRESS_TYPE)
            {
                case (uint)ProgressType.PROGBAR_ONLY:
                    _progressCtrl = new BarProgressControl();
                    break;
                default:
                    break;
            }

            // For any type other than PROGBAR_ONLY the view model stays set but no control exists,
            // so later Show calls only set the flag.
            if (_progressCtrl == null)
            {
                return;
            }

            _progressCtrl.ViewModel = _progressCtrlVM;

            //ウィンドウは非表示
            bShowFlg = false;

            //裏側のユーザコントロールの作成を待つ
            while (_progressCtrlVM == null) ;
            System.Threading.Thread.Sleep(50);
        }

        /// <summary>
        /// The flag is set before the window is built, so a nested call returns early, and a
        /// skipped creation still counts as shown until close.
        /// </summary>
        private static void _showProgressWindow()
        {
            if (bShowFlg) return;
            bShowFlg = true;

            if (bShowFlg)
            {
                if (_progressCtrl != null)
                {
                    _progressWindow = new ProgressWindow();
                    _progressWindow.ProgressView = _progressCtrl;
                    _progressWindow.WindowStartupLocation = WindowStartupLocation.CenterScreen;
                    _progressWindow.Topmost = true;

                    // Show is modeless, so control returns to the caller at once; types not listed
                    // leave the window created but hidden.
                    switch (_PROGRESS_TYPE)
                    {
                        case (uint)ProgressType.TRANSFER:
                        case (uint)ProgressType.ABSSPAN:
                        case (uint)ProgressType.DECODER:
                        case (uint)ProgressType.ORGDETECT:
                        case (uint)ProgressType.RTTRIPTEST:
                        case (uint)ProgressType.MSTSHIFT:
                        case (uint)ProgressType.DISCURRENTRESET:
                            _progressWindow.Show();
                            break;

                        case (uint)ProgressType.PROGBAR_ONLY:
                            _progressWindow.Show();
                            break;

                        default:
                            break;
                    }
                    bShowFlg = true;
                }
            }
        }

        /// <summary>
        /// Detaches the cancel command and view model, closes and disposes the window, and clears
        /// the static fields so the next CreateProgressWindow rebuilds everything. Nothing happens
        /// when no view model exists.
        /// </summary>
        private static void _closeProgressWindow()
        {
            if (_progressCtrlVM == null) return;

            if (_progressCtrlVM != null)
            {
                if (_progressCtrlVM != null)
                {
                    _progressCtrlVM.CancelCommand = null;

                    _progressCtrlVM = null;
                }

                if (_progressCtrl != null)
                {
                    _progressCtrl.ViewModel = null;
                    _progressCtrl = null;
                }

                if (_progressWindow != null)
                {
                    _progressWindow.Close();
                    _progressWindow.Dispose();
                    _progressWindow = null;
                }

                bShowFlg = false;

            }
        }

        //画面更新
        private void RefreshBindAndRender()
        {
            ExecDispAction(Dispatcher.CurrentDispatcher, DispatcherPriority.Render);
        }

        /// <summary>
        /// Invoke with an empty action returns only after the dispatcher has processed work queued
        /// at higher priority, such as data binding, up to the given priority.
        /// </summary>
        private static void ExecDispAction(Dispatcher disp, DispatcherPriority priority)
        {
            Action action = () => { };
            disp.Invoke(action, priority);
        }

        public EventHandler<CancelTypeArgs> CancelProgressHandler
        {
            get { return _cancelProgressHandler; }
            set { _cancelProgressHandler = value; }
        }

        /// <summary>
        /// Parses the command parameter as the cancel type, with 0 when it is empty, so "2" gives
        /// CancelType 2; the handler is called with a null sender.
        /// </summary>
        private static void CancelWindow(string type)
        {
            int iType = 0;
            if(!string.IsNullOrEmpty(type))
            {
                iType = int.Parse(type);
            }

            if (_cancelProgressHandler != null)
            {
                CancelTypeArgs args = new CancelTypeArgs();
                args.CancelType = iType;
                _cancelProgressHandler(null, args);
            }
        }

        /// <summary>
        /// Pushes a nested dispatcher frame that ends when a callback queued at the chosen priority
        /// runs, so everything queued above that priority is processed first. Mode 1 uses
        /// Background and any other value uses Render; exceptions from the nested loop are
        /// swallowed.
        /// </summary>
        private void DoEvents(int imode = 0)
        {

            DispatcherPriority eDispPriority = DispatcherPriority.Render;
            if (imode == 1)
            {
                eDispPriority = DispatcherPriority.Background;
            }

            var frame = new DispatcherFrame();
            var callBack = new DispatcherOperationCallback(delegate (object obj)
            {
                ((DispatcherFrame)obj).Continue = false;
                return null;
            });

            Dispatcher.CurrentDispatcher.BeginInvoke(eDispPriority, callBack, frame);
            try
            {
                Dispatcher.PushFrame(frame);
            }
            catch
            {
            }
        }
    }
}
