/*
 * Maps function ids to view types and regions. It either launches those views or hands legacy
 * function ids to the compatibility layer, and it keeps a per-component tally of the launches it
 * counts itself. A table-backed id finds a row in the in-memory DataTable. The row's assembly is
 * loaded from the application base directory, and its view is added to or activated in a Prism
 * region. A legacy id, as IsLegacyFunction decides, is instead turned into an axis index and
 * passed to IFunctionCompatible. Launches publish AddFunctionServoEvents and MenuFuctionCallEvent,
 * and the close, save and connect members fan the same call out to every region view whose
 * DataContext implements the matching interface. The dicFuncCount tally is raised by FuncExecute
 * and FunctionLock, lowered by FuncExit and FunctionUnlock, and subtracted from the axis-level
 * count in GetActiveFuncCount, which gates closing, connecting, disconnecting and deleting.
 */
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using System.Windows.Controls;
using Microsoft.Practices.Prism.PubSubEvents;
using Microsoft.Practices.Prism.Regions;
using Microsoft.Practices.Unity;
using NorroBex.Infrastructure.Events;
using NorroBex.Infrastructure.Interfaces;
using static NorroBex.Infrastructure.Events.ApplicationEvents;
using Xceed.Wpf.AvalonDock;
using System;
using Xceed.Wpf.AvalonDock.Layout;

namespace NorroBex
{
    /// <summary>
    /// One object implements four service interfaces, so launch bookkeeping and the
    /// application-wide close, save and connect checks share the same region manager and the same
    /// tally. The constructor resolves all but one collaborator (IInterprocessComService is
    /// resolved on each CanFuncExecute call), so the container must already hold registrations for
    /// them when this class is built.
    /// </summary>
    public class FuncCallService : IFunctionService,ICloseService, ISaveProjectService, IConnectService
    {
        #region "Fields"
        /// <summary>
        /// Kept after construction to build view instances in FuncExecute and to resolve
        /// IInterprocessComService in CanFuncExecute.
        /// </summary>
        IUnityContainer _container;
        /// <summary>
        /// Every region is looked up by name through this manager with a direct indexer, so each
        /// regionName stored in dtFunction, and the literal DockingRegion and DialogRegion names
        /// used below, must be regions it already knows.
        /// </summary>
        IRegionManager _regionManager;
        /// <summary>
        /// Carries AddFunctionServoEvents and MenuFuctionCallEvent out of this service and
        /// ExistingFunctionalityEndEvents in, through the subscription made at the end of the
        /// constructor.
        /// </summary>
        IEventAggregator _eventAggregator;
        /// <summary>
        /// Axis-level backend: legacy launches, lock and unlock, capability checks and the base
        /// function count all go through it, keyed by the axis index of a component rather than its
        /// id.
        /// </summary>
        IFunctionCompatible _functionCompatible;
        IMessageBoxService _messageBoxService;
        IResourceService _resourceService;
        /// <summary>
        /// Supplies the component tree. GetComponentParentID returns UInt32.MaxValue for a
        /// top-level component, GetComponentList returns a component's children, and passing
        /// UInt32.MaxValue to GetComponentList yields the unit components that CanClose walks.
        /// </summary>
        IComponentService _componentService;
        IProductInfoService _productInfoService;

        /// <summary>
        /// Lookup table from numeric function id to assembly file, full view type name, region name
        /// and close priority. Rows are searched with DataTable.Select and only the first match is
        /// used.
        /// </summary>
        DataTable dtFunction;
        /// <summary>
        /// Per component id, the number of launches this service has counted itself. Example: after
        /// Parameter is launched for a unit whose children are 6 and 7, each child holds 1;
        /// GetActiveFuncCount then subtracts that 1 from the count the axis reports, so those
        /// launches do not block closing or connecting.
        /// </summary>
        private Dictionary<uint, uint> dicFuncCount;
        /// <summary>
        /// Resource base name passed to IResourceService when fetching the CloseNGMsg,
        /// ConnectNGMsg, DisConnectNGMsg, DeleteNGMsg and MPE_NOT_FUNCEXECUTE strings.
        /// </summary>
        readonly string resxName = "NorroBex.Infrastructure.Properties.Resources";
        /// <summary>
        /// Threshold used by IsLegacyFunction: ids numerically below it are table-backed, ids at or
        /// above it are legacy unless the TRACE override applies.
        /// </summary>
        private const uint ExtendFunctionStart = 36150;
        #endregion

        #region "Constructor"
        /// <summary>
        /// Resolves collaborators, fills the function table, creates an empty tally and subscribes
        /// DeleteFuncId. The table is complete before any FuncExecute call can run, which matters
        /// because every lookup reads the first matching row without a length check.
        /// </summary>
        public FuncCallService(IUnityContainer container)
        {
            _container = container;
            _regionManager = container.Resolve<IRegionManager>();
            _eventAggregator = container.Resolve<IEventAggregator>();
            _functionCompatible = container.Resolve<IFunctionCompatible>();
            _componentService = container.Resolve<IComponentService>();
            _messageBoxService = container.Resolve<IMessageBoxService>();
            _resourceService = container.Resolve<IResourceService>();
            _productInfoService = container.Resolve<IProductInfoService>();
            //WorkSpace　Function　SigmaFuncExecuteID
            dtFunction = new DataTable();
            // The column names are the literal strings used in the Select filters and row indexers
            // below, so renaming a column requires changing every lookup. sigmaFuncExecuteID is an
            // Int32 column so that the filter text "sigmaFuncExecuteID = n" compares numbers.
            dtFunction.Columns.Add("sigmaFuncExecuteID", Type.GetType("System.Int32"));
            dtFunction.Columns.Add("asmName", Type.GetType("System.String"));
            dtFunction.Columns.Add("typeName", Type.GetType("System.String"));
            dtFunction.Columns.Add("regionName", Type.GetType("System.String"));
            dtFunction.Columns.Add("closePriority", Type.GetType("System.Int32"));

            //WorkSpace
            DataRow dataRow = dtFunction.NewRow();
            // Each block below builds one row. The int cast of the enum value is what the Select
            // filter matches, and lookups take only the first row per id, so a second row for an
            // id would be ignored.
            dataRow["sigmaFuncExecuteID"] = (int)SigmaFuncExecuteID.WorkSpace;
            dataRow["asmName"] = "NorroBex.Modules.Workspace.dll";
            dataRow["typeName"] = "NorroBex.Modules.Workspace.Views.WorkspaceView";
            // The only row targeting NavigationRegion. WorkSpace is not in either add-new list, so
            // relaunching activates the existing view.
            dataRow["regionName"] = "NavigationRegion";
            dataRow["closePriority"] = 0;
            dtFunction.Rows.Add(dataRow);

            //Home
            dataRow = dtFunction.NewRow();
            dataRow["sigmaFuncExecuteID"] = (int)SigmaFuncExecuteID.Home;
            // Views inside the host executable go through the same Assembly.LoadFrom call as
            // module DLLs, using this file name relative to the base directory.
            dataRow["asmName"] = "NorroBex.exe";
            dataRow["typeName"] = "NorroBex.Views.HomeView";
            // The only row targeting PopupRegion.
            dataRow["regionName"] = "PopupRegion";
            dataRow["closePriority"] = 0;
            dtFunction.Rows.Add(dataRow);

            //Version
            dataRow = dtFunction.NewRow();
            dataRow["sigmaFuncExecuteID"] = (int)SigmaFuncExecuteID.Version;
            dataRow["asmName"] = "NorroBex.exe";
            dataRow["typeName"] = "NorroBex.Views.VersionView";
            // DialogRegion rows such as this one use the single-instance path in FuncExecute: an
            // existing view of the same type is activated, otherwise the type is registered with
            // the region.
            dataRow["regionName"] = "DialogRegion";
            dataRow["closePriority"] = 0;
            dtFunction.Rows.Add(dataRow);

            //LangSetting
            dataRow = dtFunction.NewRow();
            dataRow["sigmaFuncExecuteID"] = (int)SigmaFuncExecuteID.LangSetting;
            dataRow["asmName"] = "NorroBex.exe";
            dataRow["typeName"] = "NorroBex.Views.LangSettingView";
            dataRow["regionName"] = "DialogRegion";
            dataRow["closePriority"] = 0;
            dtFunction.Rows.Add(dataRow);

            //UserSetting
            dataRow = dtFunction.NewRow();
            dataRow["sigmaFuncExecuteID"] = (int)SigmaFuncExecuteID.UserSettingView;
            dataRow["asmName"] = "NorroBex.exe";
            dataRow["typeName"] = "NorroBex.Views.UserSettingView";
            dataRow["regionName"] = "DialogRegion";
            dataRow["closePriority"] = 0;
            dtFunction.Rows.Add(dataRow);

            //UserRegister
            dataRow = dtFunction.NewRow();
            dataRow["sigmaFuncExecuteID"] = (int)SigmaFuncExecuteID.UserAddView;
            dataRow["asmName"] = "NorroBex.exe";
            dataRow["typeName"] = "NorroBex.Views.UserAddView";
            dataRow["regionName"] = "DialogRegion";
            dataRow["closePriority"] = 0;
            dtFunction.Rows.Add(dataRow);

            //Function
            dataRow = dtFunction.NewRow();
            // The function list view itself is also launched through this table and lands in
            // DialogRegion.
            dataRow["sigmaFuncExecuteID"] = (int)SigmaFuncExecuteID.FuncCall;
            dataRow["asmName"] = "NorroBex.Modules.Function.dll";
            dataRow["typeName"] = "NorroBex.Modules.Function.Views.FunctionView";
            dataRow["regionName"] = "DialogRegion";
            dataRow["closePriority"] = 0;
            dtFunction.Rows.Add(dataRow);

            //ParameterView
            dataRow = dtFunction.NewRow();
            dataRow["sigmaFuncExecuteID"] = (int)SigmaFuncExecuteID.Parameter;
            dataRow["asmName"] = "NorroBex.Modules.Parameter.dll";
            dataRow["typeName"] = "NorroBex.Modules.Parameter.Views.ParameterView";
            // Parameter is absent from FuncExecute's add-new-instance lists, so a second launch
            // activates the existing view. The ParameterView id in the next row adds a fresh
            // viewer each time instead.
            dataRow["regionName"] = "DockingRegion";
            dataRow["closePriority"] = 2;
            dtFunction.Rows.Add(dataRow);

            //ParameterViewer
            dataRow = dtFunction.NewRow();
            // Same assembly as the Parameter row with a different view type; this id is in the
            // add-new lists of both view-launching overloads.
            dataRow["sigmaFuncExecuteID"] = (int)SigmaFuncExecuteID.ParameterView;
            dataRow["asmName"] = "NorroBex.Modules.Parameter.dll";
            dataRow["typeName"] = "NorroBex.Modules.Parameter.Views.ParameterViewerView";
            dataRow["regionName"] = "DockingRegion";
            dataRow["closePriority"] = 0;
            dtFunction.Rows.Add(dataRow);

            //Monitor
            dataRow = dtFunction.NewRow();
            dataRow["sigmaFuncExecuteID"] = (int)SigmaFuncExecuteID.Monitor;
            dataRow["asmName"] = "NorroBex.Modules.Monitor.dll";
            // Monitor is one of two ids that CanFuncExecute allows without consulting the
            // compatibility layer.
            dataRow["typeName"] = "NorroBex.Modules.Monitor.Views.MonitorView";
            dataRow["regionName"] = "DockingRegion";
            dataRow["closePriority"] = 0;
            dtFunction.Rows.Add(dataRow);

            //Offline
            dataRow = dtFunction.NewRow();
            // IsViewExist(Offline) in MPECanFuncExecute relies on this row naming DialogRegion,
            // and it scans that same region by this type name.
            dataRow["sigmaFuncExecuteID"] = (int)SigmaFuncExecuteID.Offline;
            dataRow["asmName"] = "NorroBex.Modules.Connect.dll";
            dataRow["typeName"] = "NorroBex.Modules.Connect.Views.ConnectOfflineView";
            dataRow["regionName"] = "DialogRegion";
            dataRow["closePriority"] = 0;
            dtFunction.Rows.Add(dataRow);

            //Online
            dataRow = dtFunction.NewRow();
            dataRow["sigmaFuncExecuteID"] = (int)SigmaFuncExecuteID.Online;
            dataRow["asmName"] = "NorroBex.Modules.Connect.dll";
            dataRow["typeName"] = "NorroBex.Modules.Connect.Views.ConnectOnlineView";
            dataRow["regionName"] = "DialogRegion";
            dataRow["closePriority"] = 0;
            dtFunction.Rows.Add(dataRow);

            //ProductInfo
            dataRow = dtFunction.NewRow();
            dataRow["sigmaFuncExecuteID"] = (int)SigmaFuncExecuteID.ProductInfo;
            // ProductInfo is the other id that CanFuncExecute passes at once, and launches of it
            // are tallied per child component.
            dataRow["asmName"] = "NorroBex.Modules.ProductInfo.dll";
            dataRow["typeName"] = "NorroBex.Modules.ProductInfo.Views.ProductInfoView";
            dataRow["regionName"] = "DockingRegion";
            dataRow["closePriority"] = 2;
            dtFunction.Rows.Add(dataRow);

            //TableEdit
            dataRow = dtFunction.NewRow();
            // TableEdit is both in the add-new-instance lists and tallied per child component, so
            // every launch adds a view and raises the tally.
            dataRow["sigmaFuncExecuteID"] = (int)SigmaFuncExecuteID.TableEdit;
            dataRow["asmName"] = "NorroBex.Modules.TableEdit.dll";
            dataRow["typeName"] = "NorroBex.Modules.TableEdit.Views.TableEditView";
            dataRow["regionName"] = "DockingRegion";
            dataRow["closePriority"] = 2;
            dtFunction.Rows.Add(dataRow);

            //TableEditViewer
            dataRow = dtFunction.NewRow();
            // The viewer also adds a fresh instance per launch but is never tallied.
            dataRow["sigmaFuncExecuteID"] = (int)SigmaFuncExecuteID.TableEditView;
            dataRow["asmName"] = "NorroBex.Modules.TableEdit.dll";
            dataRow["typeName"] = "NorroBex.Modules.TableEdit.Views.TableEditViewerView";
            dataRow["regionName"] = "DockingRegion";
            dataRow["closePriority"] = 0;
            dtFunction.Rows.Add(dataRow);

            //SupportModelView
            dataRow = dtFunction.NewRow();
            dataRow["sigmaFuncExecuteID"] = (int)SigmaFuncExecuteID.SupportModel;
            dataRow["asmName"] = "NorroBex.exe";
            dataRow["typeName"] = "NorroBex.Views.SupportModelView";
            dataRow["regionName"] = "DialogRegion";
            dataRow["closePriority"] = 0;
            dtFunction.Rows.Add(dataRow);

            //SystemTuning
            dataRow = dtFunction.NewRow();
            // CanFuncExecute accepts SystemTuning only for series 10 through 14 and checks it as
            // ONE_PARAMULTI; lock and unlock map it the same way.
            dataRow["sigmaFuncExecuteID"] = (int)SigmaFuncExecuteID.SystemTuning;
            dataRow["asmName"] = "NorroBex.Modules.SystemTuning.dll";
            dataRow["typeName"] = "NorroBex.Modules.SystemTuning.Views.SystemTuningView";
            dataRow["regionName"] = "DockingRegion";
            dataRow["closePriority"] = 0;
            dtFunction.Rows.Add(dataRow);

            //IOSignal
            dataRow = dtFunction.NewRow();
            // Shares its assembly and view type with the Assistant row below. Both ids are in the
            // add-new lists, so either one adds another AssistantView.
            dataRow["sigmaFuncExecuteID"] = (int)SigmaFuncExecuteID.IO_SIGNAL;
            dataRow["asmName"] = "NorroBex.Modules.Assistant.dll";
            dataRow["typeName"] = "NorroBex.Modules.Assistant.Views.AssistantView";
            dataRow["regionName"] = "DockingRegion";
            dataRow["closePriority"] = 0;
            dtFunction.Rows.Add(dataRow);

            //Assistant
            dataRow = dtFunction.NewRow();
            // Before launch, CanFuncExecute asks the compatibility layer whether MON_IO is
            // supported on the component's axis.
            dataRow["sigmaFuncExecuteID"] = (int)SigmaFuncExecuteID.Assistant;
            dataRow["asmName"] = "NorroBex.Modules.Assistant.dll";
            dataRow["typeName"] = "NorroBex.Modules.Assistant.Views.AssistantView";
            dataRow["regionName"] = "DockingRegion";
            dataRow["closePriority"] = 0;
            dtFunction.Rows.Add(dataRow);

            //CDOMonitor
            dataRow = dtFunction.NewRow();
            // Tallied only by the file-list overload of FuncExecute; CanFuncExecute checks it as
            // CDO.
            dataRow["sigmaFuncExecuteID"] = (int)SigmaFuncExecuteID.CDOMonitor;
            dataRow["asmName"] = "NorroBex.Modules.CDOMonitor.dll";
            dataRow["typeName"] = "NorroBex.Modules.CDOMonitor.Views.CDOMonitorView";
            dataRow["regionName"] = "DockingRegion";
            dataRow["closePriority"] = 2;
            dtFunction.Rows.Add(dataRow);

            //AnomalyDetection
            dataRow = dtFunction.NewRow();
            // Gated in CanFuncExecute by series and online state and checked as TRACE. It is in
            // the add-new list of the option overload only.
            dataRow["sigmaFuncExecuteID"] = (int)SigmaFuncExecuteID.AnomalyDetection;
            dataRow["asmName"] = "NorroBex.Modules.AnomalyDetection.dll";
            dataRow["typeName"] = "NorroBex.Modules.AnomalyDetection.Views.AnomalyDetectionMainView";
            dataRow["regionName"] = "DockingRegion";
            dataRow["closePriority"] = 0;
            dtFunction.Rows.Add(dataRow);

            //SigmaLinkII
            dataRow = dtFunction.NewRow();
            // CanFuncExecute allows this id only for series 13 or 14 with the component online,
            // and it never reaches the compatibility check.
            dataRow["sigmaFuncExecuteID"] = (int)SigmaFuncExecuteID.SigmaLinkII;
            dataRow["asmName"] = "NorroBex.Modules.SigmaLinkII.dll";
            dataRow["typeName"] = "NorroBex.Modules.SigmaLinkII.Views.SigmaLinkIIMainView";
            dataRow["regionName"] = "DockingRegion";
            dataRow["closePriority"] = 0;
            dtFunction.Rows.Add(dataRow);

            //LifeAssessment
            dataRow = dtFunction.NewRow();
            // Tallied directly by component id when launched for exactly one component; checked,
            // locked and unlocked as LIFE_ASSESSMENT.
            dataRow["sigmaFuncExecuteID"] = (int)SigmaFuncExecuteID.LifeAssessment;
            dataRow["asmName"] = "NorroBex.Modules.LifeAssessment.dll";
            dataRow["typeName"] = "NorroBex.Modules.LifeAssessment.Views.LifeAssessmentView";
            dataRow["regionName"] = "DockingRegion";
            dataRow["closePriority"] = 0;
            dtFunction.Rows.Add(dataRow);

            //Tuning
            dataRow = dtFunction.NewRow();
            // Target of the TUNINGGUIDE remap in FuncExecute for series 13 and above.
            dataRow["sigmaFuncExecuteID"] = (int)SigmaFuncExecuteID.Tuning;
            dataRow["asmName"] = "NorroBex.Modules.Tuning.dll";
            dataRow["typeName"] = "NorroBex.Modules.Tuning.Views.TuningMainView";
            dataRow["regionName"] = "DockingRegion";
            dataRow["closePriority"] = 0;
            dtFunction.Rows.Add(dataRow);

            // Same assembly as Tuning, with the view in a nested namespace. CanFuncExecute allows
            // it only for series 13 while online, and checks it as TUNINGGUIDE.
            dataRow = dtFunction.NewRow();
            dataRow["sigmaFuncExecuteID"] = (int)SigmaFuncExecuteID.MultiTuning;
            dataRow["asmName"] = "NorroBex.Modules.Tuning.dll";
            dataRow["typeName"] = "NorroBex.Modules.Tuning.Views.MultiTuning.MultiTuningMainView";
            dataRow["regionName"] = "DockingRegion";
            dataRow["closePriority"] = 0;
            dtFunction.Rows.Add(dataRow);

            //Trace
            dataRow = dtFunction.NewRow();
            dataRow["sigmaFuncExecuteID"] = (int)SigmaFuncExecuteID.TRACE;
            dataRow["asmName"] = "NorroBex.Modules.Trace.dll";
            dataRow["typeName"] = "NorroBex.Modules.Trace.Views.TraceMainView";
            dataRow["regionName"] = "DockingRegion";
            dataRow["closePriority"] = 0;
            dtFunction.Rows.Add(dataRow);

            //Ripple
            dataRow = dtFunction.NewRow();
            // Target of the RIPPLECOMPENSATION remap in FuncExecute for series 13 and above.
            dataRow["sigmaFuncExecuteID"] = (int)SigmaFuncExecuteID.Ripple;
            dataRow["asmName"] = "NorroBex.Modules.Ripple.dll";
            dataRow["typeName"] = "NorroBex.Modules.Ripple.Views.RippleMainView";
            dataRow["regionName"] = "DockingRegion";
            dataRow["closePriority"] = 0;
            dtFunction.Rows.Add(dataRow);

            //SafetyRelatedParam
            dataRow = dtFunction.NewRow();
            // The safety menu lives in DialogRegion, and its launches are tallied per child
            // component like Parameter. It is one of the ids still allowed in the MPE branch of
            // CanFuncExecute.
            dataRow["sigmaFuncExecuteID"] = (int)SigmaFuncExecuteID.SafetyRelatedParam;
            dataRow["asmName"] = "NorroBex.Modules.SafetyRelated.dll";
            dataRow["typeName"] = "NorroBex.Modules.SafetyRelated.Views.SafetyRelatedMainMenuView";
            dataRow["regionName"] = "DialogRegion";
            dataRow["closePriority"] = 0;
            dtFunction.Rows.Add(dataRow);

            //SafetyEditParameter
            dataRow = dtFunction.NewRow();
            // The safety parameter editor opens in DockingRegion with the same close priority as
            // the other editor rows.
            dataRow["sigmaFuncExecuteID"] = (int)SigmaFuncExecuteID.SafetyRelated;
            dataRow["asmName"] = "NorroBex.Modules.SafetyRelated.dll";
            dataRow["typeName"] = "NorroBex.Modules.SafetyRelated.Views.EditParameterView";
            dataRow["regionName"] = "DockingRegion";
            dataRow["closePriority"] = 2;
            dtFunction.Rows.Add(dataRow);

            //Userログイン
            dataRow = dtFunction.NewRow();
            // Last row; any id without a row here cannot be used with the table-backed paths.
            dataRow["sigmaFuncExecuteID"] = (int)SigmaFuncExecuteID.UserLoginView;
            dataRow["asmName"] = "NorroBex.exe";
            dataRow["typeName"] = "NorroBex.Views.UserLoginView";
            dataRow["regionName"] = "DialogRegion";
            dataRow["closePriority"] = 0;
            dtFunction.Rows.Add(dataRow);

            // Starts empty; entries appear only when a launch or lock is counted and disappear
            // when FuncExit brings them to zero.
            dicFuncCount = new Dictionary<uint, uint>();
            // Prism's default subscription holds the handler weakly, so relaying lasts only as
            // long as something else keeps this instance alive.
            _eventAggregator.GetEvent<ExistingFunctionalityEndEvents>().Subscribe(DeleteFuncId);
        }
        #endregion

        #region IFunctionService
        /****************************************************************************/
        /*	機能名	  ：FuncExecute                                                 */
        /*  機能概要  ：SigmaWindowsシステムが接続している指定機能を実行する。        */
        /*	入力パラメータ：nID - 起動機能毎の予め決められた識別ID                    */
        /*                  componentIDList - 起動機能の対象となるコンポーネントID   */
        /*	出力パラメータ：0:正常入力, 0以下:エラー（機能実行不可能など）           */
        /*****************************************************************************/
        public uint FuncExecute(SigmaFuncExecuteID nID, List<uint> componentIDList)
        {
            // Delegates with an empty option string, so subscribers of AddFunctionServoEvents see
            // string.Empty in Arg.
            return FuncExecute(nID, componentIDList, string.Empty);
        }

        /****************************************************************************/
        /*	機能名	  ：FuncExecute                                                 */
        /*  機能概要  ：SigmaWindowsシステムが接続している指定機能を実行する。        */
        /*	入力パラメータ：nID - 起動機能毎の予め決められた識別ID                    */
        /*                  componentIDList - 起動機能の対象となるコンポーネントID   */
        /*					option - 機能実行に使用するオプションデータ              */
        /*	出力パラメータ：0:正常入力, 0以下:エラー（機能実行不可能など）           */
        /*****************************************************************************/
        public uint FuncExecute(SigmaFuncExecuteID nID, List<uint> componentIDList, string option)
        {
            // Used only on the legacy path further down.
            ushort nAxisNo = 0;

            //チューニングガイド、リップル補正の起動ID切替
            if (nID == SigmaFuncExecuteID.TUNINGGUIDE || nID == SigmaFuncExecuteID.RIPPLECOMPENSATION)
            {
                // TUNINGGUIDE and RIPPLECOMPENSATION are swapped for the table-backed Tuning and
                // Ripple ids when the first component's axis info reports a series id of 13 or
                // more. For a lower series the id is kept and follows whichever path
                // IsLegacyFunction picks. Only componentIDList[0] is examined, so the list must
                // hold at least one id for these two ids.
                EvlavanServoAXIS_INFO stComunicationConfigInfo1 = new EvlavanServoAXIS_INFO();
                stComunicationConfigInfo1 = _componentService.GetComponentAxisInfo(componentIDList[0]);
                if (stComunicationConfigInfo1.lSeriesID >= 13)
                {
                    if (nID == SigmaFuncExecuteID.TUNINGGUIDE)
                    {
                        nID = SigmaFuncExecuteID.Tuning;
                    }
                    else if (nID == SigmaFuncExecuteID.RIPPLECOMPENSATION)
                    {
                        nID = SigmaFuncExecuteID.Ripple;
                    }
                }
            }

            // Table-backed branch. Every id reaching here must have a row in dtFunction, because
            // dataRows[0] is read without checking the array length. An id with no row throws
            // IndexOutOfRangeException before any view is touched.
            if (!IsLegacyFunction(nID))
            {
                DataRow[] dataRows = dtFunction.Select("sigmaFuncExecuteID = " + (int)nID);
                string asmName = dataRows[0]["asmName"].ToString();
                string typeName = dataRows[0]["typeName"].ToString();
                string regionName = dataRows[0]["regionName"].ToString();

                // The path is the base directory plus the file name from the row, so module
                // assemblies must sit beside the executable. The type name stored in the row must
                // exist in that assembly, since Assembly.GetType(string) returns null for an
                // unknown name.
                Assembly asm = Assembly.LoadFrom(AppDomain.CurrentDomain.BaseDirectory + asmName);

                Type targetType = asm.GetType(typeName);

                // Ids listed first always get a fresh view. The container builds a new instance,
                // and Region.Add with createRegionManagerScope true gives it its own scoped region
                // manager, so several copies can be open at once. Every other id is
                // single-instance and handled in default.
                switch (nID)
                {
                    //ビュー表示のみを行い、Dependency Injectionが機能しているメニュー機能とその他メニュー機能の定義
                    //ここの定義にない機能はDependency InjectionがNavigationControllerで実行され
                    case SigmaFuncExecuteID.ParameterView:
                    case SigmaFuncExecuteID.TableEdit:
                    case SigmaFuncExecuteID.TableEditView:
                    case SigmaFuncExecuteID.Assistant:
                    case SigmaFuncExecuteID.IO_SIGNAL:
                    case SigmaFuncExecuteID.AnomalyDetection:
                    case SigmaFuncExecuteID.LifeAssessment:
                        IRegion region1 = _regionManager.Regions[regionName];
                        object view = _container.Resolve(targetType);
                        IRegionManager scopedRegionManager = region1.Add(view, null, true);
                        // The scoped manager returned by Add replaces the region's RegionManager
                        // property.
                        region1.RegionManager = scopedRegionManager;
                        break;
                    default:

                        // Looks for an open view whose ToString() equals the full type name stored
                        // in the row. A match is activated and reused. Otherwise the type is
                        // registered through Prism view discovery, which creates the view when the
                        // region is populated.
                        bool IsExist = false;
                        IRegion region2 = _regionManager.Regions[regionName];
                        foreach (var itemView in region2.Views)
                        {
                            if (itemView.ToString().Equals(typeName))
                            {
                                region2.Activate(itemView);
                                IsExist = true;
                                break;
                            }
                        }
                        //表示域にキーを指定したView型を登録
                        if (IsExist == false)
                        {
                            _regionManager.RegisterViewWithRegion(regionName, targetType);
                        }
                        break;
                }

                //表示域のビューへビューモデルを登録
                AddFunctionEventArgs arg = new AddFunctionEventArgs();
                // Subscribers receive a copy of the id list, the view type and the option string.
                // Because the list is copied, later changes by the caller do not reach them. This
                // event is published whether the view was newly added or only activated.
                arg.IDList = new List<uint>(componentIDList);
                arg.TargetType = targetType;
                arg.Arg = option;
                _eventAggregator.GetEvent<AddFunctionServoEvents>().Publish(arg);

                /******************Enumeration of functions utilization status 機能使用状況の列挙******************/
                switch (nID)
                {
                    // For these ids each listed component is expanded with GetComponentList, and
                    // every child id is counted instead of the listed id. Example: list {5},
                    // children of 5 are {6,7}, and 6 already holds 2; afterwards 6 holds 3 and 7
                    // holds 1. A component with no children adds nothing.
                    case SigmaFuncExecuteID.Parameter:
                    case SigmaFuncExecuteID.ProductInfo:
                    case SigmaFuncExecuteID.TableEdit:
                    case SigmaFuncExecuteID.SafetyRelatedParam:
                        foreach (var compID in componentIDList)
                        {
                            foreach (uint objControllerID in _componentService.GetComponentList(compID))
                            {
                                //対象コントローラ毎に"機能アクセス数"をカウントアップ
                                if (dicFuncCount.ContainsKey(objControllerID))
                                {
                                    //コンポーネントが登録済みならば、"機能アクセス数"をカウントアップ
                                    uint nFuncCount = dicFuncCount[objControllerID] + 1;
                                    dicFuncCount[objControllerID] = nFuncCount;
                                }
                                else
                                {
                                    //コンポーネントが未登録ならば、"機能アクセス数"に1を登録
                                    dicFuncCount.Add(objControllerID, 1);
                                }
                            }
                        }
                        break;
                    default:
                        //チューニング, 寿命PNL判定
                        if (1 == componentIDList.Count)
                        {
                            // A Tuning or LifeAssessment launch for exactly one component counts
                            // that listed id directly, with no child expansion, and the inner
                            // break leaves the switch. With two or more components these ids are
                            // not counted.
                            if (nID.Equals(SigmaFuncExecuteID.LifeAssessment) || nID.Equals(SigmaFuncExecuteID.Tuning))
                            {
                                var objControllerID = componentIDList[0];
                                if (dicFuncCount.ContainsKey(objControllerID))
                                {
                                    //コンポーネントが登録済みならば、"機能アクセス数"をカウントアップ
                                    uint nFuncCount = dicFuncCount[objControllerID] + 1;
                                    dicFuncCount[objControllerID] = nFuncCount;
                                }
                                else
                                {
                                    //コンポーネントが未登録ならば、"機能アクセス数"に1を登録
                                    dicFuncCount.Add(objControllerID, 1);
                                }
                                break;
                            }
                        }

                        //AtDetection
                        if (nID == SigmaFuncExecuteID.AnomalyDetection)
                        {
                            // Each listed component is counted under its own id unless it is top
                            // level (parent UInt32.MaxValue), in which case its children are
                            // counted instead. Example: list {2,8}, where 2 is top level with
                            // child 3 and 8 has a parent; 3 and 8 each rise by one.
                            foreach (var compID in componentIDList)
                            {
                                uint parentCompId = _componentService.GetComponentParentID(compID);

                                if (parentCompId == UInt32.MaxValue)
                                {
                                    foreach (uint objControllerID in _componentService.GetComponentList(compID))
                                    {
                                        //対象コントローラ毎に"機能アクセス数"をカウントアップ
                                        if (dicFuncCount.ContainsKey(objControllerID))
                                        {
                                            //コンポーネントが登録済みならば、"機能アクセス数"をカウントアップ
                                            uint nFuncCount = dicFuncCount[objControllerID] + 1;
                                            dicFuncCount[objControllerID] = nFuncCount;
                                        }
                                        else
                                        {
                                            //コンポーネントが未登録ならば、"機能アクセス数"に1を登録
                                            dicFuncCount.Add(objControllerID, 1);
                                        }
                                    }
                                }
                                else
                                {
                                    if (dicFuncCount.ContainsKey(compID))
                                    {
                                        uint nFuncCount = dicFuncCount[compID] + 1;
                                        dicFuncCount[compID] = nFuncCount;
                                    }
                                    else
                                    {
                                        dicFuncCount.Add(compID, 1);
                                    }
                                }
                            }
                        }
                        break;
                }

                //アップリンク
                MenuFuctionCallEventArgs menuFuncCallEventArgs = new MenuFuctionCallEventArgs();
                // Published for every table-backed launch with FuncType left at its default, which
                // distinguishes it from the legacy path below that sets FuncType to true. The
                // method then returns SUCCESS whatever the subscribers did.
                menuFuncCallEventArgs.FuncID = (uint)nID;
                _eventAggregator.GetEvent<MenuFuctionCallEvent>().Publish(menuFuncCallEventArgs);
                return (int)SigmaReturnCode.SUCCESS;
            }

            // コンポーネント指定が一つの場合はアクティブコンポーネントとみなす。
            uint id = componentIDList[0];
            // Legacy branch: only the first component is used. A top-level component is replaced
            // by the first child GetComponentList returns, or kept when it has no children. The
            // axis index of the chosen component is what the compatibility layer receives.
            if (_componentService.GetComponentParentID(id) == UInt32.MaxValue)
            {
                foreach (uint n in _componentService.GetComponentList(id))
                {
                    id = n;
                    break;
                }
            }
            nAxisNo = (ushort)_componentService.GetComponent(id).GetAxisIndex();
            // The launch is handed over entirely. This method returns SUCCESS after the call and
            // adds nothing to the tally for legacy launches.
            _functionCompatible.SigmaFuncExecute(nID, nAxisNo); //最終的な判定はここになる

            //機能の起動をパブリッシュ
            MenuFuctionCallEventArgs args2 = new MenuFuctionCallEventArgs();
            args2.FuncID = (uint)nID;
            // Marks the event as coming from the legacy path; table-backed launches leave this
            // flag unset.
            args2.FuncType = true; //サーボ機能
            _eventAggregator.GetEvent<MenuFuctionCallEvent>().Publish(args2);
            return (int)SigmaReturnCode.SUCCESS;
        }

        /********************************************************************************/
        /*	機能名	  ：FuncExecute                                                     */
        /*  機能概要  ：SigmaWindowsシステムが接続している指定機能を実行する。            */
        /*	入力パラメータ：nID - 起動機能毎の予め決められた識別ID                        */
        /*                  componentIDList - 起動機能の対象となるコンポーネントID       */
        /*	                listOpenFile - 起動するファイル情報のリスト                  */
        /*	出力パラメータ：0:正常入力, 0以下:エラー（機能実行不可能など）               */
        /*  使用箇所      ：モニタ画面連携機能                                          */
        /*******************************************************************************/
        public uint FuncExecute(SigmaFuncExecuteID nID, List<uint> componentIDList, List<string> listOpenFile)
        {
            // Used for launching with files. Legacy ids return SUCCESS at once without showing
            // anything or publishing an event.
            if (IsLegacyFunction(nID))
            {
                return (int)SigmaReturnCode.SUCCESS;
            }

            // Same precondition as the option overload: nID must have a row in dtFunction, or
            // dataRows[0] throws.
            DataRow[] dataRows = dtFunction.Select("sigmaFuncExecuteID = " + (int)nID);
            string asmName = dataRows[0]["asmName"].ToString();
            string typeName = dataRows[0]["typeName"].ToString();
            string regionName = dataRows[0]["regionName"].ToString();

            Assembly asm = Assembly.LoadFrom(AppDomain.CurrentDomain.BaseDirectory + asmName);

            Type targetType = asm.GetType(typeName);

            // Same add-or-reuse choice as the option overload, except that AnomalyDetection and
            // LifeAssessment are missing from the add-new list. Here they reuse an open view or
            // register the type.
            switch (nID)
            {
                //ビュー表示のみを行い、Dependency Injectionが機能しているメニュー機能とその他メニュー機能の定義
                //ここの定義にない機能はDependency InjectionがNavigationControllerで実行され
                case SigmaFuncExecuteID.ParameterView:
                case SigmaFuncExecuteID.TableEdit:
                case SigmaFuncExecuteID.TableEditView:
                case SigmaFuncExecuteID.Assistant:
                case SigmaFuncExecuteID.IO_SIGNAL:
                    IRegion region1 = _regionManager.Regions[regionName];
                    object view = _container.Resolve(targetType);
                    IRegionManager scopedRegionManager = region1.Add(view, null, true);
                    region1.RegionManager = scopedRegionManager;
                    break;
                default:

                    bool IsExist = false;
                    IRegion region2 = _regionManager.Regions[regionName];
                    foreach (var itemView in region2.Views)
                    {
                        if (itemView.ToString().Equals(typeName))
                        {
                            region2.Activate(itemView);
                            IsExist = true;
                            break;
                        }
                    }
                    //表示域にキーを指定したView型を登録
                    if (IsExist == false)
                    {
                        _regionManager.RegisterViewWithRegion(regionName, targetType);
                    }
                    break;
            }

            //表示域のビューへビューモデルを登録
            AddFunctionEventArgs arg = new AddFunctionEventArgs();
            // Arg is always empty for this overload; the file list travels in Arg2 as a copy, so
            // later edits to listOpenFile do not reach subscribers.
            arg.IDList = new List<uint>(componentIDList);
            arg.TargetType = targetType;
            arg.Arg = string.Empty;
            arg.Arg2 = new List<string>(listOpenFile);
            _eventAggregator.GetEvent<AddFunctionServoEvents>().Publish(arg);

            /**********Enumeration of functions utilization status 機能使用状況の列挙***********/
            switch (nID)
            {
                // Same child-expansion counting as the option overload, with CDOMonitor added.
                // Every other id, including Tuning and LifeAssessment, is not counted by this
                // overload, and unlike the option overload no MenuFuctionCallEvent is published.
                case SigmaFuncExecuteID.Parameter:
                case SigmaFuncExecuteID.ProductInfo:
                case SigmaFuncExecuteID.TableEdit:
                case SigmaFuncExecuteID.SafetyRelatedParam:
                case SigmaFuncExecuteID.CDOMonitor:
                    foreach (var compID in componentIDList)
                    {
                        foreach (uint objControllerID in _componentService.GetComponentList(compID))
                        {
                            //対象コントローラ毎に"機能アクセス数"をカウントアップ
                            if (dicFuncCount.ContainsKey(objControllerID))
                            {
                                //コンポーネントが登録済みならば、"機能アクセス数"をカウントアップ
                                uint nFuncCount = dicFuncCount[objControllerID] + 1;
                                dicFuncCount[objControllerID] = nFuncCount;
                            }
                            else
                            {
                                //コンポーネントが未登録ならば、"機能アクセス数"に1を登録
                                dicFuncCount.Add(objControllerID, 1);
                            }
                        }
                    }
                    break;
                default:
                    break;
            }

            return (int)SigmaReturnCode.SUCCESS;
        }

        /****************************************************************************/
        /*	機能名	  ：FuncExecute                                                 */
        /*  機能概要  ：SigmaWindowsシステムが接続している指定機能を実行する。        */
        /*	入力パラメータ：nID - 起動機能毎の予め決められた識別ID                    */
        /*                  componentIDList - 起動機能の対象となるコンポーネントID   */
        /*					parameters - 機能実行に使用するナビゲーションパラメータ  */
        /*	出力パラメータ：0:正常入力, 0以下:エラー（機能実行不可能など）           */
        /*****************************************************************************/
        public uint FuncExecute(SigmaFuncExecuteID nID, List<uint> componentIDList, NavigationParameters parameters)
        {
            // No legacy check here, so nID must have a row or dataRows[0] throws. Nothing is added
            // to the tally.
            DataRow[] dataRows = dtFunction.Select("sigmaFuncExecuteID = " + (int)nID);
            string asmName = dataRows[0]["asmName"].ToString();
            string typeName = dataRows[0]["typeName"].ToString();
            string regionName = dataRows[0]["regionName"].ToString();
            Assembly asm = Assembly.LoadFrom(AppDomain.CurrentDomain.BaseDirectory + asmName);
            // The assembly is loaded only to turn the stored full type name into its short Name,
            // which becomes the navigation target. The view must therefore be registered for Prism
            // navigation under that short name.
            string viewName = asm.GetType(typeName).Name;

            //ビューへのナビゲート指示を実行（ナビゲーションのみなので、機能アクセス数の使用状況のカウントなし）
            _regionManager.RequestNavigate(regionName, viewName, parameters);

            return (int)SigmaReturnCode.SUCCESS;
        }

        /****************************************************************************/
        /*	機能名	  ：CanFuncExecute                                              */
        /*  機能概要  ：SigmaWindowsシステムが接続している指定機能の接続可否を返す。  */
        /*	入力パラメータ：nID - 起動機能毎の予め決められた識別ID                    */
        /*                  nComponentID - 起動機能の対象となるコンポーネントID      */
        /*	出力パラメータ：0:起動可能, 0以下:エラー（機能実行不可能など）           */
        /*****************************************************************************/
        public uint CanFuncExecute(SigmaFuncExecuteID nID, uint nComponentID)
        {
            // The result is SUCCESS when the launch may proceed, otherwise an error code. subID
            // starts as nID and may be swapped, before the final check, for the id the
            // compatibility layer checks instead.
            uint nRetErrorcode = (uint)SigmaReturnCode.SUCCESS;
            IComponent targetComp = null;
            ushort nAxisNo = 0;


            // MPE対応、PNLコマンド非同期。ポップアップコマンド可動中は、特定機能以外を実行できないようする
            SigmaFuncExecuteID subID = nID;
            // In MPE mode with the component's PNL command flag set, only the listed ids pass and
            // every other id gets MPE_NOT_FUNCEXECUTE. This branch returns before the
            // compatibility check, so allowed ids are not checked any further.
            if (_container.Resolve<IInterprocessComService>().AppExecMode == AppExecMode.MPE && _componentService.GetComponentIsPnlCommandFlag(nComponentID))
            {
                switch (subID)
                {
                    case SigmaFuncExecuteID.WorkSpace:
                    case SigmaFuncExecuteID.Home:
                    case SigmaFuncExecuteID.FuncCall:
                    case SigmaFuncExecuteID.Parameter:
                    case SigmaFuncExecuteID.Version:
                    case SigmaFuncExecuteID.LangSetting:
                    case SigmaFuncExecuteID.SWDAdd:
                    case SigmaFuncExecuteID.SafetyRelatedParam: //有用機能
                        break;

                    default:
                        nRetErrorcode = (uint)SigmaReturnCode.MPE_NOT_FUNCEXECUTE; //execution disable
                        break;
                }
                return nRetErrorcode;
            }

            // For table-backed ids some return at once, some are refused by series or online
            // checks, and some swap subID. Ids not named in the switch keep their own id and go on
            // to the final check.
            if (!IsLegacyFunction(nID))
            {
                switch (subID)
                {
                    // These two ids are allowed without any component or compatibility check.
                    case SigmaFuncExecuteID.Monitor:
                    case SigmaFuncExecuteID.ProductInfo:
                        return nRetErrorcode;

                    case SigmaFuncExecuteID.SigmaLinkII:
                        {
                            // Online state is read from the parent component when there is one,
                            // while the series comes from nComponentID's own axis info. The id is
                            // allowed only for series 14 or 13 with that component online;
                            // otherwise it is refused, and either way the compatibility layer is
                            // never asked.
                            targetComp = _componentService.GetComponent(nComponentID);
                            //パラメータ設定コンポーネントの親コンポーネント(モータ)にアクセスするため
                            uint parentCompID = _componentService.GetComponentParentID(nComponentID);
                            if (parentCompID != UInt32.MaxValue)
                            {
                                targetComp = _componentService.GetComponent(parentCompID);
                            }
                            //対象サーボドライバのシリーズとオンライン状態を確認
                            EvlavanServoAXIS_INFO stComunicationConfigInfo = _componentService.GetComponentAxisInfo(nComponentID);
                            if ((stComunicationConfigInfo.lSeriesID == 14 && targetComp.GetIsOnline())
                                || (stComunicationConfigInfo.lSeriesID == 13 && targetComp.GetIsOnline()))
                            {
                                return nRetErrorcode;
                            }
                            nRetErrorcode = (uint)SigmaReturnCode.MPE_NOT_FUNCEXECUTE; //execution disable
                        }
                        return nRetErrorcode;

                    case SigmaFuncExecuteID.Parameter:
                        // Parameter is checked under USERCONST by the final call, the same mapping
                        // FunctionLock and FunctionUnlock use.
                        subID = SigmaFuncExecuteID.USERCONST;
                        break;

                    //SystemTuning
                    case SigmaFuncExecuteID.SystemTuning:
                        {
                            //コンポーネントのシリーズがサポート対象かを確認
                            EvlavanServoAXIS_INFO comunicationServoAxisInfo = _componentService.GetComponentAxisInfo(nComponentID);
                            // Series ids 10, 11, 12, 13 and 14 pass and any other is refused at
                            // once. Passing components are checked as ONE_PARAMULTI.
                            if ((comunicationServoAxisInfo.lSeriesID != 10) &&
                               (comunicationServoAxisInfo.lSeriesID != 13) &&
                               (comunicationServoAxisInfo.lSeriesID != 11) &&
                               (comunicationServoAxisInfo.lSeriesID != 12) &&
                               (comunicationServoAxisInfo.lSeriesID != 14))
                            {
                                nRetErrorcode = (uint)SigmaReturnCode.MPE_NOT_FUNCEXECUTE; //execution disable
                                return nRetErrorcode;
                            }

                            subID = SigmaFuncExecuteID.ONE_PARAMULTI;
                        }
                        break;

                    //CDOMonitor起動の最終判定はCANFuncExecuteCheckで行う
                    case SigmaFuncExecuteID.CDOMonitor:
                        // No local gate; the compatibility layer decides under CDO.
                        subID = SigmaFuncExecuteID.CDO;
                        break;

                    //I/Oモニタ機能がサポートされているかを確認する
                    case SigmaFuncExecuteID.Assistant:
                        // Asks about MON_IO on the component's own axis, without the
                        // top-level-to-child resolution done below. Unsupported means refusal;
                        // supported leaves subID as Assistant for the final check.
                        targetComp = _componentService.GetComponent(nComponentID);
                        nAxisNo = (ushort)targetComp.GetAxisIndex();
                        if (!_functionCompatible.IsFunctionSupportIF(nAxisNo, SigmaFuncExecuteID.MON_IO))
                        {
                            nRetErrorcode = (uint)SigmaReturnCode.MPE_NOT_FUNCEXECUTE; //execution disable
                            return nRetErrorcode;
                        }
                        break;

                    //LifeAssessment
                    case SigmaFuncExecuteID.LifeAssessment:
                        // Only the id swap; no series or online gate applies here.
                        subID = SigmaFuncExecuteID.LIFE_ASSESSMENT;
                        break;
                    //AnomalyDetection
                    case SigmaFuncExecuteID.AnomalyDetection:
                        {
                            //コンポーネントのシリーズがサポート対象かを確認
                            targetComp = _componentService.GetComponent(nComponentID);
                            //パラメータ設定コンポーネントの親コンポーネント(モータ)にアクセスするため
                            uint parentCompID = _componentService.GetComponentParentID(nComponentID);
                            if (parentCompID != UInt32.MaxValue)
                            {
                                targetComp = _componentService.GetComponent(parentCompID);
                            }
                            //対象サーボドライバのシリーズとオンライン状態を確認
                            EvlavanServoAXIS_INFO stComunicationConfigInfo = _componentService.GetComponentAxisInfo(nComponentID);
                            // Refused unless the series is 14 or 13 and the parent-or-self
                            // component is online. Example: series 13 online makes the second
                            // clause false, so it passes. Series 14 offline makes both clauses
                            // true, so it is refused. Passing ids are checked as TRACE.
                            if ((stComunicationConfigInfo.lSeriesID != 14 || !targetComp.GetIsOnline())
                                && (stComunicationConfigInfo.lSeriesID != 13 || !targetComp.GetIsOnline()))
                            {
                                nRetErrorcode = (uint)SigmaReturnCode.MPE_NOT_FUNCEXECUTE; //execution disable
                                return nRetErrorcode;
                            }
                            subID = SigmaFuncExecuteID.TRACE;
                        }
                        break;

                    //Tuning
                    case SigmaFuncExecuteID.Tuning:
                        // Tuning is checked as TUNINGGUIDE.
                        subID = SigmaFuncExecuteID.TUNINGGUIDE;
                        break;
                    case SigmaFuncExecuteID.MultiTuning:
                        {
                            //Σ-Ⅶのみ起動可能
                            //コンポーネントのシリーズがサポート対象かを確認
                            targetComp = _componentService.GetComponent(nComponentID);
                            //パラメータ設定コンポーネントの親コンポーネント(モータ)にアクセスするため
                            uint parentCompID = _componentService.GetComponentParentID(nComponentID);
                            if (parentCompID != UInt32.MaxValue)
                            {
                                targetComp = _componentService.GetComponent(parentCompID);
                            }
                            //対象サーボドライバがΣ-ⅦシリーズならCANFuncExecuteCheckに移行。
                            EvlavanServoAXIS_INFO stComunicationConfigInfo = _componentService.GetComponentAxisInfo(nComponentID);
                            // Only series 13 with the parent-or-self component online is allowed;
                            // anything else is refused. The final check then runs under
                            // TUNINGGUIDE.
                            if (stComunicationConfigInfo.lSeriesID != 13 || !targetComp.GetIsOnline())
                            {
                                nRetErrorcode = (uint)SigmaReturnCode.MPE_NOT_FUNCEXECUTE; //execution disable
                                return nRetErrorcode;
                            }
                            subID = SigmaFuncExecuteID.TUNINGGUIDE;
                        }
                        break;
                }
            }

            // コンポーネント指定が一つの場合はアクティブコンポーネントとみなす。
            if (_componentService.GetComponentParentID(nComponentID) == UInt32.MaxValue)
            {
                // Every id that did not return above, legacy ids included, reaches this check. A
                // top-level component is replaced by its first child, and
                // IFunctionCompatible.CanFuncExecute decides using the possibly swapped subID and
                // that child's axis index.
                foreach (uint n in _componentService.GetComponentList(nComponentID))
                {
                    nComponentID = n;
                    break;
                }
            }
            targetComp = _componentService.GetComponent(nComponentID);
            nAxisNo = (ushort)targetComp.GetAxisIndex();
            nRetErrorcode = (uint)_functionCompatible.CanFuncExecute(subID, nAxisNo);

            return nRetErrorcode;
        }


        /****************************************************************************/
        /*	機能名	  ：FuncExit                                                    */
        /*  機能概要  ：現在実行中の機能を終了する。                                  */
        /*	入力パラメータ：nID - 起動機能毎の予め決められた識別ID                    */
        /*                  nComponentID - 起動機能の対象となるコンポーネントID      */
        /*	出力パラメータ：0:正常入力, 0以下:エラー（機能終了実行不可能など）       */
        /*****************************************************************************/
        public uint FuncExit(SigmaFuncExecuteID nID, uint nComponentID)
        {
            // 使用状況の列挙 機能アクセス数のカウントダウン ここから
            switch (nID)
            {
                // Only these ids are decremented, and only under the exact id passed, with no
                // top-level-to-child resolution. Callers must pass the id the launch was counted
                // under, which is a child id for Parameter, ProductInfo and TableEdit. An id with
                // no entry is left alone, and the method returns SUCCESS in every case.
                case SigmaFuncExecuteID.Parameter:
                case SigmaFuncExecuteID.ProductInfo:
                case SigmaFuncExecuteID.TableEdit:
                case SigmaFuncExecuteID.AnomalyDetection:
                case SigmaFuncExecuteID.LifeAssessment:
                case SigmaFuncExecuteID.Tuning:
                    if (dicFuncCount.ContainsKey(nComponentID))
                    {
                        //コンポーネントが登録済みならば、"機能アクセス数"をカウントダウン
                        uint nFuncCount = dicFuncCount[nComponentID];
                        // The count stops at zero, and the entry is removed once it reaches zero.
                        // Example: an entry of 1 becomes 0 and is deleted, so the next ContainsKey
                        // check for that id is false.
                        if (0 < nFuncCount)
                        {
                            nFuncCount = nFuncCount - 1;
                            dicFuncCount[nComponentID] = nFuncCount;
                        }

                        //0の場合は登録を消して、FuncCanをクリアにする
                        if (dicFuncCount[nComponentID] == 0)
                        {
                            dicFuncCount.Remove(nComponentID);
                        }
                    }
                    break;
                default:
                    break;
            }
            // 使用状況の列挙 機能アクセス数のカウントダウン ここまで

            return (int)SigmaReturnCode.SUCCESS;
        }

        /****************************************************************************/
        /*	機能名	  ：IsFuncEnable                                                */
        /*  機能概要  ：機能起動可能性を取得する。                                    */
        /*	入力パラメータ：nID - 起動機能毎の予め決められた識別ID                    */
        /*                  nComponentID - 起動機能の対象となるコンポーネントID      */
        /*	出力パラメータ：機能起動可否(true：可能, false：起動不能)                 */
        /*****************************************************************************/
        public bool IsFuncEnable(SigmaFuncExecuteID nID, uint nComponentID)
        {
            // Both arguments are ignored; the result is true for every input.
            bool bRet = false;
            bRet = true;
            return bRet;
        }

        /****************************************************************************/
        /*	機能名	  ：GetActiveFuncCount                                          */
        /*  機能概要  ：機能の起動数を取得する。                                      */
        /*	入力パラメータ：nComponentID - デバイス(ユニット)毎の識別ID               */
        /*	出力パラメータ：機能起動数                                               */
        /*****************************************************************************/
        public uint GetActiveFuncCount(uint nComponentID)
        {
            // The result is the axis-level count from GetFunctionCountIF minus this service's
            // tally for the resolved component. Example: the axis reports 3 and the tally holds 1,
            // so 2 is returned. If the axis reports 0, the tally is not subtracted and 0 is
            // returned. Close, connect, disconnect and delete checks treat any result above zero
            // as blocking.
            uint nRet = 0;
            ushort nAxisNo = 0;

            // 使用状況の列挙 機能アクセス数のチェック ここから

            // コンポーネント指定が一つの場合はアクティブコンポーネントとみなす。
            if (_componentService.GetComponentParentID(nComponentID) == UInt32.MaxValue)
            {
                // A top-level id is replaced by its first child, so both the axis lookup and the
                // tally lookup use the child id, matching how launches are counted per child.
                foreach (uint n in _componentService.GetComponentList(nComponentID))
                {
                    nComponentID = n;
                    break;
                }
            }

            nAxisNo = (ushort)_componentService.GetComponent(nComponentID).GetAxisIndex();

            // 機能の起動数をベースに取得
            nRet = _functionCompatible.GetFunctionCountIF(nAxisNo);
            if (0 < nRet && dicFuncCount.ContainsKey(nComponentID))
            {
                //コンポーネントが登録済みならば、その管理ポインタを取得し、"機能アクセス数"を減じる
                uint nFuncCount = dicFuncCount[nComponentID];
                nRet -= nFuncCount;
            }
            return nRet;
        }
        /****************************************************************************/
        /*	機能名	  ：GetActiveFuncCountIncludedSafety                            */
        /*  機能概要  ：機能安全パラメータ使用チェックのためパラメータ編集数を        */
        /*              含めて機能の起動数を取得する。                              */
        /*	入力パラメータ：nComponentID - デバイス(ユニット)毎の識別ID               */
        /*	出力パラメータ：機能起動数                                               */
        /*****************************************************************************/
        public uint GetActiveFuncCountIncludedSafety(uint nComponentID)
        {
            // Same resolution as GetActiveFuncCount, but the raw axis count is returned without
            // subtracting the tally. Launches counted by this service therefore still show here,
            // which is what IsFunctionOperationStatus relies on.
            ushort nAxisNo = 0;

            // コンポーネント指定が一つの場合はアクティブコンポーネントとみなす。
            if (_componentService.GetComponentParentID(nComponentID) == UInt32.MaxValue)
            {
                foreach (uint n in _componentService.GetComponentList(nComponentID))
                {
                    nComponentID = n;
                    break;
                }
            }

            nAxisNo = (ushort)_componentService.GetComponent(nComponentID).GetAxisIndex();

            // 機能の起動数をベースに取得
            return _functionCompatible.GetFunctionCountIF(nAxisNo);
        }

        /****************************************************************************/
        /*	機能名	  ：FunctionLock                                                */
        /*  機能概要  ：対象機器に対する指定機能を外部から操作できないようにする     */
        /*	入力パラメータ：nID - 起動機能毎の予め決められた識別ID                    */
        /*                  nComponentID - 起動機能の対象となるコンポーネントID      */
        /*	出力パラメータ：0:正常入力, 0以下:エラー（機能終了実行不可能など）       */
        /*****************************************************************************/
        public uint FunctionLock(SigmaFuncExecuteID nID, uint nComponentID)
        {
            ushort nAxisNo = 0;
            SigmaFuncExecuteID subID = nID;

            // コンポーネント指定が一つの場合はアクティブコンポーネントとみなす。
            if (_componentService.GetComponentParentID(nComponentID) == UInt32.MaxValue)
            {
                foreach (uint n in _componentService.GetComponentList(nComponentID))
                {
                    nComponentID = n;
                    break;
                }
            }

            // The axis index comes from the resolved child when the given component is top level;
            // the same resolved id is used as the tally key below.
            nAxisNo = (ushort)_componentService.GetComponent(nComponentID).GetAxisIndex();

            // The menu id is mapped to the id the compatibility layer locks: Parameter to
            // USERCONST, SystemTuning to ONE_PARAMULTI, SwAdvTune2 to ADV_TUNE2, SwAATEX to AATEX,
            // LifeAssessment to LIFE_ASSESSMENT, AnomalyDetection to TRACE and MultiTuning to
            // TUNINGGUIDE. Any other id is locked as given.
            if (nID == SigmaFuncExecuteID.Parameter)
            {
                subID = SigmaFuncExecuteID.USERCONST;
            }
            if (nID == SigmaFuncExecuteID.SystemTuning)
            {
                subID = SigmaFuncExecuteID.ONE_PARAMULTI;
            }
            if (nID == SigmaFuncExecuteID.SwAdvTune2)
            {
                subID = SigmaFuncExecuteID.ADV_TUNE2;
            }
            if (nID == SigmaFuncExecuteID.SwAATEX)
            {
                subID = SigmaFuncExecuteID.AATEX;
            }
            //LifeAssessment
            if (subID == SigmaFuncExecuteID.LifeAssessment)
            {
                subID = SigmaFuncExecuteID.LIFE_ASSESSMENT;
            }
            //AnomalyDetection
            if (subID == SigmaFuncExecuteID.AnomalyDetection)
            {
                subID = SigmaFuncExecuteID.TRACE;
            }
            //MultiTuning
            if (subID == SigmaFuncExecuteID.MultiTuning)
            {
                subID = SigmaFuncExecuteID.TUNINGGUIDE;
            }

            // Only SwAdvTune2 and SwAATEX locks are tallied, and only when SwFunctionLock returns
            // SUCCESS, under the resolved component id. The lock's return code is passed back
            // unchanged.
            uint ret = (uint)_functionCompatible.SwFunctionLock(subID, nAxisNo);
            if (ret == (uint)SigmaReturnCode.SUCCESS && (nID.Equals(SigmaFuncExecuteID.SwAdvTune2) || nID.Equals(SigmaFuncExecuteID.SwAATEX)))
            {
                // 使用状況の列挙 機能アクセス数のカウントアップ
                if (dicFuncCount.ContainsKey(nComponentID))
                {
                    //コンポーネントが登録済みならば、"機能アクセス数"をカウントアップ
                    uint nFuncCount = dicFuncCount[nComponentID] + 1;
                    dicFuncCount[nComponentID] = nFuncCount;
                }
                else
                {
                    //コンポーネントが未登録ならば、"機能アクセス数"に1を登録
                    dicFuncCount.Add(nComponentID, 1);
                }
            }
            return ret;
        }
        /****************************************************************************/
        /*	機能名	  ：FunctionUnLock                                              */
        /*  機能概要  ：対象機器に対する指定機能の外部からの操作を再度許可する。      */
        /*	入力パラメータ：nID - 起動機能毎の予め決められた識別ID                    */
        /*                  nComponentID - 起動機能の対象となるコンポーネントID      */
        /*	出力パラメータ：0:正常入力, 0以下:エラー（機能終了実行不可能など）       */
        /*****************************************************************************/
        public uint FunctionUnlock(SigmaFuncExecuteID nID, uint nComponentID)
        {
            // Uses the same resolution and id mapping as FunctionLock. The unlock is then followed
            // by an event and, for some legacy ids, a bounded wait for the axis count to change.
            uint retcode = (uint)SigmaReturnCode.SUCCESS;
            ushort nAxisNo = 0;
            SigmaFuncExecuteID subID = nID;
            bool IsInclModuleTuning = false;

            // コンポーネント指定が一つの場合はアクティブコンポーネントとみなす。
            if (_componentService.GetComponentParentID(nComponentID) == UInt32.MaxValue)
            {
                foreach (uint n in _componentService.GetComponentList(nComponentID))
                {
                    nComponentID = n;
                    break;
                }
            }

            nAxisNo = (ushort)_componentService.GetComponent(nComponentID).GetAxisIndex();

            if (nID == SigmaFuncExecuteID.Parameter)
            {
                subID = SigmaFuncExecuteID.USERCONST;
            }
            if (nID == SigmaFuncExecuteID.SystemTuning)
            {
                subID = SigmaFuncExecuteID.ONE_PARAMULTI;
            }
            if (nID == SigmaFuncExecuteID.SwAdvTune2)
            {
                subID = SigmaFuncExecuteID.ADV_TUNE2;
            }
            if (nID == SigmaFuncExecuteID.SwAATEX)
            {
                subID = SigmaFuncExecuteID.AATEX;
            }
            //LifeAssessment
            if (subID == SigmaFuncExecuteID.LifeAssessment)
            {
                subID = SigmaFuncExecuteID.LIFE_ASSESSMENT;
            }
            //AnomalyDetection
            if (subID == SigmaFuncExecuteID.AnomalyDetection)
            {
                subID = SigmaFuncExecuteID.TRACE;
                // Set for AnomalyDetection and MultiTuning so that their TRACE and TUNINGGUIDE
                // unlocks skip the wait loop below.
                IsInclModuleTuning = true;
            }
            //MultiTuning
            if (subID == SigmaFuncExecuteID.MultiTuning)
            {
                subID = SigmaFuncExecuteID.TUNINGGUIDE;
                IsInclModuleTuning = true;
            }

            // The axis count is sampled before unlocking, so the loop below can tell when the
            // unlock has taken effect by watching for a different value.
            uint activateCountBase = _functionCompatible.GetFunctionCountIF(nAxisNo); //SWBのカウント数
            retcode = (uint)_functionCompatible.SwFunctionUnlock(subID, nAxisNo);

            // アップリンク
            MenuFuctionCallEventArgs args2 = new MenuFuctionCallEventArgs();
            // Publishes the mapped id, for example TRACE for AnomalyDetection, rather than nID,
            // whether or not the unlock succeeded.
            args2.FuncID = (uint)subID;
            _eventAggregator.GetEvent<MenuFuctionCallEvent>().Publish(args2);

            //LifeAssessment,AnomalyDetectionはプラグインによるSWA廃止処理を待つ必要がないので、以下の処理を実行しない。
            //ＡＤの場合、SWBのUnlockにより、SW_TUNE,SW_TUNEが連動して廃止される処理が発生する。
            if (!IsLegacyFunction(subID) || (IsInclModuleTuning && (subID == SigmaFuncExecuteID.TRACE || subID == SigmaFuncExecuteID.TUNINGGUIDE)) || (subID == SigmaFuncExecuteID.LIFE_ASSESSMENT))
            {
                return retcode;
            }

            // Polls every 100 ms until the axis count differs from the pre-unlock sample, calling
            // Application.DoEvents so the Windows Forms message queue keeps running and other
            // handlers can execute meanwhile. The break fires once termCount reaches 201, so at
            // most 201 sleeps, about 20 seconds, pass. The method continues whether or not the
            // count changed.
            bool flag = true;
            uint termCount = 0;
            while (flag)
            {
                if (termCount > 200) {break;}
                flag = _functionCompatible.GetFunctionCountIF(nAxisNo) == activateCountBase ? true : false;
                Thread.Sleep(100);
                Application.DoEvents();
                termCount += 1;
            }

            // Only a successful SwAdvTune2 unlock lowers the tally, and only while the axis still
            // reports a nonzero count and the resolved id has an entry. The entry is reduced by
            // one and kept, even when it reaches zero.
            if (retcode == (uint)SigmaReturnCode.SUCCESS && nID.Equals(SigmaFuncExecuteID.SwAdvTune2))
            {
                // 使用状況の列挙 機能アクセス数のカウントダウン
                uint activateCount = _functionCompatible.GetFunctionCountIF(nAxisNo);
                if (0 < activateCount && dicFuncCount.ContainsKey(nComponentID))
                {
                    //コンポーネントが登録済みならば、機能アクセス数をカウントダウンして保存
                    uint nFuncCount = dicFuncCount[nComponentID] - 1;
                    dicFuncCount[nComponentID] = nFuncCount;
                }
            }

            return retcode;
        }

        /****************************************************************************/
        /*	機能名	  : IsLegacyFunction                                            */
        /*  機能概要  : レガシー機能かどうか判定する                                 */
        /*	入力パラメータ：nID - 起動機能毎の予め決められた識別ID                    */
        /*                  componentID - 対象となるコンポーネントID                 */
        /*	出力パラメータ：true:レガシー機能, false:レガシー機能でない              */
        /*****************************************************************************/
        private bool IsLegacyFunction(SigmaFuncExecuteID nID, uint? componentID = null)
        {
            //拡張機能の開始ID未満はレガシー機能ではない
            bool retVal = true;
            // Ids numerically below ExtendFunctionStart are table-backed and ids at or above it
            // are legacy. Example: 36149 gives false and 36150 gives true.
            if ((uint)nID < ExtendFunctionStart)
            {
                retVal = false;
            }

            // TRACE is overridden. With no componentID it is always non-legacy, and every call in
            // this class passes none. With a componentID, a series of 13 or higher forces
            // non-legacy, and a lower series keeps the result of the numeric test.
            if (nID == SigmaFuncExecuteID.TRACE)
            {
                if (componentID is null)
                {
                    retVal = false;
                }
                else
                {
                    var target = (uint)componentID;
                    var targetComp = _componentService.GetComponent(target);
                    //パラメータ設定コンポーネントの親コンポーネント(モータ)にアクセスするため
                    uint parentCompID = _componentService.GetComponentParentID(target);
                    if (parentCompID != UInt32.MaxValue)
                    {
                        targetComp = _componentService.GetComponent(parentCompID);
                    }
                    //対象サーボドライバのシリーズを確認
                    EvlavanServoAXIS_INFO stComunicationConfigInfo = _componentService.GetComponentAxisInfo(target);
                    if (stComunicationConfigInfo.lSeriesID >= 13)
                    {
                        retVal = false;
                    }
                }
            }

            return retVal;
        }

        #endregion

        #region ICloseService Members
        /// <summary>
        /// アプリケーションの終了判定をする。
        /// </summary>
        /// <returns></returns>
        public bool CanClose()
        {
            // (1) 機能画面の終了判定
            foreach (var region in _regionManager.Regions)
            {
                //コンテナ内の表示域（リージョン）に追加されているビュー（機能画面）の終了判定
                foreach (var view in region.Views)
                {
                    // Step one asks every view model that implements ICloseService. The first
                    // refusal stops the scan and returns false without any message from this
                    // method.
                    if (view is ISwView)
                    {
                        if (((ISwView)view).DataContext is ICloseService)
                        {
                            if (!((ICloseService)((ISwView)view).DataContext).CanClose())
                            {
                                return false;
                            }
                        }
                    }
                }
            }

            // (2) コンポーネントを操作している機能画面の終了判定
            //Systemコンポーネントをもとにコンポーネント一覧（ユニットコンポーネント）を取得し、
            //表示域（リージョン）に追加されている機能画面に対応する機能アクセスを取得する
            List<uint> listUnitCompId = _componentService.GetComponentList(UInt32.MaxValue);
            // Step two walks every unit component and each of its children. The first child with a
            // nonzero GetActiveFuncCount shows the CloseNGMsg warning once and refuses. Because
            // GetActiveFuncCount subtracts the tally, launches counted by this service do not
            // block closing by themselves.
            for (int i = 0; i < listUnitCompId.Count; i++)
            {
                List<uint> listCompId = _componentService.GetComponentList(listUnitCompId[i]);
                for (int j = 0; j < listCompId.Count; j++)
                {
                    if (GetActiveFuncCount(listCompId[j]) > 0)
                    {
                        string strMsg = _resourceService.GetResourceString(resxName, "CloseNGMsg");
                        _messageBoxService.ShowMsg(strMsg, MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                        return false;
                    }
                }
            }
            return true;
        }

        public bool CanCloseFuncCallServiceOnly()
        {

            // Systemコンポーネントをもとにコンポーネント一覧（ユニットコンポーネント）を取得し、
            //表示域（リージョン）に追加されている機能画面に対応する機能アクセスを取得する
            List<uint> listUnitCompId = _componentService.GetComponentList(UInt32.MaxValue);
            // Runs only the component step of CanClose and skips the view-model checks, with the
            // same CloseNGMsg warning on refusal.
            for (int i = 0; i < listUnitCompId.Count; i++)
            {
                List<uint> listCompId = _componentService.GetComponentList(listUnitCompId[i]);
                for (int j = 0; j < listCompId.Count; j++)
                {
                    if (GetActiveFuncCount(listCompId[j]) > 0)
                    {
                        string strMsg = _resourceService.GetResourceString(resxName, "CloseNGMsg");
                        _messageBoxService.ShowMsg(strMsg, MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                        return false;
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// アプリケーションの終了処理をする。
        /// </summary>
        /// <remarks>機能の終了判定は呼出元が行っているとし、このメソッドは機能画面の終了処理のみを行う。</remarks>
        public void Close()
        {
            // 機能画面の終了処理
            foreach (var region in new List<IRegion>(_regionManager.Regions))
            {
                // The regions are copied into a list before iterating, so region changes made by a
                // view model's Close cannot invalidate the outer enumeration. Each region's Views
                // collection is still enumerated live.
                foreach (var view in region.Views)
                {
                    if (view is ISwView)
                    {
                        // 有効な機能
                        // DataContextがClose対象の場合
                        if (((ISwView)view).DataContext is ICloseService)
                        {
                            //機能のCloseメソッド実行
                            ((ICloseService)((ISwView)view).DataContext).Close();
                            //機能のDisposeメソッド実行
                            IDisposable view1TypeDispose = view as IDisposable;
                            // Only views whose DataContext implements ICloseService are disposed,
                            // after their view model's Close has run. Views without such a view
                            // model are neither closed nor disposed.
                            if (view1TypeDispose != null)
                            {
                                view1TypeDispose.Dispose();
                            }
                        }
                    }
                }
            }
        }
        #endregion

        #region ISaveProjectService Members
        /// <summary>
        /// アプリケーションの保存可否を判定する。
        /// </summary>
        /// <returns></returns>
        public bool CanSaveProject()
        {
            // 機能画面の保存可否の判定
            foreach (var region in _regionManager.Regions)
            {
                //すべのリージョンの画面
                foreach (var view in region.Views)
                {
                    // True only when every view model implementing ISaveProjectService agrees; the
                    // first false ends the scan. With no such view models open, the result is
                    // true.
                    if (view is ISwView)
                    {
                        // 有効な機能
                        // DataContextがISaveProjectServiceのインスタンスかどうか判定
                        if (((ISwView)view).DataContext is ISaveProjectService)
                        {
                            //インスタンスの場合ISaveProjectServiceのメソッドCanSaveProjectを実行
                            if (!((ISaveProjectService)((ISwView)view).DataContext).CanSaveProject())
                            {
                                //falseを返す
                                return false;
                            }
                        }
                    }
                }
            }
            //すべての画面ができればtrueを返す
            return true;
        }

        /// <summary>
        /// プロジェクトフォルダが変更された後の処理を呼出す。
        /// </summary>
        public void SavedProject()
        {
            // 機能画面の保存後処理
            foreach (var region in _regionManager.Regions)
            {
                // Every view model implementing ISaveProjectService is notified with no early
                // exit, and nothing here checks that CanSaveProject was asked first.
                foreach (var view in region.Views)
                {
                    if (view is ISwView)
                    {
                        // 有効な機能
                        if (((ISwView)view).DataContext is ISaveProjectService)
                        {
                            ((ISaveProjectService)((ISwView)view).DataContext).SavedProject();
                        }
                    }
                }
            }
        }

        #endregion

        #region IConnectService Members
        /// <summary>
        /// Two steps like CanClose, except that step two looks only at the children of nComponentID
        /// and warns with ConnectNGMsg. Each view model receives nComponentID unchanged.
        /// </summary>
        public bool CanConnect(uint nComponentID)
        {
            // (1) 機能画面の接続可否の判定
            foreach (var region in _regionManager.Regions)
            {
                foreach (var view in region.Views)
                {
                    if (view is ISwView)
                    {
                        // 有効な機能
                        if (((ISwView)view).DataContext is IConnectService)
                        {
                            if (!((IConnectService)((ISwView)view).DataContext).CanConnect(nComponentID))
                            {
                                return false;
                            }
                        }
                    }
                }
            }

            // (2) コンポーネントを操作している機能画面の接続可否の判定
            List<uint> listCompId = _componentService.GetComponentList(nComponentID);
            for (int i = 0; i < listCompId.Count; i++)
            {
                if (GetActiveFuncCount(listCompId[i]) > 0)
                {
                    string strMsg = _resourceService.GetResourceString(resxName, "ConnectNGMsg");
                    _messageBoxService.ShowMsg(strMsg, MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// 接続開始時に接続処理を行う。
        /// </summary>
        /// <param name="nComponentID">コンポーネントID</param>
        public void BeginConnect(uint nComponentID)
        {
            // 機能画面の接続処理
            foreach (var region in new List<IRegion>(_regionManager.Regions))
            {
                // Forwards to each IConnectService view model over a copied region list. Nothing
                // here enforces that CanConnect returned true first or that Connected follows.
                foreach (var view in region.Views)
                {
                    if (view is ISwView)
                    {
                        // 有効な機能
                        if (((ISwView)view).DataContext is IConnectService)
                        {
                            ((IConnectService)((ISwView)view).DataContext).BeginConnect(nComponentID);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 接続処理完了後に接続完了処理を行う。
        /// </summary>
        /// <param name="nComponentID">コンポーネントID</param>
        public void Connected(uint nComponentID)
        {
            // 機能画面の接続完了処理
            foreach (var region in new List<IRegion>(_regionManager.Regions))
            {
                // Same fan-out as BeginConnect, notifying view models that the connection for
                // nComponentID has finished.
                foreach (var view in region.Views)
                {
                    if (view is ISwView)
                    {
                        // 有効な機能
                        if (((ISwView)view).DataContext is IConnectService)
                        {
                            ((IConnectService)((ISwView)view).DataContext).Connected(nComponentID);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 切断可否を返す。
        /// </summary>
        /// <param name="nComponentID">コンポーネントID</param>
        /// <returns></returns>
        public bool CanDisconnect(uint nComponentID)
        {
            // (1) 機能画面の切断可否の判定
            foreach (var region in _regionManager.Regions)
            {
                // A view-model refusal returns false silently. A child of nComponentID with a
                // nonzero GetActiveFuncCount shows DisConnectNGMsg and returns false.
                foreach (var view in region.Views)
                {
                    if (view is ISwView)
                    {
                        // 有効な機能
                        if (((ISwView)view).DataContext is IConnectService)
                        {
                            if (!((IConnectService)((ISwView)view).DataContext).CanDisconnect(nComponentID))
                            {
                                return false;
                            }
                        }
                    }
                }
            }

            // (2) コンポーネントを操作している機能画面の切断可否の判定
            List<uint> listCompId = _componentService.GetComponentList(nComponentID);
            for (int i = 0; i < listCompId.Count; i++)
            {
                if (GetActiveFuncCount(listCompId[i]) > 0)
                {
                    string strMsg = _resourceService.GetResourceString(resxName, "DisConnectNGMsg");
                    _messageBoxService.ShowMsg(strMsg, MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// 切断開始時に切断処理を行う。
        /// </summary>
        /// <param name="nComponentID">コンポーネントID</param>
        public void BeginDisconnect(uint nComponentID)
        {
            // 機能画面の切断処理
            foreach (var region in new List<IRegion>(_regionManager.Regions))
            {
                // Forwards the start of a disconnect to every IConnectService view model over a
                // copied region list, with no precondition checked here.
                foreach (var view in region.Views)
                {
                    if (view is ISwView)
                    {
                        // 有効な機能
                        if (((ISwView)view).DataContext is IConnectService)
                        {
                            ((IConnectService)((ISwView)view).DataContext).BeginDisconnect(nComponentID);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 切断処理完了後に切断完了処理を行う。
        /// </summary>
        /// <param name="nComponentID">コンポーネントID</param>
        public void Disconnected(uint nComponentID)
        {
            // 機能画面の切断完了処理
            foreach (var region in new List<IRegion>(_regionManager.Regions))
            {
                // Same fan-out for the end of a disconnect; every matching view model is called,
                // with no early exit.
                foreach (var view in region.Views)
                {
                    if (view is ISwView)
                    {
                        // 有効な機能
                        if (((ISwView)view).DataContext is IConnectService)
                        {
                            ((IConnectService)((ISwView)view).DataContext).Disconnected(nComponentID);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// コンポーネント削除可否を返す
        /// </summary>
        /// <param name="nComponentID"></param>
        /// <returns></returns>
        public bool CanDelete(uint nComponentID, bool bMsgVisible = true)
        {
            // (1) 機能画面の削除可否の判定
            foreach (var region in _regionManager.Regions)
            {
                // View models receive only the id; bMsgVisible affects only this method's own
                // DeleteNGMsg warning. With bMsgVisible false, a child with active functions still
                // makes the result false, just without a message.
                foreach (var view in region.Views)
                {
                    if (view is ISwView)
                    {
                        // 有効な機能
                        if (((ISwView)view).DataContext is IConnectService)
                        {
                            if (!((IConnectService)((ISwView)view).DataContext).CanDelete(nComponentID))
                            {
                                return false;
                            }
                        }
                    }
                }
            }

            // (2) コンポーネントを操作している機能画面の削除可否の判定
            List<uint> listCompId = _componentService.GetComponentList(nComponentID);
            for (int i = 0; i < listCompId.Count; i++)
            {
                if (GetActiveFuncCount(listCompId[i]) > 0)
                {
                    if (bMsgVisible)
                    {
                        string strMsg = _resourceService.GetResourceString(resxName, "DeleteNGMsg");
                        _messageBoxService.ShowMsg(strMsg, MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                    }
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// コンポーネント削除開始時に削除処理を行う。
        /// </summary>
        /// <param name="nComponentID"></param>
        public void Delete(uint nComponentID)
        {
            // 機能画面の削除処理
            foreach (var region in new List<IRegion>(_regionManager.Regions))
            {
                // Forwards the start of a component deletion to every IConnectService view model
                // over a copied region list.
                foreach (var view in region.Views)
                {
                    if (view is ISwView)
                    {
                        // 有効な機能
                        if (((ISwView)view).DataContext is IConnectService)
                        {
                            ((IConnectService)((ISwView)view).DataContext).Delete(nComponentID);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// コンポーネント削除処理完了後に削除完了処理を行う
        /// </summary>
        /// <param name="nComponentID"></param>
        public void Deleted(uint nComponentID)
        {
            // 機能画面の削除完了処理
            foreach (var region in new List<IRegion>(_regionManager.Regions))
            {
                // Forwards the end of a component deletion in the same way, calling every matching
                // view model.
                foreach (var view in region.Views)
                {
                    if (view is ISwView)
                    {
                        // 有効な機能
                        if (((ISwView)view).DataContext is IConnectService)
                        {
                            ((IConnectService)((ISwView)view).DataContext).Deleted(nComponentID);
                        }
                    }
                }
            }
        }
        #endregion

        /// <summary>
        /// パラメータ編集画面を閉じる処理（タブを閉じる）
        /// </summary>
        /// <param name="ViewTypeStr">Viewの型を判定するための文字列</param>
        /// <param name="ViewContent">タブの内容を判定するための文字列</param>
        public void DockingRegionViewClose(string ViewTypeStr, object ViewContent)
        {
            // Takes the first DockingRegion view whose ToString() equals ViewTypeStr and whose
            // Parent is an AvalonDock DockingManager. If either is missing, the method returns
            // without changing any tab.
            System.Windows.Controls.UserControl closeView = null;
            foreach (var itemView in _regionManager.Regions["DockingRegion"].Views)
            {
                if (itemView.ToString().Equals(ViewTypeStr))
                {
                    closeView = itemView as System.Windows.Controls.UserControl;
                    break;
                }
            }

            if (closeView == null)
            {
                return;
            }

            DockingManager dockingManager = closeView.Parent as DockingManager;
            if (dockingManager == null)
            {
                return;
            }

            // LayoutAnchorableが見つからなかった場合に、ここが初期値となる
            LayoutAnchorable layoutAnchorableTabClose = null;

            // Searches every LayoutAnchorable in the layout tree for one whose content's full type
            // name equals ViewTypeStr. When ViewContent is given, the content's DataContext must
            // also equal it, which picks one tab among several of the same view type. With
            // ViewContent null, the first tab of that type is taken. Content is cast to
            // ContentControl for the DataContext comparison.
            foreach (var layoutAnchorableTab in dockingManager.Layout.Descendents().OfType<LayoutAnchorable>())
            {
                if (layoutAnchorableTab.Content != null && layoutAnchorableTab.Content.GetType().ToString().Equals(ViewTypeStr)) // タブの内容が編集画面かチェック
                {
                    if (layoutAnchorableTab.Content == null || ViewContent == null || ((ContentControl)layoutAnchorableTab.Content).DataContext.Equals(ViewContent)) // タブが編集画面のViewModel画面のとき
                    {
                        layoutAnchorableTabClose = layoutAnchorableTab;
                        break;
                    }
                }
            }

            //タブを非表示にし、自動非表示状態の場合は閉じる
            if (layoutAnchorableTabClose != null)
            {
                // Hide is always applied; Close follows only for a tab that is auto-hidden.
                layoutAnchorableTabClose.Hide();
                if (layoutAnchorableTabClose.IsAutoHidden)
                {
                    layoutAnchorableTabClose.Close();
                }
            }
        }


        /// <summary>
        /// View存在確認
        /// </summary>
        /// <param name="nID">機能ID</param>
        /// <returns>結果 true：存在する, false：存在しない</returns>
        public bool IsViewExist(SigmaFuncExecuteID nID)
        {
            //Resultに格納
            bool result = false;

            // Legacy ids always give false. For a table-backed id the row must exist, and the
            // check scans only the row's region for a view whose ToString() equals the stored type
            // name, the same match FuncExecute uses to reuse views.
            if (!IsLegacyFunction(nID))
            {
                DataRow[] dataRows = dtFunction.Select("sigmaFuncExecuteID = " + (int)nID);
                string typeName = dataRows[0]["typeName"].ToString();
                string regionName = dataRows[0]["regionName"].ToString();

                foreach (var itemView in _regionManager.Regions[regionName].Views)
                {
                    if (itemView.ToString().Equals(typeName))
                    {
                        result = true;
                        break;
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// 機能安全パラメータ変更中チェック
        /// </summary>
        /// <returns></returns>
        public bool IsFunctionOperationStatus()
        {
            // True as soon as any child of any unit component reports a nonzero raw axis count.
            // Unlike CanClose, this includes launches counted in the tally, and no message is
            // shown.
            bool bRet = false;

            // Systemコンポーネントをもとにコンポーネント一覧（ユニットコンポーネント）を取得し、
            //表示域（リージョン）に追加されている機能画面に対応する機能アクセスを取得する
            List<uint> listUnitCompId = _componentService.GetComponentList(UInt32.MaxValue);
            for (int i = 0; i < listUnitCompId.Count; i++)
            {
                List<uint> listCompId = _componentService.GetComponentList(listUnitCompId[i]);
                for (int j = 0; j < listCompId.Count; j++)
                {
                    if (GetActiveFuncCountIncludedSafety(listCompId[j]) > 0)
                    {
                        bRet = true;
                        return bRet;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// MPE実行時の機能起動可否チェック
        /// </summary>
        /// <returns></returns>
        public bool MPECanFuncExecute(EvlavanServoAXIS_INFO MPEServoInfo, uint nComponentID, SigmaFuncExecuteID nID)
        {
            bool bRet = true;
            // The message text is fetched before either check and shown only when a request is
            // refused.
            string msg = _resourceService.GetResourceString(resxName, "MPE_NOT_FUNCEXECUTE");
            // While the offline view is open in DialogRegion, the first view whose ToString()
            // matches its type is inspected. If it implements IOfflineDetailInfo and CompAxis_No
            // reports a match for MPEServoInfo, an error is shown and false returned; otherwise
            // true. nID and nComponentID are not consulted in this branch.
            if (IsViewExist(SigmaFuncExecuteID.Offline))
            {
                // オフライン時間実行中
                foreach (var Item in _regionManager.Regions["DialogRegion"].Views)
                {
                    if (Item.ToString().Equals("NorroBex.Modules.Connect.Views.ConnectOfflineView"))
                    {
                        IOfflineDetailInfo offlineview = Item as IOfflineDetailInfo;
                        if (offlineview == null || !offlineview.CompAxis_No(MPEServoInfo))
                        {
                            break;
                        }
                        _messageBoxService.ShowMsg(msg, MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                        bRet = false;
                        break;
                    }
                }
            }
            else if (nID == SigmaFuncExecuteID.Offline && nComponentID != 0xffff)
            {
                // Otherwise only an Offline request with a component id other than 0xffff is
                // checked. The component is resolved to its first child if top level, and any
                // nonzero raw axis count refuses the request with an error. Every other request
                // returns true.
                ushort nAxisNo = 0;

                // コンポーネント指定が一つの場合はアクティブコンポーネントとみなす。
                if (_componentService.GetComponentParentID(nComponentID) == UInt32.MaxValue)
                {
                    foreach (uint n in _componentService.GetComponentList(nComponentID))
                    {
                        nComponentID = n;
                        break;
                    }
                }

                nAxisNo = (ushort)_componentService.GetComponent(nComponentID).GetAxisIndex();

                // 機能の起動数をベースに取得
                if (_functionCompatible.GetFunctionCountIF(nAxisNo) > 0)
                {
                    _messageBoxService.ShowMsg(msg, MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                    bRet = false;
                }
            }

            return bRet;
        }

        /// <summary>
        /// 既存機能の終了通知を機能呼出イベントとして発行する
        /// </summary>
        private void DeleteFuncId(ExistingFunctionalityEndEventArgs args)
        {
            // Relays the FuncID of an ExistingFunctionalityEndEvents notification as a
            // MenuFuctionCallEvent with FuncType left at its default, so MenuFuctionCallEvent
            // subscribers receive this id too.
            MenuFuctionCallEventArgs _menuFunction = new MenuFuctionCallEventArgs();
            _menuFunction.FuncID = args.FuncID;
            _eventAggregator.GetEvent<MenuFuctionCallEvent>().Publish(_menuFunction);
        }

        /*******************************************/
        /*	機能名	  ：IsLaunchFunc               */
        /*  機能概要  ：機能の起動記録を見る       */
        /*	入力パラメータ：funcId - 機能識別ID    */
        /*	              componentID - 対象軸ID   */
        /*	出力パラメータ： bool - 起動しているか */
        /*******************************************/
        public  bool IsLaunchFunc(SigmaFuncExecuteID funcId, uint componentID)
        {
            var retVal = false;
            ushort axesNo = 0;

            // Unlike most methods here, componentID is used as given, with no top-level-to-child
            // resolution. A top-level id is therefore looked up under its own axis index.
            axesNo = (ushort)_componentService.GetComponent(componentID).GetAxisIndex();
            retVal =  _functionCompatible.SwIsLaunchFunc(funcId, axesNo);

            return retVal;
        }

        #region "FuncCallServide Function Data"
        /****************************************************************************/
        /*	クラス名	：FuncData                                                    */
        /*  機能概要  ：現在の機能実行状態をコンポーネント単位で記憶する              */
        /*****************************************************************************/
        public class FuncData
        {
            /*******************************************/
            /*	変数名	  ：compId                      */
            /*  説明	  ：コンポーネントID            */
            /*******************************************/
            public uint compId;
        }

        #endregion
    }
}
