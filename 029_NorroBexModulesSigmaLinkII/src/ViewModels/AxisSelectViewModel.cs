/*
 * View model for an axis-selection dialog. The constructor loads the title and two fixed messages
 * from the module's resources, and bindable properties expose the axis list, the current selection
 * and combo visibility. AxisChanged picks the third message from the chosen item's No. Values 1
 * and 2 select fixed resource strings; any other value lists the names of the other items whose No
 * is 2. The Change and Cancel commands each set their own flag and then raise CloseWindow, so a
 * caller can read ClickChange or ClickCancel once the dialog has closed.
 */
using System;
using Microsoft.Practices.Unity;
using NorroBex.Infrastructure.Interfaces;
using Microsoft.Practices.Prism.Mvvm;
using System.Collections.Generic;
using Microsoft.Practices.Prism.Regions;
using NorroBex.Modules.SigmaLinkII.DataItem;
using Microsoft.Practices.Prism.Commands;
using System.Windows.Input;
using NorroBex.Modules.SigmaLinkII.Events;
using NorroBex.Modules.SigmaLinkII.Models;
using System.Windows;

namespace NorroBex.Modules.SigmaLinkII.ViewModels
{
    public class AxisSelectViewModel : BindableBase , IDisposable
    {
        private readonly IUnityContainer _container;
        private readonly IResourceService _resourceService;
        /// <summary>
        /// Resource base name used for every string lookup in this class.
        /// </summary>
        private readonly string _resxName = "NorroBex.Modules.SigmaLinkII.Properties.Resources";
        private readonly SigmaLinkIIDataModel _Model;

        #region メンバ変数

        private DelegateCommand _BtnChangeCommand;
        private DelegateCommand _BtnCancelCommand;

        private string _windowTitle;
        private bool _closeWindow;
        private string _message1;
        private string _message2;
        private string _message3;
        /// <summary>
        /// Starts as an empty list, so AxisChanged's loop works before the caller assigns items.
        /// </summary>
        private List<ItemComboInfo> _axisItem = new List<ItemComboInfo>();
        private ItemComboInfo _selectAxis = new ItemComboInfo();
        /// <summary>
        /// Starts at Int32.MaxValue (2147483647) rather than 0 until the caller sets it.
        /// </summary>
        private uint _selectAxisVal = Int32.MaxValue;
        private uint _selectAxisPath;
        private Visibility _isVisibilityCbxAxis;
        /// <summary>
        /// These flags are plain fields, and their properties raise no change notification.
        /// </summary>
        bool _clikChangeflg;
        bool _clikCancelflg;
        bool _disposed;

        #endregion

        #region Constructor
        /// <summary>
        /// IResourceService is resolved from the container rather than injected. Message3 stays
        /// null until AxisChanged runs.
        /// </summary>
        public AxisSelectViewModel(IUnityContainer container,
                                   SigmaLinkIIDataModel Model)
        {
            this._container = container;
            this._resourceService = container.Resolve<IResourceService>();
            this._Model = Model;

            this.WindowTitle = this._resourceService.GetResourceString(this._resxName, "TITLE_SUB2");
            this.Message1 = this._resourceService.GetResourceString(this._resxName, "LBL_TEXT_SUB2_MESSAGE1");
            this.Message2 = this._resourceService.GetResourceString(this._resxName, "LBL_TEXT_SUB2_MESSAGE2");
        }

        #endregion

        #region Propaty

        /// <summary>
        /// Created lazily on first get, and the same instance is returned afterwards.
        /// </summary>
        public ICommand BtnChangeCommand
        {
            get
            {
                if (this._BtnChangeCommand == null)
                {
                    this._BtnChangeCommand = new DelegateCommand(ClickChangeBtn);
                }
                return this._BtnChangeCommand;
            }
        }

        public ICommand BtnCancelCommand
        {
            get
            {
                if (this._BtnCancelCommand == null)
                {
                    this._BtnCancelCommand = new DelegateCommand(ClickCancelBtn);
                }
                return this._BtnCancelCommand;
            }
        }

        /// <summary>
        /// Assigned from outside and not read in this class.
        /// </summary>
        public AxisSelect ParentWindow { get; set; }

        public string WindowTitle
        {
            get { return this._windowTitle; }
            set { SetProperty(ref this._windowTitle, value); }
        }

        public bool CloseWindow
        {
            get { return this._closeWindow; }
            set { SetProperty(ref this._closeWindow, value); }
        }

        public string Message1
        {
            get { return this._message1; }
            set { SetProperty(ref this._message1, value); }
        }

        public string Message2
        {
            get { return this._message2; }
            set { SetProperty(ref this._message2, value); }
        }

        public string Message3
        {
            get { return this._message3; }
            set { SetProperty(ref this._message3, value); }
        }

        public List<ItemComboInfo> AxisItem
        {
            get { return this._axisItem; }
            set { SetProperty(ref this._axisItem, value); }
        }
        
        public ItemComboInfo SelectAxis
        {
            get
            {
                return _selectAxis;
            }
            set 
            {
                 SetProperty(ref _selectAxis, value); 
            }
        }

        public uint SelectAxisVal
        {
            get
            {
                return _selectAxisVal;
            }
            set
            {
                SetProperty(ref _selectAxisVal, value);
            }
        }

        public uint SelectAxisPath
        {
            get
            {
                return _selectAxisPath;
            }
            set
            {
                SetProperty(ref _selectAxisPath, value);
            }
        }

        public Visibility IsVisibilityCbxAxis
        {
            get
            {
                return this._isVisibilityCbxAxis;
            }
            set
            {
                SetProperty(ref this._isVisibilityCbxAxis, value);
            }
        }

        /// <summary>
        /// Plain setter without SetProperty, so bindings are not notified when it changes.
        /// </summary>
        public bool ClickChange
        {
            get { return this._clikChangeflg; }
            set { this._clikChangeflg = value; }
        }

        public bool ClickCancel
        {
            get { return this._clikCancelflg; }
            set { this._clikCancelflg = value; }
        }

        /// <summary>
        /// Assigned from outside and not read in this class.
        /// </summary>
        public List<uint> ListTargetCompId { get; set; }

        #endregion

        /// <summary>
        /// Example: AxisItem holds A(No 1), B(No 2), C(No 2) and D(No 0). Selecting D takes the
        /// final branch and builds "B\r\nC". Selecting B or C gives MESSAGE4, and selecting A gives
        /// MESSAGE3.
        /// </summary>
        public void AxisChanged(ItemComboInfo item)
        {
            if (item.No == 1)
            {
                Message3 = _resourceService.GetResourceString(_resxName, "LBL_TEXT_SUB2_MESSAGE3");
            }
            else if( item.No == 2)
            {
                Message3 = _resourceService.GetResourceString(_resxName, "LBL_TEXT_SUB2_MESSAGE4");
            }
            else
            {
                // If no other item has No 2, name stays empty and the template is formatted with
                // an empty string.
                string name = string.Empty;
                foreach (var data in AxisItem)
                {
                    // Items are excluded by Id, so an item sharing the selected Id never appears
                    // in the list.
                    if (data.Id != item.Id && data.No == 2)
                    {
                        if(string.IsNullOrEmpty(name))
                        {
                            name = data.Name;
                        }
                        else
                        {
                            // CRLF puts each name on its own line in the message.
                            name = name + "\r\n" + data.Name;
                        }
                    }
                }

                // The resource template receives the joined names as its first format argument.
                Message3 = string.Format(_resourceService.GetResourceString(_resxName, "LBL_TEXT_SUB2_MESSAGE5"), name);
            }
        }

        /// <summary>
        /// The flag is set before CloseWindow, so anything reacting to CloseWindow already sees
        /// ClickChange as true.
        /// </summary>
        private void ClickChangeBtn()
        {
            ClickChange = true;
            CloseWindow = true;
        }

        /// <summary>
        /// The same ordering applies here: ClickCancel is true before CloseWindow changes.
        /// </summary>
        private void ClickCancelBtn()
        {
            ClickCancel = true;
            CloseWindow = true;
        }

        #region Dispose処理
        /// <summary>
        /// Holds no resources; the flag only makes repeated calls return early.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (this._disposed)
                return;

            this._disposed = true;
        }

        /// <summary>
        /// The finalizer path only sets the disposed flag.
        /// </summary>
        ~AxisSelectViewModel()
        {
            Dispose(false);
        }

        public void Dispose()
        {
			Dispose(true);
            // After an explicit Dispose, the finalizer is skipped.
            GC.SuppressFinalize(this);
        }
        #endregion
    }
}
