/*
 * Backs a dialog in which the user ticks target rows and picks two error-handling options before a
 * bulk set. The constructor resolves services from the Unity container, copies the supplied rows
 * into an observable collection, and gives each row a command that runs ChangeCheckBox. It also
 * fills the two option lists with names from the module's resource file. Row check changes go
 * through ChangeCheckBox, which recomputes IsCopyBtn and the three-state IsHeaderChecked; setting
 * IsHeaderChecked in turn pushes a true or false value down to every row. The copy button collects
 * the checked rows' component IDs into ListTargetCompId and the cancel button sets ClickCancel,
 * and both end by raising CloseWindow.
 */
namespace NorroBex.Modules.CDOMonitor.Controls
{
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Linq;
    using System.Windows.Input;
    using Microsoft.Practices.Prism.Commands;
    using Microsoft.Practices.Prism.Mvvm;
    using Microsoft.Practices.Prism.PubSubEvents;
    using Microsoft.Practices.Unity;
    using NorroBex.Infrastructure.Interfaces;
    using NorroBex.Modules.CDOMonitor.DataItem;
    using NorroBex.Modules.CDOMonitor.Interface;

    /// <summary>
    /// 一括セットウィンドウのViewModel
    /// </summary>
    public class AxisValueCopyWindowViewModel : BindableBase, IDisposable
    {
        #region 定数

        /// <summary>
        /// 一括セットエラー時オプション数
        /// </summary>
        private const int DATA_SIZE_ERR_OPTION_COUNT = 3;

        /// <summary>
        /// 範囲外エラー時時オプション数
        /// </summary>
        private const int OUT_OF_RENGE_ERR_OPTION_COUNT = 4;

        #endregion

        #region フィールド

        /// <summary>
        /// DIコンテナ
        /// </summary>
        private readonly IUnityContainer _container = null;

        /// <summary>
        /// リソースサービス
        /// </summary>
        private readonly IResourceService _resourceService = null;

        /// <summary>
        /// イベント集約オブジェクト
        /// </summary>
        private readonly IEventAggregator _eventAggregator = null;

        /// <summary>
        /// ファンクション呼び出しサービス
        /// </summary>
        private readonly IFunctionService _funcCallService = null;

        /// <summary>
        /// コンポーネント情報取得サービス
        /// </summary>
        private readonly IComponentService _componentService = null;

        /// <summary>
        /// ファンクション判定サービス
        /// </summary>
        private readonly IFunctionCompatible _functionCompatible = null;

        /// <summary>
        /// プログレスウィンドウサービス
        /// </summary>
        private readonly IProgressWindowService _pwService = null;

        /// <summary>
        /// メッセージサービス
        /// </summary>
        private readonly IMessageBoxService _messageService = null;

        /// <summary>
        /// サーボ操作サービス
        /// </summary>
        private readonly IFunctionServo _functionServo = null;

        /// <summary>
        /// 監視値のObservalModel
        /// </summary>
        private readonly IObservableCDOMonitorModel _observableParameterModel = null;

        /// <summary>
        /// リソースファイルを定義
        /// </summary>
        private readonly string _resxName = "NorroBex.Modules.CDOMonitor.Properties.Resources";

        /// <summary>
        /// 一括セットターゲットのモデル
        /// </summary>
        private ObservableCollection<ItemAxisCopyToInfo> _ItemsAxisCopyTo = new ObservableCollection<ItemAxisCopyToInfo>();

        /// <summary>
        /// 一括セットエラー時オプションの選択肢
        /// </summary>
        private List<ItemAxisCopyOptComboInfo> _dataSizeItem = new List<ItemAxisCopyOptComboInfo>();

        /// <summary>
        /// 選択した一括セットエラー時オプションのValue
        /// </summary>
        private int _selectDataSizeVal = int.MaxValue;

        /// <summary>
        /// 範囲外エラー時の選択肢
        /// </summary>
        private List<ItemAxisCopyOptComboInfo> _outOfRangeItem = new List<ItemAxisCopyOptComboInfo>();

        /// <summary>
        /// 選択した範囲外エラー時のオプションのValue
        /// </summary>
        private int _selectOutOfRangeVal = int.MaxValue;

        /// <summary>
        /// ヘッダ行のチェックON/OFF用変数
        /// </summary>
        private bool? _IsHeaderChecked = false;

        #endregion

        #region コマンド

        /// <summary>
        /// 一括セットボタン押下時のイベント
        /// </summary>
        public ICommand BtnAxisCopyCommand
        {
            get
            {
                // The command is created on the first read of BtnAxisCopyCommand, and the same
                // DelegateCommand instance is returned on every later read, so a binding always
                // holds one object.
                if (_BtnAxisCopyCommand == null)
                {
                    _BtnAxisCopyCommand = new DelegateCommand(ClickAxisCopyBtn);
                }

                return _BtnAxisCopyCommand;
            }
        }

        /// <summary>
        /// 一括セットボタン押下時のイベント
        /// </summary>
        private DelegateCommand _BtnAxisCopyCommand;

        /// <summary>
        /// キャンセルボタン押下時のイベント
        /// </summary>
        public ICommand BtnCancelCommand
        {
            // Created lazily in the same way as BtnAxisCopyCommand, and its action is
            // ClickCancelBtn.
            get
            {
                if (_BtnCancelCommand == null)
                {
                    _BtnCancelCommand = new DelegateCommand(ClickCancelBtn);
                }

                return _BtnCancelCommand;
            }
        }

        /// <summary>
        /// キャンセルボタン押下時のイベント
        /// </summary>
        private DelegateCommand _BtnCancelCommand;

        #endregion

        #region プロパティ

        /// <summary>
        /// 親ウィンドウ
        /// </summary>
        public ucAxisValueCopyWindow ParentWindow { get; set; }

        /// <summary>
        /// ウィンドウタイトル
        /// </summary>
        public string WindowTitle { get => _windowTitle; set => SetProperty(ref _windowTitle, value); }

        /// <summary>
        /// ウィンドウタイトル
        /// </summary>
        private string _windowTitle;

        /// <summary>
        /// 一括セットの対象サーボのタイトル
        /// </summary>
        public string BaseServoTitle { get => _BaseServoTitle; set => SetProperty(ref _BaseServoTitle, value); }

        /// <summary>
        /// 一括セットの対象サーボのタイトル
        /// </summary>
        private string _BaseServoTitle;

        /// <summary>
        /// 一括セットのコピー先サーボのタイトル
        /// </summary>
        public string TargetServoTitle { get => _TargetServoTitle; set => SetProperty(ref _TargetServoTitle, value); }

        /// <summary>
        /// 一括セットのコピー先サーボのタイトル
        /// </summary>
        private string _TargetServoTitle;

        /// <summary>
        /// 一括セットの対象サーボのコンポーネントID
        /// </summary>
        public uint BaseComponentID { get => _baseComponentID; set => SetProperty(ref _baseComponentID, value); }

        /// <summary>
        /// 一括セットの対象サーボのコンポーネントID
        /// </summary>
        private uint _baseComponentID;

        /// <summary>
        /// サーボ名表示変数
        /// </summary>
        public string SrvoInfoName { get => _srvoInfoName; set => SetProperty(ref _srvoInfoName, value); }

        /// <summary>
        /// サーボ名表示変数
        /// </summary>
        private string _srvoInfoName;

        /// <summary>
        /// 軸名表示変数
        /// </summary>
        public string AxisInfoName { get => _axisInfoName; set => SetProperty(ref _axisInfoName, value); }

        /// <summary>
        /// 軸名表示変数
        /// </summary>
        private string _axisInfoName;

        /// <summary>
        /// 一括セットターゲットのモデルプロパティ
        /// </summary>
        public ObservableCollection<ItemAxisCopyToInfo> ItemsAxisCopyTo { get => _ItemsAxisCopyTo; set => SetProperty(ref _ItemsAxisCopyTo, value); }

        /// <summary>
        /// 一括セットエラー時のオプション変数のValue
        /// </summary>
        public int DataSizeSkipMode { get => _dataSizeSkipMode; set => SetProperty(ref _dataSizeSkipMode, value); }

        /// <summary>
        /// 一括セットエラー時のオプション変数のValue
        /// </summary>
        private int _dataSizeSkipMode;

        /// <summary>
        /// 範囲外エラー時のオプション変数のValue
        /// </summary>
        public int OutofRangeSkipMode { get => _outofRangeSkipMode; set => SetProperty(ref _outofRangeSkipMode, value); }

        /// <summary>
        /// 選択オプション（範囲外エラー時）の変数
        /// </summary>
        private int _outofRangeSkipMode;

        /// <summary>
        /// コピー先の軸が1つでも選択されているかの判定変数
        /// </summary>
        public bool IsCopyBtn { get => _isCopyBtn; set => SetProperty(ref _isCopyBtn, value); }

        /// <summary>
        /// コピー先の軸が1つでも選択されているかの判定変数
        /// </summary>
        private bool _isCopyBtn;

        /// <summary>
        /// 一括セットエラー時オプションの選択肢プロパティ
        /// </summary>
        public List<ItemAxisCopyOptComboInfo> DataSizeItem { get => _dataSizeItem; set => SetProperty(ref _dataSizeItem, value); }

        /// <summary>
        /// 選択された一括セットエラー時オプションのValue
        /// </summary>
        public int SelectDataSizeVal { get => _selectDataSizeVal; set => SetProperty(ref _selectDataSizeVal, value); }

        /// <summary>
        /// 範囲外エラー時の選択肢プロパティ
        /// </summary>
        public List<ItemAxisCopyOptComboInfo> OutOfRangeItem { get => _outOfRangeItem; set => SetProperty(ref _outOfRangeItem, value); }

        /// <summary>
        /// 選択された範囲外エラー時のオプションのValue
        /// </summary>
        public int SelectOutOfRangeVal { get => _selectOutOfRangeVal; set => SetProperty(ref _selectOutOfRangeVal, value); }

        /// <summary>
        /// ウィンドウを閉じるかどうかのフラグ
        /// </summary>
        public bool CloseWindow { get => _closeWindow; set => SetProperty(ref _closeWindow, value); }

        /// <summary>
        /// ウィンドウを閉じるかどうかのフラグ
        /// </summary>
        private bool _closeWindow;

        /// <summary>
        /// キャンセルボタンが押されたかどうかのフラグ
        /// </summary>
        public bool ClickCancel { get => _clikCancelflg; set => _clikCancelflg = value; }

        /// <summary>
        /// キャンセルボタンが押されたかどうかのフラグ
        /// </summary>
        private bool _clikCancelflg;

        /// <summary>
        /// 一括セット先リスト
        /// </summary>
        public List<uint> ListTargetCompId { get; set; }

        /// <summary>
        /// ヘッダ行のチェックON/OFF用のプロパティ
        /// </summary>
        public bool? IsHeaderChecked
        {
            get => _IsHeaderChecked;
            set
            {
                // SetProperty stores the value and raises change notification when it differs,
                // before the rows are touched, so the header state is updated even when
                // ItemsAxisCopyTo is null and the method returns early below.
                SetProperty(ref _IsHeaderChecked, value);
                if (ItemsAxisCopyTo == null)
                {
                    return;
                }

                // Only true and false are pushed down to the rows. Null is the indeterminate state
                // that ChangeCheckBox sets when some rows are ticked and some are not, and it
                // leaves every row as it is. The Where filters visit only rows not already in the
                // wanted state.
                if (_IsHeaderChecked == true)
                {
                    foreach (var item in ItemsAxisCopyTo.Where(x => x.SelectCheckBoxFlg == false))
                    {
                        item.SelectCheckBoxFlg = true;
                    }
                }
                else if (_IsHeaderChecked == false)
                {
                    foreach (var item in ItemsAxisCopyTo.Where(x => x.SelectCheckBoxFlg == true))
                    {
                        item.SelectCheckBoxFlg = false;
                    }
                }
            }
        }

        #endregion

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="container">UnityContainer</param>
        /// <param name="inputIDList">一括セットターゲットのコンポーネントIDリスト</param>
        /// <param name="observableParameterModel">監視値のモデル</param>
        public AxisValueCopyWindowViewModel(IUnityContainer container, List<ItemAxisCopyToInfo> inputIDList, IObservableCDOMonitorModel observableParameterModel)
        {
            // DIコンテナ
            _container = container;

            // The container must be non-null, because every service below is resolved from it at
            // construction time; an interface the container cannot resolve makes Resolve fail here
            // rather than later.
            _eventAggregator = container.Resolve<IEventAggregator>();
            _resourceService = container.Resolve<IResourceService>();
            _funcCallService = container.Resolve<IFunctionService>();     // ファンクション呼出サービスのインスタンス化
            _componentService = container.Resolve<IComponentService>();
            _functionCompatible = container.Resolve<IFunctionCompatible>();
            _pwService = container.Resolve<IProgressWindowService>();
            _messageService = container.Resolve<IMessageBoxService>();
            _functionServo = container.Resolve<IFunctionServo>();

            // 監視値モデル取得
            _observableParameterModel = observableParameterModel;

            // 一括セットターゲットにイベントを設定
            var itemTargetList = new ObservableCollection<ItemAxisCopyToInfo>(inputIDList);
            // The new ObservableCollection holds the same item objects as inputIDList, so the rows
            // in the caller's list also receive the command assigned below. A null inputIDList
            // makes the collection constructor throw ArgumentNullException.
            foreach (var item in itemTargetList)
            {
                // Every row gets its own DelegateCommand, but all of them call the same
                // ChangeCheckBox. That method re-scans the whole collection, so it does not need
                // to know which row fired.
                item.ChangeCheckBoxCommand = new DelegateCommand(ChangeCheckBox); // 選択チェックボックスのチェック時のイベントを設定
            }

            // Assigning through the property rather than the field raises change notification, so
            // a bound list picks up the new collection.
            ItemsAxisCopyTo = itemTargetList;    // 値を設定

            // 一括セットエラー時オプションコンボボックスの作成
            for (int i = 0; i < DATA_SIZE_ERR_OPTION_COUNT; i++)
            {
                var optInfo = new ItemAxisCopyOptComboInfo();
                // Each index from 0 to DATA_SIZE_ERR_OPTION_COUNT - 1 becomes the
                // DataSizeErrOptType member with that numeric value. An index matching none of the
                // three members tested below keeps the Name that the new object starts with.
                DataSizeErrOptType optValue = (DataSizeErrOptType)Enum.ToObject(typeof(DataSizeErrOptType), i);
                if (optValue == DataSizeErrOptType.PriorConf)
                {
                    optInfo.Name = _resourceService.GetResourceString(_resxName, "COPYWINDOW_OPTION_SIZE_PRIOR_CONF");
                }
                else if (optValue == DataSizeErrOptType.PostConf)
                {
                    optInfo.Name = _resourceService.GetResourceString(_resxName, "COPYWINDOW_OPTION_SIZE_POST_CONF");
                }

                // This test is a separate if rather than another else if, but optValue can equal
                // only one member, so exactly one name is chosen either way.
                if (optValue == DataSizeErrOptType.NotConf)
                {
                    optInfo.Name = _resourceService.GetResourceString(_resxName, "COPYWINDOW_OPTION_SIZE_NOT_CONF");
                }

                // Id is the loop index, which equals the enum's numeric value. After the loop,
                // SelectDataSizeVal can therefore hold (int)DataSizeErrOptType.PriorConf directly
                // as the Id of the selected entry.
                optInfo.Id = i;
                this.DataSizeItem.Add(optInfo);
            }

            // 初期値は設定IDが異なる場合は全コピーOFFに設定
            SelectDataSizeVal = (int)DataSizeErrOptType.PriorConf;

            // 範囲外エラー時コンボボックスの作成
            for (int i = 0; i < OUT_OF_RENGE_ERR_OPTION_COUNT; i++)
            {
                var optInfo = new ItemAxisCopyOptComboInfo();
                // Same mapping as above, over OUT_OF_RENGE_ERR_OPTION_COUNT indices and four
                // OutOfRengeErrOptType members. An index matching none of them leaves Name unset.
                OutOfRengeErrOptType optValue = (OutOfRengeErrOptType)Enum.ToObject(typeof(OutOfRengeErrOptType), i);
                if (optValue == OutOfRengeErrOptType.PriorConf)
                {
                    optInfo.Name = _resourceService.GetResourceString(_resxName, "COPYWINDOW_OPTION_RANGE_PRIOR_CONF");
                }
                else if (optValue == OutOfRengeErrOptType.Overwrite)
                {
                    optInfo.Name = _resourceService.GetResourceString(_resxName, "COPYWINDOW_OPTION_RANGE_OVERWRITE");
                }
                else if (optValue == OutOfRengeErrOptType.Skip)
                {
                    optInfo.Name = _resourceService.GetResourceString(_resxName, "COPYWINDOW_OPTION_RANGE_SKIP");
                }
                else if (optValue == OutOfRengeErrOptType.Whenever)
                {
                    optInfo.Name = _resourceService.GetResourceString(_resxName, "COPYWINDOW_OPTION_RANGE_WHENEVER");
                }

                // As above, Id equals the index, so the value 2 assigned to SelectOutOfRangeVal
                // after this loop selects the third entry added here.
                optInfo.Id = i;
                this.OutOfRangeItem.Add(optInfo);
            }

            // 範囲外エラー時の初期値を設定
            SelectOutOfRangeVal = 2;
        }

        #region ボタンで呼ばれるメソッド
        /// <summary>
        /// コピーボタンが押されたときの処理
        /// </summary>
        private void ClickAxisCopyBtn()
        {
            // チェックがされているコンポーネントIDリストを抽出
            var copyTargetIDList = _ItemsAxisCopyTo.Where(x => x.SelectCheckBoxFlg == true).ToList();

            // コンポーネントリストを作成
            ListTargetCompId = new List<uint>();
            // Checked rows keep their collection order, so ListTargetCompId lists IDs in the order
            // the rows appear. A new list replaces any earlier one on each click, and if nothing
            // is ticked the list is empty rather than null.
            foreach (var itemInfo in copyTargetIDList)
            {
                ListTargetCompId.Add(itemInfo.CompornentId);
            }

            // CloseWindow is raised only after ListTargetCompId is complete, so the list is final
            // by the time the close is signalled.
            CloseWindow = true;
        }

        /// <summary>
        /// 一括コピー処理
        /// </summary>
        /// <param name="dataSizeSkipMode">データサイズ異常時のオプション</param>
        /// <param name="outofRangeSkipMode">範囲外異常時のオプション</param>
        /// <param name="listOriginalEditVal">一括セット元のEditParameterリスト（監視値用）</param>
        /// <param name="listTargetCompId">一括セット先のEditParameterリスト</param>
        /// <param name="retListCheck">呼び出し元へ返却する一括セットチェック結果一覧</param>
        /// <returns>戻り値 終了コード</returns>
        private int AxisValueCopy(DataSizeErrOptType dataSizeSkipMode, OutOfRengeErrOptType outofRangeSkipMode, List<ItemParameterEditValue> listOriginalEditVal,
                                 List<uint> listTargetCompId, ref List<ItemAxisCopyCheckInfo> retListCheck)
        {
            return 0;
        }

        /// <summary>
        /// キャンセルボタンが押されたときの処理
        /// </summary>
        private void ClickCancelBtn()
        {
            // ClickCancel is set before CloseWindow, so the flag is already true when the close is
            // signalled. ListTargetCompId is not touched, and it stays null if the copy button was
            // never pressed.
            ClickCancel = true;

            // ウィンドウを閉じる
            CloseWindow = true;
        }

        #endregion

        #region 一括セット先を選択したときのイベント処理
        /// <summary>
        /// 一括セット対象軸の選択チェックボックスを変更した時のイベント処理
        /// </summary>
        private void ChangeCheckBox()
        {
            // Worked example with three rows, two of them ticked: this search finds a ticked row,
            // so IsCopyBtn becomes true. The second search then finds the unticked row and
            // IsHeaderChecked becomes null. Ticking the third row instead gives true, and
            // unticking all of them gives false.
            var itemCopyToInfo = ItemsAxisCopyTo.FirstOrDefault(x => x.SelectCheckBoxFlg == true);

            // Reached when no row is ticked, including when the collection is empty. The copy
            // button flag is cleared. Setting IsHeaderChecked to false runs its setter, but every
            // row is already false, so its loop changes nothing.
            if (itemCopyToInfo == null)
            {
                IsCopyBtn = false;
                IsHeaderChecked = false;
                return;
            }

            IsCopyBtn = true;

            var offItemCopyInfo = ItemsAxisCopyTo.FirstOrDefault(x => x.SelectCheckBoxFlg == false);
            if (offItemCopyInfo != null)
            {
                // The IsHeaderChecked setter ignores null, so this updates only the header state
                // and leaves the rows' checks as they are.
                IsHeaderChecked = null;
            }
            else
            {
                // Every row is already ticked here, so the setter's loop finds no row to change.
                IsHeaderChecked = true;
            }
        }
        #endregion

        #region IDisposable Support
        /// <summary>
        /// 既に実行済の破棄処理呼び出し用フラグ情報
        /// </summary>
        private bool _disposed = false;

        /// <summary>
        /// デストラクタ
        /// </summary>
        ~AxisValueCopyWindowViewModel()
        {
            // The finalizer passes false and the public Dispose() passes true; both paths go
            // through the same _disposed guard in Dispose(bool).
            Dispose(false);
        }

        /// <summary>
        /// リソースを破棄する呼び出しメソッド
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            // Suppressing finalization after Dispose(true) keeps the finalizer from calling
            // Dispose(false) later on an object that is already disposed.
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// リソースを破棄するメソッド
        /// </summary>
        /// <param name="disposing">マネージドリソースの要否フラグ</param>
        protected virtual void Dispose(bool disposing)
        {
            // 既に実行済の場合は二重に実行しない。
            if (this._disposed == true)
            {
                // Repeated calls, whether from Dispose() or the finalizer, stop here once
                // _disposed has been set below.
                return;
            }

            // フラグを退避
            this._disposed = true;
        }
        #endregion
    }
}
