/*
 * Holds one axis's major tick unit and slider position, together with saved values for the unit, a
 * base position and a minimum and maximum. Every property raises a change notification through
 * BindableBase. Nothing in this class copies between the live and saved values, so callers decide
 * when to fill or restore them.
 */
using Microsoft.Practices.Prism.Mvvm;

namespace NorroBex.Modules.Trace.DataItem
{
    public class ItemMajorUnit : BindableBase
    {
        public ItemMajorUnit()
        {
            // Starts with a unit of 1 at position 0, a saved unit of 1, and saved bounds of -5 to
            // 5 around base position 0.
            this.MUnit = 1;
            this.Position = 0;
            this.Backup_MUnit = 1;
            this.BasePosition = 0;
            this.Backup_Min = -5;
            this.Backup_Max = 5;
        }

        private double _MUnit;
        public double Backup_MUnit
        {
            get
            {
                return this._Backup_MUnit;
            }
            set
            {
                this.SetProperty(ref this._Backup_MUnit, value);
            }
        }

        public double BasePosition
        {
            get
            {
                return this._BasePosition;
            }
            set
            {
                this.SetProperty(ref this._BasePosition, value);
            }
        }

        public double Backup_Min
        {
            get
            {
                return this._Backup_Min;
            }
            set
            {
                this.SetProperty(ref this._Backup_Min, value);
            }
        }

        public double Backup_Max
        {
            get
            {
                return this._Backup_Max;
            }
            set
            {
                this.SetProperty(ref this._Backup_Max, value);
            }
        }
        /// <summary>
        /// 主目盛
        /// </summary>
        public double MUnit
        {
            get
            {
               return this._MUnit;
            }
            set
            {
                // SetProperty stores and notifies only when the value differs, so assigning the
                // current unit again raises no event.
                this.SetProperty(ref this._MUnit, value);
            }
        }

        private double _Position;
        /// <summary>
        /// スライダー位置
        /// </summary>
        public double Position
        {
            get
            {
                return this._Position;
            }
            set
            {
                this.SetProperty(ref this._Position, value);
            }
        }

        private double _Backup_MUnit;

        private double _BasePosition;

        private double _Backup_Min;

        private double _Backup_Max;
    }
}
