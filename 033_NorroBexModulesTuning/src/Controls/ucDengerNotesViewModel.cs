/*
 * Drives a warning-notice popup whose contents depend on a menu ID passed to the constructor.
 * SetInit reads that ID and chooses the icon title and which buttons and messages are visible. For
 * some IDs it also fills HeadNote and DNGList through one of the Create builders, with all text
 * taken from the tuning resource file. The OK, start and stop commands each run the host-supplied
 * CommandPopupClose, and start and stop also leave their choice in IsTuningOpen. One extra
 * correction-message window can be open at a time. It is tracked in m_pop, which is cleared when
 * that window closes or PopupClose runs. The wizard members return fixed button states and do
 * nothing on apply or cancel.
 */
namespace NorroBex.Modules.Tuning.Controls
{
    using System;
    using System.Collections.Generic;

    using System.Drawing;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Input;
    using System.Windows.Interop;
    using System.Windows.Media;
    using System.Windows.Media.Imaging;

    using Microsoft.Practices.Prism;
    using Microsoft.Practices.Prism.PubSubEvents;
    using Microsoft.Practices.Unity;

    using NorroBex.Infrastructure.Events;
    using NorroBex.Infrastructure.Interfaces;


    using NorroBex.Modules.Tuning.DataItem;
    using NorroBex.Modules.Tuning.Interface;
 
    using Microsoft.Practices.Prism.Commands;
    using Microsoft.Practices.Prism.Mvvm;
    using NorroBex.Modules.Tuning.Properties;

    public class ucDengerNotesViewModel : BindableBase, IPopupContents, IWizardView
    {
        #region 定数定義
        /// <summary>
        /// Selects which resource title SetInit puts in IconTitle: danger for WARNING, caution for
        /// CAUTION.
        /// </summary>
        public enum DengerNoteIconTitle
        {
            WARNING,
            CAUTION
        }
        #endregion
        #region　定数
        private readonly string _resxName = "NorroBex.Modules.Tuning.Properties.Resources";
        private readonly IUnityContainer _container;
        private readonly IResourceService _resourceService;
        #endregion

        #region フィールド変数定義
        /// <summary>
        /// False after construction. The start command sets it true and the stop command sets it
        /// false; OK leaves it unchanged. It keeps the last value after the popup closes.
        /// </summary>
        public bool IsTuningOpen;
        /// <summary>
        /// Non-null while the correction-message window is open. It is used to reuse that window
        /// instead of opening a second one.
        /// </summary>
        private ucPopupBaseWindow m_pop = null;    //サブ画面管理
        private string _IconTitle = string.Empty;
        public string IconTitle
        {
            get { return _IconTitle; }
            set
            {
                SetProperty(ref _IconTitle, value);
            }
        }
        private string _HeadNote = string.Empty;
        public string HeadNote
        {
            get { return _HeadNote; }
            set
            {
                SetProperty(ref _HeadNote, value);
            }
        }      
        /// <summary>
        /// The builders replace the whole list rather than adding to it. List&lt;T&gt; raises no
        /// item notifications, so only a new reference set through this setter refreshes the view.
        /// </summary>
        private List<ItemDengerNote> _DNGList = new List<ItemDengerNote>();
        public List<ItemDengerNote> DNGList
        {
            get { return _DNGList; }
            set
            {
                SetProperty(ref _DNGList, value);
            }
        }
        private BitmapSource _imageSource;
        public BitmapSource ImageSource
        {
            get
            {
                // Created once, on first read, from the system warning icon. Int32Rect.Empty takes
                // the whole icon.
                if (_imageSource == null)
                {
                    _imageSource = Imaging.CreateBitmapSourceFromHIcon(
                        SystemIcons.Warning.Handle,
                        Int32Rect.Empty,
                        BitmapSizeOptions.FromEmptyOptions());
                }

                return _imageSource;
            }
        }                 
        /// <summary>
        /// Shown only for W_AUTO_AJUST_WITHOUT. Menu IDs that never set it keep this Collapsed
        /// default.
        /// </summary>
        private Visibility _VisibilityPreCaution = Visibility.Collapsed;
        public Visibility VisibilityPreCaution
        {
            get { return _VisibilityPreCaution; }
            set
            {
                SetProperty(ref _VisibilityPreCaution, value);
            }

        }
        /// <summary>
        /// Set on every path by SetInit, from bAjstCorrectMsg.
        /// </summary>
        private Visibility _VisibilityAjstCorrectMsg = Visibility.Hidden;
        public Visibility VisibilityAjstCorrectMsg        
        {
            get { return _VisibilityAjstCorrectMsg; }
            set
            {
                SetProperty(ref _VisibilityAjstCorrectMsg, value);
            }
        }
        /// <summary>
        /// No branch of SetInit ever hides it. It stays Visible.
        /// </summary>
        private Visibility _VisibilityBtnArea = Visibility.Visible;
        public Visibility VisibilityBtnArea
        {
            get { return _VisibilityBtnArea; }
            set
            {
                SetProperty(ref _VisibilityBtnArea, value);
            }

        }
        private Visibility _VisibilityOK = Visibility.Hidden;
        public Visibility VisibilityOK
        {
            get { return _VisibilityOK; }
            set
            {
                SetProperty(ref _VisibilityOK, value);
            }
        }
        private Visibility _VisibilityAjstWarningStart = Visibility.Hidden;        
        public Visibility VisibilityAjstWarningStart
        {
            get { return _VisibilityAjstWarningStart; }
            set
            {
                SetProperty(ref _VisibilityAjstWarningStart, value);
            }
        }
        private Visibility _VisibilityAjstWarningStop = Visibility.Hidden;       
        public Visibility VisibilityAjstWarningStop
        {
            get { return _VisibilityAjstWarningStop; }
            set
            {
                SetProperty(ref _VisibilityAjstWarningStop, value);
            }
        }

        private DelegateCommand _CommandAjstCorrectMsg;
        public ICommand CommandAjstCorrectMsg
        {
            get
            {
                // Created on first read and reused afterwards, so every binding shares one command
                // instance.
                if (_CommandAjstCorrectMsg == null)
                {
                    _CommandAjstCorrectMsg = new DelegateCommand(DispAjstCorrectMsg);
                }
                return _CommandAjstCorrectMsg;
            }
        }
        private DelegateCommand _CommandOK;
        public ICommand CommandOK
        {
            get
            {
                if (_CommandOK == null)
                {
                    _CommandOK = new DelegateCommand(OnOK);
                }
                return _CommandOK;
            }
        }
        private DelegateCommand _CommandAjstWarningStart;
        public ICommand CommandAjstWarningStart
        {
            get
            {
                if (_CommandAjstWarningStart == null)
                {
                    _CommandAjstWarningStart = new DelegateCommand(OnWarningStart);
                }
                return _CommandAjstWarningStart;
            }
        }
        private DelegateCommand _CommandAjstWarningStop;
        public ICommand CommandAjstWarningStop
        {
            get
            {
                if (_CommandAjstWarningStop == null)
                {
                    _CommandAjstWarningStop = new DelegateCommand(OnWarningStop);
                }
                return _CommandAjstWarningStop;
            }
        }
        
        /// <summary>
        /// Supplied by the popup host. While it is null, OK does nothing, and start and stop only
        /// change IsTuningOpen.
        /// </summary>
        public ICommand CommandPopupClose { get; set; }

        /// <summary>
        /// Becomes the Owner of the correction window, which opens centred over it.
        /// </summary>
        public Window ParentPopWindow { get; set; }
        #endregion
         
        #region IWizardView

        /// <summary>
        /// btnInit is ignored. All wizard buttons are hidden and cancel is collapsed, so only the
        /// notice's own buttons remain.
        /// </summary>
        public ItemWizardBtnState GetInitBtnState(bool btnInit = true)
        {
            return new ItemWizardBtnState()
            {
                VisibilityBack = System.Windows.Visibility.Hidden,
                VisibilityNext = System.Windows.Visibility.Hidden,
                VisibilityApply = System.Windows.Visibility.Hidden,
               
                BtnApplyName = string.Empty,
                VisibilityCancel = Visibility.Collapsed

            };
        }
        /// <summary>
        /// Every Can method in this region returns true unconditionally.
        /// </summary>
        public bool CanBack()
        {
            bool flag = false;
             flag = true;
            return flag;
        }
        /// <summary>
        /// Returns all-hidden buttons and leaves the notice contents unchanged. OnNext below does
        /// the same.
        /// </summary>
        public ItemWizardBtnState OnBack()
        {     
            return new ItemWizardBtnState()
            {
                VisibilityBack = System.Windows.Visibility.Hidden,
                VisibilityNext = System.Windows.Visibility.Hidden,
                VisibilityApply = System.Windows.Visibility.Hidden,
                BtnApplyName = string.Empty
            };
        }
        public bool CanNext()
        {
            bool flag = false;
            flag = true;           
            return flag;
        }
        public ItemWizardBtnState OnNext()
        {      
            return new ItemWizardBtnState()
            {
                VisibilityBack = System.Windows.Visibility.Hidden,
                VisibilityNext = System.Windows.Visibility.Hidden,
                VisibilityApply = System.Windows.Visibility.Hidden,
                BtnApplyName = string.Empty

            };
        }
        public bool CanApply()
        {
            bool flag = false;
            flag = true;
            return flag;
        }

        public void OnApply()
        {
            // nop
        }
        public bool CanCancel()
        {
            bool flag = false;
            flag = true;
            return flag;
        }

        public void OnCancel()
        {
            // nop
        }
        public bool CanClose()
        {
            bool flag = false;
            flag = true;
            return flag;
        }
        public void OnDengerNotes()
        {
            // nop
        }
        #endregion
        /// <summary>
        /// _resourceService must be assigned before SetInit, because SetInit and the builders it
        /// calls read resource strings.
        /// </summary>
        public ucDengerNotesViewModel(IUnityContainer container, int iMenuID)
        {
            this._container = container;
            this._resourceService = container.Resolve<IResourceService>();
            IsTuningOpen = false;
            SetInit(iMenuID);
        }

        #region View表示メソッド
        private void DispAjstCorrectMsg()
        {
            // A second request brings the open window to the front instead of creating another
            // one.
            if (m_pop != null)
            {
                m_pop.Activate();
                return;
            }
            string title = _resourceService.GetResourceString(_resxName, "BTN_AUTO_AJUST");
            UserControl view = new ucAjstCorrectView(new ucAjstCorrectViewModel());
            m_pop = new ucPopupBaseWindow(title, view, _container, false);
            m_pop.Owner = ParentPopWindow;
            m_pop.WindowStartupLocation = WindowStartupLocation.CenterOwner;
            // Clearing m_pop on close lets the next request open a fresh window.
            m_pop.Closing += new System.ComponentModel.CancelEventHandler(AjstCorrectViewPop_Closing);
            m_pop.Show();
        }
        private void AjstCorrectViewPop_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (m_pop != null)
            {
                m_pop = null;
            }
        }
        /// <summary>
        /// Closes the correction window if one is open and forgets it. Always returns false.
        /// </summary>
        public bool PopupClose()
        {
            if(m_pop != null)
            {
                m_pop.Close();
                m_pop = null;
            }
            return false;
        }
        
        /// <summary>
        /// Closes the popup without changing IsTuningOpen.
        /// </summary>
        private void OnOK()
        {
            if (this.CommandPopupClose != null)
            {
                this.CommandPopupClose.Execute(null);
            }
        }
        /// <summary>
        /// The flag is set before the close command runs, so it already holds true while closing
        /// takes place.
        /// </summary>
        private void OnWarningStart()
        {
            IsTuningOpen = true;
            if (this.CommandPopupClose != null)
            {
                this.CommandPopupClose.Execute(null);
            }
        }
        private void OnWarningStop()
        {
            IsTuningOpen = false;
            if (this.CommandPopupClose != null)
            {
                this.CommandPopupClose.Execute(null);
            }
        }        
        #endregion

        #region メソッド
        /// <summary>
        /// The local flags start false and are turned into visibilities after the switch. For
        /// example, W_START sets bAjstWarning: start and stop become Visible, OK and the correction
        /// message become Hidden, and seven notes are loaded. W_AUTO_AJUST_WITHOUT gives the
        /// correction message, OK and the pre-caution line, hides the start and stop buttons, and
        /// loads two notes. W_CONNECTING, W_AUTO_TUNING_STOP and unknown IDs load no notes, so
        /// HeadNote stays empty and DNGList stays an empty list.
        /// </summary>
        private void SetInit(int iMenuID)
        {
            DengerNoteIconTitle iconDengerNote = DengerNoteIconTitle.WARNING;
            bool bAjstCorrectMsg = false;
            bool bOK = false;
            bool bAjstWarning = false;
            switch (iMenuID)
            {
                case (int)TuneOption.W_START:
                    {
                        iconDengerNote = DengerNoteIconTitle.WARNING;
                        bAjstCorrectMsg = false;
                        VisibilityPreCaution = Visibility.Collapsed;                        
                        VisibilityBtnArea = Visibility.Visible;
                        bOK = false;
                        bAjstWarning = true;
                        CreateStart();
                    }
                    break;
                case (int)TuneOption.W_SELECT_COMBO:
                    {
                        iconDengerNote = DengerNoteIconTitle.WARNING;
                        bAjstCorrectMsg = false;
                        bOK = true;
                        bAjstWarning = false;
                        VisibilityPreCaution = Visibility.Collapsed;
                        VisibilityBtnArea = Visibility.Visible;
                        CreateStart();
                    }
                    break;
                case (int)TuneOption.W_CONNECTING:
                    {
                        iconDengerNote = DengerNoteIconTitle.WARNING;
                        bAjstCorrectMsg = false;
                    }
                    break;
                case (int)TuneOption.W_AUTO_AJUST_WITH:
                    {
                        iconDengerNote = DengerNoteIconTitle.WARNING;
                        bAjstCorrectMsg = true;
                        bOK = true;
                        CreateDengerNoteAAWith();
                        VisibilityPreCaution = Visibility.Collapsed;
                    }
                    break;
                case (int)TuneOption.W_AUTO_TUNING_STOP:
                    {
                        iconDengerNote = DengerNoteIconTitle.WARNING;
                        bAjstCorrectMsg = true;
                    }
                    break;
                case (int)TuneOption.W_AUTO_AJUST_WITHOUT:
                    {
                        iconDengerNote = DengerNoteIconTitle.WARNING;
                        bAjstCorrectMsg = true;
                        bOK = true;
                        CreateDengerNoteAAWithout();
                        VisibilityPreCaution = Visibility.Visible;
                    }
                    break;
                default:
                    break;
            }
            // Any value other than CAUTION gets the danger title.
            if (iconDengerNote.Equals(DengerNoteIconTitle.WARNING))
            {
                IconTitle = _resourceService.GetResourceString(_resxName, "DN_ICON_TITLE_DANGER");
            }
            else if (iconDengerNote.Equals(DengerNoteIconTitle.CAUTION))
            {
                IconTitle = _resourceService.GetResourceString(_resxName, "DN_ICON_TITLE_CAUTION");
            }
            else
            {
                IconTitle = _resourceService.GetResourceString(_resxName, "DN_ICON_TITLE_DANGER");
            }
            if (bAjstCorrectMsg)
            {
                VisibilityAjstCorrectMsg = Visibility.Visible;
            }
            else
            {
                VisibilityAjstCorrectMsg = Visibility.Hidden;
            }
            if (bOK)
            {
                VisibilityOK = Visibility.Visible;
            }
            else
            {
                VisibilityOK = Visibility.Hidden;
            }
            // Start and stop always appear or disappear together.
            if (bAjstWarning)
            {
                VisibilityAjstWarningStart = Visibility.Visible;
                VisibilityAjstWarningStop = Visibility.Visible;
            }
            else
            {
                VisibilityAjstWarningStart = Visibility.Collapsed;
                VisibilityAjstWarningStop = Visibility.Collapsed;
            }
        }

        /// <summary>
        /// Builds seven notes into a local list and assigns it once. Notes 1 and 5 also show a
        /// title head (H1, H5). Titles 1 to 6 are red and title 7 is black.
        /// </summary>
        private void CreateStart()
        {
            List<ItemDengerNote> lstItemDengerNote = new List<ItemDengerNote>();
            ItemDengerNote itemDNG = null;          

            HeadNote = _resourceService.GetResourceString(_resxName, "DN_NOTE_START_HEAD");

            itemDNG = new ItemDengerNote();
            itemDNG.DNGTitleHead = _resourceService.GetResourceString(_resxName, "DN_NOTE_START_H1");
            itemDNG.VisibilityTitleHead = Visibility.Visible;
            itemDNG.DNGTitle = _resourceService.GetResourceString(_resxName, "DN_NOTE_START_T1");
            itemDNG.DNGTitleForeground = System.Windows.Media.Brushes.Red;
            itemDNG.DNGNote = _resourceService.GetResourceString(_resxName, "DN_NOTE_START_N1");
            lstItemDengerNote.Add(itemDNG);

            itemDNG = new ItemDengerNote();
            itemDNG.DNGTitle = _resourceService.GetResourceString(_resxName, "DN_NOTE_START_T2");
            itemDNG.DNGTitleForeground = System.Windows.Media.Brushes.Red;
            itemDNG.DNGNote = _resourceService.GetResourceString(_resxName, "DN_NOTE_START_N2");
            lstItemDengerNote.Add(itemDNG);

            itemDNG = new ItemDengerNote();
            itemDNG.DNGTitle = _resourceService.GetResourceString(_resxName, "DN_NOTE_START_T3");
            itemDNG.DNGTitleForeground = System.Windows.Media.Brushes.Red;
            itemDNG.DNGNote = _resourceService.GetResourceString(_resxName, "DN_NOTE_START_N3");
            lstItemDengerNote.Add(itemDNG);

            itemDNG = new ItemDengerNote();
            itemDNG.DNGTitle = _resourceService.GetResourceString(_resxName, "DN_NOTE_START_T4");
            itemDNG.DNGTitleForeground = System.Windows.Media.Brushes.Red;
            itemDNG.DNGNote = _resourceService.GetResourceString(_resxName, "DN_NOTE_START_N4");
            lstItemDengerNote.Add(itemDNG);

            itemDNG = new ItemDengerNote();
            itemDNG.DNGTitleHead = _resourceService.GetResourceString(_resxName, "DN_NOTE_START_H5");
            itemDNG.VisibilityTitleHead = Visibility.Visible;
            itemDNG.DNGTitle = _resourceService.GetResourceString(_resxName, "DN_NOTE_START_T5");
            itemDNG.DNGTitleForeground = System.Windows.Media.Brushes.Red;
            itemDNG.DNGNote = _resourceService.GetResourceString(_resxName, "DN_NOTE_START_N5");
            lstItemDengerNote.Add(itemDNG);

            itemDNG = new ItemDengerNote();
            itemDNG.DNGTitle = _resourceService.GetResourceString(_resxName, "DN_NOTE_START_T6");
            itemDNG.DNGTitleForeground = System.Windows.Media.Brushes.Red;
            itemDNG.DNGNote = _resourceService.GetResourceString(_resxName, "DN_NOTE_START_N6");
            lstItemDengerNote.Add(itemDNG);

            itemDNG = new ItemDengerNote();
            itemDNG.DNGTitle = _resourceService.GetResourceString(_resxName, "DN_NOTE_START_T7");
            itemDNG.DNGTitleForeground = System.Windows.Media.Brushes.Black;
            itemDNG.DNGNote = _resourceService.GetResourceString(_resxName, "DN_NOTE_START_N7");
            lstItemDengerNote.Add(itemDNG);

            DNGList = lstItemDengerNote;
        }


        /// <summary>
        /// Two red-titled notes under the shared DN_HEAD_NOTE heading. The builder below has the
        /// same shape, using the AAWITH keys.
        /// </summary>
        private void CreateDengerNoteAAWithout()
        {
            List<ItemDengerNote> lstItemDengerNote = new List<ItemDengerNote>();
            ItemDengerNote itemDNG = null;
          
            HeadNote = _resourceService.GetResourceString(_resxName, "DN_HEAD_NOTE");
            
            itemDNG = new ItemDengerNote();
            itemDNG.DNGTitle = _resourceService.GetResourceString(_resxName, "DN_NOTE_AAWITHOUT_T1");
            itemDNG.DNGTitleForeground = System.Windows.Media.Brushes.Red;
            itemDNG.DNGNote = _resourceService.GetResourceString(_resxName, "DN_NOTE_AAWITHOUT_N1");
            lstItemDengerNote.Add(itemDNG);

            itemDNG = new ItemDengerNote();
            itemDNG.DNGTitle = _resourceService.GetResourceString(_resxName, "DN_NOTE_AAWITHOUT_T2");
            itemDNG.DNGTitleForeground = System.Windows.Media.Brushes.Red;
            itemDNG.DNGNote = _resourceService.GetResourceString(_resxName, "DN_NOTE_AAWITHOUT_N2");
            lstItemDengerNote.Add(itemDNG);
           
            DNGList = lstItemDengerNote;
        }
        private void CreateDengerNoteAAWith()
        {
            List<ItemDengerNote> lstItemDengerNote = new List<ItemDengerNote>();
            ItemDengerNote itemDNG = null; 

            HeadNote = _resourceService.GetResourceString(_resxName, "DN_HEAD_NOTE");
            
            itemDNG = new ItemDengerNote();
            itemDNG.DNGTitle = _resourceService.GetResourceString(_resxName, "DN_NOTE_AAWITH_T1");
            itemDNG.DNGTitleForeground = System.Windows.Media.Brushes.Red;
            itemDNG.DNGNote = _resourceService.GetResourceString(_resxName, "DN_NOTE_AAWITH_N1");
            lstItemDengerNote.Add(itemDNG);

            itemDNG = new ItemDengerNote();
            itemDNG.DNGTitle = _resourceService.GetResourceString(_resxName, "DN_NOTE_AAWITH_T2");
            itemDNG.DNGTitleForeground = System.Windows.Media.Brushes.Red;
            itemDNG.DNGNote = _resourceService.GetResourceString(_resxName, "DN_NOTE_AAWITH_N2");
            lstItemDengerNote.Add(itemDNG);
           
            DNGList = lstItemDengerNote;
        }
        #endregion

    }

}
