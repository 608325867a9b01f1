/*
 * Bindable holder for a display's major unit, its position, a center coordinate, and backup copies
 * of the unit and of a Min/Max range. Every property raises change notification through
 * SetProperty.
 */
using Microsoft.Practices.Prism.Mvvm;

namespace NorroBex.Modules.AnomalyDetection.DataItem
{
    /// <summary>
    /// 主要単位用クラス
    /// </summary>
    public class ItemMajorUnit : BindableBase
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public ItemMajorUnit()
        {
            // 主要単位     
            MUnit = 1;
            // These assignments repeat the field initializers, so SetProperty finds each value
            // unchanged and raises no notification.
            Position = 0;
            Backup_MUnit = 1;
            BasePosition = 0;

            // バックアップ用
            Backup_Min = -5.0;
            // The backup range defaults to -5.0 through 5.0, a span of 10 centered on zero.
            Backup_Max = 5.0;
        }

        /// <summary>
        /// 主要単位
        /// </summary>
        private double _MUnit = 1;
        public double MUnit
        {
            get
            {
                return _MUnit;
            }
            set
            {
                SetProperty(ref _MUnit, value);
            }
        }

        /// <summary>
        /// 主要単位の位置
        /// </summary>
        private int _Position = 0;
        public int Position
        {
            get
            {
                return _Position;
            }
            set
            {
                SetProperty(ref _Position, value);
            }
        }

        /// <summary>
        /// バックアップ用の主要単位
        /// </summary>
        private double _Backup_MUnit = 1;
        /// <summary>
        /// Only a stored copy: nothing here copies MUnit into it, so a caller must save and restore
        /// it.
        /// </summary>
        public double Backup_MUnit
        {
            get
            {
                return _Backup_MUnit;
            }
            set
            {
                SetProperty(ref _Backup_MUnit, value);
            }
        }

        /// <summary>
        /// 画面中央の座標
        /// </summary>
        private int _BasePosition = 0;
        /// <summary>
        /// An int like Position, so the center coordinate is kept in whole units.
        /// </summary>
        public int BasePosition
        {
            get
            {
                return _BasePosition;
            }
            set
            {
                SetProperty(ref _BasePosition, value);
            }
        }

        /// <summary>
        /// バックアップ用のMin値
        /// </summary>
        private double _Backup_Min = -5.0;
        /// <summary>
        /// Backup_Min and Backup_Max are stored independently, and setting one neither changes nor
        /// tests the other.
        /// </summary>
        public double Backup_Min
        {
            get
            {
                return _Backup_Min;
            }
            set
            {
                SetProperty(ref _Backup_Min, value);
            }
        }

        /// <summary>
        /// バックアップ用のMax値
        /// </summary>
        private double _Backup_Max = 5.0;
        public double Backup_Max
        {
            get
            {
                return _Backup_Max;
            }
            set
            {
                SetProperty(ref _Backup_Max, value);
            }
        }
    }
}
