/*
 * Defines the data objects behind the IO signal grids. IOSignalInfo and IOSignalStatusInfo hold
 * per-row settings with -1 as the default index, while IOSignalMonitorStatusInfo and
 * IOInputNoteInfo hold display values. CellInfo and its subclasses describe single cells: a
 * CellDataType, the shown text, and flags that the cell control turns into colors. CellIODatas is
 * a fixed-size array of such cells whose constructors set each row layout, and IOGridData exposes
 * that array as IOdataItem, the property the grid columns bind to.
 */
using System.Collections.Generic;
using System.Linq;
namespace NorroBex.Modules.IOSignal.DataItem
{
    public class IOSignalInfo
    {
        public int Index { get; set; }
        public SignalLayoutStatus Status { get; set; }
        /// <summary>
        /// ReadOnlyList starts empty, and each IOSignalInfo gets its own dictionary.
        /// </summary>
        public Dictionary<int, int> ReadOnlyList { get; set; }
        public int ExtAxis { get; set; }

        public IOSignalInfo()
        {
            Index = -1;
            Status = SignalLayoutStatus.ID_IO_INVALID;
            ExtAxis = 0;
            ReadOnlyList = new Dictionary<int, int>();
        }
    }

    public class IOSignalMonitorStatusInfo
    {
        public uint MonitorID { get; set; }
        public string MonitorName { get; set; }
        public string Monitor { get; set; }
        public bool IoStatusHI { get; set; }

        public IOSignalMonitorStatusInfo()
        {
            MonitorID = 0;
            MonitorName = "";
            Monitor = "";
            IoStatusHI = false;
        }
    }

    public class IOSignalStatusInfo
    {
        public int IOSignalIndex { get; set; }
        public SignalPolarityStatus PolarityStatus { get; set; }
        public int ExtAxis { get; set; }

        public IOSignalStatusInfo()
        {
            // -1 is the initial index. The Update methods in IOSignalData treat 0 as no output and
            // use the value as an array index, so it must be set before they run.
            IOSignalIndex = -1;
            PolarityStatus = SignalPolarityStatus.ID_IO_INVALID;
            ExtAxis = 0;
        }
    }

    public class IOInputNoteInfo
    {
        public string MonitorName { get; set; }
        public string UnitName { get; set; }
        public string value { get; set; }

        public IOInputNoteInfo()
        {
            MonitorName = string.Empty;
            UnitName = string.Empty;
            value = string.Empty;
        }
    }

    public class CellInfo
    {
        public CellDataType Type { get; set; }
        public string DispValue { get; set; }
        public string MoniterName { get; set; }
        public bool ReadOnly { get; set; }
        public int ColumnIndex { get; set; }
        public int RowIndex { get; set; }

        public CellInfo()
        {
            Type = CellDataType.NONE;
            DispValue = string.Empty;
            MoniterName = string.Empty;
            ColumnIndex = -1;
            RowIndex = -1;
            // Base cells start read-only, with row and column -1. CellConnectorStatusInfo keeps
            // ReadOnly true; every other subclass constructor here sets it to false.
            ReadOnly = true;
        }
    }

    public class CellConnectInfo : CellInfo
    {

        public string ConnectorName { get; set; }
        public string SignalName { get; set; }
        public bool IoStatusHI { get; set; }
        public bool OverLap { get; set; }

        public CellConnectInfo(CellDataType type)
        {
            // ConnectorName is not set here and stays null.
            SignalName = "";
            IoStatusHI = false;
            Type = type;
            ReadOnly = false;
            OverLap = false;
        }
    }


    public class CellConnectorStatusInfo : CellInfo
    {
        public string ConnectorName { get; private set; }
        public bool IsHi { get; set; }
        /// <summary>
        /// When ForceOut is 1, the cell factory shows a Hi/Lo selector in the forced-output column
        /// instead of a plain cell.
        /// </summary>
        public uint ForceOut { get; set; }
        public uint ForceID { get; set; }

        public CellConnectorStatusInfo(string name)
        {
            ConnectorName = name;
            IsHi = false;
            ForceID = 0;
            ForceOut = 0;
        }
    }
    public class CellConnectorNoteInfo : CellInfo
    {
        public CellConnectorNoteInfo(string name, CellDataType celltype)
        {
            DispValue = name;
            Type = celltype;
            ReadOnly = false;
        }
    }
    public class CellPinNoInfo : CellInfo
    {
        public string ConnectorName { get; set; }
        public string SignalName { get; set; }
        public string PinName { get; set; }
        public bool EditStatus { get; set; }
        public bool IoStatusHI { get; set; }
        public int ExtAxis { get; set; }
        public CellPinNoInfo(CellDataType type)
        {
            SignalName = "";
            IoStatusHI = false;
            PinName = "";
            EditStatus = false;
            Type = type;
            ReadOnly = false;
            ExtAxis = 0;

        }
    }

    public class CellPolarityInfo : CellInfo
    {
        public string ConnectorName { get; set; }
        public string SignalName { get; set; }
        public string PolarityName { get; set; }
        public bool EditStatus { get; set; }
        public bool IoStatusHI { get; set; }

        public CellPolarityInfo(CellDataType type)
        {
            SignalName = "";
            IoStatusHI = false;
            PolarityName = "";
            EditStatus = false;
            Type = type;
            ReadOnly = false;
        }
    }

    public class CellMonitorInfo : CellInfo
    {
        public string ConnectorName { get; set; }
        public string SignalName { get; set; }
        public string MonitorName { get; set; }
        public bool EditStatus { get; set; }
        public bool IoStatusHI { get; set; }

        public CellMonitorInfo(CellDataType type)
        {
            SignalName = "";
            IoStatusHI = false;
            MonitorName = "";
            EditStatus = false;
            Type = type;
            ReadOnly = false;
        }
    }

    public class CellIODatas
    {
        private CellInfo[] dispData;

        public int Count
        {
            get
            {
                // Count is the length of the cell array, which the constructors fix.
                return dispData.Count();
            }
        }

        public CellInfo this[int index]
        {
            get { return dispData[index]; }
            set { dispData[index] = value; }
        }

        /// <summary>
        /// Cells are laid out with info cells first, then connector cells, then common connector
        /// cells. For example, infoNum 2, connectorNum 3 and commnNum 1 give indexes 0–1 CellInfo,
        /// 2–4 CONNECTER and 5 CONNECTER_COMMON.
        /// </summary>
        public CellIODatas(int infoNum, int connectorNum, int commnNum, int servoNum)
        {
            dispData = new CellInfo[infoNum + connectorNum + commnNum];

            for (int i = 0; i < infoNum; i++)
            {
                dispData[i] = new CellInfo();
            }

            for (int i = 0; i < connectorNum; i++)
            {
                dispData[infoNum + i] = new CellConnectInfo(CellDataType.CONNECTER);
            }

            for (int i = 0; i < commnNum; i++)
            {
                dispData[infoNum + connectorNum + i] = new
                CellConnectInfo(CellDataType.CONNECTER_COMMON);
            }
        }

        public CellIODatas(int colNum)
        {
            dispData = new CellInfo[colNum];

            for (int i = 0; i < colNum; i++)
            {
                dispData[i] = new CellInfo();
            }
        }
        public CellIODatas(string name)
        {
            // The backing array is a CellConnectorStatusInfo[]. Storing any other CellInfo kind
            // through the indexer therefore throws ArrayTypeMismatchException, and casting element
            // 0 to CellConnectorStatusInfo always succeeds.
            dispData = new CellConnectorStatusInfo[1];
            dispData[0] = new CellConnectorStatusInfo(name);
        }
        public CellIODatas()
        {
            // Fixed four-column layout: a plain cell, then a pin number cell, a polarity cell and
            // a monitor status cell.
            dispData = new CellInfo[4];

            dispData[0] = new CellInfo();
            dispData[1] = new
                CellPinNoInfo(CellDataType.PIN_NUMBER);
            dispData[2] = new
               CellPolarityInfo(CellDataType.POLARITY);
            dispData[3] = new
                CellMonitorInfo(CellDataType.MONITOR_STATUS);
        }
        public CellIODatas(bool bp, string name)
        {
            // The array is a CellConnectorNoteInfo[], which is why IOGridDataNote can cast its
            // cells to that type.
            dispData = new CellConnectorNoteInfo[2];
            dispData[0] = new CellConnectorNoteInfo(name, CellDataType.NOTE);
            dispData[1] = new CellConnectorNoteInfo("", CellDataType.NOTE);
        }
    }

    public class IOGridData
    {
        /// <summary>
        /// Equals the name under which IOSignalCell and IOSignalHeaderHILo register their value
        /// property, and the name of the IOdataItem property.
        /// </summary>
        public const string BindingConnectName = "IOdataItem";

        /// <summary>
        /// The cell factory compares column names with this value to decide where Hi/Lo selectors
        /// may appear.
        /// </summary>
        public const string ForcedOutputColumnName = "ForcedOutput";

        public CellIODatas _iodataItem;

        /// <summary>
        /// Only derived row types set this; IOGridDataRev1 stores the IOSignalData it was built
        /// with.
        /// </summary>
        public IOSignalData SignalData { get; protected set; }

        public CellIODatas IOdataItem
        {
            get
            {
                return _iodataItem;
            }
            set
            {
                _iodataItem = value;
            }
        }

        public IOGridData()
        {
        }

    }

    public class IOGridDataNote : IOGridData
    {
        public IOGridDataNote(string MonitorName)
        {
            // A note row has two note cells. The first is turned into a status cell that shows "-"
            // and has RowIndex -1.
            IOdataItem = new CellIODatas(true, MonitorName);
            IOdataItem[0].DispValue = "-";
            IOdataItem[0].Type = CellDataType.CONNECTER_STATUS;
            IOdataItem[0].ColumnIndex = 0;
            IOdataItem[0].RowIndex = -1;
        }

        public void InitNoteUnit(string unitname, int columnIndex)
        {
            // The cast cannot fail for a note row, because its array is a CellConnectorNoteInfo[].
            // columnIndex must be 0 or 1.
            CellConnectorNoteInfo cell = (CellConnectorNoteInfo)this.IOdataItem[columnIndex];
            cell.DispValue = unitname;
            cell.Type = CellDataType.NOTE;
        }

        public void InitNoteValue(int columnIndex)
        {
            CellConnectorNoteInfo cell = (CellConnectorNoteInfo)this.IOdataItem[columnIndex];
            cell.DispValue = "-";
            cell.Type = CellDataType.NOTE;
        }
    }
    public class IOGridDataRev1 : IOGridData
    {
        public IOGridDataRev1(IOSignalData signalData, string pinName)
        {
            this.SignalData = signalData;
            // A Rev1 row holds one status cell named after the pin, and it starts as "-".
            IOdataItem = new CellIODatas(pinName);
            IOdataItem[0].DispValue = "-";
            IOdataItem[0].Type = CellDataType.CONNECTER_STATUS;
            IOdataItem[0].ColumnIndex = 0;
            IOdataItem[0].RowIndex = -1;
        }

        public void InitForceCell(int columnIndex, NorroBex.Infrastructure.Interfaces.EvlavanServoIOCHKLIST[] ioChkList, ushort infoListNum)
        {
            CellConnectorStatusInfo  cell = (CellConnectorStatusInfo)this.IOdataItem[columnIndex];
            // The force values are reset first, so a row with no matching pin ends with ForceOut
            // 0. When several entries match, the last one wins. infoListNum must not exceed the
            // length of ioChkList.
            cell.ForceID = 0;
            cell.ForceOut = 0;

            for (int ii = 0; ii < infoListNum; ii++)
            {
                string spname = GetPinName(ioChkList[ii].pinname);
                // Pins are compared by their extracted names, so "CN1 (12,A)" and "12" both reduce
                // to "12" and match.
                if (spname == GetPinName(cell.ConnectorName))
                {
                    cell.ForceOut = ioChkList[ii].forced_type;
                    cell.ForceID = ioChkList[ii].io_id;
                }
            }
        }

        public void InitForceCellforSGF7(int columnIndex, uint ID)
        {
            CellConnectorStatusInfo cell = (CellConnectorStatusInfo)this.IOdataItem[columnIndex];
            // Marks the cell as a forced output using the given id directly, without searching a
            // check list.
            cell.ForceID = ID;
            cell.ForceOut = 1;
        }

        private string GetPinName(string value)
        {
            // Extracts the pin from a connector name. It takes the text between "(" and the first
            // comma, or between "(" and ")", or the text before the first comma. When none of
            // these marks is present, it returns the whole name with spaces removed. For example,
            // "CN1-3,IN" gives "CN1-3". Only that last case removes spaces, because the substrings
            // are cut from the unmodified name.
            string result = value.Replace(" ", "");
            if (-1 != value.IndexOf("("))
            {
                if (-1 != value.IndexOf(","))
                {
                    result = value.Substring(value.IndexOf("(") + 1, value.IndexOf(",") - value.IndexOf("(") - 1);
                }
                else
                {
                    result = value.Substring(value.IndexOf("(") + 1, value.IndexOf(")") - value.IndexOf("(") - 1);
                }
            }
            else if (-1 != value.IndexOf(","))
            {
                result = value.Substring(0, value.IndexOf(","));
            }
            return result;
        }

    }
}
