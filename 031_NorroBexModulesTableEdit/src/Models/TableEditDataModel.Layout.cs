/*
 * Builds the in-memory table-edit layout for a drive. It finds a layout XML file that matches the
 * drive's model and software version, deserializes it, trims it to the screen limits and copies it
 * into the TableEditModelData tree. Two complement routines then walk one table of that tree, row
 * by row for general tables or column by column for velocity tables, and replace each template
 * cell list with real cells. They resolve label ids and parameter ids through _functionServo to do
 * this. A separate routine expands a parameter's nibble layout into _nibbleList and AxisEditDict,
 * and all of these share the _rayout* limits and FunctionNo.
 */
using System;
using System.IO;
using System.Xml.Serialization;
using System.Collections.Generic;
using NorroBex.Infrastructure.Interfaces;
using NorroBex.Modules.TableEdit.DataItem;
using NorroBex.Modules.TableEdit.Interface;
using static NorroBex.Modules.TableEdit.DataItem.ItemTableEditLayoutXml;
using System.Linq;
using System.Windows.Forms;
using Microsoft.Win32;
using static NorroBex.Modules.TableEdit.Models.TableEditModel;

namespace NorroBex.Modules.TableEdit.Models
{
    public partial class TableEditDataModel : ITableEditDataModel
    {

        #region 一般テーブル
        /// <summary>
        /// 【一般テーブル用】フレーム内のテーブル情報値正常化
        /// 行方向テーブル情報変更
        /// </summary>
        /// <param name="componentId">コンポーネントID</param>
        /// <param name="frameNo">フレーム番号</param>
        /// <param name="tableNo">テーブル番号</param>
        /// <param name="servoInfo">サーボ情報</param>
        private void complementRows(uint componentId, int frameNo, int tableNo, ItemServoInfo servoInfo)
        {
            EvlavanServoTableEditINFO paramItemInfo = null;
            EvlavanServoTableEditLabelINFO labelItemInfo = null;

            // The table is read from TableEditModelData._root, which readLayoutXml fills. frameNo
            // and tableNo must index existing entries, or the list indexer throws
            // ArgumentOutOfRangeException.
            TableEditModel_Table table = TableEditModelData._root._frames._frameList[frameNo]._tables._tableList[tableNo];
            
            //テーブル列定義数
            uint columnNum = table._columnsNum;
            
            //テーブル行定義数
            uint rowNum = (uint)table._rowsList.Count();

            // Each rows entry is a labelled group of one or more rows. rowNum is read once, so it
            // counts groups; removals below only shrink the row list inside a group, never this
            // outer list.
            for (int s = 0; s < rowNum; ++s)
            {
                TableEditModel_Rows rows = table._rowsList[s];
                // A fresh label record is passed for each query, so no value from an earlier query
                // is left in it before the call.
                labelItemInfo = new EvlavanServoTableEditLabelINFO();
                // The group label comes from the group's _labelId. It can be replaced further down
                // by a row's label, but only when the group holds exactly one row and this label
                // is an empty string.
                _functionServo.YeGetTableEditLabelInfoIF(componentId, FunctionNo, rows._labelId, ref labelItemInfo);
                rows._label = labelItemInfo.label;
                
                // rows._num is the live row count of the group. It is decremented whenever a row
                // is removed, so the loop bound shrinks together with _rowList.
                for (int k = 0; k < rows._num; ++k)
                {
                    TableEditModel_Row row = rows._rowList[k];

                    //PARAMETER型の場合
                    if ("parameter" == row._type)
                    {
                        paramItemInfo = null;
                        paramItemInfo = new EvlavanServoTableEditINFO();
                        // For a parameter row the full parameter record is fetched by
                        // _parameterId: name, nonvolatile address, limits, unit, visibility and
                        // access level. That record fills every cell of the row.
                        _functionServo.YeGetTableEditInfoIF(componentId, FunctionNo, row._parameterId, ref paramItemInfo);
                        
                        //パラメータ情報設定
                        row._label = paramItemInfo.parameter_name;

                        //ラベル未登録かつ1行表示の場合
                        if (rows._label == "" && 1 == rows._num)
                        {
                            //パラメータの名称をラベルに設定
                            rows._label = row._label;
                        }

                        //非表示又はユーザレベルが不足の場合
                        if ((paramItemInfo.isVisible == 0) || ((paramItemInfo.access_level & servoInfo.AccessLevel) == 0))
                        {
                            //非表示処理
                            rows._rowList.Remove(row);
                            // A row is dropped when the parameter is hidden or when its
                            // access_level shares no bit with the drive's AccessLevel. For
                            // example, access_level 0x4 with AccessLevel 0x3 gives 0 and removes
                            // the row, while access_level 0x6 gives 0x2 and keeps it.
                            --rows._num;
                            // Stepping k back makes the next pass read the row that slid into the
                            // removed row's slot. Without it that row would be skipped and never
                            // checked or filled.
                            --k;
                        }
                        else
                        {
                            //表示のとき
                            row._cellList.Clear();

                            //テーブル列定義数分
                            for (int i = 0; i < columnNum; ++i)
                            {
                                // One cell is built per defined column. Each cell is a copy of the
                                // same parameter record except for its address.
                                TableEditModel_Cell cell = new TableEditModel_Cell();

                                cell.ParameterId = paramItemInfo.parameter_id;
                                cell.ParameterName = paramItemInfo.parameter_name;
                                cell.DecDataId = paramItemInfo.list_id;
                                cell.DecdataNum = paramItemInfo.list_num;
                                // Cells address consecutive entries of the parameter's nonvolatile
                                // storage: the base address plus offset times column index. For
                                // example, base 256 and offset 2 give 256, 258 and 260 for columns
                                // 0 to 2.
                                cell.NonvolatileAddress = paramItemInfo.nonvolatile_addr + (paramItemInfo.nonvolatile_offset * i);
                                cell.NonvolatileAddressOffset = paramItemInfo.nonvolatile_offset;
                                cell.NonvolatileAddressOffsetBit = paramItemInfo.nonvolatile_offset_bit;
                                cell.NonvolatileAddressValidBit = paramItemInfo.nonvolatile_valid_bit;
                                cell.NonvolatileAddressNum = paramItemInfo.nonvolatile_num;
                                cell.Size = paramItemInfo.size;
                                cell.Max = paramItemInfo.max;
                                cell.Min = paramItemInfo.min;
                                cell.MaxCheck = paramItemInfo.max_check;
                                cell.MinCheck = paramItemInfo.min_check;
                                cell.InitialValue = paramItemInfo.initial_value;
                                cell.Unit = paramItemInfo.unit;
                                cell.UnitMultiplier = paramItemInfo.unit_multiplier;
                                cell.UnitName = paramItemInfo.unit_name;
                                // EditType starts as disp_type, and 1000 is added when isEditable
                                // is 0. So EditType exceeds DispType by exactly 1000 for those
                                // parameters and equals it otherwise.
                                cell.EditType = paramItemInfo.disp_type;

                                //編集不可の場合
                                if (paramItemInfo.isEditable == 0)
                                {
                                    //編集不可フラグ加算
                                    cell.EditType = cell.EditType + 1000;
                                }
                                
                                // DispType keeps the plain disp_type, so it stays unchanged even
                                // when EditType was raised by 1000 above.
                                cell.DispType = paramItemInfo.disp_type;
                                cell.VisibleType = paramItemInfo.isVisible;
                                cell.Flash = paramItemInfo.flash;
                                cell.AccessLevel = paramItemInfo.access_level;
                                cell.SvControlType = paramItemInfo.sv_control_type;
                                cell.EffectiveTiming = paramItemInfo.effective_timing;
                                // The numeric help id is kept as its decimal string.
                                cell.ParameterHelp = paramItemInfo.help_id.ToString();
                                cell._label = paramItemInfo.parameter_name;
                                row._cellList.Add(cell);
                            }
                        }
                    }
                    else    //PARAMETER型ではない場合
                    {
                        // Rows that are not parameters hold text cells. Their first layout cell
                        // acts as a template whose label, prefix, suffix, start, end and offset
                        // describe the cells to generate.
                        uint loopMax = columnNum;
                        string label = "";
                        string prefix = "";
                        string suffix = "";

                        //ラベル設定のことcheck
                        if (row._labelId != 0)
                        {
                            //ラベル情報を取得
                            labelItemInfo = new EvlavanServoTableEditLabelINFO();
                            // A row label id of zero means the row has no label of its own, and
                            // the else branch below takes over.
                            _functionServo.YeGetTableEditLabelInfoIF(componentId, FunctionNo, row._labelId, ref labelItemInfo);
                            
                            //ラベル情報設定
                            row._label = labelItemInfo.label;

                            //ラベル未登録かつ1行表示の場合
                            if (rows._label == "" && 1 == rows._num)
                            {
                                //パラメータの名称をラベルに設定
                                rows._label = row._label;
                            }
                        }
                        else
                        {
                            // Without a label id the row gets a single space rather than an empty
                            // string. A single-row group with no label then takes that space as
                            // its label, and no longer compares equal to an empty string.
                            row._label = " ";

                            //ラベル未登録かつ1行表示の場合
                            if (rows._label == "" && 1 == rows._num)
                            {
                                //パラメータの名称をラベルに設定
                                rows._label = row._label;
                            }
                        }

                        // loopMax is the table's declared column count. With zero columns the
                        // template cells are left as they were read from the XML.
                        if (0 < loopMax)
                        {
                            TableEditModel_Cell newCell = null;
                            // The template is the first cell copied from the XML, and the row must
                            // hold at least one cell here or the indexer throws. It is taken
                            // before the clear because clearing would discard it.
                            TableEditModel_Cell basicCell = row._cellList[0];

                            // Every template cell is removed; only the first one's settings are
                            // used for generation.
                            row._cellList.Clear();
                            //ラベル情報を取得
                            if (basicCell._labelId != 0)
                            {
                                // A label, prefix or suffix id of zero means none, so that part of
                                // the text stays empty.
                                labelItemInfo = new EvlavanServoTableEditLabelINFO();
                                _functionServo.YeGetTableEditLabelInfoIF(componentId, FunctionNo, basicCell._labelId, ref labelItemInfo);
                                label = labelItemInfo.label;
                            }

                            if (basicCell._prefix != 0)
                            {
                                //インデックスPREFIX情報を取得
                                labelItemInfo = new EvlavanServoTableEditLabelINFO();
                                _functionServo.YeGetTableEditLabelInfoIF(componentId, FunctionNo, basicCell._prefix, ref labelItemInfo);
                                prefix = labelItemInfo.label;
                            }

                            if (basicCell._suffix != 0)
                            {
                                //インデックスSUFFIX情報を取得
                                labelItemInfo = new EvlavanServoTableEditLabelINFO();
                                _functionServo.YeGetTableEditLabelInfoIF(componentId, FunctionNo, basicCell._suffix, ref labelItemInfo);
                                suffix = labelItemInfo.label;
                            }


                            // Generates cells for values from _startVal up to and including
                            // _endVal. For example, start 1 and end 3 give three cells when no
                            // offset step is applied.
                            for (int i = (int)basicCell._startVal; i <= basicCell._endVal; ++i)
                            {
                                newCell = new TableEditModel_Cell();
                                // Generated text cells always get DispType 5 and EditType 1007,
                                // whatever the template held.
                                newCell.DispType = 5;
                                newCell.EditType = 1007;
                                // Rows of type incrementalText number each cell as prefix, current
                                // value and suffix, for example prefix "No." and value 2 giving
                                // "No.2".
                                if(row._type == "incrementalText")
                                {
                                    newCell._label = prefix + i.ToString() + suffix;
                                    // Adding _offset minus one before the loop's increment
                                    // advances the value by _offset per cell. For example, start
                                    // 1, end 7 and offset 3 give cells for 1, 4 and 7.
                                    i += (int)basicCell._offset - 1;
                                }
                                else
                                {
                                    // Other text rows repeat the same prefix plus label plus
                                    // suffix once per step. For example, start 1 and end 4 give
                                    // four cells with identical text.
                                    newCell._label = prefix + label + suffix;
                                }
                                
                                // Generated cells have no parameter behind them, so ParameterName
                                // just mirrors the displayed text.
                                newCell.ParameterName = newCell._label;
                                row._cellList.Add(newCell);
                            }

                        }
                    }
                }
            }

        }
        #endregion

        #region 速度テーブル
        /// <summary>
        /// 【速度テーブル用】フレーム内のテーブル情報値正常化
        /// 列方向テーブル情報変更
        /// </summary>
        /// <param name="componentId">コンポーネントID</param>
        /// <param name="frameNo">フレーム番号</param>
        /// <param name="tableNo">テーブル番号</param>
        /// <param name="servoInfo">サーボ情報</param>
        private void complementColumns(uint componentId, int frameNo, int tableNo, ItemServoInfo servoInfo)
        {
            EvlavanServoTableEditINFO paramItemInfo = null;
            EvlavanServoTableEditLabelINFO labelItemInfo = null;

            // Same lookup as the row-wise version: frameNo and tableNo must index existing entries
            // of the tree built by readLayoutXml.
            TableEditModel_Table table = TableEditModelData._root._frames._frameList[frameNo]._tables._tableList[tableNo];

            //テーブル列定義数
            uint columnNum = (uint)table._columnsList.Count();

            //テーブル行定義数
            uint rowNum = table._rowsNum;

            // Each columns entry is a labelled group of one or more columns. columnNum counts
            // groups and is fixed before the loop.
            for (int i = 0; i < columnNum; ++i)
            {
                TableEditModel_Columns columns = table._columnsList[i];
                labelItemInfo = new EvlavanServoTableEditLabelINFO();
                // The group label is resolved from _labelId. A single-column group with an empty
                // label takes its column's label further down.
                _functionServo.YeGetTableEditLabelInfoIF(componentId, FunctionNo, columns._labelId, ref labelItemInfo);
                columns._label = labelItemInfo.label;
                
                // columns._num is decremented when a hidden column is removed, so the bound
                // follows the shrinking _columnList.
                for (int j = 0; j < columns._num; ++j)
                {
                    TableEditModel_Column column = columns._columnList[j];

                    //PARAMETER型の場合
                    if ("parameter" == column._type)
                    {
                        paramItemInfo = null;
                        paramItemInfo = new EvlavanServoTableEditINFO();
                        // The parameter record fetched by _parameterId supplies every cell of this
                        // column.
                        _functionServo.YeGetTableEditInfoIF(componentId, FunctionNo, column._parameterId, ref paramItemInfo);
                        
                        //パラメータ情報設定
                        column._label = paramItemInfo.parameter_name;

                        //ラベル未登録かつ1列表示の場合
                        if (columns._label == "" && 1 == columns._num)
                        {
                            //パラメータの名称をラベルに設定
                            columns._label = column._label;
                        }

                        //非表示又はユーザレベルが不足の場合
                        if ((paramItemInfo.isVisible == 0) || ((paramItemInfo.access_level & servoInfo.AccessLevel) == 0))
                        {
                            //非表示処理
                            columns._columnList.Remove(column);
                            // A column is dropped when the parameter is hidden, or when
                            // access_level AND the drive's AccessLevel is 0. For example, 0x8
                            // against 0x7 removes it.
                            --columns._num;
                            // Stepping j back makes the next pass read the column that moved into
                            // the freed slot, so it is not skipped.
                            --j;
                        }
                        else
                        {
                            //表示のとき
                            column._cellList.Clear();

                            //テーブル行定義数分
                            for (int k = 0; k < rowNum; ++k)
                            {
                                // One cell is built per row. rowNum is the table's _rowsNum, which
                                // shrinkLayout caps at _rayoutRowMax for velocity tables.
                                TableEditModel_Cell cell = new TableEditModel_Cell();
  
                                cell.ParameterId = paramItemInfo.parameter_id;
                                cell.ParameterName = paramItemInfo.parameter_name;
                                cell.DecDataId = paramItemInfo.list_id;
                                cell.DecdataNum = paramItemInfo.list_num;
                                // Addresses step by row index here: base 100 and offset 4 give
                                // 100, 104 and 108 for rows 0 to 2.
                                cell.NonvolatileAddress = paramItemInfo.nonvolatile_addr + (paramItemInfo.nonvolatile_offset * k);
                                cell.NonvolatileAddressOffset = paramItemInfo.nonvolatile_offset;
                                cell.NonvolatileAddressOffsetBit = paramItemInfo.nonvolatile_offset_bit;
                                cell.NonvolatileAddressValidBit = paramItemInfo.nonvolatile_valid_bit;
                                cell.NonvolatileAddressNum = paramItemInfo.nonvolatile_num;
                                cell.Size = paramItemInfo.size;
                                cell.Max = paramItemInfo.max;
                                cell.Min = paramItemInfo.min;
                                cell.MaxCheck = paramItemInfo.max_check;
                                cell.MinCheck = paramItemInfo.min_check;
                                cell.InitialValue = paramItemInfo.initial_value;
                                cell.Unit = paramItemInfo.unit;
                                cell.UnitMultiplier = paramItemInfo.unit_multiplier;
                                cell.UnitName = paramItemInfo.unit_name;
                                // As in the row-wise version, EditType is disp_type plus 1000 when
                                // isEditable is 0, and DispType keeps the plain value.
                                cell.EditType = paramItemInfo.disp_type;

                                //編集不可の場合
                                if (paramItemInfo.isEditable == 0)
                                {
                                    //編集不可フラグ加算
                                    cell.EditType = cell.EditType + 1000;
                                }
                                
                                cell.DispType = paramItemInfo.disp_type;
                                cell.VisibleType = paramItemInfo.isVisible;
                                cell.Flash = paramItemInfo.flash;
                                cell.AccessLevel = paramItemInfo.access_level;
                                cell.SvControlType = paramItemInfo.sv_control_type;
                                cell.EffectiveTiming = paramItemInfo.effective_timing;
                                cell.ParameterHelp = paramItemInfo.help_id.ToString();
                                cell._label = paramItemInfo.parameter_name;
                                // Unlike the row-wise version, cells built here also carry the
                                // parameter's isReadOnly flag.
                                cell.IsReadOnly = paramItemInfo.isReadOnly;
                                column._cellList.Add(cell);
                            }
                        }
                    }
                    else    //PARAMETER型ではない場合
                    {
                        // loopMax is the table's declared row count. With zero rows the template
                        // cells of the column stay untouched.
                        uint loopMax = rowNum;
                        string label = "";
                        string prefix = "";
                        string suffix = "";

                        //ラベル設定のことcheck
                        if (column._labelId != 0)
                        {
                            //ラベル情報を取得
                            labelItemInfo = new EvlavanServoTableEditLabelINFO();
                            _functionServo.YeGetTableEditLabelInfoIF(componentId, FunctionNo, column._labelId, ref labelItemInfo);
                            
                            //ラベル情報設定
                            column._label = labelItemInfo.label;

                            //ラベル未登録かつ1列表示の場合
                            if (columns._label == "" && 1 == columns._num)
                            {
                                //パラメータの名称をラベルに設定
                                columns._label = column._label;
                            }
                        }
                        else
                        {
                            // A single space is stored instead of an empty string. A one-column
                            // group without a label therefore gets a space as its label.
                            column._label = " ";

                            //ラベル未登録かつ1列表示の場合
                            if (columns._label == "" && 1 == columns._num)
                            {
                                //パラメータの名称をラベルに設定
                                columns._label = column._label;
                            }
                        }

                        if (0 < loopMax)
                        {
                            TableEditModel_Cell newCell = null;
                            // The first XML cell is the template and must exist, otherwise the
                            // indexer throws. It is read before the list is cleared.
                            TableEditModel_Cell basicCell = column._cellList[0];
                            column._cellList.Clear();

                            //ラベル情報を取得
                            if (basicCell._labelId != 0)
                            {
                                labelItemInfo = new EvlavanServoTableEditLabelINFO();
                                _functionServo.YeGetTableEditLabelInfoIF(componentId, FunctionNo, basicCell._labelId, ref labelItemInfo);
                                label = labelItemInfo.label;
                            }

                            if (basicCell._prefix != 0)
                            {
                                //インデックスPREFIX情報を取得
                                labelItemInfo = new EvlavanServoTableEditLabelINFO();
                                _functionServo.YeGetTableEditLabelInfoIF(componentId, FunctionNo, basicCell._prefix, ref labelItemInfo);
                                prefix = labelItemInfo.label;
                            }

                            if (basicCell._suffix != 0)
                            {
                                //インデックスSUFFIX情報を取得
                                labelItemInfo = new EvlavanServoTableEditLabelINFO();
                                _functionServo.YeGetTableEditLabelInfoIF(componentId, FunctionNo, basicCell._suffix, ref labelItemInfo);
                                suffix = labelItemInfo.label;
                            }


                            // Steps from _startVal to _endVal inclusive, generating one text cell
                            // per step.
                            for(int cnt = (int)basicCell._startVal; cnt <= basicCell._endVal;++cnt)
                            {
                                // Generation stops adding cells once the column holds
                                // _rayoutRowMax of them, though later values are still stepped
                                // through. For example, a limit of 16 with start 1, end 32 and
                                // offset 1 keeps cells 1 to 16.
                                if (column._cellList.Count() < _rayoutRowMax)
                                {
                                    newCell = new TableEditModel_Cell();
                                    newCell.DispType = 5;
                                    newCell.EditType = 1007;
                                    // Columns of type incrementalText number their cells from
                                    // prefix, current value and suffix. Other types repeat prefix,
                                    // label and suffix.
                                    if (column._type == "incrementalText")
                                    {
                                        newCell._label = prefix + cnt.ToString() + suffix;
                                        // Adding _offset minus one before the loop increment
                                        // advances by _offset per cell. For example, start 0, end
                                        // 10 and offset 5 give 0, 5 and 10.
                                        cnt += (int)basicCell._offset - 1;
                                    }
                                    else
                                    {
                                        newCell._label = prefix + label + suffix;
                                    }

                                    // Generated cells mirror their text into ParameterName, since
                                    // no parameter backs them.
                                    newCell.ParameterName = newCell._label;
                                    column._cellList.Add(newCell);
                                }
                            }
                        }
                    }
                }
            }
        }
        #endregion

        #region LayoutPathから情報読み込み
        /// <summary>
        /// LayoutPathから情報読み込み
        /// </summary>
        /// <param name="servoInfo">サーボ情報</param>
        /// <param name="componentIdList">コンポーネントIDリスト</param>
        private void readLayoutXml(ItemServoInfo servoInfo, List<uint> componentIdList)
        {
            FileStream fileStream;
            ItemTableEditLayoutXml_Form xmlFormInfoRead;
            string layoutPath = "";

            //レイアウトファイルパス作成
            if (!createLayoutFilePath(ref servoInfo, ref layoutPath))
            {
                // No layout for this drive: the table model is left empty.
                TableEditModelData._root = new TableEditModel_Form(string.Empty, 0);
                return;
            }

            // XMLファイルを開く
            fileStream = new FileStream(layoutPath, FileMode.Open);

            // xml読み込み
            var deserializer = new XmlSerializer(typeof(ItemTableEditLayoutXml_Form));
            // XmlSerializer maps the document onto ItemTableEditLayoutXml_Form. A document that
            // does not match that mapping makes Deserialize throw InvalidOperationException before
            // any model data is built.
            xmlFormInfoRead = (ItemTableEditLayoutXml_Form)deserializer.Deserialize(fileStream);

            //表示テーブル数がコンポーネント数より少ない場合
            if ((uint)componentIdList.Count() < xmlFormInfoRead._frames._num)
            {
                //コンポーネント数に従う(共通情報は除く)
                xmlFormInfoRead._frames._num =(uint)componentIdList.Count();
                // When there are fewer components than frames, the declared frame count becomes
                // the component count, plus one if any frame has kind "common". For example, 2
                // components and 5 frames with one common frame give 3. The break adds at most
                // one, however many common frames exist.
                foreach(TableEditLayoutXml_Frame frm in xmlFormInfoRead._frames._frameList)
                {
                    if ("common" == frm._kind)
                    {
                        ++xmlFormInfoRead._frames._num;
                        break;
                    }
                }
            }

            //rayout上限を超える値に対しての処理
            shrinkLayout(ref xmlFormInfoRead);

            //情報を格納
            TableEditModelData._root = new TableEditModel_Form(xmlFormInfoRead._version, xmlFormInfoRead._frames._num);

            // Each XML frame, table, row group, row and cell is copied one to one into the model
            // classes. Label strings are passed empty here, and the complement methods in this
            // file fill them from the copied label ids.
            foreach(TableEditLayoutXml_Frame xmlFrm in xmlFormInfoRead._frames._frameList)
            {
                TableEditModel_Frame frm = new TableEditModel_Frame(xmlFrm._no, xmlFrm._kind, xmlFrm._tables._num);
                
                foreach(TableEditLayoutXml_Table xmlTbl in xmlFrm._tables._tableList)
                {
                    // The table keeps _layout and both declared counts as shrinkLayout left them;
                    // these counts later set how many cells each row or column receives.
                    TableEditModel_Table tbl = new TableEditModel_Table(xmlTbl._no, xmlTbl._labelId, "", xmlTbl._layout, xmlTbl._rowsNum, xmlTbl._columnsNum);

                    foreach (TableEditLayoutXml_Rows xmlFRows in xmlTbl._rowsList)
                    {
                        // Row groups and rows keep their label id, parameter id, type and count.
                        // Only the text labels start out empty.
                        TableEditModel_Rows rows = new TableEditModel_Rows(xmlFRows._no, xmlFRows._labelId, xmlFRows._parameterId, "", xmlFRows._type, xmlFRows._num);
                        foreach (TableEditLayoutXml_Row xmlRow in xmlFRows._rowList)
                        {
                            TableEditModel_Row row = new TableEditModel_Row(xmlRow._no, xmlRow._type, xmlRow._labelId, "", xmlRow._parameterId, xmlRow._num);
                            foreach (TableEditLayoutXml_Cell xmlCell in xmlRow._cellList)
                            {
                                // Only the template settings of a cell are copied: type, label id,
                                // prefix, suffix, start, end and offset. The complement methods
                                // replace these cells with generated or parameter cells.
                                TableEditModel_Cell cell = new TableEditModel_Cell();
                                cell._type = xmlCell._type;
                                cell._labelId = xmlCell._labelId;
                                cell._prefix = xmlCell._prefix;
                                cell._suffix = xmlCell._suffix;
                                cell._startVal = xmlCell._startVal;
                                cell._endVal = xmlCell._endVal;
                                cell._offset = xmlCell._offset;
                                row._cellList.Add(cell);
                            }
                            rows._rowList.Add(row);
                        }
                        tbl._rowsList.Add(rows);
                    }

                    foreach (TableEditLayoutXml_Columns xmlFColumns in xmlTbl._columnsList)
                    {
                        // Column groups are copied the same way, so every table holds both lists
                        // whatever its layout.
                        TableEditModel_Columns columns = new TableEditModel_Columns(xmlFColumns._no, xmlFColumns._labelId, xmlFColumns._parameterId, "", xmlFColumns._type, xmlFColumns._num);
                        foreach (TableEditLayoutXml_Column xmlColumn in xmlFColumns._columnList)
                        {
                            TableEditModel_Column column = new TableEditModel_Column(xmlColumn._no, xmlColumn._type, xmlColumn._labelId, "", xmlColumn._parameterId, xmlColumn._num);
                            foreach (TableEditLayoutXml_Cell xmlCell in xmlColumn._cellList)
                            {
                                TableEditModel_Cell cell = new TableEditModel_Cell();
                                cell._type = xmlCell._type;
                                cell._labelId = xmlCell._labelId;
                                cell._prefix = xmlCell._prefix;
                                cell._suffix = xmlCell._suffix;
                                cell._startVal = xmlCell._startVal;
                                cell._endVal = xmlCell._endVal;
                                cell._offset = xmlCell._offset;
                                column._cellList.Add(cell);
                            }
                            columns._columnList.Add(column);
                        }
                        tbl._columnsList.Add(columns);
                    }
                    frm._tables._tableList.Add(tbl);
                }
                TableEditModelData._root._frames._frameList.Add(frm);
            }

            // The stream is released only after the whole model tree has been built from the
            // deserialized object.
            xmlFormInfoRead = null;
            fileStream.Dispose();
            fileStream.Close();
            fileStream = null;
        }
        #endregion

        #region Layoutが上限値に合わせて不要データを削除する
        /// <summary>
        /// 読み込みファイルのサイズを削る
        /// </summary>
        /// <param name="xmlModel">適用するxmlModel</param>
        /// <returns>True:成功/False:失敗</returns>
        private bool shrinkLayout(ref ItemTableEditLayoutXml_Form xmlModel)
        {
            #region ユーザー領域定義数オーバー時の保険チェック
            // Caps the frame count. When the declared count reaches _rayoutTabMax, the count is
            // set to the limit and list entries past it are removed. For example, a limit of 8
            // with 10 frames keeps frames 0 to 7.
            if (_rayoutTabMax <= xmlModel._frames._num)
            {
                xmlModel._frames._num = _rayoutTabMax;
                xmlModel._frames._frameList.RemoveRange((int)_rayoutTabMax, xmlModel._frames._frameList.Count() - (int)_rayoutTabMax);
            }
            #endregion

            #region フレーム毎のテーブル数チェック
            // Each remaining frame's table count gets the same _rayoutTabMax limit, trimming extra
            // tables from its list.
            for (uint frmNo = 0; frmNo < xmlModel._frames._num; ++frmNo)
            {
                TableEditLayoutXml_Frame f = xmlModel._frames._frameList[(int)frmNo];
                
                #region Tabオーバーチェック
                if (_rayoutTabMax <= f._tables._num)
                {
                    f._tables._num = _rayoutTabMax;
                    f._tables._tableList.RemoveRange((int)_rayoutTabMax, f._tables._tableList.Count() - (int)_rayoutTabMax);
                }
                #endregion
            }
            #endregion
            #region ユーザー領域定義
            // Row and column groups are then trimmed per table. The kind of trimming depends on
            // the table's _layout value, and tables with any other layout are left unchanged.
            for (uint i = 0; i < xmlModel._frames._num; ++i)
            {
                TableEditLayoutXml_Frame frm = xmlModel._frames._frameList[(int)i];
                for (uint p = 0; p < frm._tables._num; ++p)
                {
                    TableEditLayoutXml_Table table = frm._tables._tableList[(int)p];

                    #region tableのレイアウトチェック
                    if ("velocity" == table._layout)
                    {
                        #region Velocityテーブル時の判定
                        // For velocity tables, columns are counted across groups until the total
                        // reaches _rayoutColumnMax, and the group that crosses the limit is cut to
                        // fit. For example, a limit of 10 with groups of 4, 4 and 5 cuts the third
                        // group to 2 columns.
                        uint col = 0;
                        for (uint j = 0; j < table._columnsNum; ++j)
                        {
                            if (col < _rayoutColumnMax)
                            {
                                TableEditLayoutXml_Columns clm = table._columnsList[(int)j];
                                if (col + clm._num <= _rayoutColumnMax)
                                {
                                    col += clm._num;
                                }
                                else
                                {
                                    clm._num = _rayoutColumnMax - col;
                                    clm._columnList.RemoveRange((int)clm._num, clm._columnList.Count() - (int)clm._num);
                                    col += clm._num;
                                }
                            }
                            else
                            {
                                // Once col has reached the limit, this group and all later ones
                                // are removed. Lowering _columnsNum to j also ends the loop;
                                // continuing the example, a fourth group at j 3 is removed and
                                // _columnsNum becomes 3.
                                table._columnsNum = j;
                                table._columnsList.RemoveRange((int)table._columnsNum, table._columnsList.Count() - (int)table._columnsNum);
                            }
                        }
                        // For velocity tables only the declared row count is capped.
                        // complementColumns uses that count as the number of cells per column.
                        if (_rayoutRowMax < table._rowsNum)
                        {
                            table._rowsNum = _rayoutRowMax;
                        }
                        #endregion
                    }
                    else if ("parameter" == table._layout)
                    {
                        #region Parameterテーブル時の判定
                        // Parameter tables count rows across groups against _rayoutRowMax in the
                        // same way. The crossing group is cut, and later groups are removed once
                        // the limit is reached.
                        uint row = 0;
                        for (uint j = 0; j < table._rowsNum; ++j)
                        {
                            if (row < _rayoutRowMax)
                            {
                                TableEditLayoutXml_Rows rw = table._rowsList[(int)j];
                                if (row + rw._num <= _rayoutRowMax)
                                {
                                    row += rw._num;
                                }
                                else
                                {
                                    rw._num = _rayoutRowMax - row;
                                    rw._rowList.RemoveRange((int)rw._num, rw._rowList.Count() - (int)rw._num);
                                    row += rw._num;
                                }
                            }
                            else
                            {
                                table._rowsNum = j;
                                table._rowsList.RemoveRange((int)table._rowsNum, table._rowsList.Count() - (int)table._rowsNum);
                            }
                        }
                        // For parameter tables only the declared column count is capped.
                        // complementRows uses it as the number of cells per row.
                        if (_rayoutColumnMax < table._columnsNum)
                        {
                            table._columnsNum = _rayoutColumnMax;
                        }
                        #endregion
                    }
                    #endregion
                }
            }
            #endregion
            // The value is always true here, and readLayoutXml does not read it.
            return true;
        }
        #endregion

        #region レイアウトファイルパス作成
        /// <summary>
        /// レイアウトファイルパスを作成する
        /// </summary>
        /// <param name="servoInfo">サーボ情報</param>
        /// <param name="layoutPath">レイアウトパス(戻り値)</param>
        /// <returns>True:成功/False:失敗</returns>
        private bool createLayoutFilePath(ref ItemServoInfo servoInfo, ref string layoutPath)
        {
            bool result = false;
            uint ret = 0;
            // The data directory comes from a machine-wide registry value. Registry.GetValue gives
            // the empty default when the value is missing and null when the key is missing, and
            // every path below is built from this result.
            string wizardDir = (string)Registry.GetValue(@"HKEY_LOCAL_MACHINE\SOFTWARE\Ixbeza electric corp.\SigmaWinPlus7", "DataPath", string.Empty);
            string AddDir = wizardDir + @"\Database\Add\";
            string absDir = "";
            string layoutFileName = ".xml";
            string formatHeader = "";
            string verHeader = "";
            string filePath = string.Empty;

            // The native interface fills this list with candidate layout database entries for the
            // drive. The entries are selected by first-axis component, servo, option and module
            // ids.
            List<EvlavanServoTableEditLayoutFileINFO> layoutItemInfoList =
                new List<EvlavanServoTableEditLayoutFileINFO>();

            ret = _functionServo.YeGetTableEditLayoutFileInfoIF(servoInfo.FirstAxisComponentId, servoInfo.ServoId,
                servoInfo.OptionId, servoInfo.YmodId, servoInfo.YmodType, ref layoutItemInfoList);
            // A return of 1 means success. Any other value leaves result false, and readLayoutXml
            // then builds an empty root.
            if (1 == ret)
            {
                // The series id of the drive's axis decides which database entries may be used.
                var axisInfo = _componentService.GetComponentAxisInfo(servoInfo.ComponentId);
                UInt32 seriesId = axisInfo.lSeriesID;
                foreach (var iteLit in layoutItemInfoList)
                {
                    // For two series ids, an entry is used only when characters 2 to 5 of its
                    // database file name equal the four-character tag in that case. Other series
                    // ids accept every entry, and Substring throws for names shorter than six
                    // characters.
                    switch (seriesId)
                    {
                        case 0xA://SGD7
                            if ("SGD7" != iteLit.dbfilename.Substring(2, 4))
                            {
                                continue;
                            }
                            break;
                        case 0xD://SGDX
                            if ("SGDX" != iteLit.dbfilename.Substring(2, 4))
                            {
                                continue;
                            }
                            break;
                    }

                    // The model name and database date of the entry being tried are written back
                    // through servoInfo, even if no layout file is found for it; a later entry may
                    // overwrite them.
                    servoInfo.ModelName = iteLit.model_name;
                    servoInfo.DbDate = iteLit.db_date;

                    // The database file name without its extension names the subdirectory. For
                    // example, "AB1234.db" gives "AB1234\" under the Add directory.
                    string filExtNoDb = Path.GetFileNameWithoutExtension(iteLit.dbfilename) + @"\";
                    absDir = AddDir + filExtNoDb;

                    // Layout file names encode the low byte of FunctionNo as three decimal digits
                    // and the software version as four upper-case hex digits. For example,
                    // FunctionNo 0x0203 and SoftVersion 0x12 give form_layout_003_0012.xml.
                    uint fNum = FunctionNo & 0xff;
                    formatHeader = "form_layout_" + fNum.ToString("D3") + "_";
                    verHeader = formatHeader + servoInfo.SoftVersion.ToString("X4") + layoutFileName;
                    // An exact version match in the Add subdirectory is preferred over any search.
                    if (File.Exists(absDir + verHeader))
                    {
                        filePath = absDir;
                    }
                    else
                    {
                        verHeader = "";
                        string[] sortFilenames = null;
                        string digitalOperationDir = Path.Combine(wizardDir, "Database", "ProductDatabase");
                        string digitalOperationDatabaseDir = Path.Combine(digitalOperationDir, filExtNoDb);

                        // Otherwise the search directory falls back in order: first the Add
                        // subdirectory, then the product database subdirectory, then the product
                        // database directory itself.
                        if (Directory.Exists(absDir))
                        {
                            filePath = absDir;
                        }
                        else if (Directory.Exists(digitalOperationDatabaseDir))
                        {
                            filePath = digitalOperationDatabaseDir;
                        }
                        else if (Directory.Exists(digitalOperationDir))
                        {
                            filePath = digitalOperationDir;
                        }

                        // All layout files for this function number are listed. Because the
                        // versions have a fixed width of four hex digits, sorting the names orders
                        // them by ascending version.
                        sortFilenames = Directory.GetFiles(filePath, formatHeader + "*" + layoutFileName);
                        Array.Sort(sortFilenames);

                        for (int vin = sortFilenames.Count() - 1; 0 <= vin; --vin)
                        {
                            string[] fileVer = Path.GetFileNameWithoutExtension(sortFilenames[vin]).Split('_');
                            // Walking backwards, the last underscore-separated part is read as
                            // hex, and the first file whose version is not above SoftVersion wins.
                            // For example, versions 0010, 0020 and 0030 with SoftVersion 0x25
                            // select 0020; if none qualifies, verHeader stays empty and the next
                            // entry is tried.
                            if (0 < fileVer.Count() && servoInfo.SoftVersion >= (uint)Convert.ToInt32(fileVer[fileVer.Count() - 1], 16))
                            {
                                verHeader = Path.GetFileName(sortFilenames[vin]);
                                break;
                            }
                        }
                    }

                    if ("" != verHeader)
                    {
                        // The first entry that yields a file ends the search. The path joins the
                        // directory where the file was found with its name.
                        layoutPath = Path.Combine(filePath, verHeader);
                        result = true;
                        break;
                    }
                }
            }
            return result;
        }
        #endregion

        #region ニブル情報作成
        /// <summary>
        /// ニブル情報を作成する
        /// </summary>
        /// <param name="componentId">コンポーネントID</param>
        /// <param name="paramInfo">パラメータ設定値</param>
        /// <returns>True:成功/False:失敗</returns>
        private bool CreateNibbleInfo(uint componentId, ItemParameterEditValue paramInfo)
        {
            bool result = false;
            uint ret = 0;
            ushort nibbleCount = 0;

            // Only parameters with a positive NibbleDataId are expanded; otherwise nothing is
            // queried and nothing is added.
            if (paramInfo != null && 0 < paramInfo.NibbleDataId)
            {
                //ニブル配列数取得
                ret = _functionServo.YeGetPrmNibbleInfoNumIF(componentId, (uint)paramInfo.NibbleDataId, ref nibbleCount);
                // If the element count cannot be read, the interface's last error code is reported
                // to _errorService for this component, and processing stops before anything is
                // added.
                if (1 != ret)
                {
                    uint functionRet = 0;
                    //桁数の取得に失敗した場合
                    _functionServo.YeGetLastErrorIF(ref functionRet);
                    _errorService.SetError(componentId, functionRet);
                    return result;
                }

                //配列分のニブル情報基本情報を取得
                EvlavanServoNIBBLE_EX_INFO[] pNibbleExBaseInfo
                    = new EvlavanServoNIBBLE_EX_INFO[nibbleCount];
                // Each slot gets a new record, so the array passed by reference holds no null
                // entries.
                for (int j = 0; j < nibbleCount; j++)
                {
                    pNibbleExBaseInfo[j] = new EvlavanServoNIBBLE_EX_INFO();
                }
                ret = _functionServo.YeGetPrmNibbleInfoBaseIF(componentId, (uint)paramInfo.NibbleDataId, ref pNibbleExBaseInfo);
                if (1 != ret)
                {
                    uint functionRet = 0;
                    //取得に失敗した場合
                    _functionServo.YeGetLastErrorIF(ref functionRet);
                    _errorService.SetError(componentId, functionRet);
                    return result;
                }
                else
                {
                    //ニブル情報値を取得するための領域を個数分取得
                    for (int i = 0; i < nibbleCount; i++)
                    {
                        // After the base query each record's num gives its number of value
                        // elements. Arrays of that size are allocated so the third query can fill
                        // them.
                        pNibbleExBaseInfo[i].nibble = new EvlavanServoNIBBLE_ELEM[pNibbleExBaseInfo[i].num];

                        for (int j = 0; j < pNibbleExBaseInfo[i].num; j++)
                        {
                            pNibbleExBaseInfo[i].nibble[j] = new EvlavanServoNIBBLE_ELEM();
                        }
                    }
                }

                //ニブル情報値を取得
                ret = _functionServo.YeGetPrmNibbleInfoIF(componentId, (uint)paramInfo.NibbleDataId, ref pNibbleExBaseInfo);
                // A failure in the value query is reported like the earlier ones. Nothing from
                // this parameter is added to _nibbleList or AxisEditDict.
                if (1 != ret)
                {
                    uint functionRet = 0;
                    //取得に失敗した場合
                    _functionServo.YeGetLastErrorIF(ref functionRet);
                    _errorService.SetError(componentId, functionRet);
                    return result;
                }
                else
                {
                    for (uint i = 0; i < nibbleCount; ++i)
                    {
                        if (null != pNibbleExBaseInfo[i])
                        {

                            //AxisEdit情報作成
                            ItemParameterNibble _item = new ItemParameterNibble(paramInfo.ParameterId,
                                paramInfo.NibbleDataId, pNibbleExBaseInfo[i].pos,
                                pNibbleExBaseInfo[i].size, pNibbleExBaseInfo[i].initial_value,
                                pNibbleExBaseInfo[i].nibble_name);

                            // The item is added only when no equal item is already in _nibbleList,
                            // so repeated calls for one parameter do not grow the list.
                            if (false == _nibbleList.Contains(_item))
                            {
                                this._nibbleList.Add(_item);
                            }

                            //AxisDictionaryに登録
                            ItemParameterEditValue pParamInfoBuff = new ItemParameterEditValue();
                            // Each nibble becomes its own edit value. NibbleDataId serves as
                            // ClassNo and the nibble position as ClassPos, while limits, unit and
                            // types come from the parent parameter; size and access level come
                            // from the nibble record.
                            pParamInfoBuff.ComponentId = componentId;
                            pParamInfoBuff.ClassFlg = false;
                            pParamInfoBuff.ClassNo = paramInfo.NibbleDataId;
                            pParamInfoBuff.ClassPos = pNibbleExBaseInfo[i].pos;
                            pParamInfoBuff.ClassPosNm = pNibbleExBaseInfo[i].nibble_name;
                            pParamInfoBuff.ParameterId = paramInfo.ParameterId;
                            pParamInfoBuff.Unit = paramInfo.Unit;
                            pParamInfoBuff.NibbleDataId = paramInfo.NibbleDataId;
                            pParamInfoBuff.DecDataId = paramInfo.DecDataId;
                            pParamInfoBuff.DecdataNum = paramInfo.DecdataNum;
                            pParamInfoBuff.Size = pNibbleExBaseInfo[i].size;
                            pParamInfoBuff.Max = paramInfo.Max;
                            pParamInfoBuff.Min = paramInfo.Min;
                            pParamInfoBuff.MaxCheck = paramInfo.MaxCheck;
                            pParamInfoBuff.MinCheck = paramInfo.MinCheck;
                            // The parent's initial value is split by the nibble's position and
                            // size. It is extracted as a nibble field or as a bit field, depending
                            // on the parent's EditType.
                            if (!TableEditCommon.CHECK_BitType(paramInfo.EditType))
                            {
                                pParamInfoBuff.InitialValue
                                    = (Int32)TableEditCommon.GET_nibbleValue((uint)paramInfo.InitialValue,
                                        pNibbleExBaseInfo[i].size, pNibbleExBaseInfo[i].pos);
                            }
                            else
                            {
                                pParamInfoBuff.InitialValue
                                    = (Int32)TableEditCommon.GET_bitValue((uint)paramInfo.InitialValue,
                                        pNibbleExBaseInfo[i].size, pNibbleExBaseInfo[i].pos);
                            }
                            pParamInfoBuff.EditType = paramInfo.EditType;
                            pParamInfoBuff.DispType = paramInfo.DispType;
                            pParamInfoBuff.UserLevel = paramInfo.UserLevel;
                            pParamInfoBuff.AccessLevel = pNibbleExBaseInfo[i].access_level;
                            pParamInfoBuff.SvControlType = paramInfo.SvControlType;
                            pParamInfoBuff.ControlMode = paramInfo.ControlMode;
                            pParamInfoBuff.EffectiveTiming = paramInfo.EffectiveTiming;
                            pParamInfoBuff.ParameterHelp = paramInfo.ParameterHelp;
                            pParamInfoBuff.EditFlg = false;

                            Dictionary<UInt32, String> nibbleContents = new Dictionary<UInt32, String>();

                            for (uint j = 0; j < pNibbleExBaseInfo[i].num; ++j)
                            {
                                // Maps each element value to its display name. Dictionary.Add
                                // throws ArgumentException if two elements of one nibble share a
                                // value.
                                nibbleContents.Add(pNibbleExBaseInfo[i].nibble[j].value, pNibbleExBaseInfo[i].nibble[j].nibble_val_name);
                            }

                            pParamInfoBuff.ClassNibbleContent = nibbleContents;


                            // The entry is added only when no equal key is present. Repeated calls
                            // for the same parameter leave existing entries and their component
                            // ids as they are.
                            if (false == AxisEditDict.ContainsKey(pParamInfoBuff))
                            {
                                AxisEditDict.Add(pParamInfoBuff, componentId);
                            }
                        }
                    }
                }
            }
            return result;
        }
        #endregion
    }
}
