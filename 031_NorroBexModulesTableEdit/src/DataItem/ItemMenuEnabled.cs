/*
 * Bindable set of on/off flags for menu actions: servo read, edit-write, write-all, flash write
 * and init, plus file import, file export and project save. Each setter stores the value and then
 * raises PropertyChanged through Prism's expression-based OnPropertyChanged, so bound controls
 * refresh on every assignment. The three file and project flags start true. The five servo flags
 * start false, so servo actions stay off until a caller enables them.
 */
using Microsoft.Practices.Prism.Mvvm;

namespace NorroBex.Modules.TableEdit.DataItem
{
    public class ItemMenuEnabled:BindableBase
    {
        public ItemMenuEnabled()
        {
        }

        /// <summary>
        /// Left at the bool default of false, as are the other servo flags.
        /// </summary>
        bool _servoAllRead;
        public bool ServoAllRead
        {
            get { return _servoAllRead; }
            set
            {
                _servoAllRead = value;
                // The notification is raised without comparing against the old value, so assigning
                // the same value still notifies.
                OnPropertyChanged(() => ServoAllRead);
            }
        }

        bool _servoEditWrite;
        public bool ServoEditWrite
        {
            get { return _servoEditWrite; }
            set
            {
                _servoEditWrite = value;
                OnPropertyChanged(() => ServoEditWrite);
            }
        }

        bool _servoAllWrite;
        public bool ServoAllWrite
        {
            get { return _servoAllWrite; }
            set
            {
                _servoAllWrite = value;
                OnPropertyChanged(() => ServoAllWrite);
            }
        }

        bool _servoFlashWrite;
        public bool ServoFlashWrite
        {
            get { return _servoFlashWrite; }
            set
            {
                _servoFlashWrite = value;
                OnPropertyChanged(() => ServoFlashWrite);
            }
        }

        /// <summary>
        /// Initialized to true, so file import is enabled before anything assigns it.
        /// </summary>
        bool _fileImport = true;
        public bool FileImport
        {
            get { return _fileImport; }
            set
            {
                _fileImport = value;
                OnPropertyChanged(() => FileImport);
            }
        }

        bool _fileExport = true;
        public bool FileExport
        {
            get { return _fileExport; }
            set
            {
                _fileExport = value;
                OnPropertyChanged(() => FileExport);
            }
        }

        bool _projectSave = true;
        public bool ProjectSave
        {
            get { return _projectSave; }
            set
            {
                _projectSave = value;
                OnPropertyChanged(() => ProjectSave);
            }
        }

        bool _servoInit;
        public bool ServoInit
        {
            get { return _servoInit; }
            set
            {
                _servoInit = value;
                OnPropertyChanged(() => ServoInit);
            }
        }
    }
}
