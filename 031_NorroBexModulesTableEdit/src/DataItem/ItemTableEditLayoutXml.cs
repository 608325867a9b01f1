/*
 * Describes the XML layout file of the table editor as nested classes for XmlSerializer, from the
 * root Form element down to individual cells. The nesting runs Form, then Frames, then Frame, then
 * Tables, then Table; each Table holds repeated Rows and Columns groups, which contain Row or
 * Column entries, each with repeated Cells elements. Attributes map to string or uint properties,
 * and repeated children map to List properties. The classes hold no logic, so any check of
 * consistency between the num counts and the actual lists is left to whoever reads them.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace NorroBex.Modules.TableEdit.DataItem
{
    /// <summary>
    /// The outer class only groups the nested types; only ItemTableEditLayoutXml_Form carries
    /// XmlRoot, so it is the type to hand to XmlSerializer.
    /// </summary>
    public class ItemTableEditLayoutXml
    {
        public ItemTableEditLayoutXml()
        {

        }

        [XmlRoot("Form")]
        public class ItemTableEditLayoutXml_Form
        {
            /// <summary>
            /// An attribute that is absent from the file leaves the property at null here, or at 0
            /// for the uint attributes.
            /// </summary>
            [XmlAttribute("version")]
            public string _version { get; set; }

            [XmlElement("Frames")]
            public TableEditLayoutXml_Frames _frames { get; set; }
        }

        public class TableEditLayoutXml_Frames
        {
            /// <summary>
            /// This count is read as it stands and is not checked against the number of Frame
            /// elements that _frameList receives.
            /// </summary>
            [XmlAttribute("num")]
            public uint _num { get; set; }

            /// <summary>
            /// XmlElement on a List maps repeated Frame elements that sit directly under Frames,
            /// with no extra wrapper element.
            /// </summary>
            [XmlElement("Frame")]
            public List<TableEditLayoutXml_Frame> _frameList { get; set; }
        }

        public class TableEditLayoutXml_Frame
        {
            [XmlAttribute("no")]
            public uint _no { get; set; }

            [XmlAttribute("kind")]
            public string _kind { get; set; }

            [XmlElement("Tables")]
            public TableEditLayoutXml_Tables _tables { get; set; }
        }

        public class TableEditLayoutXml_Tables
        {
            [XmlAttribute("num")]
            public uint _num { get; set; }

            [XmlElement("Table")]
            public List<TableEditLayoutXml_Table> _tableList { get; set; }
        }

        public class TableEditLayoutXml_Table
        {
            [XmlAttribute("no")]
            public uint _no { get; set; }

            [XmlAttribute("labelId")]
            public uint _labelId { get; set; }

            [XmlAttribute("layout")]
            public string _layout { get; set; }

            [XmlAttribute("rowsNum")]
            public uint _rowsNum { get; set; }

            /// <summary>
            /// The file attribute is named colsNum; the property name differs, so searches for one
            /// name will not find the other.
            /// </summary>
            [XmlAttribute("colsNum")]
            public uint _columnsNum { get; set; }

            /// <summary>
            /// Rows elements repeat directly under Table, so a table can have several row groups,
            /// each with its own type and parameterId.
            /// </summary>
            [XmlElement("Rows")]
            public List<TableEditLayoutXml_Rows> _rowsList { get; set; }

            [XmlElement("Columns")]
            public List<TableEditLayoutXml_Columns> _columnsList { get; set; }
        }

        public class TableEditLayoutXml_Rows
        {
            [XmlAttribute("no")]
            public uint _no { get; set; }

            [XmlAttribute("labelId")]
            public uint _labelId { get; set; }

            [XmlAttribute("parameterId")]
            public uint _parameterId { get; set; }

            [XmlAttribute("type")]
            public string _type { get; set; }

            [XmlAttribute("num")]
            public uint _num { get; set; }

            /// <summary>
            /// A Rows group holds its Row entries as repeated Row elements; the Columns group
            /// mirrors this with Column elements.
            /// </summary>
            [XmlElement("Row")]
            public List<TableEditLayoutXml_Row> _rowList { get; set; }
        }

        public class TableEditLayoutXml_Columns
        {
            [XmlAttribute("no")]
            public uint _no { get; set; }

            [XmlAttribute("labelId")]
            public uint _labelId { get; set; }

            [XmlAttribute("parameterId")]
            public uint _parameterId { get; set; }

            [XmlAttribute("type")]
            public string _type { get; set; }

            [XmlAttribute("num")]
            public uint _num { get; set; }

            [XmlElement("Column")]
            public List<TableEditLayoutXml_Column> _columnList { get; set; }
        }
        public class TableEditLayoutXml_Row
        {
            [XmlAttribute("no")]
            public uint _no { get; set; }

            [XmlAttribute("type")]
            public string _type { get; set; }

            [XmlAttribute("labelId")]
            public uint _labelId { get; set; }

            [XmlAttribute("parameterId")]
            public uint _parameterId { get; set; }

            [XmlAttribute("num")]
            public uint _num { get; set; }

            /// <summary>
            /// Each Cells element deserializes into one TableEditLayoutXml_Cell, so a row with
            /// three cells contains three Cells elements.
            /// </summary>
            [XmlElement("Cells")]
            public List<TableEditLayoutXml_Cell> _cellList { get; set; }
        }

        public class TableEditLayoutXml_Column
        {
            [XmlAttribute("no")]
            public uint _no { get; set; }

            [XmlAttribute("type")]
            public string _type { get; set; }

            [XmlAttribute("labelId")]
            public uint _labelId { get; set; }

            [XmlAttribute("parameterId")]
            public uint _parameterId { get; set; }

            [XmlAttribute("num")]
            public uint _num { get; set; }

            [XmlElement("Cells")]
            public List<TableEditLayoutXml_Cell> _cellList { get; set; }
        }

        /// <summary>
        /// Every cell attribute except type is a uint, so a non-numeric value in the file makes
        /// deserialization throw, while a missing one gives 0.
        /// </summary>
        public class TableEditLayoutXml_Cell
        {
            [XmlAttribute("type")]
            public string _type { get; set; }

            [XmlAttribute("labelId")]
            public uint _labelId { get; set; }

            [XmlAttribute("prefix")]
            public uint _prefix { get; set; }

            [XmlAttribute("suffix")]
            public uint _suffix { get; set; }

            [XmlAttribute("startVal")]
            public uint _startVal { get; set; }

            [XmlAttribute("endVal")]
            public uint _endVal { get; set; }

            [XmlAttribute("offset")]
            public uint _offset{ get; set; }
        }
    }
}
