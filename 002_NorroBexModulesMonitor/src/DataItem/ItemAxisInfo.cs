/*
 * Holds one axis entry for the monitor: a component ID, a monitor CSV ID and whether monitoring
 * runs for it. The setters store a value only when it differs and raise no change notification, so
 * bound views are not told of updates.
 */
using Microsoft.Practices.Prism.Mvvm;
using System;
using System.Linq.Expressions;
using System.Runtime.CompilerServices;

namespace NorroBex.Modules.Monitor.DataItem
{
    /// <summary>
    /// 軸情報
    /// </summary>
    public class ItemAxisInfo
    {
        // コンポーネントID
        private UInt32 _compornentid;
        // モニタCSVID
        private UInt64 _monId;
        // モニタ起動有無
        private Boolean _runFlg = false;


        public ItemAxisInfo()
        {
        }

        /// <summary>
        /// Assigns through the setters; with the parameterless constructor the fields stay 0, 0 and
        /// false.
        /// </summary>
        public ItemAxisInfo(UInt32 compornentId, UInt64 monId, Boolean runFlg)
        {
            CompornentId = compornentId;
            MonId = monId;
            RunFlg = runFlg;
        }

        // コンポーネントID 23bit
        public UInt32 CompornentId
        {
            get { return _compornentid; }
            set
            {
                if (!value.Equals(_compornentid))
                {
                    _compornentid = value;
                }
            }
        }

        // モニタID  13bit
        public UInt64 MonId
        {
            get { return _monId; }
            set
            {
                if (!value.Equals(_monId))
                {
                    _monId = value;
                }
            }
        }
        public Boolean RunFlg
        {
            get { return _runFlg; }
            set
            {
                if (!value.Equals(_runFlg))
                {
                    _runFlg = value;
                }
            }
        }
    }
}
