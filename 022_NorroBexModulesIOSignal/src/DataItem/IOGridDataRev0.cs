/*
 * Holds the cell model for one row of an IO assignment grid, where each cell of IOdataItem is
 * addressed by an absolute column index: info cells come first, then a connector span bounded by
 * connectorStartIndex and connectorEndIndex, then servo cells. InitInfoCell and InitServoCell fill
 * the fixed cells. InitConnectorCell picks a layout from mdmode and alloctype, resets every span
 * cell with its read-only state, puts the signal name on the cell chosen from signalInfo.Index
 * through a matching SetIOSignalName method, and only then writes connector names. The public
 * SetIOSignalName methods also serve later clicks: an empty cell takes the signal name and the
 * rest of the span is cleared, while a filled connector cell flips its (H)/(L) suffix.
 */
using System.Collections.Generic;
using System.Linq;
using NorroBex.Infrastructure.Interfaces;

namespace NorroBex.Modules.IOSignal.DataItem
{
    /// <summary>
    /// Represents IO grid constructed of cell connect information etc.
    /// </summary>
    public class IOGridDataRev0 : IOGridData
    {
        #region Constructor
        /// <summary>
        /// Initializes a new instance of the <see cref="IOGridDataRev0"/> class.
        /// </summary>
        /// <param name="signalData">IO signal data.</param>
        /// <param name="infoNum">Column number of IO data.</param>
        /// <param name="connectorNum">Connector number.</param>
        /// <param name="commnNum">Common number.</param>
        /// <param name="servoNum">Servo number.</param>
        public IOGridDataRev0(IOSignalData signalData, int infoNum, int connectorNum, int commnNum, int servoNum)
        {
            // The four column counts are kept only by this constructor; the second constructor
            // leaves these readonly fields at their default of 0.
            this.SignalData = signalData;
            this.infoColumnMax = infoNum;
            this.connectorColumnMax = connectorNum;
            this.connectorCommonColumnMax = commnNum;
            this.servoColumnMax = servoNum;

            // This class addresses the cells as infoNum info cells, then connectorNum plus
            // commnNum cells forming the connector span, then servoNum servo cells, so servo cells
            // start right after connectorEndIndex.
            this.IOdataItem = new CellIODatas(infoNum, connectorNum, commnNum, servoNum);

            // Both indices stay -1 when connectorNum is 0, so the row has no connector span; a
            // common count alone never opens one.
            this.connectorStartIndex = -1;
            this.connectorEndIndex = -1;

            if (connectorNum > 0)
            {
                this.connectorStartIndex = infoNum;
                // The span covers connector and common cells together and its end is inclusive:
                // with infoNum 3, connectorNum 8 and commnNum 2 the span is cells 3 to 12 and the
                // first servo cell is 13.
                this.connectorEndIndex = infoNum + connectorNum + commnNum - 1;
            }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="IOGridDataRev0"/> class.
        /// </summary>
        /// <param name="signalData">IO signal data.</param>
        /// <param name="colNum">Column number of IO data.</param>
        /// <param name="infoNum">Number of info part cell.</param>
        /// <param name="connectorNum">Connector number.</param>
        public IOGridDataRev0(IOSignalData signalData, int colNum, int infoNum, int connectorNum)
        {
            this.SignalData = signalData;
            // This form builds colNum cells as a plain status row; because infoColumnMax stays 0
            // here, InitInfoCell returns without change for every column index on such an
            // instance.
            this.IOdataItem = new CellIODatas(colNum);

            // Each cell is marked as a connector status cell showing a dash, keeps its own
            // position as ColumnIndex and gets RowIndex -1 rather than a grid row.
            for (int i = 0; i < colNum; i++)
            {
                this.IOdataItem[i].DispValue = "-";
                this.IOdataItem[i].Type = CellDataType.CONNECTER_STATUS;
                this.IOdataItem[i].ColumnIndex = i;
                this.IOdataItem[i].RowIndex = -1;
            }

            this.connectorStartIndex = infoNum;
            // Here the span has no common part: with infoNum 2 and connectorNum 9 it covers cells
            // 2 to 10.
            this.connectorEndIndex = infoNum + connectorNum - 1;
        }
        #endregion

        #region Property
        /// <summary>
        /// Gets the start index of connector column in the IO data.
        /// </summary>
        public int connectorStartIndex { get; private set; }

        /// <summary>
        /// Gets the end index of connector column in the IO data.
        /// </summary>
        public int connectorEndIndex { get; private set; }
        #endregion

        #region Method
        /// <summary>
        /// Initializes cell data of signal info part.
        /// </summary>
        /// <param name="dispValue">Displayed value in the cell.</param>
        /// <param name="columnIndex">Column index of this cell starting from 0 corresponds to "Servo No .".</param>
        /// <param name="rowIndex">Row index of this cell in IO grid.</param>
        public void InitInfoCell(string dispValue, int columnIndex, int rowIndex)
        {
            // Indices outside 0 to infoColumnMax - 1 are ignored without error, so this call never
            // touches connector or servo cells.
            if (columnIndex < 0 || columnIndex >= this.infoColumnMax)
            {
                return;
            }

            // The cell is relabeled as INFO whatever type it had, and ColumnIndex matches the
            // absolute position used to reach it.
            this.IOdataItem[columnIndex].DispValue = dispValue;
            this.IOdataItem[columnIndex].Type = CellDataType.INFO;
            this.IOdataItem[columnIndex].ColumnIndex = columnIndex;
            this.IOdataItem[columnIndex].RowIndex = rowIndex;
        }

        /// <summary>
        /// Initializes cell data of servo connector info part.
        /// </summary>
        /// <param name="name">Name of signal in the servo.</param>
        /// <param name="dispValue">Displayed value in the cell.</param>
        /// <param name="columnIndex">Column index of this cell starting from 0 corresponds to "Servo No .".</param>
        /// <param name="rowIndex">Row index of this cell in IO grid.</param>
        public void InitServoCell(string name, string dispValue, int columnIndex, int rowIndex)
        {
            // A columnIndex at or beyond servoColumnMax is dropped; servo columns are counted from
            // 0, relative to the first cell after the connector span.
            if (this.servoColumnMax < 0 || columnIndex >= this.servoColumnMax)
            {
                return;
            }

            // With connectorEndIndex 12, as in the first constructor's example, servo column 0
            // lands on cell 13 and servo column 2 on cell 15.
            int index = this.connectorEndIndex + 1 + columnIndex;
            // The hard cast throws InvalidCastException if the cell there is not a
            // CellConnectInfo, so servo cells must be built as connect cells.
            CellConnectInfo cell = (CellConnectInfo)this.IOdataItem[index];

            cell.SignalName = name;
            cell.DispValue = dispValue;
            cell.Type = CellDataType.INFO;
            // Connector cells store their absolute position, but a servo cell stores its
            // servo-relative column index here.
            cell.ColumnIndex = columnIndex;
            cell.RowIndex = rowIndex;
        }

        /// <summary>
        /// Initializes cell data of single connector part.
        /// </summary>
        /// <param name="connectorList">Information list of input connector.</param>
        /// <param name="signalName">Signal name in servo.</param>
        /// <param name="signalInfo">Information of IO signal.</param>
        /// <param name="rowIndex">Row index of this cell in IO grid.</param>
        /// <param name="alloctype">Slot layout type.</param>
        /// <param name="allocmode">Slot layout mode.</param>
        /// <param name="extaxis">External axis number.</param>
        public void InitConnectorCell(List<EvlavanServoINPUTPHYSICALINFO> connectorList, string signalName, IOSignalInfo signalInfo, int rowIndex, uint alloctype, uint allocmode, uint extaxis, uint mdmode)
        {
            // mdmode 1 takes precedence over alloctype, so alloctype 2 selects the 7WSTD layout
            // only when mdmode is not 1; every other case uses the standard layout, which ignores
            // connectorList, allocmode and extaxis.
            if (mdmode == 1)
            {
                this.SetCellConnectInfoMD(connectorList, signalName, signalInfo, rowIndex);
            }
            else if (alloctype == 2)
            {
                this.SetCellConnectInfo7WSTD(connectorList, signalName, signalInfo, rowIndex, allocmode, extaxis);
            }
            else
            {
                this.SetCellConnectInfo(signalName, signalInfo, rowIndex);
            }

            // Connector names are written after the layout step because every layout method resets
            // ConnectorName to empty on each span cell; writing them first would erase them.
            for (int i = 0; i < connectorList.Count; i++)
            {
                // Entry i of connectorList names cell infoColumnMax + i, which is
                // connectorStartIndex + i under the first constructor; the list is matched to
                // cells by position only.
                int index = this.infoColumnMax + i;
                ((CellConnectInfo)this.IOdataItem[index]).ConnectorName = connectorList[i].name;
            }
        }

        /// <summary>
        /// Initializes cell data of single connector part.
        /// </summary>
        /// <param name="connectorList">Information list of input connector.</param>
        /// <param name="signalName">Signal name in servo.</param>
        /// <param name="signalInfo">Information of IO signal.</param>
        /// <param name="rowIndex">Row index of this cell in IO grid.</param>
        /// <param name="alloctype">Slot layout type.</param>
        /// <param name="allocmode">Slot layout mode.</param>
        /// <param name="extaxis">External axis number.</param>
        public void InitConnectorCell(List<EvlavanServoOUTPUTPHYSICALINFO> connectorList, string signalName, IOSignalInfo signalInfo, int rowIndex, uint alloctype, uint allocmode, uint extaxis, uint mdmode)
        {
            // Same dispatch as the input overload; the list's element type selects the output
            // versions of the layout and placement methods.
            if (mdmode == 1)
            {
                this.SetCellConnectInfoMD(connectorList, signalName, signalInfo, rowIndex);
            }
            else if (alloctype == 2)
            {
                this.SetCellConnectInfo7WSTD(connectorList, signalName, signalInfo, rowIndex, allocmode, extaxis);
            }
            else
            {
                this.SetCellConnectInfo(signalName, signalInfo, rowIndex);
            }

            // As in the input overload, names are set last so the layout reset does not clear
            // them.
            for (int i = 0; i < connectorList.Count; i++)
            {
                int index = this.infoColumnMax + i;
                ((CellConnectInfo)this.IOdataItem[index]).ConnectorName = connectorList[i].name;
            }
        }

        /// <summary>
        /// Sets cell connect information to create IO grid.
        /// </summary>
        /// <param name="signalName">Name of signal of ioSignalInfo.</param>
        /// <param name="signalInfo">Signal info including index, status and so on.</param>
        /// <param name="rowIndex">Row index of Cell.</param>
        private void SetCellConnectInfo(string signalName, IOSignalInfo signalInfo, int rowIndex)
        {
            // Every span cell, connector and common alike, is reset to empty text and not-H before
            // the rules below run, so nothing from an earlier signal carries over.
            for (int i = this.connectorStartIndex; i <= this.connectorEndIndex; i++)
            {
                CellConnectInfo cell = (CellConnectInfo)this.IOdataItem[i];
                cell.ConnectorName = string.Empty;
                cell.SignalName = signalName;
                cell.DispValue = string.Empty;
                // Only the cell whose offset from connectorStartIndex equals signalInfo.Index can
                // be marked H below; all others stay L.
                cell.IoStatusHI = false;

                // 反転設定されている場合、H表示
                if (signalInfo.Index == (i - this.connectorStartIndex) &&
                    signalInfo.Status == SignalLayoutStatus.ID_IO_REVERS)
                {
                    cell.IoStatusHI = true;
                }

                cell.ColumnIndex = i;
                cell.RowIndex = rowIndex;

                // ReadOnly is cleared first so that each rule below can only turn it on; any
                // single matching rule greys the cell.
                cell.ReadOnly = false;

                // For every cell before the last two the ReadOnlyList key is the absolute column
                // index plus 1, not the offset in the span: with span 3 to 12, cells 3 to 10 look
                // up keys 4 to 11.
                if ((i < this.connectorEndIndex - 1) && signalInfo.ReadOnlyList.ContainsKey(i + 1))
                {
                    // IOが選択できない場合はグレー表示
                    cell.ReadOnly = true;
                }

                // The second-to-last cell always uses key 8 and the last cell key 9, whatever the
                // span length.
                if ((i == this.connectorEndIndex - 1) && signalInfo.ReadOnlyList.ContainsKey(8))
                {
                    // IOが選択できない場合はグレー表示
                    cell.ReadOnly = true;
                }

                if ((i == this.connectorEndIndex) && signalInfo.ReadOnlyList.ContainsKey(9))
                {
                    // IOが選択できない場合はグレー表示
                    cell.ReadOnly = true;
                }
            }

            // Placement relies on the reset above: the target cell now has empty text, so
            // SetIOSignalName takes its placement branch; if the rules above greyed that cell, the
            // name appears on no cell.
            this.SetIOSignalName(signalInfo.Index + this.infoColumnMax);
        }

        /// <summary>
        /// Sets cell connect information to create IO grid.
        /// </summary>
        /// <param name="connectorList">Connector list.</param>
        /// <param name="signalName">Name of signal of ioSignalInfo.</param>
        /// <param name="signalInfo">Signal info including index, status and so on.</param>
        /// <param name="rowIndex">Row index of Cell.</param>
        /// <param name="allocmode">グリッド配置モード</param>
        /// <param name="extaxis">Number of External Axis</param>
        private void SetCellConnectInfo7WSTD(List<EvlavanServoINPUTPHYSICALINFO> connectorList, string signalName, IOSignalInfo signalInfo, int rowIndex, uint allocmode, uint extaxis)
        {
            // Unlike the standard layout, a reversed signal marks every cell H here; the placement
            // at the end then sets IoStatusHI false on every cell except the chosen one, unless
            // placement stops early on a greyed or non-connect target.
            for (int i = this.connectorStartIndex; i <= this.connectorEndIndex; i++)
            {
                CellConnectInfo cell = (CellConnectInfo)this.IOdataItem[i];
                cell.ConnectorName = string.Empty;
                cell.SignalName = signalName;
                cell.DispValue = "";
                cell.IoStatusHI = false;

                // 反転設定されている場合、H表示
                if (signalInfo.Status == SignalLayoutStatus.ID_IO_REVERS)
                {
                    cell.IoStatusHI = true;
                }

                cell.ColumnIndex = i;
                cell.RowIndex = rowIndex;

                cell.ReadOnly = false;

                // Mode 1 greys cells by each connector's pin number, while other modes greys them
                // by position inside the signal's axis block.
                if (allocmode == 1)
                {
                    // In mode 1 only cells before the last two are checked, so the last two cells
                    // of the span stay selectable regardless of ReadOnlyList.
                    if (i < this.connectorEndIndex - 1)
                    {
                        // Cells that belong to another external axis cannot be chosen for this
                        // signal. Note that connectorList is indexed by i - connectorStartIndex,
                        // not by the absolute grid index i.
                        if (connectorList[i - this.connectorStartIndex].ExtAxis != extaxis)
                        {
                            cell.ReadOnly = true;
                        }

                        try
                        {
                            // The key is the connector's pin number plus 1, not its position in
                            // the list.
                            int no = int.Parse(connectorList[i - this.connectorStartIndex].pinNo);
                            if (signalInfo.ReadOnlyList.ContainsKey(no + 1) ||
                                connectorList[i - this.connectorStartIndex].name.Contains("Reserve"))
                            {
                                cell.ReadOnly = true;
                            }
                        }
                        catch
                        {
                            // The catch takes any exception from the parse or the lookups inside
                            // the try, such as a null, non-numeric or out-of-range pinNo, and
                            // greys the cell instead of failing the whole layout.
                            cell.ReadOnly = true;
                        }
                    }
                }
                else
                {
                    // The last two cells skip this block and are handled by the key 8 and key 9
                    // checks further down.
                    if (i < this.connectorEndIndex - 1)
                    {
                        int tempExtAxis = 1;
                        int tempExtAxisAddr = 0;
                        do
                        {
                            // tempExtAxisAddr sums the connector counts of axes 1 to extaxis - 1,
                            // but the do-while always counts axis 1 once: with six connectors on
                            // each of axes 1 and 2, extaxis 0, 1 or 2 gives 6 and extaxis 3 gives
                            // 12. The value is the same on every pass of the outer loop.
                            tempExtAxisAddr += connectorList.Count(p => p.ExtAxis == tempExtAxis);
                        } while (++tempExtAxis < extaxis);

                        // Here connectorList is indexed by the absolute column i, so the list must
                        // have an entry for each absolute index up to connectorEndIndex - 2.
                        if (connectorList[i].ExtAxis != extaxis)
                        {
                            cell.ReadOnly = true;
                        }


                        // For axis 1 the key is the absolute index plus 1 and applies only to
                        // cells before connectorStartIndex + tempExtAxisAddr; an extaxis of 0
                        // matches neither branch, leaving only the axis mismatch check.
                        if (extaxis == 1)
                        {
                            if (i < this.connectorStartIndex + tempExtAxisAddr)
                            {

                                if (signalInfo.ReadOnlyList.ContainsKey(i + 1) ||
                                    connectorList[i].name.Contains("Reserve"))
                                {
                                    cell.ReadOnly = true;
                                }
                            }
                        }
                        else if (2 <= extaxis)
                        {
                            if (i < this.connectorStartIndex + tempExtAxisAddr)
                            {
                                // Cells before this axis's block skip the key lookup; ending the
                                // pass early here also skips the key 8 and 9 checks, which could
                                // not match anyway because they concern only the last two cells.
                                continue;
                            }

                            // The key is renumbered within the axis block: with tempExtAxisAddr 6,
                            // cell 9 looks up key 4.
                            if (signalInfo.ReadOnlyList.ContainsKey(i + 1 - tempExtAxisAddr) ||
                                 connectorList[i].name.Contains("Reserve"))
                            {
                                cell.ReadOnly = true;
                            }
                        }

                    }

                    if ((i == this.connectorEndIndex - 1) && signalInfo.ReadOnlyList.ContainsKey(8))
                    {
                        // IOが選択できない場合はグレー表示
                        cell.ReadOnly = true;
                    }

                    if ((i == this.connectorEndIndex) && signalInfo.ReadOnlyList.ContainsKey(9))
                    {
                        // IOが選択できない場合はグレー表示
                        cell.ReadOnly = true;
                    }
                }

            }

            // The column passed is signalInfo.Index + infoColumnMax; SetIOSignalName7WSTD uses it
            // for its range check and in one index formula, and derives the target cell mostly
            // from the axis counts.
            this.SetIOSignalName7WSTD(connectorList, signalInfo, signalInfo.Index + this.infoColumnMax, allocmode);
        }

        /// <summary>
        /// Sets cell connect information to create IO grid.
        /// </summary>
        /// <param name="connectorList">Connector list.</param>
        /// <param name="signalName">Name of signal of ioSignalInfo.</param>
        /// <param name="signalInfo">Signal info including index, status and so on.</param>
        /// <param name="rowIndex">Row index of Cell.</param>
        /// <param name="allocmode">グリッド配置モード</param>
        private void SetCellConnectInfo7WSTD(List<EvlavanServoOUTPUTPHYSICALINFO> connectorList, string signalName, IOSignalInfo signalInfo, int rowIndex, uint allocmode, uint extaxis)
        {
            // The output layout differs from the input one in three ways: an extaxis of 0 is
            // treated as 1, the checks cover every cell but the last instead of all but the last
            // two, and there are no key 8 or key 9 rules.
            for (int i = this.connectorStartIndex; i <= this.connectorEndIndex; i++)
            {
                CellConnectInfo cell = (CellConnectInfo)this.IOdataItem[i];
                cell.ConnectorName = string.Empty;
                cell.SignalName = signalName;
                cell.DispValue = "";
                cell.IoStatusHI = false;

                // 反転設定されている場合、H表示
                if (signalInfo.Status == SignalLayoutStatus.ID_IO_REVERS)
                {
                    cell.IoStatusHI = true;
                }

                cell.ColumnIndex = i;
                cell.RowIndex = rowIndex;

                cell.ReadOnly = false;

                // The parameter itself is overwritten on the first pass, so the raised value holds
                // for the rest of the loop and for each comparison with a connector's ExtAxis.
                if (extaxis == 0)
                {
                    extaxis = 1;
                }

                if (allocmode == 1)
                {
                    // Only the very last cell of the span is exempt, so in both modes of this
                    // layout it always stays selectable.
                    if (i < this.connectorEndIndex)
                    {
                        // The list is indexed by offset in the span here, and a connector on
                        // another axis greys the cell.
                        if (connectorList[i - this.connectorStartIndex].ExtAxis != extaxis)
                        {
                            cell.ReadOnly = true;
                        }

                        try
                        {
                            // As in the input layout, the pin number plus 1 is the key, and a pin
                            // that cannot be parsed greys the cell through the catch.
                            int no = int.Parse(connectorList[i - this.connectorStartIndex].pinNo);
                            if (signalInfo.ReadOnlyList.ContainsKey(no + 1) ||
                                connectorList[i - this.connectorStartIndex].name.Contains("Reserve"))
                            {
                                cell.ReadOnly = true;
                            }
                        }
                        catch
                        {
                            cell.ReadOnly = true;
                        }
                    }

                }
                else
                {
                    if (i < this.connectorEndIndex)
                    {
                        // Same axis offset as the input layout; because extaxis was raised from 0
                        // to 1 above, the do-while gives the axis-1 count for extaxis 1 or 2.
                        int tempExtAxis = 1;
                        int tempExtAxisAddr = 0;
                        do
                        {
                            tempExtAxisAddr += connectorList.Count(p => p.ExtAxis == tempExtAxis);
                        } while (++tempExtAxis < extaxis);

                        if (connectorList[i].ExtAxis != extaxis)
                        {
                            cell.ReadOnly = true;
                        }

                        if (extaxis == 1)
                        {
                            if (i < this.connectorStartIndex + tempExtAxisAddr)
                            {

                                if (signalInfo.ReadOnlyList.ContainsKey(i + 1) ||
                                    connectorList[i].name.Contains("Reserve"))
                                {
                                    cell.ReadOnly = true;
                                }
                            }
                        }
                        else if (2 <= extaxis)
                        {
                            // This positive test has the same effect as the early continue in the
                            // input layout: cells before this axis's block are left to the
                            // mismatch check alone.
                            if (i >= this.connectorStartIndex + tempExtAxisAddr)
                            {

                                if (signalInfo.ReadOnlyList.ContainsKey(i + 1 - tempExtAxisAddr) ||
                                    connectorList[i].name.Contains("Reserve"))
                                {
                                    cell.ReadOnly = true;
                                }
                            }
                        }

                    }
                }

            }

            // The output placement method maps signalInfo.Index to a cell with its own output
            // rules.
            this.SetIOSignalName7WSTD(connectorList, signalInfo, signalInfo.Index + this.infoColumnMax, allocmode);
        }

        /// <summary>
        /// Sets cell connect information to create IO grid.
        /// </summary>
        /// <param name="connectorList">Connector list.</param>
        /// <param name="signalName">Name of signal of ioSignalInfo.</param>
        /// <param name="signalInfo">Signal info including index, status and so on.</param>
        /// <param name="rowIndex">Row index of Cell.</param>
        private void SetCellConnectInfoMD(List<EvlavanServoINPUTPHYSICALINFO> connectorList, string signalName, IOSignalInfo signalInfo, int rowIndex)
        {
            // The MD layout compares each connector's ExtAxis with signalInfo.ExtAxis, indexes
            // connectorList by the absolute column i, and uses no ReadOnlyList rules.
            for (int i = this.connectorStartIndex; i <= this.connectorEndIndex; i++)
            {
                CellConnectInfo cell = (CellConnectInfo)this.IOdataItem[i];
                cell.ConnectorName = string.Empty;
                cell.SignalName = signalName;
                cell.DispValue = string.Empty;
                cell.IoStatusHI = false;

                // 反転設定されている場合、H表示
                if (signalInfo.Status == SignalLayoutStatus.ID_IO_REVERS)
                {
                    cell.IoStatusHI = true;
                }

                cell.ColumnIndex = i;
                cell.RowIndex = rowIndex;

                cell.ReadOnly = false;

                if ((i < this.connectorEndIndex - 1) && connectorList[i].ExtAxis != signalInfo.ExtAxis)
                {
                    // IOが選択できない場合はグレー表示
                    cell.ReadOnly = true;
                }

                // In the input MD layout the second-to-last cell is always greyed, while the last
                // cell is never greyed.
                if ((i == this.connectorEndIndex - 1))
                {
                    // IOが選択できない場合はグレー表示
                    cell.ReadOnly = true;
                }
            }

            // The MD placement method picks the cell from the count of axis-1 connectors.
            this.SetIOSignalNameMD(connectorList, signalInfo, signalInfo.Index + this.infoColumnMax);
        }

        /// <summary>
        /// Sets cell connect information to create IO grid.
        /// </summary>
        /// <param name="connectorList">Connector list.</param>
        /// <param name="signalName">Name of signal of ioSignalInfo.</param>
        /// <param name="signalInfo">Signal info including index, status and so on.</param>
        /// <param name="rowIndex">Row index of Cell.</param>
        private void SetCellConnectInfoMD(List<EvlavanServoOUTPUTPHYSICALINFO> connectorList, string signalName, IOSignalInfo signalInfo, int rowIndex)
        {
            // The output MD layout checks the axis of every cell but the last and forces no cell
            // to read-only, so the last cell always stays selectable.
            for (int i = this.connectorStartIndex; i <= this.connectorEndIndex; i++)
            {
                CellConnectInfo cell = (CellConnectInfo)this.IOdataItem[i];
                cell.ConnectorName = string.Empty;
                cell.SignalName = signalName;
                cell.DispValue = string.Empty;
                cell.IoStatusHI = false;

                // 反転設定されている場合、H表示
                if (signalInfo.Status == SignalLayoutStatus.ID_IO_REVERS)
                {
                    cell.IoStatusHI = true;
                }

                cell.ColumnIndex = i;
                cell.RowIndex = rowIndex;

                cell.ReadOnly = false;

                if ((i < this.connectorEndIndex) && connectorList[i].ExtAxis != signalInfo.ExtAxis)
                {
                    // IOが選択できない場合はグレー表示
                    cell.ReadOnly = true;
                }
            }

            // Output MD placement finds the target by walking connectorList for this signal's
            // axis.
            this.SetIOSignalNameMD(connectorList, signalInfo, signalInfo.Index + this.infoColumnMax);
        }

        /// <summary>
        /// Sets cell connect overlap.
        /// </summary>
        /// <param name="columnIndex">Index of column.</param>
        /// <param name="overlap">Whether overlap.</param>
        public void SetCellConnectOverlap(int columnIndex, bool overlap)
        {
            // No range check is done here; the cast throws if the cell at columnIndex is not a
            // CellConnectInfo.
            CellConnectInfo cell = (CellConnectInfo)this.IOdataItem[columnIndex];
            // The overlap flag is sticky: once true, this method never sets it back to false.
            if (!cell.OverLap)
            {
                cell.OverLap = overlap;
            }
        }

        /// <summary>
        /// Sets IO signal name.
        /// </summary>
        /// <param name="columnIndex">Index of column clicked in IO grid.</param>
        public void SetIOSignalName(int columnIndex)
        {
            // Only absolute column indices inside the connector span are accepted.
            if (columnIndex < this.connectorStartIndex || columnIndex > this.connectorEndIndex)
            {
                return;
            }

            // The soft cast lets a cell of another type end the call quietly, while the loop
            // further down casts every span cell directly and would throw on such a cell.
            CellConnectInfo cell = this.IOdataItem[columnIndex] as CellConnectInfo;
            if (cell == null)
            {
                // Not a relation cell
                return;
            }

            // A greyed cell ignores both toggling and placement.
            if (cell.ReadOnly)
            {
                return;
            }

            // A filled CONNECTER cell means the current assignment was clicked again: the H/L
            // state flips and the text is rebuilt from SignalName, so a SignalName S shows S(L)
            // after S(H). A filled cell of any other type falls through both branches and is left
            // unchanged.
            if ((cell.Type == CellDataType.CONNECTER) && (cell.DispValue != string.Empty))
            {
                // Reverse display and H/L
                cell.IoStatusHI = !cell.IoStatusHI;
                if (cell.IoStatusHI)
                {
                    cell.DispValue = cell.SignalName + "(H)";
                }
                else
                {
                    cell.DispValue = cell.SignalName + "(L)";
                }

                return;
            }

            // An empty cell receives the signal: the loop writes the name on the target and clears
            // text and H state on every other span cell, so at most one span cell shows the signal
            // afterwards.
            if (cell.DispValue == string.Empty)
            {
                for (int i = this.connectorStartIndex; i <= this.connectorEndIndex; i++)
                {
                    cell = (CellConnectInfo)this.IOdataItem[i];

                    if (i == columnIndex)
                    {
                        // SignalName comes from the cell as the layout step set it; a CONNECTER
                        // cell keeps its current IoStatusHI, which is how a reversed signal marked
                        // H by the layout methods appears as (H).
                        cell.DispValue = cell.SignalName;
                        if (cell.Type == CellDataType.CONNECTER)
                        {
                            if (cell.IoStatusHI)
                            {
                                cell.DispValue += "(H)";
                                cell.IoStatusHI = true;
                            }
                            else
                            {
                                cell.DispValue += "(L)";
                                cell.IoStatusHI = false;
                            }
                        }
                    }
                    else
                    {
                        // Clearing IoStatusHI on the other cells leaves the target as the only
                        // cell that can carry H after placement.
                        cell.DispValue = string.Empty;
                        cell.IoStatusHI = false;
                    }
                }
            }
        }

        /// <summary>
        /// Sets IO signal name.
        /// </summary>
        /// <param name="columnIndex">Index of column clicked in IO grid.</param>
        public void SetIOSignalName7WSTD(List<EvlavanServoINPUTPHYSICALINFO> connectorList, IOSignalInfo signalInfo, int columnIndex, uint allocmode)
        {
            // columnIndex gates the call and, in mode 1, is a base for the target; otherwise the
            // cell is derived from signalInfo and connectorList.
            if (columnIndex < this.connectorStartIndex || columnIndex > this.connectorEndIndex)
            {
                return;
            }

            // gridCnt[k] counts connectors on axis k + 1, growing to the highest axis seen;
            // entries with ExtAxis 0 or less are ignored. Example: ExtAxis values 1, 1, 1, 2, 2
            // give gridCnt [3, 2].
            List<int> gridCnt = new List<int>();
            int extAxis = signalInfo.ExtAxis;
            for (int i = 0; i < connectorList.Count; i++)
            {
                if (connectorList[i].ExtAxis > 0)
                {
                    if (gridCnt.Count < connectorList[i].ExtAxis)
                    {
                        for (int j = gridCnt.Count; j < connectorList[i].ExtAxis; j++)
                        {
                            gridCnt.Add(0);
                        }
                    }

                    gridCnt[connectorList[i].ExtAxis - 1]++;
                }
            }


            int offset = 0;

            // offset is the number of connectors on all lower axes: for extAxis 2 and gridCnt [3,
            // 2] it is 3. signalInfo.ExtAxis must be at least 1 and no more than gridCnt.Count, or
            // the gridCnt lookups throw.
            for (int i = 0; i < extAxis - 1; i++)
            {
                offset += gridCnt[i];
            }


            int connecterInedex = 0;

            if (allocmode == 1)
            {
                // In mode 1 the two indices just past this axis's connector count select the last
                // two cells: with gridCnt [3, 2] and extAxis 2, Index 2 goes to connectorEndIndex
                // - 1 and Index 3 to connectorEndIndex.
                if (signalInfo.Index == gridCnt[extAxis - 1])
                {
                    connecterInedex = this.connectorEndIndex - 1;
                }
                else if (signalInfo.Index == gridCnt[extAxis - 1] + 1)
                {
                    connecterInedex = this.connectorEndIndex;
                }
                else
                {
                    // Any other Index adds the lower-axis offset to the absolute column: with
                    // infoColumnMax 4, Index 0 and offset 3 the target is cell 7.
                    connecterInedex = columnIndex + offset;
                }
            }
            else
            {

                // Otherwise an Index inside this axis's count maps to connectorStartIndex + offset
                // + Index, while Index 7 and 8 are fixed to the last two cells.
                if (signalInfo.Index < gridCnt[extAxis - 1])
                {
                    connecterInedex = signalInfo.Index + offset + this.connectorStartIndex;
                }
                else if (signalInfo.Index == 7)
                {
                    connecterInedex = this.connectorEndIndex - 1;
                }
                else if (signalInfo.Index == 8)
                {
                    // Any other Index leaves connecterInedex at 0, so the lookup below reads cell
                    // 0.
                    connecterInedex = this.connectorEndIndex;
                }
            }

            // From here on the logic matches SetIOSignalName, but the placement loop compares
            // against the derived connecterInedex rather than columnIndex.
            CellConnectInfo cell = this.IOdataItem[connecterInedex] as CellConnectInfo;
            if (cell == null)
            {
                // Not a relation cell
                return;
            }

            if (cell.ReadOnly)
            {
                return;
            }

            if ((cell.Type == CellDataType.CONNECTER) && (cell.DispValue != string.Empty))
            {
                // Reverse display and H/L
                cell.IoStatusHI = !cell.IoStatusHI;
                if (cell.IoStatusHI)
                {
                    cell.DispValue = cell.SignalName + "(H)";
                }
                else
                {
                    cell.DispValue = cell.SignalName + "(L)";
                }

                return;
            }

            if (cell.DispValue == string.Empty)
            {
                for (int i = this.connectorStartIndex; i <= this.connectorEndIndex; i++)
                {
                    cell = (CellConnectInfo)this.IOdataItem[i];

                    if (i == connecterInedex)
                    {
                        cell.DispValue = cell.SignalName;
                        if (cell.Type == CellDataType.CONNECTER)
                        {
                            if (cell.IoStatusHI)
                            {
                                cell.DispValue += "(H)";
                                cell.IoStatusHI = true;
                            }
                            else
                            {
                                cell.DispValue += "(L)";
                                cell.IoStatusHI = false;
                            }
                        }
                    }
                    else
                    {
                        cell.DispValue = string.Empty;
                        cell.IoStatusHI = false;
                    }
                }
            }
        }

        /// <summary>
        /// Sets IO signal name.
        /// </summary>
        /// <param name="columnIndex">Index of column clicked in IO grid.</param>
        public void SetIOSignalName7WSTD(List<EvlavanServoOUTPUTPHYSICALINFO> connectorList, IOSignalInfo signalInfo, int columnIndex, uint allocmode)
        {
            if (columnIndex < this.connectorStartIndex || columnIndex > this.connectorEndIndex)
            {
                return;
            }

            // offset counts connectors on lower axes, including those with ExtAxis 0 or less;
            // unlike the input overload no per-axis list is built.
            int offset = 0;
            int extAxis = signalInfo.ExtAxis;
            for (int i = 0; i < connectorList.Count; i++)
            {
                if (connectorList[i].ExtAxis < extAxis)
                {
                    offset++;
                }
            }

            int connecterInedex = 0;

            if (allocmode == 1)
            {

                // Index 0 always selects the last cell of the span, in both modes.
                if (signalInfo.Index == 0)
                {
                    connecterInedex = this.connectorEndIndex;
                }
                else
                {
                    // Index n from 1 up picks the list position of the n-th connector on this
                    // axis: with ExtAxis values 1, 1, 2, 2, 2 and extAxis 2, Index 2 matches at i
                    // 3, so cell 3 is the target. The list position is used directly as the cell
                    // index, and if nothing matches the target stays cell 0.
                    int check = 0;
                    for (int i = 0; i < connectorList.Count; i++)
                    {
                        if (connectorList[i].ExtAxis == extAxis)
                        {
                            if (signalInfo.Index - 1 == check)
                            {
                                connecterInedex = i;
                            }

                            check++;
                        }
                    }
                }
            }
            else
            {
                if (signalInfo.Index == 0)
                {
                    connecterInedex = this.connectorEndIndex;
                }
                else
                {
                    // In other modes the target is columnIndex - 1 + offset: with infoColumnMax 4,
                    // Index 3 and offset 2 that is 4 + 3 - 1 + 2 = 8.
                    connecterInedex = columnIndex - 1 + offset;
                }
            }

            // Toggling and placement then follow SetIOSignalName, keyed on the derived
            // connecterInedex.
            CellConnectInfo cell = this.IOdataItem[connecterInedex] as CellConnectInfo;
            if (cell == null)
            {
                // Not a relation cell
                return;
            }

            if (cell.ReadOnly)
            {
                return;
            }

            if ((cell.Type == CellDataType.CONNECTER) && (cell.DispValue != string.Empty))
            {
                // Reverse display and H/L
                cell.IoStatusHI = !cell.IoStatusHI;
                if (cell.IoStatusHI)
                {
                    cell.DispValue = cell.SignalName + "(H)";
                }
                else
                {
                    cell.DispValue = cell.SignalName + "(L)";
                }

                return;
            }

            if (cell.DispValue == string.Empty)
            {
                for (int i = this.connectorStartIndex; i <= this.connectorEndIndex; i++)
                {
                    cell = (CellConnectInfo)this.IOdataItem[i];

                    if (i == connecterInedex)
                    {
                        cell.DispValue = cell.SignalName;
                        if (cell.Type == CellDataType.CONNECTER)
                        {
                            if (cell.IoStatusHI)
                            {
                                cell.DispValue += "(H)";
                                cell.IoStatusHI = true;
                            }
                            else
                            {
                                cell.DispValue += "(L)";
                                cell.IoStatusHI = false;
                            }
                        }
                    }
                    else
                    {
                        cell.DispValue = string.Empty;
                        cell.IoStatusHI = false;
                    }
                }
            }
        }

        /// <summary>
        /// Sets IO signal name.
        /// </summary>
        /// <param name="columnIndex">Index of column clicked in IO grid.</param>
        public void SetIOSignalNameMD(List<EvlavanServoINPUTPHYSICALINFO> connectorList, IOSignalInfo signalInfo, int columnIndex)
        {
            if (columnIndex < this.connectorStartIndex || columnIndex > this.connectorEndIndex)
            {
                return;
            }

            int connecterInedex = 0;
            int offset = 0;
            int extAxis = signalInfo.ExtAxis;
            // offset here is the number of axis-1 connectors, used as the width of every axis
            // block, so the formula below takes each axis to have as many connectors as axis 1.
            for (int i = 0; i < connectorList.Count; i++)
            {
                if (connectorList[i].ExtAxis == 1)
                {
                    offset++;
                }
            }

            // An Index equal to that width, or one more, selects the last two cells: with 4 axis-1
            // connectors, Index 4 goes to connectorEndIndex - 1 and Index 5 to connectorEndIndex.
            if (signalInfo.Index == offset)
            {
                connecterInedex = this.connectorEndIndex - 1;
            }
            else if (signalInfo.Index == offset + 1)
            {
                connecterInedex = this.connectorEndIndex;
            }
            else
            {
                // Other indices step over whole axis blocks: with offset 4, extAxis 3 and
                // columnIndex 6, the target is 6 + 2 * 4 = 14.
                connecterInedex = columnIndex + (extAxis - 1) * offset;
            }

            // The rest matches SetIOSignalName, keyed on connecterInedex.
            CellConnectInfo cell = this.IOdataItem[connecterInedex] as CellConnectInfo;
            if (cell == null)
            {
                // Not a relation cell
                return;
            }

            if (cell.ReadOnly)
            {
                return;
            }

            if ((cell.Type == CellDataType.CONNECTER) && (cell.DispValue != string.Empty))
            {
                // Reverse display and H/L
                cell.IoStatusHI = !cell.IoStatusHI;
                if (cell.IoStatusHI)
                {
                    cell.DispValue = cell.SignalName + "(H)";
                }
                else
                {
                    cell.DispValue = cell.SignalName + "(L)";
                }

                return;
            }

            if (cell.DispValue == string.Empty)
            {
                for (int i = this.connectorStartIndex; i <= this.connectorEndIndex; i++)
                {
                    cell = (CellConnectInfo)this.IOdataItem[i];

                    if (i == connecterInedex)
                    {
                        cell.DispValue = cell.SignalName;
                        if (cell.Type == CellDataType.CONNECTER)
                        {
                            if (cell.IoStatusHI)
                            {
                                cell.DispValue += "(H)";
                                cell.IoStatusHI = true;
                            }
                            else
                            {
                                cell.DispValue += "(L)";
                                cell.IoStatusHI = false;
                            }
                        }
                    }
                    else
                    {
                        cell.DispValue = string.Empty;
                        cell.IoStatusHI = false;
                    }
                }
            }
        }

        /// <summary>
        /// Sets IO signal name.
        /// </summary>
        /// <param name="columnIndex">Index of column clicked in IO grid.</param>
        public void SetIOSignalNameMD(List<EvlavanServoOUTPUTPHYSICALINFO> connectorList, IOSignalInfo signalInfo, int columnIndex)
        {
            if (columnIndex < this.connectorStartIndex || columnIndex > this.connectorEndIndex)
            {
                return;
            }

            int offset = 0;
            int extAxis = signalInfo.ExtAxis;
            for (int i = 0; i < connectorList.Count; i++)
            {
                if (connectorList[i].ExtAxis == 1)
                {
                    offset++;
                }
            }

            int connecterInedex = 0;

            // Index 0 selects the last cell; Index n from 1 up selects the list position of the
            // n-th connector on the signal's axis, the same search as output 7WSTD mode 1, giving
            // cell 0 when nothing matches.
            if (signalInfo.Index == 0)
            {
                connecterInedex = this.connectorEndIndex;
            }
            else
            {
                int check = 0;
                for (int i = 0; i < connectorList.Count; i++)
                {
                    if (connectorList[i].ExtAxis == extAxis)
                    {
                        if (signalInfo.Index - 1 == check)
                        {
                            connecterInedex = i;
                        }

                        check++;
                    }
                }
            }

            // Toggling and placement then follow SetIOSignalName at the derived cell.
            CellConnectInfo cell = this.IOdataItem[connecterInedex] as CellConnectInfo;
            if (cell == null)
            {
                // Not a relation cell
                return;
            }

            if (cell.ReadOnly)
            {
                return;
            }

            if ((cell.Type == CellDataType.CONNECTER) && (cell.DispValue != string.Empty))
            {
                // Reverse display and H/L
                cell.IoStatusHI = !cell.IoStatusHI;
                if (cell.IoStatusHI)
                {
                    cell.DispValue = cell.SignalName + "(H)";
                }
                else
                {
                    cell.DispValue = cell.SignalName + "(L)";
                }

                return;
            }

            if (cell.DispValue == string.Empty)
            {
                for (int i = this.connectorStartIndex; i <= this.connectorEndIndex; i++)
                {
                    cell = (CellConnectInfo)this.IOdataItem[i];

                    if (i == connecterInedex)
                    {
                        cell.DispValue = cell.SignalName;
                        if (cell.Type == CellDataType.CONNECTER)
                        {
                            if (cell.IoStatusHI)
                            {
                                cell.DispValue += "(H)";
                                cell.IoStatusHI = true;
                            }
                            else
                            {
                                cell.DispValue += "(L)";
                                cell.IoStatusHI = false;
                            }
                        }
                    }
                    else
                    {
                        cell.DispValue = string.Empty;
                        cell.IoStatusHI = false;
                    }
                }
            }
        }
        #endregion

        #region Data定義
        /// <summary>
        /// Column number of info.
        /// </summary>
        private readonly int infoColumnMax;

        /// <summary>
        /// Column number of connector.
        /// </summary>
        private readonly int connectorColumnMax;

        /// <summary>
        /// Column number of connector common.
        /// </summary>
        private readonly int connectorCommonColumnMax;

        /// <summary>
        /// Column number of servo.
        /// </summary>
        private readonly int servoColumnMax;
        #endregion
    }
}
