/*
 * View model for a parameter and nibble change dialog, with bindable strings for the current and
 * changed IDs and names, two check flags, and OK and Cancel commands. The constructor resolves
 * IResourceService from the Unity container and loads the window title from this module's
 * resources. Both commands end the dialog by setting CloseWindow, which raises PropertyChanged for
 * any view bound to it. Only OK also sets the public OKFlg, so OKFlg stays false on Cancel and
 * tells the two outcomes apart.
 */
using System.Windows.Input;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Mvvm;
using Microsoft.Practices.Unity;
using NorroBex.Infrastructure.Interfaces;

namespace NorroBex.Modules.Ripple.Controls
{
    public class ucParamChangeViewModel : BindableBase
    {
        /// <summary>
        /// Base name of the resource set, passed together with a key to GetResourceString.
        /// </summary>
        private readonly string _resxName = "NorroBex.Modules.Ripple.Properties.Resources";

        #region フィールド
        private readonly IUnityContainer _container;
        private readonly IResourceService _resourceService;
        private string _WindowTitle = string.Empty;
        private string _ParamId = string.Empty;
        private string _ParamName = string.Empty;
        private string _NibbleId = string.Empty;
        private string _NibbleName = string.Empty;
        private string _NibbleIdChange = string.Empty;
        private string _NibbleNameChange = string.Empty;
        /// <summary>
        /// Initial state has the Ok flag true and the Ng flag false.
        /// </summary>
        private bool _IscheckedChangeOk = true;
        /// <summary>
        /// A public field rather than a property, so changing it raises no PropertyChanged; only
        /// OnOK sets it and nothing here resets it, so a reused instance keeps an earlier true.
        /// </summary>
        public bool OKFlg = false;
        /// <summary>
        /// SetProperty raises PropertyChanged only when the value differs, so setting true a second
        /// time sends no notification.
        /// </summary>
        private bool _CloseWindow = false;
        private bool _IscheckedChangeNg = false;

        #endregion

        #region プロパティ
        /// <summary>
        /// ウィンドウクローズ
        /// </summary>
        public bool CloseWindow
        {
            get { return _CloseWindow; }
            set { SetProperty(ref _CloseWindow, value); }
        }

        public string WindowTitle
        {
            get { return _WindowTitle; }
            set { SetProperty(ref _WindowTitle, value); }
        }

        public string ParamId
        {
            get { return _ParamId; }
            set { SetProperty(ref _ParamId, value); }
        }

        public string ParamName
        {
            get { return _ParamName; }
            set { SetProperty(ref _ParamName, value); }
        }

        public string NibbleId
        {
            get { return _NibbleId; }
            set { SetProperty(ref _NibbleId, value); }
        }

        public string NibbleName
        {
            get { return _NibbleName; }
            set { SetProperty(ref _NibbleName, value); }
        }

        public string NibbleIdChange
        {
            get { return _NibbleIdChange; }
            set { SetProperty(ref _NibbleIdChange, value); }
        }

        public string NibbleNameChange
        {
            get { return _NibbleNameChange; }
            set { SetProperty(ref _NibbleNameChange, value); }
        }

        public bool IscheckedChangeOk
        {
            get { return _IscheckedChangeOk; }
            set { SetProperty(ref _IscheckedChangeOk, value); }
        }

        public bool IscheckedChangeNg
        {
            get { return _IscheckedChangeNg; }
            set { SetProperty(ref _IscheckedChangeNg, value); }
        }

        /// <summary>OKコマンド</summary>
        public ICommand CommandOK
        {
            get
            {
                // Created on the first get and cached, so every binding receives the same command
                // instance.
                if (_CommandOK == null)
                {
                    _CommandOK = new DelegateCommand(OnOK);
                }

                return _CommandOK;
            }
        }
        DelegateCommand _CommandOK;

        /// <summary>Cancelコマンド</summary>
        public ICommand CommandCancel
        {
            get
            {
                if (_CommandCancel == null)
                {
                    _CommandCancel = new DelegateCommand(OnCancel);
                }

                return _CommandCancel;
            }
        }
        DelegateCommand _CommandCancel;


        #endregion

        #region コンストラクタ
        public ucParamChangeViewModel(IUnityContainer container)
        {
            _container = container;

            // Resolved once here; construction fails if the container cannot resolve
            // IResourceService.
            _resourceService = this._container.Resolve<IResourceService>();

            WindowTitle = _resourceService.GetResourceString(_resxName, "RIPPLE_TITLE");

        }
        #endregion

        #region メソッド
        /// <summary>
        /// OKボタン
        /// </summary>
        private void OnOK()
        {
            OKFlg = true;
            // OKFlg is set before CloseWindow so it is already true when the close notification
            // goes out.
            CloseWindow = true;
        }

        /// <summary>
        /// Cancelボタン
        /// </summary>
        private void OnCancel()
        {
            // Leaves OKFlg false, which distinguishes a cancel from OK.
            CloseWindow = true;
        }
        #endregion
    }
}
