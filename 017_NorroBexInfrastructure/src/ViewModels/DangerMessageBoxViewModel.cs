/*
 * Drives a modal warning dialog. The constructor takes a title, hazard texts, up to three lists of
 * note identifiers and a button layout, resolves an IResourceService from the Unity container, and
 * fills bindable properties from localized resource strings. Each note list becomes numbered
 * display items; SetSafetyNotes, SetAdjustmentNotes and SetOtherNotes share one running counter
 * passed by reference, so numbering continues across groups. SetBtn then maps the
 * MessageBoxButtons value onto three fixed button slots, choosing their captions, visibility and
 * which slot is focused. The three commands write a DialogResult into Result and then set
 * CloseWindow to true, raising a property change for the bound view.
 */
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Mvvm;
using Microsoft.Practices.Prism.PubSubEvents;
using Microsoft.Practices.Unity;
using NorroBex.Infrastructure.Interfaces;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Forms;
using System.Windows.Input;

namespace NorroBex.Infrastructure.ViewModels
{
    /// <summary>
    /// Derives from Prism's BindableBase, so every property here that is set through SetProperty
    /// raises PropertyChanged only when the new value differs from the stored one.
    /// </summary>
    public class DangerMessageBoxViewModel : BindableBase
    {
        /// <summary>
        /// Used only to resolve IResourceService in the constructor; no other member reads it.
        /// </summary>
        private readonly IUnityContainer _container;
        /// <summary>
        /// Resolved before any resource lookup in the constructor; every caption, title and note
        /// text is fetched through it with _resxName as the resource base name.
        /// </summary>
        private readonly IResourceService _resourceService;

        /// <summary>
        /// Resource base name passed with every key to GetResourceString.
        /// </summary>
        const string _resxName = "NorroBex.Infrastructure.Properties.Resources";

        /// <summary>
        /// Fixed in the constructor and read by SetBtn, Button2Click and Button3Click; all three
        /// switch on it, so the visible button layout and the meaning of each slot stay in step.
        /// </summary>
        private readonly MessageBoxButtons _BtnType;
        /// <summary>
        /// Consulted only by SetBtn to pick which visible slot gets its focus flag; it never
        /// changes Result.
        /// </summary>
        private readonly DialogResult _DefaultBtn;

        #region ｺﾏﾝﾄﾞ
        private DelegateCommand button1Command;
        /// <summary>
        /// The DelegateCommand is created on first access and cached, so the view receives the same
        /// instance each time; it is built without a CanExecute delegate, so it is always
        /// executable.
        /// </summary>
        public ICommand Button1Command
        {
            get
            {
                if (button1Command == null)
                {
                    button1Command = new DelegateCommand(Button1Click);
                }
                return this.button1Command;
            }
        }

        private DelegateCommand button2Command;
        public ICommand Button2Command
        {
            get
            {
                if (button2Command == null)
                {
                    button2Command = new DelegateCommand(Button2Click);
                }
                return this.button2Command;
            }
        }

        private DelegateCommand button3Command;
        public ICommand Button3Command
        {
            get
            {
                if (button3Command == null)
                {
                    button3Command = new DelegateCommand(Button3Click);
                }
                return this.button3Command;
            }
        }
        #endregion

        private string _windowTitle = string.Empty;
        public string WindowTitle
        {
            get { return _windowTitle; }
            set
            {
                SetProperty(ref _windowTitle, value);
            }
        }

        /// <summary>
        /// Built lazily from the system warning icon the first time it is read, unless a value was
        /// assigned earlier; the setter replaces it and notifies the view.
        /// </summary>
        private System.Windows.Media.Imaging.BitmapSource _imageSource;
        public System.Windows.Media.Imaging.BitmapSource ImageSource
        {
            get
            {
                if (_imageSource == null)
                {
                    // Converts the Win32 icon handle into a WPF BitmapSource; Int32Rect.Empty
                    // keeps the whole icon and FromEmptyOptions keeps its native size.
                    _imageSource = System.Windows.Interop.Imaging.CreateBitmapSourceFromHIcon(
                        System.Drawing.SystemIcons.Warning.Handle,
                        System.Windows.Int32Rect.Empty,
                        System.Windows.Media.Imaging.BitmapSizeOptions.FromEmptyOptions());
                }
                return _imageSource;
            }
            set
            {
                SetProperty(ref _imageSource, value);
            }
        }

        /// <summary>
        /// Stays empty when the warning type is neither Danger nor Caution, because the constructor
        /// assigns it only for those two.
        /// </summary>
        private string _iconTitle = string.Empty;
        public string IconTitle
        {
            get { return _iconTitle; }
            set
            {
                SetProperty(ref _iconTitle, value);
            }
        }

        private string _dangerDesc = string.Empty;
        public string DangerDesc
        {
            get { return _dangerDesc; }
            set
            {
                SetProperty(ref _dangerDesc, value);
            }
        }

        /// <summary>
        /// Filled from the constructor argument, then replaced by a default resource text when that
        /// argument is null or empty.
        /// </summary>
        private string _dangerDescNote = string.Empty;
        public string DangerDescNote
        {
            get { return _dangerDescNote; }
            set
            {
                SetProperty(ref _dangerDescNote, value);
            }
        }
        /// <summary>
        /// Group panels start collapsed and become visible only when the constructor receives a
        /// non-null list for that group.
        /// </summary>
        private Visibility _group1Visibility = Visibility.Collapsed;
        public Visibility Group1Visibility
        {
            get { return _group1Visibility; }
            set
            {
                SetProperty(ref _group1Visibility, value);
            }
        }

        /// <summary>
        /// Stays collapsed unless the matching title flag is true, even when the group itself is
        /// shown.
        /// </summary>
        private Visibility _group1MainTitleVisibility = Visibility.Collapsed;
        public Visibility Group1MainTitleVisibility
        {
            get { return _group1MainTitleVisibility; }
            set
            {
                SetProperty(ref _group1MainTitleVisibility, value);
            }
        }

        /// <summary>
        /// Filled in the constructor from the DANGERMSG_SAFETY_TITLE resource whether or not the
        /// title is shown.
        /// </summary>
        private string _group1MainTitle = string.Empty;
        public string Group1MainTitle
        {
            get { return _group1MainTitle; }
            set
            {
                SetProperty(ref _group1MainTitle, value);
            }
        }

        /// <summary>
        /// Starts as an empty collection and is replaced as a whole by SetSafetyNotes, so bindings
        /// see one property change instead of one per item.
        /// </summary>
        private ObservableCollection<GroupDispItem> _group1ItemList = new ObservableCollection<GroupDispItem>();
        public ObservableCollection<GroupDispItem> Group1ItemList
        {
            get { return _group1ItemList; }
            set
            {
                SetProperty(ref _group1ItemList, value);
            }
        }

        private Visibility _group2Visibility = Visibility.Collapsed;
        public Visibility Group2Visibility
        {
            get { return _group2Visibility; }
            set
            {
                SetProperty(ref _group2Visibility, value);
            }
        }

        private Visibility _group2MainTitleVisibility = Visibility.Collapsed;
        public Visibility Group2MainTitleVisibility
        {
            get { return _group2MainTitleVisibility; }
            set
            {
                SetProperty(ref _group2MainTitleVisibility, value);
            }
        }

        private string _group2MainTitle = string.Empty;
        public string Group2MainTitle
        {
            get { return _group2MainTitle; }
            set
            {
                SetProperty(ref _group2MainTitle, value);
            }
        }

        private ObservableCollection<GroupDispItem> _group2ItemList = new ObservableCollection<GroupDispItem>();
        public ObservableCollection<GroupDispItem> Group2ItemList
        {
            get { return _group2ItemList; }
            set
            {
                SetProperty(ref _group2ItemList, value);
            }
        }

        private Visibility _group3Visibility = Visibility.Collapsed;
        public Visibility Group3Visibility
        {
            get { return _group3Visibility; }
            set
            {
                SetProperty(ref _group3Visibility, value);
            }
        }

        private Visibility _group3MainTitleVisibility = Visibility.Collapsed;
        public Visibility Group3MainTitleVisibility
        {
            get { return _group3MainTitleVisibility; }
            set
            {
                SetProperty(ref _group3MainTitleVisibility, value);
            }
        }

        /// <summary>
        /// The constructor assigns string.Empty here, so turning on the group 3 title visibility
        /// shows a blank title.
        /// </summary>
        private string _group3MainTitle = string.Empty;
        public string Group3MainTitle
        {
            get { return _group3MainTitle; }
            set
            {
                SetProperty(ref _group3MainTitle, value);
            }
        }

        private ObservableCollection<GroupDispItem> _group3ItemList = new ObservableCollection<GroupDispItem>();
        public ObservableCollection<GroupDispItem> Group3ItemList
        {
            get { return _group3ItemList; }
            set
            {
                SetProperty(ref _group3ItemList, value);
            }
        }

        /// <summary>
        /// Collapsed when the sample note is null or empty, visible otherwise.
        /// </summary>
        private Visibility _sampleNoteVisibility = Visibility.Collapsed;
        public Visibility SampleNoteVisibility
        {
            get { return _sampleNoteVisibility; }
            set
            {
                SetProperty(ref _sampleNoteVisibility, value);
            }
        }

        private string _sampleNote = string.Empty;
        public string SampleNote
        {
            get { return _sampleNote; }
            set
            {
                SetProperty(ref _sampleNote, value);
            }
        }


        /// <summary>
        /// Defaults to Right, but the constructor always overwrites it with its buttonAlignment
        /// argument.
        /// </summary>
        private System.Windows.HorizontalAlignment _buttonAlignment = System.Windows.HorizontalAlignment.Right;
        public System.Windows.HorizontalAlignment ButtonAlignment
        {
            get { return _buttonAlignment; }
            set
            {
                SetProperty(ref _buttonAlignment, value);
            }
        }

        /// <summary>
        /// All captions are assigned by SetBtn; slots that the layout does not use receive an empty
        /// string.
        /// </summary>
        private string button1Str;
        public string Button1Str
        {
            get { return this.button1Str; }
            set
            {
                SetProperty(ref button1Str, value);
            }
        }

        private string button2Str;
        public string Button2Str
        {
            get { return this.button2Str; }
            set
            {
                SetProperty(ref button2Str, value);
            }
        }

        private string button3Str;
        public string Button3Str
        {
            get { return this.button3Str; }
            set
            {
                SetProperty(ref button3Str, value);
            }
        }

        /// <summary>
        /// Button slots start collapsed; SetBtn makes visible only the ones the chosen layout uses.
        /// </summary>
        private Visibility button1Visibility = Visibility.Collapsed;
        public Visibility Button1Visibility
        {
            get { return this.button1Visibility; }
            set { SetProperty(ref button1Visibility, value); }
        }

        private Visibility button2Visibility = Visibility.Collapsed;
        public Visibility Button2Visibility
        {
            get { return this.button2Visibility; }
            set { SetProperty(ref button2Visibility, value); }
        }

        private Visibility button3Visibility = Visibility.Collapsed;
        public Visibility Button3Visibility
        {
            get { return this.button3Visibility; }
            set { SetProperty(ref button3Visibility, value); }
        }

        /// <summary>
        /// Focus flags are only ever set to true, and SetBtn sets exactly one of them, on the slot
        /// of the default button.
        /// </summary>
        private bool _button1_IsFocused;
        public bool Button1_IsFocused
        {
            get
            {
                return _button1_IsFocused;
            }
            set
            {
                SetProperty(ref _button1_IsFocused, value);
            }
        }

        private bool _bButton2_IsFocused;
        public bool Button2_IsFocused
        {
            get
            {
                return _bButton2_IsFocused;
            }
            set
            {
                SetProperty(ref _bButton2_IsFocused, value);
            }
        }

        private bool _bButton3_IsFocused;
        public bool Button3_IsFocused
        {
            get
            {
                return _bButton3_IsFocused;
            }
            set
            {
                SetProperty(ref _bButton3_IsFocused, value);
            }
        }

        /// <summary>
        /// Set to DialogResult.None in the constructor and holds that value until one of the button
        /// commands runs.
        /// </summary>
        public DialogResult Result { get; set; }

        private bool _closeWindow;
        /// <summary>
        /// Every button command sets this to true after writing Result, so anything reacting to its
        /// change notification already sees the final Result.
        /// </summary>
        public bool CloseWindow
        {
            get { return _closeWindow; }
            set
            {
                SetProperty(ref _closeWindow, value);
            }
        }

        /// <summary>
        /// Order matters here: the resource service must be resolved before any GetResourceString
        /// call, and _BtnType and _DefaultBtn must be assigned before SetBtn runs at the end. A
        /// null list hides its group entirely, while an empty non-null list still shows the group,
        /// with its title if requested, but no items.
        /// </summary>
        public DangerMessageBoxViewModel(IUnityContainer container,
                                         string sWindowTitle,
                                         string sDangerDesc,
                                         bool bGroup1TitleDisp,
                                         List<SAFETY_NOTES> listGroup1,
                                         bool bGroup2TitleDisp,
                                         List<ADJUSTMEN_NOTES> listGroup2,
                                         bool bGroup3TitleDisp,
                                         List<OTHER_NOTES> listGroup3,
                                         string sSampleNote,
                                         MessageBoxButtons btn,
                                         DialogResult defaultResult,
                                         System.Windows.HorizontalAlignment buttonAlignment,
                                         string sDangerDescNote,
                                         NorroBex.Infrastructure.Service.MessageBoxService.WarningType type)
        {
            _container = container;
            _resourceService = _container.Resolve<IResourceService>();

            // 各変数の初期化
            this.WindowTitle = sWindowTitle;
            Result = DialogResult.None;

            // ボタン位置
            ButtonAlignment = buttonAlignment;

            // 危険予知変数
            DangerDesc = sDangerDesc;
            DangerDescNote = sDangerDescNote;

            // 採取メモ
            SampleNote = sSampleNote;

            // ボタン変数
            _BtnType = btn;
            // Both button settings are stored before SetBtn runs, because it reads these fields
            // instead of taking parameters.
            _DefaultBtn = defaultResult;

            // セーフティノートタイトル
            Group1MainTitle = _resourceService.GetResourceString(_resxName, "DANGERMSG_SAFETY_TITLE");
            // 調整ノートタイトル
            Group2MainTitle = _resourceService.GetResourceString(_resxName, "DANGERMSG_ADJUSTMENT_TITLE");
            // その他のメモタイトル
            Group3MainTitle = string.Empty;

            // 警告表示文字列
            if (type.Equals(Service.MessageBoxService.WarningType.Danger))
            {
                // Danger and Caution pick different captions; any other WarningType leaves
                // IconTitle as its initial empty string.
                IconTitle = _resourceService.GetResourceString(_resxName, "WarningMsgBoxDanger");
            }
            else if(type.Equals(Service.MessageBoxService.WarningType.Caution))
            {
                IconTitle = _resourceService.GetResourceString(_resxName, "WarningMsgBoxCaution");
            }

            // 危険予知概要文が空の場合、デフォルト文字列をセット
            if (string.IsNullOrEmpty(sDangerDescNote))
            {
                //「現在作業中の危険予知事項をノートパッドに記載しています。
                // 手を止め、冷静になり、以下の安全事項や調整事項に従ってください」
                DangerDescNote = _resourceService.GetResourceString(_resxName, "DANGERMSG_DESC_NOTE");
            }

            // ノート設定　※番号は1から表示
            int iCount = 1;

            // Group1
            if (listGroup1 is null)
            {
                // ノートが追加されていないため、非表示
                Group1Visibility = Visibility.Collapsed;
            }
            else
            {
                // ノートが追加されているため、表示
                Group1Visibility = Visibility.Visible;
                // Title visibility depends only on this flag; when it is false the title keeps its
                // initial Collapsed value.
                if (bGroup1TitleDisp)
                {
                    Group1MainTitleVisibility = Visibility.Visible;
                }

                // iCount starts at 1 and is advanced inside this call, so the next group continues
                // the numbering. For example, two safety notes followed by one adjustment note
                // produce titles starting "1.", "2." and then "3.".
                SetSafetyNotes(ref iCount, listGroup1);
            }

            // Group2
            if (listGroup2 is null)
            {
                // ノートが追加されていないため、非表示
                Group2Visibility = Visibility.Collapsed;
            }
            else
            {
                // ノートが追加されているため、表示
                Group2Visibility = Visibility.Visible;
                if (bGroup2TitleDisp)
                {
                    Group2MainTitleVisibility = Visibility.Visible;
                }

                // Receives the counter as the safety group left it, or still 1 when that list was
                // null.
                SetAdjustmentNotes(ref iCount, listGroup2);
            }

            // Group3
            if (listGroup3 is null)
            {
                // ノートが追加されていないため、非表示
                Group3Visibility = Visibility.Collapsed;
            }
            else
            {
                // ノートが追加されているため、表示
                Group3Visibility = Visibility.Visible;
                // タイトル表示指定の場合は表示
                if (bGroup3TitleDisp)
                {
                    Group3MainTitleVisibility = Visibility.Visible;
                }

                // Continues from whatever the earlier groups consumed; nothing reads iCount after
                // this call.
                SetOtherNotes(ref iCount, listGroup3);
            }

            // 採取メモ
            if (string.IsNullOrEmpty(sSampleNote))
            {
                SampleNoteVisibility = Visibility.Collapsed;
            }
            else
            {
                SampleNoteVisibility = Visibility.Visible;

            }

            // ボタン設定
            SetBtn();
        }
        /// <summary>
        /// セーフティノート設定
        /// </summary>
        /// <param name="iCount">ノートNo（++して出力する）</param>
        private void SetSafetyNotes(ref int iCount, List<SAFETY_NOTES> list)
        {
            // Built in a local collection and assigned once at the end, replacing the previous
            // list rather than appending to it.
            ObservableCollection<GroupDispItem> itemList = new ObservableCollection<GroupDispItem>();
            foreach (SAFETY_NOTES item in list)
            {
                // リソースファイルからテキストSafety_1_Title等を生成
                string sSafetyTitle = "DANGERMSG_SAFETY" + "_" + ((UInt32)item).ToString() + "_" + "TITLE";
                // Resource keys are built from the enum's underlying value. An item whose value is
                // 3 gives "DANGERMSG_SAFETY_3_TITLE" and "DANGERMSG_SAFETY_3_NOTE", so renumbering
                // enum members changes which resource texts are shown.
                string sSafetyNote = "DANGERMSG_SAFETY" + "_" + ((UInt32)item).ToString() + "_" + "NOTE";

                var group = new GroupDispItem();
                // The display number comes from the shared counter, not from the enum value, so
                // titles are numbered in list order; duplicate items in the list yield the same
                // texts under different numbers.
                group.GroupTitle = iCount.ToString() + "." + _resourceService.GetResourceString(_resxName, sSafetyTitle);
                group.GroupNote = _resourceService.GetResourceString(_resxName, sSafetyNote);
                itemList.Add(group);
                iCount++;
            }

            // Assigning a new collection raises a single change notification for Group1ItemList.
            Group1ItemList = itemList;
        }
        /// <summary>
        /// 調整ノート設定
        /// </summary>
        /// <param name="iCount">ノートNo（++して出力する）</param>
        private void SetAdjustmentNotes(ref int iCount, List<ADJUSTMEN_NOTES> list)
        {
            // Same pattern as SetSafetyNotes, with the "DANGERMSG_ADJUSTMENT" key prefix and
            // Group2ItemList as target.
            ObservableCollection<GroupDispItem> itemList = new ObservableCollection<GroupDispItem>();
            foreach (ADJUSTMEN_NOTES item in list)
            {
                // リソースファイルからテキストAdjustment_1_Title等を生成
                string sAdjustmentTitle = "DANGERMSG_ADJUSTMENT" + "_" + ((UInt32)item).ToString() + "_" + "TITLE";
                string sAdjustmentNote = "DANGERMSG_ADJUSTMENT" + "_" + ((UInt32)item).ToString() + "_" + "NOTE";

                var group = new GroupDispItem();
                // Numbering continues from the safety group because iCount is passed by reference;
                // an item whose value is 2 looks up "DANGERMSG_ADJUSTMENT_2_TITLE".
                group.GroupTitle = iCount.ToString() + "." + _resourceService.GetResourceString(_resxName, sAdjustmentTitle);
                group.GroupNote = _resourceService.GetResourceString(_resxName, sAdjustmentNote);
                itemList.Add(group);
                iCount++;
            }
            Group2ItemList = itemList;
        }
        /// <summary>
        /// その他ノート設定
        /// </summary>
        /// <param name="iCount">ノートNo（++して出力する）</param>
        private void SetOtherNotes(ref int iCount, List<OTHER_NOTES> list)
        {
            // Same pattern again, with the "DANGERMSG_OTHER" prefix, filling Group3ItemList.
            ObservableCollection<GroupDispItem> itemList = new ObservableCollection<GroupDispItem>();
            foreach (OTHER_NOTES item in list)
            {
                // リソースファイルからテキストOther_1_Title等を生成
                string sGroup = "DANGERMSG_OTHER" + "_" + ((UInt32)item).ToString() + "_" + "TITLE";
                string sNote = "DANGERMSG_OTHER" + "_" + ((UInt32)item).ToString() + "_" + "NOTE";

                var group = new GroupDispItem();
                // When groups 1 and 2 were null, numbering here starts at 1; otherwise it follows
                // the last number used by the earlier groups.
                group.GroupTitle = iCount.ToString() + "." + _resourceService.GetResourceString(_resxName, sGroup);
                group.GroupNote = _resourceService.GetResourceString(_resxName, sNote);
                itemList.Add(group);
                iCount++;
            }
            Group3ItemList = itemList;
        }
        /// <summary>
        /// ボタン設定
        /// </summary>
        private void SetBtn()
        {
            // Slot 3 is visible in every layout and holds the closing answer: Cancel, No or OK.
            // Slot 2 holds OK or Yes in two-button layouts and No in YesNoCancel. Slot 1 is used
            // only by YesNoCancel.
            switch (_BtnType)
            {
                case MessageBoxButtons.OKCancel:
                    Button1Str = "";
                    Button2Str = _resourceService.GetResourceString(_resxName, "BtnOK");
                    Button3Str = _resourceService.GetResourceString(_resxName, "BtnCancel");
                    Button1Visibility = Visibility.Collapsed;
                    Button2Visibility = Visibility.Visible;
                    Button3Visibility = Visibility.Visible;

                    // Only Cancel moves focus to slot 3; any other default, including OK and None,
                    // focuses the OK slot.
                    if (_DefaultBtn == DialogResult.Cancel)
                    {
                        Button3_IsFocused = true;
                    }
                    else
                    {
                        Button2_IsFocused = true;
                    }
                    break;

                case MessageBoxButtons.YesNo:
                    Button1Str = "";
                    Button2Str = _resourceService.GetResourceString(_resxName, "BtnYes");
                    Button3Str = _resourceService.GetResourceString(_resxName, "BtnNo");
                    Button1Visibility = Visibility.Collapsed;
                    Button2Visibility = Visibility.Visible;
                    Button3Visibility = Visibility.Visible;

                    // Only No focuses slot 3; every other default focuses Yes.
                    if (_DefaultBtn == DialogResult.No)
                    {

                        Button3_IsFocused = true;
                    }
                    else
                    {
                        Button2_IsFocused = true;
                    }
                    break;

                // This is the only layout that shows slot 1, which is why Button1Click can always
                // report Yes.
                case MessageBoxButtons.YesNoCancel:
                    Button1Str = _resourceService.GetResourceString(_resxName, "BtnYes");
                    Button2Str = _resourceService.GetResourceString(_resxName, "BtnNo");
                    Button3Str = _resourceService.GetResourceString(_resxName, "BtnCancel");
                    Button1Visibility = Visibility.Visible;
                    Button2Visibility = Visibility.Visible;
                    Button3Visibility = Visibility.Visible;

                    // Cancel focuses slot 3 and No focuses slot 2; any other value, including Yes
                    // or None, focuses slot 1.
                    if (_DefaultBtn == DialogResult.Cancel)
                    {
                        Button3_IsFocused = true;
                    }
                    else if (_DefaultBtn == DialogResult.No)
                    {
                        Button2_IsFocused = true;
                    }
                    else
                    {
                        Button1_IsFocused = true;
                    }
                    break;

                // Handles OK and every other MessageBoxButtons value, such as RetryCancel, by
                // showing a single OK button in slot 3; the default result is ignored here.
                default:
                    Button1Str = "";
                    Button2Str = "";
                    Button3Str = _resourceService.GetResourceString(_resxName, "BtnOK");
                    Button1Visibility = Visibility.Collapsed;
                    Button2Visibility = Visibility.Collapsed;
                    Button3Visibility = Visibility.Visible;

                    Button3_IsFocused = true;

                    break;
            }
        }

        /// <summary>
        /// ボタン１押下時のイベント
        /// </summary>
        private void Button1Click()
        {
            // Button 1 is visible only in the YesNoCancel layout, where it means Yes.
            Result = System.Windows.Forms.DialogResult.Yes;
            CloseWindow = true;
        }

        /// <summary>
        /// ボタン２押下時のイベント
        /// </summary>
        private void Button2Click()
        {
            // Slot 2 means OK, Yes or No depending on the layout. For any other layout no case
            // matches and Result keeps its value, but SetBtn keeps slot 2 collapsed there.
            switch (_BtnType)
            {
                case MessageBoxButtons.OKCancel:
                    Result = System.Windows.Forms.DialogResult.OK;
                    break;

                case MessageBoxButtons.YesNo:
                    Result = System.Windows.Forms.DialogResult.Yes;
                    break;

                case MessageBoxButtons.YesNoCancel:
                    Result = System.Windows.Forms.DialogResult.No;
                    break;
            }
            // Closing is requested after Result is set, whether or not a case matched.
            CloseWindow = true;
        }

        /// <summary>
        /// ボタン３押下時のイベント
        /// </summary>
        private void Button3Click()
        {
            // Slot 3 carries the negative or closing answer in the two- and three-button layouts.
            switch (_BtnType)
            {
                case MessageBoxButtons.OKCancel:
                    Result = System.Windows.Forms.DialogResult.Cancel;
                    break;

                case MessageBoxButtons.YesNo:
                    Result = System.Windows.Forms.DialogResult.No;
                    break;

                case MessageBoxButtons.YesNoCancel:
                    Result = System.Windows.Forms.DialogResult.Cancel;
                    break;

                // Matches SetBtn's default case, where slot 3 is the lone OK button, so every
                // other button type reports OK.
                default:
                    Result = System.Windows.Forms.DialogResult.OK;
                    break;
            }
            CloseWindow = true;
        }
    }
}
