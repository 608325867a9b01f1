/*
 * Prepares a warning dialog with up to three buttons. The constructor picks a caution or danger
 * label, converts the RTF message into a C1Document, and SetBtn maps the requested
 * MessageBoxButtons onto three fixed button slots with labels, visibility and initial focus. Each
 * click handler turns the clicked slot back into a DialogResult for the same button set, stores it
 * in Result and then sets CloseWindow, which raises a property change.
 */
using C1.WPF.RichTextBox.Documents;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Mvvm;
using Microsoft.Practices.Unity;
using System;
using System.Windows.Input;
using NorroBex.Infrastructure.Interfaces;
using NorroBex.Infrastructure.Service;

namespace NorroBex.Infrastructure.ViewModels
{
    public class WarningMessageBoxViewModel : BindableBase
    {
        #region Member Variables

        private System.Windows.Forms.MessageBoxButtons btnType;
        private readonly IUnityContainer container;
        private readonly IResourceService resourceService;

        private System.Windows.Forms.DialogResult _defaultBtn;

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

        private System.Windows.Forms.DialogResult result;

        // button command
        private DelegateCommand button1Command;
        private DelegateCommand button2Command;
        private DelegateCommand button3Command;

        private bool _closeWindow;

        #endregion

        #region Constructors

        public WarningMessageBoxViewModel(IUnityContainer container, MessageBoxService.WarningType type, string title, string summary, string msg, System.Windows.Forms.MessageBoxButtons btn, System.Windows.Forms.DialogResult defaultBtn)
        {
            this.container = container;
            this.resourceService = container.Resolve<IResourceService>();
            // Any WarningType other than Caution gets the danger label.
            if (type == MessageBoxService.WarningType.Caution)
            {
                this.Type = this.resourceService.GetResourceString(resxName, "WarningMsgBoxCaution");
            }
            else
            {
                this.Type = this.resourceService.GetResourceString(resxName, "WarningMsgBoxDanger");
            }
            this.WindowTitle = title;
            this.Summary = summary;
            this.btnType = btn;
            
            // The message is parsed as RTF into a C1 document, and its font size is then set to
            // 12.
            C1.WPF.RichTextBox.Documents.RtfFilter rtf = new C1.WPF.RichTextBox.Documents.RtfFilter();
            this.RichTextBoxDocument = rtf.ConvertToDocument(msg);
            this.RichTextBoxDocument.FontSize = 12;

            // btnType and _defaultBtn are both assigned before SetBtn because it reads them.
            this._defaultBtn = defaultBtn;
            this.SetBtn();
        }

        #endregion

        #region Properties

        /// <summary>
        /// These properties raise PropertyChanged through SetProperty only when the value actually
        /// changes.
        /// </summary>
        public string Type
        {
            get
            {
                return this.type;
            }
            set
            {
                this.SetProperty(ref this.type, value);
            }
        }

        public string WindowTitle
        {
            get
            {
                return this.windowTitle;
            }
            set
            {
                this.SetProperty(ref this.windowTitle, value);
            }
        }

        public string Summary
        {
            get
            {
                return this.summary;
            }
            set
            {
                this.SetProperty(ref this.summary, value);
            }
        }

        public string Button1Str
        {
            get
            {
                return this.button1Str;
            }
            set
            {
                this.SetProperty(ref this.button1Str, value);
            }
        }

        public string Button2Str
        {
            get
            {
                return this.button2Str;
            }
            set
            {
                this.SetProperty(ref this.button2Str, value);
            }
        }

        public string Button3Str
        {
            get
            {
                return this.button3Str;
            }
            set
            {
                this.SetProperty(ref this.button3Str, value);
            }
        }

        public string Button1Visibility
        {
            get
            {
                return this.button1Visibility;
            }
            set
            {
                this.SetProperty(ref this.button1Visibility, value);
            }
        }

        public string Button2Visibility
        {
            get
            {
                return this.button2Visibility;
            }
            set
            {
                this.SetProperty(ref this.button2Visibility, value);
            }
        }

        public string Button3Visibility
        {
            get
            {
                return this.button3Visibility;
            }
            set
            {
                this.SetProperty(ref this.button3Visibility, value);
            }
        }

        /// <summary>
        /// The focus flags are set once by SetBtn, and for every button set exactly one of them
        /// becomes true.
        /// </summary>
        public bool Button1_IsFocused
        {
            get
            {
                return this._button1_IsFocused;
            }
            set
            {
                this.SetProperty(ref this._button1_IsFocused, value);
            }
        }

        public bool Button2_IsFocused
        {
            get
            {
                return this._bButton2_IsFocused;
            }
            set
            {
                this.SetProperty(ref this._bButton2_IsFocused, value);
            }
        }

        public bool Button3_IsFocused
        {
            get
            {
                return this._bButton3_IsFocused;
            }
            set
            {
                this.SetProperty(ref this._bButton3_IsFocused, value);
            }
        }

        public C1Document RichTextBoxDocument
        {
            get
            {
                return this.richTextBoxDocument;
            }
            set
            {
                this.SetProperty(ref this.richTextBoxDocument, value);
            }

        }

        /// <summary>
        /// Result has no change notification; it stays DialogResult.None until a click handler
        /// assigns it.
        /// </summary>
        public System.Windows.Forms.DialogResult Result
        {
            get
            {
                return this.result;
            }
            set
            {
                this.result = value;
            }
        }

        // Button Command
        public ICommand Button1Command
        {
            get
            {
                // Each command is created on first access and the same instance is returned
                // afterwards.
                if (this.button1Command == null)
                {
                    this.button1Command = new DelegateCommand(this.Button1Click);
                }
                return this.button1Command;
            }
        }

        public ICommand Button2Command
        {
            get
            {
                if (this.button2Command == null)
                {
                    this.button2Command = new DelegateCommand(this.Button2Click);
                }
                return this.button2Command;
            }
        }

        public ICommand Button3Command
        {
            get
            {
                if (this.button3Command == null)
                {
                    this.button3Command = new DelegateCommand(this.Button3Click);
                }
                return this.button3Command;
            }
        }

        // Common
        /// <summary>ウインドウクローズ制御変数</summary>
        public bool CloseWindow
        {
            get
            {
                return this._closeWindow;
            }
            set
            {
                this.SetProperty(ref _closeWindow, value);
            }
        }
        #endregion
        #region Fields
        /// <summary>
        /// As a field initializer this is assigned before the constructor body runs, so the
        /// constructor and SetBtn can use it.
        /// </summary>
        private readonly string resxName = "NorroBex.Infrastructure.Properties.Resources";
        #endregion
        #region Methods

        /// <summary>
        /// Buttons fill from the right: a single button uses slot 3, two buttons use slots 2 and 3
        /// with slot 1 hidden, and only YesNoCancel shows all three.
        /// </summary>
        private void SetBtn()
        {
            switch (btnType)
            {
                case System.Windows.Forms.MessageBoxButtons.OKCancel:
                    this.Button1Str = "";
                    this.Button2Str = this.resourceService.GetResourceString(resxName, "BtnOK");
                    this.Button3Str = this.resourceService.GetResourceString(resxName, "BtnCancel");
                    this.Button1Visibility = "Hidden";
                    this.Button2Visibility = "Visible";
                    this.Button3Visibility = "Visible";

                    // Focus goes to slot 3 only when Cancel is the requested default; any other
                    // value, including None, focuses OK.
                    if (this._defaultBtn == System.Windows.Forms.DialogResult.Cancel)
                    {
                        Button3_IsFocused = true;
                    }
                    else
                    {
                        Button2_IsFocused = true;
                    }
                    break;

                case System.Windows.Forms.MessageBoxButtons.YesNo:
                    this.Button1Str = "";
                    this.Button2Str = this.resourceService.GetResourceString(resxName, "BtnYes");
                    this.Button3Str = this.resourceService.GetResourceString(resxName, "BtnNo");
                    this.Button1Visibility = "Hidden";
                    this.Button2Visibility = "Visible";
                    this.Button3Visibility = "Visible";

                    // Only a No default focuses slot 3; Yes, None or anything else focuses Yes.
                    if (this._defaultBtn == System.Windows.Forms.DialogResult.No)
                    {
                        Button3_IsFocused = true;
                    }
                    else
                    {
                        Button2_IsFocused = true;
                    }
                    break;

                case System.Windows.Forms.MessageBoxButtons.YesNoCancel:
                    this.Button1Str = this.resourceService.GetResourceString(resxName, "BtnYes");
                    this.Button2Str = this.resourceService.GetResourceString(resxName, "BtnNo");
                    this.Button3Str = this.resourceService.GetResourceString(resxName, "BtnCancel");
                    this.Button1Visibility = "Visible";
                    this.Button2Visibility = "Visible";
                    this.Button3Visibility = "Visible";

                    // Cancel focuses slot 3 and No slot 2; anything else, such as Yes or None,
                    // focuses slot 1.
                    if (this._defaultBtn == System.Windows.Forms.DialogResult.Cancel)
                    {
                        Button3_IsFocused = true;
                    }
                    else if (this._defaultBtn == System.Windows.Forms.DialogResult.No)
                    {
                        Button2_IsFocused = true;
                    }
                    else
                    {
                        Button1_IsFocused = true;
                    }
                    break;

                // OK and every other MessageBoxButtons value, such as AbortRetryIgnore or
                // RetryCancel, land here and show a single OK button in slot 3.
                default:
                    this.Button1Str = "";
                    this.Button2Str = "";
                    this.Button3Str = this.resourceService.GetResourceString(resxName, "BtnOK");
                    this.Button1Visibility = "Hidden";
                    this.Button2Visibility = "Hidden";
                    this.Button3Visibility = "Visible";
                    Button3_IsFocused = true;
                    break;
            }
        }

        private void Button1Click()
        {
            // Slot 1 is visible only for YesNoCancel, where it is labelled Yes, so it returns Yes.
            this.result = System.Windows.Forms.DialogResult.Yes;
            this.CloseWindow = true;
        }

        private void Button2Click()
        {
            // Slot 2 means OK, Yes or No depending on the button set; in the single-button layout
            // it is hidden and no case matches, so result keeps its value.
            switch (btnType)
            {
                case System.Windows.Forms.MessageBoxButtons.OKCancel:
                    this.result = System.Windows.Forms.DialogResult.OK;
                    break;
                case System.Windows.Forms.MessageBoxButtons.YesNo:
                    this.result = System.Windows.Forms.DialogResult.Yes;
                    break;
                case System.Windows.Forms.MessageBoxButtons.YesNoCancel:
                    this.result = System.Windows.Forms.DialogResult.No;
                    break;
            }
            // CloseWindow is set after result, so anything reacting to the close already sees the
            // final Result.
            this.CloseWindow = true;
        }

        private void Button3Click()
        {
            // Slot 3 is the last button in every layout: Cancel, No, Cancel, or OK in the
            // single-button layout.
            switch (btnType)
            {
                case System.Windows.Forms.MessageBoxButtons.OKCancel:
                    this.result = System.Windows.Forms.DialogResult.Cancel;
                    break;
                case System.Windows.Forms.MessageBoxButtons.YesNo:
                    this.result = System.Windows.Forms.DialogResult.No;
                    break;
                case System.Windows.Forms.MessageBoxButtons.YesNoCancel:
                    this.result = System.Windows.Forms.DialogResult.Cancel;
                    break;
                default:
                    this.result = System.Windows.Forms.DialogResult.OK;
                    break;
            }
            this.CloseWindow = true;
        }

        #endregion
    }
}
