/*
 * Wraps a TableEditDataModel created in the constructor and hands most of its public calls
 * straight to that model. It adds open-mode handling: mode 0 works from project data, and mode 1
 * works from a file chosen by hand in _openFilePath. TableEditInit must run first. It fetches
 * function and servo information, sets the file-extension strings, collects one parameter header
 * per axis, and then builds the frame-by-table grid of display rows. TableEditBegin and
 * TableEditEnd lock and unlock the table-edit function per component in mode 0. A table of up to
 * 16 slots maps grid column binding names "ColumnN" to ids.
 */
using System;
using System.Windows;
using System.Collections.Generic;

using C1.WPF.FlexGrid;
using C1.WPF.Toolbar;
using Microsoft.Practices.Unity;
using Microsoft.Practices.Prism.Mvvm;
using Microsoft.Practices.Prism.PubSubEvents;
using System.Collections.ObjectModel;

using System.IO;
using System.ComponentModel;

using NorroBex.Infrastructure;
using NorroBex.Modules.TableEdit;
using NorroBex.Modules.TableEdit.DataItem;
using NorroBex.Modules.TableEdit.Interface;
using NorroBex.Modules.TableEdit.Properties;
using NorroBex.Infrastructure.Interfaces;

using static NorroBex.Modules.TableEdit.Models.TableEditModel;


namespace NorroBex.Modules.TableEdit.Models
{
    /// <summary>
    /// ObservableTableEditModel
    /// </summary>
    public class ObservableTableEditModel : BindableBase, IObservableTableEditModel, IDisposable
    {
        #region 変数定義

        private readonly IEventAggregator _eventAggregator;
        private readonly IFunctionServo _functionServo;
        private readonly IComponentService _componentService;
        private readonly IFunctionService _functionService;
        private readonly ITableEditFileService _tableEditFileService;

        /// <summary>
        /// Holds nearly all state. The DictAxisInfo, FunctionInfo and ServoInfo wrappers read and
        /// write through it. Once Dispose sets it to null, their getters return null.
        /// </summary>
        private ITableEditDataModel _tableEditDataModel = null;

        /// <summary>
        /// Indexed [frame, table]. CreateFixedItems replaces it with a rectangular array of frame
        /// count by the largest table count of any frame.
        /// </summary>
        private ObservableCollection<ItemParameterDisp>[,] _parameterData = null;

        /// <summary>
        /// 0 selects project data and 1 selects the file in _openFilePath.
        /// BuildInitialParameterValue, TableEditInit, TableEditBegin and TableEditEnd all branch on
        /// it.
        /// </summary>
        private int _openMode = 0;
        private string _openFilePath = null;
        private uint _functionNo = 0;
        private string _extension = null;
        /// <summary>
        /// This field and the next are only filled by setFileExtension, which copies them back from
        /// the file service.
        /// </summary>
        private string _FILEEXTENSION = null;
        private string _FILEEXTENSION_FILTER = null;
        #endregion

        #region プロパティ

        /// <summary>
        /// 軸情報を管理するディクショナリ
        /// </summary>
        public Dictionary<uint, ItemParameterHeader> DictAxisInfo
        {
            get { return (_tableEditDataModel == null) ? null : _tableEditDataModel.AxisInfoDict; }
            private set { if (_tableEditDataModel != null) _tableEditDataModel.AxisInfoDict = value; }
        }


        /// <summary>
        /// ファンクション情報を管理
        /// </summary>
        public ItemFunctionInfo FunctionInfo
        {
            get { return (_tableEditDataModel == null) ? null : _tableEditDataModel.FunctionInfo; }
            private set { if (_tableEditDataModel != null) _tableEditDataModel.FunctionInfo = value; }
        }

        /// <summary>
        /// サーボ情報を管理
        /// </summary>
        public ItemServoInfo ServoInfo
        {
            get { return (_tableEditDataModel == null) ? null : _tableEditDataModel.ServoInfo; }
            private set { if (_tableEditDataModel != null) _tableEditDataModel.ServoInfo = value; }
        }


        /// <summary>
        /// Maps a slot index (0 to 15, set by AddColumnBindingKey) to a column id. The slot index
        /// becomes the binding path "Column" + index.
        /// </summary>
        private  Dictionary<short, uint> _dictColumnBindingKey = new Dictionary<short, uint>();

        /// <summary>
        /// テーブル編集画面での項目データのバインディング元情報を取得、設定する
        /// </summary>
        public ObservableCollection<ItemParameterDisp>[,] ParameterData
        {
            get
            {
                return this._parameterData;
            }
            set
            {
                this._parameterData = value;
                // Notification fires only when the whole array is assigned here. CreateFixedItems
                // writes the field directly and raises nothing.
                this.OnPropertyChanged(() => this.ParameterData);
            }
        }

        /// <summary>
        /// ファイルからのオープン or プロジェクトからのオープン
        /// 0:プロジェクトファイル
        /// 1:手動
        /// </summary>
        public int OpenMode
        {
            get { return this._openMode; }
            set
            {
                this._openMode = value;
            }
        }

        /// <summary>
        /// ファイルオープンファイルパレ
        /// </summary>
        public string OpenFilePath
        {
            get { return this._openFilePath; }
            set
            {
                this._openFilePath = value;
            }
        }

        /// <summary>
        /// ファンクションNo
        /// </summary>
        public uint FunctionNo
        {
            get { return this._functionNo; }
            set
            {
                this._functionNo = value;

                // Mirrored into the data model so its own lookups use the same function number.
                _tableEditDataModel.FunctionNo = value;
            }
        }
        /// <summary>
        /// エクステンション
        /// </summary>
        public string Extension
        {
            get { return this._extension; }
            set
            {
                this._extension = value;
                // Mirrored into the data model in the same way as FunctionNo.
                _tableEditDataModel.Extension = value;
            }
        }

        /// <summary>
        /// エクステンション
        /// </summary>
        public string FILEEXTENSION
        {
            get { return this._FILEEXTENSION; }
            set
            {
                this._FILEEXTENSION = value;
            }
        }

        /// <summary>
        /// エクステンション
        /// </summary>
        public string FILEEXTENSION_FILTER
        {
            get { return this._FILEEXTENSION_FILTER; }
            set
            {
                this._FILEEXTENSION_FILTER = value;
            }
        }

        /// <summary>
        /// ItemParameterEditValueプロパティ変更通知プロパティ
        /// </summary>
        private PropertyChangedEventHandler _PropertyChangedItemParameterEditValue = null;
        /// <summary>
        /// ItemParameterEditValueプロパティ変更通知プロパティ
        /// </summary>
        public PropertyChangedEventHandler PropertyChangedItemParameterEditValue
        {
            get { return this._PropertyChangedItemParameterEditValue; }
            set
            {
                this._PropertyChangedItemParameterEditValue = value;
                // Each assignment subscribes the assigned handler to the data model's edit-value
                // change event, so changes raised there reach the caller.
                _tableEditDataModel.PropertyChangedItemParameterEditValueImple += this.PropertyChangedItemParameterEditValue;
            }
        }

        #endregion

        #region コンストラクタ

        /// <summary>
        /// ObservableTableEditModelクラスのコンストラクタ
        /// </summary>
        /// <param name="container">container</param>
        public ObservableTableEditModel(IUnityContainer container)
        {
            // Services are resolved first and the data model is created next. SetInit comes last
            // because the DictAxisInfo setter writes into the data model and does nothing while it
            // is null.
            this._eventAggregator = container.Resolve<IEventAggregator>();
            this._functionServo = container.Resolve<IFunctionServo>();
            this._componentService = container.Resolve<IComponentService>();
            this._functionService = container.Resolve<IFunctionService>();
            this._tableEditFileService = container.Resolve<ITableEditFileService>();

            _tableEditDataModel = new TableEditDataModel(container);

            this.SetInit();
        }

        #endregion

        #region 公開メソッド

        /// <summary>
        /// SetInit
        /// </summary>
        private void SetInit()
        {
            // Gives the data model a fresh empty axis dictionary. TableEditInit adds to it and
            // DeleteServoList removes from it.
            DictAxisInfo = new Dictionary<uint, ItemParameterHeader>();
        }




        /// <summary>
        /// In mode 0, the call passes projectReadFlag and the finished callback. Any other mode
        /// reads from _openFilePath and ignores both. The data model's result code is returned
        /// unchanged.
        /// </summary>
        public long BuildInitialParameterValue(ItemParameterHeader itemHeader, bool projectReadFlag, FinishedProcessing finished = null)
        {
            long lRes = 0;

            if ( this._openMode == 0 )
            {
                lRes= _tableEditDataModel.BuildInitialParameterValue(itemHeader, projectReadFlag, finished);
            }
            else
            {
                lRes = _tableEditDataModel.BuildInitialParameterValue(itemHeader, _openFilePath);
            }

            return lRes;
        }

        public void SetBindColumn(uint componentId, int frameNo, int tableNo, int columnNum, ref object tag)
        {
            // tag is passed by ref so the data model may replace the caller's object.
            this._tableEditDataModel.SetBindColumn(componentId, frameNo, tableNo, columnNum, ref tag);
        }

        /// <summary>
        /// TableEditInit
        /// </summary>
        /// <param name="list">list</param>
        public void TableEditInit(List<uint> list)
        {
            string strFileName = string.Empty;
            // Only mode 1 passes the opened path to GetServoInfo and GetParameterHeader. Mode 0
            // and any other value pass an empty string.
            switch (this._openMode)
            {
                case 0://プロジェクトファイルから
                    strFileName = string.Empty;
                    break;
                case 1://手動で
                    strFileName = this._openFilePath;
                    break;
                default:
                    strFileName = string.Empty;
                    break;
            }

            // list[0] is read, so an empty list throws ArgumentOutOfRangeException. FunctionNo and
            // Extension are then overwritten from the returned info, and their setters push the
            // values into the data model.
            this.FunctionInfo = this._tableEditDataModel.GetFunctionInfo(list[0], this._functionNo, this._extension, this._openMode);
            this.FunctionNo = this.FunctionInfo.FunctionNo;
            this.Extension = this.FunctionInfo.Extension;

            // Must follow the FunctionInfo assignment because it reads FunctionInfo.Extension and
            // ExtensionName.
            setFileExtension();

            this.ServoInfo = this._tableEditDataModel.GetServoInfo(list, strFileName);

            foreach (uint i in list)
            {
                // Headers are fetched only for ids not yet present. Repeated ids in list and axes
                // added by an earlier call are skipped, so their existing headers are kept.
                if ( !DictAxisInfo.ContainsKey(i) )
                {
                    ItemParameterHeader header = this._tableEditDataModel.GetParameterHeader(i, strFileName);
                    DictAxisInfo.Add(i, header);
                }
            }
            // Runs before CreateFixedItems, which reads the frame/table structure through
            // GetTableEditModel and the per-table display lists.
            this._tableEditDataModel.CreateTableEditInfo(list[0]);

            CreateFixedItems();
        }




        /// <summary>
        /// With Extension "abc" and ExtensionName "Foo", this gives pattern "*.abc", dialog filter
        /// "Foo(*.abc)|*.abc" and backup name "Backup.abc". An empty Extension selects the fixed
        /// swfm0 literals in the else branch instead.
        /// </summary>
        private void setFileExtension()
        {
            if (this.FunctionInfo.Extension != string.Empty)
            {
                string strFileExt = "*." + this.FunctionInfo.Extension;
                string fileExtVal = this.FunctionInfo.ExtensionName + "(" +  strFileExt + ")" + "|" + strFileExt;
                _tableEditFileService.FILEEXTENSION = strFileExt;
                _tableEditFileService.FILEEXTENSION_FILTER = fileExtVal;
                _tableEditDataModel.PROJ_SAVEDATA_NAME = "Backup" + "." + this.FunctionInfo.Extension;
            }
            else
            {
                _tableEditFileService.FILEEXTENSION = ".swfm0";
                _tableEditFileService.FILEEXTENSION_FILTER = "SWFM0ファイル(*.swfm0)|*.swfm0";
                _tableEditDataModel.PROJ_SAVEDATA_NAME = "Backup" + "..swfm0";
            }

            // Copies the file service's values back so readers of this model see the same strings
            // as the service.
            this.FILEEXTENSION = _tableEditFileService.FILEEXTENSION;                   // エクステンション
            this.FILEEXTENSION_FILTER = _tableEditFileService.FILEEXTENSION_FILTER;     // ダイアログソース
        }




        /// <summary>
        /// CreateFixedItems
        /// </summary>
        private void CreateFixedItems()
        {
            // The first pass finds the largest table count so the array can be rectangular. Frames
            // with 2 and 5 tables give an array of [2, 5], and frame 0's slots 2 to 4 stay as
            // empty collections.
            TableEditModel_Form form = GetTableEditModel()._root;

            // フレーム数
            uint frameNum = form._frames._num;
            // テーブル数
            uint tableCount = 0;
            // MAX値を求める
            for (int frameCount = 0; frameCount < form._frames._num; frameCount++)
            {
                // フレーム情報を格納
                TableEditModel_Frame frame = form._frames._frameList[frameCount];
                if (tableCount < frame._tables._num)
                    tableCount = frame._tables._num;
            }

            this._parameterData = new ObservableCollection<ItemParameterDisp>[frameNum, (int)tableCount];
            // Every cell gets an empty collection, so later lookups into any [frame, table] pair
            // never find null, even for tables a frame does not have.
            for (int frameCounter = 0; frameCounter < frameNum; frameCounter++)
            {
                for (int tableCounter = 0; tableCounter < tableCount; tableCounter++)
                {
                    this._parameterData[frameCounter, tableCounter] = new ObservableCollection<ItemParameterDisp>();
                }
            }

            for (int frameCount = 0; frameCount < form._frames._num; frameCount++)
            {
                // フレーム情報を格納
                TableEditModel_Frame frame = form._frames._frameList[frameCount];

                for (int tableIndex = 0; tableIndex < frame._tables._num; tableIndex++)
                {
                    // テーブル情報を格納
                    TableEditModel_Table table = frame._tables._tableList[tableIndex];

                    // フレーム＆テーブルの表示関連リストを作成
                    foreach (ItemParameterDispFixed fixedValue in this._tableEditDataModel.GetParameterDispFixedList(frameCount, tableIndex))
                    {
                        ItemParameterDisp disp = new ItemParameterDisp(fixedValue);
                        // Contains uses ItemParameterDisp's equality. A fixed entry equal to one
                        // already added is skipped, together with any nibble rows it would have
                        // brought.
                        if (!(this._parameterData[frameCount, tableIndex].Contains(disp)))
                        {
                            this._parameterData[frameCount, tableIndex].Add(disp);

                            // Only class rows whose NibbleDataId is positive get child rows. One
                            // row per nibble is appended right after the parent with ClassFlg
                            // false. Each child takes the parent's parameter id, category, user
                            // constant and unit, and uses the nibble name as its display name.
                            // These child rows are added without the Contains check.
                            if (fixedValue.ClassFlg == true)
                            {
                                if (fixedValue.NibbleDataId > 0)
                                {
                                    // 各Nibble情報を追加する
                                    foreach (ItemParameterNibble nibble in this._tableEditDataModel.GetParameterNibblelist(fixedValue.ParameterId))
                                    {
                                        ItemParameterDisp dispNibble = new ItemParameterDisp();
                                        dispNibble.ClassFlg = false;
                                        dispNibble.ClassNo = nibble.NibbleDataId;
                                        dispNibble.ClassPos = nibble.Pos;
                                        dispNibble.ClassPosNm = nibble.NibbleName;

                                        dispNibble.CategoryNameId = fixedValue.CategoryNameId;
                                        dispNibble.UserConstant = fixedValue.UserConstant;
                                        dispNibble.ParameterId = fixedValue.ParameterId;
                                        dispNibble.ParameterName = nibble.NibbleName;
                                        dispNibble.NibbleDataId = nibble.NibbleDataId;
                                        dispNibble.Size = nibble.Size;
                                        dispNibble.Unit = fixedValue.Unit;

                                        this._parameterData[frameCount, tableIndex].Add(dispNibble);
                                    }
                                }
                            }
                        }
                    }
                }
            }

        }


        public uint TableEditBegin(List<uint> list)
        {
            // An empty list returns 0. Otherwise the result is that of the first component
            // returning 0, or of the last component if none does.
            uint ret = 0;
            foreach (uint uiComponent in list)
            {
                if (this.OpenMode == 0)//ファンクション実行
                {
                    // In mode 0, the function is locked for the component before the servo begin
                    // call.
                    this._functionService.FunctionLock(SigmaFuncExecuteID.TableEdit, uiComponent);
                }
                ret = _functionServo.YeTableEditBeginIF(uiComponent);
                // Components handled before the one that returned 0 stay begun and locked, and the
                // ones after it are not touched.
                if (ret == 0) break;
            }
            return ret;
        }

        public uint TableEditEnd(List<uint> list)
        {
            uint ret = 0;
            foreach (uint uiComponent in list)
            {
                // The end call comes first. In mode 0, unlock and exit then run for that component
                // whatever the end result was.
                ret = _functionServo.YeTableEditEndIF(uiComponent);
                if (this.OpenMode == 0)//ファンクション実行
                {
                    this._functionService.FunctionUnlock(SigmaFuncExecuteID.TableEdit, uiComponent);
                    this._functionService.FuncExit(SigmaFuncExecuteID.TableEdit, uiComponent);
                }

                // Processing stops after the first component whose end result is 0, so later
                // components in the list are not ended.
                if (ret == 0) break;
            }
            return ret;
        }


        public long DeleteServoList(List<uint> list)
        {
            long lRes = 0;
            // This result is overwritten by the next line's deletion result, so the method returns
            // the deletion code only.
            lRes = TableEditEnd(list);

            lRes = this._tableEditDataModel.DeleteServoList(list);

            foreach (uint i in list)
            {
                // Dictionary.Remove on an id that was never added just returns false, so ids
                // missing from DictAxisInfo are harmless.
                DictAxisInfo.Remove(i);
            }
            return lRes;
        }


        /// <summary>
        /// These read/write wrappers forward the frame number, cell and completion callback to the
        /// data model and return its result code unchanged.
        /// </summary>
        public long ReadParameter(int frameNo, ItemParameterEditValue cell, FinishedProcessing finished)
        {
            return this._tableEditDataModel.ReadCellParam(frameNo, cell, finished);
        }

        public long ReadAllParameter(int frameNo, FinishedProcessing finished)
        {
            return this._tableEditDataModel.ReadServoAllParam(frameNo, finished);
        }
        public long WriteParameter(int frameNo, ItemParameterEditValue cell, FinishedProcessing finished)
        {
            return this._tableEditDataModel.WriteCellParam(frameNo, cell, finished);
        }
        public long WriteAllParameter(int frameNo, FinishedProcessing finished)
        {
            return this._tableEditDataModel.WriteServoAllParam(frameNo, finished);
        }

        public long WriteEditParameter(int frameNo, FinishedProcessing finished)
        {
            return this._tableEditDataModel.WriteServoEditParam(frameNo, finished);
        }
        public long WriteTableData(uint componentId, FinishedProcessing finished)
        {
            return this._tableEditDataModel.WriteTableData(componentId, finished);
        }



        public long InitServo(int frameNo, FinishedProcessing finished)
        {
            return this._tableEditDataModel.InitServo(frameNo, finished);
        }


        public long UsrsImport(string filePath, uint componentId, List<string> commentList, ref List<uint> changeIdList)
        {
            // changeIdList is passed by ref so the data model can fill or replace the caller's
            // list.
            return this._tableEditDataModel.ImportUsrsFile(filePath, componentId, commentList, ref changeIdList);
        }

        public long UsrImport(string filePath, uint componentId, string comment, ref List<uint> changeIdList)
        {
            return this._tableEditDataModel.ImportUsrFile(filePath, componentId, comment, ref changeIdList);
        }




        public long TableEditFileExport(string filePath, uint componentId, List<string> commentList, ushort usIsSupported, ushort usIsEdited)
        {
            return _tableEditDataModel.TableEditFileExport(filePath, componentId, commentList, usIsSupported, usIsEdited);
        }

        /// <summary>
        /// ProjectDataRead
        /// </summary>
        public long ProjectRead(uint componentId, int fileNo)
        {
            long lRet = this._tableEditDataModel.ReadProjectSaveDataValue(componentId, fileNo);


            return lRet;
        }

        /// <summary>
        /// ProjectDataSave
        /// </summary>
        public long ProjectSave(uint componentId, ushort usIsSupported, ushort usIsEdited)
        {
            long lRet = this._tableEditDataModel.WriteProjectSaveDataValue(componentId, usIsSupported, usIsEdited);

            return lRet;
        }

        /// <summary>
        /// ProjectDataDelete
        /// </summary>
        public long ProjectDataDelete(uint componentId, int fileNo)
        {
            long lRet = 0;
            // The return value of the delete call is not captured, so this method returns 0 in
            // every case.
            this._tableEditDataModel.DeleteProjectSaveData(componentId, fileNo);


            return lRet;
        }

        public bool CheckProjectSaveData(uint componentId)
        {
            return _tableEditDataModel.CheckProjectSaveData(componentId);
        }


        public int GetProjectDataCount(uint componentId)
        {
            return _tableEditDataModel.GetProjectSaveDataCount(componentId);
        }



        public bool GetProjectDataList(uint componentId, out List<string> nameList)
        {
            return _tableEditDataModel.GetProjectSaveDataNameList(componentId, out nameList);
        }

        public bool CheckImportFileType(string filePath)
        {
            bool isEqualKeyWord = false;
            // True only when the file exists and its extension, without the dot, equals Extension
            // under ordinal, case-sensitive comparison. "data.abc" gives ".abc", then "abc", which
            // matches "abc" but not "ABC".
            if (File.Exists(filePath))
            {
                if (System.IO.Path.GetExtension(filePath).Replace(".", "") == Extension)
                {
                    isEqualKeyWord = true;
                }
            }
            return isEqualKeyWord;
        }


        /// <summary>
        /// Columnのバインディングキー登録
        /// </summary>
        /// <param name="columnId"></param>
        public short AddColumnBindingKey(uint columnId)
        {
            short index = -1;
            // Returns -1 when all 16 slots are taken or the id already has a slot. Otherwise it
            // takes the lowest free slot. With slots 0, 1 and 3 used, it returns 2, so slots freed
            // by DeleteAxisBindingKey are reused.
            if ((16 > _dictColumnBindingKey.Count) && (false == _dictColumnBindingKey.ContainsValue(columnId)))
            {
                for (short i = 0; i < 16; i++)
                {
                    if (false == _dictColumnBindingKey.ContainsKey(i))
                    {
                        _dictColumnBindingKey.Add(i, columnId);
                        index = i;
                        break;
                    }
                }
            }
            return index;
        }

        public void DeleteAxisBindingKey(uint componentId)
        {
            // AddColumnBindingKey never stores one id twice, so at most one slot can match.
            if (_dictColumnBindingKey.ContainsValue(componentId))
            {
                foreach (KeyValuePair<short, uint> pair in _dictColumnBindingKey)
                {
                    if (pair.Value == componentId)
                    {
                        _dictColumnBindingKey.Remove(pair.Key);
                        // The break matters here. Continuing the foreach after Remove would make
                        // the enumerator throw InvalidOperationException.
                        break;
                    }
                }
            }
        }


        /// <summary>
        /// Columnのバインディングキーからindex取得
        /// </summary>
        /// <param name="columnId"></param>
        public short GetColumnBindingIndex(uint columnId)
        {
            // Returns the slot holding columnId, or -1 when none does.
            short index = -1;
            if (_dictColumnBindingKey.ContainsValue(columnId))
            {
                foreach (KeyValuePair<short, uint> pair in _dictColumnBindingKey)
                {
                    if (pair.Value == columnId)
                    {
                        index = pair.Key;
                        break;
                    }
                }
            }
            return index;
        }

        /// <summary>
        /// Columnのカラムidから取得
        /// </summary>
        /// <param name="bindingName"></param>
        /// <param name="cmpId"></param>
        public bool GetColumnId(string bindingName, out uint cmpId)
        {
            bool result = false;
            short index = -1;
            cmpId = 0;
            // This reverses GetColumnBindingName: "Column3" becomes "3", then slot 3, then its id.
            // A name that does not parse, or a slot not in use, leaves cmpId at 0 and returns
            // false. A null bindingName throws.
            if (short.TryParse(bindingName.Replace("Column", string.Empty), out index))
            {
                if (_dictColumnBindingKey.ContainsKey(index))
                {
                    cmpId = _dictColumnBindingKey[index];
                    result = true;
                }
            }
            return result;
        }


        /// <summary>
        /// CellのBindingPath取得
        /// </summary>
        /// <param name="columnId"></param>
        public string GetColumnBindingName(uint columnId)
        {
            string bindingPath = string.Empty;
            short index = GetColumnBindingIndex(columnId);
            // An id with no slot yields an empty string. Slot 7 yields "Column7".
            if (index != -1)
            {
                bindingPath = "Column" + index.ToString();
            }
            return bindingPath;
        }

        /// <summary>
        /// ユーザ定数リストを返す
        /// </summary>
        public IList<ItemParameterEditValue> GetEditParameterList(uint frameNo)
        {
            return _tableEditDataModel.GetEditParameterList((int)frameNo);
        }

        /// <summary>
        /// 構造体を返す
        /// </summary>
        public TableEditModel GetTableEditModel()
        {
            // Casts the interface to the concrete TableEditDataModel. This throws after Dispose,
            // because the field is then null.
            return ((TableEditDataModel)_tableEditDataModel).TableEditModelData;
        }

        public short CompareSlotRegister(uint componentId)
        {
            return _tableEditDataModel.CompareSlotRegister(componentId);
        }

        public bool CheckNeedToSaveFlash()
        {
            return _tableEditDataModel.CheckNeedToSaveFlash();
        }

        public bool CheckFlash()
        {
            return _tableEditDataModel.CheckFlash();
        }

        public bool CheckNeedPowerOff()
        {
            return _tableEditDataModel.CheckNeedPowerOff();
        }

        public long CheckParamValue(uint compID)
        {
            return _tableEditDataModel.CheckParamValue(compID);
        }

        #endregion

        #region Dispose

        private bool _disposed = false;
        protected virtual void Dispose(bool disposing)
        {
            if (_disposed)
            {
                return;
            }

            // The flag is set before any cleanup, so second and later Dispose calls return at
            // once.
            _disposed = true;


            // Only the Dispose() path clears managed state. The finalizer path with false does
            // nothing further.
            if (disposing)
            {
                // マネージドリソースを解放する
                if (DictAxisInfo != null)
                {
                    DictAxisInfo.Clear();
                    // Runs before _tableEditDataModel is cleared because this setter writes into
                    // the data model. Once the model is null, the setter has no effect.
                    DictAxisInfo = null;
                }
                _tableEditDataModel = null;
            }

        }
        ~ObservableTableEditModel()
        {
            Dispose(false);
        }
        /// <summary>
        /// Dispose
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        #endregion

    }
}
