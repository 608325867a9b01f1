/*
 * View model for a list window that shows saved registration entries for one servo and lets the
 * user read or delete an entry through an owning ParameterEditGridViewModel. Selecting a servo
 * runs SelectionChangedCommand, which rebuilds BackListItem from the owner's project list. The
 * read button, a double-click and the delete button each check that an entry is selected, ask for
 * Yes/No confirmation, then call the owner with the selected servo and the selection value plus
 * one. Owner must be assigned before these paths run, since each calls into it. Its setter keeps a
 * value only when the runtime type is exactly ParameterEditGridViewModel, ignoring subclass
 * instances, and a null value throws from GetType.
 */
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Mvvm;
using Microsoft.Practices.Unity;
using NorroBex.Infrastructure.Interfaces;
using NorroBex.Modules.Parameter.DataItem;
using NorroBex.Modules.Parameter.ViewModels;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows.Forms;
using System.Windows.Input;

namespace NorroBex.Modules.Parameter.Controls
{
    /// <summary>
    /// 登録情報一覧ウィンドウ ViewModel
    /// </summary>
    public class RegistrationListWindowViewModel : BindableBase
    {
        #region member

        // リソースサービス
        private readonly IResourceService _resourceService;
        private readonly IMessageBoxService _msgboxService;

        /// <summary>
        /// 編集伝送アイテム
        /// </summary>
        private ParameterEditGridViewModel _owner;

        /// <summary>
        /// ウィンドウヘッダー文字列
        /// </summary>
        private string _windowHeader;

        /// <summary>
        /// サーボアイテム
        /// </summary>
        private List<ItemSelectServo> _servoItem = new List<ItemSelectServo>();

        /// <summary>
        /// 選択サーボ
        /// </summary>
        private uint _selectServoVal = uint.MaxValue;

        /// <summary>
        /// 登録情報アイテム
        /// </summary>
        private ObservableCollection<ItemSelectBackList> _backListItem = new ObservableCollection<ItemSelectBackList>();

        /// <summary>
        /// 選択対象
        /// </summary>
        private int _selectBackListVal;

        /// <summary>
        /// 選択した登録情報アイテム
        /// </summary>
        private ItemSelectBackList _selectBackListItem;

        /// <summary>
        /// サーボ選択時処理Command
        /// </summary>
        private ICommand _selectionChangedCommand;

        #region Buttons

        /// <summary>
        /// 登録情報Doubleclickに割り付けるメソッド
        /// </summary>
        private DelegateCommand _backListDoubleClickCommand;

        /// <summary>
        /// 読込ボタンに割り付けるメソッド
        /// </summary>
        private DelegateCommand _readCommand;

        /// <summary>
        /// 削除ボタンに割り付けるメソッド
        /// </summary>
        private DelegateCommand _deleteCommand;

        #endregion // Buttons
        #endregion // member

        #region property

        /// <summary>
        /// 編集伝送アイテム
        /// </summary>
        public ParameterEditGridViewModel Owner { private get { return this._owner; } set { if (value.GetType().Equals(typeof(ParameterEditGridViewModel))) { this._owner = value; } } }

        /// <summary>
        /// ウィンドウヘッダー
        /// </summary>
        public string WindowHeader { get { return this._windowHeader; } set { this.SetProperty(ref this._windowHeader, value); } }

        /// <summary>
        /// サーボアイテム
        /// </summary>
        public List<ItemSelectServo> ServoItem { get { return this._servoItem; } set { this.SetProperty(ref this._servoItem, value); } }

        /// <summary>
        /// 選択サーボ
        /// </summary>
        public uint SelectServoVal { get { return this._selectServoVal; } set { this.SetProperty(ref this._selectServoVal, value); } }

        /// <summary>
        /// 登録情報アイテム
        /// </summary>
        public ObservableCollection<ItemSelectBackList> BackListItem
        {
            get { return this._backListItem; }
            set
            {
                this.SetProperty(ref this._backListItem, value);
                // SetProperty already raises a notification when the reference changes. This extra
                // call raises it a second time, and also raises it when the same collection is
                // assigned again.
                OnPropertyChanged(() => BackListItem);
            }
        }

        /// <summary>
        /// 選択対象
        /// </summary>
        public int SelectBackListVal { get { return this._selectBackListVal; } set { this.SetProperty(ref this._selectBackListVal, value); } }

        /// <summary>
        /// 選択した登録情報アイテム
        /// </summary>
        public ItemSelectBackList SelectBackListItem { get { return this._selectBackListItem; } set { this.SetProperty(ref this._selectBackListItem, value); } }

        /// <summary>
        /// サーボ選択時処理Command
        /// </summary>
        public ICommand SelectionChangedCommand
        {
            get
            {
                return this._selectionChangedCommand;
            }
            set
            {
                // Set once by the constructor. The notification is raised by hand because this
                // setter does not go through SetProperty.
                this._selectionChangedCommand = value;
                OnPropertyChanged(() => SelectionChangedCommand);
            }
        }

        #region Buttons

        /// <summary>
        /// 登録情報Doubleclickに割り付けるメソッド
        /// </summary>
        public ICommand BackListDoubleClickCommand { get { return this._backListDoubleClickCommand ?? (this._backListDoubleClickCommand = new DelegateCommand(this.SelectBackList)); } }

        /// <summary>
        /// 読込ボタンに割り付けるメソッド
        /// </summary>
        public ICommand ReadCommand { get { return this._readCommand ?? (this._readCommand = new DelegateCommand(this.ClickReadBtn)); } }

        /// <summary>
        /// 削除ボタンに割り付けるメソッド
        /// </summary>
        public ICommand DeleteCommand { get { return this._deleteCommand ?? (this._deleteCommand = new DelegateCommand(this.ClickDeleteBtn)); } }

        #endregion // Buttons
        #endregion // property

        /// <summary>
        /// ウィンドウ初期化処理
        /// </summary>
        public RegistrationListWindowViewModel(IUnityContainer container)
        {
            // 各インスタンス取得
            this._resourceService = container.Resolve<IResourceService>();
            this._msgboxService = container.Resolve<IMessageBoxService>();

            // ウィンドウヘッダー設定
            this.WindowHeader = this._resourceService.GetResourceString("NorroBex.Modules.Parameter.Properties.Resources", "LISTWINDOW_TITLE");

            // サーボ選択時処理Command
            this.SelectionChangedCommand = new DelegateCommand<ItemSelectServo>(this.SelectServo);
        }

        /// <summary>
        /// サーボ選択切り替え時処理
        /// </summary>
        /// <param name="selectItem"></param>
        private void SelectServo(ItemSelectServo selectItem)
        {
            // A null selection is ignored and leaves the current entries in place.
            if (selectItem == null)
            {
                return;
            }

            // Passes the item's ServoId rather than SelectServoVal; the two values are set
            // independently.
            this.SetBackList(selectItem.ServoId);
        }

        /// <summary>
        /// リストからダブルクリックして指定した登録情報を読み込む。
        /// </summary>
        private void SelectBackList()
        {
            // Double-click reuses the read path, so it gets the same selection check and
            // confirmation.
            this.ClickReadBtn();
        }

        /// <summary>
        /// 読込ボタン押下時処理
        /// </summary>
        private void ClickReadBtn()
        {
            // 未選択チェック
            if (!this.CheckSelectData(0))
            {
                return;
            }

            // 読み出し確認メッセージ
            var rewindingMsg = this._resourceService.GetResourceString("NorroBex.Modules.Parameter.Properties.Resources", "MB_CONF_PROJECT_READ_EXP");

            // 読み出し確認
            DialogResult res = this._msgboxService.ShowMsg(rewindingMsg, MessageBoxButtons.YesNo, MessageBoxIcon.None, MessageBoxDefaultButton.Button2);
            // MessageBoxDefaultButton.Button2 makes No the default, and any answer other than Yes
            // stops the read before the owner is called.
            if (res != DialogResult.Yes)
            {
                return;
            }

            // 読み出し処理
            this.Owner.ReadBackList(this.SelectServoVal, this.SelectBackListVal + 1);
        }

        /// <summary>
        /// 削除ボタン押下時処理
        /// </summary>
        private void ClickDeleteBtn()
        {
            // 未選択チェック
            if (!this.CheckSelectData(1))
            {
                return;
            }

            // 削除確認メッセージ
            var deleteMsg = this._resourceService.GetResourceString("NorroBex.Modules.Parameter.Properties.Resources", "MB_CONF_DEL_PARAMSET_EXP");

            // 削除確認
            DialogResult res = this._msgboxService.ShowMsg(deleteMsg, MessageBoxButtons.YesNo, MessageBoxIcon.None, MessageBoxDefaultButton.Button2);
            if (res != DialogResult.Yes)
            {
                return;
            }

            // The owner receives SelectBackListVal plus one, so a value of 0 goes out as 1; the
            // read path above does the same.
            this.Owner.DelBackList(this.SelectServoVal, this.SelectBackListVal + 1);
            // After the owner call, the row is removed locally, matched by the selected item,
            // instead of reloading the list through SetBackList.
            this.BackListItem.Remove(this.SelectBackListItem);
        }

        /// <summary>
        /// 登録情報一覧を作成する
        /// </summary>
        /// <param name="servoId">サーボID</param>
        internal void SetBackList(uint servoId)
        {
            // Both are placeholders until the owner's out parameters fill them.
            bool bInit = false;
            List<string> retList = null;
            // The old list is replaced before the owner is asked, so BackListItem stays empty if
            // bInit comes back false.
            this.BackListItem = new ObservableCollection<ItemSelectBackList>();

            // プロジェクトファイルの一覧取得
            this.Owner.GetProjectDataList(servoId, out retList, out bInit);

            // 読み込みプロジェクトファイルの一覧を登録情報一覧へ登録
            if (bInit)
            {
                // Entries keep the order the owner returned, each string becoming one ListId.
                // retList is only read when bInit is true.
                for (int i = 0; i <= retList.Count - 1; i++)
                {
                    ItemSelectBackList tmpItem = new ItemSelectBackList();
                    tmpItem.ListId = retList[i];
                    this.BackListItem.Add(tmpItem);
                }
            }
        }

        /// <summary>
        /// 選択内容チェック
        /// </summary>
        /// <param name="iMode">処理動作モード（0:読込、1:削除）</param>
        /// <returns></returns>
        private bool CheckSelectData(int iMode)
        {
            bool bRet = false;

            string errorMsg = string.Empty;

            // iMode chooses only the error text, 0 for read and 1 for delete; any other value
            // leaves the message empty.
            switch (iMode)
            {
                case 0:
                    errorMsg = this._resourceService.GetResourceString("NorroBex.Modules.Parameter.Properties.Resources", "MB_ERR_NOSELECT_PROJECT_READ_EXP");
                    break;

                case 1:
                    errorMsg = this._resourceService.GetResourceString("NorroBex.Modules.Parameter.Properties.Resources", "MB_ERR_NOSELECT_PARAMSET_EXP");
                    break;

                default:
                    break;
            }

            // Only SelectBackListItem is checked, not SelectBackListVal or SelectServoVal. A
            // missing selection shows the message with a single OK button and returns false.
            if (this.SelectBackListItem == null)
            {
                this._msgboxService.ShowMsg(errorMsg, MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1);
                return bRet;
            }

            bRet = true;

            return bRet;
        }
    }
}
