/*
 * Drives a function dialog: the constructor subscribes to AddFunctionServoEvents, and when an
 * event aimed at FunctionView arrives, AddServo builds a servo view and merges the servo's dynamic
 * menu entries into the shared FuncDataManege singleton. It then builds one FunctionModel per
 * display type, fills the type list, and selects a type. Each selection change swaps which of the
 * tile, cause and detail views is visible and refreshes menu enablement. FunctionExecute turns a
 * command parameter into a SigmaFuncExecuteID, works out the target component ids, checks each
 * with the function service, and only then requests the window close and runs the function.
 * Connect, disconnect, delete and close callbacks mostly forward to the servo view model and
 * refresh the menus.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Input;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Mvvm;
using Microsoft.Practices.Unity;
using C1.WPF.TileView;
using NorroBex.Modules.Function.Models;
using NorroBex.Modules.Function.Views;
using NorroBex.Infrastructure;
using NorroBex.Infrastructure.Interfaces;
using NorroBex.Infrastructure.Events;
using NorroBex.Modules.Function.Interfaces;
using Microsoft.Practices.Prism.PubSubEvents;
using NorroBex.Functions.Jaltavia;
using System.Windows.Controls;

namespace NorroBex.Modules.Function.ViewModels
{
    /// <summary>
    /// ファンクションダイアログViewのViewModel
    /// </summary>
    class FunctionViewModel : BindableBase, IFunctionViewModel, IDisposable, IConnectService, ICloseService, IKeyDownService
    {
        #region constructor
        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="container">unityContainer</param>
        public FunctionViewModel(IUnityContainer container)
        {
            // Kept after construction because AddServo resolves a new servo view from it and
            // SetFuncModelList passes it to every FunctionModel it creates.
            _container = container;

            // All services are resolved once here and held in readonly fields for the life of this
            // view model.
            _eventAggregator = container.Resolve<IEventAggregator>();
            _funcCallService = container.Resolve<IFunctionService>();
            _errorService = container.Resolve<IErrorService>();
            _componentService = container.Resolve<IComponentService>();
            _resourceService = container.Resolve<IResourceService>();
            _appInfoService = container.Resolve<IApplicationInfoService>();
            _launchService = container.Resolve<ILaunchService>();

            _functionServo = container.Resolve<IFunctionServo>();
            _AsmxComponentService = container.Resolve<IAsmxComponentService>();

            // Passing true makes the aggregator hold a strong reference to AddServo, so this
            // instance keeps receiving servo-add events without anything else keeping the delegate
            // alive.
            _eventAggregator.GetEvent<Infrastructure.Events.ApplicationEvents.AddFunctionServoEvents>().Subscribe(AddServo, true);
        }
        #endregion

        #region CloseWindow
        /// <summary>
        /// ウィンドウを閉じるかどうか
        /// </summary>
        public bool CloseWindow
        {
            get
            {
                return _closeWindow;
            }
            set
            {
                // Initialize sets this to false, while Close and FunctionExecute set it to true;
                // SetProperty raises PropertyChanged only when the value actually changes.
                SetProperty(ref _closeWindow, value);
            }
        }
        /// <summary>
        /// ウィンドウを閉じるかどうか(変更通知プロパティ)
        /// </summary>
        private bool _closeWindow;
        #endregion

        #region ServoItems
        /// <summary>
        /// サーボ表示ＡＸＩＳの一覧
        /// </summary>
        public IFunctionServoView ServoItems
        {
            get
            {
                return _servoItems;
            }
            set
            {
                // Replaced on every accepted AddServo call; most methods below treat null as "no
                // servo yet" and return early.
                SetProperty<IFunctionServoView>(ref _servoItems, value);
            }
        }
        /// <summary>
        /// サーボ表示ＡＸＩＳの一覧(変更通知プロパティ)
        /// </summary>
        private IFunctionServoView _servoItems;
        #endregion

        #region DispType
        /// <summary>
        /// 表示種別リスト
        /// </summary>
        public List<string> DispType
        {
            get
            {
                return _dispType;
            }
            set
            {
                // SetDispTypeItems assigns this only while it is still null, so the list is built
                // once from the first set of models.
                SetProperty(ref _dispType, value);
            }
        }
        /// <summary>
        /// 表示種別リスト(変更通知プロパティ)
        /// </summary>
        private List<string> _dispType;

        /// <summary>
        /// 選択されている表示種別
        /// </summary>
        public string SelectedDispType
        {
            get
            {
                return _selectedDispType;
            }
            set
            {
                SetProperty(ref _selectedDispType, value);
                // ChangeDispType runs on every assignment, including the empty string that
                // SetDispTypeItems assigns first, and even when SetProperty found no change.
                ChangeDispType();
            }
        }
        /// <summary>
        /// 選択されている表示種別(変更通知プロパティ)
        /// </summary>
        private string _selectedDispType = "";

        /// <summary>
        /// 変更前の選択されている表示種別
        /// </summary>
        private string OldSelectedDispType = string.Empty;
        #endregion
        
        #region FuncItems
        /// <summary>
        /// クラシックメニューのitems
        /// </summary>
        public List<C1TileViewItem> FuncItems
        {
            get
            {
                return _funcitems;
            }
            set
            {
                // PropertyChanged is raised before the null check, so assigning null still
                // notifies but leaves TileColumns as it was.
                SetProperty(ref _funcitems, value);
                if (FuncItems == null)
                {
                    return;
                }
                if (FuncItems.Count > 0)
                {
                    // Columns are the ceiling of the square root of the item count, giving a
                    // roughly square grid; 9 items give 3 columns and 10 items give sqrt 3.16, so
                    // 4 columns. An empty list leaves TileColumns unchanged.
                    double value1 = Math.Sqrt(FuncItems.Count);
                    TileColumns = (uint)Math.Ceiling(value1);
                }
            }
        }
        /// <summary>
        /// クラシックメニューのitems(変更通知プロパティ)
        /// </summary>
        private List<C1TileViewItem> _funcitems;

        /// <summary>
        /// クラシックメニューの表示列の数
        /// </summary>
        public uint TileColumns
        {
            get
            {
                return _tileColumns;
            }
            set
            {
                SetProperty<uint>(ref _tileColumns, value);
            }
        }
        /// <summary>
        /// クラシックメニューの表示列の数
        /// </summary>
        private uint _tileColumns;
        #endregion

        #region DetailItemView
        /// <summary>
        /// 詳細メニュー
        /// </summary>
        public IFunctionDetailItemView DetailItemView
        {
            get
            {
                return _detailItemView;
            }
            set
            {
                SetProperty<IFunctionDetailItemView>(ref _detailItemView, value);
            }
        }
        /// <summary>
        /// 詳細メニュー
        /// </summary>
        private IFunctionDetailItemView _detailItemView;
        #endregion

        #region CauseItemView
        /// <summary>
        /// 原因メニュー
        /// </summary>
        public IFunctionCauseItemView CauseItemView
        {
            get
            {
                return _causeItemView;
            }
            set
            {
                SetProperty<IFunctionCauseItemView>(ref _causeItemView, value);
            }
        }
        /// <summary>
        /// 原因メニュー
        /// </summary>
        private IFunctionCauseItemView _causeItemView;
        #endregion
     
        #region TileViewVisible
        /// <summary>
        /// タイルビューの表示制御用
        /// </summary>
        public Visibility TileViewVisible
        {
            get
            {
                return _tileViewVisible;
            }
            set
            {
                // The tile and cause fields start at the enum default, Visibility.Visible, while
                // the detail field starts Hidden; ChangeDispType sets all three together once a
                // known type is selected.
                SetProperty<Visibility>(ref _tileViewVisible, value);
            }
        }
        /// <summary>
        /// タイルビューの表示制御用
        /// </summary>
        private Visibility _tileViewVisible;

        /// <summary>
        ///  詳細メニューの表示制御用
        /// </summary>
        public Visibility DetailItemVisible
        {
            get
            {
                return _detailItemVisible;
            }
            set
            {
                SetProperty<Visibility>(ref _detailItemVisible, value);
            }
        }
        /// <summary>
        ///  詳細メニューの表示制御用
        /// </summary>
        private Visibility _detailItemVisible = Visibility.Hidden;

        /// <summary>
        ///  原因メニューの表示制御用
        /// </summary>
        public Visibility CauseItemVisible
        {
            get { return _causeItemVisible; }
            set { SetProperty(ref _causeItemVisible, value); }
        }
        /// <summary>
        ///  原因メニューの表示制御用
        /// </summary>
        private Visibility _causeItemVisible;
        #endregion
        
        #region LoadedCommand
        /// <summary>
        /// Loaded時のコマンド
        /// </summary>
        public ICommand LoadedCommand
        {
            get
            {
                // Created lazily once and cached, so every binding reads the same command
                // instance.
                if (loadedCommand == null)
                {
                    loadedCommand = new DelegateCommand(Loaded);
                }

                return loadedCommand;
            }
        }
        /// <summary>
        /// Loaded時のコマンド用変数
        /// </summary>
        private DelegateCommand loadedCommand;
        #endregion
               
        #region FuncExecuteCommand
        /// <summary>
        /// ファンクション実行コマンド
        /// </summary>
        public ICommand FuncExecuteCommand
        {
            get
            {
                if (_funcExecuteCommand == null)
                {
                    // The command parameter arrives as an object and is passed straight to
                    // FunctionExecute; SetFuncModelList hands this same instance to each
                    // FunctionModel.
                    _funcExecuteCommand = new DelegateCommand<Object>(FunctionExecute);
                }

                return _funcExecuteCommand;
            }
        }
        /// <summary>
        /// ファンクション実行コマンド用変数
        /// </summary>
        private DelegateCommand<Object> _funcExecuteCommand;
        #endregion
        #region CommandMethod

        /// <summary>
        /// Loaded時の処理
        /// </summary>
        private void Loaded()
        {
            //ViewModel初期化
            Initialize();

            // Fills m_loggedIn by reference; ChangeMenuStatusLink passes this value to the models,
            // and it is read only here, on load.
            JaltaviaUserInfoManager.Instance.IsExistLoggedInUser(ref m_loggedIn);
        }

        /// <summary>
        /// 初期化処理
        /// </summary>
        private void Initialize()
        {
            // Clears any close request left over from an earlier run before the dialog is used
            // again.
            CloseWindow = false;

            // Reassigns the same singleton the field initializer already took.
            m_dataManege = FuncDataManege.Instance;

            //辞書XMLファイルのデシリアライズ
            string filepass = _appInfoService.GetDataFolderPath();

            // Loads the dictionary data from the application's data folder into the singleton,
            // which GetDispTypeList and GetMultiControlByMenuId later read.
            m_dataManege.ReadFile(filepass);
        }

        /// <summary>
        /// 表示する種別ごとのファンクションモデルリストを生成
        /// </summary>
        private void SetFuncModelList()
        {
            // Clearing first means that if GetDispTypeList fails below, FuncModelList is left as
            // an empty list, so GetFuncModelIndex then returns -1 and menu updates stop.
            if (FuncModelList != null)
            {
                FuncModelList.Clear();
            }

            List<FuncDataDispType> listdispType = new List<FuncDataDispType>();
            // A false return aborts the rebuild before any model is created.
            if (!FuncDataManege.Instance.GetDispTypeList(ref listdispType))
            {
                return;
            }

            List<FunctionModel> funcModelList = new List<FunctionModel>();

            for (int i = 0; i < listdispType.Count; i++)
            {
                // Each model gets the container, its type id and display name, and the shared
                // execute command, so a click in any type's menu lands in FunctionExecute.
                FunctionModel funcModel = new FunctionModel(_container);
                funcModel.DispTypeId = listdispType[i].dispTypeId;
                funcModel.DispTypeName = listdispType[i].dispTypeName;
                funcModel.FuncExecuteCommand = FuncExecuteCommand;
                // Called last, after the type id, name and command have been assigned.
                funcModel.SetFuncItems();

                funcModelList.Add(funcModel);
            }

            // The finished list replaces the old one in a single assignment.
            FuncModelList = funcModelList;
        }

        /// <summary>
        /// サーボを追加
        /// </summary>
        /// <param name="arg">イベント引数</param>
        private void AddServo(AddFunctionEventArgs arg)
        {
            //サーボを表示するファンクションダイアログにだけ反映する
            if (!arg.TargetType.Equals(typeof(FunctionView)))
            {
                // Events meant for other dialog types are ignored.
                return;
            }

            //AddFunctionEventArgsパラメータからリストを取得する
            List<uint> componentIDList = arg.IDList;

            // An empty id list is ignored; otherwise only the first id is used as the servo
            // component.
            if (componentIDList.Count <= 0)
            {
                return;
            }

            var user = _container.Resolve<IFunctionServoView>();
            // The servo view's DataContext is cast to its view model; the cast throws if the
            // resolved view has a different DataContext type.
            IFunctionServoViewModel model = (IFunctionServoViewModel)((FrameworkElement)user).DataContext;
            // Status changes in the servo view model call back into ChangeMenuStatusLink.
            model.StatusChangeEvent += StatusChangeEvent;
            model.ServoCompornentId = componentIDList[0];
            // ServoItems is assigned before model.Loaded and before SetDispTypeItems, because
            // ChangeDispType and ChangeMenuStatusLink return early while it is null.
            ServoItems = user;
            model.Loaded();
            
            ushort menuNum = 0;
            List<uint> axisList = _componentService.GetComponentList(model.ServoCompornentId);
            // Two-step query: first the count of dynamic menu entries for the first axis under the
            // servo, then an array of exactly that size is filled. When the count is 0, an empty
            // array is still passed to AddSpecificFunction.
            _functionServo.YeGetDynamicMenuNumberIF(axisList[0], ref menuNum);
            EvlavanServoDynamicMenuInfo[] pMenuInfo = new EvlavanServoDynamicMenuInfo[menuNum];
            if (menuNum > 0)
            {
                for (int i = 0; i < menuNum; ++i)
                {
                    pMenuInfo[i] = new EvlavanServoDynamicMenuInfo();
                }

                _functionServo.YeGetDynamicMenuInfoIF(axisList[0], menuNum, ref pMenuInfo);
            }

            // Drive-specific menus are merged into the shared dictionary before the models are
            // rebuilt, so the new models include them.
            m_dataManege.AddSpecificFunction(pMenuInfo);

            //表示する種別ごとのファンクションモデルリストを生成
            SetFuncModelList();

            //種別リストを生成
            SetDispTypeItems();

            //メニュー有効無効を更新
            ChangeMenuStatusLink(false);
        }

        /// <summary>
        /// 種別リストの更新処理
        /// </summary>
        private void SetDispTypeItems()
        {
            // Saves the current selection and clears it. The clear runs ChangeDispType with an
            // empty id, which returns without change. Reassigning the saved name below then counts
            // as a real change and refreshes the view against the rebuilt models.
            OldSelectedDispType = SelectedDispType;
            SelectedDispType = string.Empty;

            //種別リストを追加する
            List<string> lstString = new List<string>();

            // With no models the selection stays empty and DispType is left untouched.
            if (FuncModelList == null || FuncModelList.Count <= 0)
            {
                return;
            }

            // Built only while DispType is null; later rebuilds keep the first list of names even
            // if the models changed.
            if (DispType == null)
            {
                for (int i = 0; i < FuncModelList.Count; i++)
                {
                    lstString.Add(FuncModelList[i].DispTypeName);
                }
                DispType = lstString;
            }

            // The first time through, the first model's type is selected. Later a name that no
            // longer exists gives index -1 and an empty id, so ChangeDispType leaves the view
            // unchanged.
            if (OldSelectedDispType == "")
            {
                SelectedDispType = FuncModelList[0].DispTypeName;
            }
            else
            {
                SelectedDispType = OldSelectedDispType;
            }
        }

        /// <summary>
        /// メニュー有効無効設定
        /// </summary>
        /// <param name="bAllFalse">全項目を無効にするならtrue。そうでないならfalse。</param>
        private void ChangeMenuStatusLink(bool bAllFalse)
        {
            // Nothing to update until a servo view exists.
            if (ServoItems == null)
            {
                return;
            }

            IFunctionServoViewModel servomodel = (IFunctionServoViewModel)((FrameworkElement)ServoItems).DataContext;

            List<uint> axisIdList = null;

            // Fills axisIdList with the servo view model's current axis selection; the bool result
            // is not checked here.
            GetSelectAxisIdList(ref axisIdList);

            servomodel.GetAxisListCount();

            // -1 means no model matches the selected display name.
            int index = GetFuncModelIndex();

            if (index == -1)
            {
                return;
            }

            IComponent component = _componentService.GetComponent(servomodel.ServoCompornentId);
            // Reads whether the servo's axis info carries the Asmx option, and passes that flag to
            // the model along with the online state.
            bool adjAsxmOption = _AsmxComponentService.GetServoAxisOptionIsAsmx(component.GetAxisInfo());

            // Only the model of the currently shown type is updated; other types are refreshed
            // when ChangeDispType selects them. BeginConnect and BeginDisconnect pass true to
            // disable every item.
            FuncModelList[index].ChangeMenuStatusLink(axisIdList, servomodel.IsOnline, bAllFalse, adjAsxmOption, m_loggedIn);
        }

        /// <summary>
        /// ステータス変更時イベント
        /// </summary>
        /// <param name="sender">イベント送信元</param>
        /// <param name="e">イベント引数</param>
        private void StatusChangeEvent(object sender, EventArgs e)
        {
            // Any status change reported by the servo view model re-evaluates the enabled state
            // with bAllFalse false.
            ChangeMenuStatusLink(false);
        }
        #endregion

        #region Methodクラス内アクセス用

        /// <summary>
        /// 表示している種別に対応するファンクションモデルリストのインデックスを返す
        /// </summary>
        public int GetFuncModelIndex()
        {
            // Linear search by display name, returning the first match, so with duplicate names
            // the earliest model wins; -1 when the list is null or nothing matches.
            int index = -1;

            if (FuncModelList == null)
            {
                return index;
            }

            for (int i = 0; i < FuncModelList.Count; i++)
            {
                if (SelectedDispType == FuncModelList[i].DispTypeName)
                {
                    index = i;
                    break;
                }
            }

            return index;
        }

        /// <summary>
        /// 表示している種別に対応するタイプ名を返す
        /// </summary>
        /// <returns>文字列</returns>
        public string GetDispTypeId()
        {
            // Same search as GetFuncModelIndex but returns the model's type id, or an empty string
            // when nothing matches.
            string typeId = "";

            if (FuncModelList == null)
            {
                return typeId;
            }

            for (int i = 0; i < FuncModelList.Count; i++)
            {
                if (SelectedDispType == FuncModelList[i].DispTypeName)
                {
                    typeId = FuncModelList[i].DispTypeId;
                    break;
                }
            }
            return typeId;

        }

        #endregion

        #region Method

        /// <summary>
        /// 選択した表示種別に対応する表示内容に変更する処理
        /// </summary>
        public void ChangeDispType()
        {
            // Both checks must pass before FuncModelList is indexed.
            if (ServoItems == null)
            {
                return;
            }

            if (FuncModelList == null)
            {
                return;
            }

            //選択した表示種別のモデルリストのインデックスを取得
            int index = GetFuncModelIndex();

            // The switch is on the type id, not the display name. Both lookups search for the same
            // name, so whenever a known id is found, index is valid.
            string disptypeid = GetDispTypeId();
            switch (disptypeid)
            {
                case "Classic":
                    // Assigning FuncItems also recomputes TileColumns in its setter.
                    FuncItems = FuncModelList[index].FuncItems;
                    // ItemNameList is a plain field, so no change notification is raised for it.
                    ItemNameList = FuncModelList[index].ItemNameList;
                    TileViewVisible = Visibility.Visible;
                    CauseItemVisible = Visibility.Hidden;
                    DetailItemVisible = Visibility.Hidden;
                    break;
                case "Cause":
                    CauseItemView = FuncModelList[index].CauseItemView;
                    TileViewVisible = Visibility.Hidden;
                    CauseItemVisible = Visibility.Visible;
                    DetailItemVisible = Visibility.Hidden;
                    break;
                case "Detail":
                    DetailItemView = FuncModelList[index].DetailItemView;
                    TileViewVisible = Visibility.Hidden;
                    CauseItemVisible = Visibility.Hidden;
                    DetailItemVisible = Visibility.Visible;
                    break;
                // An unknown or empty id returns before the visibilities or menu status are
                // touched.
                default:
                    return;
            }


            //選択種別メニュー有効無効を更新
            ChangeMenuStatusLink(false);
        }

        /// <summary>
        /// 機能の実行対象となるコンポーネントIDリストを取得する
        /// </summary>
        /// <param name="menuId">メニューID</param>
        /// <param name="axisIdList">コンポーネントIDリスト</param>
        public void GetCompornentIdList(string menuId, ref List<uint> axisIdList)
        {
            // Without a servo, the caller's list is left as passed; FunctionExecute passes null.
            if (ServoItems == null)
            {
                return;
            }

            //複数軸をまとめて制御するメニューならサーボのコンポーネントIDを返す
            if (m_dataManege.GetMultiControlByMenuId(menuId))
            {
                List<uint> servoIdList = new List<uint>();
                IFunctionServoViewModel servomodel = (IFunctionServoViewModel)((FrameworkElement)ServoItems).DataContext;
                servoIdList.Add(servomodel.ServoCompornentId);
                axisIdList = servoIdList;
                return;
            }

            // Otherwise the targets are the axes currently selected in the servo view.
            GetSelectAxisIdList(ref axisIdList);
        }

        /// <summary>
        /// 選択されているサーボがなければfalse
        /// </summary>
        /// <param name="axisIdList"></param>
        /// <returns></returns>
        public bool GetSelectAxisIdList(ref List<uint> axisIdList)
        {
            if (ServoItems == null)
            {
                return false;
            }

            IFunctionServoViewModel servomodel = (IFunctionServoViewModel)((FrameworkElement)ServoItems).DataContext;
            // The servo view model fills the list; an empty result makes this method return false.
            servomodel.GetSelectAxisIdList(ref axisIdList);
            if (axisIdList.Count < 1)
            {
                return false;
            }

            return true;
        }

       

        /// <summary>
        /// 機能の実行を行う
        /// </summary>
        /// <param name="objFuncId">機能ID</param>
        private void FunctionExecute(Object objFuncId)
        {
            SigmaFuncExecuteID uFuncID;

            string stFuncId;
            string strFuncArg;
            // The branches test with Contains in order, so the first enum name found in the
            // parameter wins. The custom-function branch strips that name and passes what remains
            // as the argument.
            if (objFuncId.ToString().Contains(SigmaFuncExecuteID.POPUP_SERVO_CUST_FUNC_ID.ToString()))
            {
                stFuncId = SigmaFuncExecuteID.POPUP_SERVO_CUST_FUNC_ID.ToString();
                strFuncArg = objFuncId.ToString().Replace(SigmaFuncExecuteID.POPUP_SERVO_CUST_FUNC_ID.ToString(), "");
            }
            else if (objFuncId.ToString().Contains(SigmaFuncExecuteID.TableEdit.ToString()))
            {
                // The drive's table menus are "TableEdit" plus the slot number, as FuncDataManege builds them.
                stFuncId = SigmaFuncExecuteID.TableEdit.ToString();
                strFuncArg = objFuncId.ToString().Replace(stFuncId, "");
            }
            else if (objFuncId.ToString().Contains(SigmaFuncExecuteID.POPUP_OPTION_SLOT1_ADJ_FUNC_ID.ToString()))
            {
                // Option adjustment ids are mapped to different enum names; slot 1 maps to
                // POPUP_OPTION_ADJ_ID and slots 2 and 3 to their own SLOT ids, with no argument.
                stFuncId = SigmaFuncExecuteID.POPUP_OPTION_ADJ_ID.ToString();
                strFuncArg = string.Empty;
            }
            else if (objFuncId.ToString().Contains(SigmaFuncExecuteID.POPUP_OPTION_SLOT2_ADJ_FUNC_ID.ToString()))
            {
                stFuncId = SigmaFuncExecuteID.POPUP_OPTION_SLOT2_ADJ_ID.ToString();
                strFuncArg = string.Empty;
            }
            else if (objFuncId.ToString().Contains(SigmaFuncExecuteID.POPUP_OPTION_SLOT3_ADJ_FUNC_ID.ToString()))
            {
                stFuncId = SigmaFuncExecuteID.POPUP_OPTION_SLOT3_ADJ_ID.ToString();
                strFuncArg = string.Empty;
            }
            else
            {
                // Any other parameter is parsed as an enum name as it stands.
                stFuncId = objFuncId.ToString();
                strFuncArg = string.Empty;

            }

            try
            {
                // Enum.Parse is case-sensitive and also accepts numeric strings; a name it cannot
                // match raises ArgumentException, which is reported below, and nothing runs.
                uFuncID = (SigmaFuncExecuteID)Enum.Parse(typeof(SigmaFuncExecuteID), stFuncId);
            }
            catch (ArgumentException e)
            {
                //変換できない文字列データをパレスしようとした場合、
                //Enum.Parseは ArgumentException 例外をスローします。
                _errorService.SetErrorException(e);
                return;
            }

            // The servo check comes after parsing, so an unparsable id is reported even when no
            // servo is shown.
            if (ServoItems == null)
            {
                return;
            }

            List<uint> axisIdList = null;
            // The full original parameter string, including any suffix, is used as the menu id for
            // the multi-control lookup.
            GetCompornentIdList((string)objFuncId, ref axisIdList);

            //バランスの調整のときは選択されている軸IDを使う
            if (uFuncID == SigmaFuncExecuteID.AUTO_BALANCE_ADJ_FUNC_ID)
            {
                axisIdList.Clear();
                GetSelectAxisIdList(ref axisIdList);
            }

            List<uint> selectAxisIdList = null;
            GetSelectAxisIdList(ref selectAxisIdList);

            // Axis info comes from the first selected axis only.
            EvlavanServoAXIS_INFO axisInfo = _componentService.GetComponentAxisInfo(selectAxisIdList[0]);

            // When that axis reports series id 12 and the function is ELECTRIC_GEAR_NUM_DENOM, the
            // targets are replaced with the selected axes.
            if (axisInfo.lSeriesID == 12 && uFuncID == SigmaFuncExecuteID.ELECTRIC_GEAR_NUM_DENOM)
            {
                axisIdList.Clear();
                GetSelectAxisIdList(ref axisIdList);
            }

            // パックセットアップ、異常検出のとき
            if (uFuncID == SigmaFuncExecuteID.PACKET_SETUP || uFuncID == SigmaFuncExecuteID.AnomalyDetection)
            {
                List<uint> SelectAxisIdList = null;
                GetSelectAxisIdList(ref SelectAxisIdList);
                strFuncArg = SelectAxisIdList[0].ToString();
            }

            // Every target must pass the check before anything runs; the first non-zero result is
            // reported as an error code and stops execution, leaving the window open.
            for (int i = 0; i < axisIdList.Count; i++)
            {
                uint nComponentID = axisIdList[i];
                //親があるか確認
                if (_componentService.GetComponentParentID(nComponentID) == uint.MaxValue)
                {
                    nComponentID = _componentService.GetComponentList(nComponentID)[0];
                }

                //実行可能か確認
                uint uResult = _funcCallService.CanFuncExecute(uFuncID, nComponentID);
                if (uResult != 0)
                {
                    //出来なかったらエラー画面表示確認をしてリターン
                    _errorService.SetError(uResult);
                    //エラー確認時にダイアログが閉じてしまう場合があるので
                    //ボタンが押せるように有効にする
                    if (ServoItems != null)
                    {
                        ChangeMenuStatusLink(false);
                    }
                    return;
                }
            }

            //実行したらファンクションを閉じる
            CloseWindow = true;
            // CloseWindow is set before the call, so the close request is raised even if
            // FuncExecute fails. The call receives the unmodified target list and the argument.
            _funcCallService.FuncExecute(uFuncID, axisIdList, strFuncArg);
        }
        #endregion

        #region IDispose
        /// <summary>
        /// Dispose処理
        /// </summary>
        /// <param name="disposing"></param>
        protected virtual void Dispose(bool disposing)
        {
            // Only sets the flag; a second call, or the finalizer after Dispose, returns
            // immediately.
            if (_disposed)
            {
                return;
            }

            _disposed = true;
        }

        /// <summary>
        /// デストラクタ
        /// </summary>
        ~FunctionViewModel()
        {
            // Runs only if Dispose() was never called, because Dispose() suppresses finalization.
            Dispose(false);
        }

        /// <summary>
        /// Dispose処理
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            // Once the object is disposed explicitly, the finalizer has nothing left to do.
            GC.SuppressFinalize(this);
        }
        #endregion

        #region ICloseService
        /// <summary>
        /// アプリケーションが終了していいかを確認を行う
        /// </summary>
        /// <returns>終了してもいいならtrue。だめならfalse</returns>
        public bool CanClose()
        {
            // Never blocks closing.
            return true;
        }

        /// <summary>
        /// アプリケーションを終了する
        /// </summary>
        public void Close()
        {
            // Closing is requested through the same flag FunctionExecute uses.
            CloseWindow = true;
        }

        #endregion

        #region IConnectService
        /// <summary>
        /// 調整店モード時に接続してもいいかを調べる
        /// </summary>
        /// <param name="nComponentID">接続するＩＤ</param>
        /// <returns>true:接続設定データの編集が可能、false:編集不可</returns>
        public bool CanConnect(uint nComponentID)
        {
            // Never blocks a connection.
            return true;
        }

        /// <summary>
        /// 接続する最初に呼び出される
        /// </summary>
        /// <param name="nComponentID">コンポーネントＩＤ</param>
        public void BeginConnect(uint nComponentID)
        {
            if (ServoItems != null)
            {
                // All menu items stay disabled from the start of the connect until Connected
                // refreshes them.
                ChangeMenuStatusLink(true);
            }
        }
        
        /// <summary>
        /// コンポーネントのインスタンスを作成された後に呼ばれる
        /// </summary>
        /// <param name="nComponentID">コンポーネントID</param>
        public void Connected(uint nComponentID)
        {
            if (ServoItems != null)
            {
                IFunctionServoViewModel model = (IFunctionServoViewModel)((FrameworkElement)ServoItems).DataContext;
                // The servo view model handles the connection first, so the refresh below sees its
                // updated online state.
                model.Connected(nComponentID);
                ChangeMenuStatusLink(false);
            }            
        }
        

        /// <summary>
        /// 調整店モード時に接続解除可能かを調べる。
        /// </summary>
        /// <param name="nComponentID">コンポーネントID</param>
        /// <returns>true:切断できる、false:切断できない</returns>
        public bool CanDisconnect(uint nComponentID)
        {
            // Defaults to true while no servo view exists.
            bool bResult = true;
            if (ServoItems != null)
            {
                IFunctionServoViewModel model = (IFunctionServoViewModel)((FrameworkElement)ServoItems).DataContext;
                bResult = model.CanDisconnect(nComponentID);
            }
            return bResult;
        }

        /// <summary>
        /// 切断する前にメインウィンドウのModuleを呼ぶ
        /// </summary>
        /// <param name="nComponentID">コンポーネントID</param>
        public void BeginDisconnect(uint nComponentID)
        {
            if (ServoItems != null)
            {
                // Same all-disabled state as BeginConnect, kept until Disconnected refreshes the
                // menus.
                ChangeMenuStatusLink(true);
            }
        }

        /// <summary>
        /// 切断確認ののちに呼び出される
        /// </summary>
        /// <param name="nComponentID">コンポーネントID</param>
        public void Disconnected(uint nComponentID)
        {
            if (ServoItems != null)
            {
                IFunctionServoViewModel model = (IFunctionServoViewModel)((FrameworkElement)ServoItems).DataContext;
                model.Disconnected(nComponentID);
                // Refreshed after the servo view model has handled the disconnect.
                ChangeMenuStatusLink(false);
            }
        }

        #endregion

        #region IDeleteService
        /// <summary>
        /// 削除できるか調べる。
        /// </summary>
        /// <param name="nComponentID">コンポーネントID</param>
        /// <param name="bMsgVisible">(任意)メッセージを表示するかどうか。true:メッセージを表示する (default)、 false:メッセージを表示しない</param>
        /// <returns>削除できるか</returns>
        public bool CanDelete(uint nComponentID, bool bMsgVisible = true)
        {
            // bMsgVisible is not forwarded; the servo view model decides on its own, and true is
            // returned while no servo exists.
            bool bResult = true;
            if (ServoItems != null)
            {
                IFunctionServoViewModel model = (IFunctionServoViewModel)((FrameworkElement)ServoItems).DataContext;
                bResult = model.CanDelete(nComponentID);
            }
            return bResult;
        }

        /// <summary>
        /// 削除する前にサービスのModuleを呼ぶ
        /// </summary>
        /// <param name="nComponentID">コンポーネントID</param>
        public void Delete(uint nComponentID)
        {
            if (ServoItems != null)
            {
                IFunctionServoViewModel model = (IFunctionServoViewModel)((FrameworkElement)ServoItems).DataContext;
                // Delete and Deleted only forward to the servo view model and do not refresh the
                // menus.
                model.Delete(nComponentID);
            }
        }
        /// <summary>
        /// 削除確認ののちに呼び出される
        /// </summary>
        /// <param name="nComponentID">コンポーネントID</param>
        public void Deleted(uint nComponentID)
        {
            if (ServoItems != null)
            {
                IFunctionServoViewModel model = (IFunctionServoViewModel)((FrameworkElement)ServoItems).DataContext;
                model.Deleted(nComponentID);
            }
        }
        #endregion

        #region IKeyDownService
        /// <summary>
        /// KeyDownイベント
        /// </summary>
        public ICommand KeyDownCommand
        {
            get
            {
                if (_keyDownCommand == null)
                {
                    _keyDownCommand = new DelegateCommand<Object>(KeyDown);
                }

                return _keyDownCommand;
            }
        }
        /// <summary>
        /// KeyDownイベント(用変数)
        /// </summary>
        private DelegateCommand<Object> _keyDownCommand;

        /// <summary>
        /// KeyDown
        /// </summary>
        public void KeyDown(Object obj)
        {
            // The parameter must be a KeyControlData, or the cast throws InvalidCastException.
            KeyControlData mydata = (KeyControlData)obj;
            // Only F1 is handled; it opens help with the file name and help id carried in the key
            // data.
            if (mydata.arg.Key == System.Windows.Input.Key.F1)
            {
                _launchService.HelpExecute(mydata.HelpFileName, mydata.HelpIdName);
            }
        }
        #endregion

        #region parm
        /// <summary>
        /// コンテナ
        /// </summary>
        private readonly IUnityContainer _container;

        /// <summary>
        /// Used only in the constructor, to subscribe to the servo-add event.
        /// </summary>
        private readonly IEventAggregator _eventAggregator;

        /// <summary>
        /// 機能実行サービス
        /// </summary>
        private readonly IFunctionService _funcCallService;

        /// <summary>
        /// エラー情報サービス
        /// </summary>
        private readonly IErrorService _errorService;

        /// <summary>
        /// コンポーネントサービス
        /// </summary>
        private readonly IComponentService _componentService;

        /// <summary>
        /// リソースサービス
        /// </summary>
        private readonly IResourceService _resourceService;
        /// <summary>
        /// アプリケーション情報サービス
        /// </summary>
        private readonly IApplicationInfoService _appInfoService;

        /// <summary>
        /// ドキュメント起動サービス
        /// </summary>
        private readonly ILaunchService _launchService;

        /// <summary>
        /// サーボの操作を要求するサービス
        /// </summary>
        private readonly IFunctionServo _functionServo;

        /// <summary>
        /// アジャスタブル拡張ユニットサーボアラーム信号のコンポーネントを管理するサービス
        /// </summary>
        private readonly IAsmxComponentService _AsmxComponentService;

        /// <summary>
        /// 表示する内容の文字列リスト
        /// </summary>
        public List<string> ItemNameList;

        /// <summary>
        /// 表示する種別ごとのリスト
        /// </summary>
        private List<FunctionModel> FuncModelList;

        /// <summary>
        /// ファンクション辞書データを管理する
        /// </summary>
        private FuncDataManege m_dataManege = FuncDataManege.Instance;

        /// <summary>
        /// ログインしているか
        /// </summary>
        private bool m_loggedIn;
        /// <summary>
        /// Dispose判定
        /// </summary>
        private bool _disposed = false;
        #endregion
    }
}
