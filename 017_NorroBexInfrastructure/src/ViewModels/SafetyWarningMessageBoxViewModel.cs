/*
 * Backs the caution/danger variant of the three-button message dialog. It follows the same pattern
 * as SafetyMessageBoxViewModel: the constructor resolves IResourceService, converts the RTF
 * message into a C1Document and calls SetBtn to map a MessageBoxButtons value onto three button
 * slots. Each click handler records a DialogResult and then sets CloseWindow. Here the header
 * caption is chosen from a WarningType, no icon or plain-text copy is kept, and the code check
 * guards only the OK button of the OKCancel layout.
 */
using C1.WPF.RichTextBox.Documents;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Mvvm;
using Microsoft.Practices.Unity;
using NorroBex.Infrastructure.Interfaces;
using NorroBex.Infrastructure.Properties;
using static NorroBex.Infrastructure.Service.MessageBoxService;
using System;
using System.Windows;
using System.Windows.Forms;
using System.Windows.Input;

namespace NorroBex.Infrastructure.ViewModels
{
    public class SafetyWarningMessageBoxViewModel : BindableBase
    {
        /// <summary>
        /// Fixed at construction; SetBtn and the click handlers must see the same value, or the
        /// captions shown and the results returned would disagree.
        /// </summary>
        private MessageBoxButtons btnType;

        private readonly IUnityContainer container;
        private readonly IResourceService resourceService;
        /// <summary>
        /// Resource base name used with every caption key except the code error text, which comes
        /// from Resources.
        /// </summary>
        private readonly string resxName = "NorroBex.Infrastructure.Properties.Resources";

        #region Constructor

        public SafetyWarningMessageBoxViewModel(IUnityContainer container, WarningType type, string title, string summary, string msg, MessageBoxButtons btn, DialogResult defaultBtn)
        {
            this.container = container;
            // Requires IResourceService to be registered in the container before this view model
            // is created.
            resourceService = container.Resolve<IResourceService>();

            // Caution selects the caution caption; every other WarningType value gets the danger
            // caption, so Type is never left null here.
            if (type == WarningType.Caution)
            {
                Type = resourceService.GetResourceString(resxName, "WarningMsgBoxCaution");
            }
            else
            {
                Type = resourceService.GetResourceString(resxName, "WarningMsgBoxDanger");
            }

            this.WindowTitle = title;
            this.Summary = summary;
            btnType = btn;
            // The message is parsed as RTF, and the document's FontSize is then set to 12.
            RichTextBoxDocument = new RtfFilter().ConvertToDocument(msg);
            this.RichTextBoxDocument.FontSize = 12;
            // Becomes true only when the OK button passes the code comparison.
            Starget = false;

            //이하 코드 입력 문구 세팅

            MsgText1 = resourceService.GetResourceString(resxName, "CODEINPUT_MESSAGE_PCPRAMCHECK");

            MsgText2 = resourceService.GetResourceString(resxName, "CODEINPUTMESSAGE_INPUT");

            // Non-null start value, so the CompareTo call in Button2Click cannot hit a null
            // CodeText.
            CodeText = "";

            // Must be stored before SetBtn, which reads it to choose the focused button.
            _defaultBtn = defaultBtn;

            SetBtn();
        }
        #endregion

        /// <summary>
        /// Localized caution or danger caption selected in the constructor.
        /// </summary>
        public string Type
        {
            get { return type; }
            set { SetProperty(ref type, value); }
        }
        public string WindowTitle
        {
            get { return windowTitle; }
            set { SetProperty(ref this.windowTitle, value); }
        }
        public string Summary
        {
            get { return summary; }
            set { SetProperty(ref this.summary, value); }
        }
        public string Button1Str
        {
            get { return button1Str; }
            set { SetProperty(ref this.button1Str, value); }
        }

        public string Button2Str
        {
            get { return button2Str; }
            set { SetProperty(ref this.button2Str, value); }
        }

        public string Button3Str
        {
            get { return button3Str; }
            set { SetProperty(ref this.button3Str, value); }
        }

        /// <summary>
        /// Holds the names "Hidden" or "Visible", not a Visibility value.
        /// </summary>
        public string Button1Visibility
        {
            get { return button1Visibility; }
            set { SetProperty(ref this.button1Visibility, value); }
        }

        public string Button2Visibility
        {
            get { return button2Visibility; }
            set { SetProperty(ref this.button2Visibility, value); }
        }

        public string Button3Visibility
        {
            get { return button3Visibility; }
            set { SetProperty(ref this.button3Visibility, value); }
        }

        /// <summary>
        /// Only SetBtn sets these flags, marking the default button; nothing here clears them.
        /// </summary>
        public bool Button1_IsFocused
        {
            get { return _button1_IsFocused; }
            set { SetProperty(ref this._button1_IsFocused, value); }
        }

        public bool Button2_IsFocused
        {
            get { return _bButton2_IsFocused; }
            set { SetProperty(ref this._bButton2_IsFocused, value); }
        }

        public bool Button3_IsFocused
        {
            get { return _bButton3_IsFocused; }
            set { SetProperty(ref this._bButton3_IsFocused, value); }
        }

        public C1Document RichTextBoxDocument
        {
            get { return this.richTextBoxDocument; }
            set { SetProperty(ref this.richTextBoxDocument, value); }
        }

        public string MsgText1
        {
            get { return this.msgText1; }
            set { SetProperty(ref this.msgText1, value); }
        }

        public string MsgText2
        {
            get { return this.msgText2; }
            set { SetProperty(ref this.msgText2, value); }
        }

        /// <summary>
        /// When true, only the OKCancel OK button requires a matching CodeText; Yes buttons in
        /// every layout close without checking.
        /// </summary>
        public bool CheckBox1
        {
            get { return this.checkBox1; }
            set { SetProperty(ref this.checkBox1, value); }
        }

        /// <summary>
        /// Cleared to an empty string after each failed comparison.
        /// </summary>
        public string CodeText
        {
            get { return this.codeText; }
            set { SetProperty(ref this.codeText, value); }
        }

        public bool Starget
        {
            get { return sTarget; }
            set { SetProperty(ref this.sTarget, value); }
        }

        /// <summary>
        /// Set before CloseWindow by every closing path; DialogResult.None remains if the window
        /// closes any other way.
        /// </summary>
        public DialogResult Result
        {
            set { this.result = value; }
            get { return this.result; }
        }

        #region Prism

        /// <summary>
        /// Lazily created and cached command instances.
        /// </summary>
        public ICommand Button1Command
        {
            get
            {
                if (button1Command == null)
                {
                    button1Command = new DelegateCommand(Button1Click);
                }
                return button1Command;
            }
        }

        public ICommand Button2Command
        {
            get
            {
                if (button2Command == null)
                {
                    button2Command = new DelegateCommand(Button2Click);
                }
                return button2Command;
            }
        }

        public ICommand Button3Command
        {
            get
            {
                if (button3Command == null)
                {
                    button3Command = new DelegateCommand(Button3Click);
                }
                return button3Command;
            }
        }

        /// <summary>
        /// Only ever set to true; SetProperty raises no second notification for a repeated true.
        /// </summary>
        public bool CloseWindow
        {
            get { return _closeWindow; }
            set { SetProperty(ref this._closeWindow, value); }
        }

        #endregion

        #region private Method
        /// <summary>
        /// Same slot mapping as the other safety dialog. For example, YesNo with defaultBtn No
        /// shows Yes and No in slots 2 and 3 and focuses slot 3. Any value outside the three named
        /// cases shows a single OK button in slot 3 and focuses it.
        /// </summary>
        private void SetBtn()
        {
            switch (btnType)
            {
                case MessageBoxButtons.OKCancel:
                    this.Button1Str = "";
                    this.Button2Str = resourceService.GetResourceString(resxName, "BtnOK");
                    this.Button3Str = resourceService.GetResourceString(resxName, "BtnCancel");
                    this.Button1Visibility = "Hidden";
                    this.Button2Visibility = "Visible";
                    this.Button3Visibility = "Visible";
                    if (_defaultBtn == DialogResult.Cancel)
                    {
                        Button3_IsFocused = true;
                    }
                    else
                    {
                        Button2_IsFocused = true;
                    }
                    break;

                case MessageBoxButtons.YesNo:
                    this.Button1Str = "";
                    this.Button2Str = resourceService.GetResourceString(resxName, "BtnYes");
                    this.Button3Str = resourceService.GetResourceString(resxName, "BtnNo");
                    this.Button1Visibility = "Hidden";
                    this.Button2Visibility = "Visible";
                    this.Button3Visibility = "Visible";
                    if (_defaultBtn == DialogResult.No)
                    {
                        Button3_IsFocused = true;
                    }
                    else
                    {
                        Button2_IsFocused = true;
                    }
                    break;

                case MessageBoxButtons.YesNoCancel:
                    this.Button1Str = resourceService.GetResourceString(resxName, "BtnYes");
                    this.Button2Str = resourceService.GetResourceString(resxName, "BtnNo");
                    this.Button3Str = resourceService.GetResourceString(resxName, "BtnCancel");
                    this.Button1Visibility = "Visible";
                    this.Button2Visibility = "Visible";
                    this.Button3Visibility = "Visible";
                    // Cancel focuses slot 3 and No focuses slot 2; any other defaultBtn, including
                    // None, focuses slot 1.
                    if (_defaultBtn == DialogResult.Cancel)
                    {
                        Button3_IsFocused = true;
                    }
                    else if (_defaultBtn == DialogResult.No)
                    {
                        Button2_IsFocused = true;
                    }
                    else
                    {
                        Button1_IsFocused = true;
                    }
                    break;

                // RetryCancel, AbortRetryIgnore and OK all end up as a single OK button here.
                default:
                    this.Button1Str = "";
                    this.Button2Str = "";
                    this.Button3Str = resourceService.GetResourceString(resxName, "BtnOK");
                    this.Button1Visibility = "Hidden";
                    this.Button2Visibility = "Hidden";
                    this.Button3Visibility = "Visible";
                    Button3_IsFocused = true;
                    break;
            }
        }

        //Yes button
        private void Button1Click()
        {
            // Slot 1 is visible only in the YesNoCancel layout; its Yes closes immediately with no
            // code check.
            result = DialogResult.Yes;
            this.CloseWindow = true;
        }

        //OK, Yes or No button
        private void Button2Click()
        {
            switch (btnType)
            {
                case MessageBoxButtons.OKCancel:
                    // 코드 체크
                    if (CheckBox1)
                    {
                        // Only an equal CodeText records OK and closes; CheckBox1 false skips the
                        // comparison entirely.
                        if (CodeText.CompareTo("0000") == 0)
                        {
                            Starget = true;
                            result = DialogResult.OK;
                            this.CloseWindow = true;
                        }
                        else
                        {
                            // On a mismatch the dialog stays open with result unchanged, and the
                            // error box is shown with WindowTitle as its caption.
                            System.Windows.Forms.MessageBox.Show(Resources.CODEINPUT_ERROR, WindowTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
                            CodeText = "";
                        }
                    }
                    else
                    {
                        result = DialogResult.OK;
                        this.CloseWindow = true;
                    }
                    break;

                // Yes in the two-button layout closes directly, whatever the state of CheckBox1.
                case MessageBoxButtons.YesNo:
                    result = DialogResult.Yes;
                    this.CloseWindow = true;
                    break;

                case MessageBoxButtons.YesNoCancel: result = DialogResult.No; this.CloseWindow = true; break;
                // Slot 2 is hidden in the single-button layout, so a click does nothing.
                default: break;
            }
        }

        //Cancel, No or OK button
        private void Button3Click()
        {
            // Every layout closes from slot 3 without a code check, returning Cancel, No or OK.
            switch (btnType)
            {
                case MessageBoxButtons.OKCancel: result = DialogResult.Cancel; break;
                case MessageBoxButtons.YesNo: result = DialogResult.No; break;
                case MessageBoxButtons.YesNoCancel: result = DialogResult.Cancel; break;
                default: result = DialogResult.OK; break;
            }
            this.CloseWindow = true;
        }
        #endregion

        #region Fields

        private string type;

        private string windowTitle;
        private string summary;
        private string button1Str;
        private string button2Str;
        private string button3Str;

        private string button1Visibility;
        private string button2Visibility;
        private string button3Visibility;

        private bool _button1_IsFocused;
        private bool _bButton2_IsFocused;
        private bool _bButton3_IsFocused;

        private C1Document richTextBoxDocument;

        private string msgText1;
        private string msgText2;

        private bool checkBox1;
        private string codeText;

        private bool sTarget;

        /// <summary>
        /// Read only by SetBtn to pick the focus flag.
        /// </summary>
        private DialogResult _defaultBtn;

        private DialogResult result;

        private DelegateCommand button1Command;
        private DelegateCommand button2Command;
        private DelegateCommand button3Command;

        private bool _closeWindow;
        #endregion
    }
}
