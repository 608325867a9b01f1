/*
 * Builds the cells of one row in the Rev2 I/O signal grid and works out the text they show. The
 * constructor records the column counts and the column span of the connector pin block. Each Init
 * method stamps a cell's type and position, while the Set methods turn a stored signal index into
 * display text. They do this by looking up the input or output physical connector list under the
 * alloctype, allocmode and mdMode flags. The pin-number Set and Cancel methods return early unless
 * columnIndex is 1, and InitPolarityCell, CancelEditPolarity and InitMonitorCell do the same for
 * columns 2 and 3. A change to non-empty display text marks the cell edited until a Cancel method
 * clears the flag.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using NorroBex.Modules.Monitor.DataItem;
using NorroBex.Infrastructure.Interfaces;

namespace NorroBex.Modules.IOSignal.DataItem
{
    /// <summary>
    /// I/O信号のグリッドのデータクラス
    /// </summary>
    public class IOGridDataRev2 : IOGridData
    {   
        /// <summary> I/O信号情報の列数 </summary>
        private readonly int infoColumnMax;

        /// <summary>
        /// コネクタピン配置の開始列／終了列<br/>
        /// I/O信号一覧設定画面にて使用<br/>
        /// </summary>
        public int connectorStartIndexRev2 { get; private set; }
        /// <summary>
        /// Inclusive last column of the connector block, covering both the pin columns and the
        /// common columns.
        /// </summary>
        public int connectorEndIndexRev2 { get; private set; }


        /// <summary> コネクタピン配置の列数 </summary>
        private readonly int connectorColumnMax;

        /// <summary> コモン(コネクタピン配置)の列数 </summary>
        private readonly int connectorCommonColumnMax;

        /// <summary> 軸(サーボ軸入出力)の列数 </summary>
        private readonly int servoColumnMax;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="signalData">I/O信号データ</param>
        /// <param name="infoNum">I/O信号情報の列数</param>
        /// <param name="connectorNum">コネクタピン配置の列数</param>
        /// <param name="commnNum">コモンの列数</param>
        /// <param name="servoNum">軸の列数</param>
        public IOGridDataRev2(IOSignalData signalData, int infoNum, int connectorNum, int commnNum, int servoNum)
        {
            this.SignalData = signalData;

            this.infoColumnMax = infoNum;
            this.connectorColumnMax = connectorNum;
            this.connectorCommonColumnMax = commnNum;
            this.servoColumnMax = servoNum;

            // ヘッダ(I/O信号情報)の作成
            this.IOdataItem = new CellIODatas();

            // -1 on both ends means there is no connector block; both stay -1 when connectorNum is
            // 0, even if commnNum is not.
            this.connectorStartIndexRev2 = -1;
            this.connectorEndIndexRev2 = -1;

            if (connectorNum > 0)
            {
                this.connectorStartIndexRev2 = infoNum;
                // The block starts right after the info columns and ends inclusively after the
                // common columns; for example, infoNum 4, connectorNum 6 and commnNum 2 give
                // columns 4 to 11.
                this.connectorEndIndexRev2 = infoNum + connectorNum + commnNum - 1;
            }
        }



        /// <summary>
        /// I/O信号情報セルの初期化
        /// </summary>
        /// <param name="dispValue">表示文字列</param>
        /// <param name="columnIndex">列番号</param>
        /// <param name="rowIndex">行番号</param>
        public void InitInfoCell(string dispValue, int columnIndex, int rowIndex)
        {
            // Only columns inside the info block are written; a negative column or one at
            // infoColumnMax or above returns with nothing changed.
            if ((columnIndex < 0) || (columnIndex >= this.infoColumnMax)) return;

            this.IOdataItem[columnIndex].DispValue    = dispValue;
            this.IOdataItem[columnIndex].Type         = CellDataType.INFO;
            this.IOdataItem[columnIndex].ColumnIndex  = columnIndex;
            this.IOdataItem[columnIndex].RowIndex     = rowIndex;
        }

        /// <summary>
        /// ピン番号セルの設定
        /// </summary>
        /// <param name="signalStatusInfo">I/O信号情報</param>
        /// <param name="columnIndex">列番号</param>
        /// <param name="rowIndex">行番号</param>
        /// <returns>なし</returns>
        public void InitPinNoCell(IOSignalStatusInfo signalStatusInfo, List<EvlavanServoINPUTPHYSICALINFO> connectorList, int columnIndex, int rowIndex, uint alloctype, uint allocmode, uint mdMode)
        {
            CellPinNoInfo cell = (CellPinNoInfo)(this.IOdataItem[columnIndex]);
            // ExtAxis must be copied before SetPinNo runs, because the alloctype 2 branches read
            // pinnocell.ExtAxis to pick the per-axis count and offset.
            cell.ExtAxis = signalStatusInfo.ExtAxis;
            // ピン番号情報の初期化
            SetPinNo(signalStatusInfo.IOSignalIndex, connectorList, columnIndex, alloctype, allocmode, mdMode);            
            cell.Type     = CellDataType.PIN_NUMBER;
            cell.ColumnIndex = columnIndex;
            cell.RowIndex    = rowIndex;
        }

        /// <summary>
        /// ピン番号セットの変更セットの変更
        /// </summary>
        /// <param name="signalindex">I/O信号インデックス</param>
        /// <param name="connectorList">コネクタ物理配置情報</param>
        /// <param name="columnIndex">列番号</param>
        public void SetPinNo(int signalindex, List<EvlavanServoINPUTPHYSICALINFO> connectorList, int columnIndex, uint alloctype, uint allocmode, uint mdMode)
        {
            // extcount[k] ends up holding how many connectors have ExtAxis k+1; it is filled only
            // on the alloctype 2 paths.
            List<int> extcount = new List<int>();
            string dispname = string.Empty;
            CellPinNoInfo pinnocell = (CellPinNoInfo)(this.IOdataItem[columnIndex]);

            // ピン番号編集以外は何もしない
            if (columnIndex != 1)
            {
                // Any column other than 1 leaves the cell untouched.
                return;
            }
            if (alloctype == 2)
            {
                if (mdMode == 1)
                {
                    // In this mode only connectors with ExtAxis 1 are counted, and signalindex is
                    // used directly as a position in connectorList. For example, three such
                    // connectors map indexes 0 to 2 to their names, 3 to the always-enabled text,
                    // 4 to always-disabled, and anything else to a dash.
                    extcount.Add(0);
                    // 軸の個数分ループ
                    for (int i = 0; i < connectorList.Count; i++)
                    {
                        if (connectorList[i].ExtAxis == 1)
                        {
                            extcount[0]++;
                        }
                    }
                    if ((signalindex >=0 ) && (signalindex < extcount[0]))
                    {
                        dispname = connectorList[signalindex].name;
                    }
                    else if (signalindex == extcount[0])
                    {
                        dispname = Properties.Resources.IO_ALLWAYS_ENABLE;
                    }
                    else if (signalindex == extcount[0] + 1)
                    {
                        dispname = Properties.Resources.IO_ALLWAYS_DISABLE;
                    }
                    else
                    {
                        dispname = "-";
                    }
                    // The & evaluates both comparisons. The flag is raised only when the current
                    // text is non-empty and differs from the new one, so writing into a blank cell
                    // does not mark it edited.
                    if ((pinnocell.DispValue.CompareTo(dispname) != 0) & (pinnocell.DispValue.CompareTo("") != 0))
                    {
                        pinnocell.EditStatus = true;
                    }
                    pinnocell.DispValue = dispname;
                    return;
                }
                // 軸の個数分ループ
                for (int i = 0; i < connectorList.Count; i++)
                {
                    // Counts connectors per axis, growing extcount until its length reaches the
                    // largest ExtAxis seen. For example, ExtAxis values 1,1,2,2,2 give extcount
                    // [2,3]; connectors with ExtAxis 0 are not counted.
                    if (connectorList[i].ExtAxis > 0)
                    {
                        if (extcount.Count < connectorList[i].ExtAxis)
                        {
                            for (int j = extcount.Count; j < connectorList[i].ExtAxis; j++)
                            {
                                extcount.Add(0);
                            }
                        }
                        extcount[connectorList[i].ExtAxis - 1]++;
                    }
                }
                if (allocmode == 1)
                {
                    if ((signalindex >= 0) && (signalindex < extcount[pinnocell.ExtAxis - 1]))
                    {
                        // ci turns the per-axis index into a list position by adding the counts of
                        // all lower axes. For example, ExtAxis 2 with extcount [2,3] and
                        // signalindex 1 gives ci 3. A position past the end of the list falls back
                        // to the always-disabled text.
                        int ci = signalindex;
                        for (int j = 0; j < pinnocell.ExtAxis - 1; j++)
                        {
                            ci = ci + extcount[j];
                        }
                        if (ci >= connectorList.Count)
                        {
                            dispname = Properties.Resources.IO_ALLWAYS_DISABLE;
                        }
                        else
                        {
                            dispname = connectorList[ci].name;
                        }
                    }
                    else if (signalindex == extcount[pinnocell.ExtAxis - 1])
                    {
                        // An index equal to the axis count selects always-enabled, and one more
                        // than that selects always-disabled; this is the mdMode 1 layout applied
                        // per axis.
                        dispname = Properties.Resources.IO_ALLWAYS_ENABLE;
                    }
                    else if (signalindex == (extcount[pinnocell.ExtAxis - 1] + 1))
                    {
                        dispname = Properties.Resources.IO_ALLWAYS_DISABLE;
                    }
                    else
                    {
                        dispname = "-";
                    }
                    if ((pinnocell.DispValue.CompareTo(dispname) != 0) & (pinnocell.DispValue.CompareTo("") != 0))
                    {
                        pinnocell.EditStatus = true;
                    }
                    pinnocell.DispValue = dispname;
                    return;
                }
                else if (signalindex == 7)
                {
                    // Outside allocmode 1, the fixed values 7 and 8 select the always-enabled and
                    // always-disabled texts before any list lookup.
                    dispname = Properties.Resources.IO_ALLWAYS_ENABLE;
                }
                else if (signalindex == 8)
                {
                    dispname = Properties.Resources.IO_ALLWAYS_DISABLE;
                }
                else if (signalindex < connectorList.Count)
                {
                    // Other indexes below the list count get the same lower-axis offset as above;
                    // for example, with extcount [2,3] and ExtAxis 2, signalindex 0 resolves to
                    // connectorList[2].
                    int ci = signalindex;
                    for (int j = 0; j < pinnocell.ExtAxis - 1; j++)
                    {
                        ci = ci + extcount[j];
                    }
                    if (ci >= connectorList.Count)
                    {
                        dispname = Properties.Resources.IO_ALLWAYS_DISABLE;
                    }
                    else
                    {
                        dispname = connectorList[ci].name;
                    }
                }
                else
                {
                    dispname = "-";
                }
                if ((pinnocell.DispValue.CompareTo(dispname) != 0) & (pinnocell.DispValue.CompareTo("") != 0))
                {
                    pinnocell.EditStatus = true;
                }
                pinnocell.DispValue = dispname;
                return;
            }
            else
            {
                // When alloctype is not 2 there is no axis handling: 7 and 8 select the fixed
                // texts, and other indexes below Count name connectorList[signalindex] directly.
                if (signalindex == 7)
                {
                    dispname = Properties.Resources.IO_ALLWAYS_ENABLE;
                }
                else if (signalindex == 8)
                {
                    dispname = Properties.Resources.IO_ALLWAYS_DISABLE;
                }
                else if (signalindex < connectorList.Count)
                {
                    dispname = connectorList[signalindex].name;
                }
                else
                {
                    dispname = "-";
                }
                if ((pinnocell.DispValue.CompareTo(dispname) != 0) & (pinnocell.DispValue.CompareTo("") != 0))
                {
                    pinnocell.EditStatus = true;
                }
                pinnocell.DispValue = dispname;
                return;
            }
        }
        /// <summary>
        /// ピン番号セルの設定
        /// </summary>
        /// <param name="signalStatusInfo">I/O信号情報</param>
        /// <param name="columnIndex">列番号</param>
        /// <param name="rowIndex">行番号</param>
        /// <returns>なし</returns>
        public void InitPinNoCell(IOSignalStatusInfo signalStatusInfo, List<EvlavanServoOUTPUTPHYSICALINFO> connectorList, int columnIndex, int rowIndex, uint alloctype, uint allocmode, uint mdMode)
        {
            // Same order as the input overload: ExtAxis is copied before SetPinNo reads it, and
            // the connector list type picks which SetPinNo runs.
            CellPinNoInfo cell = (CellPinNoInfo)(this.IOdataItem[columnIndex]);
            cell.ExtAxis = signalStatusInfo.ExtAxis;
            // ピン番号情報の初期化
            SetPinNo(signalStatusInfo.IOSignalIndex, connectorList, columnIndex, alloctype, allocmode, mdMode);
            cell.Type = CellDataType.PIN_NUMBER;
            cell.ColumnIndex = columnIndex;
            cell.RowIndex = rowIndex;
        }

        /// <summary>
        /// ピン番号セットの変更セットの変更
        /// </summary>
        /// <param name="signalindex">I/O信号インデックス</param>
        /// <param name="connectorList">コネクタ物理配置情報</param>
        /// <param name="columnIndex">列番号</param>
        public void SetPinNo(int signalindex, List<EvlavanServoOUTPUTPHYSICALINFO> connectorList, int columnIndex, uint alloctype, uint allocmode, uint mdMode)
        {
            List<int> extcount = new List<int>();
            string dispname = string.Empty;
            CellPinNoInfo pinnocell = (CellPinNoInfo)(this.IOdataItem[columnIndex]);

            // ピン番号編集以外は何もしない
            if (columnIndex != 1)
            {
                return;
            }
            // On the output side signal indexes are 1-based on every path: 0 gives the invalid
            // text and index n names connector n-1.
            if (alloctype == 2)
            {
                if (mdMode == 1)
                {
                    if (signalindex == 0)
                    {
                        dispname = Properties.Resources.IO_INVALID;
                    }
                    else if ((signalindex > 0) && (signalindex <= connectorList.Count))
                    {
                        // mdMode 1 uses the whole list with no axis filter; for example,
                        // signalindex 3 shows connectorList[2].name, and anything above Count
                        // shows a dash.
                        dispname = connectorList[signalindex - 1].name;
                    }
                    else
                    {
                        dispname = "-";
                    }
                    
                    if ((pinnocell.DispValue.CompareTo(dispname) != 0) & (pinnocell.DispValue.CompareTo("") != 0))
                    {
                        pinnocell.EditStatus = true;
                    }
                    pinnocell.DispValue = dispname;
                    return;
                }
                if (allocmode == 1)
                {
                    // 軸の個数分ループ
                    for (int i = 0; i < connectorList.Count; i++)
                    {
                        if (connectorList[i].ExtAxis > 0)
                        {
                            if (extcount.Count < connectorList[i].ExtAxis)
                            {
                                for (int j = extcount.Count; j < connectorList[i].ExtAxis; j++)
                                {
                                    extcount.Add(0);
                                }
                            }
                            // Same per-axis count as on the input side; here it only bounds
                            // signalindex for the row's axis.
                            extcount[connectorList[i].ExtAxis - 1]++;
                        }
                    }
                    if (signalindex == 0)
                    {
                        dispname = Properties.Resources.IO_INVALID;
                    }
                    else if ((signalindex > 0) && (signalindex <= extcount[pinnocell.ExtAxis - 1]))
                    {
                        // Scans for the signalindex-th connector whose ExtAxis equals the cell's.
                        // For example, with ExtAxis values 1,2,1,2, cell axis 2 and signalindex 2,
                        // the scan stops at connectorList[3]. The bound check above guarantees
                        // that the scan finds a match.
                        int index = 0;
                        for (int i = 0; i < connectorList.Count; i++)
                        {
                            if (connectorList[i].ExtAxis == (pinnocell.ExtAxis))
                            {
                                if ((signalindex - 1) == index)
                                {
                                    dispname = connectorList[i].name;
                                    break;
                                }
                                else
                                {
                                    index++;
                                }
                            }
                        }
                    }
                    else
                    {
                        dispname = "-";
                    }
                    
                    if ((pinnocell.DispValue.CompareTo(dispname) != 0) & (pinnocell.DispValue.CompareTo("") != 0))
                    {
                        pinnocell.EditStatus = true;
                    }
                    pinnocell.DispValue = dispname;
                    return;
                }
                else
                {
                    // 軸の個数分ループ
                    for (int i = 0; i < connectorList.Count; i++)
                    {
                        // This branch repeats the allocmode 1 counting and lookup step for step,
                        // so both modes give the same text for the same inputs.
                        if (connectorList[i].ExtAxis > 0)
                        {
                            if (extcount.Count < connectorList[i].ExtAxis)
                            {
                                for (int j = extcount.Count; j < connectorList[i].ExtAxis; j++)
                                {
                                    extcount.Add(0);
                                }
                            }
                            extcount[connectorList[i].ExtAxis - 1]++;
                        }
                    }
                    if (signalindex == 0)
                    {
                        dispname = Properties.Resources.IO_INVALID;
                    }
                    else if ((signalindex > 0) && (signalindex <= extcount[pinnocell.ExtAxis - 1]))
                    {
                        int index = 0;
                        for (int i = 0; i < connectorList.Count; i++)
                        {
                            if (connectorList[i].ExtAxis == (pinnocell.ExtAxis))
                            {
                                if ((signalindex - 1) == index)
                                {
                                    dispname = connectorList[i].name;
                                    break;
                                }
                                else
                                {
                                    index++;
                                }
                            }
                        }
                    }
                    else
                    {
                        dispname = "-";
                    }

                    if ((pinnocell.DispValue.CompareTo(dispname) != 0) & (pinnocell.DispValue.CompareTo("") != 0))
                    {
                        pinnocell.EditStatus = true;
                    }
                    pinnocell.DispValue = dispname;
                    return;
                }
            }
            else
            {
                if (signalindex == 0)
                {
                    dispname = Properties.Resources.IO_INVALID;
                }
                    else if ((signalindex > 0) && (signalindex < 7) && (signalindex <= connectorList.Count))
                {
                    // Without alloctype 2 the index must also be below 7, so values of 7 and up
                    // show a dash even when the list is longer; for example, signalindex 6 names
                    // connectorList[5].
                    dispname = connectorList[signalindex - 1].name;
                }
                else
                {
                    dispname = "-";
                }
                if ((pinnocell.DispValue.CompareTo(dispname) != 0) & (pinnocell.DispValue.CompareTo("") != 0))
                {
                    pinnocell.EditStatus = true;
                }
                pinnocell.DispValue = dispname;
                return;
            }
        }

        /// <summary>
        /// ピン番号セルの編集状態を解除する
        /// </summary>
        /// <param name="columnIndex">列番号</param>
        public void CancelEditPinNo(int columnIndex)
        {
            CellPinNoInfo cell = (CellPinNoInfo)(this.IOdataItem[columnIndex]);

            // ピン番号編集以外は何もしない
            if (columnIndex != 1)
            {
                return;
            }

            // Clears only the edit flag; DispValue keeps the text that raised it.
            cell.EditStatus = false;
        }
        
        /// <summary>
        /// I/O極性セルの設定
        /// </summary>
        /// <param name="Status">I/O極性セルの状態情報</param>
        /// <param name="columnIndex">列番号</param>
        /// <param name="rowIndex">行番号</param>
        public void InitPolarityCell(SignalPolarityStatus Status, int columnIndex, int rowIndex,int inout)
        {
            CellPolarityInfo cell = (CellPolarityInfo)(this.IOdataItem[columnIndex]);

            // I/O極性情報編集以外は何もしない
            if (columnIndex != 2)
            {
                // Columns other than 2 return before any field is set, including Type.
                return;
            }

            // I/O極性情報の初期化
            SetPolarity(Status, columnIndex, inout); 
            cell.Type     = CellDataType.POLARITY;
            cell.ColumnIndex = columnIndex;
            cell.RowIndex    = rowIndex;
        }

        /// <summary>
        /// I/O極性セルの設定
        /// </summary>
        /// <param name="Status">I/O極性セルの状態情報</param>
        /// <param name="columnIndex">列番号</param>
        public void SetPolarity(SignalPolarityStatus Status, int columnIndex, int inout)
        {
            string polarityname = string.Empty;
            // SetPolarity has no column check of its own, so the caller must pass the column that
            // holds the CellPolarityInfo.
            CellPolarityInfo cell = (CellPolarityInfo)(this.IOdataItem[columnIndex]);

            
            // 画面設定情報の変更セットの変更
            // 極性状態確定セット
            switch (Status)
            {
                case SignalPolarityStatus.ID_IO_ON_ENABLED:    // 極性状態:正論理
                    // inout 0 selects the input wording; every other value, not just 1, selects
                    // the output wording.
                    if (inout == 0)
                    {
                        polarityname = Properties.Resources.IO_POLARITY_NORMAL_IN;
                    }
                    else
                    {
                        polarityname = Properties.Resources.IO_POLARITY_NORMAL_OUT;
                    }

                    // Only the ON and OFF logic states leave the cell editable.
                    cell.ReadOnly = false;
                    break;
                case SignalPolarityStatus.ID_IO_OFF_ENABLED:   // 極性状態:逆論理
                    if (inout == 0)
                    {
                        polarityname = Properties.Resources.IO_POLARITY_REVERSAL_IN;
                    }
                    else
                    {
                        polarityname = Properties.Resources.IO_POLARITY_REVERSAL_OUT;
                    }
                    cell.ReadOnly = false;
                    break;
                default: // 極性無
                    // Every other status, for example ID_IO_ALLWAYS_DISABLED, shows a dash and
                    // locks the cell read-only.
                    polarityname = "-";
                    cell.ReadOnly = true;
                    break;
            }

            // Same edit rule as the pin cell: the flag is raised only when non-empty text changes.
            if ((cell.DispValue.CompareTo(polarityname) != 0) & (cell.DispValue.CompareTo("") != 0))
            {
                cell.EditStatus = true;
            }
            cell.DispValue = polarityname;
        }
        
        /// <summary>
        /// I/O極性セルの編集状態を解除する
        /// </summary>
        /// <param name="columnIndex">列番号</param>
        public void CancelEditPolarity(int columnIndex)
        {
            CellPolarityInfo cell = (CellPolarityInfo)(this.IOdataItem[columnIndex]);

            // I/O極性情報編集以外は何もしない
            if (columnIndex != 2)
            {
                return;
            }

            // Clears the edit flag without touching the displayed polarity.
            cell.EditStatus = false;
        }

        /// <summary>
        /// モニタステータスセルの設定
        /// </summary>
        /// <param name="signalname">信号名称</param>
        /// <param name="columnIndex">列番号</param>
        /// <param name="rowIndex">行番号</param>
        public void InitMonitorCell(string signalname, int columnIndex, int rowIndex)
        {
            CellMonitorInfo cell = (CellMonitorInfo)(this.IOdataItem[columnIndex]);
            // モニタステータス情報編集以外は何もしない
            if (columnIndex != 3)
            {
                return;
            }
            // モニタステータス情報の初期化
            cell.SignalName = signalname;
            // SignalName is set but DispValue is not, so the cell keeps its current text.
            cell.Type = CellDataType.MONITOR_STATUS;
            cell.ColumnIndex = columnIndex;
            cell.RowIndex = rowIndex;
        }
    }
}
