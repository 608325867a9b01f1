/*
 * View model for a popup message that shows a text, a file-name string and the system Information
 * icon, with an OK command. The constructor stores the container, resolves the resource and
 * message box services from it, then sets the two bound strings. OK closes the popup only through
 * CommandPopupClose, which the host must assign. If it is left null, pressing OK does nothing.
 */
using NorroBex.Infrastructure.Interfaces;
using NorroBex.Modules.AnomalyDetection.Interface;
using System.Drawing;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Mvvm;
using Microsoft.Practices.Unity;
using System.Windows;
using System.Windows.Input;
using System.Windows.Interop;
using System.Windows.Media.Imaging;

namespace NorroBex.Modules.AnomalyDetection.Controls
{
    public class ucTraceFileMsgViewModel : BindableBase, IPopupContents
    {
        private readonly IUnityContainer _container;
        private readonly IResourceService _resourceService;
        private readonly IMessageBoxService _msgboxService;

        public ucTraceFileMsgViewModel(IUnityContainer container, string msg, string filenames)
        {
            _container = container;
            _resourceService = _container.Resolve<IResourceService>();
            _msgboxService = _container.Resolve<IMessageBoxService>();

            traceFileMsg = msg;
            traceFileName = filenames;
        }

        private string _traceFileMsg = string.Empty;
        public string traceFileMsg
        {
            get
            {
                return _traceFileMsg;
            }
            set
            {
                SetProperty(ref _traceFileMsg, value);
            }
        }

        private string _traceFileName = string.Empty;
        public string traceFileName
        {
            get
            {
                return _traceFileName;
            }
            set
            {
                SetProperty(ref _traceFileName, value);
            }
        }

        private BitmapSource _ImageSource;
        public BitmapSource ImageSource
        {
            get
            {
                if (_ImageSource == null)
                {
                    // The icon bitmap is built on the first read and reused for every later read.
                    _ImageSource = Imaging.CreateBitmapSourceFromHIcon(SystemIcons.Information.Handle, Int32Rect.Empty, BitmapSizeOptions.FromEmptyOptions());
                }

                return _ImageSource;
            }
        }

        private DelegateCommand _CommandBtnOK;
        public ICommand CommandBtnOK
        {
            get
            {
                if (_CommandBtnOK == null)
                {
                    _CommandBtnOK = new DelegateCommand(OnBtnOk);
                }

                return _CommandBtnOK;
            }
        }

        /// <summary>
        /// Runs CommandPopupClose with a null parameter, and OK does nothing else.
        /// </summary>
        private void OnBtnOk()
        {
            if (CommandPopupClose != null)
            {
                CommandPopupClose.Execute(null);
            }
        }



        /// <summary>
        /// Assigned from outside to close the hosting popup, and read only when OK is pressed.
        /// </summary>
        public ICommand CommandPopupClose { get; set; }

        /// <summary>
        /// Assigned from outside, and nothing in this class reads it.
        /// </summary>
        public Window ParentPopWindow
        {
            get; set;
        }
    }
}
