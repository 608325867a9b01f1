/*
 * Bindable state for a frame's menu buttons: whether each is shown or enabled and, for several,
 * its caption, background brush or toggle state. Every property is backed by a field whose setter
 * raises PropertyChanged only when the value changes, so bound views refresh when the owning logic
 * flips a state. The constructor resolves an IResourceService from the Unity container into a
 * readonly field. Most buttons start enabled, the adjust-complete and readjust buttons start
 * disabled, captions start empty and brushes start null.
 */
using Microsoft.Practices.Unity;
using Microsoft.Practices.Prism.Mvvm;
using NorroBex.Infrastructure.Interfaces;
using System.Windows.Media;

namespace NorroBex.Modules.SystemTuning.DataItem
{
    /// <summary>
    /// フレームメニュー情報
    /// </summary>
    public class ItemMenuEnabled : BindableBase
    {
        #region フィールド

        /// <summary>
        /// The field is readonly, so it is fixed once the constructor has resolved it. Resolve
        /// throws if the container cannot build an IResourceService.
        /// </summary>
        private readonly IResourceService _resourceService;    // リソースサービス

        #endregion

        #region コンストラクタ

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="container">コンテナ</param>
        public ItemMenuEnabled(IUnityContainer container)
        {
            // リソースサービス取得
            _resourceService = container.Resolve<IResourceService>();

        }
        #endregion

        #region プロパティ

        /// <summary>
        /// 戻るボタン
        /// </summary>
        private bool _backBtn = true;
        /// <summary>
        /// Starts true, so the back button is usable before the owner assigns any state.
        /// </summary>
        public bool BackBtn
        {
            get { return _backBtn; }
            set { SetProperty(ref _backBtn, value); }
        }

        /// <summary>
        /// 調整完了ボタン
        /// </summary>
        private bool _adjCompBtn = true;
        /// <summary>
        /// This flag is separate from AdjCompletedBtnEnabled, which starts false; setting one
        /// leaves the other unchanged.
        /// </summary>
        public bool AdjCompBtn
        {
            get { return _adjCompBtn; }
            set { SetProperty(ref _adjCompBtn, value); }
        }

        /// <summary>
        /// There is no initializer, so axis selection starts disabled (false). The target-axis
        /// selection button flag, by contrast, starts true.
        /// </summary>
        private bool _axisSelectionEnabled;
        public bool AxisSelectionEnabled
        {
            get { return _axisSelectionEnabled; }
            set { SetProperty(ref _axisSelectionEnabled, value); }
        }

        /// <summary>
        /// お知らせボタン
        /// </summary>
        private bool _notesBtn = true;
        /// <summary>
        /// Starts true, so the notes button is available from construction.
        /// </summary>
        public bool NotesBtn
        {
            get { return _notesBtn; }
            set { SetProperty(ref _notesBtn, value); }
        }

        /// <summary>
        /// 高負荷ボタン表示有無
        /// </summary>
        private bool _highLoadBtn = true;
        /// <summary>
        /// This flag controls whether the high-load button is shown. Its wording comes from
        /// HighLoadTitle, which starts empty.
        /// </summary>
        public bool HighLoadBtn
        {
            get { return _highLoadBtn; }
            set { SetProperty(ref _highLoadBtn, value); }
        }

        /// <summary>
        /// 高負荷表示文言
        /// </summary>
        private string _highLoadTitle = "";
        public string HighLoadTitle
        {
            set { SetProperty(ref _highLoadTitle, value); }
            get { return _highLoadTitle; }
        }

        /// <summary>
        /// 対象軸選択ボタンのキャプション
        /// </summary>
        private string _targetAxisSelectionBtnCaption = "";
        /// <summary>
        /// The caption is empty until assigned, so a bound button shows no caption text before the
        /// owner sets it.
        /// </summary>
        public string TargetAxisSelectionBtnCaption
        {
            set { SetProperty(ref _targetAxisSelectionBtnCaption, value); }
            get { return _targetAxisSelectionBtnCaption; }
        }

        /// <summary>
        /// 対象軸選択ボタン有効
        /// </summary>
        private bool _targetAxisSelectionBtnEnabled = true;
        public bool TargetAxisSelectionBtnEnabled
        {
            set { SetProperty(ref _targetAxisSelectionBtnEnabled, value); }
            get { return _targetAxisSelectionBtnEnabled; }
        }

        /// <summary>
        /// 対象軸選択ボタン背景色
        /// </summary>
        private Brush _targetAxisSelectionBtnBackground;
        /// <summary>
        /// There is no initializer, so the brush is null until assigned. The tuning-mode,
        /// adjust-start and adjust-complete backgrounds start null in the same way.
        /// </summary>
        public Brush TargetAxisSelectionBtnBackground
        {
            set { SetProperty(ref _targetAxisSelectionBtnBackground, value); }
            get { return _targetAxisSelectionBtnBackground; }
        }

        /// <summary>
        /// チューニングモードボタンのキャプション
        /// </summary>
        private string _tuningModeBtnCaption = "";
        /// <summary>
        /// The tuning-mode, adjust-start, adjust-complete, readjust and cancel captions all start
        /// as empty strings.
        /// </summary>
        public string TuningModeBtnCaption
        {
            set { SetProperty(ref _tuningModeBtnCaption, value); }
            get { return _tuningModeBtnCaption; }
        }

        /// <summary>
        /// チューニングモードボタン有効
        /// </summary>
        private bool _tuningModeBtnEnabled = true;
        /// <summary>
        /// Starts true, like the target-axis selection and adjust-start flags, so those three
        /// buttons are enabled from construction.
        /// </summary>
        public bool TuningModeBtnEnabled
        {
            set { SetProperty(ref _tuningModeBtnEnabled, value); }
            get { return _tuningModeBtnEnabled; }
        }

        /// <summary>
        /// チューニングモード背景色
        /// </summary>
        private Brush _tuningModeBtnBackground;
        public Brush TuningModeBtnBackground
        {
            set { SetProperty(ref _tuningModeBtnBackground, value); }
            get { return _tuningModeBtnBackground; }
        }

        /// <summary>
        /// 調整開始ボタンのキャプション
        /// </summary>
        private string _adjstartBtnCaption = "";
        public string AdjStartBtnCaption
        {
            set { SetProperty(ref _adjstartBtnCaption, value); }
            get { return _adjstartBtnCaption; }
        }

        /// <summary>
        /// 調整開始ボタン有効
        /// </summary>
        private bool _adjstartBtnEnabled = true;
        public bool AdjStartBtnEnabled
        {
            set { SetProperty(ref _adjstartBtnEnabled, value); }
            get { return _adjstartBtnEnabled; }
        }

        /// <summary>
        /// 調整開始背景色
        /// </summary>
        private Brush _adjStartBtnBackground;
        public Brush AdjStartBtnBackground
        {
            set { SetProperty(ref _adjStartBtnBackground, value); }
            get { return _adjStartBtnBackground; }
        }

        /// <summary>
        /// 調整完了ボタンのキャプション
        /// </summary>
        private string _adjCompletedBtnCaption = "";
        public string AdjCompletedBtnCaption
        {
            set { SetProperty(ref _adjCompletedBtnCaption, value); }
            get { return _adjCompletedBtnCaption; }
        }

        /// <summary>
        /// 調整完了ボタン有効
        /// </summary>
        private bool _adjCompletedBtnEnabled = false;
        /// <summary>
        /// Starts false, so the adjust-complete button stays disabled until the owner enables it.
        /// The readjust button has the same default.
        /// </summary>
        public bool AdjCompletedBtnEnabled
        {
            set { SetProperty(ref _adjCompletedBtnEnabled, value); }
            get { return _adjCompletedBtnEnabled; }
        }

        /// <summary>
        /// 調整完了背景色
        /// </summary>
        private Brush _adjCompletedBtnBackground;
        public Brush AdjCompletedBtnBackground
        {
            set { SetProperty(ref _adjCompletedBtnBackground, value); }
            get { return _adjCompletedBtnBackground; }
        }

        /// <summary>
        /// 再調整ボタンのキャプション
        /// </summary>
        private string _readjBtnCaption = "";
        public string ReadjBtnCaption
        {
            set { SetProperty(ref _readjBtnCaption, value); }
            get { return _readjBtnCaption; }
        }

        /// <summary>
        /// 再調整ボタン有効
        /// </summary>
        private bool _readjBtnEnabled = false;
        /// <summary>
        /// Starts false, matching the adjust-complete button rather than the other buttons, which
        /// start enabled.
        /// </summary>
        public bool ReadjBtnEnabled
        {
            set { SetProperty(ref _readjBtnEnabled, value); }
            get { return _readjBtnEnabled; }
        }

        /// <summary>
        /// 中断ボタンキャプション
        /// </summary>
        private string _cancelBtnCaption = "";
        public string CancelBtnCaption
        {
            set { SetProperty(ref _cancelBtnCaption, value); }
            get { return _cancelBtnCaption; }
        }

        /// <summary>
        /// 中断ボタン有効
        /// </summary>
        private bool _cancelBtnEnabled = true;
        /// <summary>
        /// Starts true, so the cancel button is enabled from construction.
        /// </summary>
        public bool CancelBtnEnabled
        {
            set { SetProperty(ref _cancelBtnEnabled, value); }
            get { return _cancelBtnEnabled; }
        }

        /// <summary>
        /// アクティブ用ボタン有効（常に有効）
        /// </summary>
        private bool _activeBtnEnabled = true;
        /// <summary>
        /// Starts true and, like every property here, raises PropertyChanged when it is reassigned
        /// to a different value.
        /// </summary>
        public bool ActiveBtnEnabled
        {
            set { SetProperty(ref _activeBtnEnabled, value); }
            get { return _activeBtnEnabled; }
        }

        /// <summary>
        /// バラ表示ボタン有効
        /// </summary>
        private bool _BaraBtnEnabled = true;
        public bool BaraBtnEnabled
        {
            set { SetProperty(ref _BaraBtnEnabled, value); }
            get { return _BaraBtnEnabled; }
        }

        /// <summary>
        /// バラ表示ボタンON/OFF
        /// </summary>
        private bool _BaraBtnChecked = true;
        /// <summary>
        /// Bara starts checked while SynchroBtnChecked starts unchecked. This class does not link
        /// the two, so toggling one leaves the other as it was.
        /// </summary>
        public bool BaraBtnChecked
        {
            set { SetProperty(ref _BaraBtnChecked, value); }
            get { return _BaraBtnChecked; }
        }

        /// <summary>
        /// シンクロボタン有効
        /// </summary>
        private bool _SynchroBtnEnabled = true;
        /// <summary>
        /// The enabled and checked states are separate properties, so a button can be disabled
        /// while still showing checked.
        /// </summary>
        public bool SynchroBtnEnabled
        {
            set { SetProperty(ref _SynchroBtnEnabled, value); }
            get { return _SynchroBtnEnabled; }
        }

        /// <summary>
        /// シンクロボタンON/OFF
        /// </summary>
        private bool _SynchroBtnChecked = false;
        public bool SynchroBtnChecked
        {
            set { SetProperty(ref _SynchroBtnChecked, value); }
            get { return _SynchroBtnChecked; }
        }
        #endregion
    }
}
