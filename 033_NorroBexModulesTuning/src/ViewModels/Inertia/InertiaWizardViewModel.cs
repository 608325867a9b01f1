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
    /// Single-page wizard host for the load-inertia screen; all Can* checks always return true.
    /// </summary>
    public class InertiaWizardViewModel : InertiaBaseViewModel, IWizardView, IDisposable
    {
        private Dictionary<int, UserControl> m_WizardViewList = null;

        private List<ItemWizardView> m_WizardList = null;

        ucInertiaMainViewModel _VMInertiaMain;
        UserControl _WizardView;

        /// <summary>
        /// One ItemCom is shared with the child view model so both work on the same axis state.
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
            this.m_container = container;

            this.m_resourceService = container.Resolve<IResourceService>();
            this.m_functionServo = container.Resolve<IFunctionServo>();
            this.m_msgboxService = container.Resolve<IMessageBoxService>();
            this.m_errorService = container.Resolve<IErrorService>();
            this.m_componentService = container.Resolve<IComponentService>();
            this.m_functionCompatible = container.Resolve<IFunctionCompatible>();

            m_AxisCompID = axisCompID;

            CreateVM();

            CreateWizardViewList();

            // Key 0 is the only page added by CreateWizardViewList, so it must run first.
            this.WizardView = m_WizardViewList[0];

            // 11 selects the inertia estimation case in InitView; any other number initializes
            // nothing.
            InitView(11);
        }

        /// <summary>
        /// ViewModelの生成
        /// </summary>
        private void CreateVM()
        {
            // m_DataModel is never assigned in this class, so the child view model gets whatever
            // the base field holds, which is null unless set elsewhere.
            this.VMInertiaMain = new ucInertiaMainViewModel(this.m_container, this.m_AxisCompID, m_DataModel, IC);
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

            // The page is listed as page 1 with view number 23, showing only the Next button.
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

        }

        /// <summary>
        /// コントロールの初期化
        /// </summary>
        private void InitView(int ViewNo)
        {
            System.Windows.Forms.Cursor oldCur = null;
            try
            {
                // The current cursor is saved first so the finally block always restores it, even
                // if SetInit throws.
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

        ItemWizardBtnState IWizardView.GetInitBtnState(bool btnInit)
        {
            ItemWizardBtnState state = null;

            state = new ItemWizardBtnState()
            {
                VisibilityNext = Visibility.Visible,
            };
            return state;
        }
        void IWizardView.OnApply()
        {
        }

        /// <summary>
        /// Returning null from OnBack and OnNext leaves the button state unchanged for this
        /// single-page wizard.
        /// </summary>
        ItemWizardBtnState IWizardView.OnBack()
        {
            ItemWizardBtnState state = null;

            return state;
        }

        void IWizardView.OnCancel()
        {
        }

        // 危険予告クリア
        void IWizardView.OnDengerNotes()
        {
        }

        ItemWizardBtnState IWizardView.OnNext()
        {
            ItemWizardBtnState state = null;

            return state;
        }


        #endregion

        #region バインドデータ

        public ucInertiaMainViewModel VMInertiaMain
        {
            get { return _VMInertiaMain; }
            set { SetProperty(ref _VMInertiaMain, value); }
        }

        public UserControl WizardView
        {
            get { return _WizardView; }
            set { SetProperty(ref _WizardView, value); }
        }

        #endregion

        #region IDisposable Support

        private bool disposedValue = false;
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
