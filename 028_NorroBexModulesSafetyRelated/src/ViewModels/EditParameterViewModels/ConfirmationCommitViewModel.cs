/*
 * Holds the state for a confirmation dialog whose OK and Cancel commands both set CloseWindow,
 * while only OK also sets a private commit flag that GetConfirmationCommit returns. Reading that
 * flag after the dialog has closed gives false unless OK ran on this instance, so closing by
 * Cancel reads as no commit. Both commands are built on first read and then reused. Property
 * changes go through Prism's SetProperty, so bindings are notified only when a value actually
 * changes.
 */
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Mvvm;
using Microsoft.Practices.Unity;
using System.Windows.Input;

namespace NorroBex.Modules.SafetyRelated.ViewModels.EditParameterViewModels
{
    /// <summary>
    /// [確認ウィンドウ] コミット用ViewModel
    /// </summary>
    class ConfirmationCommitViewModel : BindableBase, Interfaces.EditParameterInterfaces.IConfirmationCommitViewModel
    {
        //================================================================
        //　 内部変数
        //================================================================
        #region "内部変数"

        bool _CommitConfirmationFlag = false;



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
            // SetProperty raises PropertyChanged only when the new value differs, so assigning
            // true a second time raises no further notification.
            set { SetProperty(ref _CloseWindow, value); }
        }

        #endregion
        #region チェックボックスIsChecked初期値設定値プロパティ

        /// <summary>
        /// Starts as false; any change reaches bindings through SetProperty in the setter below.
        /// </summary>
        bool _CheckBoxIsChecked;
        /// <summary>
        /// チェックボックスIsChecked初期値設定値を取得、設定
        /// </summary>
        public bool CheckBoxIsChecked
        {
            get { return _CheckBoxIsChecked; }
            set { SetProperty(ref _CheckBoxIsChecked, value); }
        }

        #endregion


        #region OKボタンクリック時コマンドプロパティ

        DelegateCommand _OKBtnCommand;
        /// <summary>
        /// OKボタンクリック時コマンドを取得、設定
        /// </summary>
        public ICommand OKBtnCommand
        {
            get
            {
                // The command is created on the first read and cached, so every binding shares the
                // same instance.
                if (_OKBtnCommand == null)
                {
                    // No can-execute delegate is passed, so the button is always enabled.
                    _OKBtnCommand = new DelegateCommand(ClickOKBtn);
                }
                return _OKBtnCommand;
            }
        }



        #endregion

        #region キャンセルボタンクリック時コマンドプロパティ

        DelegateCommand _CancelBtnCommand;
        /// <summary>
        /// キャンセルボタンクリック時コマンドを取得、設定
        /// </summary>
        public ICommand CancelBtnCommand
        {
            get
            {
                if (_CancelBtnCommand == null)
                {
                    // Built the same lazy way as the OK command and likewise always executable.
                    _CancelBtnCommand = new DelegateCommand(ClickCancelBtn);
                }
                return _CancelBtnCommand;
            }
        }

        #endregion


        #endregion

        //================================================================
        //　 コンストラクタ
        //================================================================
        #region コンストラクタ


        /// <summary>
        /// コンストラクタ
        /// </summary>
        public ConfirmationCommitViewModel(IUnityContainer container)
        {

        }

        #endregion

        //--------------------------------------------------------------------------------
        //
        //　関数名     ：ClickOKBtn()
        //
        //　処理概要   ：[確認ウィンドウ][連動設定・設定>責任パラメータ>責任パラメータ登録>保存]
        //                OKボタンを押したときの処理
        //　備考       ：
        //--------------------------------------------------------------------------------
        private void ClickOKBtn()
        {
            // The flag is set before CloseWindow so that a handler reacting to the CloseWindow
            // notification already sees the commit flag as true.
            _CommitConfirmationFlag = true;
            CloseWindow = true;
        }


        //--------------------------------------------------------------------------------
        //
        //　関数名     ：ClickCancelBtn()
        //
        //　処理概要   ：[確認ウィンドウ][連動設定・設定>責任パラメータ>責任パラメータ登録>保存]
        //                CAncelボタンを押したときの処理
        //　備考       ：
        //--------------------------------------------------------------------------------
        private void ClickCancelBtn()
        {
            // The commit flag is left untouched, so it stays false unless OK was pressed earlier
            // on this same instance.
            CloseWindow = true;
        }



        //--------------------------------------------------------------------------------
        //
        //　関数名      ：GetConfirmationCommit()
        //
        //　処理概要    ：コミット確認フラグを返却する
        //
        //　備考        ：
        //--------------------------------------------------------------------------------
        public bool GetConfirmationCommit()
        {
            // Returns false until ClickOKBtn runs. Nothing in this class resets it afterwards, so
            // a reused instance keeps reporting true.
            return  _CommitConfirmationFlag;
        }


    }
}
