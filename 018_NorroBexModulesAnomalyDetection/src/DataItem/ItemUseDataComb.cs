/*
 * Combo item that adds a unit string and an analog ID to the base display text, value and
 * visibility, and that can be cloned.
 */
using System;
using NorroBex.Modules.AnomalyDetection;

namespace NorroBex.Modules.AnomalyDetection.DataItem
{
    public class ItemUseDataComb : ItemCombBase, ICloneable
    {
        public String Unit
        {
            get;
            set;
        }

        public UInt16 AnalogID
        {
            get;
            set;
        }

        /// <summary>
        /// Builds a new item with all five values copied.
        /// </summary>
        public Object Clone()
        {
            return new ItemUseDataComb
            {
                Disp = Disp,
                Val = Val,
                Unit = Unit,
                AnalogID = AnalogID,
                IsShow = IsShow
            };
        }
    }
}
