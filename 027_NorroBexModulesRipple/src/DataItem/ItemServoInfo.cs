/*
 * Holds a servo trace file header (spec, type, creator, creation time) plus a list of axis
 * records.
 */
using NorroBex.Infrastructure.Interfaces;
using System;
using System.Collections.Generic;

namespace NorroBex.Modules.Ripple.DataItem
{
    public class ItemServoInfo
    {
        public UInt16 usFileSpec { get; set; }                                              //【ファイル仕様】
        public string szFileType { get; set; }                                              //【ファイル種別】(EVLAVAN_SERVO_TRACE_DATA_KIND)
        public string szMadeby { get; set; }                                                //【ファイル作成元】
        public string szDateTime { get; set; }                                              //【ファイル作成日】("YYYY/MM/DD HH:MM:SS")
        /// <summary>
        /// This is a public field, not a property, and it is created empty so axis records can be
        /// added without a null check.
        /// </summary>
        public List<EvlavanServoAXIS_INFO> clsAxisInfo = new List<EvlavanServoAXIS_INFO>();     //軸数分の軸情報

    }
}
