/*
 * Keeps a single running instance and forwards the command line of later starts to it over a named
 * IPC channel. The first process publishes an IpcRemoteObject and polls it once per interval
 * through a DispatcherTimer-backed Ticker. A second process writes its arguments and a flag into
 * that object and shuts down before the bootstrapper runs. After bootstrapping, the startup
 * arguments are published as ExecuteCommandLineEvents with Remote false; forwarded arguments are
 * published from OnTick with Remote true. On exit the timer is stopped, session records are
 * deleted and the servo exit API is called, but only if a bootstrapper container exists.
 */
using Microsoft.Practices.Prism.PubSubEvents;
using Microsoft.Practices.Unity;
using NorroBex.Infrastructure.Events;
using static NorroBex.Infrastructure.Events.ApplicationEvents;
using NorroBex.Functions.Jaltavia;
using NorroBex.Infrastructure.Interfaces;
using System;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Ipc;
using System.Windows;
using System.Windows.Threading;

namespace NorroBex
{
    /// <summary>
    /// Interaction logic for App.xaml
    /// </summary>
    public partial class App : Application
    {
        private IEventAggregator eventAggregator;
        private IpcRemoteObject remoteObject;
        private ITicker timer;
        private Bootstrapper bootstrapper;

        /// <summary>
        /// プロセス間通信のポート名・オブジェクト名
        /// </summary>
        private const string IpcPortName = "NorroBex";
        private const string IpcObjectName = "IpcRemoteObject";

        protected override void OnStartup(StartupEventArgs e)
        {
            base.OnStartup(e);

            // The application ends when the main window closes, not when the last window closes.
            ShutdownMode = ShutdownMode.OnMainWindowClose;

            // 二重起動ならば、起動パラメータを先に起動したプロセスへ渡して終了する
            if (!this.StartInterprocess(e.Args))
            {
                // Returning here means the bootstrapper and timer stay null, which OnExit checks
                // before using them.
                Current.Shutdown();
                return;
            }

            // 初期化(IRegistryServiceが初めて使われるタイミングで値を取得しに行くのでこの時点で最新化情報を取得しに行く処理を書いてある。)
            this.bootstrapper = new Bootstrapper();
            this.bootstrapper.Run();

            IUnityContainer container = this.bootstrapper.Container;
            
            // アプリケーションの終了状態をチェック
            var appInfoService = container.Resolve<IApplicationInfoService>();
            // The application info service can already report a shutdown state before any command
            // line is handled, so this is checked before publishing.
            if (appInfoService.IsShutDown())
            {
                // 終了状態(trueならば終了する)
                Current.Shutdown();
            }
            else
            {
                this.eventAggregator = container.Resolve<IEventAggregator>();

                // プログラム起動時のコマンドラインイベント
                var currentHandle = new ExecuteCommandLineEventArgs() ;
                currentHandle.CommandLine = e.Args;
                currentHandle.Remote = false;
                // Remote false marks arguments given to this process itself; OnTick publishes
                // forwarded arguments with Remote true.
                this.eventAggregator.GetEvent<ExecuteCommandLineEvents>().Publish(currentHandle);

                // ハンドル処理のチェック
                if (appInfoService.IsShutDown())
                {
                    // Subscribers of the command line event can change the shutdown state, so it
                    // is checked a second time after publishing.
                    Current.Shutdown();
                }
            }

            // Reached whether or not Shutdown was called above, because neither of those Shutdown
            // calls is followed by a return.
            var interprocessComService = container.Resolve<IInterprocessComService>();
            if (interprocessComService.AppExecMode == AppExecMode.Register)
            {
                interprocessComService.AppProcState = AppProcState.Register;
            }
        }

        /// <summary>
        /// プロセス間通信を開始する
        /// 最初の起動はIPCチャネルにremoteObjectを公開し、timerで受け取りを監視する。
        /// 二重起動はチャネルを開けないので、先に起動したプロセスのremoteObjectへ起動パラメータを渡す。
        /// </summary>
        /// <param name="args">起動パラメータ</param>
        /// <returns>true:最初の起動, false:二重起動</returns>
        private bool StartInterprocess(string[] args)
        {
            try
            {
                // Registering a server channel on a fixed port name throws RemotingException if
                // the name is already taken, and the catch treats that as a second start.
                ChannelServices.RegisterChannel(new IpcServerChannel(IpcPortName), false);
            }
            catch (RemotingException)
            {
                ChannelServices.RegisterChannel(new IpcClientChannel(), false);
                // The URL combines the port name and object name, matching the name that
                // RemotingServices.Marshal uses in the first process.
                var firstProcess = (IpcRemoteObject)Activator.GetObject(typeof(IpcRemoteObject), "ipc://" + IpcPortName + "/" + IpcObjectName);
                // Args is written before SetFlag so that when the first process sees the flag, the
                // arguments are already in place.
                firstProcess.Args = args;
                firstProcess.SetFlag = true;
                return false;
            }

            this.remoteObject = new IpcRemoteObject();
            // Publishes this instance under IpcObjectName so a later process can reach it through
            // the IPC URL.
            RemotingServices.Marshal(this.remoteObject, IpcObjectName, typeof(IpcRemoteObject));
            // Uses the default interval of 1000 ms, so forwarded arguments are picked up within
            // about one second.
            this.timer = new Ticker();
            this.timer.Tick += this.OnTick;
            this.timer.Start();
            return true;
        }

        /// <summary>
        /// プロセス間通信用のオブジェクト
        /// </summary>
        public class IpcRemoteObject : MarshalByRefObject
        {
            /// <summary>
            /// メイン画面をアクティブにするためのフラグ
            /// </summary>
            public bool SetFlag { get; set; }
            /// <summary>
            /// 起動パラメータ
            /// </summary>
            /// <remarks>
            /// 新規ビューを開くならば、このパラメータに起動パラメータ配列を定義する。
            /// </remarks>
            public string[] Args { get; set; }

            /// <summary>
            /// アプリケーションの終了まで公開し続ける（リース期限なし）
            /// </summary>
            public override object InitializeLifetimeService()
            {
                // A null lease means the remoting object never expires, so later processes can
                // reach it for the whole lifetime of the first one.
                return null;
            }
        }
        /// <summary>
        /// AppのタイマーTick毎に処理する処理
        /// </summary>
        private void OnTick()
        {
            // Runs on the UI thread because Ticker is driven by a DispatcherTimer, so publishing
            // here needs no marshalling.
            if (this.remoteObject.SetFlag)
            {
                var container = this.bootstrapper.Container;
                this.eventAggregator = container.Resolve<IEventAggregator>();
                var eventArgs = new ExecuteCommandLineEventArgs();
                eventArgs.CommandLine = this.remoteObject.Args;
                eventArgs.Remote = true;
                this.eventAggregator.GetEvent<ExecuteCommandLineEvents>().Publish(eventArgs);
                
                // 起動パラメータの領域を開放
                this.remoteObject.Args = null;
                // Both fields are reset after publishing so the same arguments are not published
                // again on the next tick.
                this.remoteObject.SetFlag = false;
            }
        }

        private class Ticker : ITicker, IDisposable
        {
            /// <summary>
            /// Interval in milliseconds.
            /// </summary>
            public const int DefaultInterval = 1000;

            /// <summary>
            /// タイマー
            /// </summary>
            private readonly DispatcherTimer timer;

            /// <summary>
            /// インスタンスを初期化します。
            /// </summary>
            /// <param name="interval">イベントを発生させる間隔を指定します。</param>
            public Ticker(int interval = DefaultInterval)
            {
                this.timer = new DispatcherTimer { Interval = TimeSpan.FromMilliseconds(interval) };
            }

            /// <summary>
            /// 定期的なイベントを開始します。
            /// </summary>
            public void Start()
            {
                // Each call subscribes another handler, so calling Start twice would raise Tick
                // twice per interval.
                this.timer.Tick += (sender, e) => this.RaiseTick();
                this.timer.Start();
            }

            /// <summary>
            /// 後片付けを実行します。
            /// </summary>
            public void Dispose()
            {
                // Only stops the timer; the handlers stay attached and Tick is no longer raised.
                this.timer.Stop();
            }

            /// <summary>
            /// Tickイベントを発生させます。
            /// </summary>
            private void RaiseTick()
            {
                // With no subscriber the tick is ignored.
                if (this.Tick != null)
                {
                    this.Tick();
                }
            }

            /// <inheritdoc />
            public event Action Tick;
        }

        /// <summary>
        /// タイマーインターフェイス
        /// </summary>
        public interface ITicker : IDisposable
        {

            /// <summary>
            /// Tickイベントが発生
            /// </summary>
            event Action Tick;

            /// <summary>
            /// Tickを開始します。
            /// </summary>
            void Start();
        }

        /// <summary>
        /// アプリケーションの終了時に使用する処理
        /// </summary>
        /// <param name="e"></param>
        protected override void OnExit(ExitEventArgs e)
        {
            // timer stays null in a second start, so it is checked before Dispose.
            if (timer != null)
            {
                timer.Dispose();
            }

            // ログイン状態を解除し、ドライブライブラリを終了する
            if (this.bootstrapper != null && this.bootstrapper.Container != null)
            {
                // Session records are cleared before the library exit call, and both are skipped
                // when startup ended as a second start.
                JaltaviaUserInfoManager.Instance.DeleteSessionInfoTableAllRecord();
                this.bootstrapper.Container.Resolve<IFunctionServo>().YeDLLExitAPIIF();
            }

            base.OnExit(e);
        }
    }
}
