/*
 * Runs a page-based auto-adjust wizard for one servo axis. It builds the child view models and
 * their views, tracks the current page number and view number, and replaces WizardView as the
 * Back, Next, Apply, Cancel and Close handlers run. Which page list is walked depends on
 * VMAutoAdjustCondCommWithout.m_OrderCommViewNo, which is reached through SetAjstMode. CanNext
 * validates page 1 and writes the selections to the servo, OnNext then moves forward, OnApply
 * saves a calculated result, and CanCancel and CanClose ask about unapplied edits and results,
 * roll parameters back and end the running mode. Run status, flags and recorded conditions are
 * read and written through fields of IC, which CreateVM passes to each child view model it
 * constructs.
 */
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Unity;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using NorroBex.Modules.Tuning.Interface;
using NorroBex.Modules.Tuning.DataItem;
using NorroBex.Modules.Tuning.Views.AutoAdjust;

using NorroBex.Modules.Tuning.Properties;
using NorroBex.Infrastructure.Interfaces;
using NorroBex.Modules.Tuning.Controls;
using C1.WPF.C1Chart;
using System.Windows.Controls.Primitives;
using NorroBex.Modules.Tuning.Models;
using static NorroBex.Infrastructure.Events.ApplicationEvents;
using Microsoft.Practices.Prism.PubSubEvents;
using NorroBex.Infrastructure.Events;
using System.Runtime.CompilerServices;
using System.Windows.Resources;
using System.Windows.Threading;
using System.Windows.Interop;
using System.IO.Ports;
using System.Windows.Forms;
using Application = System.Windows.Application;
using Control = System.Windows.Controls.Control;
using UserControl = System.Windows.Controls.UserControl;
using Cursor = System.Windows.Forms.Cursor;
using Cursors = System.Windows.Forms.Cursors;

namespace NorroBex.Modules.Tuning.ViewModels.AutoAdjust
{
    /// <summary>
    /// 共振比基準ウィザード画面 ViewModel クラス。
    /// </summary>
    public class ucAutoAdjustWizardViewModel : AutoAdjustBaseViewModel, IWizardView, IDisposable, IPopupContents
    {        
        /// <summary>
        /// Resolved in the constructor. Its only use is in CheckChangeParamWrite, where
        /// CanFuncExecute must return SUCCESS for the command-control tuning function before a
        /// software reset is offered.
        /// </summary>
        private readonly IFunctionService m_functionService;
        #region PrivateParams

        /// <summary>
        /// 処理ステータス：未実行
        /// </summary>
        private const int EXEC_STATUS_NOT_RUN = 0;

        /// <summary>
        /// 処理ステータス：実行中
        /// </summary>
        private const int EXEC_STATUS_RUNNING = 2;

        /// <summary>
        /// 処理ステータス：算出済み
        /// </summary>
        private const int EXEC_STATUS_CALCULATED = 3;

        /// <summary>
        /// プログラムJOGステータス：未実行
        /// </summary>
        private const int PRGJOG_STATUS_NOT_RUN = 0;

        /// <summary>
        /// プログラムJOGステータス：実行中
        /// </summary>
        private const int PRGJOG_STATUS_BUSY = 2;

        /// <summary>
        /// 進捗ステータス：中止中
        /// </summary>
        private const int PROGRESS_STATUS_CANCELING = 200;

        /// <summary>
        /// 機能ID：アドバンスドチューニング
        /// </summary>
        private const uint FUNC_EXECUTE_ADVT_ID = 36205;

        /// <summary>
        /// 機能ID：ゲイン調整
        /// </summary>
        private const uint FUNC_EXECUTE_GAIN_YN_ID = 36212;

        /// <summary>
        /// 機能ID：指令制御チューニング
        /// </summary>
        private const uint FUNC_EXECUTE_CMD_CTRL_TUNING_ID = 36214;

        /// <summary>
        /// ページ番号
        /// </summary>
        int m_PageNo = 0;

        /// <summary>
        /// 画面番号
        /// </summary>
        int m_ViewNo = 0;

        /// <summary>
        /// ウィザードビューリスト
        /// </summary>
        private Dictionary<int, UserControl> m_WizardViewList;

        /// <summary>
        /// 戻るボタン処理終了フラグ
        /// </summary>
        bool m_btnBack;
        /// <summary>
        /// 進むボタン処理終了フラグ
        /// </summary>
        bool m_btnNext;
        /// <summary>
        /// 適用ボタン処理終了フラグ
        /// </summary>
        bool m_btnApply;
        /// <summary>
        /// 閉じるボタン処理終了フラグ
        /// </summary>
        bool m_btnCancel;

        /// <summary>
        /// AatExウィザードビューリスト
        /// </summary>
        private List<ItemWizardView> m_AriWizardList;

        /// <summary>
        /// Page entries walked by OnBack and OnNext whenever m_OrderCommViewNo is not Ari_Comm. It
        /// holds four entries with PageNo Page1, Page2, Page11 and Page12. Each entry's ViewNo
        /// selects a UserControl in m_WizardViewList, and its WizardBtnState is returned to the
        /// caller as the button layout.
        /// </summary>
        private List<ItemWizardView> m_NashiWizardList;
        /// <summary>
        /// Created empty in CreateWizardViewList and never filled here. GetInitBtnState falls back
        /// to it when m_OrderCommViewNo matches none of the three comm views.
        /// </summary>
        private List<ItemWizardView> m_InertiaWizardList;
        /// <summary>
        /// プログレスウィンドウサービス
        /// </summary>
        private readonly IProgressWindowService m_pwService;

        /// <summary>
        /// イナーシャ値モデル
        /// </summary>
        Models.Inertia.InertiaWizardModel m_InertiaDataModel;

        /// <summary>
        /// チューニング調整画面 ViewModel
        /// </summary>
        public TuningsAjstViewModel m_ajstVm;

        private readonly IProductInfoService m_productInfoService;

        /// <summary>
        /// CanClose publishes FuncMessageTuningGuideEvents through it once the running mode has
        /// been ended in the model.
        /// </summary>
        private readonly IEventAggregator m_eventAggregator;

        /// <summary>
        /// The non-modal notes popup created by OnDengerNotes. OnCancel, CanClose and PopupClose
        /// close it and reset the field to null, so the next OnDengerNotes builds a new window.
        /// </summary>
        private ucPopupBaseWindow m_pop;
        #endregion

        #region Property

        /// <summary>
        /// Backing field for the condition-page child. CreateVM sets it once and Dispose disposes
        /// it and sets it to null. Its m_OrderCommViewNo decides the page list, the save path, the
        /// servo-off path and which model functions are ended.
        /// </summary>
        private ucAutoAdjustCondCommWithoutViewModel _VMAutoAdjustCondCommWithout;
        /// <summary>
        /// 動作条件設定モジュール ViewModelクラスを取得/設定
        /// </summary>
        public ucAutoAdjustCondCommWithoutViewModel VMAutoAdjustCondCommWithout
        {
            get { return _VMAutoAdjustCondCommWithout; }
            set { SetProperty(ref _VMAutoAdjustCondCommWithout, value); }
        }


        /// <summary>
        /// Backing field for the drive-pattern child. CanNext asks it to resolve a direction code
        /// for the Inertia_Edit mode and copies its DirectionRotation to the automatic child.
        /// </summary>
        private ucAutoAdjustPatternViewModel _VMAutoAdjustPattern;
        /// <summary>
        /// 試運転動作設定モジュール ViewModelクラスを取得/設定
        /// </summary>
        public ucAutoAdjustPatternViewModel VMAutoAdjustPattern
        {
            get { return _VMAutoAdjustPattern; }
            set { SetProperty(ref _VMAutoAdjustPattern, value); }
        }


        /// <summary>
        /// Backing field for the result-page child. SetAjstMode, EndAatex and EndAdvTune call
        /// SetViewInit on it. OnBack, CanCancel and CanClose call ReturnParamValue on it before
        /// they let the wizard move or close.
        /// </summary>
        private ucAutoAdjustAutomaticViewModel _VMAutoAdjustAutomatic;
        /// <summary>
        /// 自動ゲイン調整結果表示モジュール ViewModelクラスを取得/設定
        /// </summary>
        public ucAutoAdjustAutomaticViewModel VMAutoAdjustAutomatic
        {
            get { return _VMAutoAdjustAutomatic; }
            set { SetProperty(ref _VMAutoAdjustAutomatic, value); }
        }

        /// <summary>
        /// Backing field for the detail child, created in CreateVM with the same data model and IC
        /// as the other children.
        /// </summary>
        private ucAutoAdjustDetailViewModel _VMVMAutoAdjustDetail;
        /// <summary>
        /// 詳細設定モジュール ViewModelクラスを取得/設定
        /// </summary>
        public ucAutoAdjustDetailViewModel VMAutoAdjustDetail
        {
            get { return _VMVMAutoAdjustDetail; }
            set { SetProperty(ref _VMVMAutoAdjustDetail, value); }
        }

        /// <summary>
        /// Not assigned in CreateVM. InitView, OnApply, CanCancel and CanClose use it on the
        /// inertia-value page (Page13), and Dispose checks it for null before disposing it.
        /// </summary>
        private ucInertiaEditViewModel _VMInertiaEdit;
        /// <summary>
        /// イナーシャ編集モジュール ViewModelクラスを取得/設定
        /// </summary>
        public ucInertiaEditViewModel VMInertiaEdit
        {
            get { return _VMInertiaEdit; }
            set { SetProperty(ref _VMInertiaEdit, value); }
        }
        /// <summary>
        /// The page currently shown. Each navigation method replaces it with an entry of
        /// m_WizardViewList, and SetAjstMode casts it to the condition view right after assigning
        /// it.
        /// </summary>
        private UserControl _WizardView;
        /// <summary>
        /// ウィザードビュー
        /// </summary>
        public UserControl WizardView
        {
            get { return _WizardView; }
            set { SetProperty(ref _WizardView, value); }
        }
        /// <summary>
        /// ポップアップクローズコマンド
        /// </summary>
        public ICommand CommandPopupClose { get; set; }

        /// <summary>
        /// ポップアップが表示されているウィンドウ
        /// </summary>
        public Window ParentPopWindow { get; set; }
        #endregion

        /// <summary>
        /// Resource base name passed to GetResourceString for this module's messages, titles and
        /// button captions.
        /// </summary>
        private readonly String _resxName = "NorroBex.Modules.Tuning.Properties.Resources";

        /// <summary>
        /// Resource base name used only for the software-reset progress text and the warning shown
        /// after a reset.
        /// </summary>
        private readonly String _infra_resxName = "NorroBex.Infrastructure.Properties.Resources";

        /// <summary>
        /// Created together with this view model and passed to each child view model in CreateVM.
        /// The constructor fills its two condition holders when they are null, and the status
        /// fields used throughout this class are read and written through it.
        /// </summary>
        private ItemCom IC = new ItemCom();


        /// <summary>
        /// Resolves the services, then builds two data models bound to the given axis. CreateVM
        /// runs before CreateWizardViewList, so the child view models exist by the time the views
        /// that receive this instance are constructed. The wizard starts on the Nashi_Comm view at
        /// Page1.
        /// </summary>
        public ucAutoAdjustWizardViewModel(IUnityContainer container, uint axisCompID, TuningsAjstViewModel ajstVm)
        {
            m_container = container;
            m_resourceService = m_container.Resolve<IResourceService>();
            m_functionServo = m_container.Resolve<IFunctionServo>();
            m_msgboxService = m_container.Resolve<IMessageBoxService>();
            m_errorService = m_container.Resolve<IErrorService>();
            m_componentService = m_container.Resolve<IComponentService>();
            m_functionCompatible = m_container.Resolve<IFunctionCompatible>();
            m_pwService = container.Resolve<IProgressWindowService>();
            m_productInfoService = container.Resolve<IProductInfoService>();
            m_eventAggregator = container.Resolve<IEventAggregator>();

            // m_AxisCompID is assigned before either model is created so that SetAxisCompID can
            // pass it to both.
            m_AxisCompID = axisCompID;
            m_DataModel = new Models.AutoAdjust.AutoAdjustWizardModel(m_container);
            m_DataModel.SetAxisCompID(m_AxisCompID);

            m_InertiaDataModel = new Models.Inertia.InertiaWizardModel(m_container);
            m_InertiaDataModel.SetAxisCompID(m_AxisCompID);

            m_ajstVm = ajstVm;
            m_functionService = container.Resolve<IFunctionService>();
            CreateVM();
            CreateWizardViewList();
            // A fresh holder is created only when one is missing. SetViewSelectData and CanNext
            // later fill their Condition and Move parts, and CheckServoValueEdit compares the
            // register holder with the page.
            if (IC.m_SvSettingCondition == null)
            {
                IC.m_SvSettingCondition = new ItemAdvTuneSetteingData();
            }
            if(IC.m_SvRegisterCondition == null)
            {
                IC.m_SvRegisterCondition = new ItemAdvTuneSetteingData();
            }
            // Initial position only. SetAjstMode picks the view for the requested mode and resets
            // the page to Page1.
            m_ViewNo = (int)ControlState.Nashi_Comm;
            m_PageNo = (int)PageState.Page1;
            WizardView = m_WizardViewList[m_ViewNo];
        }

        /// <summary>
        /// ViewModel生成関数（ウィザード画面）
        /// </summary>
        private void CreateVM()
        {
            // The condition child's Detail and drive-condition commands are bound to ShowDetail
            // and ShowDriveCondition here, so both popups are opened and read back by this class.
            VMAutoAdjustCondCommWithout = new ucAutoAdjustCondCommWithoutViewModel(m_container, m_AxisCompID, m_DataModel,IC);
            VMAutoAdjustCondCommWithout.CommandDetail = new DelegateCommand(ShowDetail);
            VMAutoAdjustCondCommWithout.CommandDriveCondition = new DelegateCommand(ShowDriveCondition);
            VMAutoAdjustPattern = new ucAutoAdjustPatternViewModel(m_container, m_AxisCompID, m_DataModel, IC);
            VMAutoAdjustAutomatic = new ucAutoAdjustAutomaticViewModel(m_container, m_AxisCompID, m_DataModel, IC, m_ajstVm);
            VMAutoAdjustDetail = new ucAutoAdjustDetailViewModel(m_container, m_AxisCompID, m_DataModel, IC);
        }
        /// <summary>
        /// ウイザード画面リスト生成関数
        /// </summary>
        private void CreateWizardViewList()
        {
            m_WizardViewList = new Dictionary<int, UserControl>();

            m_AriWizardList = new List<ItemWizardView>();

            m_NashiWizardList = new List<ItemWizardView>();

            m_InertiaWizardList = new List<ItemWizardView>();

            UserControl uc = null;

            // Ari_Comm and Nashi_Comm each get their own ucAutoAdjustCondCommWithout instance.
            // Both are built with this view model, and SetAjstMode and CanNext cast the stored
            // entries back to that type.
            uc = new ucAutoAdjustCondCommWithout(this);
            // Each page entry pairs a PageNo with a ViewNo and the button visibility for that
            // page. OnBack, OnNext and GetInitBtnState look entries up by PageNo with
            // FirstOrDefault, so the first entry with a given page number wins.
            m_AriWizardList.Add(new ItemWizardView()
            {
                PageNo = (int)PageState.Page1,
                ViewNo = (int)ControlState.Ari_Comm,
                WizardBtnState = new ItemWizardBtnState
                {
                    VisibilityNext = Visibility.Visible,
                }
            });
            m_WizardViewList.Add((int)ControlState.Ari_Comm, uc);

            uc = new ucAutoAdjustAutomatic(this);
            // The result page shows Apply, labelled with the MSG_MAIN_AJUSTEND resource, along
            // with Back and the notes button. OnApply saves only on this page number.
            m_AriWizardList.Add(new ItemWizardView()
            {
                PageNo = (int)PageState.Page2,
                ViewNo = (int)ControlState.Ari_ViewAuto,
                WizardBtnState = new ItemWizardBtnState
                {
                    VisibilityApply = Visibility.Visible,
                    VisibilityBack = Visibility.Visible,
                    BtnApplyName = m_resourceService.GetResourceString(_resxName, "MSG_MAIN_AJUSTEND"),
                    VisibilityDengerNotes = Visibility.Visible
                }
            });

            

            m_WizardViewList.Add((int)ControlState.Ari_ViewAuto, uc);
            uc = new ucAutoAdjustCondCommWithout(this);
            m_NashiWizardList.Add(new ItemWizardView()
            {
                PageNo = (int)PageState.Page1,
                ViewNo = (int)ControlState.Nashi_Comm,
                WizardBtnState = new ItemWizardBtnState
                {
                    VisibilityNext = Visibility.Visible,
                }
            });
            m_WizardViewList.Add((int)ControlState.Nashi_Comm, uc);

            uc = new ucAutoAdjustAutomatic(this);
            m_NashiWizardList.Add(new ItemWizardView()
            {
                
                PageNo = (int)PageState.Page2,
                ViewNo = (int)ControlState.Ari_ViewAuto,
                WizardBtnState = new ItemWizardBtnState
                {
                    VisibilityApply = Visibility.Visible,
                    VisibilityBack = Visibility.Visible,
                    BtnApplyName = m_resourceService.GetResourceString(_resxName, "MSG_MAIN_AJUSTEND"),
                    VisibilityDengerNotes = Visibility.Visible
                }

            });


            // The Page11 and Page12 entries carry empty button states. Their views, Nashi_Detail
            // and Nashi_pattern, are opened as modal popups by ShowDetail and ShowDriveCondition
            // rather than by page navigation.
            uc = new ucAutoAdjustDetail(this);
            m_NashiWizardList.Add(new ItemWizardView()
            {
                PageNo = (int)PageState.Page11,
                ViewNo = (int)ControlState.Nashi_Detail,
                WizardBtnState = new ItemWizardBtnState
                {
                }
            });

            m_WizardViewList.Add((int)ControlState.Nashi_Detail, uc);

            uc = new ucAutoAdjustPattern(this);
            m_NashiWizardList.Add(new ItemWizardView()
            {
                PageNo = (int)PageState.Page12,
                ViewNo = (int)ControlState.Nashi_pattern,
                WizardBtnState = new ItemWizardBtnState
                {
                }
            });
            m_WizardViewList.Add((int)ControlState.Nashi_pattern, uc);
        }
        /// <summary>
        /// 調整モードを開始して条件画面（1ページ目）を表示する
        /// </summary>
        /// <param name="AjstMenuID">（I-)メニューID 21:指令入力あり 22:指令入力なし 23:プログラムJOG</param>
        public void SetAjstMode(int AjstMenuID)
        {
            // The mode already running is left as it is (pages, results). Another mode must be
            // ended first through CanClose, which also asks about unapplied edits and results.
            int orderCommViewNo = (AjstMenuID == TuningCommon.MENU_ID_AUTOADJUST_WITH) ? (int)ControlState.Ari_Comm
                                : (AjstMenuID == TuningCommon.MENU_ID_AUTOADJUST_WITHOUT) ? (int)ControlState.Nashi_Comm : (int)ControlState.Inertia_Edit;
            // Example: with m_BeginAdv2Flg set and m_OrderCommViewNo already Nashi_Comm, a second
            // call with MENU_ID_AUTOADJUST_WITHOUT maps to Nashi_Comm, matches, and returns
            // without touching page, status or view.
            if ((IC.m_BeginAdv2Flg || IC.m_BeginAatexFlg) && VMAutoAdjustCondCommWithout.m_OrderCommViewNo == orderCommViewNo)
            {
                return;
            }
            // Clearing m_CloseFlg makes the next CanClose run its checks again instead of
            // returning true at once.
            IC.m_CloseFlg = false;
            // Only the "without" menu ID maps to Nashi_Comm. The "with" menu ID and any other ID
            // both show the Ari_Comm view, while the comparison above maps any other ID to
            // Inertia_Edit.
            m_ViewNo = (AjstMenuID == TuningCommon.MENU_ID_AUTOADJUST_WITHOUT) ? (int)ControlState.Nashi_Comm : (int)ControlState.Ari_Comm;
            m_PageNo = (int)PageState.Page1;
            // Both status fields go back to not-run. As a result, CanBack does not block, CanApply
            // refuses Page2, and the close checks skip the result-discard prompt for the new mode.
            IC.m_execStatus = EXEC_STATUS_NOT_RUN;
            IC.m_execPrgJogStatus = PRGJOG_STATUS_NOT_RUN;
            // WizardView is set first, so the cast in the next call receives the view for the
            // chosen mode. The cast holds because both comm entries store a
            // ucAutoAdjustCondCommWithout.
            WizardView = m_WizardViewList[m_ViewNo];
            VMAutoAdjustCondCommWithout.SetInit(AjstMenuID, (ucAutoAdjustCondCommWithout)WizardView);
            VMAutoAdjustAutomatic.SetViewInit();
        }

        /// <summary>
        /// AatEx終了
        /// </summary>
        public void EndAatex()
        {
            // The model is told to end and the begin flag is cleared only while m_PageNo is above
            // zero. If Back or Next wrapped to a page number of 0 or below, only the local state
            // below is reset.
            if (m_PageNo > 0)
            {
                m_DataModel.EndAatex();
                IC.m_BeginAatexFlg = false;
            }
            // The wizard always returns to the Ari_Comm condition view at Page1, whatever page it
            // was on.
            m_PageNo = (int)PageState.Page1;
            m_ViewNo = (int)ControlState.Ari_Comm;
            WizardView = m_WizardViewList[m_ViewNo];

            IC.m_execStatus = EXEC_STATUS_NOT_RUN;
            IC.m_execPrgJogStatus = PRGJOG_STATUS_NOT_RUN;
            // The old holders' Condition and Move are set to null before new holders replace them,
            // so anything still referring to the old holders holds no selections.
            IC.m_SvSettingCondition.Condition = null;
            IC.m_SvSettingCondition.Move = null;
            IC.m_SvSettingCondition = new ItemAdvTuneSetteingData();
            IC.m_SvRegisterCondition.Condition = null;
            IC.m_SvRegisterCondition.Move = null;
            IC.m_SvRegisterCondition = new ItemAdvTuneSetteingData();
            // uint.MaxValue is written to all three selection ids. SetViewSelectData then finds an
            // item only if one carries that Id; otherwise it leaves the condition text unchanged.
            VMAutoAdjustCondCommWithout.InertiaSelected = uint.MaxValue;
            VMAutoAdjustCondCommWithout.ModeSelected = uint.MaxValue;
            VMAutoAdjustCondCommWithout.MechanismSelected = uint.MaxValue;
            // Both the bound InertiaValue and the stored m_inertiaValue become "0", so
            // CheckServoValueEdit's string comparison of the two reports no inertia edit.
            VMAutoAdjustCondCommWithout.InertiaValue = "0";
            VMAutoAdjustCondCommWithout.m_inertiaValue = "0";
            // The result page is reset through SetViewInit so it no longer shows the previous
            // run's state.
            VMAutoAdjustAutomatic.SetViewInit();
        }
        /// <summary>
        /// アドバンスドチューニング終了
        /// </summary>
        public void EndAdvTune()
        {
            // Mirrors EndAatex for the Nashi_Comm mode, but ends the advanced tuning in the model.
            // It leaves m_execPrgJogStatus and both inertia value fields as they are.
            if (m_PageNo > 0)
            {
                m_DataModel.EndAdvTune();
                IC.m_BeginAdv2Flg = false;
            }
            m_PageNo = (int)PageState.Page1;
            // Returns to the Nashi_Comm condition view at Page1, the view used by the "without"
            // mode.
            m_ViewNo = (int)ControlState.Nashi_Comm;
            WizardView = m_WizardViewList[m_ViewNo];
            IC.m_execStatus = EXEC_STATUS_NOT_RUN;
            IC.m_SvSettingCondition.Condition = null;
            IC.m_SvSettingCondition.Move = null;
            IC.m_SvSettingCondition = new ItemAdvTuneSetteingData();
            IC.m_SvRegisterCondition.Condition = null;
            IC.m_SvRegisterCondition.Move = null;
            IC.m_SvRegisterCondition = new ItemAdvTuneSetteingData();
            VMAutoAdjustCondCommWithout.InertiaSelected = uint.MaxValue;
            VMAutoAdjustCondCommWithout.ModeSelected = uint.MaxValue;
            VMAutoAdjustCondCommWithout.MechanismSelected = uint.MaxValue;
            VMAutoAdjustAutomatic.SetViewInit();
        }
        /// <summary>
        /// プログラムジョグ終了
        /// </summary>
        public void EndPrgJog()
        {
            // EndAatex runs first and resets m_PageNo to Page1. The following check therefore
            // tests Page1 rather than the page the wizard was on, and the program-JOG end is sent
            // whenever Page1 is above zero.
            EndAatex();

            if (m_PageNo > 0)
            {
                m_DataModel.EndPrgJog();
                IC.m_BeginPrgJogFlg = false;
            }
        }

        /// <summary>
        /// 画面初期化
        /// </summary>
        /// <param name="ViewNo">（I-)画面ビュー番号</param>
        public void InitView(int ViewNo)
        {            
            // The WinForms wait cursor is shown while the child view model initializes. finally
            // restores the previous cursor even if SetInit throws.
            Cursor oldCursor = null;
            try
            {
                oldCursor = Cursor.Current;
                Cursor.Current = Cursors.WaitCursor;
                switch (ViewNo)
                {
                    // Only Nashi_Comm, Ari_ViewAuto and Inertia_Value do any work. Nashi_ViewAuto,
                    // Ari_Comm and every other view number pass through with no initialization.
                    case (int)ControlState.Nashi_Comm:
                        VMAutoAdjustCondCommWithout.SetInit((int)ControlState.Ari_Comm);
                        break;

                    case ((int)ControlState.Ari_ViewAuto):
                        // The result child receives m_OrderCommViewNo, the comm view chosen for
                        // the running mode.
                        VMAutoAdjustAutomatic.SetInit(VMAutoAdjustCondCommWithout.m_OrderCommViewNo);
                        break;

                    case ((int)ControlState.Inertia_Value):
                        // The stored view is cast to ucInertiaEditView and handed to the
                        // inertia-edit child's SetInertiaTextProperty.
                        UserControl uc = m_WizardViewList[(int)ControlState.Inertia_Value];
                        VMInertiaEdit.SetInertiaTextProperty((ucInertiaEditView)uc);
                        break;

                    case ((int)ControlState.Nashi_ViewAuto):
                        break;

                    case ((int)ControlState.Ari_Comm):
                        break;

                    default:
                        break;
                }
            }
            finally
            {
                // oldCursor is captured at the start of the try, so it is the value that finally
                // restores.
                Cursor.Current = oldCursor;
            }
        }

        /// <summary>
        /// viewで選択した情報をデータに格納する
        /// </summary>
        /// <returns></returns>
        private bool SetViewSelectData()
        {
            // Copies the condition page's selections into IC.m_SvSettingCondition when the current
            // view is one of the three comm views; other views leave it as it is. The method
            // returns true whenever it completes, whichever view is current.
            bool ret = false;
            String strData = String.Empty;
            switch (m_ViewNo)
            {
                case (int)ControlState.Ari_Comm:
                case (int)ControlState.Nashi_Comm:
                case (int)ControlState.Inertia_Edit:
                    // Condition and Move are created on demand so the assignments below have
                    // objects to write into. After EndAatex or EndAdvTune replace the holder, this
                    // is where the parts are rebuilt.
                    if (IC.m_SvSettingCondition.Condition == null)
                    {
                        IC.m_SvSettingCondition.Condition = new ItemAdvTuneCondition();
                    }
                    if (IC.m_SvSettingCondition.Move == null)
                    {
                        IC.m_SvSettingCondition.Move = new ItemAdvTuneMove();
                    }

                    if (VMAutoAdjustCondCommWithout.InertiaSelectionItems != null)
                    {
                        // Inertia items are optional. When the list is null or no item has the
                        // selected Id, cInertia and cInertiaId keep their previous values.
                        var inertia = VMAutoAdjustCondCommWithout.InertiaSelectionItems.FirstOrDefault(x => x.Id == VMAutoAdjustCondCommWithout.InertiaSelected);
                        if (inertia != null)
                        {
                            strData = inertia.Name;
                            IC.m_SvSettingCondition.Condition.cInertia = strData;
                            IC.m_SvSettingCondition.Condition.cInertiaId = inertia.Id.ToString();
                        }
                    }

                    // Example: with ModeSelected 2, the item whose Id is 2 is found, and its Name
                    // and "2" are stored as cGainLevel and cGainLevelId. With no match, both
                    // fields keep their old values.
                    var t = VMAutoAdjustCondCommWithout.ModeSelectionItems.FirstOrDefault(x => x.Id == VMAutoAdjustCondCommWithout.ModeSelected);
                    if (t != null)
                    {
                        strData = t.Name;
                        IC.m_SvSettingCondition.Condition.cGainLevel = strData;
                        IC.m_SvSettingCondition.Condition.cGainLevelId = t.Id.ToString();
                    }

                    // Mechanism selection follows the same rule as mode: the item with the
                    // selected Id supplies the filter type name and its Id as text.
                    var n = VMAutoAdjustCondCommWithout.MechanismSelectionItems.FirstOrDefault(x => x.Id == VMAutoAdjustCondCommWithout.MechanismSelected);
                    if (n != null)
                    {
                        strData = n.Name;
                        IC.m_SvSettingCondition.Condition.cFilterType = strData;
                        IC.m_SvSettingCondition.Condition.cFilterTypeId = n.Id.ToString();
                    }

                    // MoveDistance is a string parsed with int.Parse, which throws FormatException
                    // for text such as "" or "1.5". The remaining move fields are copied as they
                    // are.
                    IC.m_SvSettingCondition.Move.DistMove = int.Parse(VMAutoAdjustCondCommWithout.MoveDistance);
                    IC.m_SvSettingCondition.Move.cDistData = VMAutoAdjustCondCommWithout.MoveLengthCalc;
                    IC.m_SvSettingCondition.Move.cDistRota = VMAutoAdjustCondCommWithout.RotationCount;
                    IC.m_SvSettingCondition.Move.cDistDataUnit = VMAutoAdjustCondCommWithout.MoveUnit;
                    IC.m_SvSettingCondition.Move.cDistRotaUnit = VMAutoAdjustCondCommWithout.RotationUnit;

                    break;
                default:
                    break;
            }
            ret = true;
            return ret;
        }
        /// <summary>
        /// 詳細設定結果を表示VMへ反映する
        /// </summary>
        private void ShowDetail()
        {
            // Opens the Nashi_Detail view in a modal popup owned by the adjust screen's window. It
            // returns at once if the page table is missing or lacks that entry.
            List<Control> la_backControl = new List<Control>();
            if (m_WizardViewList == null || !m_WizardViewList.ContainsKey((int)ControlState.Nashi_Detail))
            {
                return;
            }
            // The popup title comes from the BTN_DETAIL resource.
            String title = m_resourceService.GetResourceString(_resxName, "BTN_DETAIL");
            UserControl uc = m_WizardViewList[(int)ControlState.Nashi_Detail];
            // The using block disposes the popup after the dialog and its follow-up steps have
            // run.
            using (ucPopupBaseWindow popDetailWindow = new ucPopupBaseWindow(title, uc, m_container))
            {
                // The gain and overshoot fields are handed to the detail child's SetInit. The cast
                // to ucAutoAdjustDetail holds because CreateWizardViewList stores that type under
                // Nashi_Detail.
                la_backControl.Add(((ucAutoAdjustDetail)uc).uiNumTxtGain);
                la_backControl.Add(((ucAutoAdjustDetail)uc).uiNumTxtOverShoot);
                ((ucAutoAdjustDetailViewModel)uc.DataContext).SetInit(la_backControl);
                // The owner window comes from the adjust screen's view model, so the dialog stays
                // over that window.
                Window owner = m_ajstVm.GetOwnerWindow();
                popDetailWindow.Owner = owner;
                // Caps the popup width at 670 device-independent pixels, the WPF layout unit.
                popDetailWindow.MaxWidth = 670;
                // ShowDialog blocks until the popup closes. DeleteDescriptData and the
                // IsNeedServoOff check run only after the user is done.
                popDetailWindow.ShowDialog();
                ((ucAutoAdjustDetailViewModel)uc.DataContext).DeleteDescriptData();
                // When the detail child reports IsNeedServoOff, the IPControl parameter-write path
                // runs and may offer a software reset or an automatic parameter write, depending
                // on what the axis supports.
                if (((ucAutoAdjustDetailViewModel)uc.DataContext).IsNeedServoOff)
                {
                    CheckChangeParamWriteIPControl();
                }
            }
        }
        /// <summary>
        /// 詳細設定画面情報反映処理
        /// </summary>
        /// <param name="ViewmodelType"></param>
        /// <param name="uc"></param>
        private void ReflectionDetailInfo(int ViewmodelType, UserControl uc)
        {
        }
        /// <summary>
        /// 試運転動作設定画面呼び出して、設定結果を表示VMへ反映する
        /// </summary>
        private void ShowDriveCondition()
        {

            // Shows the drive-pattern view modally. The condition page's values are copied into
            // the pattern view's DataContext, the user edits them, and they are copied back only
            // if that DataContext reports IsNeedAjustReflect.
            List<Control> la_backControl = new List<Control>();
            if (m_WizardViewList == null || !m_WizardViewList.ContainsKey((int)ControlState.Nashi_Detail))
            {
                return;
            }
            // The popup title comes from the BTN_OPERATE_CONDITION resource.
            String title = m_resourceService.GetResourceString(_resxName, "BTN_OPERATE_CONDITION");
            
            UserControl uc = m_WizardViewList[(int)ControlState.Nashi_pattern];
            using (ucPopupBaseWindow popDriveCoditionWindow = new ucPopupBaseWindow(title, uc, m_container))
            {
                // Type 0 copies the condition page's values into the pattern view before SetInit,
                // so SetInit works on the current distance, speed, time, count and pattern
                // settings.
                ReflectionOperateInfo(0, uc);
                // The six input controls are passed to SetInit in this order. The casts hold
                // because Nashi_pattern stores a ucAutoAdjustPattern.
                la_backControl.Add(((ucAutoAdjustPattern)uc).uiMoveDistance);
                la_backControl.Add(((ucAutoAdjustPattern)uc).uiMoveSpeed);
                la_backControl.Add(((ucAutoAdjustPattern)uc).uiAccelerateTime);
                la_backControl.Add(((ucAutoAdjustPattern)uc).uiWaitTime);
                la_backControl.Add(((ucAutoAdjustPattern)uc).uiJOGCount);
                la_backControl.Add(((ucAutoAdjustPattern)uc).cmbOpePattarn);
                // If SetInit returns false, the method returns before the popup is shown, and the
                // using block still disposes the window.
                if(!((ucAutoAdjustPatternViewModel)uc.DataContext).SetInit(la_backControl))
                {
                    return;
                }
                Window owner = m_ajstVm.GetOwnerWindow();
                popDriveCoditionWindow.Owner = owner;
               
                // Modal: control returns here only after the popup closes.
                popDriveCoditionWindow.ShowDialog();
                if (((ucAutoAdjustPatternViewModel)uc.DataContext).IsNeedAjustReflect)
                {
                    // Type 1 writes the edited pattern values back to the condition page. If the
                    // popup closes without IsNeedAjustReflect, the condition page keeps its
                    // values.
                    ReflectionOperateInfo(1, uc);
                }
                
            }
        }
        /// <summary>
        /// 動作条件画面情報反映処理
        /// </summary>
        /// <param name="ViewmodelType"></param>
        /// <param name="uc"></param>
        private void ReflectionOperateInfo(int ViewmodelType, UserControl uc)
        {
            // ViewmodelType 0 copies from the condition child into the pattern view's DataContext,
            // including labels, min/max ranges, graph units and the program-JOG parameter data.
            // Any other value copies back only the edited values, their units, the pattern text
            // and two of the program-JOG fields.
            if (ViewmodelType == 0)
            {
                ((ucAutoAdjustPatternViewModel)uc.DataContext).MoveDistance_Operation_Label = VMAutoAdjustCondCommWithout.MoveDistance_Operation_Label;
                ((ucAutoAdjustPatternViewModel)uc.DataContext).MoveDistance = VMAutoAdjustCondCommWithout.MoveDistance_Operation;
                ((ucAutoAdjustPatternViewModel)uc.DataContext).MoveDistanceUnit = VMAutoAdjustCondCommWithout.MoveDistanceUnit_Operation;
                ((ucAutoAdjustPatternViewModel)uc.DataContext).MoveDistance_Operation_Max = VMAutoAdjustCondCommWithout.MoveDistance_Operation_Max;
                ((ucAutoAdjustPatternViewModel)uc.DataContext).MoveDistance_Operation_Min = VMAutoAdjustCondCommWithout.MoveDistance_Operation_Min;
                ((ucAutoAdjustPatternViewModel)uc.DataContext).MoveSpeed_Label = VMAutoAdjustCondCommWithout.MoveSpeed_Label;
                ((ucAutoAdjustPatternViewModel)uc.DataContext).MoveSpeed = VMAutoAdjustCondCommWithout.MoveSpeed;
                ((ucAutoAdjustPatternViewModel)uc.DataContext).MoveSpeedUnit = VMAutoAdjustCondCommWithout.MoveSpeedUnit;
                ((ucAutoAdjustPatternViewModel)uc.DataContext).MoveSpeed_Max = VMAutoAdjustCondCommWithout.MoveSpeed_Max;
                ((ucAutoAdjustPatternViewModel)uc.DataContext).MoveSpeed_Min = VMAutoAdjustCondCommWithout.MoveSpeed_Min;
                ((ucAutoAdjustPatternViewModel)uc.DataContext).AccelerateTime_Label = VMAutoAdjustCondCommWithout.AccelerateTime_Label;
                ((ucAutoAdjustPatternViewModel)uc.DataContext).AccelerateTime = VMAutoAdjustCondCommWithout.AccelerateTime;
                ((ucAutoAdjustPatternViewModel)uc.DataContext).AccelerateTimeUnit = VMAutoAdjustCondCommWithout.AccelerateTimeUnit;
                ((ucAutoAdjustPatternViewModel)uc.DataContext).AccelerateTime_Max = VMAutoAdjustCondCommWithout.AccelerateTime_Max;
                ((ucAutoAdjustPatternViewModel)uc.DataContext).AccelerateTime_Min = VMAutoAdjustCondCommWithout.AccelerateTime_Min;
                ((ucAutoAdjustPatternViewModel)uc.DataContext).WaitTime_Label = VMAutoAdjustCondCommWithout.WaitTime_Label;
                ((ucAutoAdjustPatternViewModel)uc.DataContext).WaitTime = VMAutoAdjustCondCommWithout.WaitTime;
                ((ucAutoAdjustPatternViewModel)uc.DataContext).WaitTimeUnit = VMAutoAdjustCondCommWithout.WaitTimeUnit;
                ((ucAutoAdjustPatternViewModel)uc.DataContext).WaitTime_Max = VMAutoAdjustCondCommWithout.WaitTime_Max;
                ((ucAutoAdjustPatternViewModel)uc.DataContext).WaitTime_Min = VMAutoAdjustCondCommWithout.WaitTime_Min;
                ((ucAutoAdjustPatternViewModel)uc.DataContext).JOGCount_Label = VMAutoAdjustCondCommWithout.JOGCount_Label;
                ((ucAutoAdjustPatternViewModel)uc.DataContext).JOGCount = VMAutoAdjustCondCommWithout.JOGCount;
                ((ucAutoAdjustPatternViewModel)uc.DataContext).JOGCountUnit = VMAutoAdjustCondCommWithout.JOGCountUnit;
                ((ucAutoAdjustPatternViewModel)uc.DataContext).JOGCount_Max = VMAutoAdjustCondCommWithout.JOGCount_Max;
                ((ucAutoAdjustPatternViewModel)uc.DataContext).JOGCount_Min = VMAutoAdjustCondCommWithout.JOGCount_Min;
                ((ucAutoAdjustPatternViewModel)uc.DataContext).OperatePattern_Label = VMAutoAdjustCondCommWithout.OperatePattern_Label;
                ((ucAutoAdjustPatternViewModel)uc.DataContext).OpePattarnList = VMAutoAdjustCondCommWithout.OpePattarnList;
                ((ucAutoAdjustPatternViewModel)uc.DataContext).SelectOpePattarn = UInt32.MaxValue.ToString();
                ((ucAutoAdjustPatternViewModel)uc.DataContext).SelectOpePattarn = VMAutoAdjustCondCommWithout.OperatePattern;

                ((ucAutoAdjustPatternViewModel)uc.DataContext).GraphXRangeUnit = VMAutoAdjustCondCommWithout.m_GraphXrangeUnit;
                ((ucAutoAdjustPatternViewModel)uc.DataContext).GraphYRangeUnit = VMAutoAdjustCondCommWithout.m_GraphYrangeUnit;
                ((ucAutoAdjustPatternViewModel)uc.DataContext).m_PrgJogPrmInfo = VMAutoAdjustCondCommWithout.m_PrgJogPrmInfo;
                ((ucAutoAdjustPatternViewModel)uc.DataContext).m_SvPacPrgJogPrmList = VMAutoAdjustCondCommWithout.m_SvPacPrgJogPrmList;
                ((ucAutoAdjustPatternViewModel)uc.DataContext).m_prmPrgJogNum = VMAutoAdjustCondCommWithout.m_prmPrgJogNum;
                ((ucAutoAdjustPatternViewModel)uc.DataContext).m_OpePatrnId = VMAutoAdjustCondCommWithout.m_OpePatrnId;

            }
            else
            {
                // The pattern side's MoveDistance maps back to MoveDistance_Operation, not to the
                // condition page's MoveDistance that SetViewSelectData and CanNext parse.
                VMAutoAdjustCondCommWithout.MoveDistance_Operation = ((ucAutoAdjustPatternViewModel)uc.DataContext).MoveDistance;
                VMAutoAdjustCondCommWithout.MoveDistanceUnit_Operation = ((ucAutoAdjustPatternViewModel)uc.DataContext).MoveDistanceUnit;
                VMAutoAdjustCondCommWithout.MoveSpeed = ((ucAutoAdjustPatternViewModel)uc.DataContext).MoveSpeed;
                VMAutoAdjustCondCommWithout.MoveSpeedUnit = ((ucAutoAdjustPatternViewModel)uc.DataContext).MoveSpeedUnit;
                VMAutoAdjustCondCommWithout.AccelerateTime = ((ucAutoAdjustPatternViewModel)uc.DataContext).AccelerateTime;
                VMAutoAdjustCondCommWithout.AccelerateTimeUnit = ((ucAutoAdjustPatternViewModel)uc.DataContext).AccelerateTimeUnit;
                VMAutoAdjustCondCommWithout.WaitTime = ((ucAutoAdjustPatternViewModel)uc.DataContext).WaitTime;
                VMAutoAdjustCondCommWithout.WaitTimeUnit = ((ucAutoAdjustPatternViewModel)uc.DataContext).WaitTimeUnit;
                VMAutoAdjustCondCommWithout.JOGCount = ((ucAutoAdjustPatternViewModel)uc.DataContext).JOGCount;
                VMAutoAdjustCondCommWithout.JOGCountUnit = ((ucAutoAdjustPatternViewModel)uc.DataContext).JOGCountUnit;
                // The selected pattern string becomes OperatePattern, which CanNext parses with
                // uint.Parse when the mode is Inertia_Edit.
                VMAutoAdjustCondCommWithout.OperatePattern = ((ucAutoAdjustPatternViewModel)uc.DataContext).SelectOpePattarn;
                VMAutoAdjustCondCommWithout.OperatePatternText = ((ucAutoAdjustPatternViewModel)uc.DataContext).OpePattarnText;
                // The program-JOG parameter info and list are copied back by reference assignment,
                // so the condition child ends up holding whatever objects the pattern side holds.
                VMAutoAdjustCondCommWithout.m_PrgJogPrmInfo = ((ucAutoAdjustPatternViewModel)uc.DataContext).m_PrgJogPrmInfo;
                VMAutoAdjustCondCommWithout.m_SvPacPrgJogPrmList = ((ucAutoAdjustPatternViewModel)uc.DataContext).m_SvPacPrgJogPrmList;
            }
        }

        /// <summary>
        /// MPMlink切り替え、MPMlink 再接続、qcloadの必要チェックを行う
        /// </summary>
        /// <param name="ServoCompId"></param>
        /// <returns></returns>

        public bool CheckMpMlinkResetNecessary(uint ServoCompId)
        {

            // True only when the component is an MP device and its CM device type is MP
            // controller, PCI or PCI-EX; every other combination gives false. The result chooses
            // the MLINK wording and whether MPLinkReset runs after a software reset.
            bool ret = false;
            // MP Mlinkの判定
            if (m_componentService.GetComponentDeviceType(ServoCompId) == ComponentInfo.DeviceTypeNum.DEVICE_MP)
            {
                // The CM device type is fetched only after the device type check passes.
                ComponentInfo.CMDeviceTypeNum cmDeviceTypeNum = m_componentService.GetComponentCMDeviceType(ServoCompId);
                if (cmDeviceTypeNum == ComponentInfo.CMDeviceTypeNum.DEVICE_MPCONTROLLER || cmDeviceTypeNum == ComponentInfo.CMDeviceTypeNum.DEVICE_PCI
                    || cmDeviceTypeNum == ComponentInfo.CMDeviceTypeNum.DEVICE_PCI_EX)
                {
                    ret = true;
                }
            }
            return ret;
        }

        /// <summary>
        /// デバイスタイプがMPかどうか判定
        /// </summary>
        /// <param name="ServoCompId"></param>
        /// <returns></returns>
        public bool IsDeviceMP(uint ServoCompId)
        {
            // Narrower than CheckMpMlinkResetNecessary: only the MP controller CM type counts. An
            // MP device on PCI gives false here but true there. OnApply uses this on the axis's
            // parent to decide whether to offer the automatic parameter write.
            bool ret = false;
            // MPの判定
            if (m_componentService.GetComponentDeviceType(ServoCompId) == ComponentInfo.DeviceTypeNum.DEVICE_MP &&
                (m_componentService.GetComponentCMDeviceType(ServoCompId) == ComponentInfo.CMDeviceTypeNum.DEVICE_MPCONTROLLER))
            {
                ret = true;
            }
            return ret;
        }
        /// <summary>
        /// 処理ステータス取得
        /// </summary>
        /// <returns>処理ステータス</returns>
        public int GetExecStatus()
        {
            // Returns the raw status, to be compared with the EXEC_STATUS_ constants above: not
            // run, running or calculated.
            return IC.m_execStatus;
        }

        /// <summary>
        /// ウィザード画面変更
        /// </summary>
        /// <param name="viewType">（I-)ウィザード画面タイプ0:基準選択、1:根拠表示</param>
        public void ChangeWizardView(int viewType = 1)
        {

            // viewType 0 returns to the Nashi_Comm condition view at Page1. The default value 1
            // selects Inertia_Value at Page13, the page that CanApply refuses and OnApply handles
            // through the inertia-edit child. Any other value leaves both page and view unchanged.
            switch (viewType)
            {
                case 0:
                    m_ViewNo = (int)ControlState.Nashi_Comm;
                    m_PageNo = (int)PageState.Page1;
                    WizardView = m_WizardViewList[m_ViewNo];
                    break;
                case 1:
                    m_ViewNo = (int)ControlState.Inertia_Value;
                    m_PageNo = (int)PageState.Page13;
                    WizardView = m_WizardViewList[m_ViewNo];
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// サーボオフ処理
        /// </summary>
        /// <param name="Monitor">モニタ値</param>
        /// <returns>true:成功、false:失敗</returns>
        private bool ExecServoOff(ref uint Monitor)
        {
            // Asks the data model to turn the axis servo off. Monitor returns through ref, and
            // CanCancel and CanClose compare it with ServoOFF before clearing the result page's
            // servo flags.
            bool ret = false;
            ret = m_DataModel.AdvTune2ServoOff(m_AxisCompID, ref Monitor);
            return ret;
        }
        /// <summary>
        /// ウィザードボタン表示制御情報を返す
        /// </summary>
        /// <param name="btnInit">（I-)初回起動</param>
        /// <returns>ウィザードボタン表示制御情報</returns>
        public ItemWizardBtnState GetInitBtnState(bool btnInit = true)
        {
            // Chooses the page list by m_OrderCommViewNo, with Ari_Comm and Inertia_Edit sharing
            // the Ari list, and returns the button state of the first entry whose PageNo equals
            // m_PageNo. Example: Nashi_Comm at Page2 returns the state with Apply, Back and the
            // notes button visible.
            ItemWizardBtnState Info = null;
            List<ItemWizardView> wizardList = null;

            Info = new ItemWizardBtnState { VisibilityNext = Visibility.Visible, };

            switch (VMAutoAdjustCondCommWithout.m_OrderCommViewNo)
            {
                case ((int)ControlState.Nashi_Comm):
                    wizardList = m_NashiWizardList;
                    break;
                case ((int)ControlState.Ari_Comm):
                case ((int)ControlState.Inertia_Edit):
                    wizardList = m_AriWizardList;
                    break;
                default:
                    wizardList = m_InertiaWizardList;
                    break;
            }
            Info = wizardList.FirstOrDefault(x => x.PageNo == m_PageNo).WizardBtnState;
            return Info;
        }
        /// <summary>
        /// 戻る押下処理
        /// </summary>
        /// <returns>true:成功、false:失敗</returns>
        public bool CanBack()
        {
            // On the three comm views and the automatic view, Back is refused while a calculation
            // is running, a program JOG is busy, or a result is calculated but not yet applied or
            // discarded. Every other view allows it.
            bool ret = false;

            switch (m_ViewNo)
            {
                case ((int)ControlState.Ari_Comm):
                case ((int)ControlState.Nashi_Comm):
                case ((int)ControlState.Ari_ViewAuto):
                case ((int)ControlState.Inertia_Edit):
                    if ((IC.m_execStatus == EXEC_STATUS_RUNNING)
                            || (IC.m_execPrgJogStatus == PRGJOG_STATUS_BUSY)
                            || (IC.m_execStatus == EXEC_STATUS_CALCULATED))
                    {// 情報取得中、ADVT実行中は何も出来ない
                    }
                    else
                    {
                        ret = true;
                    }
                    break;
                default:
                    ret = true;
                    break;
            }
            return ret;
        }
        /// <summary>
        /// 戻るボタン押下
        /// </summary>
        /// <returns>ウィザードボタン表示制御情報</returns>
        public ItemWizardBtnState OnBack()
        {
            // Steps one page back in the list chosen by m_OrderCommViewNo and turns the servo off
            // for the Nashi_Comm and Inertia_Edit modes. It switches the view only if
            // ReturnParamValue(true) succeeds. It returns null when re-entered, when the current
            // page has no entry, or when that rollback fails.
            ItemWizardBtnState Info = null;
            ItemWizardView CurrView = null;
            List<ItemWizardView> wizardList = null;
            Cursor oldCursor = null;
            // Starts at ServoOFF and is passed by ref to the servo-off calls below, which may
            // overwrite it.
            uint uint_Monitor = (uint)ProgramJog_ServoOperationStatus.ServoOFF;

            try
            {
                oldCursor = Cursor.Current;
                Cursor.Current = Cursors.WaitCursor;
                if (!m_btnBack)
                {
                    m_btnBack = true;
                    // The flag is cleared by a callback queued at ApplicationIdle priority, so a
                    // second click that arrives before the dispatcher goes idle is ignored and
                    // returns null.
                    Application.Current.Dispatcher.BeginInvoke((System.Action)delegate { m_btnBack = false; }, DispatcherPriority.ApplicationIdle);
                    // リストを切り替える
                    wizardList = m_NashiWizardList;

                    // Only Ari_Comm uses the Ari list here; Inertia_Edit walks the Nashi list,
                    // which differs from GetInitBtnState.
                    if(VMAutoAdjustCondCommWithout.m_OrderCommViewNo == (int)ControlState.Ari_Comm)
                    {
                        wizardList = m_AriWizardList;
                    }
                
                    // Example with entries at page numbers 1 and 2: from 2, the entry for 1 is
                    // taken and m_PageNo becomes 1. From 1, no entry has 0, so the first entry is
                    // shown and m_PageNo is set to Page0.
                    if (wizardList.FirstOrDefault(x => x.PageNo == m_PageNo) != null)
                    {
                        var FirstView = wizardList.FirstOrDefault(x => x.PageNo == m_PageNo - 1);
                        if (FirstView == null)
                        {
                            CurrView = wizardList[0];
                            m_PageNo = (int)PageState.Page0;
                        }
                        else
                        {
                            CurrView = FirstView;
                            m_PageNo--;
                        }
                        switch (VMAutoAdjustCondCommWithout.m_OrderCommViewNo)
                        {
                            case ((int)ControlState.Ari_Comm):
                                break;
                            case ((int)ControlState.Nashi_Comm):
                                // For Nashi_Comm, the data model is asked whether the servo is on,
                                // and if it is, the advanced-tuning servo-off runs.
                                if (m_DataModel.GetServoOn(m_AxisCompID, true))
                                {
                                    ExecServoOff(ref uint_Monitor);
                                }
                                break;
                            case ((int)ControlState.Inertia_Edit):
                                // For Inertia_Edit, the result page's IsServoOn flag decides
                                // instead, and the program-JOG servo-off call is used.
                                if (VMAutoAdjustAutomatic.IsServoOn)
                                {//サーボオン？
                                    m_DataModel.PrgJogServoOff(m_AxisCompID, ref uint_Monitor);
                                }
                                break;
                            default:
                                break;
                        }
                        // ReturnParamValue(true) is the same rollback CanCancel and CanClose run
                        // when initial values were written. Only when it succeeds is the
                        // init-setting flag cleared and the earlier view shown.
                        if (VMAutoAdjustAutomatic.ReturnParamValue(true))
                        {
                            IC.m_AutoAjustInitSetting = false;
                            m_ViewNo = CurrView.ViewNo;
                            Info = CurrView.WizardBtnState;
                            // WizardView changes last, after m_ViewNo, so CanBack and
                            // SetViewSelectData already see the view that is now shown.
                            WizardView = m_WizardViewList[CurrView.ViewNo];
                        }
                    }
                }
                return Info;
            }

            finally
            {
                // Restores the cursor on every return, including the re-entry case where no work
                // was done.
                Cursor.Current = oldCursor;
            }
        }
        /// <summary>
        /// 進む押下可否判定処理
        /// </summary>
        /// <returns>true:成功、false:失敗</returns>
        public bool CanNext()
        {
            // Validates the current page and, on page number 1, writes the selections to the servo
            // and may write initial parameter values. Page number 0 has its own check, and every
            // other page passes.
            bool ret = false;
            bool bl_ret = true;

            // Edit permission passed with the initial parameter values. It stays 0 if
            // m_OrderCommViewNo is none of the three comm views.
            ushort ushort_EditPermission = 0;

            switch (m_PageNo)
            {
                case 0://not use
                    if ((m_DataModel.CheckShipmentInertia(IC.m_prmInfo) &&
                        (m_msgboxService.ShowMsg(m_resourceService.GetResourceString(_resxName, "MSG_INERTIA_CAUTION"),
                                        MessageBoxButtons.OKCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2)
                            == DialogResult.Cancel)) || (m_DataModel.CheckAdvTuneUsageRestrictions(m_AxisCompID)))
                    {
                    }
                    else
                    {
                        bl_ret = true;
                    }
                    break;
                case 1:
                    // For Nashi_Comm, the condition child checks the move-related inputs. For the
                    // other modes, only the inertia text box of the Ari_Comm view is validated
                    // here.
                    if (VMAutoAdjustCondCommWithout.m_OrderCommViewNo == (int)ControlState.Nashi_Comm)
                    {
                        bl_ret = VMAutoAdjustCondCommWithout.CheckInputMoveRelationValue();
                    }
                    else
                    {
                        ucAutoAdjustCondCommWithout condCommView = null;
                        condCommView = (ucAutoAdjustCondCommWithout)m_WizardViewList[(int)ControlState.Ari_Comm];
                        // On invalid inertia text, a warning is shown, the last accepted
                        // m_inertiaValue is put back and selected for retyping, and break leaves
                        // the switch with bl_ret false. The write and the initial-parameter prompt
                        // are skipped.
                        if (!condCommView.uiNumTxtInertia.InputCheck(condCommView.uiNumTxtInertia.Text))
                        {
                                m_msgboxService.ShowMsg(m_resourceService.GetResourceString(_resxName, "MSG_INERTIA_ERR_DATA"),
                                MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                            condCommView.uiNumTxtInertia.Text = VMAutoAdjustCondCommWithout.m_inertiaValue.ToString();
                            condCommView.uiNumTxtInertia.Focus();
                            condCommView.uiNumTxtInertia.SelectAll();
                            bl_ret = false;
                            break;
                        }
                    }

                    if (bl_ret == true)
                    {
                        // Fills IC.m_SvSettingCondition from the condition page before the
                        // mode-specific write.
                        SetViewSelectData();
                        if (VMAutoAdjustCondCommWithout.m_OrderCommViewNo == (int)ControlState.Nashi_Comm)
                        {
                            // For Nashi_Comm, the four selections go to the servo through
                            // WriteSvSelectData. The same ids and move values are copied into
                            // m_SvRegisterCondition as text, which CheckServoValueEdit later
                            // compares with the page to detect edits.
                            IC.m_condition.mode = VMAutoAdjustCondCommWithout.InertiaSelected;
                            IC.m_condition.level = VMAutoAdjustCondCommWithout.ModeSelected;
                            IC.m_condition.filtertype = VMAutoAdjustCondCommWithout.MechanismSelected;
                            IC.m_condition.move = int.Parse(VMAutoAdjustCondCommWithout.MoveDistance);
                            bl_ret = m_DataModel.WriteSvSelectData(IC.m_condition);
                            IC.m_SvRegisterCondition.Condition.cInertiaId = VMAutoAdjustCondCommWithout.InertiaSelected.ToString();
                            IC.m_SvRegisterCondition.Condition.cGainLevelId = VMAutoAdjustCondCommWithout.ModeSelected.ToString();
                            IC.m_SvRegisterCondition.Condition.cFilterTypeId = VMAutoAdjustCondCommWithout.MechanismSelected.ToString();
                            IC.m_SvRegisterCondition.Move.cDistData = VMAutoAdjustCondCommWithout.MoveLengthCalc;
                            IC.m_SvRegisterCondition.Move.cDistRota = VMAutoAdjustCondCommWithout.RotationCount;
                            IC.m_SvRegisterCondition.Move.DistMove = int.Parse(VMAutoAdjustCondCommWithout.MoveDistance);
                        }
                        else
                        {
                            // The other modes write only level and filter type through
                            // WriteSvSelectDataAATEX; the inertia value goes through
                            // SetInertiaValue below.
                            IC.m_conditionAatex.level = VMAutoAdjustCondCommWithout.ModeSelected;
                            IC.m_conditionAatex.filtertype = VMAutoAdjustCondCommWithout.MechanismSelected;
                            bl_ret = m_DataModel.WriteSvSelectDataAATEX(IC.m_conditionAatex);
                            // If setting the inertia value fails, the switch is left with bl_ret
                            // false. The rest of this case is skipped, including the
                            // initial-parameter prompt.
                            if(!VMAutoAdjustCondCommWithout.SetInertiaValue())
                            {
                                bl_ret = false;
                                break;
                            }
                            if(VMAutoAdjustCondCommWithout.m_OrderCommViewNo == (int)ControlState.Inertia_Edit)
                            {
                                // For Inertia_Edit, the operate pattern string is parsed with
                                // uint.Parse, the pattern child resolves the direction, and the
                                // result is copied to the result page's DirectionRotation.
                                uint ajst_dir = uint.Parse(VMAutoAdjustCondCommWithout.OperatePattern);
                                VMAutoAdjustPattern.GetDirection(ajst_dir);
                                VMAutoAdjustAutomatic.DirectionRotation = VMAutoAdjustPattern.DirectionRotation;
                            }

                            // Only the gain level and filter ids are recorded for these modes.
                            // CheckServoValueEdit compares inertia by its value text instead.
                            IC.m_SvRegisterCondition.Condition.cGainLevelId = VMAutoAdjustCondCommWithout.ModeSelected.ToString();
                            IC.m_SvRegisterCondition.Condition.cFilterTypeId = VMAutoAdjustCondCommWithout.MechanismSelected.ToString();

                        }
                    }

                    // ここでmultcheckの全てをクリアしておく。
                    IC.m_AutoAjustInitSetting = false;

                    // Called on every page-1 pass that gets this far, before IsTuningParaChecked
                    // is read.
                    VMAutoAdjustCondCommWithout.GetParamValueInfo();

                    if ((VMAutoAdjustCondCommWithout.IsTuningParaChecked))
                    {
                        // The user must confirm writing initial values. OK sets the init flag, so
                        // a later Back, Cancel or Close rolls the parameters back with
                        // ReturnParamValue(true). Cancel ends Next with bl_ret false.
                        if (m_msgboxService.ShowMsg(m_resourceService.GetResourceString(_resxName, "MSG_INITSTART"),
                                        MessageBoxButtons.OKCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2)
                            == DialogResult.OK)
                        {
                            IC.m_AutoAjustInitSetting = true;

                            if (VMAutoAdjustCondCommWithout.m_OrderCommViewNo == (int)ControlState.Nashi_Comm)
                            {
                                // Nashi_Comm writes with S2_3 permission; Ari_Comm and
                                // Inertia_Edit write with S2_3_AND_S3.
                                ushort_EditPermission = (ushort)PrmEditPermission.S2_3;
                            }
                            else if (VMAutoAdjustCondCommWithout.m_OrderCommViewNo == (int)ControlState.Ari_Comm
                                || VMAutoAdjustCondCommWithout.m_OrderCommViewNo == (int)ControlState.Inertia_Edit)
                            {
                                ushort_EditPermission = (ushort)PrmEditPermission.S2_3_AND_S3;
                            }

                            // A failed write ends the case with bl_ret false before
                            // IsTuningParaChecked is cleared. m_AutoAjustInitSetting has already
                            // been set true by that point.
                            if (!m_DataModel.SetInitialParamValue((ushort)VMAutoAdjustCondCommWithout.m_InitPrmNum,
                                                                     VMAutoAdjustCondCommWithout.m_InitPrmIdList,
                                                                     VMAutoAdjustCondCommWithout.m_InitPrmValueList,
                                                                     ushort_EditPermission))
                            {
                                bl_ret = false;
                                break;
                            }
                        }

                        else
                        {
                            bl_ret = false;
                            break;
                        }

                        // Reached only after the user accepted and the initial values were
                        // written.
                        VMAutoAdjustCondCommWithout.IsTuningParaChecked = false;
                    }
                    break;

                default:
                    bl_ret = true;
                    break;
            }
            if (bl_ret)
            {
                ret = true;
            }
            return ret;
        }

        /// <summary>
        /// 進むボタン押下
        /// </summary>
        /// <returns>ウィザードボタン表示制御情報</returns>
        public ItemWizardBtnState OnNext()
        {
            // Moves to the next page entry and initializes its view. Unlike OnBack, it turns no
            // servo off, rolls nothing back, and does not call CanNext itself. It returns null on
            // re-entry or when the current page has no entry.
            ItemWizardBtnState Info = null;
            ItemWizardView CurrView = null;
            List<ItemWizardView> wizardList = null;

            if (!m_btnNext)
            {
                m_btnNext = true;
                // Same idle-cleared re-entry guard as OnBack, with its own flag.
                Application.Current.Dispatcher.BeginInvoke((System.Action)delegate { m_btnNext = false; }, DispatcherPriority.ApplicationIdle);
                // リストを切り替える
                wizardList = m_NashiWizardList;
                if (VMAutoAdjustCondCommWithout.m_OrderCommViewNo == (int)ControlState.Ari_Comm)
                {
                    wizardList = m_AriWizardList;
                }

                if (wizardList.FirstOrDefault(x => x.PageNo == m_PageNo) != null)
                {
                    // Example with entries at page numbers 1 and 2: from 1, the entry for 2 is
                    // taken. From 2, no entry has 3, so the list wraps to its first entry and
                    // m_PageNo becomes Page0.
                    var FirstView = wizardList.FirstOrDefault(x => x.PageNo == m_PageNo+1);
                    if (FirstView == null)
                    {
                        CurrView = wizardList[0];
                        m_PageNo = (int)PageState.Page0;
                    }
                    else
                    {
                        CurrView = FirstView;
                        m_PageNo++;
                    }
                    // m_ViewNo is updated before InitView and before WizardView changes, so the
                    // child view model is prepared before the new view is assigned.
                    m_ViewNo = CurrView.ViewNo;
                    InitView(CurrView.ViewNo);
                    Info = CurrView.WizardBtnState;
                    WizardView = m_WizardViewList[CurrView.ViewNo];
                }
            }
            return Info;
        }
        /// <summary>
        /// 適用ボタン押下判定
        /// </summary>
        /// <returns>true:表示可能</returns>
        public bool CanApply()
        {
            // On Page2, Apply is allowed only once a result is calculated (status 3, the value of
            // EXEC_STATUS_CALCULATED). On Page13 it is always refused, and all other pages allow
            // it.
            bool ret = false;
            switch (m_PageNo)
            {
                case (int)PageState.Page2:
                    if (IC.m_execStatus == 3)
                    {
                        ret = true;
                    }
                    break;
                case (int)PageState.Page13:
                    break;
                default:
                    ret = true;
                    break;
            }
            return ret;
        }
        /// <summary>
        /// 適切押下処理
        /// </summary>
        public void OnApply()
        {
            // On Page2, saves the calculated result through the model for the current mode and
            // returns the status to not-run. On Page13, stores the edited inertia value. Other
            // pages, and a re-entered call, do nothing.
            Cursor oldCursor = null;

            if (!m_btnApply)
            {
                m_btnApply = true;
                // Same idle-cleared re-entry guard as OnBack and OnNext.
                Application.Current.Dispatcher.BeginInvoke((System.Action)delegate { m_btnApply = false; }, DispatcherPriority.ApplicationIdle);
                switch (m_PageNo)
                {
                    case (int)PageState.Page2:
                    
                        oldCursor = Cursor.Current;
                        Cursor.Current = Cursors.WaitCursor;
                        try
                        {
                            // Nashi_Comm saves through AdvTune2SaveAndCompleteIF; the other modes
                            // save through AATExSaveAndCompleteIF. Both send the SAVE request.
                            if (VMAutoAdjustCondCommWithout.m_OrderCommViewNo == (int)ControlState.Nashi_Comm)
                            {
                                if (!m_DataModel.AdvTune2SaveAndCompleteIF(m_AxisCompID, (ushort)SaveAndCompleteServoParameter.SAVE))
                                {
                                    // The model has recorded the refused save; it is shown, and
                                    // the wizard stays as it was.
                                    m_errorService.ShowError(m_errorService.GetLastError());
                                    return;
                                }
                                // After a successful save, the status returns to not-run and
                                // progress is marked as ended. CanApply then refuses Page2 and the
                                // close checks skip the discard prompt.
                                IC.m_execStatus = EXEC_STATUS_NOT_RUN;
                                IC.m_progressStatus = (int)TuningCommon.PROGRESS_STATUS.EXECUTE_ENDDED;
                            }
                            else
                            {
                                if (!m_DataModel.AATExSaveAndCompleteIF(m_AxisCompID, (ushort)SaveAndCompleteServoParameter.SAVE))
                                {
                                    // The model has recorded the refused save; it is shown, and
                                    // the wizard stays as it was.
                                    m_errorService.ShowError(m_errorService.GetLastError());
                                    return;
                                }
                                IC.m_execStatus = EXEC_STATUS_NOT_RUN;
                                IC.m_progressStatus = (int)TuningCommon.PROGRESS_STATUS.EXECUTE_ENDDED;
                                // MP接続先の場合の確認
                                uint uint_ParentId = m_componentService.GetComponentParentID(m_AxisCompID);

                                if (IsDeviceMP(uint_ParentId) && m_msgboxService.ShowMsg(m_resourceService.GetResourceString(_resxName, "MSG_AUTO_AUTOPARAM"),
                                                MessageBoxButtons.OKCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.OK)
                                {
                                    m_DataModel.ConnectMPWriteAutoParam(m_AxisCompID);
                                }
                            }
                        }
                        catch (Exception ex)
                        {
                            // A save that threw is shown, and the wizard stays as it was.
                            m_errorService.SetErrorException(ex);
                            m_errorService.ShowError(m_errorService.GetLastError());
                            return;
                        }
                        finally
                        {
                            Cursor.Current = oldCursor;
                        }
                        // Reached only when nothing above threw.
                        IC.m_AutoAjustInitSetting = false;
                        break;
                    case (int)PageState.Page13:
                        // 編集結果をＷＩＺＡＲＤＶｉｅｗに表示させる
                        oldCursor = Cursor.Current;
                        Cursor.Current = Cursors.WaitCursor;
                        try
                        {
                            // If SetInertiaValue throws, the method returns without a message once
                            // finally has restored the cursor.
                            VMInertiaEdit.SetInertiaValue();
                        }
                        catch
                        {
                            return;
                        }
                        finally
                        {
                            Cursor.Current = oldCursor;
                        }
                        break;
                    default:
                        break;
                }
            }
        }
        /// <summary>
        /// 結果保存
        /// </summary>
        private void OnSave()
        {
        }
        /// <summary>
        /// 閉じる押下可否判定
        /// </summary>
        /// <returns>true:成功、false:失敗</returns>
        public bool CanCancel()
        {
            // Returns true and sets m_CancelFlg only after the unsaved-edit, result-discard and
            // rollback checks pass. While m_CancelFlg is set, later calls return false without
            // asking, until OnCancel clears it.
            bool ret = false;
            string MsgStr = string.Empty;
            int viewNo = 0;

            if (!IC.m_CancelFlg)
            {
                //モジュールへ制御情報を渡す
                if (m_PageNo == (int)PageState.Page1 || m_PageNo == (int)PageState.Page1)
                {
                    //　編集判定
                    if (!CheckServoValueEdit())
                    {
                        // The condition child's AjustTitle fills the edit-check message. Cancel
                        // keeps the wizard open.
                        MsgStr = string.Format(m_resourceService.GetResourceString(_resxName, "MSG_EDIT_CHECK"), VMAutoAdjustCondCommWithout.AjustTitle);
                        if (m_msgboxService.ShowMsg(MsgStr, MessageBoxButtons.OKCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.Cancel)
                        {
                            ret = false;
                            return ret;
                        }
                    }
                }
                else if (m_PageNo == (int)PageState.Page13)
                {
                    //　編集判定
                    if (VMInertiaEdit.InertiaValue != VMInertiaEdit.m_inertiaValue)
                    {
                        // On the inertia page, an edit is any difference between the displayed and
                        // stored inertia values.
                        MsgStr = string.Format(m_resourceService.GetResourceString(_resxName, "MSG_EDIT_CHECK"), VMInertiaEdit.AjustTitle);
                        if (m_msgboxService.ShowMsg(MsgStr, MessageBoxButtons.OKCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.Cancel)
                        {
                            ret = false;
                            return ret;
                        }
                    }
                }

                // Page1 and Page2 go through the run-state checks below. Any other page allows
                // cancel straight away.
                viewNo = VMAutoAdjustCondCommWithout.m_OrderCommViewNo;
                if (m_PageNo == (int)PageState.Page1 || m_PageNo == (int)PageState.Page2)
                {
                    // While a calculation is running nothing is allowed, and ret stays false.
                    if (IC.m_execStatus != EXEC_STATUS_RUNNING)
                    {
                        if (IC.m_execStatus == EXEC_STATUS_CALCULATED)
                        {
                            // A calculated result needs two steps: the user must agree to discard
                            // it, and then ReturnParamValue(false) must succeed. Either refusal
                            // keeps the wizard open with the status still calculated.
                            if (!CheckAjustResultCommit())
                            {// 算出済みの時
                                return ret;
                            }
                            if (!VMAutoAdjustAutomatic.ReturnParamValue(false))
                            {//２世代調整結果を戻す
                                return ret;
                            }
                            IC.m_execStatus = EXEC_STATUS_NOT_RUN;
                        }
                        else if (IC.m_AutoAjustInitSetting)
                        {
                            // With no calculated result but with initial values written by
                            // CanNext, ReturnParamValue(true) restores them first. A failed
                            // restore keeps the flag set and the wizard open.
                            if (!VMAutoAdjustAutomatic.ReturnParamValue(true))
                            {//調整結果を戻す
                                return ret;
                            }
                            IC.m_AutoAjustInitSetting = false;
                        }

                        // A busy program JOG blocks cancel, and ret stays false.
                        if (IC.m_execPrgJogStatus != PRGJOG_STATUS_BUSY)
                        {
                            if (viewNo == (int)ControlState.Nashi_Comm)
                            {
                                // Only a Nashi_Comm run marked as canceling needs the servo turned
                                // off. A failed servo-off keeps the wizard open. The result page's
                                // servo flags are cleared only when the monitor reports ServoOFF.
                                if (IC.m_progressStatus == PROGRESS_STATUS_CANCELING)
                                {
                                    if (m_DataModel.GetServoOn(m_AxisCompID, true))
                                    {
                                        uint uint_Monitor = (uint)ProgramJog_ServoOperationStatus.ServoOFF;
                                        if (!ExecServoOff(ref uint_Monitor))
                                        {
                                            return ret;
                                        }

                                        if (uint_Monitor == (uint)ProgramJog_ServoOperationStatus.ServoOFF)
                                        {
                                            VMAutoAdjustAutomatic.IsServoOn = false;
                                            VMAutoAdjustAutomatic.IsStartAjst = false;
                                            VMAutoAdjustAutomatic.EnabledStartAjst = false;
                                        }
                                    }
                                    IC.m_progressStatus = (int)TuningCommon.PROGRESS_STATUS.EXECUTE_ENDDED;
                                }

                            }
                            else if (viewNo == (int)ControlState.Ari_Comm)
                            {
                                //状況確認に保存
                                IC.m_progressStatus = (int)TuningCommon.PROGRESS_STATUS.EXECUTE_ENDDED;
                            }
                            else if (viewNo == (int)ControlState.Inertia_Edit)
                            {
                                // プログラムjog
                                MsgStr = string.Format(m_resourceService.GetResourceString(_resxName, "MSG_PRGJOG_CANCEL"));
                                // For Inertia_Edit, the user sees the MSG_PRGJOG_CANCEL warning,
                                // and cancel still proceeds.
                                m_msgboxService.ShowMsg(MsgStr, MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                            }
                            ret = true;
                            IC.m_CancelFlg = true;
                        }
                    }
                }
                else
                {
                    ret = true;
                    IC.m_CancelFlg = true;
                }
            }
            return ret;
        }
        /// <summary>
        /// 中止ボタン押下
        /// </summary>
        public void OnCancel()
        {
            // Ends the mode selected by m_OrderCommViewNo, clears m_CancelFlg so CanCancel checks
            // again next time, and closes the notes popup. A call that arrives before the
            // dispatcher goes idle returns at once.
            if (m_btnCancel)
            {
                return;
            }
            m_btnCancel = true;
            Application.Current.Dispatcher.BeginInvoke((System.Action)delegate { m_btnCancel = false; }, DispatcherPriority.ApplicationIdle);

            switch (VMAutoAdjustCondCommWithout.m_OrderCommViewNo)
            {
                case (int)ControlState.Ari_Comm:
                    //共振比基準
                    EndAatex();
                    break;
                case (int)ControlState.Inertia_Edit:
                    //プログラムJOG操作
                    EndPrgJog();
                    break;
                case (int)ControlState.Nashi_Comm:
                    //無し
                    EndAdvTune();
                    break;
                default:
                    break;
            }

            // Cleared after the mode has ended, so the next CanCancel starts its checks from
            // scratch.
            IC.m_CancelFlg = false;
            if (m_pop != null)
            {
                m_pop.Close();
                m_pop = null;
            }
        }
        /// <summary>
        /// 閉じる押下可否判定
        /// </summary>
        /// <returns>true:成功、false:失敗</returns>
        /// 
        public bool CanClose()
        {
            // Same checks as CanCancel, with the main screen title in the edit messages. On
            // success, it also ends the running mode in the model and publishes an end notice. A
            // refusal after the result checks closes the notes popup before returning false.
            bool ret = false;
            bool bl_ret = false;
            string MsgStr = string.Empty;
            int viewNo = 0;

            // While m_CloseFlg is set, later calls return true without asking, until SetAjstMode
            // clears the flag.
            if (!IC.m_CloseFlg)
            {
                //モジュールへ制御情報を渡す
                if (m_PageNo == (int)PageState.Page1 || m_PageNo == (int)PageState.Page1)
                {
                    //　編集判定
                    if (!CheckServoValueEdit())
                    {
                        // Unlike CanCancel, the message names the TITLE_MAIN screen rather than
                        // the condition page's title.
                        MsgStr = string.Format(m_resourceService.GetResourceString(_resxName, "MSG_EDIT_CHECK"), m_resourceService.GetResourceString(_resxName, "TITLE_MAIN"));
                        if (m_msgboxService.ShowMsg(MsgStr, MessageBoxButtons.OKCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.Cancel)
                        {
                            ret = false;
                            return ret;
                        }
                    }
                }
                else if (m_PageNo == (int)PageState.Page13)
                {
                    //　編集判定
                    if (VMInertiaEdit.InertiaValue != VMInertiaEdit.m_inertiaValue)
                    {
                        MsgStr = string.Format(m_resourceService.GetResourceString(_resxName, "MSG_EDIT_CHECK"), m_resourceService.GetResourceString(_resxName, "TITLE_MAIN"));
                        if (m_msgboxService.ShowMsg(MsgStr, MessageBoxButtons.OKCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.Cancel)
                        {
                            ret = false;
                            return ret;
                        }
                    }
                }

                viewNo = VMAutoAdjustCondCommWithout.m_OrderCommViewNo;
                // Page1 and Page2 need the run-state checks; any other page goes straight to
                // ending the mode.
                if (m_PageNo == (int)PageState.Page1 || m_PageNo == (int)PageState.Page2)
                {
                    // 計算中ではない
                    if (IC.m_execStatus != EXEC_STATUS_RUNNING)
                    {
                        // 状態が算出済みの場合
                        if (IC.m_execStatus == EXEC_STATUS_CALCULATED)
                        {
                            // A declined discard or a failed rollback closes the notes popup and
                            // returns false, leaving the status calculated.
                            if (!CheckAjustResultCommit())
                            {// 算出済みの時
                                PopupClose();
                                return ret;
                            }
                            if (!VMAutoAdjustAutomatic.ReturnParamValue(false))
                            {//２世代調整結果を戻す
                                PopupClose();
                                return ret;
                            }
                            IC.m_execStatus = EXEC_STATUS_NOT_RUN;
                        }
                        else if (IC.m_AutoAjustInitSetting)
                        {
                            if (!VMAutoAdjustAutomatic.ReturnParamValue(true))
                            {//調整結果を戻す
                                PopupClose();
                                return ret;
                            }
                            IC.m_AutoAjustInitSetting = false;
                        }

                        // プログラムJOGではない場合
                        if (IC.m_execPrgJogStatus != PRGJOG_STATUS_BUSY)
                        {
                            if (viewNo == (int)ControlState.Nashi_Comm)
                            {
                                // As in CanCancel, only a Nashi_Comm run marked as canceling turns
                                // the servo off, and progress is then marked as ended.
                                if (IC.m_progressStatus == PROGRESS_STATUS_CANCELING)
                                {
                                    if (m_DataModel.GetServoOn(m_AxisCompID, true))
                                    {
                                        uint uint_Monitor = (uint)ProgramJog_ServoOperationStatus.ServoOFF;
                                        if (!ExecServoOff(ref uint_Monitor))
                                        {
                                            PopupClose();
                                            return ret;
                                        }

                                        if (uint_Monitor == (uint)ProgramJog_ServoOperationStatus.ServoOFF)
                                        {
                                            VMAutoAdjustAutomatic.IsServoOn = false;
                                            VMAutoAdjustAutomatic.IsStartAjst = false;
                                            VMAutoAdjustAutomatic.EnabledStartAjst = false;
                                        }

                                    }
                                    IC.m_progressStatus = (int)TuningCommon.PROGRESS_STATUS.EXECUTE_ENDDED;
                                }

                            }
                            else if (viewNo == (int)ControlState.Ari_Comm)
                            {
                                //状況確認に保存
                                IC.m_progressStatus = (int)TuningCommon.PROGRESS_STATUS.EXECUTE_ENDDED;
                            }
                            else if (viewNo == (int)ControlState.Inertia_Edit)
                            {
                                // プログラムjog
                                MsgStr = string.Format(m_resourceService.GetResourceString(_resxName, "MSG_PRGJOG_CANCEL"));
                                m_msgboxService.ShowMsg(MsgStr, MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                            }
                            bl_ret = true;
                        }
                    }
                }
                else
                {
                    bl_ret = true;
                }
                // bl_ret gates the model-side end: Ari_Comm ends AATEx, Inertia_Edit ends AATEx
                // and program JOG, and Nashi_Comm ends the advanced tuning. Other view numbers end
                // nothing but still publish the notice.
                if (bl_ret)
                {
                    switch (viewNo)
                    {
                        case (int)ControlState.Ari_Comm:
                            m_DataModel.EndAatex();
                            IC.m_BeginAatexFlg = false;
                            break;

                        case (int)ControlState.Inertia_Edit:
                            m_DataModel.EndAatex();
                            IC.m_BeginAatexFlg = false;
                            m_DataModel.EndPrgJog();
                            IC.m_BeginPrgJogFlg = false;
                            break;

                        case (int)ControlState.Nashi_Comm:
                            //アドバンスチューニング
                            m_DataModel.EndAdvTune();
                            IC.m_BeginAdv2Flg = false;
                            break;
                    }

                    // 終了送信
                    ushort usAxisIndex = 0;
                    // The notice carries a normal-end state, the axis index of this component, the
                    // function ID chosen below, and a result of 0.
                    FuncMessageTuningGuideArgs param = new FuncMessageTuningGuideArgs();

                    // 終了状況を格納
                    param.usExecState = (ushort)(ExecCtrlState.EXEC_CTRL_NORMAL_END);
                    // サーボIDを格納(処理中止でサーボが落ちていても終了する)
                    usAxisIndex = (ushort)(m_componentService.GetComponent(m_AxisCompID).GetAxisIndex());
                    param.unAxisNo = usAxisIndex;

                    // viewNo comes from m_OrderCommViewNo, so the gain-adjust function ID is sent
                    // only when it equals Nashi_ViewAuto. Every other value sends
                    // FUNC_EXECUTE_ADVT_ID.
                    if (viewNo == (int)ControlState.Nashi_ViewAuto)
                    {
                        param.nFuncID = FUNC_EXECUTE_GAIN_YN_ID;
                    }
                    else
                    {
                        param.nFuncID = FUNC_EXECUTE_ADVT_ID;
                    }
                    param.nResult = 0;

                    // 通知
                    m_eventAggregator.GetEvent<FuncMessageTuningGuideEvents>().Publish(param);

                    // Setting m_CloseFlg makes later CanClose calls return true at once.
                    IC.m_CloseFlg = true;
                    ret = true;
                }
            }
            else
            {
                ret = true;
            }
            // The notes popup is closed on every path that reaches here, whether or not closing
            // was allowed.
            if (m_pop != null)
            {
                m_pop.Close();
                m_pop = null;
            }
            return ret;
        }

        /// <summary>
        /// 編集判定
        /// </summary>
        /// <returns>true:入力値変更無し false:入力値変更あり</returns>
        private bool CheckServoValueEdit()
        {
            // Returns true when nothing differs from what CanNext recorded in
            // m_SvRegisterCondition; any mismatch clears editFlg. Example: after Next with
            // MoveDistance "100", changing it to "200" makes DistMove 100 differ from 200, so
            // false is returned and the caller asks before closing.
            bool ret = false;
            bool editFlg = true;

            switch (VMAutoAdjustCondCommWithout.m_OrderCommViewNo)
            {
                //無し
                case (int)ControlState.Nashi_Comm:
                    // For Nashi_Comm, the move values are compared first and the inertia id only
                    // if they match. The check is skipped while Move is null.
                    if(IC.m_SvRegisterCondition.Move != null)
                    { 
                        if (IC.m_SvRegisterCondition.Move.cDistData != VMAutoAdjustCondCommWithout.MoveLengthCalc
                            || IC.m_SvRegisterCondition.Move.cDistRota != VMAutoAdjustCondCommWithout.RotationCount
                            || IC.m_SvRegisterCondition.Move.DistMove != int.Parse(VMAutoAdjustCondCommWithout.MoveDistance))
                        {
                            editFlg = false;
                        }
                        else if (IC.m_SvRegisterCondition.Condition.cInertiaId != VMAutoAdjustCondCommWithout.InertiaSelected.ToString())
                        {
                            editFlg = false;
                        }
                    }
                    break;

                //共振比基準
                case (int)ControlState.Ari_Comm:
                //プログラムJOG操作
                case (int)ControlState.Inertia_Edit:
                    // For Ari_Comm and Inertia_Edit, the stored and displayed inertia values are
                    // compared as text, so "1.0" and "1" count as different.
                    if (!VMAutoAdjustCondCommWithout.m_inertiaValue.ToString().Equals(VMAutoAdjustCondCommWithout.InertiaValue.ToString()))
                    {
                        editFlg = false;
                    }
                    break;
            }

            // Gain level and filter ids are compared for every mode whenever Condition is present,
            // after the mode-specific checks.
            if(IC.m_SvRegisterCondition.Condition != null)
            {
                if (IC.m_SvRegisterCondition.Condition.cFilterTypeId != VMAutoAdjustCondCommWithout.MechanismSelected.ToString() 
                || IC.m_SvRegisterCondition.Condition.cGainLevelId != VMAutoAdjustCondCommWithout.ModeSelected.ToString())
                {
                    editFlg = false;
                }
            }


            if (editFlg)
            {
                ret = true;
            }
            return ret;
        }
        /// <summary>
        /// 調整結果の破棄確認
        /// </summary>
        /// <returns>true:問題なし false:キャンセル</returns>
        private bool CheckAjustResultCommit()
        {
            // Any answer other than Cancel counts as consent to discard. Button2 makes Cancel the
            // default, so pressing Enter keeps the result.
            bool ret = false;
            if (m_msgboxService.ShowMsg(m_resourceService.GetResourceString(_resxName, "MSG_RESULT_DISCARD"),
                                   MessageBoxButtons.OKCancel, MessageBoxIcon.Information, MessageBoxDefaultButton.Button2) != DialogResult.Cancel)
            {
                ret = true;
            }
            return ret;
        }

        /// <summary>
        /// 適正化パラメータの変更チェック
        /// </summary>
        /// <returns>true:変更あり false:変更無し</returns>
        private bool CheckChangeParamWrite()
        {
            // If the axis supports command-control tuning, a software reset is offered only when
            // CanFuncExecute returns SUCCESS; otherwise a message says the reset cannot run and
            // false results. Axes without that support go to the automatic parameter write
            // instead.
            bool ret = false;
            // The component's axis index is narrowed to ushort for the support check and the reset
            // steps.
            ushort axisIndex = (ushort)(m_componentService.GetComponent(m_AxisCompID).GetAxisIndex());

            //対応機能確認
            if (m_functionCompatible.IsFunctionSupportIF(axisIndex, (SigmaFuncExecuteID)FUNC_EXECUTE_CMD_CTRL_TUNING_ID))
            {
                //SWリセット、前提ロック解除チェック
                if (m_functionService.CanFuncExecute((SigmaFuncExecuteID)FUNC_EXECUTE_CMD_CTRL_TUNING_ID, m_AxisCompID) != (uint)SigmaReturnCode.SUCCESS)
                {
                    //SWリセット実行不可メッセージ
                    string MsgResxName = m_resourceService.GetResourceString(_resxName, "MSG_ADVT2_NOT_SWRESET");
                    m_msgboxService.ShowMsg(MsgResxName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
                }
                else
                {
                    if (SwResetProcStart(axisIndex))
                    {
                        ret = true;
                    }
                }
            }
            else
            {
                //オート適正化リードライト
                if (AutoParamProcStart(axisIndex))
                {
                    ret = true;
                }
            }

            return ret;
        }

        /// <summary>
        /// SWリセット手順開始
        /// </summary>
        /// <param name="axisIndex">軸ID</param>
        /// <returns>true:問題なし false:キャンセル</returns>
        private bool SwResetProcStart(ushort axisIndex)
        {
            // Asks for confirmation, using the MLINK wording when CheckMpMlinkResetNecessary
            // holds, then shows a progress window and runs the reset. True is returned after a
            // declined prompt and after a failed or completed reset; false only when the MPLink
            // reset fails.
            bool ret = false;
            bool MplinkFlg = false;
            string MsgResxName = string.Empty;
            Cursor oldCursor = null;
            bool progFlg = false;


            try
            {
                //SWリセットチェック
                MsgResxName = m_resourceService.GetResourceString(_resxName, "MSG_STARTSOFTRESET_MLINK");
                MplinkFlg = CheckMpMlinkResetNecessary(axisIndex);
                if (!MplinkFlg)
                {
                    MsgResxName = m_resourceService.GetResourceString(_resxName, "MSG_STARTSOFTRESET");
                }

                // Button2 makes Cancel the default answer. Only OK starts the reset.
                if (m_msgboxService.ShowMsg(MsgResxName, MessageBoxButtons.OKCancel, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2) == DialogResult.OK)
                {
                    oldCursor = Cursor.Current;
                    Cursor.Current = Cursors.WaitCursor;
                    //SWリセット実行ステータス表示
                    string ResxName = m_resourceService.GetResourceString(_infra_resxName, "MSG_SWRESET_EXECUTION");
                    m_pwService.CreateProgressWindow(ProgressType.SERVO, ResxName);
                    m_pwService.ShowProgressWindow();
                    // progFlg records that a reset was started, so finally can show the post-reset
                    // warning. A failed SwResetStart clears it; a failed MPLinkReset returns with
                    // it still set, so the warning appears then too.
                    progFlg = true;

                    //SWリセット実行
                    if (!m_DataModel.SwResetStart(m_AxisCompID))
                    {
                        progFlg = false;
                    }
                    else
                    {
                        //MPLink再接続
                        if (MplinkFlg)
                        {
                            // The MPLink reconnect runs only after a successful reset and only for
                            // the MP CM types that CheckMpMlinkResetNecessary accepts.
                            if (!m_DataModel.MPLinkReset(m_AxisCompID))
                            {
                                return ret;
                            }
                        }

                        // USBの更新をする
                        if (m_componentService.GetComponentDeviceType(axisIndex) == ComponentInfo.DeviceTypeNum.DEVICE_USB)
                        {
                            m_functionServo.YeConnectUSBDeviceUpdateIF(0);
                        }
                    }
                }

                ret = true;
            }
            finally
            {
                // CloseProgressWindow runs on every path, including a declined prompt where no
                // window was created.
                m_pwService.CloseProgressWindow();
                if (progFlg)
                {
                    //SWリセット防止メッセージ
                    string ResxName = m_resourceService.GetResourceString(_infra_resxName, "MSG_SWRESET_WARNING");
                    m_msgboxService.ShowMsg(ResxName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
                }
                // oldCursor stays null when the prompt was declined, so in that case the cursor is
                // set to null here.
                Cursor.Current = oldCursor;
            }
            return ret;
        }

        /// <summary>
        /// 適正化パラメータの変更チェック
        /// </summary>
        /// <returns>true:変更あり false:変更無し</returns>
        private bool CheckChangeParamWriteIPControl()
        {
            // Same branch as CheckChangeParamWrite, except that the CanFuncExecute check is
            // skipped and the IPControl reset wording is used. ShowDetail calls this when the
            // detail popup reports IsNeedServoOff.
            bool ret = false;
            ushort axisIndex = (ushort)(m_componentService.GetComponent(m_AxisCompID).GetAxisIndex());

            //対応機能確認
            if (m_functionCompatible.IsFunctionSupportIF(axisIndex, (SigmaFuncExecuteID)FUNC_EXECUTE_CMD_CTRL_TUNING_ID))
            {
                if (SwResetProcStartIPControl(axisIndex))
                {
                    ret = true;
                }
            }
            else
            {
                //オート適正化リードライト
                if (AutoParamProcStart(axisIndex))
                {
                    ret = true;
                }
            }

            return ret;
        }

        /// <summary>
        /// SWリセット手順開始　for IPControl
        /// </summary>
        /// <param name="axisIndex">軸ID</param>
        /// <returns>true:問題なし false:キャンセル</returns>
        private bool SwResetProcStartIPControl(ushort axisIndex)
        {
            // Same flow and return values as SwResetProcStart. Only the resource keys for the
            // confirmation prompt differ.
            bool ret = false;
            bool MplinkFlg = false;
            string MsgResxName = string.Empty;
            System.Windows.Forms.Cursor oldCursor = null;
            bool progFlg = false;

            try
            {
                //SWリセットチェック
                MsgResxName = m_resourceService.GetResourceString(_resxName, "MSG_STARTSOFTRESET_MLINK_IPCONTROL");
                MplinkFlg = CheckMpMlinkResetNecessary(axisIndex);
                if (!MplinkFlg)
                {
                    MsgResxName = m_resourceService.GetResourceString(_resxName, "MSG_STARTSOFTRESET_IPCONTROL");
                }

                if (m_msgboxService.ShowMsg(MsgResxName, MessageBoxButtons.OKCancel, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2) == DialogResult.OK)
                {
                    oldCursor = Cursor.Current;
                    Cursor.Current = Cursors.WaitCursor;
                    //SWリセット実行ステータス表示
                    string ResxName = m_resourceService.GetResourceString(_infra_resxName, "MSG_SWRESET_EXECUTION");
                    // The progress window is created and shown before the reset, and the finally
                    // block below closes it.
                    m_pwService.CreateProgressWindow(ProgressType.SERVO, ResxName);
                    m_pwService.ShowProgressWindow();
                    progFlg = true;

                    //SWリセット実行
                    if (!m_DataModel.SwResetStart(m_AxisCompID))
                    {
                        progFlg = false;
                    }
                    else
                    {
                        //MPLink再接続
                        if (MplinkFlg)
                        {
                            if (!m_DataModel.MPLinkReset(m_AxisCompID))
                            {
                                return ret;
                            }
                        }

                        // USBの更新をする
                        if (m_componentService.GetComponentDeviceType(axisIndex) == ComponentInfo.DeviceTypeNum.DEVICE_USB)
                        {
                            m_functionServo.YeConnectUSBDeviceUpdateIF(0);
                        }
                    }
                }

                ret = true;
            }
            finally
            {
                m_pwService.CloseProgressWindow();
                if (progFlg)
                {
                    //SWリセット防止メッセージ
                    string ResxName = m_resourceService.GetResourceString(_infra_resxName, "MSG_SWRESET_WARNING");
                    m_msgboxService.ShowMsg(ResxName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
                }
                Cursor.Current = oldCursor;
            }
            return ret;
        }

        /// <summary>
        /// オート適正化
        /// </summary>
        /// <param name="axisIndex">軸ID</param>
        /// <returns>true:問題なし false:キャンセル</returns>
        private bool AutoParamProcStart(ushort axisIndex)
        {
            // Returns false when the user cancels or ConnectMPWriteAutoParam fails, and true
            // otherwise. The write targets m_AxisCompID.
            bool ret = false;
            Cursor oldCursor = null;

            try
            {
                if (m_msgboxService.ShowMsg(m_resourceService.GetResourceString(_resxName, "MSG_AUTO_AUTOPARAM"),
                                        MessageBoxButtons.OKCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.Cancel)
                {
                    return ret;
                }

                oldCursor = Cursor.Current;
                Cursor.Current = Cursors.WaitCursor;


                //オート適正化リードライト
                if (!m_DataModel.ConnectMPWriteAutoParam(m_AxisCompID))
                {
                    return ret;
                }

                ret = true;
            }
            finally
            {
                // On the cancel path, oldCursor is still null when finally restores the cursor.
                Cursor.Current = oldCursor;
            }
            return ret;

        }
        /// <summary>
        /// やることリストをポップアップで表示する
        /// </summary>
        public void OnDengerNotes()
        {
            if (m_pop != null)
            {
                m_pop.Activate();
            }
            string title = string.Empty;
            ucDengerNotesViewModel vm = null;
            title = m_resourceService.GetResourceString(_resxName, "BTN_AUTO_AJUST");
            // Nashi_Comm shows the notes for Ari_Comm, and Ari_Comm shows those for
            // Nashi_ViewAuto. Any other mode passes a null view model to the view.
            if (VMAutoAdjustCondCommWithout.m_OrderCommViewNo == (int)ControlState.Nashi_Comm)
            {
                vm = new ucDengerNotesViewModel(m_container, (int)ControlState.Ari_Comm);
            }
            else if (VMAutoAdjustCondCommWithout.m_OrderCommViewNo == (int)ControlState.Ari_Comm)
            {
                vm = new ucDengerNotesViewModel(m_container, (int)ControlState.Nashi_ViewAuto);
            }
            UserControl ucDengerNotesView = new ucDengerNotesView(vm);
            // A new popup window is built on each call and stored in m_pop.
            m_pop = new ucPopupBaseWindow(title, ucDengerNotesView, m_container);
            Window owner = m_ajstVm.GetOwnerWindow();
 
            m_pop.Owner = owner;
            // Show is non-modal, so the wizard stays usable. m_pop keeps the window so OnCancel,
            // CanClose and PopupClose can close it.
            m_pop.Show();
        }

        /// <summary>
        /// Closes the notes popup if one is open and sets the field to null. The return value is
        /// always false.
        /// </summary>
        public bool PopupClose()
        {
            if (m_pop != null)
            {
                m_pop.Close();
                m_pop = null;
            }
            return false;
        }
        #region IDisposable Support
        private bool disposedValue = false; // 重複する呼び出しを検出するには

        /// <summary>
        /// The first call with disposing true disposes each child view model that exists and sets
        /// the properties to null. disposedValue then makes any later call do nothing.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (!disposedValue)
            {
                if (disposing)
                {
                    // Each child is checked for null before Dispose; VMInertiaEdit in particular
                    // is not assigned in CreateVM.
                    if (VMAutoAdjustCondCommWithout != null)
                    {
                        VMAutoAdjustCondCommWithout.Dispose();
                    }
                    if (VMAutoAdjustPattern != null)
                    {
                        VMAutoAdjustPattern.Dispose();
                    }
                    if (VMAutoAdjustAutomatic != null)
                    {
                        VMAutoAdjustAutomatic.Dispose();
                    }
                    if (VMAutoAdjustDetail != null)
                    {
                        VMAutoAdjustDetail.Dispose();
                    }
                    if (VMInertiaEdit != null)
                    {
                        VMInertiaEdit.Dispose();
                    }
                    // Setting the properties to null goes through their setters, so bindings see
                    // the children removed.
                    VMAutoAdjustCondCommWithout = null;
                    VMAutoAdjustPattern = null;
                    VMAutoAdjustAutomatic = null;
                    VMAutoAdjustDetail = null;
                    VMInertiaEdit = null;
                }
                disposedValue = true;
            }
        }
        public void Dispose()
        {
            // Calls the virtual overload with disposing true, so the child view models are
            // released on the first call.
            Dispose(true);
        }
        #endregion
    }
}
