/*
 * Startup for the WPF shell on Prism's Unity bootstrapper. The base class's run sequence calls
 * these overrides in turn: the module catalog is filled from a fixed list of assembly-qualified
 * type names, the container gets the shared services, region adapters are mapped for docking,
 * window and popup hosts, and the shell view is resolved. Once the shell exists, InitializeShell
 * starts the drive library, shows the main window and brings the added model database up to date,
 * either in-process or through the 64-bit helper. The modules are then initialized and the
 * workspace is opened.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Windows;
using System.Windows.Controls.Primitives;
using Microsoft.Practices.Prism.Modularity;
using Microsoft.Practices.Prism.Regions;
using Microsoft.Practices.Prism.UnityExtensions;
using Microsoft.Practices.Unity;
using NorroBex.Components.Asmx;
using NorroBex.Components.Manager;
using NorroBex.Functions.Connect;
using NorroBex.Functions.Project;
using NorroBex.Functions.Servo;
using NorroBex.Functions.Yesigma;
using NorroBex.Infrastructure.Interfaces;
using NorroBex.Infrastructure.Service;
using NorroBex.Views;
using Xceed.Wpf.AvalonDock;

namespace NorroBex
{
    /// <summary>
    /// アプリケーションの起動処理
    /// サービスの登録、リージョンアダプターの登録、シェルの作成、モジュールの初期化を行う。
    /// </summary>
    internal class Bootstrapper : UnityBootstrapper
    {
        /// <summary>
        /// モジュールの型名（アセンブリ修飾名）。
        /// モジュールのDLLは実行ファイルと同じフォルダに置く（FuncCallServiceもファイル名で読み込む）。
        /// </summary>
        internal static readonly string[] ModuleTypeNames =
        {
            "NorroBex.HomeModule, NorroBex",
            "NorroBex.Modules.Workspace.WorkspaceModule, NorroBex.Modules.Workspace",
            "NorroBex.Modules.Connect.ConnectModule, NorroBex.Modules.Connect",
            "NorroBex.Modules.Function.FunctionModule, NorroBex.Modules.Function",
            "NorroBex.Modules.Parameter.ParameterModule, NorroBex.Modules.Parameter",
            "NorroBex.Modules.CDOMonitor.CDOMonitorModule, NorroBex.Modules.CDOMonitor",
            "NorroBex.Modules.ProductInfo.ProductInfoModule, NorroBex.Modules.ProductInfo",
            "NorroBex.Modules.AnomalyDetection.AnomalyDetectionModule, NorroBex.Modules.AnomalyDetection",
            "NorroBex.Modules.SafetyRelated.SafetyRelatedModule, NorroBex.Modules.SafetyRelated",
            "NorroBex.Modules.Monitor.MonitorModule, NorroBex.Modules.Monitor",
            "NorroBex.Modules.Tuning.TuningModule, NorroBex.Modules.Tuning",
            "NorroBex.Modules.Ripple.RippleModule, NorroBex.Modules.Ripple",
            "NorroBex.Modules.Trace.TraceModule, NorroBex.Modules.Trace",
            "NorroBex.Modules.TableEdit.TableEditModule, NorroBex.Modules.TableEdit",
            "NorroBex.Modules.LifeAssessment.LifeAssessmentModule, NorroBex.Modules.LifeAssessment",
            "NorroBex.Modules.SystemTuning.SystemTuningModule, NorroBex.Modules.SystemTuning",
            "NorroBex.Modules.SigmaLinkII.SigmaLinkIIModule, NorroBex.Modules.SigmaLinkII",
        };

        /// <summary>
        /// 共有サービスを登録する。
        /// 状態を共有するため、すべて一つのインスタンス（シングルトン）とする。
        /// </summary>
        /// <param name="container">登録先のコンテナ</param>
        internal static void RegisterServices(IUnityContainer container)
        {
            // Every registration made through this helper uses ContainerControlledLifetimeManager.
            // The container therefore creates one instance on first resolve and returns that same
            // instance afterwards.
            void Single<TFrom, TTo>() where TTo : TFrom => container.RegisterType<TFrom, TTo>(new ContainerControlledLifetimeManager());

            Single<IResourceService, ResourceService>();
            Single<IApplicationInfoService, ApplicationInfoService>();
            Single<IMessageBoxService, MessageBoxService>();
            Single<IErrorService, ErrorService>();
            Single<IProductInfoService, ProductInfoService>();
            Single<IProgressWindowService, ProgressWindowService>();
            Single<ILaunchService, LaunchService>();
            Single<IExclusiveControlService, ExclusiveControlService>();
            Single<IInterprocessComService, InterprocessComService>();
            Single<IUsrsFileService, UsrsFileAccessService>();
            Single<ISwfmFileService, SwfmFileAccessService>();
            Single<ITableEditFileService, TableEditFileAccessService>();
            Single<IUcs7FileService, Ucs7FileAccessService>();
            Single<IMpeProjectFileService, MpeProjectFileAccessService>();
            Single<IComponentService, ComponentManager>();
            Single<IAsmxComponentService, AsmxComponentManager>();
            Single<IFunctionServo, FunctionServo>();
            Single<IFunctionCompatible, FunctionCompatible>();
            Single<IFunctionConnect, FunctionConnect>();
            Single<IFunctionProject, FunctionProject>();

            // 機能呼出サービスは四つのインターフェイスで同じインスタンスを返す
            Single<FuncCallService, FuncCallService>();
            // These four mappings have no lifetime manager of their own. Resolving any of them
            // builds FuncCallService through its singleton registration just above, so all four
            // share one instance; without that registration each resolve would create a new
            // object.
            container.RegisterType<IFunctionService, FuncCallService>();
            container.RegisterType<ICloseService, FuncCallService>();
            container.RegisterType<ISaveProjectService, FuncCallService>();
            container.RegisterType<IConnectService, FuncCallService>();
        }

        protected override void ConfigureModuleCatalog()
        {
            // Each name is resolved with Type.GetType(..., true), so a misspelled name or a module
            // DLL missing beside the executable throws at startup rather than skipping the module.
            // Modules enter the catalog in array order. The cast assumes the base class created a
            // ModuleCatalog.
            foreach (string typeName in ModuleTypeNames)
            {
                ((ModuleCatalog)ModuleCatalog).AddModule(Type.GetType(typeName, true));
            }
        }

        protected override void ConfigureContainer()
        {
            // The base registration runs first, so Prism's own services, such as the event
            // aggregator, exist before the application services are added.
            base.ConfigureContainer();
            RegisterServices(Container);
        }

        protected override RegionAdapterMappings ConfigureRegionAdapterMappings()
        {
            RegionAdapterMappings mappings = base.ConfigureRegionAdapterMappings();
            // Adapters are resolved from the container so that their constructor dependencies are
            // injected. Each mapping ties a host control type to the adapter that manages regions
            // placed on it.
            mappings.RegisterMapping(typeof(DockingManager), Container.Resolve<DockingManagerRegionAdapter>());
            mappings.RegisterMapping(typeof(Window), Container.Resolve<DialogRegionAdapter>());
            mappings.RegisterMapping(typeof(Popup), Container.Resolve<PopupRegionAdapter>());
            return mappings;
        }

        protected override DependencyObject CreateShell()
        {
            // The shell is resolved rather than constructed, so its dependencies come from the
            // container.
            return Container.Resolve<ShellView>();
        }

        protected override void InitializeShell()
        {
            // ドライブライブラリの開始
            IFunctionServo functionServo = Container.Resolve<IFunctionServo>();
            // The drive library is initialized before the main window is shown and before any
            // module uses the servo function.
            functionServo.YeDLLInitialAPIIF(0);
            functionServo.YeDLLSetApplicationIDIF(0);

            Application.Current.MainWindow.Show();

            // 前回までに追加した支援モデルをIdeInfoAdd.mdbに追加する（進捗画面の親となる主画面の表示後に。ADE32構成ライブラリが無ければ64ビットの補助プログラムで）
            IApplicationInfoService appInfoService = Container.Resolve<IApplicationInfoService>();
            if (appInfoService.CheckADE32())
            {
                new Jaltavia().YeDBFilesInit(out _, Container.Resolve<IResourceService>(), Container.Resolve<IProgressWindowService>());
            }
            else
            {
                // The helper receives the current process ID as eight hex digits; for example,
                // 4660 becomes 00001234. The helper's Main passes this as the processId of its
                // DBFilesInit. WaitForExit blocks the UI thread until the helper ends, and the
                // exit code is not read.
                Process.Start(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, appInfoService.GetDBJoin64ExeNm()), "DBFilesInit " + Process.GetCurrentProcess().Id.ToString("X8")).WaitForExit();
            }
        }

        protected override void InitializeModules()
        {
            // The base call initializes every catalog module first, so the function service can
            // dispatch to the workspace, which is requested with an empty ID list.
            base.InitializeModules();

            // モジュールの登録が済んでからワークスペースを表示する
            Container.Resolve<IFunctionService>().FuncExecute(SigmaFuncExecuteID.WorkSpace, new List<uint>());
        }
    }
}
