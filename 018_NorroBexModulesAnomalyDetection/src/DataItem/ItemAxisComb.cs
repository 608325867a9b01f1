/*
 * Combo box item that adds an axis component ID and a specimen name to the shared display text,
 * value and visibility.
 */
using System;
using NorroBex.Modules.AnomalyDetection;

namespace NorroBex.Modules.AnomalyDetection.DataItem
{
    public class ItemAxisComb : ItemCombBase
    {
        public UInt32 AxisCmpID
        {
            get;
            set;
        }
        
        public String SpecimenNm
        {
            get;
            set;
        }
    }
}
