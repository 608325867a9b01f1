/*
 * Backs a WPF message dialog with up to three buttons, an RTF message body, a warning or
 * information icon and an optional code-entry check. The constructor resolves IResourceService
 * from the Unity container and fills the localized captions. It converts the message into a
 * C1Document and then calls SetBtn, which maps a WinForms MessageBoxButtons value onto three
 * button slots, each with a caption, a visibility string and a focus flag. The three commands
 * route to click handlers that read btnType again, store a DialogResult in Result and set
 * CloseWindow to true. While CheckBox1 is ticked, the Yes and OK paths close only after CodeText
 * passes the comparison.
 */
using C1.WPF.RichTextBox.Documents;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Mvvm;
using Microsoft.Practices.Unity;
using NorroBex.Infrastructure.Properties;
using NorroBex.Infrastructure.Interfaces;
using System;
using System.Drawing;
using System.Windows;
using System.Windows.Forms;
using System.Windows.Input;

namespace NorroBex.Infrastructure.ViewModels
{
    public class SafetyMessageBoxViewModel : BindableBase
    {
        /// <summary>
        /// Button layout fixed in the constructor. SetBtn and all three click handlers branch on
        /// it, so captions and returned results stay consistent only while it is not changed after
        /// construction.
        /// </summary>
        private MessageBoxButtons btnType;

        private readonly IUnityContainer container;
        private readonly IResourceService resourceService;
        /// <summary>
        /// Resource base name passed with every key to GetResourceString. All captions in this
        /// class are looked up under it, except the code error text, which comes from Resources
        /// directly.
        /// </summary>
        private readonly string resxName = "NorroBex.Infrastructure.Properties.Resources";

        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="SafetyMessageBoxViewModel" /> class.
        /// </summary>
        /// <param name="container">Unity container</param>
        /// <param name="type">MsgBox type</param>
        /// <param name="title">Title</param>
        /// <param name="summary">Summary</param>
        /// <param name="msg">Message text</param>
        /// <param name="btn">Button</param>
        /// <param name="defaultBtn">Default Button</param>
        public SafetyMessageBoxViewModel(IUnityContainer container, MessageBoxIcon type, string title, string summary, string msg, MessageBoxButtons btn, DialogResult defaultBtn)
        {
            this.container = container;
            // The container must already have IResourceService registered when the dialog is
            // built; this instance serves every later caption lookup, including those in SetBtn.
            resourceService = container.Resolve<IResourceService>();

            // Only Exclamation fills the Type caption; for any other icon Type stays null.
            if (type == MessageBoxIcon.Exclamation)
            {
                Type = resourceService.GetResourceString(resxName, "WarningMsgBoxCaution");
            }

            this.WindowTitle = title;
            this.Summary = summary;
            btnType = btn;
            // The message string is parsed as RTF into the document shown by the rich text box,
            // and the resulting document's FontSize is then set to 12.
            RichTextBoxDocument = new RtfFilter().ConvertToDocument(msg);
            this.RichTextBoxDocument.FontSize = 12;
            // Starget becomes true only when a code comparison succeeds in Button1Click or
            // Button2Click.
            Starget = false;

            // The same raw string is also kept, unparsed, alongside the RTF document.
            this.TextBoxDocument = msg;

            //이하 코드 입력 문구 세팅

            MsgText1 = resourceService.GetResourceString(resxName, "CODEINPUT_MESSAGE_PCPRAMCHECK");

            MsgText2 = resourceService.GetResourceString(resxName, "CODEINPUTMESSAGE_INPUT");

            // Starting with an empty string gives the click handlers a non-null CodeText;
            // CompareTo called on a null CodeText would throw.
            CodeText = "";

            // Exclamation maps to the system warning icon; every other MessageBoxIcon value, such
            // as Error or Question, maps to the information icon.
            Icon icon;
            if (type == MessageBoxIcon.Exclamation)
            {
                icon = SystemIcons.Warning;
            }
            else
            {
                icon = SystemIcons.Information;
            }
            // Turns the GDI icon handle into a WPF BitmapSource so the view can bind to
            // ImageSource, using an empty source rectangle and default size options.
            this.ImageSource = System.Windows.Interop.Imaging.CreateBitmapSourceFromHIcon(icon.Handle, Int32Rect.Empty, System.Windows.Media.Imaging.BitmapSizeOptions.FromEmptyOptions());
            icon.Dispose();

            // Stored before SetBtn runs, because SetBtn reads it to decide which button gets
            // focus.
            _defaultBtn = defaultBtn;

            // Called last because it needs btnType, _defaultBtn and resourceService all to be set.
            SetBtn();
        }
        #endregion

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
        /// Visibility is exposed as the names "Hidden" or "Visible" rather than as a Visibility
        /// value, so a binding to a Visibility property must convert these names.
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
        /// SetBtn sets at most one of the three focus flags to true to mark the default button;
        /// nothing in this class sets them back to false.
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

        public string TextBoxDocument
        {
            get { return textBoxDocument; }
            set { SetProperty(ref this.textBoxDocument, value); }
        }

        /// <summary>
        /// When true, the affirmative buttons (Yes in slot 1, and OK or Yes in slot 2) demand a
        /// matching CodeText before they close the dialog.
        /// </summary>
        public bool CheckBox1
        {
            get { return this.checkBox1; }
            set { SetProperty(ref this.checkBox1, value);  }
        }

        /// <summary>
        /// Compared with the fixed literal in the click handlers, and reset to an empty string
        /// after every mismatch so the user can type it again.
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

        public System.Windows.Media.Imaging.BitmapSource ImageSource
        {
            get { return imageSource; }
            set { SetProperty(ref this.imageSource, value); }
        }

        /// <summary>
        /// Plain property without change notification. The handlers set the backing field before
        /// CloseWindow, so Result already holds the choice when the close notification fires. It
        /// stays DialogResult.None if the window closes any other way.
        /// </summary>
        public DialogResult Result
        {
            set { this.result = value; }
            get { return this.result; }
        }
        
        #region Prism

        /// <summary>
        /// Each command is created on first read and cached, so every binding receives the same
        /// instance.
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
        /// Handlers only ever set this to true. Because SetProperty skips equal values, a second
        /// true does not raise PropertyChanged again.
        /// </summary>
        public bool CloseWindow
        {
            get { return _closeWindow; }
            set { SetProperty(ref this._closeWindow, value); }
        }

        #endregion

        #region private Method
        /// <summary>
        /// Slot 3 is visible in every layout. OKCancel shows OK and Cancel in slots 2 and 3, and
        /// YesNo shows Yes and No in slots 2 and 3. YesNoCancel shows Yes, No and Cancel in slots 1
        /// to 3. Every other value, such as OK, RetryCancel or AbortRetryIgnore, shows a single OK
        /// button in slot 3.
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
                    // For example, OKCancel with defaultBtn Cancel focuses slot 3; OK, None or any
                    // other value focuses slot 2.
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
                    // Cancel focuses slot 3 and No focuses slot 2; Yes, None or anything else
                    // falls through to slot 1.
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

                // A layout outside the three named cases ignores defaultBtn and always focuses the
                // lone OK button.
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
            // 코드 체크
            if (CheckBox1)
            {
                // CompareTo returns 0 only when the two strings compare as equal; only then does
                // the dialog record the choice and close.
                if (CodeText.CompareTo("0000") == 0)
                {
                    Starget = true;
                    result = DialogResult.Yes;
                    this.CloseWindow = true;
                }
                else
                {
                    // On a mismatch the dialog stays open: result and CloseWindow are left
                    // untouched, the error box uses WindowTitle as its caption, and CodeText is
                    // cleared.
                    System.Windows.Forms.MessageBox.Show(Resources.CODEINPUT_ERROR, WindowTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    CodeText = "";
                }
            }
            else
            {
                result = DialogResult.Yes;
                this.CloseWindow = true;
            }
        }

        //OK, Yes or No button
        private void Button2Click()
        {
            // Slot 2 means OK for OKCancel, Yes for YesNo and No for YesNoCancel, so the same
            // button maps to a different result in each layout.
            switch (btnType)
            {
                case MessageBoxButtons.OKCancel:
                    // 코드 체크
                    if (CheckBox1)
                    {
                        if (CodeText.CompareTo("0000") == 0)
                        {
                            Starget = true;
                            result = DialogResult.OK;
                            this.CloseWindow = true;
                        }
                        else
                        {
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
                case MessageBoxButtons.YesNo:
                    // 코드 체크
                    if (CheckBox1)
                    {
                        if (CodeText.CompareTo("0000") == 0)
                        {
                            Starget = true;
                            result = DialogResult.Yes;
                            this.CloseWindow = true;
                        }
                        else
                        {
                            System.Windows.Forms.MessageBox.Show(Resources.CODEINPUT_ERROR, WindowTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
                            CodeText = "";
                        }
                    }
                    else
                    {
                        result = DialogResult.Yes;
                        this.CloseWindow = true;
                    }
                    break;
                // No in the three-button layout closes without consulting CheckBox1 or CodeText.
                case MessageBoxButtons.YesNoCancel: result = DialogResult.No; this.CloseWindow = true; break;
                // Slot 2 is hidden in every other layout, so a click here changes nothing.
                default: break;
            }
        }

        //Cancel, No or OK button
        private void Button3Click()
        {
            // Slot 3 is never gated by the code check: every layout records its negative or single
            // result and closes.
            switch (btnType)
            {
                case MessageBoxButtons.OKCancel: result = DialogResult.Cancel; break;
                case MessageBoxButtons.YesNo: result = DialogResult.No; break;
                case MessageBoxButtons.YesNoCancel: result = DialogResult.Cancel; break;
                // Covers every layout that shows only the OK button, so OK is returned there.
                default: result = DialogResult.OK; break;
            }
            this.CloseWindow = true;
        }
        #endregion

        #region Safety Code 화면에서 체크버튼 이벤트 처리
        public void CheckBox_Checked()
        {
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
        private string textBoxDocument;

        private bool checkBox1;
        private string codeText;

        private bool sTarget;

        /// <summary>
        /// Read only by SetBtn; it chooses focus but never sets Result.
        /// </summary>
        private DialogResult _defaultBtn;
        
        private System.Windows.Media.Imaging.BitmapSource imageSource;

        private DialogResult result;

        private DelegateCommand button1Command;
        private DelegateCommand button2Command;
        private DelegateCommand button3Command;

        private bool _closeWindow;
        #endregion
    }
}
