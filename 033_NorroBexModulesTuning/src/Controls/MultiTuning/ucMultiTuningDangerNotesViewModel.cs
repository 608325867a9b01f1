/*
 * View model for a danger-notes popup whose text, note list and button visibility are fixed once,
 * in the constructor, by SetInit according to a menu ID. SetInit calls one of the Create* methods
 * to fill HeadNote and DNGList from resource strings, then turns its flags into Visibility values
 * for the view. The OK, Start and Stop commands all end by running CommandPopupClose, which the
 * host assigns through IPopupContents; Start and Stop first record the choice in IsTuningOpen. The
 * Auto Tuning command keeps at most one owned child popup open, tracked in m_pop.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Interop;
using System.Windows.Media.Imaging;
using System.Windows.Media;

using Microsoft.Practices.Unity;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.PubSubEvents;

using NorroBex.Infrastructure.Interfaces;
using NorroBex.Modules.Tuning.DataItem;
using NorroBex.Modules.Tuning.Interface;
using Microsoft.Practices.Prism.Mvvm;

namespace NorroBex.Modules.Tuning.Controls.MultiTuning
{
    public class ucMultiTuningDangerNotesViewModel: BindableBase, IPopupContents, IWizardView
    {
        //***********************************
        //MVVM I/F
        //***********************************
        //Class変数
        //Const 
        private readonly string _resxName = "NorroBex.Modules.Tuning.Properties.Resources";

        //単一軸システム調整用
        private readonly IUnityContainer _container;
        /// <summary>
        /// Resolved from the container in the constructor before SetInit runs. Every resource
        /// lookup in this class goes through it, with _resxName as the base name.
        /// </summary>
        private readonly IResourceService _resourceService;

        //共用変数
        public bool IsTuningOpen = false;

        //***********************************
        //画面操作I/F（XAML)-Viewから参照される変数．すべてpublic
        public enum DengerNoteIconTitle
        {
            WARNING = 0,
            CAUTION,
        };
        /// <summary>
        /// Windowsの警告アイコンのイメージ
        /// </summary>
        private System.Windows.Media.Imaging.BitmapSource _imageSource;
        /// <summary>
        /// Built on first read from the system warning icon handle at its native size, then cached,
        /// so later reads return the same BitmapSource.
        /// </summary>
        public System.Windows.Media.Imaging.BitmapSource ImageSource
        {
            get
            {
                if (this._imageSource == null)
                {
                    this._imageSource = Imaging.CreateBitmapSourceFromHIcon(System.Drawing.SystemIcons.Warning.Handle, Int32Rect.Empty, BitmapSizeOptions.FromEmptyOptions());
                }
                return this._imageSource;
            }
        }
        /// <summary>
        /// 注意記憶のアイコンとタイトル部分に表示する文字列
        /// </summary>
        private string _IconTitle = string.Empty;
        public string IconTitle
        {
            get { return this._IconTitle; }
            // SetProperty from BindableBase stores the value and raises PropertyChanged only when
            // the new value differs from the stored one; the other properties here follow the same
            // pattern.
            set { SetProperty(ref this._IconTitle, value); }
        }
        /// <summary>
        /// 注意記憶のデータリスト上に表示する注意事項
        /// </summary>
        private string _HeadNote = string.Empty;
        public string HeadNote
        {
            get { return this._HeadNote; }
            set { SetProperty(ref this._HeadNote, value); }
        }
        /// <summary>
        /// 表示する注意記憶のデータリスト
        /// </summary>
        private List<ItemDengerNote> _DNGList = new List<ItemDengerNote>();
        /// <summary>
        /// This is a plain List, so the view sees changes only when the whole list is replaced
        /// through this setter, as the Create* methods do. Adding to the existing list raises no
        /// notification.
        /// </summary>
        public List<ItemDengerNote> DNGList
        {
            get { return this._DNGList; }
            set { SetProperty(ref this._DNGList, value); }
        }

        /// <summary>
        /// DataGridのArea表示Visibility
        /// </summary>
        private Visibility _VisibilityPreCaution = Visibility.Collapsed;
        public Visibility VisibilityPreCaution
        {
            get { return this._VisibilityPreCaution; }
            set { SetProperty(ref this._VisibilityPreCaution, value); }
        }
        /// <summary>
        ///  「Auto Tuning」ボタンVisibility
        /// </summary>
        private Visibility _VisibilityAjstCorrectMsg = Visibility.Hidden;
        public Visibility VisibilityAjstCorrectMsg
        {
            get { return this._VisibilityAjstCorrectMsg; }
            set { SetProperty(ref this._VisibilityAjstCorrectMsg, value); }
        }
        /// <summary>
        /// ボタンエリアVisibility
        /// </summary>
        private Visibility _VisibilityBtnArea;
        /// <summary>
        /// The backing field has no initializer, so it starts as default(Visibility), which is
        /// Visible. SetInit sets it explicitly only for menu IDs 0 and 1.
        /// </summary>
        public Visibility VisibilityBtnArea
        {
            get { return this._VisibilityBtnArea; }
            set { SetProperty(ref this._VisibilityBtnArea, value); }
        }
        /// <summary>
        /// 「OK」ボタンVisibility
        /// </summary>
        private Visibility _VisibilityOK = Visibility.Hidden;
        public Visibility VisibilityOK
        {
            get { return this._VisibilityOK; }
            set { SetProperty(ref this._VisibilityOK, value); }
        }
        /// <summary>
        /// 「Start」ボタンVisibility
        /// </summary>
        private Visibility _VisibilityAjstWarningStart = Visibility.Hidden;
        public Visibility VisibilityAjstWarningStart
        {
            get { return this._VisibilityAjstWarningStart; }
            set { SetProperty(ref this._VisibilityAjstWarningStart, value); }
        }
        /// <summary>
        ///  「Stop」ボタンVisibility
        /// </summary>
        private Visibility _VisibilityAjstWarningStop = Visibility.Hidden;
        public Visibility VisibilityAjstWarningStop
        {
            get { return this._VisibilityAjstWarningStop; }
            set { SetProperty(ref this._VisibilityAjstWarningStop, value); }
        }
        private DelegateCommand _CommandAjstCorrectMsg;
        /// <summary>
        /// Each command is created on first read and the same instance is returned afterwards, so a
        /// binding always gets one DelegateCommand per button.
        /// </summary>
        public ICommand CommandAjstCorrectMsg
        {
            get
            {
                if (this._CommandAjstCorrectMsg == null)
                {
                    this._CommandAjstCorrectMsg = new DelegateCommand(this.DispAjstCorrectMsg);
                }
                return this._CommandAjstCorrectMsg;
            }
        }
        private DelegateCommand _CommandOK;
        public ICommand CommandOK
        {
            get
            {
                if (this._CommandOK == null)
                {
                    this._CommandOK = new DelegateCommand(this.OnOK);
                }
                return this._CommandOK;
            }
        }
        private DelegateCommand _CommandAjstWarningStart;
        public ICommand CommandAjstWarningStart
        {
            get
            {
                if (this._CommandAjstWarningStart == null)
                {
                    this._CommandAjstWarningStart = new DelegateCommand(this.OnWarningStart);
                }
                return this._CommandAjstWarningStart;
            }
        }
        private DelegateCommand _CommandAjstWarningStop;
        public ICommand CommandAjstWarningStop
        {
            get
            {
                if (this._CommandAjstWarningStop == null)
                {
                    this._CommandAjstWarningStop = new DelegateCommand(this.OnWarningStop);
                }
                return this._CommandAjstWarningStop;
            }
        }
        //***********************************
        //追加のCommand定義
        public System.Windows.Input.ICommand CommandPopupClose { get; set; }
        /// <summary>
        /// Becomes the Owner of the popup opened by DispAjstCorrectMsg, and CenterOwner placement
        /// of that popup depends on it.
        /// </summary>
        public Window ParentPopWindow { get; set; }

        /// <summary>
        /// Holds the Auto Tuning child popup while it is open and is null otherwise. It is cleared
        /// both by its Closing handler and by PopupClose.
        /// </summary>
        private ucPopupBaseWindow m_pop;

        /// <summary>
        /// The resource service has to be resolved before SetInit, because SetInit reads resource
        /// strings. IsTuningOpen starts false until Start is pressed.
        /// </summary>
        public ucMultiTuningDangerNotesViewModel(IUnityContainer container, int iMenuID)
        {
            _container = container;
            _resourceService = container.Resolve<IResourceService>();
            IsTuningOpen = false;
            SetInit(iMenuID);
        }
        //***********************************
        //Interface I/F
        public ItemWizardBtnState GetInitBtnState(bool btnInit = true)
        {
            // Ignores btnInit. Always returns Back, Next and Apply hidden, an empty Apply label
            // and Cancel collapsed, so the wizard shows none of its own buttons for this page.
            ItemWizardBtnState state = new ItemWizardBtnState()
            {
                VisibilityBack = Visibility.Hidden,
                VisibilityNext = Visibility.Hidden,
                VisibilityApply = Visibility.Hidden,
                BtnApplyName = string.Empty,
                VisibilityCancel = Visibility.Collapsed,
            };
            return state;
        }
        public bool CanBack()
        {
            // Always returns true; CanNext, CanApply, CanCancel and CanClose follow the same
            // pattern.
            bool blRet = false;
            //
            blRet = true;
            //
            return (blRet);
        }
        public ItemWizardBtnState OnBack()
        {
            // Gives the same hidden state as GetInitBtnState, except that VisibilityCancel is not
            // set and keeps the default of ItemWizardBtnState; OnNext does the same.
            ItemWizardBtnState state = new ItemWizardBtnState()
            {
                VisibilityBack = Visibility.Hidden,
                VisibilityNext = Visibility.Hidden,
                VisibilityApply = Visibility.Hidden,
                BtnApplyName = string.Empty
            };
            return state;
        }
        public bool CanNext()
        {
            bool blRet = false;
            //
            blRet = true;
            //
            return (blRet);
        }
        public ItemWizardBtnState OnNext()
        {
            ItemWizardBtnState state = new ItemWizardBtnState()
            {
                VisibilityBack = Visibility.Hidden,
                VisibilityNext = Visibility.Hidden,
                VisibilityApply = Visibility.Hidden,
                BtnApplyName = string.Empty
            };
            return state;
        }
        public bool CanApply()
        {
            bool blRet = false;
            //
            blRet = true;
            //
            return (blRet);
        }
        public void OnApply()
        {
        }
        public bool CanCancel()
        {
            bool blRet = false;
            //
            blRet = true;
            //
            return (blRet);
        }
        public void OnCancel()
        {
        }
        public bool CanClose()
        {
            bool blRet = false;
            //
            blRet = true;
            //
            return (blRet);
        }
        public void OnDengerNotes()
        {
        }
        /// <summary>
        /// Closes the Auto Tuning popup if one is open and always returns false. m_pop is cleared
        /// here as well as in the Closing handler, so a later DispAjstCorrectMsg creates a fresh
        /// window.
        /// </summary>
        public bool PopupClose()
        {
            if (m_pop != null)
            {
                m_pop.Close();
                m_pop = null;
            }

            return false;
        }
        private void DispAjstCorrectMsg()
        {
            // If the popup is already open, it is brought to the front instead of opening a second
            // one.
            if (m_pop != null)
            {
                m_pop.Activate();
                return;
            }
            string title = _resourceService.GetResourceString(_resxName, "BTN_AUTO_AJUST");
            UserControl ucAjstCorrectView = new ucAjstCorrectView(new ucAjstCorrectViewModel());
            // Each newly created popup gets the shared container and hosts a new ucAjstCorrectView
            // with its own new view model.
            m_pop = new ucPopupBaseWindow(title, ucAjstCorrectView, _container, false);
            m_pop.Owner = ParentPopWindow;
            m_pop.WindowStartupLocation = WindowStartupLocation.CenterOwner;
            // The Closing handler clears m_pop, so after the user closes the window the next
            // command opens a new one.
            m_pop.Closing += AjstCorrectViewPop_Closing;
            m_pop.Show();
        }
        /// <summary>
        /// Runs for every close, including the one started by PopupClose; in that case m_pop has
        /// already been set to null right after the call returns.
        /// </summary>
        private void AjstCorrectViewPop_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (m_pop != null)
            {
                m_pop = null;
            }
        }
        private void OnOK()
        {
            // If the host has not assigned CommandPopupClose, OK does nothing.
            if (CommandPopupClose != null)
            {
                CommandPopupClose.Execute(null);
            }
        }
        private void OnWarningStart()
        {
            // Set before the close command runs, so the value is already true when the popup
            // closes. OnWarningStop sets it false in the same order.
            IsTuningOpen = true;
            if (CommandPopupClose != null)
            {
                CommandPopupClose.Execute(null);
            }
        }
        private void OnWarningStop()
        {
            IsTuningOpen = false;
            if (CommandPopupClose != null)
            {
                CommandPopupClose.Execute(null);
            }
        }
        /// <summary>
        /// The flags start as WARNING with no correction message, no OK and no Start/Stop, so an
        /// unlisted menu ID keeps the empty note list and shows none of those buttons. For example,
        /// iMenuID 0 gives the CreateStart list with Start and Stop visible and OK hidden. iMenuID
        /// 1 gives the same list with OK visible and Start/Stop collapsed.
        /// </summary>
        private void SetInit(int iMenuID)
        {
            DengerNoteIconTitle eIconTitle = DengerNoteIconTitle.WARNING;
            bool blAjstCorrectMsg = false;
            bool blBtnOK = false;
            bool blBtnWarningStartStop = false;

            switch (iMenuID)
            {
                case 0:       //振動抑制制御
                    eIconTitle = DengerNoteIconTitle.WARNING;
                    blAjstCorrectMsg = false;
                    this.VisibilityPreCaution = Visibility.Collapsed;
                    this.VisibilityBtnArea = Visibility.Visible;
                    blBtnOK = false;
                    blBtnWarningStartStop = true;
                    CreateStart();
                    break;
                case 1:       //特性改善制御
                    eIconTitle = DengerNoteIconTitle.WARNING;
                    blAjstCorrectMsg = false;
                    blBtnOK = true;
                    blBtnWarningStartStop = false;
                    this.VisibilityPreCaution = Visibility.Collapsed;
                    this.VisibilityBtnArea = Visibility.Visible;
                    CreateStart();
                    break;
                // Sets only the icon, so the list, HeadNote and all buttons stay at their
                // defaults; the button area keeps its default, Visible.
                case 10:      //自動チューニング開始
                    eIconTitle = DengerNoteIconTitle.WARNING;
                    blAjstCorrectMsg = false;
                    break;
                case 21:      //アドバンスドオートチューニング実行
                    eIconTitle = DengerNoteIconTitle.WARNING;
                    blAjstCorrectMsg = true;
                    blBtnOK = true;
                    CreateDengerNoteAAWith();
                    // Shows OK and the Auto Tuning message with the AAWITH notes.
                    // VisibilityBtnArea is not set here and stays Visible.
                    this.VisibilityPreCaution = Visibility.Collapsed;
                    break;
                // Shows the Auto Tuning message but builds no note list and leaves HeadNote empty,
                // unlike case 22.
                case 23:      //アドバンスドオートチューニング異常終了
                    eIconTitle = DengerNoteIconTitle.WARNING;
                    blAjstCorrectMsg = true;
                    break;
                case 22:      //アドバンスドオートチューニングエラー終了
                    eIconTitle = DengerNoteIconTitle.WARNING;
                    blAjstCorrectMsg = true;
                    blBtnOK = true;
                    CreateDengerNoteAAWithout();
                    // Only case 22 makes VisibilityPreCaution visible. The other cases set it
                    // Collapsed or keep its Collapsed default.
                    this.VisibilityPreCaution = Visibility.Visible;
                    break;
                default:        //その他
                    break;
            }
            //
            if (eIconTitle.Equals(DengerNoteIconTitle.WARNING) == true)
            {
                this.IconTitle = _resourceService.GetResourceString(_resxName, "DN_ICON_TITLE_DANGER");
            }
            else if (eIconTitle.Equals(DengerNoteIconTitle.CAUTION) == true)
            {
                this.IconTitle = _resourceService.GetResourceString(_resxName, "DN_ICON_TITLE_CAUTION");
            }
            else
            {
                this.IconTitle = _resourceService.GetResourceString(_resxName, "DN_ICON_TITLE_DANGER");
            }
            //
            if (blAjstCorrectMsg == true)
            {
                this.VisibilityAjstCorrectMsg = Visibility.Visible;
            }
            else
            {
                this.VisibilityAjstCorrectMsg = Visibility.Hidden;
            }
            //
            if (blBtnOK == true)
            {
                this.VisibilityOK = Visibility.Visible;
            }
            else
            {
                this.VisibilityOK = Visibility.Hidden;
            }
            //
            if (blBtnWarningStartStop == true)
            {
                this.VisibilityAjstWarningStart = Visibility.Visible;
                this.VisibilityAjstWarningStop = Visibility.Visible;
            }
            else
            {
                this.VisibilityAjstWarningStart = Visibility.Collapsed;
                this.VisibilityAjstWarningStop = Visibility.Collapsed;
            }
        }
        /// <summary>
        /// Sets HeadNote from DN_NOTE_START_HEAD, then builds seven entries. The first and fifth
        /// also show a TitleHead, the first six have red titles with a note, and the last has a
        /// black title and no note.
        /// </summary>
        private void CreateStart()
        {
            List<ItemDengerNote> ListNote = new List<ItemDengerNote>();
            ItemDengerNote itemDNG = null;

            this.HeadNote = _resourceService.GetResourceString(_resxName, "DN_NOTE_START_HEAD");

            // A new ItemDengerNote is created for each entry because the list stores references;
            // reusing one instance would make every row show the last values set.
            itemDNG = new ItemDengerNote();
            itemDNG.DNGTitleHead = _resourceService.GetResourceString(_resxName, "DN_NOTE_START_H1");
            itemDNG.VisibilityTitleHead = Visibility.Visible;
            itemDNG.DNGTitle = _resourceService.GetResourceString(_resxName, "DN_NOTE_START_T1");
            itemDNG.DNGTitleForeground = Brushes.Red;
            itemDNG.DNGNote = _resourceService.GetResourceString(_resxName, "DN_NOTE_START_N1");
            ListNote.Add(itemDNG);
            itemDNG = new ItemDengerNote();
            itemDNG.DNGTitle = _resourceService.GetResourceString(_resxName, "DN_NOTE_START_T2");
            itemDNG.DNGTitleForeground = Brushes.Red;
            itemDNG.DNGNote = _resourceService.GetResourceString(_resxName, "DN_NOTE_START_N2");
            ListNote.Add(itemDNG);
            itemDNG = new ItemDengerNote();
            itemDNG.DNGTitle = _resourceService.GetResourceString(_resxName, "DN_NOTE_START_T3");
            itemDNG.DNGTitleForeground = Brushes.Red;
            itemDNG.DNGNote = _resourceService.GetResourceString(_resxName, "DN_NOTE_START_N3");
            ListNote.Add(itemDNG);
            itemDNG = new ItemDengerNote();
            itemDNG.DNGTitle = _resourceService.GetResourceString(_resxName, "DN_NOTE_START_T4");
            itemDNG.DNGTitleForeground = Brushes.Red;
            itemDNG.DNGNote = _resourceService.GetResourceString(_resxName, "DN_NOTE_START_N4");
            ListNote.Add(itemDNG);
            itemDNG = new ItemDengerNote();
            itemDNG.DNGTitleHead = _resourceService.GetResourceString(_resxName, "DN_NOTE_START_H5");
            itemDNG.VisibilityTitleHead = Visibility.Visible;
            itemDNG.DNGTitle = _resourceService.GetResourceString(_resxName, "DN_NOTE_START_T5");
            itemDNG.DNGTitleForeground = Brushes.Red;
            itemDNG.DNGNote = _resourceService.GetResourceString(_resxName, "DN_NOTE_START_N5");
            ListNote.Add(itemDNG);
            itemDNG = new ItemDengerNote();
            itemDNG.DNGTitle = _resourceService.GetResourceString(_resxName, "DN_NOTE_START_T6");
            itemDNG.DNGTitleForeground = Brushes.Red;
            itemDNG.DNGNote = _resourceService.GetResourceString(_resxName, "DN_NOTE_START_N6");
            ListNote.Add(itemDNG);
            itemDNG = new ItemDengerNote();
            itemDNG.DNGTitle = _resourceService.GetResourceString(_resxName, "MULTITUNING_NOTE_START");
            itemDNG.DNGTitleForeground = Brushes.Black;
            ListNote.Add(itemDNG);

            // Replacing the whole list is what raises PropertyChanged for DNGList.
            this.DNGList = ListNote;
            //
        }
        /// <summary>
        /// Builds two red-titled entries under the shared DN_HEAD_NOTE heading; case 22 uses this
        /// method. CreateDengerNoteAAWith has the same layout with the AAWITH keys and is used by
        /// case 21.
        /// </summary>
        private void CreateDengerNoteAAWithout()
        {
            List<ItemDengerNote> ListNote = new List<ItemDengerNote>();
            ItemDengerNote itemDNG = null;

            this.HeadNote = _resourceService.GetResourceString(_resxName, "DN_HEAD_NOTE");

            itemDNG = new ItemDengerNote();
            itemDNG.DNGTitle = _resourceService.GetResourceString(_resxName, "DN_NOTE_AAWITHOUT_T1");
            itemDNG.DNGTitleForeground = Brushes.Red;
            itemDNG.DNGNote = _resourceService.GetResourceString(_resxName, "DN_NOTE_AAWITHOUT_N1");
            ListNote.Add(itemDNG);
            itemDNG = new ItemDengerNote();
            itemDNG.DNGTitle = _resourceService.GetResourceString(_resxName, "DN_NOTE_AAWITHOUT_T2");
            itemDNG.DNGTitleForeground = Brushes.Red;
            itemDNG.DNGNote = _resourceService.GetResourceString(_resxName, "DN_NOTE_AAWITHOUT_N2");
            ListNote.Add(itemDNG);

            this.DNGList = ListNote;
        }
        private void CreateDengerNoteAAWith()
        {
            List<ItemDengerNote> ListNote = new List<ItemDengerNote>();
            ItemDengerNote itemDNG = null;

            this.HeadNote = _resourceService.GetResourceString(_resxName, "DN_HEAD_NOTE");

            itemDNG = new ItemDengerNote();
            itemDNG.DNGTitle = _resourceService.GetResourceString(_resxName, "DN_NOTE_AAWITH_T1");
            itemDNG.DNGTitleForeground = Brushes.Red;
            itemDNG.DNGNote = _resourceService.GetResourceString(_resxName, "DN_NOTE_AAWITH_N1");
            ListNote.Add(itemDNG);
            itemDNG = new ItemDengerNote();
            itemDNG.DNGTitle = _resourceService.GetResourceString(_resxName, "DN_NOTE_AAWITH_T2");
            itemDNG.DNGTitleForeground = Brushes.Red;
            itemDNG.DNGNote = _resourceService.GetResourceString(_resxName, "DN_NOTE_AAWITH_N2");
            ListNote.Add(itemDNG);
            //
            this.DNGList = ListNote;
        }
    }
}
