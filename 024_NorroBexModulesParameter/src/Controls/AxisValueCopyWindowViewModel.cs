/*
 * Backs a dialog that copies axis values to other components. The caller passes the candidate
 * target rows, and the view model exposes them for binding along with two option combo boxes and
 * copy/cancel commands. ChangeCheckBox and the IsHeaderChecked setter keep the row checkboxes and
 * the header checkbox in step, and also decide whether the copy button is enabled. Copying gathers
 * the checked rows' component IDs into ListTargetCompId, while cancelling sets ClickCancel
 * instead. Both paths finish by setting CloseWindow, and the results stay on the view model for
 * whoever holds it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Mvvm;
using Microsoft.Practices.Prism.PubSubEvents;
using Microsoft.Practices.Unity;
using System.Windows.Input;
using NorroBex.Infrastructure.Interfaces;
using System.Collections.ObjectModel;
using NorroBex.Modules.Parameter.DataItem;
using NorroBex.Modules.Parameter.Interface;

namespace NorroBex.Modules.Parameter.Controls
{
    public class AxisValueCopyWindowViewModel : BindableBase, IDisposable
    {
        /// <summary>
        /// Number of entries built for the data-size combo. Each index 0..2 is also cast to
        /// DataSizeErrOptType, so an index that matches none of the enum members checked in the
        /// constructor yields an entry with no Name.
        /// </summary>
        private const int DATA_SIZE_ERR_OPTION_COUNT = 3;
        /// <summary>
        /// Number of entries built for the out-of-range combo. Indexes 0..3 are cast to
        /// OutOfRengeErrOptType in the same way, and an index matching no checked member leaves
        /// that entry without a Name.
        /// </summary>
        private const int OUT_OF_RENGE_ERR_OPTION_COUNT = 4;

        /// <summary>
        /// Resource base name passed with each key to GetResourceString when the option labels are
        /// looked up.
        /// </summary>
        private readonly string _resxName = "NorroBex.Modules.Parameter.Properties.Resources";

        private readonly IUnityContainer _container;
        private readonly IResourceService _resourceService;
        private readonly IEventAggregator _eventAggregator;
        private readonly IFunctionService _funcCallService;
        private readonly IComponentService _componentService;
        private readonly IFunctionCompatible _functionCompatible;
        private readonly IProgressWindowService _pwService;
        private readonly IMessageBoxService _messageService;
        private readonly IFunctionServo _functionServo;

        private readonly IObservableParameterModel _observableParameterModel;
        private DelegateCommand _BtnAxisCopyCommand;
        private DelegateCommand _BtnCancelCommand;
        /// <summary>
        /// Both commands are created on first read and then reused, so every reader gets the same
        /// instance.
        /// </summary>
        public ICommand BtnAxisCopyCommand => _BtnAxisCopyCommand ?? (_BtnAxisCopyCommand = new DelegateCommand(ClickAxisCopyBtn));
        public ICommand BtnCancelCommand => _BtnCancelCommand ?? (_BtnCancelCommand = new DelegateCommand(ClickCancelBtn));
        public ucAxisValueCopyWindow ParentWindow { get; set; }

        public string WindowTitle
        {
            get => _windowTitle;
            set => SetProperty(ref _windowTitle, value);
        }
        public string BaseServoTitle
        {
            get => _BaseServoTitle;
            set => SetProperty(ref _BaseServoTitle, value);
        }
        public string TargetServoTitle
        {
            get => _TargetServoTitle;
            set => SetProperty(ref _TargetServoTitle, value);
        }
        public uint BaseComponentID
        {
            get => _baseComponentID;
            set => SetProperty(ref _baseComponentID, value);
        }
        public string SrvoInfoName
        {
            get => _srvoInfoName;
            set => SetProperty(ref _srvoInfoName, value);
        }

        public string AxisInfoName
        {
            get => _axisInfoName;
            set => SetProperty(ref _axisInfoName, value);
        }

        /// <summary>
        /// Rows offered as copy targets. The constructor rebuilds this from the caller's list but
        /// holds the same item objects, so checking a row here also changes the caller's item.
        /// </summary>
        private ObservableCollection<ItemAxisCopyToInfo> _ItemsAxisCopyTo = new ObservableCollection<ItemAxisCopyToInfo>();
        public ObservableCollection<ItemAxisCopyToInfo> ItemsAxisCopyTo
        {
            get => _ItemsAxisCopyTo;
            set => SetProperty(ref _ItemsAxisCopyTo, value);
        }

        public int DataSizeSkipMode
        {
            get => _dataSizeSkipMode;
            set => SetProperty(ref _dataSizeSkipMode, value);
        }
        public int OutofRangeSkipMode
        {
            get => _outofRangeSkipMode;
            set => SetProperty(ref _outofRangeSkipMode, value);
        }

        /// <summary>
        /// False until at least one row is checked; only ChangeCheckBox updates it.
        /// </summary>
        public bool IsCopyBtn
        {
            get => _isCopyBtn;
            set => SetProperty(ref _isCopyBtn, value);
        }

        private List<ItemAxisCopyOptComboInfo> _dataSizeItem = new List<ItemAxisCopyOptComboInfo>();
        public List<ItemAxisCopyOptComboInfo> DataSizeItem
        {
            get => _dataSizeItem;
            set => SetProperty(ref _dataSizeItem, value);
        }

        /// <summary>
        /// Holds int.MaxValue until the constructor selects PriorConf, and that value matches no
        /// combo Id.
        /// </summary>
        private int _selectDataSizeVal = int.MaxValue;
        public int SelectDataSizeVal
        {
            get => _selectDataSizeVal;
            set => SetProperty(ref _selectDataSizeVal, value);
        }


        private List<ItemAxisCopyOptComboInfo> _outOfRangeItem = new List<ItemAxisCopyOptComboInfo>();
        public List<ItemAxisCopyOptComboInfo> OutOfRangeItem
        {
            get => _outOfRangeItem;
            set => SetProperty(ref _outOfRangeItem, value);
        }

        private int _selectOutOfRangeVal = int.MaxValue;
        public int SelectOutOfRangeVal
        {
            get => _selectOutOfRangeVal;
            set => SetProperty(ref _selectOutOfRangeVal, value);
        }

        public bool CloseWindow
        {
            get => _closeWindow;
            set => SetProperty(ref _closeWindow, value);
        }
        private bool _closeWindow;

        /// <summary>
        /// Only ClickCancelBtn sets this to true, and unlike the other properties it raises no
        /// change notification.
        /// </summary>
        public bool ClickCancel
        {
            get => _clikCancelflg;
            set
            {
                _clikCancelflg = value;
            }
        }
        private bool _clikCancelflg;
        public string DifferenceFileName
        {
            get => _differenceFileName;
            set => SetProperty(ref _differenceFileName, value);
        }
        /// <summary>
        /// Null until the copy command runs, after which it holds the checked rows' component IDs
        /// in list order. Cancelling leaves it untouched.
        /// </summary>
        public List<uint> ListTargetCompId { get; set; }

        private bool? _IsHeaderChecked = false;

        /// <summary>
        /// Tri-state header checkbox: true checks every row, false clears every row, and null (a
        /// mix of checked and unchecked) leaves the rows alone.
        /// </summary>
        public bool? IsHeaderChecked
        {
            get => _IsHeaderChecked;

            set
            {

                // The value is stored first, so the checks below read the new value from the
                // field.
                SetProperty(ref _IsHeaderChecked, value);
                if (this.ItemsAxisCopyTo == null)
                {

                    return;
                }
                if (this._IsHeaderChecked == true)
                {
                    // Only rows still unchecked are touched, so rows that already match are not
                    // reassigned.
                    var varCheckItemsNouse = this.ItemsAxisCopyTo.Where(x => !x.SelectCheckBoxFlg);
                    foreach (var column in varCheckItemsNouse)
                    {
                        column.SelectCheckBoxFlg = true;
                    }
                }
                else if (this._IsHeaderChecked == false)
                {
                    var varCheckItemsuseing = this.ItemsAxisCopyTo.Where(x => x.SelectCheckBoxFlg);
                    foreach (var column in varCheckItemsuseing)
                    {
                        column.SelectCheckBoxFlg = false;
                    }

                }
            }
        }
        private bool _disposed = false;
        /// <summary>
        /// Resolves the services from the container, wraps the input rows and fills both option
        /// combos. inputIDList must not be null, because the ObservableCollection constructor
        /// throws on a null collection.
        /// </summary>
        public AxisValueCopyWindowViewModel(IUnityContainer container, List<ItemAxisCopyToInfo> inputIDList, IObservableParameterModel observableParameterModel)
        {
            // save off references
            _container = container;

            // 各種サービスを取得
            _eventAggregator = container.Resolve<IEventAggregator>();
            _resourceService = container.Resolve<IResourceService>();
            _funcCallService = container.Resolve<IFunctionService>();
            _componentService = container.Resolve<IComponentService>();
            _functionCompatible = container.Resolve<IFunctionCompatible>();
            _pwService = container.Resolve<IProgressWindowService>();
            _messageService = container.Resolve<IMessageBoxService>();
            _functionServo = container.Resolve<IFunctionServo>();

            _observableParameterModel = observableParameterModel;



            var initComponentInfoList = new ObservableCollection<ItemAxisCopyToInfo>(inputIDList);
            foreach (var column in initComponentInfoList)
            {
                // Every row gets the same handler, so a change on any row reruns ChangeCheckBox
                // over the whole list.
                column.ChangeCheckBoxCommand = new DelegateCommand(ChangeCheckBox);
            }
            this.ItemsAxisCopyTo = initComponentInfoList;

            // Index i serves both as the enum value used to choose the label and as the entry Id.
            // For example, entry Id 0 gets the label of the DataSizeErrOptType member whose value
            // is 0.
            for (int i = 0; i < DATA_SIZE_ERR_OPTION_COUNT; i++)
            {
                var item = new ItemAxisCopyOptComboInfo();
                var selectVal = (DataSizeErrOptType)Enum.ToObject(typeof(DataSizeErrOptType), i);
                if (selectVal == DataSizeErrOptType.PriorConf)
                {
                    item.Name = this._resourceService.GetResourceString(this._resxName, "COPYWINDOW_OPTION_SIZE_PRIOR_CONF");
                }
                if (selectVal == DataSizeErrOptType.PostConf)
                {
                    item.Name = this._resourceService.GetResourceString(this._resxName, "COPYWINDOW_OPTION_SIZE_POST_CONF");
                }
                if (selectVal == DataSizeErrOptType.NotConf)
                {
                    item.Name = this._resourceService.GetResourceString(this._resxName, "COPYWINDOW_OPTION_SIZE_NOT_CONF");
                }
                item.Id = i;
                this.DataSizeItem.Add(item);
            }
            // Starts on PriorConf. The enum's integer value equals the Id its combo entry received
            // above, so this selects that entry.
            this.SelectDataSizeVal = (int)DataSizeErrOptType.PriorConf;

            for (int i = 0; i < OUT_OF_RENGE_ERR_OPTION_COUNT; i++)
            {
                var item = new ItemAxisCopyOptComboInfo();
                var selectVal = (OutOfRengeErrOptType)Enum.ToObject(typeof(OutOfRengeErrOptType), i);
                if (selectVal == OutOfRengeErrOptType.PriorConf)
                {
                    item.Name = this._resourceService.GetResourceString(this._resxName, "COPYWINDOW_OPTION_RANGE_PRIOR_CONF");
                }
                if (selectVal == OutOfRengeErrOptType.Overwrite)
                {
                    item.Name = this._resourceService.GetResourceString(this._resxName, "COPYWINDOW_OPTION_RANGE_OVERWRITE");
                }
                if (selectVal == OutOfRengeErrOptType.Skip)
                {
                    item.Name = this._resourceService.GetResourceString(this._resxName, "COPYWINDOW_OPTION_RANGE_SKIP");
                }
                if (selectVal == OutOfRengeErrOptType.Whenever)
                {
                    item.Name = this._resourceService.GetResourceString(this._resxName, "COPYWINDOW_OPTION_RANGE_WHENEVER");
                }
                item.Id = i;
                this.OutOfRangeItem.Add(item);
            }
            // Selects the entry whose Id is 2, which is the third entry built by the loop above,
            // namely whichever OutOfRengeErrOptType member has the value 2.
            this.SelectOutOfRangeVal = 2;

        }
        /// <summary>
        /// Collects the component IDs of the checked rows and then sets CloseWindow. For example,
        /// rows with IDs 5 (checked), 7 and 9 (checked) give [5, 9]. A fresh list is made on each
        /// click, so an earlier click leaves nothing behind.
        /// </summary>
        private void ClickAxisCopyBtn()
        {
            List<ItemAxisCopyToInfo> listToInfo = ItemsAxisCopyTo.Where(x => x.SelectCheckBoxFlg).ToList();
            ListTargetCompId = new List<uint>();
            foreach (var axisCopyTo in listToInfo)
            {
                ListTargetCompId.Add(axisCopyTo.CompornentId);
            }
            CloseWindow = true;
        }
        private int AxisValueCopy(DataSizeErrOptType dataSizeSkipMode,
                                                  OutOfRengeErrOptType outofRangeSkipMode,
                                                  List<ItemParameterEditValue> listOriginalEditVal,
                                                  List<uint> listTargetCompId,
                                                  ref List<ItemAxisCopyCheckInfo> retListCheck)
        {
            return 0;
        }
        /// <summary>
        /// ClickCancel is set before CloseWindow, so anything reacting to the CloseWindow
        /// notification already sees the cancel flag.
        /// </summary>
        private void ClickCancelBtn()
        {
            ClickCancel = true;
            CloseWindow = true;
        }
        /// <summary>
        /// Recomputes copy-button enablement and header state from all rows. None checked disables
        /// copy and sets the header to false, all checked sets it to true, and a mix sets it to
        /// null. Assigning true or false here runs the header setter's loops, but every row already
        /// matches, so they change nothing; null leaves the rows as they are.
        /// </summary>
        private void ChangeCheckBox()
        {
            bool useCheg = false;
            // Scans every row even after a checked one is found, since all that matters is whether
            // at least one row is checked.
            foreach (var item2 in this.ItemsAxisCopyTo)
            {
                if (item2.SelectCheckBoxFlg)
                {
                    useCheg = true;
                }
            }
            if (useCheg)
            {
                this.IsCopyBtn = true;
                // At least one row is checked, so a single unchecked row means a mixed state and
                // the header shows as indeterminate.
                if (this.ItemsAxisCopyTo.FirstOrDefault(x => !x.SelectCheckBoxFlg) != null)
                {
                    IsHeaderChecked = null;
                }
                else
                {
                    IsHeaderChecked = true;
                }
            }
            else
            {
                this.IsCopyBtn = false;
                IsHeaderChecked = false;
            }


        }
        /// <summary>
        /// The _disposed flag turns repeated calls into no-ops. The disposing argument is not
        /// otherwise used, so both the Dispose and finalizer paths only mark the object as
        /// disposed.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            // すでに廃棄済みかどうか判定
            if (_disposed) { return; }
            _disposed = true;
        }

        // ファイナライザ
        ~AxisValueCopyWindowViewModel()
        {
            // マネージリソースの開放を行わないことをDisposeメソッドに通知する
            Dispose(false);
        }
        public void Dispose()
        {
            // マネージリソースとアンマネージリソース両方を開放する
            Dispose(true);
            // Stops the finalizer from running Dispose(false) later for an object that has already
            // been disposed.
            GC.SuppressFinalize(this);
        }

        private string _windowTitle;
        private string _BaseServoTitle;
        private string _TargetServoTitle;
        private uint _baseComponentID;
        private string _srvoInfoName;

        private string _axisInfoName;
        private int _dataSizeSkipMode;
        private int _outofRangeSkipMode;

        private bool _isCopyBtn;

        private string _differenceFileName;
    }
}
