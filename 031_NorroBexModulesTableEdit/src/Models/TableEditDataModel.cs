/*
 * Builds and holds the per-axis editing model behind a table-editing screen. It walks a loaded
 * frame/table/cell layout, turns each cell into an editable value object and a display-only copy,
 * and files them in two dictionaries that the view side later queries by frame, table and column.
 * All services are resolved from the Unity container in the constructor, and SetInit starts with
 * empty dictionaries and an empty layout model, so TableEditModelData must be filled before
 * CreateTableEditInfo or complementTableEditInfo are called. Initial values come from a full servo
 * read shown in a progress window, from project save data with a default-value fallback, or from a
 * file that is checked before it is applied. Every editable value forwards its property changes
 * through one shared delegate to a single public event.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Microsoft.Practices.Prism.PubSubEvents;
using Microsoft.Practices.Unity;
using NorroBex.Infrastructure.Interfaces;
using NorroBex.Modules.TableEdit.DataItem;
using NorroBex.Modules.TableEdit.Interface;
using NorroBex.Modules.TableEdit.ViewModels;

namespace NorroBex.Modules.TableEdit.Models {
    public partial class TableEditDataModel: ITableEditDataModel {
        #region フィールド
        private const string PROJ_SAVEDATA_PATH = "TableEdit\\";
        private const uint SVUSER_SERVO_BTO_VERSION = 9;
        private const int TABLE_EDIT_MENU_TRAVERSING_BLOCKS = 4;
        private const ushort FUNC_ID_MULUTIAXIS = 283;
        private const ushort FUNC_ID_FIXEDPOINT_ENABLE = 551;

        private readonly IEventAggregator _eventAggregator;
        private readonly IFunctionServo _functionServo;
        private readonly IComponentService _componentService;
        private readonly IResourceService _resourceService;
        private readonly ITableEditFileService _fileService;
        private readonly IApplicationInfoService _appService;
        private readonly IFunctionProject _functionProject;
        private readonly IProductInfoService _productInfoService;
        private readonly IProgressWindowService _pwService;
        private readonly IMessageBoxService _msgboxService;
        private readonly IErrorService _errorService;
        private readonly IUnityContainer _container;

        // プロジェクトファイル名
        public string PROJ_SAVEDATA_NAME { get; set; }

        #endregion

        #region プロパティ

        private readonly List<ItemParameterDispFixed> _paraFixelist = new List<ItemParameterDispFixed>();

        /// <summary>
        /// Display-only snapshot of each cell, keyed by position, axis, parameter, class and unit.
        /// CreateTableEditInfo_Column and CreateTableEditInfo_Row both write it and replace the
        /// value when an equal key already exists. GetParameterDispFixedList reads it back by frame
        /// and table.
        /// </summary>
        public Dictionary<ItemParameterKey, ItemParameterDispFixed> AxisParaKeyDict { get; private set; }

        /// <summary>
        /// Editable value objects used as keys, each mapped to the component id it belongs to. Key
        /// equality comes from the ItemParameterEditValueComparer passed in SetInit, not from
        /// reference identity, so a freshly built value can match one already stored. SetBindColumn
        /// reads the keys back to bind a grid column.
        /// </summary>
        public Dictionary<ItemParameterEditValue, uint> AxisEditDict { get; private set; }

        public Dictionary<uint, ItemParameterHeader> AxisInfoDict { get; set; }

        public ItemFunctionInfo FunctionInfo { get; set; }

        public ItemServoInfo ServoInfo { get; set; }

        public TableEditModel TableEditModelData { get; set; }

        public uint FunctionNo { get; set; }

        public string Extension { get;  set; }

        /// <summary>
        /// Source for GetParameterNibblelist; each call filters and copies it, so callers never get
        /// this list itself.
        /// </summary>
        private readonly List<ItemParameterNibble> _nibbleList = new List<ItemParameterNibble>();

        /// <summary>
        /// Resource set name passed to GetResourceString for the progress title and the file
        /// warning text.
        /// </summary>
        private readonly string _resxName = "NorroBex.Modules.TableEdit.Properties.Resources";
        private readonly uint _rayoutTabMax = 16;
        private readonly uint _rayoutColumnMax = 16;
        private readonly uint _rayoutRowMax = 128;
        public event PropertyChangedEventHandler PropertyChangedItemParameterEditValueImple;
        /// <summary>
        /// Shared handler attached to every editable value created here. The lambda reads
        /// PropertyChangedItemParameterEditValueImple only when a change is raised. Listeners added
        /// to that event after the values were built therefore still hear about them, and the
        /// values need no re-wiring when listeners come or go.
        /// </summary>
        public PropertyChangedEventHandler PropertyChangedItemParameterEditValue;

        #endregion

        #region コンストラクタ
        /// <summary>
        /// Resolves every service from the same container and keeps the container itself. The
        /// forwarding delegate is set before SetInit, and SetInit runs last, so the dictionaries
        /// and layout model are never null once construction returns. No servo or file access
        /// happens here.
        /// </summary>
        public TableEditDataModel(IUnityContainer container) {
            _eventAggregator          = container.Resolve<IEventAggregator>();
            _functionServo            = container.Resolve<IFunctionServo>();
            _componentService         = container.Resolve<IComponentService>();
            _resourceService          = container.Resolve<IResourceService>();
            _fileService              = container.Resolve<ITableEditFileService>();
            _appService               = container.Resolve<IApplicationInfoService>();
            _functionProject          = container.Resolve<IFunctionProject>();
            _productInfoService       = container.Resolve<IProductInfoService>();
            _pwService                = container.Resolve<IProgressWindowService>();
            _msgboxService            = container.Resolve<IMessageBoxService>();
            _errorService             = container.Resolve<IErrorService>();

            _container = container;

            PropertyChangedItemParameterEditValue = (sender, e) => {
                PropertyChangedItemParameterEditValueImple?.Invoke(sender, e);
            };

            SetInit();
        }
        #endregion

        #region パブリックメソッド
        /// <summary>
        /// Filters to one parameter and sorts by Pos, so callers get the nibbles in position order
        /// regardless of insertion order. The result is a new list, and an unknown id yields an
        /// empty list, not null.
        /// </summary>
        public IList<ItemParameterNibble> GetParameterNibblelist(long parameterId) {
            return _nibbleList.Where(x => x.ParameterId.Equals(parameterId)).OrderBy(x => x.Pos).ToList();
        }

        /// <summary>
        /// Collects the display-only entries for one frame and table across every key, including
        /// keys for different axes. The Contains check drops an entry already collected, as judged
        /// by the entry type's own equality. Order follows the dictionary's enumeration, not row or
        /// column order.
        /// </summary>
        public IList<ItemParameterDispFixed> GetParameterDispFixedList(int frameNo, int tableNo) {
            List<ItemParameterDispFixed> paraFixelist = new List<ItemParameterDispFixed>();

            foreach(var kvp in AxisParaKeyDict) {
                if(kvp.Value.FrameNumber == frameNo && kvp.Value.TableNumber == tableNo) {
                    if(!paraFixelist.Contains(kvp.Value)) {
                        paraFixelist.Add(kvp.Value);
                    }
                }
            }

            return paraFixelist;
        }

        /// <summary>
        /// Returns a status code that starts at 1. With OnFlg set, it opens a servo-to-PC progress
        /// window and starts a recursive read from frame 0. The return value is then 1 however that
        /// read ends, and finished is handed on as both continuations. Otherwise finished is not
        /// called, and the method returns the code of the reader it chose.
        /// </summary>
        public long BuildInitialParameterValue(ItemParameterHeader itemHeader, bool projectReadFlag, FinishedProcessing finished) {
            long errCodeMin = 1;

            // 保存データ使用チェック
            if(itemHeader.OnFlg) {
                // 全工数読み込み時 (プログレスウィンドウ表示する)
                string progressTitle = _resourceService.GetResourceString(_resxName, "PROGRESS_READ_TITLE");
                _pwService.CreateProgressWindow(ProgressType.SERVO_TO_PC, progressTitle, true, true, false);
                // The frame count is read from TableEditModelData, so the layout must already be
                // loaded when this branch runs. The window is created, sized and shown before the
                // read starts, so every count-up has a visible window to update.
                _pwService.SetMaxCount(1, (int)TableEditModelData._root._frames._num, 1);
                _pwService.ShowProgressWindow();

                // The per-step callback goes through Dispatcher.Invoke, so AxisCountUp runs on the
                // UI thread whatever thread reports progress. Invoke blocks the caller until the
                // window has been updated.
                ReadAllFrameParamRecursive(0, () => {
                    Application.Current.Dispatcher.Invoke(() => {
                        _pwService.AxisCountUp();
                    });
                }, finished, finished);
            } else {
                // projectReadFlag == trueの場合、プロジェクトファイルからそれ以外の場合、不揮発を読みに行く
                if(projectReadFlag) {
                    // プロジェクトファイルから読み込んだ値
                    uint parentId = _componentService.GetComponentParentID(itemHeader.ComponentId);
                    // The count is taken for the parent component, not the axis itself. A -3 from
                    // the project read falls back to ReadDefaultValue, and any other code is
                    // returned unchanged.
                    if(this.GetProjectSaveDataCount(parentId) > 0) { // プロジェクトファイルにデータがある場合
                        errCodeMin = ReadProjectSaveDataValue(itemHeader.ComponentId, 1, false);
                        if(errCodeMin == -3) { // プロジェクトファイルにデータがない場合
                            errCodeMin = ReadDefaultValue(itemHeader.ComponentId, true);
                        }
                    } else { // プロジェクトファイルにデータがない場合
                        errCodeMin = ReadDefaultValue(itemHeader.ComponentId, true);
                    }
                } else {
                    // サーボ内部不揮発から読んで表示する
                    errCodeMin = ReadDefaultValue(itemHeader.ComponentId, true);
                }
            }

            return errCodeMin;
        }

        /// <summary>
        /// Loads initial values from a file. It returns -1 when the file cannot be read, and the
        /// CheckSwfmFileData code when that check is non-zero. It returns 1 when the data was
        /// applied, and 0 when the check passed but applying failed, after a warning naming the
        /// file. For example, a file that reads and checks clean but fails ReadUsrsFileParamData
        /// returns 0.
        /// </summary>
        public long BuildInitialParameterValue(ItemParameterHeader itemHeader, string filePath) {
            long errCodeMin = -1;

            List<TableEditFileData> fileDataList;

            // 指定軸のインデックスを取得する
            uint parentId = _componentService.GetComponentParentID(itemHeader.ComponentId);
            // The axis index is the component's position in its parent's component list, later
            // passed to ReadUsrsFileParamData as a ushort. FindIndex gives -1 when the id is not
            // in that list.
            int index = _componentService.GetComponentList(parentId).FindIndex(x => x.Equals(itemHeader.ComponentId));

            // ファイル内容を取得する
            if(this._fileService.ReadFileData(filePath, out fileDataList)) {
                // ファイルデータチェックを行い、エラー以外は読み込んで、プロジェクトに登録する
                errCodeMin = CheckSwfmFileData(itemHeader.ComponentId, fileDataList);
                if(errCodeMin == 0) { // 正常
                    if(!ReadUsrsFileParamData(fileDataList, (ushort)index, itemHeader.ComponentId, false)) {
                        string usrsFileName = System.IO.Path.GetFileName(filePath);
                        string errMsg = string.Format(_resourceService.GetResourceString(_resxName, "MB_WARN_FILE_NOTOPEN"), usrsFileName);
                        _msgboxService.ShowMsg(errMsg, System.Windows.Forms.MessageBoxButtons.OK,
                                               System.Windows.Forms.MessageBoxIcon.None,
                                               System.Windows.Forms.MessageBoxDefaultButton.Button1);
                    } else {
                        errCodeMin = 1;
                    }
                }
            }

            return errCodeMin;
        }

        /// <summary>
        /// Hands the caller, through the ref tag, a new list of every editable value for one axis,
        /// frame, table and column, discarding the tag's previous content. For a velocity table the
        /// column is the running column index from CreateTableEditInfo_Column. For a parameter
        /// table it is the cell index within a row. Order follows dictionary enumeration.
        /// </summary>
        public void SetBindColumn(uint componentId, int frameNo, int tableNo, int columnNum,  ref object tag) {
            IEnumerable<ItemParameterEditValue> datas
                = AxisEditDict.Keys.Where(x => x.ComponentId == componentId &&
                                 x.FrameNumber == frameNo && x.TableNumber == tableNo && x.ColumnNumber == columnNum);

            tag = new List<ItemParameterEditValue>(datas);
        }

        /// <summary>
        /// Fills both dictionaries for one axis by walking every frame and table of the loaded
        /// layout. Velocity tables are expanded column by column and parameter tables row by row.
        /// Any other layout string adds nothing. Calling it again for the same axis replaces
        /// entries stored under equal keys.
        /// </summary>
        public void CreateTableEditInfo(uint componentId) {
            int commonIndex = 0;

            TableEditModel.TableEditModel_Form form = TableEditModelData._root;
            for(int i = 0; i < form._frames._num; i++) {
                TableEditModel.TableEditModel_Frame  frame = form._frames._frameList[i];
                if(frame._kind != "common") {
                    commonIndex++;
                }

                for(int j = 0; j < frame._tables._num; j++) {
                    switch(frame._tables._tableList[j]._layout) {
                    case "velocity":
                        CreateTableEditInfo_Column(componentId, i, j);
                        break;
                    case "parameter":
                        CreateTableEditInfo_Row(componentId, i, j);
                        break;
                    }
                }
            }
        }

        #endregion

        #region プライベートメソッド
        /// <summary>
        /// Creates empty containers. AxisEditDict needs the custom comparer so lookups match on the
        /// comparer's fields rather than on object reference.
        /// </summary>
        private void SetInit() {
            AxisParaKeyDict = new Dictionary<ItemParameterKey, ItemParameterDispFixed>();
            AxisEditDict = new Dictionary<ItemParameterEditValue, uint>(new ItemParameterEditValueComparer());
            TableEditModelData = new TableEditModel();
        }

        /// <summary>
        /// Turns a velocity-layout table into one editable value per cell. Columns are numbered by
        /// a running counter across all column groups, so two groups of three columns give
        /// ColumnNumber 0 to 5. RowNumber and ParameterId are both the cell's index within its
        /// column.
        /// </summary>
        private void CreateTableEditInfo_Column(uint componentId, int frameNo, int tableNo) {
            uint errorId = 0;
            // Counts columns across every group of this table. It rises once per column after that
            // column's cells are processed, even when a cell was skipped.
            int commonIndex = 0;

            TableEditModel.TableEditModel_Table table = TableEditModelData._root._frames._frameList[frameNo]._tables._tableList[tableNo];
            for(int l = 0; l < table._columnsNum; l++) {
                TableEditModel.TableEditModel_Columns columns = table._columnsList[l];
                for(int m = 0; m < columns._num; m++) {
                    TableEditModel.TableEditModel_Column column = columns._columnList[m];
                    for(int n = 0; n < column._cellList.Count(); n++) {
                        TableEditModel.TableEditModel_Cell cell = column._cellList[n];

                        // Copies the cell definition field by field; only position, component,
                        // header labels and ParameterId come from the loop itself.
                        ItemParameterEditValue paraValue = new ItemParameterEditValue() {
                            FrameNumber                 = frameNo,
                            TableNumber                 = tableNo,
                            ColumnNumber                = commonIndex,
                            RowNumber                   = n,
                            ComponentId                 = componentId,
                            HeaderName1                 = columns._label,
                            HeaderName2                 = column._label,
                            ParameterId                 = n,
                            ParameterName               = cell.ParameterName,
                            DecDataId                   = cell.DecDataId,
                            DecdataNum                  = cell.DecdataNum,
                            NonvolatileAddress          = cell.NonvolatileAddress,
                            NonvolatileAddressOffset    = cell.NonvolatileAddressOffset,
                            NonvolatileAddressOffsetBit = cell.NonvolatileAddressOffsetBit,
                            NonvolatileAddressValidBit  = cell.NonvolatileAddressValidBit,
                            NonvolatileAddressNum       = cell.NonvolatileAddressNum,
                            Unit                        = cell.Unit,
                            EditType                    = cell.EditType,
                            DispType                    = cell.DispType,
                            Flash                       = cell.Flash,
                            InitialValue                = cell.InitialValue,
                            Max                         = cell.Max,
                            MaxCheck                    = cell.MaxCheck,
                            Min                         = cell.Min,
                            MinCheck                    = cell.MinCheck,
                            ParameterHelp               = cell.ParameterHelp,
                            Size                        = cell.Size,
                            SvControlType               = cell.SvControlType,
                            UnitMultiplier              = cell.UnitMultiplier,
                            UnitName                    = cell.UnitName,
                            UserLevel                   = cell.UserLevel
                        };

                        // select listVal
                        if(TableEditCommon.CHECK_HexType(paraValue.EditType)) {
                            // For hex-edited cells, the servo fills a caller-allocated array of
                            // DecdataNum value/description entries. Each slot is created before
                            // the call.
                            EvlavanServoTableEditSELECTLISTINFO[] itemSelectLists 
                                = new EvlavanServoTableEditSELECTLISTINFO[paraValue.DecdataNum];
                            for(int i = 0; i < paraValue.DecdataNum; i++) {
                                itemSelectLists[i] = new EvlavanServoTableEditSELECTLISTINFO();
                            }

                            // SelectリストのLabel名を取得
                            if(_functionServo.YeGetTableEditSelectListInfoIF(componentId,
                                                                             FunctionNo,
                                                                            (uint)paraValue.DecdataNum,
                                                                            (uint)paraValue.DecDataId,
                                                                            ref itemSelectLists) != 1) {
                                // Any result other than 1 records the servo's last error against
                                // this axis. The continue then skips the rest of this cell: it
                                // gets no flags, no change handler and no entry in either
                                // dictionary, yet the column counter still advances.
                                _functionServo.YeGetLastErrorIF(ref errorId);
                                _errorService.SetError(componentId, errorId);
                                continue;
                            } else {
                                Dictionary<uint, string> decContent = new Dictionary<uint, string>();
                                for(int i = 0; i < itemSelectLists.Length; i++) {
                                    string description = string.IsNullOrEmpty(itemSelectLists[i].description) ? string.Empty : itemSelectLists[i].description;
                                    // Descriptions are read in order until the first null or empty
                                    // one, which ends the list. For example, with DecdataNum 8 and
                                    // three filled entries, only three choices are added. A value
                                    // already present keeps its first description.
                                    if(string.IsNullOrEmpty(description)) {
                                        break;
                                    }

                                    if(!paraValue.ClassDecContent.ContainsKey(itemSelectLists[i].value)) {
                                        paraValue.ClassDecContent.Add(itemSelectLists[i].value, itemSelectLists[i].description);
                                    }
                                }
                            }
                        }

                        // Class fields are fixed to false and 0 for every cell built here. They
                        // are set before the display copy and key are built, so both carry the
                        // same values.
                        paraValue.ClassFlg           = false;
                        paraValue.ClassNo            = 0;
                        paraValue.EditFlg            = false;
                        paraValue.IsReadOnly         = cell.IsReadOnly;
                        paraValue.EffectiveTiming    = cell.EffectiveTiming;
                        // Wires the value to the shared forwarding delegate, so its edits reach
                        // PropertyChangedItemParameterEditValueImple.
                        paraValue.PropertyChanged   += PropertyChangedItemParameterEditValue;

                        // The display copy holds only the fields needed to draw the cell and is
                        // taken from paraValue after the flags above are set.
                        ItemParameterDispFixed paraValueFixed = new ItemParameterDispFixed() {
                            FrameNumber   = frameNo,
                            TableNumber   = tableNo,
                            ColumnNumber  = paraValue.ColumnNumber,
                            RowNumber     = paraValue.RowNumber,
                            ParameterId   = paraValue.ParameterId,
                            HeaderName1   = paraValue.HeaderName1,
                            HeaderName2   = paraValue.HeaderName2,
                            UserConstant  = paraValue.UserConstant,
                            ClassFlg      = paraValue.ClassFlg,
                            ClassNo       = paraValue.ClassNo,
                            CategoryNameId= paraValue.CategoryNameId,
                            CategoryName  = paraValue.CategoryName,
                            ParameterName = paraValue.ParameterName,
                            NibbleDataId  = paraValue.NibbleDataId,
                            DecDataId     = paraValue.DecDataId,
                            DecdataNum    = paraValue.DecdataNum,
                            Size          = paraValue.Size,
                            Unit          = paraValue.Unit,
                            EditType      = paraValue.EditType,
                            DispType      = paraValue.DispType
                        };

                        // The key combines position, axis, parameter, class and unit;
                        // ItemParameterKey decides when two keys are equal.
                        var paraKey = new ItemParameterKey {
                            FrameNumber  = frameNo,
                            TableNumber  = tableNo,
                            ColumnNumber = paraValue.ColumnNumber,
                            RowNumber    = paraValue.RowNumber,
                            ComponentId  = paraValue.ComponentId,
                            ParameterId  = paraValue.ParameterId,
                            ClassFlg     = paraValue.ClassFlg,
                            ClassNo      = paraValue.ClassNo,
                            Unit         = paraValue.Unit
                        };

                        // Add-or-replace keeps the latest display entry for an equal key instead
                        // of throwing on a duplicate.
                        if(!this.AxisParaKeyDict.ContainsKey(paraKey)){
                            this.AxisParaKeyDict.Add(paraKey, paraValueFixed);
                        } else {
                            this.AxisParaKeyDict[paraKey] = paraValueFixed;
                        }

                        // When an equal value already exists by the comparer, the indexer keeps
                        // the stored key object and only rewrites its component id. The new
                        // paraValue and the handler just attached to it are then not held by the
                        // dictionary, and the earlier object stays the one that is bound.
                        if(!this.AxisEditDict.ContainsKey(paraValue)){
                            this.AxisEditDict.Add(paraValue, paraValue.ComponentId);
                        } else {
                            this.AxisEditDict[paraValue] = paraValue.ComponentId;
                        }
                    }

                    commonIndex++;
                }
            }
        }

        /// <summary>
        /// Mirrors CreateTableEditInfo_Column for parameter-layout tables. Rows are numbered by a
        /// running counter across all row groups, and each cell's index within its row becomes
        /// ColumnNumber. ParameterId comes from the cell itself rather than from the index. For
        /// example, a second row group that follows a group of two rows starts at RowNumber 2.
        /// </summary>
        private void CreateTableEditInfo_Row(uint componentId, int frameNo, int tableNo) {
            uint errorId = 0;
            int commonIndex = 0;

            TableEditModel.TableEditModel_Table table = TableEditModelData._root._frames._frameList[frameNo]._tables._tableList[tableNo];
            for(int l = 0; l < table._rowsNum; l++) {
                TableEditModel.TableEditModel_Rows rows = table._rowsList[l];
                for(int m = 0; m < rows._num; m++) {
                    TableEditModel.TableEditModel_Row row = rows._rowList[m];
                    for(int n = 0; n < row._cellList.Count(); n++) {
                        TableEditModel.TableEditModel_Cell cell = row._cellList[n];

                        ItemParameterEditValue paraValue = new ItemParameterEditValue() {
                            FrameNumber                 = frameNo,
                            TableNumber                 = tableNo,
                            ColumnNumber                = n,
                            RowNumber                   = commonIndex,
                            ComponentId                 = componentId,
                            HeaderName1                 = rows._label,
                            HeaderName2                 = row._label,
                            ParameterId                 = cell.ParameterId,
                            ParameterName               = cell.ParameterName,
                            DecDataId                   = cell.DecDataId,
                            DecdataNum                  = cell.DecdataNum,
                            NonvolatileAddress          = cell.NonvolatileAddress,
                            NonvolatileAddressOffset    = cell.NonvolatileAddressOffset,
                            NonvolatileAddressOffsetBit = cell.NonvolatileAddressOffsetBit,
                            NonvolatileAddressValidBit  = cell.NonvolatileAddressValidBit,
                            NonvolatileAddressNum       = cell.NonvolatileAddressNum,
                            Unit                        = cell.Unit,
                            EditType                    = cell.EditType,
                            DispType                    = cell.DispType,
                            Flash                       = cell.Flash,
                            InitialValue                = cell.InitialValue,
                            Max                         = cell.Max,
                            MaxCheck                    = cell.MaxCheck,
                            Min                         = cell.Min,
                            MinCheck                    = cell.MinCheck,
                            ParameterHelp               = cell.ParameterHelp,
                            Size                        = cell.Size,
                            SvControlType               = cell.SvControlType,
                            UnitMultiplier              = cell.UnitMultiplier,
                            UnitName                    = cell.UnitName,
                            UserLevel                   = cell.UserLevel
                        };
                        // select listVal
                        if(TableEditCommon.CHECK_HexType(paraValue.EditType)) {
                            EvlavanServoTableEditSELECTLISTINFO[] itemSelectLists
                                = new EvlavanServoTableEditSELECTLISTINFO[paraValue.DecdataNum];
                            for(int i = 0; i < paraValue.DecdataNum; i++) {
                                itemSelectLists[i] = new EvlavanServoTableEditSELECTLISTINFO();
                            }

                            // SelectリストのLabel名を取得
                            if(_functionServo.YeGetTableEditSelectListInfoIF(componentId,
                                                                             FunctionNo,
                                                                             (uint)paraValue.DecdataNum,
                                                                             (uint)paraValue.DecDataId,
                                                                             ref itemSelectLists) != 1) {
                                // As in the column path, a failed select-list read records the
                                // servo error and skips the cell without adding it, while the row
                                // counter still advances.
                                _functionServo.YeGetLastErrorIF(ref errorId);
                                _errorService.SetError(componentId, errorId);
                                continue;
                            } else {
                                Dictionary<uint, string> decContent = new Dictionary<uint, string>();
                                for(int i = 0; i < itemSelectLists.Length; i++) {
                                    string description = string.IsNullOrEmpty(itemSelectLists[i].description) ? string.Empty : itemSelectLists[i].description;
                                    if(string.IsNullOrEmpty(description)) {
                                        break;
                                    }

                                    // Duplicate values keep the first description, and the loop
                                    // has already stopped at the first empty description.
                                    if(!paraValue.ClassDecContent.ContainsKey(itemSelectLists[i].value)) {
                                        paraValue.ClassDecContent.Add(itemSelectLists[i].value, itemSelectLists[i].description);
                                    }
                                }
                            }
                        }

                        paraValue.ClassFlg           = false;
                        paraValue.ClassNo            = 0;
                        paraValue.EditFlg            = false;
                        paraValue.IsReadOnly         = cell.IsReadOnly;
                        paraValue.EffectiveTiming    = cell.EffectiveTiming;
                        paraValue.PropertyChanged   += PropertyChangedItemParameterEditValue;

                        ItemParameterDispFixed paraValueFixed = new ItemParameterDispFixed() {
                            FrameNumber   = frameNo,
                            TableNumber   = tableNo,
                            ColumnNumber  = paraValue.ColumnNumber,
                            RowNumber     = paraValue.RowNumber,
                            ParameterId   = paraValue.ParameterId,
                            HeaderName1   = paraValue.HeaderName1,
                            HeaderName2   = paraValue.HeaderName2,
                            UserConstant  = paraValue.UserConstant,
                            ClassFlg      = paraValue.ClassFlg,
                            ClassNo       = paraValue.ClassNo,
                            CategoryNameId= paraValue.CategoryNameId,
                            CategoryName  = paraValue.CategoryName,
                            ParameterName = paraValue.ParameterName,
                            NibbleDataId  = paraValue.NibbleDataId,
                            DecDataId     = paraValue.DecDataId,
                            DecdataNum    = paraValue.DecdataNum,
                            Size          = paraValue.Size,
                            Unit          = paraValue.Unit,
                            EditType      = paraValue.EditType,
                            DispType      = paraValue.DispType
                        };

                        var paraKey = new ItemParameterKey {
                            FrameNumber  = frameNo,
                            TableNumber  = tableNo,
                            ColumnNumber = paraValue.ColumnNumber,
                            RowNumber    = paraValue.RowNumber,
                            ComponentId  = paraValue.ComponentId,
                            ParameterId  = paraValue.ParameterId,
                            ClassFlg     = paraValue.ClassFlg,
                            ClassNo      = paraValue.ClassNo,
                            Unit         = paraValue.Unit
                        };

                        // Same add-or-replace rule as the column path, so repeated runs for an
                        // axis overwrite display entries in place.
                        if(!this.AxisParaKeyDict.ContainsKey(paraKey)){
                            this.AxisParaKeyDict.Add(paraKey, paraValueFixed);
                        } else {
                            this.AxisParaKeyDict[paraKey] = paraValueFixed;
                        }

                        // An equal existing key keeps its original object here too; only the
                        // component id is rewritten.
                        if(!this.AxisEditDict.ContainsKey(paraValue)){
                            this.AxisEditDict.Add(paraValue, paraValue.ComponentId);
                        } else {
                            this.AxisEditDict[paraValue] = paraValue.ComponentId;
                        }
                    }

                    // Advances once per row, after all its cells, so RowNumber keeps counting
                    // through every row group of the table.
                    commonIndex++;
                }
            }
        }

        /// <summary>
        /// Fills in table labels, then columns and rows, for the loaded layout. Every servo query
        /// uses the first axis of servoInfo, so each table gets one label shared by all axes.
        /// servoInfo arrives by ref but is only read here and passed on without ref.
        /// </summary>
        private void complementTableEditInfo(ref ItemServoInfo servoInfo) {
            uint componentId = servoInfo.FirstAxisComponentId;

            EvlavanServoTableEditLabelINFO label = null;

            TableEditModel.TableEditModel_Frames frames = TableEditModelData._root._frames;
            uint frameNumber = frames._num;
            for(int i = 0; i < frameNumber; i++) {
                TableEditModel.TableEditModel_Tables tables = frames._frameList[i]._tables;
                uint tableNumber = tables._num;
                for(int j = 0; j < tableNumber; j++) {
                    TableEditModel.TableEditModel_Table table = tables._tableList[j];

                    // A new label object is made for each table, so one table's text cannot carry
                    // over to the next. The call's return value is not checked, so table._label
                    // takes whatever the object holds afterwards.
                    label = new EvlavanServoTableEditLabelINFO();
                    _functionServo.YeGetTableEditLabelInfoIF(componentId, FunctionNo, table._labelId, ref label);
                    table._label = label.label;

                    // Columns and rows are each completed only when the table has such groups; a
                    // table may have both, one or neither.
                    if(table._columnsList.Count() != 0) {
                        complementColumns(componentId, i, j, servoInfo);
                    }

                    if(table._rowsList.Count() != 0) {
                        complementRows(componentId, i, j, servoInfo);
                    }
                }
            }
        }
        #endregion
    }
}
