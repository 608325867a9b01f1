/*
 * Backs a dialog that chooses one QR code from a device list and saves it as a .bmp file under a
 * generated or custom name. Initialize builds the file-name-type and output-type lists, sets the
 * save folder to the user's Personal folder, derives the file name and then raises RefreshQRCode.
 * The view draws and saves the image through RefreshQRCode and SaveQRCode. SaveClick checks the
 * name, asks before overwriting, calls the save handler and sets CloseWindow, which Cancel also
 * sets. The file name depends on the selected file-name type, the selected output entry and the
 * files already in SaveDirName, so it is recomputed on every type change and refresh.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows;
using System.Windows.Input;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Mvvm;
using Microsoft.Practices.Prism.PubSubEvents;
using Microsoft.Practices.Unity;
using NorroBex.Infrastructure;
using NorroBex.Infrastructure.Interfaces;
using NorroBex.Modules.ProductInfo.DataItem;
using NorroBex.Modules.ProductInfo.Interface;


namespace NorroBex.Modules.ProductInfo.ViewModels
{
    public class ProductInfoQRCodeViewModel
            : BindableBase,
              IProductInfoQRCodeViewModel,
              IDisposable
    {
        /// <summary>
        /// Save handlers return object, and SaveClick casts that value to bool, so any handler must
        /// return a boxed bool.
        /// </summary>
        public delegate object   SaveQRCodeEventHandler <TEventArgs>( object sender, TEventArgs e );

        /// <summary>
        /// QRコードを生成する
        /// </summary>
        public event EventHandler<EventArgs> RefreshQRCode;

        /// <summary>
        /// QRコードを保存する
        /// </summary>
        public event SaveQRCodeEventHandler<EventArgs> SaveQRCode;

        public Action       ViewClose { get; set; }

        /// <summary>
        /// Base name for every GetResourceString lookup here, so all labels and messages come from
        /// this module's resources.
        /// </summary>
        private readonly string     _resxName = ("NorroBex.Modules.ProductInfo.Properties.Resources");
        private const   double  _BtnMinWidth = 80.0;
        /// <summary>
        /// getSaveFileName appends this extension, so every generated name ends in ".bmp".
        /// </summary>
        private const   string  SAVE_EXTENSION   = (".bmp");
        /// <summary>
        /// Format for the suffix that keeps names unique, e.g. loop count 2 gives "(2)".
        /// </summary>
        private const   string  SAVE_ADD_EXTENSION = ("({0})");

        private readonly IEventAggregator   _eventAggregator;
        private readonly IResourceService   _resourceService;
        private readonly IMessageBoxService _msgboxService;
        private IObservableProductInfoModel _observableParameterModel;

        /// <summary>
        /// The selected entry's TypeName or SerialNo becomes the base of the file name.
        /// </summary>
        private ItemQRCodeSelectList        _selectOutputType = null;
        private List<ItemQRCodeSelectList>  _outputTypeList   = null;
        private List<String>                _fileNameTypeList = null;
        private String                      _selectFileNameType = null;
        private int                         _selectIndexFileNameType = 0;
        private String                      _saveDirName = null;
        /// <summary>
        /// Becomes Visible only for the custom file-name type, so the name can be edited only in
        /// that mode.
        /// </summary>
        private Visibility                  _fileNameVisible  = Visibility.Collapsed;
        private String                      _selectFileName = null;
        /// <summary>
        /// Save and Cancel both set this to true, and the change goes out through SetProperty so a
        /// binding can react.
        /// </summary>
        private bool                        _closeWindow    = false;

        private ICommand                    _selectionChangedCommand = null;
        private ICommand                    _refreshQRCodeCommand = null;
        private DelegateCommand             _saveClickCommand   = null;
        private DelegateCommand             _cancelClickCommand = null;
        private DelegateCommand             _saveDirClickCommand = null;

        private bool                        _disposed; 

        /// <summary>
        /// The selection-changed and refresh commands are created here, while the save, cancel and
        /// folder commands are created lazily by their getters.
        /// </summary>
        public ProductInfoQRCodeViewModel (IUnityContainer container)
        {
            _resourceService = container.Resolve<IResourceService>();
            _msgboxService   = container.Resolve<IMessageBoxService>();

            FileNameTypeSelectionChanged = new DelegateCommand(FileNameTypeChanged);
            RefreshQRCodeCommand         = new DelegateCommand(RefreshClick);
        }

        /// <summary> 
        /// Viewの初期化
        /// </summary> 
        /// <param name="qrCodeList">QRCodeリスト</param>
        public void Initialize( List<ItemProductInfoQRCodeValue>   qrCodeList )
        {
            CreateFileNameTypeList();
            CreateOutputTypeList(qrCodeList);
            InitSaveDirName();
            FileNameTypeChanged();

            RefreshQRCode?.Invoke (this, EventArgs.Empty);
        }

        public ItemQRCodeSelectList     SelectOutputType
        {
            get
            {
                return (this._selectOutputType);
            }

            set
            {
                // BindableBase.SetProperty raises PropertyChanged only when the new value differs
                // from the stored one.
                SetProperty<ItemQRCodeSelectList>(ref this._selectOutputType, value); 
            }
        }

        public List<ItemQRCodeSelectList>   OutputTypeList
        {
            get
            {
                return (this._outputTypeList);
            }

            set
            {
                SetProperty<List<ItemQRCodeSelectList>>(ref this._outputTypeList, value);
            }
        }

        public List<String>         FileNameTypeList
        {
            get
            {
                return (this._fileNameTypeList);
            }

            set
            {
                SetProperty<List<String>>(ref this._fileNameTypeList, value);
            }
        }

        public String           SelectFileNameType
        {
            get
            {
                return (this._selectFileNameType);
            }

            set
            {
                SetProperty<String>(ref this._selectFileNameType, value);
            }
        }

        public int              SelectIndexFileNameType
        {
            get
            {
                return (this._selectIndexFileNameType);
            }

            set
            {
                SetProperty<int>(ref this._selectIndexFileNameType, value);
            }
        }

        public String         SaveDirName
        {
            get
            {
                return (this._saveDirName);
            }

            set
            {
                SetProperty<String>(ref this._saveDirName, value);
            }
        }
        public Visibility       FileNameVisible
        {
            get
            {
                return (this._fileNameVisible);
            }

            set
            {
                SetProperty<Visibility>(ref this._fileNameVisible, value);
            }
        }

        public String           SelectFileName
        {
            get
            {
                return (this._selectFileName);
            }

            set
            {
                SetProperty<String>(ref this._selectFileName, value);
            }
        }

        public bool             CloseWindow
        {
            get
            {
                return (this._closeWindow);
            }

            set
            {
                SetProperty<bool>(ref this._closeWindow, value);
            }
        }

        /// <summary>
        /// These two properties have no SetProperty call, so the setters raise the notification
        /// themselves.
        /// </summary>
        public ICommand     FileNameTypeSelectionChanged
        {
            get
            {
                return (this._selectionChangedCommand);
            }

            set
            {
                this._selectionChangedCommand = value;
                OnPropertyChanged(() => FileNameTypeSelectionChanged);
            }
        }

        public ICommand     RefreshQRCodeCommand
        {
            get
            {
                return (this._refreshQRCodeCommand);
            }

            set
            {
                this._refreshQRCodeCommand = value;
                OnPropertyChanged(() => RefreshQRCodeCommand);
            }
        }

        public ICommand     SaveClickCommand
        {
            get
            {
                // Created on first access and then reused, so bindings always get the same command
                // instance.
                if ( this._saveClickCommand == null )
                {
                    this._saveClickCommand = new DelegateCommand(this.SaveClick);
                }

                return (this._saveClickCommand);
            }
        }


        public ICommand     CancelClickCommand
        {
            get
            {
                if ( this._cancelClickCommand == null )
                {
                    this._cancelClickCommand = new DelegateCommand(this.CancelClick);
                }

                return (this._cancelClickCommand);
            }
        }

        public ICommand     SaveDirClickCommand
        {
            get
            {
                if ( this._saveDirClickCommand == null )
                {
                    this._saveDirClickCommand = new DelegateCommand(this.SaveDirClick);
                }

                return (this._saveDirClickCommand);
            }
        }

        /// <summary>
        /// Matches the selected label against the three localized labels. Default uses the entry's
        /// TypeName, serial-number mode uses its SerialNo, and custom mode starts from TypeName but
        /// shows the name box. CreateOutputTypeList must already have set SelectOutputType. If no
        /// label matches, saveName stays empty and the result is ".bmp" or a suffixed form.
        /// </summary>
        public void FileNameTypeChanged()
        {
            if (SelectFileNameType != null)
            {                
                String  DefaultFileNameType = _resourceService.GetResourceString(_resxName, "QRCODE_VIEW_FILENAMETYPE_DEF");
                String  SerialNoFileNameType = _resourceService.GetResourceString(_resxName, "QRCODE_VIEW_FILENAMETYPE_SERIALNO");
                String  CustomFileNameType = _resourceService.GetResourceString(_resxName, "QRCODE_VIEW_FILENAMETYPE_CUSTOM");

                String  saveName = String.Empty;
                if (SelectFileNameType.Equals(DefaultFileNameType))
                {
                    saveName = SelectOutputType.TypeName;
                    FileNameVisible = Visibility.Collapsed;
                }
                else if (SelectFileNameType.Equals(SerialNoFileNameType))
                {
                    saveName = SelectOutputType.SerialNo;
                    FileNameVisible = Visibility.Collapsed;

                }
                else if (SelectFileNameType.Equals(CustomFileNameType))
                {
                    saveName = SelectOutputType.TypeName;
                    FileNameVisible = Visibility.Visible;
                }

                // Adds the extension and, when needed, a "(n)" suffix so the name does not match
                // an existing file.
                SelectFileName = getSaveFileName(saveName);
            }
        }

        private void InitSaveDirName()
        {
            // Personal resolves to the current user's documents folder.
            SaveDirName = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
        }

        /// <summary>
        /// Keeps only the four known device kinds. Each entry stores qrIndex, its position in
        /// qrCodeList, even when earlier items were skipped. anoNumber counts only motor entries:
        /// two motors are numbered 1 and 2 in the formatted label, together with DispName.
        /// </summary>
        private void CreateOutputTypeList(List<ItemProductInfoQRCodeValue> qrCodeList)
        {
            List<ItemQRCodeSelectList> outputTypeList = new List<ItemQRCodeSelectList>();

            long        anoNumber = 1;
            for (int    qrIndex = 0; qrIndex < qrCodeList.Count; qrIndex ++)
            {
                var list = qrCodeList[qrIndex];

                // Kind holds one of the DEVICE_ constants of ItemProductInfoQRCodeValue.
                switch (list.Kind)
                {
                    case ItemProductInfoQRCodeValue.DEVICE_SEVOPACK:
                        {
                            String outputType = _resourceService.GetResourceString(_resxName, "QRCODE_VIEW_OUTPUTTYPE_SERVO");

                            outputTypeList.Add(new ItemQRCodeSelectList(qrIndex, outputType, list.DispName, list.SerialNo, list.QRCodeString));
                            break;
                        }
                    case ItemProductInfoQRCodeValue.DEVICE_CONVERTER:
                        {
                            String outputType = _resourceService.GetResourceString(_resxName, "BASE_TEXT_CONVERTER");

                            outputTypeList.Add(new ItemQRCodeSelectList(qrIndex, outputType, list.DispName, list.SerialNo, list.QRCodeString));
                            break;
                        }
                    case ItemProductInfoQRCodeValue.DEVICE_SERVOMOTOR:
                        {
                            String outputType = _resourceService.GetResourceString(_resxName, "BASE_TEXT_SERVOMOTER");

                            outputTypeList.Add(new ItemQRCodeSelectList(qrIndex, outputType, list.DispName, list.SerialNo, list.QRCodeString));
                            break;
                        }
                    // Only this case uses anoNumber and increments it, so servo, converter and
                    // servomotor entries do not affect motor numbering.
                    case ItemProductInfoQRCodeValue.DEVICE_MOTER:
                        {
                            String outputType = String.Format(_resourceService.GetResourceString(_resxName, "QRCODE_VIEW_OUTPUTTYPE_MOTER"), anoNumber, list.DispName);

                            outputTypeList.Add(new ItemQRCodeSelectList(qrIndex, outputType, list.DispName, list.SerialNo, list.QRCodeString));
                            anoNumber ++;   
                            break;
                        }
                    // Unknown kinds add nothing and move on to the next item.
                    default:
                    {
                            continue;
                    }
                }
            }

            OutputTypeList  = outputTypeList;
            // The first entry becomes the selection. With an empty list the selection is left as
            // it was, which is null on the first call.
            if (outputTypeList.Count != 0)
            {
                SelectOutputType = outputTypeList[0];
            }
        }
        
        /// <summary>
        /// The order here sets the combo order, and index 0 (default) becomes the initial
        /// selection. FileNameTypeChanged compares against these same resource strings.
        /// </summary>
        private void CreateFileNameTypeList()
        {
            List<String>    fileNameList = new List<String>();

            fileNameList.Add(_resourceService.GetResourceString(_resxName, "QRCODE_VIEW_FILENAMETYPE_DEF"));
            fileNameList.Add(_resourceService.GetResourceString(_resxName, "QRCODE_VIEW_FILENAMETYPE_SERIALNO"));
            fileNameList.Add(_resourceService.GetResourceString(_resxName, "QRCODE_VIEW_FILENAMETYPE_CUSTOM"));

            FileNameTypeList = fileNameList;
            SelectFileNameType = fileNameList[0];
        }


        /// <summary> 
        /// QRコードを再度生成する
        /// </summary> 
        private void    RefreshClick()
        {
            // Recomputes the file name first, since a file of that name may have appeared, and
            // then asks the view to regenerate the image.
            FileNameTypeChanged();
            RefreshQRCode?.Invoke (this, EventArgs.Empty);
        }

        /// <summary> 
        /// QRコードを保存し、
        /// ウィンドウを閉じる 
        /// </summary> 
        private void    SaveClick()
        {
            // result stays false when the name has invalid characters or no save handler is
            // attached, and both cases lead to the error message.
            bool    result = false;

            // Only names with no invalid file-name characters reach the overwrite check and the
            // save.
            if (SelectFileName.IndexOfAny(Path.GetInvalidFileNameChars()) < 0)
            {
                // A generated name avoids existing files, but a custom name, or a file created
                // after the name was computed, can still match one.
                if (File.Exists(SaveDirName + "\\" + SelectFileName))
                {
                    String  dispMessage = String.Format(_resourceService.GetResourceString("NorroBex.Modules.ProductInfo.Properties.Resources", "MB_CONF_QRCODE_OVERWRITE"), SelectFileName);

                    System.Windows.Forms.DialogResult xret = _msgboxService.ShowMsg(dispMessage, System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question, System.Windows.Forms.MessageBoxDefaultButton.Button1);
                    // Any answer but Yes returns at once, so the window stays open and no error is
                    // shown.
                    if (!xret.Equals(System.Windows.Forms.DialogResult.Yes))
                    {
                        return;
                    }
                }

                if (SaveQRCode != null)
                {
                    // The cast throws if the handler returns anything other than a bool.
                    result = (bool)SaveQRCode.Invoke(this, EventArgs.Empty);
                }
            }

            // The error is shown, but the window still closes below.
            if (result == false)
            {
                String  xmessageOverwrite = _resourceService.GetResourceString("NorroBex.Modules.ProductInfo.Properties.Resources", "MB_ERR_SAVE_QRCODE");
                _msgboxService.ShowMsg(xmessageOverwrite, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error, System.Windows.Forms.MessageBoxDefaultButton.Button1);
            }

            // Reached after both a successful and a failed save. Only a declined overwrite skips
            // it.
            this.CloseWindow = true;
        }

        private void    CancelClick()
        {
            this.CloseWindow = true;
        }

        /// <summary> 
        /// 同ファイル名が存在した場合は（）をつけて重複しないファイル名を作る
        /// </summary> 
        private String      getSaveFileName(String value)
        {
            // Starts from value + ".bmp". For example, if "A.bmp" and "A(1).bmp" exist, the loop
            // tries "(1)" and then "(2)" and returns "A(2).bmp".
            String  saveFileName = value + SAVE_EXTENSION;

            int     loopCount = 1;
            // The path uses a backslash separator and the current SaveDirName. Changing the folder
            // later in SaveDirClick does not recompute the name.
            String  filePath = SaveDirName + "\\" + saveFileName;

            // Loops until it finds a name with no file at that path, and loopCount goes up by one
            // on each try.
            while (File.Exists(filePath))
            {
                String  saveAddFileName = String.Format(SAVE_ADD_EXTENSION, loopCount++);

                saveFileName = value + saveAddFileName + SAVE_EXTENSION;

                filePath = SaveDirName + "\\" + saveFileName;
            }

            return (saveFileName);
        }

        /// <summary>
        /// Opens a folder browser at the current folder. SaveDirName changes only when the user
        /// confirms with OK.
        /// </summary>
        private void    SaveDirClick()
        {
            System.Windows.Forms.FolderBrowserDialog dialog = new System.Windows.Forms.FolderBrowserDialog();

            dialog.Description = _resourceService.GetResourceString(_resxName, "DIALOG_SELECT_SAVEDIR_TITLE");
            dialog.SelectedPath = SaveDirName;

            //新しいフォルダーのボタンを表示するかどうか
            dialog.ShowNewFolderButton = true;
            if (dialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                SaveDirName = dialog.SelectedPath;;
            }

            //開放
            dialog.Dispose();

        }

        /// <summary>
        /// Write-only. The stored model is not read anywhere in this class.
        /// </summary>
        public IObservableProductInfoModel ObservableParameterM
        {
            set
            {
                this._observableParameterModel = value;
            }
        }

        public void     Close()
        {
        }

        /// <summary>
        /// Standard dispose pattern: the flag makes repeat calls do nothing, and the lists are
        /// cleared only on the explicit Dispose path.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (_disposed)
            {
                return;
            }

            _disposed = true;

            if (disposing)
            {
                if (this._outputTypeList != null)
                {
                    this._outputTypeList.Clear();
                    this._outputTypeList = null;
                }

                if (this._fileNameTypeList != null)
                {
                    this._fileNameTypeList.Clear();
                    this._fileNameTypeList = null;
                }
            }
        }

        /// <summary>
        /// Passes false, so finalization never touches the managed lists.
        /// </summary>
        ~ProductInfoQRCodeViewModel()
        {
            Dispose(false);
        }

        /// <summary>
        /// After an explicit dispose the finalizer has nothing left to do, so it is suppressed.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);

            GC.SuppressFinalize(this);
        }
    }
}
