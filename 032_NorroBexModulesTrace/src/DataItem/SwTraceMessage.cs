/*
 * A per-servo trace message, identified by a component ID and name, with a stop flag. ServoName
 * and TraceMsg raise PropertyChanged only when their value changes. The ID and TraceStop are plain
 * auto-properties that notify no bindings.
 */
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace NorroBex.Modules.Trace.DataItem
{
    /// <summary>
    /// SigmaWin+側に帰す波形情報
    /// </summary>
    public class SWTraceMessage : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        private string _ServoName = string.Empty;
        public uint ServoCompornentID { get; set; }

        public string ServoName
        {
            get { return _ServoName; }
            set
            {
                if (_ServoName == value) return;
                _ServoName = value;
                OnPropertyChanged("ServoName");
            }
        }

        private string _TraceMsg = string.Empty;
        public string TraceMsg
        {
            get { return _TraceMsg; }
            set
            {
                if (_TraceMsg == value) return;
                _TraceMsg = value;
                OnPropertyChanged("TraceMsg");
            }
        }

        public bool TraceStop { get; set; }

        protected void OnPropertyChanged([CallerMemberName] string name = "")
        {
            // The null check skips raising the event when nothing is subscribed.
            if (PropertyChanged != null) PropertyChanged(this, new PropertyChangedEventArgs(name));
        }
    }
}
