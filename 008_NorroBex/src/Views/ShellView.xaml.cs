/*
 * The application's main window. The constructor resolves the interprocess and event services,
 * sets a new ShellViewModel as the DataContext, makes itself Application.Current.MainWindow and
 * passes the container to two static classes. Once the window handle exists, it registers USB
 * device notification and hooks WndProc. When a close is not cancelled, it unregisters that
 * notification. WndProc routes Windows messages as follows: device changes go to ShellViewModel,
 * two numeric message codes are unpacked into event arguments and published through the event
 * aggregator, and WM_COPYDATA goes to the interprocess service, whose result becomes the reply.
 */
using System;
using System.Windows;
using System.Windows.Interop;
using System.Windows.Threading;
using Microsoft.Practices.Unity;
using Microsoft.Practices.Prism.PubSubEvents;
using Microsoft.Practices.ServiceLocation;
using NorroBex.Interfaces;
using NorroBex.ViewModels;
using NorroBex.Infrastructure.Interfaces;
using Xceed.Wpf.AvalonDock.Layout;
using NorroBex.Infrastructure.Events;
using static NorroBex.Infrastructure.Events.ApplicationEvents;
using NorroBex.Functions.Adapter;
using NorroBex.Modules.SOMPrmConfig;

namespace NorroBex.Views
{
  /// <summary>
  /// ShellView.xaml の相互作用ロジック
  /// </summary>
  public partial class ShellView : Window, IHelpParameter
  {
    #region 定数
    /// <summary>
    /// WM_COPYDATA and WM_DEVICECHANGE are standard Windows message codes; the other three are
    /// application-defined numbers matched in WndProc.
    /// </summary>
    private const int WM_COPYDATA = 0x004A;
    private const int WM_DEVICECHANGE = 0x0219;
    private const int WM_FUNC_INT_CMD_MSG = 8434;
    private const int WMS_FUNCSTART_FINISH = 8438;
    private const int WM_FUNC_CHANGE_GUIDE_MSG = 8443;
    #endregion

    #region フィールド
    private readonly IUnityContainer _container;
    private readonly IInterprocessComService _interprocComService;
    private readonly IEventAggregator _eventAggregator;
    #endregion

    #region プロパティ
    private string _helpFileName = "0297";
    private string _helpIdName = "ID10287";
    private bool _nextFind = true;

    /// <summary>
    /// ヘルプファイル名を取得・設定します
    /// </summary>
    public string HelpFileName
    {
      get { return _helpFileName; }
      set { _helpFileName = value; }
    }

    /// <summary>
    /// ヘルプID名を取得・設定します
    /// </summary>
    public string HelpIdName
    {
      get { return _helpIdName; }
      set { _helpIdName = value; }
    }

    /// <summary>
    /// ヘルパーホットキーに指定された場合に次候補検索を行う場合はtrue
    /// </summary>
    public bool NextFind
    {
      get { return _nextFind; }
      set { _nextFind = value; }
    }
    #endregion

    #region コンストラクタ
    /// <summary>
    /// コンストラクタ
    /// </summary>
    public ShellView(IUnityContainer container)
    {
      _container = container;
      _interprocComService = container.Resolve<IInterprocessComService>();
      _eventAggregator = container.Resolve<IEventAggregator>();
      DataContext = new ShellViewModel(container);
      this.InitializeComponent();
      Application.Current.MainWindow = this;

      // The same container is shared with two static classes through their Container properties.
      StaticAdapterClass.Container = _container;
      StaticSOMPrmConfigClass.Container = _container;
    }
    #endregion

    #region 基底クラスオーバーライド
    /// <summary>
    /// ウィンドウが生成された際に行われる処理
    /// </summary>
    /// <param name="e"></param>
    protected override void OnSourceInitialized(EventArgs e)
    {
      base.OnSourceInitialized(e);

      // WndProcハンドラ追加前にデバイス一覧を作成しておく
      IntPtr handle = ((HwndSource)PresentationSource.FromVisual(this)).Handle;
      var viewModel = (ShellViewModel)DataContext;
      viewModel.RegisterDeviceNotificationUSB(true,handle);

      // メッセージを受けるためのコールバック追加
      WindowInteropHelper winIntHelper = new WindowInteropHelper(this);
      HwndSource hsOrigin = HwndSource.FromHwnd(winIntHelper.Handle);
      // From this point, messages sent to this window pass through WndProc, after the device
      // registration above has run.
      hsOrigin.AddHook(WndProc);
    }

    protected override void OnClosing(System.ComponentModel.CancelEventArgs e)
    {
      base.OnClosing(e);
      // Notification is unregistered only if no handler cancelled the close, so a window that
      // stays open keeps receiving device messages.
      if (e.Cancel == false)
      {
        IntPtr handle = ((HwndSource)PresentationSource.FromVisual(this)).Handle;

        ShellViewModel viewModel = (ShellViewModel)DataContext;

        viewModel.RegisterDeviceNotificationUSB(false,handle);
      }
    }


    private IntPtr WndProc(IntPtr hwnd, int msg, IntPtr wParam, IntPtr lParam, ref bool handled)
    {
      IntPtr intPtr = IntPtr.Zero;

      if (msg == WM_FUNC_INT_CMD_MSG)
      {
        var gy = lParam.ToInt32();
      }
      switch (msg)
      {
        case WM_DEVICECHANGE:

          ShellViewModel.DeviceUpdateUSB(wParam, lParam);
          break;

        case WM_FUNC_CHANGE_GUIDE_MSG:
          var tmp1 = wParam.ToInt32();
          var tmp2 = lParam.ToInt64();
          // wParam packs two 16-bit values: the low word is the exec state and the high word is
          // the axis. For example, 0x00030001 gives state 1 and axis 3. In lParam, the low 16 bits
          // are the function ID and the bits above them are the result, so 0x00050002 gives ID 2
          // and result 5.
          ushort usExecState = (ushort)(tmp1 & 0xffff);
          ushort unAxisNo = (ushort)((tmp1 >> 16) & 0xffff);
          uint nFuncID = (uint)(tmp2 & 0xffff);
          uint nResult = (uint)(tmp2 >> 16);

          FuncMessageTuningGuideArgs args = new FuncMessageTuningGuideArgs();
          args.usExecState = usExecState;
          args.unAxisNo = unAxisNo;
          args.nFuncID = nFuncID;
          args.nResult = nResult;
          _eventAggregator.GetEvent<FuncMessageTuningGuideEvents>().Publish(args);
          break;

        case WMS_FUNCSTART_FINISH:
          // The end notice is forwarded only in Servo mode, but the event below is published in
          // every mode.
          if (_interprocComService.AppExecMode == AppExecMode.Servo)
          {
            _interprocComService.SendFunctionEnd(wParam, lParam);
          }
          /* 機能使用後WM_FUNCSTART_FINISH送信→WMS_FUNCSTART_FINISH受信→イベントアグリゲータ　*/
          /* の順で実行しているため実質機能使用完了イベントを発信している */
          try
          {
            ExistingFunctionalityEndEventArgs args1 = new ExistingFunctionalityEndEventArgs();
            // Convert.ToUInt16 throws if the value is negative or above 65535, and ToUInt32 throws
            // if it is negative. The empty catch then skips publishing, but DoEvents still runs.
            args1.AxisIndex = Convert.ToUInt16(wParam.ToInt32());
            args1.FuncID = Convert.ToUInt32(lParam.ToInt32());
            _eventAggregator.GetEvent<ExistingFunctionalityEndEvents>().Publish(args1);
          }
          catch { }
          DoEvents();
          break;

        case WM_COPYDATA:
          int recvResult = 0;
          // The service's integer result becomes the message's return value, and handled = true
          // stops WPF from processing WM_COPYDATA any further.
          recvResult = _interprocComService.ReceiveProcMessage(wParam, lParam);
          intPtr = new System.IntPtr(recvResult);
          handled = true;
          break;

        default:
          break;
      }
      // Messages not handled above return IntPtr.Zero with handled left false, so default
      // processing continues.
      return intPtr;
    }
    #endregion

    #region 関数定義
    /// <summary>
    /// 擬似的に処理の待ちを発生させる
    /// </summary>
    private static void DoEvents()
    {
      // A nested dispatcher frame is pushed, and a Background-priority callback ends it. PushFrame
      // therefore returns only after pending dispatcher work of higher priority has run.
      DispatcherFrame frame = new DispatcherFrame();
      DispatcherOperationCallback callback = new DispatcherOperationCallback(obj =>
      {
        ((DispatcherFrame)obj).Continue = false;
        return null;
      });
      Dispatcher.CurrentDispatcher.BeginInvoke(
        System.Windows.Threading.DispatcherPriority.Background, callback, frame);
      Dispatcher.PushFrame(frame);
    }
    #endregion
  }
}
