/*
 * Describes one selectable trace parameter: its type, ids, unit, level bounds, precision, colour
 * and display name. The properties that have backing fields raise change notification through
 * Prism's BindableBase. The copy constructor builds a separate entry with the same values, though
 * the Brush object is shared. EqualsPrmID decides whether two entries refer to the same parameter,
 * using only the ids, precision and type.
 */
using Microsoft.Practices.Prism.Mvvm;
using System;
using System.Windows.Media;
using static NorroBex.Modules.Ripple.DataItem.ItemTraceData;

namespace NorroBex.Modules.Ripple.DataItem
{
    public class ItemTraceSetInfoE : BindableBase
    {
        /// <summary>
        /// Defaults are Analog type, zero ids and levels, transparent colour and empty texts.
        /// CanSelectPrecision is not set, so it keeps default(TraceDataDataLength).
        /// </summary>
        public ItemTraceSetInfoE()
        {
            this.PrmType = TracePrmType.Analog;
            Order = 0;
            Name_id = 0;
            Id_Normal = 0;
            Id_High = 0;
            UnitName = string.Empty;
            Limit = 0;
            MaxLevel = 0;
            MinLevel = 0;
            this.LineColor = Brushes.Transparent.Color;
            this.LineBrush = Brushes.Transparent;
            this.IsTraceTarget = false;
            this.DataName = string.Empty;
            this.Default_flag = 0;
            this.Access_level = 0;
        }
        /// <summary>
        /// Copies all sixteen properties one by one, so src must not be null, and a property added
        /// later must be added here too or copies will keep its default. LineBrush is a reference,
        /// so the copy and the source share one Brush object.
        /// </summary>
        public ItemTraceSetInfoE(ItemTraceSetInfoE src)
        {
            PrmType = src.PrmType;
            Order = src.Order;
            Name_id = src.Name_id;
            Id_Normal = src.Id_Normal;
            Id_High = src.Id_High;
            UnitName = src.UnitName;
            Limit = src.Limit;
            MaxLevel = src.MaxLevel;
            MinLevel = src.MinLevel;
            CanSelectPrecision = src.CanSelectPrecision;
            LineColor = src.LineColor;
            LineBrush = src.LineBrush;
            IsTraceTarget = src.IsTraceTarget;
            DataName = src.DataName;
            Default_flag = src.Default_flag;
            Access_level = src.Access_level;
        }
        public TracePrmType PrmType { get; set; }
        public int Order { get; set; }
        public UInt32 Name_id { get; set; }

        public UInt32 Id_Normal { get; set; }

        public UInt32 Id_High { get; set; }

        private string _UnitName;
        public string UnitName
        {
            get { return _UnitName; }
            set { SetProperty(ref _UnitName, value); }
        }
        public UInt32 Limit { get; set; }
        private int _MaxLevel;
        public int MaxLevel
        {
            get { return _MaxLevel; }
            set
            {
                SetProperty(ref _MaxLevel, value);
                // This raises PropertyChanged again after SetProperty, even when the value did not
                // change. Nothing here keeps MinLevel at or below MaxLevel.
                OnPropertyChanged(() => MaxLevel);
            }
        }
        private int _MinLevel;
        public int MinLevel
        {
            get { return _MinLevel; }
            set
            {
                SetProperty(ref _MinLevel, value);
                OnPropertyChanged(() => MinLevel);
            }
        }
        private TraceDataDataLength _CanSelectPrecision;
        public TraceDataDataLength CanSelectPrecision
        {
            get { return _CanSelectPrecision; }
            set { SetProperty(ref _CanSelectPrecision, value); }
        }

        private Color _LineColor;
        public Color LineColor
        {
            get { return _LineColor; }
            set
            {
                SetProperty(ref _LineColor, value);
                OnPropertyChanged(() => LineColor);
            }
        }
        private Brush _LineBrush;
        public Brush LineBrush
        {
            get { return _LineBrush; }
            set { SetProperty(ref _LineBrush, value); }
        }
        private bool _IsTraceTarget;
        public bool IsTraceTarget
        {
            get { return _IsTraceTarget; }
            set { SetProperty(ref _IsTraceTarget, value); }
        }
        private string _DataName;
        public string DataName
        {
            get { return _DataName; }
            set { SetProperty(ref _DataName, value); }
        }

        public UInt16 Default_flag { get; set; }
        public UInt16 Access_level { get; set; }

        /// <summary>
        /// メソッド：引数と自身のPrmIDを比較する
        /// </summary>
        /// <param name="other">比較対象のPrm</param>
        /// <returns></returns>
        public Boolean EqualsPrmID(ItemTraceSetInfoE other)
        {
            bool returnVal = false;
            // A null other fails this type test, so the method returns false rather than throwing.
            if (other is ItemTraceSetInfoE)
            {
                // Only Id_Normal, Id_High, CanSelectPrecision and PrmType decide a match; Name_id,
                // Order, names, levels and colours are ignored. For example, two entries with
                // equal ids and type but different precision return false.
                if (this.Id_Normal == other.Id_Normal
                    && this.Id_High == other.Id_High)
                {
                    if (this.CanSelectPrecision.Equals(other.CanSelectPrecision))
                    {
                        if (this.PrmType.Equals(other.PrmType))
                        {
                            returnVal = true;
                        }
                    }
                }
            }
            return returnVal;
        }

    }

}
