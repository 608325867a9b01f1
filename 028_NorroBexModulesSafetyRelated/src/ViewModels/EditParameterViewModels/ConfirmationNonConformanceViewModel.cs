/*
 * Backs a dialog that shows a list of ItemCommitDisp entries and offers a single OK command that
 * only sets CloseWindow. The list is an ObservableCollection: items added to it are reported by
 * the collection itself, while replacing the whole collection raises a property notification so
 * the grid rebinds. The load and OK commands are created on first read and then reused. The load
 * handler does nothing and is always allowed to run.
 */
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Mvvm;
using Microsoft.Practices.Unity;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Input;
using NorroBex.Modules.SafetyRelated.DataItem;

namespace NorroBex.Modules.SafetyRelated.ViewModels.EditParameterViewModels
{
    /// <summary>
    /// [確認ウィンドウ][軌道回路パラメータコミット不整合]用ViewModel
    /// </summary>
    class ConfirmationNonConformanceViewModel : BindableBase, Interfaces.EditParameterInterfaces.IConfirmationNonConformanceViewModel
    {
        //================================================================
        //　 内部変数
        //================================================================
        #region "内部変数"



        #region ListViewデータ項目

        ObservableCollection<ItemCommitDisp> _NonConformanceGridList = new ObservableCollection<ItemCommitDisp>();

        #endregion

        #endregion


        //================================================================
        //　 プロパティ
        //================================================================
        #region プロパティ

        #region ウィンドウクローズフラグプロパティ

        bool _CloseWindow;
        /// <summary>
        /// ウィンドウクローズフラグを取得、設定
        /// </summary>
        public bool CloseWindow
        {
            get { return _CloseWindow; }
            // SetProperty notifies bindings only when the value changes, so a repeated true raises
            // nothing.
            set { SetProperty(ref _CloseWindow, value); }
        }

        #endregion

        #region ListView項目プロパティ

        /// <summary>
        /// ListView項目を取得、設定
        /// </summary>
        public ObservableCollection<ItemCommitDisp> NonConformanceGridList
        {
            get { return _NonConformanceGridList; }
            set
            {
                // There is no equality check, so assigning the same collection instance again
                // still raises the notification. A null value would be stored as is.
                _NonConformanceGridList = value;
                OnPropertyChanged(() => NonConformanceGridList);
            }
        }

        #endregion

        #endregion

        #region コマンドプロパティ

        /// <summary>
        /// OKボタンクリック時コマンドを取得、設定
        /// </summary>
        public ICommand OKBtnCommand
        {
            get
            {
                // The command is created on the first read and cached, so every binding shares one
                // command instance.
                if (_OKBtnCommand == null)
                {
                    _OKBtnCommand = new DelegateCommand(ClickOKBtn);
                }
                return _OKBtnCommand;
            }
        }
        DelegateCommand _OKBtnCommand;

        /// <summary>
        /// ウインドウ起動時の処理を取得、設定
        /// </summary>
        public ICommand LoadedCommand
        {
            get
            {
                if (_LoadedCommand == null)
                {
                    // CanLoaded is passed as the can-execute check. Because it returns true, the
                    // command is always enabled.
                    _LoadedCommand = new DelegateCommand(Loaded,CanLoaded);
                }
                return _LoadedCommand;
            }
        }
        DelegateCommand _LoadedCommand;

        #endregion

        //================================================================
        //　 コンストラクタ
        //================================================================
        #region コンストラクタ


        /// <summary>
        /// コンストラクタ
        /// </summary>
        public ConfirmationNonConformanceViewModel(IUnityContainer container)
        {

        }


        #endregion

        #region Loadedコマンド実行時の処理

        /// <summary>
        /// ウインドウ起動時の処理
        /// </summary>
        public void Loaded()
        {
        }

        /// <summary>
        /// Loadedコマンドの実行可否の判定
        /// </summary>
        public bool CanLoaded()
        {
            // No condition is checked, so the load command can always run.
            return true;
        }


        #endregion



        #region OKボタンクリック時に実行する処理：public void ClickOKBtn()
        //--------------------------------------------------------------------------------
        //    関数名    ：public void ClickOKBtn()
        //    処理概要  ：OKボタンを押したときの処理
        //--------------------------------------------------------------------------------
        public void ClickOKBtn()
        {
            // Only the window is closed. No result flag is kept, so a caller can learn only that
            // the dialog was dismissed.
            CloseWindow = true;
        }

        #endregion


    }
}
