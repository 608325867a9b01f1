/*
 * In-memory tree describing a table-edit layout. A form holds a version and a frames container,
 * and each frame holds a tables container. Each table holds lists of row groups and column groups,
 * each group lists rows or columns, and rows and columns each list cells carrying per-parameter
 * attributes. Every container constructor stores a declared count and creates an empty list, so
 * the count matches the list length only if whoever fills the list keeps them equal. Nothing here
 * parses or validates values.
 */
using System;
using System.Collections.Generic;
using System.Xml.XPath;
using Microsoft.Practices.Prism.Mvvm;

namespace NorroBex.Modules.TableEdit.Models
{
    public class TableEditModel
    {
        /// <summary>
        /// The constructor leaves this null, so it must be assigned before the tree is walked.
        /// </summary>
        public TableEditModel_Form _root;
        public TableEditModel()
        {
        }

        #region ---- サブクラス ----
        /// <summary>
        /// Top node: keeps the version text and builds its frames container from the frame count n,
        /// with an empty frame list.
        /// </summary>
        public class TableEditModel_Form
        {
            public String _version { get; set; }
            public TableEditModel_Frames _frames { get; set; }

            public TableEditModel_Form(String v, uint n)
            {
                _version = v;
                _frames = new TableEditModel_Frames(n);
            }
        }

        /// <summary>
        /// Holds the declared frame count beside a list that starts empty; adding frames does not
        /// update _num.
        /// </summary>
        public class TableEditModel_Frames
        {
            public uint _num { get; set; }
            public List<TableEditModel_Frame> _frameList { get; set; }

            public TableEditModel_Frames(uint n)
            {
                _num = n;
                _frameList = new List<TableEditModel_Frame>();
            }
        }

        /// <summary>
        /// One frame: its number, kind text and a tables container created with the table count
        /// num.
        /// </summary>
        public class TableEditModel_Frame
        {
            public uint _no { get; set; }
            public String _kind { get; set; }
            public TableEditModel_Tables _tables { get; set; }

            public TableEditModel_Frame(uint no, String k, uint num)
            {
                _no = no;
                _kind = k;
                _tables = new TableEditModel_Tables(num);
            }
        }

        /// <summary>
        /// Same pattern as TableEditModel_Frames: _num is stored as given and _tableList starts
        /// empty.
        /// </summary>
        public class TableEditModel_Tables
        {
            public uint _num { get; set; }
            public List<TableEditModel_Table> _tableList { get; set; }

            public TableEditModel_Tables(uint n)
            {
                _num = n;
                _tableList = new List<TableEditModel_Table>();
            }
        }

        /// <summary>
        /// One table. _rowsNum and _columnsNum are declared group counts, while _rowsList and
        /// _columnsList start empty and must be filled separately; the counts are never checked
        /// against the lists.
        /// </summary>
        public class TableEditModel_Table
        {
            public uint _no { get; set; }
            public uint _labelId { get; set; }
            public String _label { get; set; }
            public String _layout { get; set; }
            public uint _rowsNum { get; set; }
            public uint _columnsNum { get; set; }
            public List<TableEditModel_Rows> _rowsList { get; set; }
            public List<TableEditModel_Columns> _columnsList { get; set; }

            public TableEditModel_Table(uint no, uint labelId, string label, string layout, uint rowsNum, uint columnsNum)
            {
                _no = no;
                _labelId = labelId;
                _label = label;
                _layout = layout;
                _rowsNum = rowsNum;
                _columnsNum = columnsNum;
                _rowsList = new List<TableEditModel_Rows>();
                _columnsList = new List<TableEditModel_Columns>();
            }
        }

        /// <summary>
        /// Group of rows with its own label and parameter id; _num is the declared row count for
        /// _rowList.
        /// </summary>
        public class TableEditModel_Rows
        {
            public uint _no { get; set; }
            public uint _labelId { get; set; }
            public uint _parameterId { get; set; }
            public String _label { get; set; }
            public String _type { get; set; }
            public uint _num { get; set; }
            public List<TableEditModel_Row> _rowList { get; set; }

            /// <summary>
            /// Argument order is (no, labelId, parameterId, label, type, num), which differs from
            /// TableEditModel_Row's constructor, so positional calls must match the class being
            /// built.
            /// </summary>
            public TableEditModel_Rows(uint no, uint labelId, uint parameterId, string label, string type, uint num)
            {
                _no = no;
                _labelId = labelId;
                _parameterId = parameterId;
                _label = label;
                _type = type;
                _num = num;
                _rowList = new List<TableEditModel_Row>();
            }
        }

        /// <summary>
        /// Column counterpart of TableEditModel_Rows, with the same fields and constructor argument
        /// order.
        /// </summary>
        public class TableEditModel_Columns
        {
            public uint _no { get; set; }
            public uint _labelId { get; set; }
            public uint _parameterId { get; set; }
            public string _label { get; set; }
            public string _type { get; set; }
            public uint _num { get; set; }
            public List<TableEditModel_Column> _columnList { get; set; }

            public TableEditModel_Columns(uint no, uint labelId, uint parameterId, string label, string type, uint num)
            {
                _no = no;
                _labelId = labelId;
                _parameterId = parameterId;
                _label = label;
                _type = type;
                _num = num;
                _columnList = new List<TableEditModel_Column>();
            }
        }

        /// <summary>
        /// One row: _num is the declared cell count and _cellList starts empty.
        /// </summary>
        public class TableEditModel_Row
        {
            public uint _no { get; set; }
            public string _type { get; set; }
            public uint _labelId { get; set; }
            public string _label { get; set; }
            public uint _parameterId { get; set; }
            public uint _num { get; set; }
            public List<TableEditModel_Cell> _cellList { get; set; }

            /// <summary>
            /// Takes (no, type, labelId, label, parameterId, num): type comes second and
            /// parameterId fifth, unlike the group classes.
            /// </summary>
            public TableEditModel_Row(uint no, string type, uint labelId, string label, uint parameterId, uint num)
            {
                _no = no;
                _type = type;
                _labelId = labelId;
                _label = label;
                _parameterId = parameterId;
                _num = num;
                _cellList = new List<TableEditModel_Cell>();
            }
        }

        /// <summary>
        /// Column counterpart of TableEditModel_Row, with the same constructor argument order.
        /// </summary>
        public class TableEditModel_Column
        {
            public uint _no { get; set; }
            public string _type { get; set; }
            public uint _labelId { get; set; }
            public uint _parameterId { get; set; }
            public string _label { get; set; }
            public uint _num { get; set; }
            public List<TableEditModel_Cell> _cellList { get; set; }

            public TableEditModel_Column(uint no, string type, uint labelId, string label, uint parameterId, uint num)
            {
                _no = no;
                _type = type;
                _labelId = labelId;
                _label = label;
                _parameterId = parameterId;
                _num = num;
                _cellList = new List<TableEditModel_Cell>();
            }
        }

        /// <summary>
        /// One cell holding a parameter's display, address, unit, range and access attributes;
        /// every value is settable and none is checked against another.
        /// </summary>
        public class TableEditModel_Cell
        {
            public string _type { get; set; }
            public uint _labelId { get; set; }
            public string _label { get; set; }
            public uint _prefix { get; set; }
            public uint _suffix { get; set; }
            public uint _startVal { get; set; }
            public uint _endVal { get; set; }
            public uint _offset { get; set; }

            public uint ComponentId { get; set; }

            public bool ClassFlg { get; set; }
            public long ClassNo { get; set; }
            public int ClassPos { get; set; }
            public string ClassPosNm { get; set; }

            /// <summary>
            /// Backed by a dictionary created with the cell, so reads return an empty map rather
            /// than null until the setter replaces it; assigning null is not blocked.
            /// </summary>
            public Dictionary<uint, string> ClassDecContent
            {
                get
                {
                    return _classDecContent;
                }
                set
                {
                    _classDecContent = value;
                }
            }
            private Dictionary<uint, string> _classDecContent = new Dictionary<uint, string>();

            public long ParameterId { get; set; }
            public string UserConstant { get; set; }
            public uint CategoryNameId { get; set; }
            public string CategoryName { get; set; }
            public string ParameterName { get; set; }
            /// <summary>
            /// The constructor sets NonvolatileAddress to -1, so an unassigned address reads as -1
            /// rather than 0.
            /// </summary>
            public long NonvolatileAddress { get; set; }
            /// <summary>
            /// The constructor does not assign NonvolatileAddressOffset, but it still starts at
            /// zero as the uint default.
            /// </summary>
            public uint NonvolatileAddressOffset { get; set; }
            public uint NonvolatileAddressOffsetBit { get; set; }
            public uint NonvolatileAddressValidBit { get; set; }
            public uint NonvolatileAddressNum { get; set; }
            public long VolatileAddress { get; set; }
            public string Unit { get; set; }
            /// <summary>
            /// Starts at 0, not 1, so a raw value multiplied by it before it is set becomes 0.
            /// </summary>
            public float UnitMultiplier { get; set; }
            public string UnitName { get; set; }
            public long NibbleDataId { get; set; }
            public long DecDataId { get; set; }
            public long DecdataNum { get; set; }
            public int Size { get; set; }
            /// <summary>
            /// Max and Min both start at zero, giving a fresh cell a zero-width range; MaxCheck and
            /// MinCheck are separate int fields.
            /// </summary>
            public double Max { get; set; }
            public double Min { get; set; }
            public int MaxCheck { get; set; }
            public int MinCheck { get; set; }
            public int InitialValue { get; set; }
            public int EditType { get; set; }
            public int DispType { get; set; }
            public int VisibleType { get; set; }
            public int Flash { get; set; }
            public int UserLevel { get; set; }
            public int AccessLevel { get; set; }
            public uint SvControlType { get; set; }
            public int ControlMode { get; set; }
            public int EffectiveTiming { get; set; }
            public string ParameterHelp { get; set; }
            public int IsReadOnly { get; set; }

            /// <summary>
            /// Sets strings to empty rather than null and numbers to zero, except
            /// NonvolatileAddress, which gets -1.
            /// </summary>
            public TableEditModel_Cell()
            {
                _type = "";
                _labelId = 0;
                _label = "";
                _prefix = 0;
                _suffix = 0;
                _startVal = 0;
                _endVal = 0;
                _offset = 0;
                ComponentId = 0;
                ClassFlg = false;
                ClassNo = 0;
                ClassPos = 0;
                ClassPosNm = "";
                ParameterId = 0;
                UserConstant = "";
                CategoryNameId = 0;
                CategoryName = "";
                ParameterName = "";
                NonvolatileAddress = -1;
                NonvolatileAddressOffsetBit = 0;
                NonvolatileAddressValidBit = 0;
                NonvolatileAddressNum = 0;
                VolatileAddress = 0;
                Unit = "";
                UnitMultiplier = 0;
                UnitName = "";
                NibbleDataId = 0;
                DecDataId = 0;
                DecdataNum = 0;
                Size = 0;
                Max = 0;
                Min = 0;
                MaxCheck = 0;
                MinCheck = 0;
                InitialValue = 0;
                EditType = 0;
                DispType = 0;
                VisibleType = 0;
                Flash = 0;
                UserLevel = 0;
                AccessLevel = 0;
                SvControlType = 0;
                ControlMode = 0;
                EffectiveTiming = 0;
                ParameterHelp = "";
                IsReadOnly = 0;
            }
        }
        #endregion
    }

}
