/*
 * Runs a single, application-wide progress display whose state lives in static fields, so every
 * instance of the service drives the same display. There are two modes. The APPLICATION type uses
 * a WaitWindowHandler wait window. Every other type builds a ProgressControlViewModel and a
 * matching control, which are shown in a ProgressWindow owned by the main window or by an
 * AvalonDock floating window. Callers are expected to call CreateProgressWindow, then
 * ShowProgressWindow, then the count and name updates, and finally CloseProgressWindow;
 * ChangeTypeProgressWindow switches mode in between. While a display is up, input to the owner
 * windows is turned off, and each update pumps the dispatcher so the display repaints even though
 * the caller is busy on the UI thread.
 */
using System;
using System.Linq;
using NorroBex.Infrastructure.ViewModels;
using NorroBex.Infrastructure.Controls;
using NorroBex.Infrastructure.Interfaces;
using NorroBex.Infrastructure.Views;
using Microsoft.Practices.Unity;
using System.Windows;
using System.Windows.Interop;
using System.Windows.Forms;
using System.Threading;
using System.Windows.Threading;
using System.Diagnostics;
using System.Reflection;
using Xceed.Wpf.AvalonDock.Controls;
using Xceed.Wpf.AvalonDock.Layout;
using Microsoft.Practices.Prism.Commands;
using System.Windows.Controls;

namespace NorroBex.Infrastructure.Service
{
    public class ProgressWindowService : IProgressWindowService
    {
        /// <summary>
        /// Kept so that GetAxisName can resolve IInterprocessComService at the moment it is needed.
        /// </summary>
        private readonly IUnityContainer _container;
        private readonly IResourceService _resourceService;
        private readonly IProductInfoService _productInfoService;
        private readonly IComponentService _componentService;
        private readonly IApplicationInfoService _applicationInfoService;

        /// <summary>
        /// These statics outlive any single instance. Finalization is suppressed in the constructor,
        /// so collecting one instance does not close a window that another instance opened.
        /// </summary>
        private static ProgressWindow _progressWindow;
        /// <summary>
        /// A null _progressCtrlVM means that no progress window is active: every update method
        /// returns early on it, and Create and Change use it to decide whether to build a new
        /// control or reuse the existing one.
        /// </summary>
        private static IProgressControl _progressCtrl = null;
        private static ProgressControlViewModel _progressCtrlVM = null;
        /// <summary>
        /// Holds the current ProgressType as a uint; each public method branches on it to choose
        /// between the wait-window path and the progress-window path.
        /// </summary>
        private static uint _PROGRESS_TYPE = 0;
        private static bool _AxisVisible = false;
        /// <summary>
        /// Only the parameter methods (SetParamMaxCount, StartParamName, ParamCountUp and the
        /// others) check this flag; when it is false they do nothing.
        /// </summary>
        private static bool _ParamVisible = false;
        private static bool _CancelVisible = false;
        private static string _ProcessMessage = string.Empty;
        /// <summary>
        /// Set once a ProgressWindow has been requested, so a second Show call does not build
        /// another window; it is cleared by _closeProgressWindow and by CreateInThread.
        /// </summary>
        private static bool bShowFlg = false;
        private static WaitWindowHandler _waitWindowHandler = null;
        /// <summary>
        /// The window that owns the progress window and whose hit testing is switched off while the
        /// display is up.
        /// </summary>
        private static Window _Owner = null;

        /// <summary>進捗パーのPC・サーボの画像</summary>
        private static string ANIMEPATH_PC = @"/anime_PC_TO_SERVO.gif";
        /// <summary>
        /// Each of these names is appended to PATH_DATA to form the animation path given to the
        /// view model; ANIMEPATH_PC and ANIMEPATH_PC_TO_SERVO name the same file, so those two
        /// types show the same animation.
        /// </summary>
        private static string ANIMEPATH_SERVO = @"/anime_SERVO.gif";
        private static string ANIMEPATH_PC_TO_SERVO = @"/anime_PC_TO_SERVO.gif";
        private static string ANIMEPATH_SERVO_TO_PC = @"/anime_SERVO_TO_PC.gif";
        private static string ANIMEPATH_PC_SIMULTANEOUS_SERVO= @"/anime_PC_SIMULTANEOUS_SERVO.gif";
        private static string ANIMEPATH_PC_LINK_SERVO = @"/anime_PC_LINK_SERVO.gif";

        /// <summary>パスの最後にくるフォルダ名（.exeが存在するフォルダでインストール時に一度だけ決まるので固定）</summary>
        private static string PATH_DATA;

        /// <summary>キャンセル時のイベントハンドラ</summary>
        private static EventHandler<CancelTypeArgs> _cancelProgressHandler = null;

        public ProgressWindowService(IUnityContainer container)
        {
            _container = container;
            _resourceService = container.Resolve<IResourceService>();
            _productInfoService = container.Resolve<IProductInfoService>();
            _componentService = container.Resolve<IComponentService>();
            _applicationInfoService = container.Resolve<IApplicationInfoService>();
            // The static PATH_DATA is overwritten every time an instance is constructed, so the
            // most recent construction sets the value that all instances use.
            PATH_DATA = _applicationInfoService.GetDataFolderRootPath();
            GC.SuppressFinalize(this);
        }

        /// <summary>キャンセル時のイベントハンドラ</summary>
        public EventHandler<CancelTypeArgs> CancelProgressHandler { get { return _cancelProgressHandler; } set { _cancelProgressHandler = value; } }

        /// <summary>
        /// デストラクタ
        /// </summary>
        ~ProgressWindowService()
        {
            // Finalization is suppressed in the constructor, so this does not run on the finalizer
            // thread against the shared UI state.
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
        }

   
        #region IProgressWindow関係

        /// <summary>
        /// 進捗のウィンドー初期化
        /// </summary>
        /// <param name="type"></param>
        /// <param name="bAxisVisible"></param>
        /// <param name="bParamVisible"></param>
        /// <param name="bCancelVisible"></param>
        public void CreateProgressWindow(NorroBex.Infrastructure.Interfaces.ProgressType type, string sProcessMessage = "",bool bAxisVisible = false, bool bParamVisible = false, bool bCancelVisible = false)
        {
            // _ParamVisible changes only for PROGBAR_ONLY; for any other type it keeps whatever
            // value an earlier call left, unlike ChangeTypeProgressWindow, which resets it to
            // false.
            _AxisVisible = bAxisVisible;
            if (type.Equals(NorroBex.Infrastructure.Interfaces.ProgressType.PROGBAR_ONLY))
            {
                _ParamVisible = bParamVisible;
            }
            _CancelVisible = bCancelVisible;
            _PROGRESS_TYPE = (uint)type;
            // An empty message falls back to the "ProcessMessageAppWait" resource string.
            if (string.IsNullOrEmpty(sProcessMessage))
            {
                _ProcessMessage = _resourceService.GetResourceString("NorroBex.Infrastructure.Properties.Resources", "ProcessMessageAppWait");
            }
            else
            {
                _ProcessMessage = sProcessMessage;
                
            }

            // The owner defaults to the main window and is replaced below only when a floating
            // window matches.
            _Owner = System.Windows.Application.Current.MainWindow;

            // ModelNameの取得
            var detectStr = new StackFrame(1).GetMethod().ReflectedType.Module.Name.Replace(".dll",string.Empty);

            //モデル名からwindowを判定
            foreach (var floatWin in System.Windows.Application.Current.Windows.OfType<LayoutAnchorableFloatingWindowControl>())
            {
                // detectStr is the module name of the method that called CreateProgressWindow,
                // with ".dll" removed. For example, a caller in "Foo.Bar.dll" gives "Foo.Bar",
                // which matches content of type "Foo.Bar.Views.Page". The break leaves only the
                // inner loop, so if several floating windows match, the last one becomes the
                // owner.
                var floatTop = floatWin.Model as LayoutAnchorableFloatingWindow;
                if (floatTop == null) continue;
                
                foreach (var layout in floatTop.Descendents().OfType<LayoutAnchorable>())
                {
                    // IndexOf greater than -1 is a substring test on the full type name, not an
                    // exact comparison.
                    if(layout.Content.GetType().ToString().IndexOf(detectStr) > -1) {
                        _Owner = floatWin;
                        break;
                    }
                }
            }

            // If a view model already exists, nothing is rebuilt, so a second Create call keeps
            // the old control and settings until the window is closed.
            if (_PROGRESS_TYPE == (uint)NorroBex.Infrastructure.Interfaces.ProgressType.APPLICATION)
            {
                if (_waitWindowHandler == null)
                {
                    _waitWindowHandler = new WaitWindowHandler();
                }
            }
            else
            {
                if (_progressCtrlVM == null)
                {
                    CreateInThread();
                }
            }
        }

        /// <summary>
        /// Bound to the view model's CancelCommand. A null or empty parameter becomes cancel type
        /// 0, any other string is parsed as an int, and the handler is called with a null sender.
        /// </summary>
        private static void CancelWindow(string type)
        {
            int iType = 0;
            if (!string.IsNullOrEmpty(type))
            {
                iType = int.Parse(type);
            }
            if (_cancelProgressHandler != null)
            {
                CancelTypeArgs arg = new CancelTypeArgs();
                arg.CancelType = iType;
                _cancelProgressHandler(null, arg);
            }
        }

        /// <summary>
        /// 進捗ダイアログ表示
        /// </summary>
        public void ShowProgressWindow()
        {
            // For APPLICATION the wait window is shown only if it is not already showing, and this
            // call blocks, checking every 50 ms, until the handler sets ShowFlg; only then is
            // input to the main window and the owner turned off.
            if (_PROGRESS_TYPE == (uint)NorroBex.Infrastructure.Interfaces.ProgressType.APPLICATION)
            {
                // ステータスバーのウェイト表示
                if (_waitWindowHandler != null && !_waitWindowHandler.ShowFlg)
                {
                    _waitWindowHandler.ShowWindow(_resourceService, _ProcessMessage);
                    while (!_waitWindowHandler.ShowFlg)
                        System.Threading.Thread.Sleep(50);
                    System.Windows.Application.Current.MainWindow.IsHitTestVisible = false;
                    _Owner.IsHitTestVisible = false;

                }
                return;
            }
            // For the other types the window is built and shown modelessly, input to the main
            // window is turned off, and the dispatcher is pumped once so the window can render.
            _showProgressWindow();
            System.Windows.Application.Current.MainWindow.IsHitTestVisible = false;

            DoEvents(1);
        }

        /// <summary>
        /// bShowFlg is set before _progressCtrl is checked, so if no control exists no window is
        /// built, and further Show calls stay blocked until a close or CreateInThread clears the
        /// flag.
        /// </summary>
        private static void _showProgressWindow()
        {
            if (bShowFlg)
            {
                return;
            }
            bShowFlg = true;
            // プログレスバー本体の生成、表示
            if (bShowFlg && _progressCtrl != null)
            {
                _progressWindow = new ProgressWindow();
                _progressWindow.ProgressView = _progressCtrl;
                _progressWindow.WindowStartupLocation = WindowStartupLocation.CenterScreen;
                _progressWindow.Owner = _Owner;

                // Every listed type calls the same modeless Show, so the types differ only in the
                // control that was chosen earlier; a type that is not listed leaves the window
                // built but not shown.
                switch (_PROGRESS_TYPE)
                {
                    case (uint)NorroBex.Infrastructure.Interfaces.ProgressType.APPLICATION:
                        _progressWindow.Show();
                        break;
                    case (uint)NorroBex.Infrastructure.Interfaces.ProgressType.PC:
                    case (uint)NorroBex.Infrastructure.Interfaces.ProgressType.SERVO:
                    case (uint)NorroBex.Infrastructure.Interfaces.ProgressType.PC_TO_SERVO:
                    case (uint)NorroBex.Infrastructure.Interfaces.ProgressType.SERVO_TO_PC:
                    case (uint)NorroBex.Infrastructure.Interfaces.ProgressType.PC_SIMULTANEOUS_SERVO:
                    case (uint)NorroBex.Infrastructure.Interfaces.ProgressType.PC_LINK_SERVO:
                        _progressWindow.Show();
                        break;
                    case (uint)NorroBex.Infrastructure.Interfaces.ProgressType.PROGBAR_ONLY:
                        _progressWindow.Show();
                        break;
                }
                bShowFlg = true;
            }
        }

        /// <summary>
        /// 進捗ダイアログ閉じる
        /// </summary>
        /// <param name="imode">0:RefreshBindAndRender() 1:DoEvent()</param>
        public void CloseProgressWindow(int imode = 1)
        {
            if (_PROGRESS_TYPE == (uint)NorroBex.Infrastructure.Interfaces.ProgressType.APPLICATION)
            {
                if (_waitWindowHandler != null)
                {

                    // Both branches close the wait window, clear ShowFlg, turn input back on and
                    // focus the owner; they differ only in the final refresh. Mode 0 runs a
                    // synchronous Render-priority invoke, and any other value pushes a
                    // Background-priority frame.
                    if (imode == 0)
                    {
                        _waitWindowHandler.CloseWindow();
                        _waitWindowHandler.ShowFlg = false;
                        System.Windows.Application.Current.MainWindow.IsHitTestVisible = true;
                        _Owner.IsHitTestVisible = true;
                        if (_Owner != null)
                        {
                            _Owner.Focus();
                        }
                        RefreshBindAndRender();
                    }
                    else
                    {
                        //プログレスを閉じる、プログレス表示している画面へ直接プログレスから戻った場合DoEvets()では画面が更新されない（現象のには画面が進んで表示されない）
                        //上からバインディングを張り直すことと同じように入力受付間隔を下げ（DispatcherPriority.Render:描画優先）高速で画面を更新しなおす
                        _waitWindowHandler.CloseWindow();
                        _waitWindowHandler.ShowFlg = false;
                        System.Windows.Application.Current.MainWindow.IsHitTestVisible = true;
                        _Owner.IsHitTestVisible = true;
                        if (_Owner != null)
                        {
                            _Owner.Focus();
                        }
                        DoEvents(1);
                    }
                }
                return;
            }
            //プログレスを閉じる
            _closeProgressWindow();

            // Focus goes back to the owner only after the progress window has been disposed, so it
            // does not stay with the closed window.
            if (_Owner != null)
            {
                _Owner.Focus();
            }
            System.Windows.Application.Current.MainWindow.IsHitTestVisible = true;

            if (imode == 0)
            {
                RefreshBindAndRender();
            }
            else
            {
                //プログレスを閉じる、プログレス表示している画面へ直接プログレスから戻った場合DoEvets()では画面が更新されない（現象のには画面が進んで表示されない）
                //上からバインディングを張り直すことと同じように入力受付間隔を下げ（DispatcherPriority.Render:描画優先）高速で画面を更新しなおす
                DoEvents(1);
            }
        }

        /// <summary>
        /// Does nothing when no view model exists. Otherwise it detaches the command and the view
        /// model from the control, closes and disposes the window, and clears bShowFlg. After this
        /// every update method does nothing until the next Create.
        /// </summary>
        private static void _closeProgressWindow()
        {
            if (_progressCtrlVM == null)
            {
                return;
            }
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

        /// <summary>
        /// First tears down the display of the old mode when the mode changes: switching to
        /// APPLICATION closes the progress window, and switching away from APPLICATION closes a
        /// visible wait window. It then stores the new settings and sets up the new mode.
        /// </summary>
        public void ChangeTypeProgressWindow(NorroBex.Infrastructure.Interfaces.ProgressType type, string sProcessMessage = "", bool bAxisVisible = false, bool bParamVisible = false, bool bCancelVisible = false)
        {
            if (type.Equals(NorroBex.Infrastructure.Interfaces.ProgressType.APPLICATION))
            {
                if (_PROGRESS_TYPE != (uint)NorroBex.Infrastructure.Interfaces.ProgressType.APPLICATION)
                {
                    // プログレスウィンドウからステータスバーのウェイト表示
                    _closeProgressWindow();
                    // ステータスバーのウェイト表示
                    if (_Owner != null)
                    {
                        _Owner.Focus();
                    }
                    DoEvents(1);
                }
            }
            else
            {
                if (_PROGRESS_TYPE == (uint)NorroBex.Infrastructure.Interfaces.ProgressType.APPLICATION)
                {
                    // ステータスバーのウェイト表示
                    if (_waitWindowHandler != null && _waitWindowHandler.ShowFlg)
                    {
                        //プログレスを閉じる
                        //上からバインディングを張り直すことと同じように入力受付間隔を下げ（DispatcherPriority.Render:描画優先）高速で画面を更新しなおす
                        _waitWindowHandler.CloseWindow();
                        _waitWindowHandler.ShowFlg = false;
                        System.Windows.Application.Current.MainWindow.IsHitTestVisible = true;
                        _Owner.IsHitTestVisible = true;
                        if (_Owner != null)
                        {
                            _Owner.Focus();
                        }
                        DoEvents(1);
                    }
                }
            }

            // 下記の条件があるので、APPLICATIONのプログレスは通らない
            _AxisVisible = bAxisVisible;
            // Unlike CreateProgressWindow, every type other than PROGBAR_ONLY forces parameters
            // hidden here.
            if (type.Equals(NorroBex.Infrastructure.Interfaces.ProgressType.PROGBAR_ONLY))
            {
                _ParamVisible = bParamVisible;
            }
            else
            {
                _ParamVisible = false;
            }
            _CancelVisible = bCancelVisible;
            _PROGRESS_TYPE = (uint)type;
            // For APPLICATION any visible wait window is closed and reopened with an empty
            // message, so sProcessMessage has no effect in this mode. The call blocks until
            // ShowFlg is set, and the owner falls back to the main window when none is known.
            if (type.Equals(NorroBex.Infrastructure.Interfaces.ProgressType.APPLICATION))
            {
                if (_waitWindowHandler != null && _waitWindowHandler.ShowFlg)
                {
                    //プログレスを閉じる
                    //上からバインディングを張り直すことと同じように入力受付間隔を下げ（DispatcherPriority.Render:描画優先）高速で画面を更新しなおす
                    _waitWindowHandler.CloseWindow();
                    _waitWindowHandler.ShowFlg = false;
                    System.Windows.Application.Current.MainWindow.IsHitTestVisible = true;
                    _Owner.IsHitTestVisible = true;
                    if (_Owner != null)
                    {
                        _Owner.Focus();
                    }
                    DoEvents(1);
                }

                if (_waitWindowHandler == null)
                {
                    _waitWindowHandler = new WaitWindowHandler();
                }
                _waitWindowHandler.ShowWindow(_resourceService, string.Empty);
                while (!_waitWindowHandler.ShowFlg)
                    System.Threading.Thread.Sleep(50);
                System.Windows.Application.Current.MainWindow.IsHitTestVisible = false;
                if (_Owner == null)
                {
                    _Owner = System.Windows.Application.Current.MainWindow;
                }
                _Owner.IsHitTestVisible = false;
                DoEvents(1);
            }
            else
            {
                if (string.IsNullOrEmpty(sProcessMessage))
                {
                    _ProcessMessage = _resourceService.GetResourceString("NorroBex.Infrastructure.Properties.Resources", "ProcessMessageAppWait");
                }
                else
                {
                    _ProcessMessage = sProcessMessage;
                }
                // With no existing view model, the full Create and Show sequence runs with the
                // given arguments; otherwise the existing view model is reconfigured in place and
                // the dispatcher is pumped once.
                if (_progressCtrlVM == null)
                {
                    CreateProgressWindow(type, sProcessMessage, bAxisVisible, bParamVisible, bCancelVisible);
                    ShowProgressWindow();
                }
                else
                {
                    _changeTypeProgressWindow();
                    DoEvents(1);
                }
            }
        }

        /// <summary>
        /// Copies the stored settings into the live view model, resets the three indexes and sets
        /// ParamCount to 1, leaving ServoCount and AxisCount as they were. The control is replaced
        /// only when its concrete type does not suit the new type: PC to SERVO keeps the
        /// ProgressControl and changes only the animation path, while PC to PROGBAR_ONLY creates a
        /// BarProgressControl bound to the same view model.
        /// </summary>
        private static void _changeTypeProgressWindow()
        {
            if (_progressCtrlVM == null)
            {
                return;
            }
            if (_progressCtrlVM != null)
            {
                _progressCtrlVM.AxisVisible = _AxisVisible;
                _progressCtrlVM.ParamVisible = _ParamVisible;
                _progressCtrlVM.CancelVisible = _CancelVisible;
                _progressCtrlVM.ProcessMessage = _ProcessMessage;
                _progressCtrlVM.ServoIndex = 0;
                _progressCtrlVM.AxisIndex = 0;
                _progressCtrlVM.ParamIndex = 0;
                _progressCtrlVM.ParamCount = 1;

                switch (_PROGRESS_TYPE)
                {
                    case (uint)NorroBex.Infrastructure.Interfaces.ProgressType.APPLICATION:
                        if (_progressCtrl.GetType() != typeof(WaitProgressControl))
                        {
                            _progressCtrl = null;
                            _progressCtrl = new WaitProgressControl();
                            _progressCtrl.ViewModel = _progressCtrlVM;
                        }

                        break;
                    case (uint)NorroBex.Infrastructure.Interfaces.ProgressType.PC:
                        if (_progressCtrl.GetType() != typeof(ProgressControl))
                        {
                            _progressCtrl = null;
                            _progressCtrl = new ProgressControl();
                            _progressCtrl.ViewModel = _progressCtrlVM;
                        }
                        _progressCtrlVM.TypeImageAviPath = PATH_DATA + ANIMEPATH_PC;
                        break;
                    case (uint)NorroBex.Infrastructure.Interfaces.ProgressType.SERVO:
                        if (_progressCtrl.GetType() != typeof(ProgressControl))
                        {
                            _progressCtrl = null;
                            _progressCtrl = new ProgressControl();
                            _progressCtrl.ViewModel = _progressCtrlVM;
                        }
                        _progressCtrlVM.TypeImageAviPath = PATH_DATA + ANIMEPATH_SERVO;
                        break;
                    case (uint)NorroBex.Infrastructure.Interfaces.ProgressType.PC_TO_SERVO:
                        if (_progressCtrl.GetType() != typeof(ProgressControl))
                        {
                            _progressCtrl = null;
                            _progressCtrl = new ProgressControl();
                            _progressCtrl.ViewModel = _progressCtrlVM;
                        }
                        _progressCtrlVM.TypeImageAviPath = PATH_DATA + ANIMEPATH_PC_TO_SERVO;
                        break;
                    case (uint)NorroBex.Infrastructure.Interfaces.ProgressType.SERVO_TO_PC:
                        if (_progressCtrl.GetType() != typeof(ProgressControl))
                        {
                            _progressCtrl = null;
                            _progressCtrl = new ProgressControl();
                            _progressCtrl.ViewModel = _progressCtrlVM;
                        }
                        _progressCtrlVM.TypeImageAviPath = PATH_DATA + ANIMEPATH_SERVO_TO_PC;
                        break;
                    case (uint)NorroBex.Infrastructure.Interfaces.ProgressType.PC_SIMULTANEOUS_SERVO:
                        if (_progressCtrl.GetType() != typeof(ProgressControl))
                        {
                            _progressCtrl = null;
                            _progressCtrl = new ProgressControl();
                            _progressCtrl.ViewModel = _progressCtrlVM;
                        }
                        _progressCtrlVM.TypeImageAviPath = PATH_DATA + ANIMEPATH_PC_SIMULTANEOUS_SERVO;
                        break;
                    case (uint)NorroBex.Infrastructure.Interfaces.ProgressType.PC_LINK_SERVO:
                        if (_progressCtrl.GetType() != typeof(ProgressControl))
                        {
                            _progressCtrl = null;
                            _progressCtrl = new ProgressControl();
                            _progressCtrl.ViewModel = _progressCtrlVM;
                        }
                        _progressCtrlVM.TypeImageAviPath = PATH_DATA + ANIMEPATH_PC_LINK_SERVO;
                        break;
                    case (uint)NorroBex.Infrastructure.Interfaces.ProgressType.PROGBAR_ONLY:
                        // プログレスバーのみ
                        if (_progressCtrl.GetType() != typeof(BarProgressControl))
                        {
                            _progressCtrl = null;
                            _progressCtrl = new BarProgressControl();
                            _progressCtrl.ViewModel = _progressCtrlVM;
                        }
                        break;
                }
                // _progressWindow is null if no window was ever shown; the control is then used
                // when the window is built.
                if (_progressWindow != null)
                {
                    _progressWindow.ProgressView = _progressCtrl;
                }
            }
        }

        /// <summary>プログレスダイアログの表示用　最大数を設定</summary>
        ///<param name="servoMaxCount">サーボ数</param>
        ///<param name="axisMaxCount">軸数</param>
        ///<param name="paramMaxCount">パラメータ数</param>
        public void SetMaxCount(int servoMaxCount, int axisMaxCount, int paramMaxCount = 1)
        {
            // These counts are the totals the indexes advance toward. The call does nothing
            // without a view model, and it sets ParamCount even when parameters are hidden.
            if (_progressCtrlVM == null)
            {
                return;
            }
            _progressCtrlVM.ServoCount = servoMaxCount;
            _progressCtrlVM.AxisCount = axisMaxCount;
            _progressCtrlVM.ParamCount = paramMaxCount;
        }

        /// <summary>プログレスダイアログの表示用　軸数の最大数を設定</summary>
        ///<param name="axisMaxCount">軸数</param>
        public void SetAxisMaxCount(int axisMaxCount)
        {
            if (_progressCtrlVM == null)
            {
                return;
            }
            _progressCtrlVM.AxisCount = axisMaxCount;
        }

        /// <summary>プログレスダイアログの表示用　最大数を設定</summary>
        ///<param name="paramMaxCount">パラメータ数</param>
        public void SetParamMaxCount(int paramMaxCount)
        {
            // Unlike SetMaxCount, this call is ignored while parameters are hidden.
            if (!_ParamVisible)
            {
                return;
            }
            if (_progressCtrlVM == null)
            {
                return;
            }
            _progressCtrlVM.ParamCount = paramMaxCount;
        }

        /// <summary>
        /// サーボID名の開始(Update時に使用)
        /// </summary>
        /// <param name="servoId"></param>
        public void StartServoID(uint servoId)
        {
            //プログレス表示更新
            if (_progressCtrlVM == null)
            {
                return;
            }
            // Nothing happens, not even a dispatcher pump, when the servo is unchanged and already
            // has a name. If the name lookup fails, the old id and name stay, but the axis and
            // parameter indexes are still reset to 0.
            if (_progressCtrlVM.ServoId != servoId || string.IsNullOrEmpty(_progressCtrlVM.ServoName))
            {
                string servoNm = string.Empty;
                if (GetServoName(servoId, ref servoNm))
                {
                    _progressCtrlVM.ServoId = servoId;
                    _progressCtrlVM.ServoName = servoNm;
                }
                _progressCtrlVM.AxisIndex = 0;
                _progressCtrlVM.ParamIndex = 0;
                DoEvents(1);
            }
        }

        /// <summary>
        /// 軸名の開始(Update時に使用)
        /// </summary>
        /// <param name="compornentId"></param>
        public void StartAxisID(uint compornentId)
        {
            //プログレス表示更新
            if (_progressCtrlVM == null)
            {
                return;
            }
            // The parent servo comes from the component service, and the servo name is refreshed
            // too when it differs. Only ParamIndex is reset, and the short sleep before the pump
            // gives the display time to update.
            if (_progressCtrlVM.AxisId != compornentId || string.IsNullOrEmpty(_progressCtrlVM.AxisName))
            {
                string servoNm = string.Empty;
                string axisNm = string.Empty;
                uint servoId = _componentService.GetComponentParentID(compornentId);
                if (_progressCtrlVM.ServoId != servoId || string.IsNullOrEmpty(_progressCtrlVM.ServoName))
                {
                    if (GetServoName(servoId, ref servoNm))
                    {
                        _progressCtrlVM.ServoId = servoId;
                        _progressCtrlVM.ServoName = servoNm;
                    }
                }
                if (GetAxisName(servoId, compornentId, ref axisNm))
                {
                    _progressCtrlVM.AxisId = compornentId;
                    _progressCtrlVM.AxisName = axisNm;

                }
                _progressCtrlVM.ParamIndex = 0;
                Thread.Sleep(50);
                DoEvents(1);
            }
        }

        /// <summary>プログレスダイアログの表示用　ProcessMessageの変更
        /// <param name="sProcessMessage">変更したいメッセージ</param>
        /// </summary>
        public void ChangeProcessMessage(string sProcessMessage)
        {
            //プログレス表示更新
            if (_progressCtrlVM == null)
            {
                return;
            }
            // Works in every non-APPLICATION type, with no check of the parameter flag.
            _progressCtrlVM.ProcessMessage = sProcessMessage;
            DoEvents(1);
        }

        /// <summary>パラメータ名の開始(Update時に使用)</summary>
        ///<param name="paramNm">パラメータ名</param>
        public void StartParamName(string paramNm)
        {
            if (!_ParamVisible)
            {
                return;
            }
            //プログレス表示更新
            if (_progressCtrlVM == null)
            {
                return;
            }
            // Takes effect only when parameters are visible and a view model exists.
            _progressCtrlVM.ParamName = paramNm;
            DoEvents(1);
        }

        /// <summary>サーボ数をインクリメントする</summary>
        public void ServoCountUp()
        {
            if (_progressCtrlVM == null)
            {
                return;
            }
            // The index is not compared with ServoCount, so extra calls can go past the total.
            _progressCtrlVM.ServoIndex++;
            DoEvents(1);
        }

        /// <summary>軸数をインクリメントする</summary>
        public void AxisCountUp()
        {
            if (_progressCtrlVM == null)
            {
                return;
            }
            _progressCtrlVM.AxisIndex++;
            DoEvents(1);
        }

        /// <summary>パラメータ数をインクリメントする</summary>
        public void ParamCountUp()
        {
            if (!_ParamVisible)
            {
                return;
            }

            if (_progressCtrlVM == null)
            {
                return;
            }
            _progressCtrlVM.ParamIndex++;
            
            // Animated types pump at Render priority, and bar-only pumps at Background priority,
            // which also lets queued input and loaded work run first.
            if(_PROGRESS_TYPE != (uint)NorroBex.Infrastructure.Interfaces.ProgressType.PROGBAR_ONLY)
            {
                //プログレスがアニメーション付きの時は、リアルタイム性はないのでDoEvents()だとUIが固まる
                //要素数計算のためとりあえずDoEvents(0)
                DoEvents(0);
            }
            else
            {
                DoEvents(1);
            }
        }

        /// <summary>パラメータ数をインクリメントする</summary>
        ///<param name="upValue">加算数</param>
        public void ParamCountUpValue(int upValue)
        {
            if (!_ParamVisible)
            {
                return;
            }
            if (_progressCtrlVM == null)
            {
                return;
            }
            // Uses the default DoEvents mode, which is Render priority.
            _progressCtrlVM.ParamIndex += upValue;
            DoEvents();
        }

        /// <summary>現在値表示　パラメータ数をインデックスに同期させる</summary>
        ///<param name="nowValue">現在値</param>
        public void ParamCountValue(int nowValue)
        {
            if (!_ParamVisible)
            {
                return;
            }
            //プログレス表示更新
            if (_progressCtrlVM == null)
            {
                return;
            }
            // Sets the index to an absolute value instead of adding to it; a value above
            // ParamCount is not clamped.
            _progressCtrlVM.ParamIndex = nowValue;
            DoEvents();
        }

        #endregion

        #region "DoEvents"
        /// <summary>
        /// 通常はDoEvents()でOK
        /// </summary>
        /// <param name="imode">0:通常 1:変換中等早めにバインディングを抜けさせたいとき</param>
        private void DoEvents(int imode = 0)
        {
            // Pushes a nested frame on the calling thread's dispatcher and queues a callback that
            // ends that frame, so queued work above the chosen priority runs first. Mode 0 ends
            // the frame at Render, which lets pending binding and rendering through; mode 1 ends
            // it at Background, which also lets queued input and loaded work run first.
            DispatcherPriority disp = DispatcherPriority.Render;
            if (imode == 1)
            {
                disp = DispatcherPriority.Background;
            }
            DispatcherFrame frame = new DispatcherFrame();
            DispatcherOperationCallback operation = (obj) =>
            {
                ((DispatcherFrame)obj).Continue = false;
                return null;
            };
            Dispatcher.CurrentDispatcher.BeginInvoke(disp, operation, frame);

            try
            {
                // Exceptions raised while the frame is pushed are swallowed, so the caller carries
                // on as if the pump had finished.
                Dispatcher.PushFrame(frame);
            }
            catch
            {
                // 稀に例外発生する。例外発生中はここから抜けるのみ
            }
        }

        /// <summary>
        /// 画面だけはバインディング。スレッドはナシ。一番応答が良い
        /// </summary>
        private void RefreshBindAndRender()
        {
            // A synchronous invoke of an empty action at Render priority returns only after queued
            // work ahead of it at Render or higher priority has run; input and background work
            // stay queued.
            ExecDispAction(Dispatcher.CurrentDispatcher, DispatcherPriority.Render);
        }

        /// <summary>
        /// ディレーゲート
        /// </summary>
        /// <param name="disp"></param>
        /// <param name="priority"></param>
        private static void ExecDispAction(Dispatcher disp, DispatcherPriority priority)
        {
            Action action = () => { };
            disp.Invoke(action, priority, null);
        }
        #endregion

        #region "privateメソッド"
        /// <summary>
        /// サーボ名を取得する
        /// </summary>
        /// <param name="servoId"></param>
        /// <returns></returns>
        private bool GetServoName(uint servoId, ref string name)
        {
            // Any exception from the product service becomes false, and name keeps whatever value
            // the lookup had left in it.
            var ret = false;
            try
            {
                ret = _productInfoService.GetServoName(servoId, ref name);
            }
            catch { }
            return ret;
        }
        /// <summary>
        /// 軸名を取得する
        /// </summary>
        /// <param name="servoId"></param>
        /// <param name="compornentId"></param>
        /// <returns></returns>
        private bool GetAxisName(uint servoId, uint compornentId, ref string name)
        {
            var ret = false;
            try
            {
                // The service is resolved again on every call. In MPE mode the motor type name is
                // used and the result is always true; in other modes the displayed address lookup
                // decides both the name and the result.
                IInterprocessComService _ex_interprocessCom = _container.Resolve<IInterprocessComService>();

                if (_ex_interprocessCom.AppExecMode == AppExecMode.MPE)
                {
                    name = _productInfoService.GetMotorTypeName(_ex_interprocessCom.AppExecMode, compornentId);
                    ret = true;
                }
                else
                {
                    ret = _productInfoService.GetDispExAddress(compornentId, ref name);
                }
                _ex_interprocessCom = null;
            }
            catch { }
            return ret;
        }
 

        /// <summary>
        /// Runs synchronously on the calling thread and always starts from a new view model with
        /// zeroed indexes and ParamCount 1, copying in the stored flags and message.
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

            // コマンドバインディング
            _progressCtrlVM.CancelCommand = new DelegateCommand<string>(CancelWindow);

            // The type chooses the control. A type that is not listed leaves _progressCtrl null,
            // so the method returns with a view model but no control, and ShowProgressWindow then
            // builds no window.
            switch (_PROGRESS_TYPE)
            {
                case (uint)NorroBex.Infrastructure.Interfaces.ProgressType.APPLICATION:
                    _progressCtrl = new WaitProgressControl();

                    break;
                case (uint)NorroBex.Infrastructure.Interfaces.ProgressType.PC:
                    _progressCtrl = new ProgressControl();
                    _progressCtrlVM.TypeImageAviPath = PATH_DATA + ANIMEPATH_PC;
                    break;
                case (uint)NorroBex.Infrastructure.Interfaces.ProgressType.SERVO:
                    _progressCtrl = new ProgressControl();
                    _progressCtrlVM.TypeImageAviPath = PATH_DATA + ANIMEPATH_SERVO;
                    break;
                case (uint)NorroBex.Infrastructure.Interfaces.ProgressType.PC_TO_SERVO:
                    _progressCtrl = new ProgressControl();
                    _progressCtrlVM.TypeImageAviPath = PATH_DATA + ANIMEPATH_PC_TO_SERVO;
                    break;
                case (uint)NorroBex.Infrastructure.Interfaces.ProgressType.SERVO_TO_PC:
                    _progressCtrl = new ProgressControl();
                    _progressCtrlVM.TypeImageAviPath = PATH_DATA + ANIMEPATH_SERVO_TO_PC;
                    break;
                case (uint)NorroBex.Infrastructure.Interfaces.ProgressType.PC_SIMULTANEOUS_SERVO:
                    _progressCtrl = new ProgressControl();
                    _progressCtrlVM.TypeImageAviPath = PATH_DATA + ANIMEPATH_PC_SIMULTANEOUS_SERVO;
                    break;
                case (uint)NorroBex.Infrastructure.Interfaces.ProgressType.PC_LINK_SERVO:
                    _progressCtrl = new ProgressControl();
                    _progressCtrlVM.TypeImageAviPath = PATH_DATA + ANIMEPATH_PC_LINK_SERVO;
                    break;
                case (uint)NorroBex.Infrastructure.Interfaces.ProgressType.PROGBAR_ONLY:
                    // プログレスバーのみ
                    _progressCtrl = new BarProgressControl();
                    break;
                default:
                    break;
            }
            if (_progressCtrl == null)
            {
                return;
            }
            _progressCtrl.ViewModel = _progressCtrlVM;
            // Clearing the flag lets the next ShowProgressWindow build a window for the new
            // control.
            bShowFlg = false;
            while (_progressCtrlVM == null) ;       // ViewModelが入るまで待ってあげる
            Thread.Sleep(50);
        }
        #endregion

        #region メッセージボックス
        /// <summary>
        /// A message box is shown only while an APPLICATION wait window is visible; in every other
        /// case nothing is shown and DialogResult.None is returned, so callers must treat None as
        /// "not shown".
        /// </summary>
        public DialogResult ShowMsg(string msg, string title, MessageBoxButtons btn, MessageBoxIcon icon = MessageBoxIcon.None, MessageBoxDefaultButton defaultBtn = MessageBoxDefaultButton.Button1)
        {
            var boxRet = DialogResult.None;
            if (_PROGRESS_TYPE == (uint)NorroBex.Infrastructure.Interfaces.ProgressType.APPLICATION)
            {
                // ステータスバーのウェイト表示
                if (_waitWindowHandler != null && _waitWindowHandler.ShowFlg)
                {
                    boxRet = _waitWindowHandler.ShowMsg(msg, title, btn, icon, defaultBtn);
                }
            }

            return boxRet;
        }
        #endregion
    }
}
