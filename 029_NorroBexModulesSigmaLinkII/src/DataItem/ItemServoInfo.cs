/*
 * Bindable description of one servo axis: ids, index and names, plus a collection of its nodes.
 * Only ServoNm, AxisNm and AxisComments notify, and they do so through OnPropertyChanged after
 * every set, even when the value is unchanged.
 */
using Microsoft.Practices.Prism.Mvvm;
using System.Collections.ObjectModel;

namespace NorroBex.Modules.SigmaLinkII.DataItem
{
    public class ItemServoInfo : BindableBase
    {
        public ItemServoInfo()
        {
        }

        public uint ComponentId { get; set; }
        public uint FirstAxisComponentId { get; set; }
        public uint AxisComponentId { get; set; }
        public string ServoIndex { get; set; }
        public string ServoName { get; set; }
        public uint ServoId { get; set; }

        /// <summary>
        /// No initializer, so this is null until assigned, and replacing it raises no notification.
        /// </summary>
        public ObservableCollection<ItemServoNodeInfo> ServoNode { get; set; }


        private string _servoNm;
        public string ServoNm
        {
            get { return _servoNm; }
            set
            {
                _servoNm = value;
                // The lambda names the property for Prism's expression-based OnPropertyChanged, so
                // a rename stays in step with the notified name.
                OnPropertyChanged(() => ServoNm);
            }
        }

        public string MotorTypeName { get; set; }

        private string _axisNm;
        public string AxisNm
        {
            get { return _axisNm; }
            set
            {
                _axisNm = value;
                OnPropertyChanged(() => AxisNm);
            }
        }

        private string _axisComments;
        public string AxisComments
        {
            get { return _axisComments; }
            set
            {
                _axisComments = value;
                OnPropertyChanged(() => AxisComments);
            }
        }
    }

}
