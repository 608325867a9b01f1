/*
 * Supplies the bound data for a dialog that lists parameters. The constructor picks the message,
 * icon and colours from isError and copies the given rows into an observable collection. The OK
 * command only sets CloseWindow, which raises a property change.
 */
using C1.WPF.RichTextBox.Documents;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Mvvm;
using Microsoft.Practices.Unity;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using NorroBex.Infrastructure.Interfaces;
using DataGrid = System.Windows.Forms.DataGrid;

namespace NorroBex.Infrastructure.ViewModels
{
    public class UpdatedParameterMessageBoxViewModel : BindableBase
    {
        #region Member Variables

        private readonly IUnityContainer container;
        private readonly IResourceService resourceService;

        private string headerName;

        private DelegateCommand buttonOkCommand;
        private bool _closeWindow;

        #endregion

        #region Constructors

        public UpdatedParameterMessageBoxViewModel(IUnityContainer container, string title, string summary, string msg, bool isError, List<ParameterListItem> dataList, System.Windows.Forms.MessageBoxButtons btn, System.Windows.Forms.DialogResult defaultBtn)
        {
            this.container = container;
            this.resourceService = container.Resolve<IResourceService>();

            this.WindowTitle = title;
            // resxName is declared at the end of the class, but as a field initializer it is
            // assigned before this constructor body runs.
            this.ButtonOk = this.resourceService.GetResourceString(resxName, "BtnOK");

            if (isError)
            {
                // The GDI error icon is turned into a WPF ImageSource for binding, and the
                // System.Drawing.Icon is disposed once the conversion returns.
                System.Drawing.Icon icon = System.Drawing.SystemIcons.Error;
                this.MessageIcon = System.Windows.Interop.Imaging.CreateBitmapSourceFromHIcon(
                    icon.Handle, System.Windows.Int32Rect.Empty, System.Windows.Media.Imaging.BitmapSizeOptions.FromEmptyOptions());
                icon.Dispose();

                this.WindowMessage = this.resourceService.GetResourceString(resxName, "DIALOG_MSG_ERROR_USER_UNITS");

                // Colours and the list header height are plain strings for the view to use; the
                // error layout is black on white with a zero-height list header.
                this.MessageColor = "Black";
                this.MessageBGColor = "White";

                this.ListMessage = string.Empty;
                this.ListMessageHeight = "0";
            }
            else
            {
                // The non-error layout shows no icon, a white-on-dark-blue message and an
                // automatically sized list header.
                this.MessageIcon = null;
                this.WindowMessage = this.resourceService.GetResourceString(resxName, "DIALOG_MSG_CHANGE_USER_UNITS");

                this.MessageColor = "White";
                this.MessageBGColor = "DarkBlue";
                this.ListMessage = "User Unit";
                this.ListMessageHeight = "auto";
            }

            this.ParameterListCollection = new ObservableCollection<ParameterListItem>();

            // The collection holds the same item objects the caller passed; a null list throws
            // here.
            foreach (ParameterListItem item in dataList)
            {
                this.ParameterListCollection.Add(item);
            }
        }

        #endregion

        #region Properties

        /// <summary>
        /// Auto-properties raise no PropertyChanged, so values set after the view binds are not
        /// shown; only HeaderName and CloseWindow notify.
        /// </summary>
        public string WindowTitle { get; set; }
        public string WindowMessage { get; set; }
        public System.Windows.Media.ImageSource MessageIcon { get; set; }
        public string MessageColor { get; set; }
        public string MessageBGColor { get; set; }

        public string ListMessage { get; set; }
        public string ListMessageHeight { get; set; }
        public string ButtonOk { get; set; }

        public string HeaderNo { get; set; }
        public string HeaderName
        {
            get
            {
                return this.headerName;
            }
            set
            {
                this.SetProperty(ref this.headerName, value);
            }
        }
        public string HeaderUnit { get; set; }

        public DataGrid ParameterDataGrid { get; set; }
        public ObservableCollection<ParameterListItem> ParameterListCollection { get; set; }

        // Button Command
        public System.Windows.Input.ICommand ButtonOkCommand
        {
            get
            {
                // The command is created on first access and the same instance is returned
                // afterwards.
                if (this.buttonOkCommand == null)
                {
                    this.buttonOkCommand = new DelegateCommand(this.ButtonOkClick);
                }
                return this.buttonOkCommand;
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

        #region Methods

        private void ButtonOkClick()
        {
            this.CloseWindow = true;
        }

        #endregion
        #region Fields
        private readonly string resxName = "NorroBex.Infrastructure.Properties.Resources";
        #endregion
    }
}
