/*
 * Backs the dialog that lists controllers found through one network adapter and returns the IP
 * address the user confirms. The constructor stores the services and the adapter, sets the result
 * to "..." and false, and runs the search at once, before the window loads. SearchController fills
 * FindControllers from FindMA and skips entries with empty names. The select command records the
 * chosen IP, sets the result to true and calls ViewClose; cancel only calls ViewClose. The caller
 * reads SelectedIPAddress and GetResult after the dialog closes.
 */
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Mvvm;
using NorroBex.Infrastructure.Interfaces;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Input;

namespace NorroBex.Modules.Connect.ViewModels
{
    /// <summary>
    /// 制御装置検索結果画面ViewModel
    /// </summary>
    internal class SubOnlineResultMPViewModel : BindableBase
    {
        /// <summary>
        /// 検索用アダプタ情報
        /// </summary>
        private CMAP_NetworkAdapterInfo Adapter;

        /// <summary>
        /// 機能接続部の参照
        /// </summary>
        private IFunctionConnect _functionConnect;
        /// <summary>
        /// リソースサービスの参照
        /// </summary>
        private IResourceService _resourceService;
        /// <summary>
        /// メッセージボックスサービス
        /// </summary>
        private IMessageBoxService _messageBoxService;

        /// <summary>
        /// 呼び出し元に返す選択IPアドレス
        /// </summary>
        private string _selectedIPAddress;
        /// <summary>
        /// 呼び出し元に返すダイアログの戻り値
        /// </summary>
        private bool _windowResult;

        /// <summary>
        /// 制御装置検索結果画面リソース名
        /// </summary>
        private const string strResouceName = "NorroBex.Modules.Connect.Properties.Resources";


        /// <summary>
        /// 検索対象コントローラータイトルバー文字列
        /// </summary>
        private string _searchControllerTitle;

        /// <summary>
        /// コントローラーリスト情報
        /// </summary>
        public class MAInfo
        {
            /// <summary>
            /// IPアドレス
            /// </summary>
            public string IPAddress { get; set; }
            /// <summary>
            /// コントローラー名
            /// </summary>
            public string ControllerName { get; set; }

        }
        /// <summary>
        /// 接続先コントローラーを探すの下部のリスト
        /// </summary>
        public ObservableCollection<MAInfo> FindControllers { get; set; }

        /// <summary>
        /// 接続先コントローラーを探すの識別子
        /// </summary>
        private MAInfo _ControllerSelectedItem;
        /// <summary>
        /// Every set raises a change notification, even for the same item. SelectControllerCommand
        /// reads the backing field.
        /// </summary>
        public MAInfo ControllerSelectedItem
        {
            get
            {
                return _ControllerSelectedItem;
            }
            set
            {
                this._ControllerSelectedItem = value;
                OnPropertyChanged("ControllerSelectedItem");
            }
        }
        /// <summary>
        /// 接続先コントローラーを探すのインデックス
        /// </summary>
        private int _ControllerSelectedIndex;
        public int ControllerSelectedIndex
        {
            get
            {
                return _ControllerSelectedIndex;
            }
            set
            {
                this._ControllerSelectedIndex = value;
                OnPropertyChanged("ControllerSelectedIndex");
            }
        }

        /// <summary>
        /// View Close アクション
        /// </summary>
        public Action ViewClose { get; set; }
        /// <summary>
        /// 選択IPアドレス
        /// </summary>
        public string SelectedIPAddress
        {
            // Stays "..." unless a non-empty selection is confirmed.
            get
            {
                return _selectedIPAddress;
            }
        }
        /// <summary>
        /// ダイアログの戻り値
        /// </summary>
        public bool GetResult
        {
            // Becomes true only in SelectControllerCommand, so a cancelled or closed dialog
            // returns false.
            get
            {
                return _windowResult;
            }
        }

        /// <summary>
        /// 進行状態ダイアログタイトルバー文字列
        /// </summary>
        public string SearchControllerTitle
        {
            get
            {
                return _searchControllerTitle;
            }
            set
            {
                // SetProperty raises a change notification only when the value actually differs.
                SetProperty(ref _searchControllerTitle, value);
            }
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="funcConnect">機能接続部</param>
        /// <param name="resourceService">リソースサービス</param>
        /// <param name="messageBoxService">メッセージボックスサービス</param>
        /// <param name="adapter">検索用アダプタ情報</param>
        public SubOnlineResultMPViewModel(IFunctionConnect funcConnect, IResourceService resourceService, IMessageBoxService messageBoxService, CMAP_NetworkAdapterInfo adapter)
        {
            _functionConnect = funcConnect;
            _resourceService = resourceService;
            _messageBoxService = messageBoxService;
            Adapter = adapter;

            // 画面初期化
            _selectedIPAddress = "...";
            // These starting values are what the caller gets if the dialog is cancelled.
            _windowResult = false;

            // The title is loaded before the search runs in the constructor, so it is set before
            // any error box the search may show.
            SearchControllerTitle = _resourceService.GetResourceString(strResouceName, "OnlineResultMP_Title");

            // コントローラーを探すのグリッド情報作成
            this.FindControllers = new ObservableCollection<MAInfo>();

            // MAのサーチを行う
            this.SearchController();
        }

        /// <summary>
        /// Window Loadedイベントのコマンド公開用プロパティ
        /// </summary>
        private DelegateCommand _loadedCommand;

        /// <summary>
        /// Command
        /// </summary>
        public ICommand LoadedCommand
        {
            get
            {
                // The command is created on first access, and the same instance is returned
                // afterwards.
                if (_loadedCommand == null)
                    _loadedCommand = new DelegateCommand(Loaded, CanLoaded);
                return _loadedCommand;
            }
        }

        /// <summary>
        /// Window Loadedイベントのcommand実行を許可するかを返す
        /// </summary>
        /// <returns>true:許可 / false:非許可</returns>
        private bool CanLoaded()
        {
            return true;
        }

        /// <summary>
        /// Window Loadedイベント
        /// </summary>
        private void Loaded()
        {
        }

        /// <summary>
        /// 決定ボタンのコマンド公開用プロパティ
        /// </summary>
        private DelegateCommand _btnSelectControllerCommand;

        public ICommand BtnSelectControllerCommand
        {
            get
            {
                if (_btnSelectControllerCommand == null)
                    _btnSelectControllerCommand = new DelegateCommand(SelectControllerCommand);
                return _btnSelectControllerCommand;
            }
        }
        /// <summary>
        /// 決定ボタン処理
        /// </summary>
        private void SelectControllerCommand()
        {
            try
            {
                string ipAdress = "";
                // With no selected row the address stays "" and is treated as no selection.
                if (_ControllerSelectedItem != null)
                {
                    ipAdress = _ControllerSelectedItem.IPAddress;
                }
                // ＩＰアドレスが空欄のときは、選択なしとみなす。
                if (!string.IsNullOrWhiteSpace(ipAdress.Replace(".", "")))
                {
                    // Dots are removed before the blank test, so "..." and "" both count as no
                    // selection. In that case nothing is stored and the dialog stays open.
                    this._selectedIPAddress = ipAdress;
                    this._windowResult = true;
                    // If ViewClose is unset, the result is still recorded but the window is not
                    // closed from here.
                    if (this.ViewClose != null)
                    {
                        this.ViewClose();
                    }
                }
            }
            catch
            {

            }
        }
        /// <summary>
        /// コントローラーを探すのキャンセル処理
        /// </summary>
        private DelegateCommand _btnCancelCommand;
        public ICommand BtnCancelCommand
        {
            get
            {
                if (_btnCancelCommand == null)
                    _btnCancelCommand = new DelegateCommand(CancelControllerSearch);
                return _btnCancelCommand;
            }
        }
        /// <summary>
        /// キャンセル処理
        /// </summary>
        private void CancelControllerSearch()
        {
            // Cancel leaves _windowResult false and the IP at "...".
            if (this.ViewClose != null)
            {
                this.ViewClose();
            }
        }

        /// <summary>
        /// 　コントローラー検索の実施
        /// </summary>
        private void SearchController()
        {
            // FindMA adds its results to this list.
            List<CMAP_FindInfo> findedInfos = new List<CMAP_FindInfo>();
            try
            {
                // The wait cursor is cleared in the finally block, even when the search throws.
                System.Windows.Input.Mouse.OverrideCursor = System.Windows.Input.Cursors.Wait;
                // Earlier results are cleared so that a search shows only its own hits.
                this.FindControllers.Clear();

                _functionConnect.FindMA(Adapter, findedInfos);

                // When FindMA finds nothing, no message is shown. The message below appears only
                // when every entry found has an empty name.
                if (findedInfos.Count > 0)
                {
                    foreach (var item in findedInfos)
                    {
                        // Names are trimmed of trailing NUL characters only after this length
                        // check. For example, a name of "\0\0" passes the check and is added as an
                        // empty name.
                        if (item.Name.Length > 0)
                        {
                            this.FindControllers.Add(new MAInfo { IPAddress = item.IPAddress, ControllerName = item.Name.TrimEnd('\0') });
                        }
                    }

                    // 対象がない場合
                    if (this.FindControllers.Count <= 0)
                    {
                        // Shown when every entry found had a zero-length name, so none was listed.
                        string Notice = _resourceService.GetResourceString(strResouceName, "OnlineResultMP_Message1");
                        ConnectModuleCommon.DispErrorMsg(_messageBoxService, Notice);
                    }
                }
            }
            catch (Exception)
            {
            }
            finally
            {
                // Exceptions from the search are swallowed above. The list is still re-announced
                // here with whatever was added before the failure.
                this.OnPropertyChanged("FindControllers");
                System.Windows.Input.Mouse.OverrideCursor = null;
            }
        }
    }
}
