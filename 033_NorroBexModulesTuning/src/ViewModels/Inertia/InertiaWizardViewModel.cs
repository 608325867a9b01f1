/*
 * Hosts the two-page load-inertia wizard for one axis and drives its page changes through
 * IWizardView. The constructor resolves the services and builds an inertia data model and an
 * auto-adjust model for the axis. It then creates the main and edit child view models around the
 * shared data model and one ItemCom, builds the pages and shows the first. m_PageNo is 1-based,
 * while the view dictionary and the button-state list are indexed from 0; ShowPage keeps the three
 * in step. OnNext moves from page 1 to page 2, and OnBack or a successful OnApply returns to page
 * 1.
 */
using System;
using System.Windows;
using Microsoft.Practices.Prism.Commands;
using System.Windows.Input;

using System.Windows.Controls;
using Microsoft.Practices.Unity;

//
// イナーシャワイザードViewModel クラス
//

using System.Collections.Generic;
//ウィザード生成用
using NorroBex.Modules.Tuning.Interface;
using NorroBex.Modules.Tuning.DataItem;
using NorroBex.Modules.Tuning.Views.Inertia;
using NorroBex.Infrastructure.Interfaces;


namespace NorroBex.Modules.Tuning.ViewModels.Inertia
{
    /// <summary>
    /// Wizard host for the load-inertia screen: the mode page and the inertia value page; all Can*
    /// checks always return true.
    /// </summary>
    public class InertiaWizardViewModel : InertiaBaseViewModel, IWizardView, IDisposable
    {
        /// <summary>
        /// Page views keyed by zero-based position: key 0 holds the main page and key 1 the value
        /// page, so page number N is looked up as N - 1.
        /// </summary>
        private Dictionary<int, UserControl> m_WizardViewList = null;

        /// <summary>
        /// Button states kept in the same order as the views. Index m_PageNo - 1 gives the state of
        /// the page on screen, so the two Add calls must stay in page order.
        /// </summary>
        private List<ItemWizardView> m_WizardList = null;

        ucInertiaMainViewModel _VMInertiaMain;
        ucInertiaEditViewModel _VMInertiaEdit;
        UserControl _WizardView;

        /// <summary>
        /// 表示中のページ（1:メイン、2:イナーシャ値設定）
        /// </summary>
        int m_PageNo = 1;

        /// <summary>
        /// イナーシャ同定の実行に使う自動調整モデル
        /// </summary>
        Models.AutoAdjust.AutoAdjustWizardModel m_AutoAdjustModel;

        /// <summary>
        /// One ItemCom is shared with both child view models. The edit view model writes the
        /// applied inertia into its parameter list.
        /// </summary>
        ItemCom IC = new ItemCom();

        #region プロパティ

        /// <summary>
        /// 機能用ViewModel
        /// </summary>
        /// <param name="container"></param>
        /// <param name="axisCompID"></param>
        public InertiaWizardViewModel(IUnityContainer container, UInt32 axisCompID)
        {
            // Services are resolved before CreateWizardViewList, which reads the Apply button
            // caption through m_resourceService.
            this.m_container = container;

            this.m_resourceService = container.Resolve<IResourceService>();
            this.m_functionServo = container.Resolve<IFunctionServo>();
            this.m_msgboxService = container.Resolve<IMessageBoxService>();
            this.m_errorService = container.Resolve<IErrorService>();
            this.m_componentService = container.Resolve<IComponentService>();
            this.m_functionCompatible = container.Resolve<IFunctionCompatible>();

            m_AxisCompID = axisCompID;
            // Both models are bound to the same axis ID. The data model is handed to the child
            // view models; the auto-adjust model is kept here only to read the identified inertia
            // in OnNext.
            m_DataModel = new Models.Inertia.InertiaWizardModel(container);
            m_DataModel.SetAxisCompID(axisCompID);
            m_AutoAdjustModel = new Models.AutoAdjust.AutoAdjustWizardModel(container);
            m_AutoAdjustModel.SetAxisCompID(axisCompID);

            // CreateVM must run before CreateWizardViewList, because the value page view is built
            // from VMInertiaEdit.
            CreateVM();

            CreateWizardViewList();

            this.WizardView = m_WizardViewList[0];

            // 11 is the only case InitView handles; it loads the main page's initial data.
            InitView(11);
        }

        /// <summary>
        /// ViewModelの生成
        /// </summary>
        private void CreateVM()
        {
            // Both child view models share the data model created in the constructor.
            this.VMInertiaMain = new ucInertiaMainViewModel(this.m_container, this.m_AxisCompID, m_DataModel, IC);
            this.VMInertiaEdit = new ucInertiaEditViewModel(this.m_container, this.m_AxisCompID, m_DataModel, IC);
        }

        /// <summary>
        /// ウィザードリスト生成
        /// </summary>
        private void CreateWizardViewList()
        {
            // View単体
            UserControl oneview = null;

            this.m_WizardViewList = new Dictionary<int, UserControl>();

            this.m_WizardList = new List<ItemWizardView>();
            // 画面インスタンスを生成
            oneview=new ucInertiaMain(this);

            // Page 1 shows only the Next button. This state object is what GetInitBtnState and
            // ShowPage hand back to the wizard host.
            this.m_WizardList.Add(new ItemWizardView()
            {
                PageNo = 1,
                ViewNo = 23, //画面ＩＤ
                WizardBtnState = new ItemWizardBtnState()
                {
                    VisibilityNext = Visibility.Visible,
                }
            });
            this.m_WizardViewList.Add(0, oneview);

            // イナーシャ値設定画面（同定結果または現在値を編集して適用する）
            oneview = new ucInertiaEdit(this.VMInertiaEdit);
            // Page 2 shows Back and Apply, with the Apply caption read from the module's
            // resources.
            this.m_WizardList.Add(new ItemWizardView()
            {
                PageNo = 2,
                ViewNo = 28,
                WizardBtnState = new ItemWizardBtnState()
                {
                    VisibilityBack = Visibility.Visible,
                    VisibilityApply = Visibility.Visible,
                    BtnApplyName = m_resourceService.GetResourceString("NorroBex.Modules.Tuning.Properties.Resources", "BTN_APPLY"),
                }
            });
            this.m_WizardViewList.Add(1, oneview);

        }

        /// <summary>
        /// コントロールの初期化
        /// </summary>
        private void InitView(int ViewNo)
        {
            // The wait cursor is set around initialization, and the previous cursor is put back in
            // finally even when SetInit throws.
            System.Windows.Forms.Cursor oldCur = null;
            try
            {
                oldCur = System.Windows.Forms.Cursor.Current;
                System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;

                switch (ViewNo)
                {
                    // イナーシャ推定
                    case 11:
                        this.VMInertiaMain.SetInit();
                        break;
                }
            }
            finally
            {
                System.Windows.Forms.Cursor.Current = oldCur;
            }
        }

        #endregion

        #region IWizardViewメソッドの実装

        public bool CanApply()
        {
            bool flag = false;

            flag = true;

            return flag;
        }

        public bool CanBack()
        {
            bool flag = false;

            flag = true;

            return flag;
        }

        public bool CanCancel()
        {
            bool flag = false;

            flag = true;

            return flag;
        }

        public bool CanClose()
        {
            bool flag = false;

            flag = true;

            return flag;
        }

        public bool CanNext()
        {
            bool flag = false;

            flag = true;

            return flag;
        }

        /// <summary>
        /// btnInit is not read, so the result depends only on m_PageNo. On page 2 this returns the
        /// Back/Apply state stored at index 1.
        /// </summary>
        ItemWizardBtnState IWizardView.GetInitBtnState(bool btnInit)
        {
            ItemWizardBtnState state = null;

            // 表示中ページのボタン状態
            state = m_WizardList[m_PageNo - 1].WizardBtnState;
            return state;
        }
        /// <summary>
        /// On page 1 this does nothing. On page 2, a failed write keeps the value page open, and
        /// the button state from ShowPage is dropped because this method returns nothing.
        /// </summary>
        void IWizardView.OnApply()
        {
            // イナーシャ値を書き込む
            if (m_PageNo == 2 && this.VMInertiaEdit.SetInertiaValue())
            {
                ShowPage(1);
            }
        }

        /// <summary>
        /// Returning null leaves the button state unchanged; only the value page goes back.
        /// </summary>
        ItemWizardBtnState IWizardView.OnBack()
        {
            ItemWizardBtnState state = null;

            if (m_PageNo == 2)
            {
                state = ShowPage(1);
            }
            return state;
        }

        void IWizardView.OnCancel()
        {
        }

        // 危険予告クリア
        void IWizardView.OnDengerNotes()
        {
        }

        /// <summary>
        /// The identification and direct edit modes open the value page; identification first
        /// reads the identified inertia from the drive. The other modes stay on the main page.
        /// </summary>
        ItemWizardBtnState IWizardView.OnNext()
        {
            ItemWizardBtnState state = null;
            uint inertia = 0;

            // On page 2, or when neither mode is selected, state stays null and the page does not
            // change.
            if (m_PageNo == 1 && (this.VMInertiaMain.IsInertiaFunc || this.VMInertiaMain.IsDirectEdit))
            {
                // SetInit reloads the parameter info and current inertia first. In identification
                // mode, the identified value read next then overwrites the current one in
                // InertiaValue.
                this.VMInertiaEdit.SetInit();
                if (this.VMInertiaMain.IsInertiaFunc)
                {
                    // イナーシャ同定
                    if (!m_AutoAdjustModel.GetInertiaIdentifiedInertiaIF(m_AxisCompID, ref inertia))
                    {
                        // If the identified inertia cannot be read, the wizard stays on page 1 and
                        // returns null, although the edit view model has already been
                        // reinitialized.
                        return state;
                    }
                    // The drive value is unsigned and is cast to int for the bound property.
                    this.VMInertiaEdit.InertiaValue = (int)inertia;
                }
                // ShowPage must come first because it makes WizardView the ucInertiaEdit instance.
                // The cast on the next line would fail while the main page is still shown.
                state = ShowPage(2);
                this.VMInertiaEdit.SetInertiaTextProperty((ucInertiaEdit)this.WizardView);
            }
            return state;
        }

        /// <summary>
        /// ページを表示する
        /// </summary>
        private ItemWizardBtnState ShowPage(int pageNo)
        {
            // Example: ShowPage(2) sets m_PageNo to 2 and takes the view at key 1 and the button
            // state at index 1. Only pages 1 and 2 have entries.
            m_PageNo = pageNo;
            this.WizardView = m_WizardViewList[pageNo - 1];
            return m_WizardList[pageNo - 1].WizardBtnState;
        }


        #endregion

        #region バインドデータ

        public ucInertiaMainViewModel VMInertiaMain
        {
            get { return _VMInertiaMain; }
            set { SetProperty(ref _VMInertiaMain, value); }
        }

        public ucInertiaEditViewModel VMInertiaEdit
        {
            get { return _VMInertiaEdit; }
            set { SetProperty(ref _VMInertiaEdit, value); }
        }

        /// <summary>
        /// Holds the current page view. SetProperty raises change notification, so bindings to it
        /// follow page changes.
        /// </summary>
        public UserControl WizardView
        {
            get { return _WizardView; }
            set { SetProperty(ref _WizardView, value); }
        }

        #endregion

        #region IDisposable Support

        private bool disposedValue = false;
        /// <summary>
        /// Only marks the object disposed; nothing is released and the child view models are not
        /// disposed.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (!disposedValue)
            {
                disposedValue = true;
            }
        }

        void IDisposable.Dispose()
        {
            Dispose(true);
        }
        #endregion
    }

}
// namespace NorroBex.Modules.Tuning.ViewModels.Inertia
