/*
 * Holds the enabled flags, visibility values and one tab caption that a parameter menu binds to,
 * and raises a change notification whenever a setter runs. Both services are resolved once in the
 * constructor. The interprocess service is read on every get of the servo tab and MPE720 tab
 * visibility, so the run mode is checked live. Setting the compare tab visibility also switches
 * the edit and compare grid visibilities. The servo tab caption is loaded lazily from the resource
 * service on its first read.
 */
using Microsoft.Practices.Prism.Mvvm;
using Microsoft.Practices.Unity;
using NorroBex.Infrastructure.Interfaces;
using System;
using System.Windows;

namespace NorroBex.Modules.Parameter.DataItem
{
    public class ItemMenuEnabled : BindableBase
    {
        /// <summary>
        /// Read on every get of TabServoItemVisibility and TabMPE720Visibility rather than cached,
        /// so those getters follow the current AppExecMode.
        /// </summary>
        private readonly IInterprocessComService _interprocComService;
        private readonly IResourceService _resourceService;

        /// <summary>
        /// Fields without an initializer start false, so servo read, write, flash and init actions
        /// begin disabled until a setter turns them on.
        /// </summary>
        private bool _servoEditRead;
        private bool _servoAllRead;

        /// <summary>
        /// *.dat 저장
        /// </summary>
        private bool _servoEditWrite;
        private bool _servoAllWrite;
        private bool _servoAllWriteAllAxis;


        /// <summary>
        /// Flash ROM 저장
        /// </summary>
        private bool _servoFlashWrite;

        /// <summary>
        /// File import, export, save and compare actions begin enabled.
        /// </summary>
        private bool _textFileImport = true;

        private bool _fileImportUsrs = true;
        private bool _fileImportUsr = true;
        private bool _fileImportCsv = true;

        private bool _fileExportCsv = true;
        private bool _fileExportUsrs = true;

        private bool _projectSave = true;
        private bool _paraSavelist = true;

        //Comapre Item
        private bool _compareBase = true;
        private bool _compareServo = true;
        private bool _delList = true;
        private bool _axisValCopy = true;

        /// <summary>
        /// Starts as Visibility.Visible, the enum's default value, but the getter hides it in Mpe
        /// mode.
        /// </summary>
        private Visibility _tabServoItemVisibility;
        /// <summary>
        /// The initializer bypasses the setter, so the grid fields get their starting values from
        /// their own initializers, which match what the setter would produce for Collapsed.
        /// </summary>
        private Visibility _tabCompareItemVisibility = Visibility.Collapsed;


        /// <summary>
        /// Starts Visible but is returned only in Mpe mode.
        /// </summary>
        private Visibility _tabMPE720Visibility;


        //MPE720 다글자 초기화
        private bool _servoInitBase;

        //MPE720 하글자 초기화
        private bool _servoInit;

        //MPE 720 버전에서 컨트롤러 메모리 <-> 서보 파라미터 값 읽고 쓰기
        private bool _compareCtrlSaveValue = true;

        private bool _ctrlValReadBase;          //컨트롤러 메모리 기본값
        private bool _ctrlValReadSelectAxis;    //컨트롤러 메모리 선택된 축
        private bool _ctrlValReadAllAxis;       //컨트롤러 메모리 전체 축

        private bool _servoValWriteToCtrlValBase;
        private bool _servoValWriteToCtrlValSelectAxis;
        private bool _servoValWriteToCtrlValAllAxis;

        private bool _ctrlValWriteToServoValBase;
        private bool _ctrlValWriteToServoValSelectAxis;
        private bool _ctrlValWriteToServoValAllAxis;

        private Visibility _MPE720ControllerTabVisibility;

        /// <summary>
        /// An empty string means the caption has not been loaded yet; the getter replaces it from
        /// resources.
        /// </summary>
        private string _MPE720ServoTabNm = string.Empty;

        private bool _ParamCopy = true;
        private Visibility _EditGridVisibility;
        private Visibility _CompGridVisibility = Visibility.Collapsed;


        /// <summary>
        /// The container must be able to supply both services, because they are resolved here once
        /// and used later without re-resolving.
        /// </summary>
        public ItemMenuEnabled(IUnityContainer container)
        {
            _interprocComService = container.Resolve<IInterprocessComService>();
            _resourceService = container.Resolve<IResourceService>();
        }

        /// <summary>
        /// Setters in this style raise PropertyChanged on every assignment, even when the value
        /// does not change, unlike the SetProperty members at the end.
        /// </summary>
        public bool ServoEditRead
        {
            get => _servoEditRead;
            set
            {
                _servoEditRead = value;
                OnPropertyChanged(() => ServoEditRead);
            }
        }

        public bool ServoAllRead
        {
            get => _servoAllRead;
            set
            {
                _servoAllRead = value;
                OnPropertyChanged(() => ServoAllRead);
            }
        }


        public bool ServoEditWrite
        {
            get => _servoEditWrite;
            set
            {
                _servoEditWrite = value;
                OnPropertyChanged(() => ServoEditWrite);
            }
        }

        public bool ServoAllWrite
        {
            get => _servoAllWrite;
            set
            {
                _servoAllWrite = value;
                OnPropertyChanged(() => ServoAllWrite);
            }
        }

        public bool ServoAllWriteAllAxis
        {
            get => _servoAllWriteAllAxis;
            set
            {
                _servoAllWriteAllAxis = value;
                OnPropertyChanged(() => ServoAllWriteAllAxis);
            }
        }

        public bool ServoFlashWrite
        {
            get => _servoFlashWrite;
            set
            {
                _servoFlashWrite = value;
                OnPropertyChanged(() => ServoFlashWrite);
            }
        }
        public bool TextFileImport
        {
            get => _textFileImport;
            set
            {
                _textFileImport = value;
                OnPropertyChanged(() => TextFileImport);
            }
        }

        public bool FileImportUsrs
        {
            get => _fileImportUsrs;
            set
            {
                _fileImportUsrs = value;
                OnPropertyChanged(() => FileImportUsrs);
            }
        }

        public bool FileImportUsr
        {
            get => _fileImportUsr;
            set
            {
                _fileImportUsr = value;
                OnPropertyChanged(() => FileImportUsr);
            }
        }

        public bool FileImportCsv
        {
            get => _fileImportCsv;
            set
            {
                _fileImportCsv = value;
                OnPropertyChanged(() => FileImportCsv);
            }
        }

        public bool FileExportCsv
        {
            get => _fileExportCsv;
            set
            {
                _fileExportCsv = value;
                OnPropertyChanged(() => FileExportCsv);
            }
        }

        public bool FileExportUsrs
        {
            get => _fileExportUsrs;
            set
            {
                _fileExportUsrs = value;
                OnPropertyChanged(() => FileExportUsrs);
            }
        }

        public bool ProjectSave
        {
            get => _projectSave;
            set
            {
                _projectSave = value;
                OnPropertyChanged(() => ProjectSave);
            }
        }
        public bool ParaSavelist
        {
            get => _paraSavelist;
            set
            {
                _paraSavelist = value;
                OnPropertyChanged(() => ParaSavelist);
            }
        }

        public bool ServoInitBase
        {
            get => _servoInitBase;
            set
            {
                _servoInitBase = value;
                OnPropertyChanged(() => ServoInitBase);
            }
        }

        public bool ServoInit
        {
            get => _servoInit;
            set
            {
                _servoInit = value;
                OnPropertyChanged(() => ServoInit);
            }
        }

        public bool CompareBase
        {
            get => _compareBase;
            set
            {
                _compareBase = value;
                OnPropertyChanged(() => CompareBase);
            }
        }

        public bool CompareServo
        {
            get => _compareServo;
            set
            {
                _compareServo = value;
                OnPropertyChanged(() => CompareServo);
            }
        }
        public bool DelList
        {
            get => _delList;
            set
            {
                _delList = value;
                OnPropertyChanged(() => DelList);
            }
        }

        public bool AxisValCopy
        {
            get => _axisValCopy;
            set
            {
                _axisValCopy = value;
                OnPropertyChanged(() => AxisValCopy);
            }
        }

        /// <summary>
        /// The stored value is ignored in Mpe mode and Collapsed is returned, but it is kept, so it
        /// is returned again in any other mode. A mode change alone raises no notification; the
        /// view only re-reads this after the setter runs.
        /// </summary>
        public Visibility TabServoItemVisibility
        {
            get
            {
                if (_interprocComService.AppExecMode == AppExecMode.Mpe)
                    return Visibility.Collapsed;
                else
                    return _tabServoItemVisibility;
            }
            set
            {
                _tabServoItemVisibility = value;
                OnPropertyChanged(() => TabServoItemVisibility);
            }
        }

        /// <summary>
        /// This setter also drives the two grids, so only one of them shows at a time.
        /// </summary>
        public Visibility TabCompareItemVisibility
        {
            get => _tabCompareItemVisibility;
            set
            {
                _tabCompareItemVisibility = value;
                OnPropertyChanged(() => TabCompareItemVisibility);

                // Only Visible shows the compare grid; Hidden and Collapsed both count as not
                // visible and bring back the edit grid.
                if (_tabCompareItemVisibility.Equals(Visibility.Visible))
                {
                    EditGridVisibility = Visibility.Collapsed;
                    CompGridVisibility = Visibility.Visible;
                }
                else
                {
                    EditGridVisibility = Visibility.Visible;
                    CompGridVisibility = Visibility.Collapsed;
                }
            }
        }

        /// <summary>
        /// This is the inverse of TabServoItemVisibility: the stored value is shown only in Mpe
        /// mode, and Collapsed is returned otherwise.
        /// </summary>
        public Visibility TabMPE720Visibility
        {
            get
            {
                if (_interprocComService.AppExecMode == AppExecMode.Mpe)
                {
                    return _tabMPE720Visibility;
                }
                else
                {
                    return Visibility.Collapsed;
                }
            }
            set
            {
                _tabMPE720Visibility = value;
                OnPropertyChanged(() => TabMPE720Visibility);
            }
        }


        public bool CompareCtrlSaveValue
        {
            get => _compareCtrlSaveValue;
            set
            {
                _compareCtrlSaveValue = value;
                OnPropertyChanged(() => CompareCtrlSaveValue);
            }
        }
        public bool CtrlValReadBase
        {
            get => _ctrlValReadBase;
            set
            {
                _ctrlValReadBase = value;
                OnPropertyChanged(() => CtrlValReadBase);
            }
        }
        public bool CtrlValReadSelectAxis
        {
            get => _ctrlValReadSelectAxis;
            set
            {
                _ctrlValReadSelectAxis = value;
                OnPropertyChanged(() => CtrlValReadSelectAxis);
            }
        }
        public bool CtrlValReadAllAxis
        {
            get => _ctrlValReadAllAxis;
            set
            {
                _ctrlValReadAllAxis = value;
                OnPropertyChanged(() => CtrlValReadAllAxis);
            }
        }

        public bool ServoValWriteToCtrlValBase
        {
            get => _servoValWriteToCtrlValBase;
            set
            {
                _servoValWriteToCtrlValBase = value;
                OnPropertyChanged(() => ServoValWriteToCtrlValBase);
            }
        }
        public bool ServoValWriteToCtrlValSelectAxis
        {
            get => _servoValWriteToCtrlValSelectAxis;
            set
            {
                _servoValWriteToCtrlValSelectAxis = value;
                OnPropertyChanged(() => ServoValWriteToCtrlValSelectAxis);
            }
        }
        public bool ServoValWriteToCtrlValAllAxis
        {
            get => _servoValWriteToCtrlValAllAxis;
            set
            {
                _servoValWriteToCtrlValAllAxis = value;
                OnPropertyChanged(() => ServoValWriteToCtrlValAllAxis);
            }
        }


        public bool CtrlValWriteToServoValBase
        {
            get => _ctrlValWriteToServoValBase;
            set
            {
                _ctrlValWriteToServoValBase = value;
                OnPropertyChanged(() => CtrlValWriteToServoValBase);
            }
        }
        public bool CtrlValWriteToServoValSelectAxis
        {
            get => _ctrlValWriteToServoValSelectAxis;
            set
            {
                _ctrlValWriteToServoValSelectAxis = value;
                OnPropertyChanged(() => CtrlValWriteToServoValSelectAxis);
            }
        }
        public bool CtrlValWriteToServoValAllAxis
        {
            get => _ctrlValWriteToServoValAllAxis;
            set
            {
                _ctrlValWriteToServoValAllAxis = value;
                OnPropertyChanged(() => CtrlValWriteToServoValAllAxis);
            }
        }


        public Visibility MPE720ControllerTabVisibility
        {
            get => _MPE720ControllerTabVisibility;
            set
            {
                _MPE720ControllerTabVisibility = value;
                OnPropertyChanged(() => MPE720ControllerTabVisibility);
            }
        }

        public string MPE720ServoTabNm
        {
            get
            {
                // The lookup runs on every read while the field is empty. For example, if the
                // setter assigns string.Empty, the next read fetches the resource string again. If
                // the resource lookup itself yields an empty string, the lookup repeats on each
                // read.
                if (_MPE720ServoTabNm.Equals(string.Empty))
                {
                    // The key "MENU_TAB_MPE720_SERVO" is looked up in the module's Resources set.
                    // The result is cached in the field without raising PropertyChanged.
                    _MPE720ServoTabNm = _resourceService.GetResourceString("NorroBex.Modules.Parameter.Properties.Resources", "MENU_TAB_MPE720_SERVO");
                }
                return _MPE720ServoTabNm;
            }

            set
            {
                _MPE720ServoTabNm = value;
                OnPropertyChanged(() => MPE720ServoTabNm);
            }
        }

        /// <summary>
        /// SetProperty stores the value and raises PropertyChanged only when it differs from the
        /// current one.
        /// </summary>
        public bool ParamCopy { get => _ParamCopy; set => SetProperty(ref _ParamCopy, value); }
        /// <summary>
        /// This and CompGridVisibility are normally set together by TabCompareItemVisibility's
        /// setter, but they can also be set directly.
        /// </summary>
        public Visibility EditGridVisibility { get => _EditGridVisibility; set => SetProperty(ref _EditGridVisibility, value); }
        public Visibility CompGridVisibility { get => _CompGridVisibility; set => SetProperty(ref _CompGridVisibility, value); }
    }
}
