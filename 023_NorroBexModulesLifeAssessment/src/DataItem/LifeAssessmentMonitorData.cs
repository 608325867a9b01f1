/*
 * Holds one monitored life-assessment reading as a boxed value, with a validity flag for data
 * binding. A subclass chooses how the number is stored. The public Value property sends reads and
 * writes through the abstract GetValue/SetValue pair. The short, uint and ushort subclasses
 * convert incoming objects with System.Convert and keep the typed result. The item type tag is set
 * at construction and can be reassigned later through Type.
 */
using Microsoft.Practices.Prism.Mvvm;
using NorroBex.Modules.LifeAssessment.Interface;
using System.Linq.Expressions;

namespace NorroBex.Modules.LifeAssessment.DataItem
{
    public abstract class LifeAssessmentMonitorData : BindableBase
    {
        bool _isValid = false;
        protected LifeMonitorItemType _type;

        protected abstract object GetValue();

        protected abstract void SetValue(object value);

        protected LifeAssessmentMonitorData(LifeMonitorItemType type)
        {
            _type = type;
        }

        public object Value
        {
            get
            {
                return GetValue();
            }
            set
            {
                // A null write only clears IsValid. The stored number keeps its previous value and
                // no change notification is raised for Value.
                if (value == null)
                {
                    IsValid = false;
                    return;
                }

                // Conversion runs before the notification and before IsValid is set. If SetValue
                // throws, Value listeners and IsValid see no change.
                SetValue(value);
                OnPropertyChanged(() => Value);
                IsValid = true;
            }
        }

        public bool IsValid
        {
            get
            {
                return _isValid;
            }
            set
            {
                SetProperty(ref _isValid, value);
            }
        }

        public LifeMonitorItemType Type
        {
            get
            {
                return _type;
            }
            set
            {
                _type = value;
            }
        }
    }

    class LifeAssessmentShortMonitorData : LifeAssessmentMonitorData
    {
        protected short _value;

        public LifeAssessmentShortMonitorData(LifeMonitorItemType type) : base(type)
        {
        }

        protected override void SetValue(object value)
        {
            // System.Convert rounds and range-checks: 3.6 becomes 4, while 40000 throws
            // OverflowException and the old value stays in place.
            _value = System.Convert.ToInt16(value);
        }

        protected override object GetValue()
        {
            return _value;
        }
    }

    class LifeAssessmentUInt32MonitorData : LifeAssessmentMonitorData
    {
        protected uint _value;

        public LifeAssessmentUInt32MonitorData(LifeMonitorItemType type) : base(type)
        {
        }

        protected override void SetValue(object value)
        {
            // A negative input such as -1 throws OverflowException instead of wrapping to a large
            // unsigned value.
            _value = System.Convert.ToUInt32(value);
        }

        protected override object GetValue()
        {
            return _value;
        }
    }

    class LifeAssessmentUShortMonitorData : LifeAssessmentMonitorData
    {
        protected ushort _value;

        public LifeAssessmentUShortMonitorData(LifeMonitorItemType type) : base(type)
        {
        }

        protected override void SetValue(object value)
        {
            _value = System.Convert.ToUInt16(value);
        }

        protected override object GetValue()
        {
            return _value;
        }
    }

}
