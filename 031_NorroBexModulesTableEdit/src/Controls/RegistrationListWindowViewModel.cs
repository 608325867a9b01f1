/*
 * Backs a window listing backup points per servo. It lets the user read one back or delete it, and
 * it forwards both actions to an owning grid view model. Picking a servo calls SetBackList, which
 * rebuilds the backup list from the owner's GetProjectDataList. The read button and a double-click
 * on the list share one path: a selection check, a Yes/No confirmation, then the owner's
 * ReadBackList. Delete follows the same checks, then calls the owner's DelBackList and drops the
 * item from the local list. Owner must be assigned before any of these run, because each path
 * calls through it.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Mvvm;

using NorroBex.Infrastructure.Interfaces;
using Microsoft.Practices.Unity;
using System.Windows.Input;
using Microsoft.Practices.ObjectBuilder2;
using System.Windows.Forms;

using NorroBex.Modules.TableEdit.Properties;
using NorroBex.Modules.TableEdit.DataItem;
using NorroBex.Modules.TableEdit.ViewModels;


namespace NorroBex.Modules.TableEdit.Controls
{
	/// <summary>
	/// パラメータ一覧ウィンドウ ビューモデル
	/// </summary>
    public class RegistrationListWindowViewModel : BindableBase
    {
        private readonly IResourceService _resourceService;
        private readonly IMessageBoxService _msgboxService;

        /// <summary>
        /// Owner used for listing, reading and deleting backups. The getter is private, so only
        /// this class reaches it.
        /// </summary>
        private TableEditGridViewModel _owner;
		private List<ItemSelectServo> _servoItem = new List<ItemSelectServo>();
        private string _windowHeader;
		/// <summary>
		/// Starts at 0xFFFFFFFF and is passed unchanged to the owner on read and delete.
		/// SelectServo itself does not assign it.
		/// </summary>
		private uint _selectServoVal = 0xFFFFFFFF;
		private ObservableCollection<ItemSelectBackList> _backListItem = new ObservableCollection<ItemSelectBackList>();
		/// <summary>
		/// Zero-based position in the backup list. It is sent to the owner plus one, so index 0
		/// becomes 1.
		/// </summary>
		private int _selectBackListVal  = 0;
        private ItemSelectBackList _selectBackListItem;

        #region Command

		/// <summary>
		/// コマンド(バックアップリスト変更)
		/// </summary>
		private ICommand _selectionChangedCommand;

		/// <summary>
		/// コマンド(バックアップリストダブルクリック)
		/// </summary>
		private DelegateCommand _backListDoubleClickCommand;

		/// <summary>
		/// コマンド(パラメータ読出/登録)
		/// </summary>
		private DelegateCommand _readCommand;

		/// <summary>
		/// コマンド(パラメータ削除)
		/// </summary>
		private DelegateCommand _deleteCommand;

        #endregion

        #region Property

        /// <summary>
        /// 公開プロパティ。
        /// 親ViewModel
        /// </summary>
        public TableEditGridViewModel Owner
        {
            private get { return _owner; }
            // Only an instance whose runtime type is exactly TableEditGridViewModel is stored. A
            // subclass instance is ignored and the previous owner kept. The value must be
            // non-null, since GetType is called on it.
            set
            {
                if(value.GetType().Equals(typeof(TableEditGridViewModel)))
                {
                    _owner = value;
                }
                
            }
        }

        /// <summary>
        /// 公開プロパティ。
        /// Window見出し
        /// </summary>
		public string WindowHeader
		{
			get { return _windowHeader; }
			set
			{
				SetProperty(ref _windowHeader, value);
			}
		}

		/// <summary>
		/// 公開プロパティ。
		/// サーボ一覧
		/// </summary>
        public List<ItemSelectServo> ServoItem
        {
            get 
            {
                return _servoItem;
            }
            set
            {
                SetProperty(ref _servoItem, value);
            }
        }

		/// <summary>
		/// 公開プロパティ。
		/// 選択項目(サーボ)
		/// </summary>
        public uint SelectServoVal
        {
            get
            {
                return _selectServoVal;
            }
            set
            {
                SetProperty(ref _selectServoVal, value);
            }
        }

		/// <summary>
		/// 公開プロパティ。
		/// バックアップポイントリスト
		/// </summary>
        public ObservableCollection<ItemSelectBackList> BackListItem
		{
			get 
            { 
                return _backListItem; 
            }
			set
			{
                // SetProperty notifies only when a different instance is assigned. The extra
                // OnPropertyChanged raises the notification again, even for the same instance.
                SetProperty(ref _backListItem, value);
                OnPropertyChanged(() => BackListItem);
			}
		}
		
		/// <summary>
        /// 公開プロパティ。
		/// 選択項目(バックアップ)
		/// </summary>
        public int SelectBackListVal
		{
			get { return _selectBackListVal; }
			set
            {
                SetProperty(ref _selectBackListVal, value);
            }

		}

        /// <summary>
        /// CheckSelectData tests this item rather than SelectBackListVal, and ClickDeleteBtn
        /// removes this exact instance from BackListItem.
        /// </summary>
        public ItemSelectBackList SelectBackListItem
		{
			get { return _selectBackListItem; }
			set
			{
				SetProperty(ref _selectBackListItem, value);
			}		
		}

		/// <summary>
		/// 公開プロパティ。
		/// サーボリスト変更コマンド
		/// </summary>
        public ICommand SelectionChangedCommand
		{
			get
			{
				return _selectionChangedCommand;
			}
			set
			{
				_selectionChangedCommand = value;
				OnPropertyChanged(() => SelectionChangedCommand);
			}
        }

		/// <summary>
		/// 公開プロパティ。
		/// バックアップリストダブルクリックコマンド
		/// </summary>
		public ICommand BackListDoubleClickCommand
		{
			get
			{
				if (_backListDoubleClickCommand == null)
				{
					_backListDoubleClickCommand = new DelegateCommand(SelectBackList);
				}
				return _backListDoubleClickCommand;
			}
		}

		/// <summary>
		/// 公開プロパティ。
		/// パラメータ読込ボタン
		/// </summary>
		public ICommand ReadCommand
		{
			get
			{
				if (_readCommand == null)
				{
					_readCommand = new DelegateCommand(ClickReadBtn);
				}
				return _readCommand;
			}
		}

		/// <summary>
		/// 公開プロパティ。
		/// パラメータ削除ボタン
		/// </summary>
		public ICommand DeleteCommand
		{
			get
			{
				if (_deleteCommand == null)
				{
					_deleteCommand = new DelegateCommand(ClickDeleteBtn);
				}
				return _deleteCommand;
			}
		}

        #endregion

		/// <summary>
		/// コンストラクタ
		/// </summary>
		/// <param name="container"></param>
        public RegistrationListWindowViewModel(IUnityContainer container)
        {
			// Both services are resolved from the container here and kept for the window's
			// lifetime.
			_resourceService = container.Resolve<IResourceService>();
			_msgboxService = container.Resolve<IMessageBoxService>();

            // Window見出し
			WindowHeader = _resourceService.GetResourceString("NorroBex.Modules.TableEdit.Properties.Resources", "LISTWINDOW_TITLE");

            // サーボ一覧変更コマンド
            SelectionChangedCommand = new DelegateCommand<ItemSelectServo>(SelectServo);
		}

		/// <summary>
		/// サーボ一覧選択
		/// </summary>
		/// <param name="selectItem"></param>
        private void SelectServo(ItemSelectServo selectItem)
        {
            // A null selection, such as when the servo list is cleared, leaves the current backup
            // list as it is.
            if(selectItem == null)
            {
                return;
            }
            SetBackList(selectItem.ServoId);
		}
		
		/// <summary>
		/// バックアップリスト選択
		/// </summary>
        void SelectBackList()
        {
            // A double-click runs the full read path, including the selection check and
            // confirmation, rather than reading directly.
            ClickReadBtn();
		}

		/// <summary>
		/// 読出ボタン
		/// </summary>
        private void ClickReadBtn()
        {
            // Mode 0 picks the "no project selected for read" message when nothing is selected.
            if(CheckSelectData(0) == false)
            {
                return;
            }

            string maintext = _resourceService.GetResourceString("NorroBex.Modules.TableEdit.Properties.Resources", "MB_CONF_PROJECT_READ_EXP");
            // Button2 makes No the default answer, so pressing Enter cancels the read.
            if (_msgboxService.ShowMsg(maintext, MessageBoxButtons.YesNo, MessageBoxIcon.None, MessageBoxDefaultButton.Button2) != System.Windows.Forms.DialogResult.Yes)
            {
                return;
            }
            // バックアップ読込
            Owner.ReadBackList(SelectServoVal, SelectBackListVal + 1);

            
        }

		/// <summary>
		/// 削除ボタン
		/// </summary>
        private void ClickDeleteBtn()
        {
            if (CheckSelectData(1) == false)
            {
                return;
            }

            string maintext = _resourceService.GetResourceString("NorroBex.Modules.TableEdit.Properties.Resources", "MB_CONF_DEL_PARAMSET_EXP");
            // Unlike read, Button1 makes Yes the default here.
            if (_msgboxService.ShowMsg(maintext, MessageBoxButtons.YesNo, MessageBoxIcon.None, MessageBoxDefaultButton.Button1) != System.Windows.Forms.DialogResult.Yes)
            {
                return;
            }
			// The owner deletes first; the local list is then pruned without calling SetBackList
			// again, so the remaining entries keep their old order.
			Owner.DelBackList(SelectServoVal, SelectBackListVal + 1);
            BackListItem.Remove(SelectBackListItem);
		}

		/// <summary>
		/// バックアップリスト更新
		/// </summary>
		/// <param name="servoId"></param>
        internal void SetBackList(uint servoId)
        {
            bool result = false;
            List<string> backListData = null;

            
            // A fresh collection is assigned before querying, so old entries disappear even when
            // the owner reports failure.
            BackListItem = new ObservableCollection<ItemSelectBackList>();                        
            
            Owner.GetProjectDataList(servoId, out backListData, out result);
            // When result is false, the list stays empty.
            if (result == true)
            {
                for (int i = 0; i < backListData.Count; i++)
                {
                    ItemSelectBackList dataItem = new ItemSelectBackList();
                    // Each returned string becomes one entry, e.g. a list of three strings yields
                    // three items whose ListId is that string.
                    dataItem.ListId = backListData[i];
                    BackListItem.Add(dataItem);
                }
            }
        }

		/// <summary>
		/// 選択項目の確認
		/// </summary>
		/// <param name="iMode">0:バックアップ読込　1:パラメータ削除</param>
		/// <returns></returns>
		private bool CheckSelectData(int iMode)
        {
            bool res = false;

			string strMb = string.Empty;
			string strMbErr = string.Empty;

			// Any mode other than 0 or 1 leaves strMbErr empty, so an empty message would be
			// shown.
			switch(iMode)
            {
                case 0:
					strMbErr = _resourceService.GetResourceString("NorroBex.Modules.TableEdit.Properties.Resources", "MB_ERR_NOSELECT_PROJECT_READ_EXP");
                    break;
				case 1:
					strMbErr = _resourceService.GetResourceString("NorroBex.Modules.TableEdit.Properties.Resources", "MB_ERR_NOSELECT_PARAMSET_EXP");
					break;
			}

            // バックアップポイントの選択チェック
            if (SelectBackListItem == null)
            {
				// Shows the error and returns false when no backup entry is selected; the servo
				// selection is not checked.
				_msgboxService.ShowMsg(strMbErr, MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1);
                return res;
            }
            res = true;
            return res;
        }
    }
}
