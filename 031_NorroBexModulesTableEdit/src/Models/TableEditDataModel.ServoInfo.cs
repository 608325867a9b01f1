using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using NorroBex.Modules.TableEdit.DataItem;
using NorroBex.Modules.TableEdit.Interface;
using NorroBex.Infrastructure.Interfaces;

namespace NorroBex.Modules.TableEdit.Models
{
    /// <summary>
    /// Data model class.
    /// </summary>
    public partial class TableEditDataModel : ITableEditDataModel
    {
        #region Function information.
        /// <summary>
        /// Gets function information.
        /// </summary>
        /// <param name="componentId">Parameter ID of the selected component</param>
        /// <param name="functionNo">Selected function number</param>
        /// <param name="extension">Selected extension page number</param>
        /// <param name="openMode">0:Normal 1:Extension</param>
        /// <returns>Function Information Data Item</returns>
        public ItemFunctionInfo GetFunctionInfo(uint componentId, uint functionNo, string extension, int openMode)
        {
            var funcInfo = new ItemFunctionInfo();
            var ret = 0u;
            var extinfo = new EvlavanServoTableEditEXTENSIONINFO();

            // Get page information for the specified function
            switch (openMode)
            {
                case 0: // Normal
                    // Normal mode looks up the page by function number, and extension mode looks
                    // it up by extension name. With any other mode the call is skipped and ret
                    // stays 0.
                    ret = _functionServo.YeGetTableEditExtensionInfoIF(componentId, functionNo, ref extinfo);
                    break;
                case 1: // Extension
                    ret = _functionServo.YeGetTableEditExtensionInfoIF(componentId, extension, ref extinfo);
                    break;
            }
            // When reading is successful.
            if (ret == 1)
            {
                funcInfo.FunctionNo = extinfo.func_no;
                funcInfo.Extension = extinfo.extension;
                funcInfo.ExtensionName = extinfo.extension_name;
            }

            ushort num = 0;
            var dynInfo = new EvlavanServoDynamicMenuInfo[0];
            // The count is read first so the array can be sized, and each slot gets its own
            // element before the fill call.
            ret = _functionServo.YeGetDynamicMenuNumberIF(componentId, ref num);
            if (num > 0)
            {
                dynInfo = new EvlavanServoDynamicMenuInfo[num];
                for (var i = 0; i < num; i++)
                {
                    dynInfo[i] = new EvlavanServoDynamicMenuInfo();
                }
                ret = _functionServo.YeGetDynamicMenuInfoIF(componentId, num, ref dynInfo);
            }
            // The first dynamic menu entry with a matching function number supplies the name. The
            // function number is cut to 16 bits to match func_no.
            foreach (var menu in dynInfo.Where(menu => menu.func_no == (ushort)funcInfo.FunctionNo))
            {
                funcInfo.FunctionName = menu.func_name;
                break;
            }

            return funcInfo;
        }
        #endregion

        #region Servo information.
        /// <summary>
        /// Fetch servo information.
        /// </summary>
        /// <param name="componentIdList">Component ID list</param>
        /// <param name="filePath">file path</param>
        /// <returns>Servo Information Data Item</returns>
        public ItemServoInfo GetServoInfo(List<uint> componentIdList, string filePath)
        {
            var servoInfo = new ItemServoInfo();
            var axisInfo = new EvlavanServoAXIS_INFO();

            // The first component in the list is taken as the first axis, and its parent as the
            // servo. An empty list throws here.
            servoInfo.ComponentId = _componentService.GetComponentParentID(componentIdList[0]);
            servoInfo.FirstAxisComponentId = componentIdList[0];

            var servoIndex = string.Empty;
            if (GetServoIndex(servoInfo.ComponentId, ref servoIndex))
            {
                servoInfo.ServoIndex = servoIndex;
            }
            var servoName = string.Empty;
            if (GetServoName(servoInfo.ComponentId, ref servoName))
            {
                servoInfo.ServoName = servoName;
            }

            var parent = _componentService.GetComponent(servoInfo.ComponentId);
            servoInfo.OnFlg = parent.GetIsOnline();
            // The access level is read from the device when it is online, and otherwise from the
            // saved file.
            servoInfo.AccessLevel = ReadAccessLevel(servoInfo.ComponentId, servoInfo.OnFlg, filePath);
            servoInfo.ProjectSaveFlg = false;
            axisInfo = parent.GetAxisInfo();
            // The axis header is taken from the parent servo component, not from the axis itself.
            servoInfo.IsSupported = GetUnSupportedState(axisInfo);
            servoInfo.ServoId = axisInfo.servo;
            servoInfo.OptionId = axisInfo.option;
            servoInfo.YmodId = axisInfo.y_mod;
            servoInfo.YmodType = axisInfo.y_mod_type;
            servoInfo.SoftVersion = axisInfo.version;

            // The layout is read before complementTableEditInfo, which gets the servo info as it
            // stands after this step.
            readLayoutXml(servoInfo, componentIdList);

            complementTableEditInfo(ref servoInfo);

            return servoInfo;
        }


        #region Parameter root information.
        /// <summary>
        /// Obtain parameter header information.
        /// </summary>
        /// <param name="componentId">Parameter ID of the selected component</param>
        /// <param name="filePath">file path</param>
        /// <returns>Parameter Header information data item</returns>
        public ItemParameterHeader GetParameterHeader(uint componentId, string filePath)
        {
            var parameterHeader = new ItemParameterHeader();
            var axisInfo = new EvlavanServoAXIS_INFO();
            parameterHeader.ComponentId = componentId;

            // servo_id
            var servoId = _componentService.GetComponentParentID(componentId);
            parameterHeader.ServoId = servoId;

            var servoName = string.Empty;
            if (GetServoName(servoId, ref servoName))
            {
                parameterHeader.ServoNm = servoName;
            }
            var axisName = string.Empty;
            if (GetAxisName(componentId, ref axisName))
            {
                parameterHeader.AxisNm = axisName;
            }

            var parent = _componentService.GetComponent(servoId);
            parameterHeader.OnFlg = parent.GetIsOnline();
            parameterHeader.AccessLevel = ReadAccessLevel(servoId, parameterHeader.OnFlg, filePath);
            parameterHeader.ProjectSaveFlg = false;
            // The BTO and axis comment data follow the same online-or-file rule as the access
            // level.
            parameterHeader.BTO_Info = ReadBTOInfo(componentId, parameterHeader.OnFlg, filePath);
            parameterHeader.AxisComments = ReadAxisComment(componentId, parameterHeader.OnFlg, filePath);

            axisInfo = parent.GetAxisInfo();
            parameterHeader.IsSupported = GetUnSupportedState(axisInfo);
            parameterHeader.servo_id = axisInfo.servo;
            parameterHeader.ymod_id = axisInfo.y_mod;
            parameterHeader.ymod_type = axisInfo.y_mod_type;
            parameterHeader.soft_version = axisInfo.version;

            return parameterHeader;
        }
        /// <summary>
        /// Get the access level.
        /// </summary>
        /// <param name="componentId">Parameter ID of the selected component</param>
        /// <param name="IsOnline">IsOnline</param>
        /// <param name="filePath">file path</param>
        /// <returns>Access level</returns>
        private UInt16 ReadAccessLevel(uint componentId, bool IsOnline, string filePath)
        {
            // 1 is the fallback level, used when the device or the file gives no readable value.
            var res = (UInt16)1;

            #region Get access level.
            if (IsOnline)
            {
                // Control start
                _functionServo.YePassBeginIF(componentId);

                // Get the current access level.
                var retCode = _functionServo.YePassGetStatusIF(componentId, ref res);
                if (retCode != 1)
                {
                    res = 1;  // Customer Use
                }

                // Control End
                _functionServo.YePassEndIF(componentId);
            }
            else        // Offline
            {
                // When offline with no file path, or when the file cannot be read, the fallback
                // level of 1 is returned.
                if (!string.IsNullOrEmpty(filePath))
                {
                    List<TableEditFileData> datalist;
                    if (_fileService.ReadFileData(filePath, out datalist))
                    {
                        // Two key spellings are accepted, and the first one is tried before the
                        // other. When neither key is present, the fallback level of 1 is returned.
                        var buf = _fileService.GetValue("ACCESS-LEVEL", datalist);
                        if (buf == null)
                        {
                            buf = _fileService.GetValue("AccessLevel", datalist);
                            if (buf == null)
                            {
                                return res;
                            }
                        }
                        // Only the first value under the key is parsed. Text that is not a number
                        // or is out of the UInt16 range falls back to 1.
                        if (!UInt16.TryParse(buf[0], out res))
                        {
                            res = 1;  // Customer Use
                        }
                    }
                }
            }
            #endregion

            return res;
        }

        /// <summary>
        /// Deletes the list based on the argument parameter ID.
        /// </summary>
        /// <param name="list">Parameter ID list</param>
        public Int64 DeleteServoList(List<uint> list)
        {
            var ret = 0L;

            foreach (var id in list)
            {
                //Deletes the view data based on the argument parameter ID.
                var delEditvals = AxisEditDict.Where(x => x.Value == id).ToList();
                // This check only skips empty matches. ToList cannot return null.
                if (delEditvals != null && delEditvals.Count() > 0)
                {
                    foreach (var item in delEditvals)
                    {
                        AxisEditDict.Remove(item.Key); // Axis Value Edit Information Deletion
                    }
                }
                // Each matching parameter key is removed from both collections, so _paraFixelist
                // and AxisParaKeyDict stay in step.
                var delParaKeys = AxisParaKeyDict.Where(x => x.Key.ComponentId == id).ToList();
                if (delParaKeys != null && delParaKeys.Count() > 0)
                {
                    foreach (var item in delParaKeys)
                    {
                        _paraFixelist.Remove(item.Value);
                        AxisParaKeyDict.Remove(item.Key);
                    }
                }
            }

            // This is always 0, because nothing in the loop sets it.
            return ret;
        }
        #endregion
        #endregion

        #region Common method.

        /// <summary>
        /// Get the Index of the data converted for display.
        /// </summary>
        /// <param name="componentId">Parameter ID of the selected component</param>
        /// <param name="index">Index of the converted data for display</param>
        /// <returns>true:Success false:Failure</returns>
        private bool GetServoIndex(uint componentId, ref string index)
        {
            return _productInfoService.GetDispServoIndex(componentId, ref index, false);
        }

        /// <summary>
        /// Get the name of the data converted for display.
        /// </summary>
        /// <param name="servoId">Servo ID</param>
        /// <param name="name">Converted display data name</param>
        /// <returns>true:Success false:Failure</returns>
        private bool GetServoName(uint servoId, ref string name)
        {
            return _productInfoService.GetDispServoName(servoId, ref name);
        }

        /// <summary>
        /// Get the converted axis name data for display.
        /// </summary>
        /// <param name="componentId">Parameter ID of the selected component</param>
        /// <param name="name">Axis Name of Converted Data for Display</param>
        /// <returns>true:Success false:Failure</returns>
        private bool GetAxisName(uint componentId, ref string name)
        {
            // The result of the lookup is ignored, and success is always reported, so the name may
            // stay empty.
            _productInfoService.GetDispExAddress(componentId, ref name);
            return true;
        }

        /// <summary>
        /// Retrieves the list of parameter edit information that meets the argument conditions.
        /// </summary>
        /// <param name="componentId">Parameter ID of the selected component</param>
        /// <returns>List of extracted parameter editing information</returns>
        private IList<ItemParameterEditValue> GetParameterList(uint componentId)
        {
            List<ItemParameterEditValue> list = null;
            var extractedVals =
                AxisEditDict.Keys.Where(itemParam => itemParam.ComponentId == componentId).OrderBy(itemParam => itemParam.SortKey);
            // Null, rather than an empty list, means no match.
            if (extractedVals != null && extractedVals.Count() > 0) list = new List<ItemParameterEditValue>(extractedVals);

            return list;
        }
        /// <summary>
        /// Get the list of parameter edit information.
        /// </summary>
        /// <param name="frameNo">Frame number</param>
        /// <returns>List of parameter editing information</returns>
        private IList<ItemParameterEditValue> GetParameterList(int frameNo)
        {
            List<ItemParameterEditValue> list = null;
            var extractedVals =
                AxisEditDict.Keys.Where(itemParam => itemParam.FrameNumber == frameNo).OrderBy(itemParam => itemParam.SortKey).
                    GroupBy(item => item.NonvolatileAddress, item => item, (key, items) => GetParameterJoinedNibble(items.First()));

            // An empty result also gives null here.
            if (extractedVals != null && extractedVals.Count() > 0)
            {
                list = new List<ItemParameterEditValue>(extractedVals);
            }
            return list;
        }
        /// <summary>
        /// Nibble notation Retrieves the list of parameter edit information that meets the argument conditions.
        /// </summary>
        /// <param name="componentId">Parameter ID of the selected component</param>
        /// <param name="FrameNumber">Frame number</param>
        /// <param name="nonvolatileAddress">Non-Volatile Memory Address</param>
        /// <returns>List of extracted parameter editing information</returns>
        private IList<ItemParameterEditValue> GetNibbleDataList(uint componentId, int FrameNumber, long nonvolatileAddress)
        {
            List<ItemParameterEditValue> list = null;
            var extractedVals =
                AxisEditDict.Keys.Where(
                    itemParam =>
                    itemParam.ComponentId == componentId && itemParam.FrameNumber == FrameNumber &&
                    itemParam.NonvolatileAddress == nonvolatileAddress).OrderBy(itemParam => itemParam.SortKey);
            // Pieces are ordered by SortKey. Null is returned when no entry shares the address.
            if (extractedVals != null && extractedVals.Count() > 0)
                list = new List<ItemParameterEditValue>(extractedVals);

            return list;
        }
        /// <summary>
        /// Retrieves the list of parameter edit information that meets the argument conditions.
        /// </summary>
        /// <param name="componentId">Parameter ID of the selected component</param>
        /// <param name="frameNum">Frame number</param>
        /// <param name="tableNum">Table number</param>
        /// <param name="column_number">Number of Columns</param>
        /// <returns>List of extracted parameter editing information</returns>
        private IList<ItemParameterEditValue> GetParameterList(uint componentId, uint frameNum, uint tableNum, uint column_number)
        {
            List<ItemParameterEditValue> list = null;
            var extractedVals =
                AxisEditDict.Keys.Where(
                    itemParam =>
                    itemParam.ComponentId == componentId && itemParam.FrameNumber == frameNum &&
                    itemParam.TableNumber == tableNum && itemParam.ColumnNumber == column_number)
                    .OrderBy(itemParam => itemParam.SortKey);
            // Null is returned on no match, which also holds for an empty result.
            if (extractedVals != null && extractedVals.Count() > 0) list = new List<ItemParameterEditValue>(extractedVals);

            return list;
        }
        /// <summary>
        /// Memory Address miscellaneous notation
        /// </summary>
        /// <param name="param">Parameter editing information</param>
        /// <returns>Obtained parameter edit information.</returns>
        private ItemParameterEditValue GetParameterJoinedNibble(ItemParameterEditValue param)
        {
            var nibbles = GetNibbleDataList(param.ComponentId, param.FrameNumber, param.NonvolatileAddress);
            // When nothing shares this address, the original entry is returned as it is rather
            // than a clone, so callers may receive either a stored key or a detached copy.
            if (nibbles == null)
            {
                return param;
            }
            // A clone is built so that the combined value never overwrites the stored pieces that
            // remain keys of AxisEditDict.
            var item = (ItemParameterEditValue) param.Clone();
            // Delete handler registered when retrieving data
            item.PropertyChanged -= PropertyChangedItemParameterEditValue;

            // AxisVal and InitialValue are cleared before the loop so that the copied values of
            // the first piece are not ORed in twice.
            item.AxisVal = 0;
            item.InitialValue = 0;
            foreach (var n in nibbles)
            {
                // Each piece is masked to its NonvolatileAddressValidBit width and shifted up by
                // its NonvolatileAddressOffsetBit, then ORed in. For example, a piece with value
                // 0x5, 4 valid bits and offset 8 adds 0x500. Bits of a piece beyond its valid
                // width are dropped, so an oversized piece value cannot spill into a neighbouring
                // field.
                item.AxisVal |=
                    (uint)
                    ((n.AxisVal & ((1L << (int) n.NonvolatileAddressValidBit) - 1)) << (int) n.NonvolatileAddressOffsetBit);
                // Update Initial Values
                item.InitialValue |= 
                    ((int) (n.InitialValue & ((1L << (int) n.NonvolatileAddressValidBit) - 1)) << (int) n.NonvolatileAddressOffsetBit);
            }

            return item;
        }
        /// <summary>
        /// Updates the list of data that can be converted to display by type according to the argument extraction conditions.
        /// </summary>
        /// <param name="frameNo">Frame number</param>
        /// <returns>edited list</returns>
        public IList<ItemParameterEditValue> GetEditParameterList(int frameNo)
        {
            List<ItemParameterEditValue> list = null;
            var extractedVals =
                AxisEditDict.Keys.Where(itemParam => itemParam.FrameNumber == frameNo && itemParam.EditFlg).OrderBy(itemParam => itemParam.SortKey).
                    GroupBy(item => item.NonvolatileAddress, item => item, (key, items) => GetParameterJoinedNibble(items.First()));

            if (extractedVals != null)
            {
                list = new List<ItemParameterEditValue>(extractedVals);
            }
            return list;
        }

        /// <summary>
        /// Gets specific parameter edit information.
        /// </summary>
        /// <param name="componentId">Parameter ID of the selected component</param>
        /// <param name="paramId">Parameter ID</param>
        /// <param name="frameNumber">Frame number</param>
        /// <param name="tableNumber">Table number</param>
        /// <param name="columnNumber">Number of Columns</param>
        /// <param name="rowNumber">Number of lines</param>
        /// <returns>Parameter Editing Information Item</returns>
        private ItemParameterEditValue GetParameterInfo(uint componentId, uint paramId, int frameNumber, int tableNumber, int columnNumber, int rowNumber)
        {
            ItemParameterEditValue axisVal = null;
            var extractedVals =
                AxisEditDict.Keys.Where(
                    itemParam =>
                    itemParam.FrameNumber == frameNumber && itemParam.TableNumber == tableNumber &&
                    itemParam.ColumnNumber == columnNumber && itemParam.RowNumber == rowNumber && itemParam.ComponentId == componentId &&
                    itemParam.ParameterId == paramId);
            if (extractedVals != null)
            {
                var extractList = new List<ItemParameterEditValue>(extractedVals);
                // When there are zero or several matches, the result is null instead of an
                // arbitrary pick.
                if (extractList.Count() == 1)
                {
                    axisVal = extractList[0];
                }
            }
            return axisVal;
        }
        /// <summary>
        /// Get the parameter edit information for that non-volatile address.
        /// </summary>
        /// <param name="address">Non-Volatile Memory Address</param>
        /// <returns>List of parameter information</returns>
        private List<ItemParameterEditValue> GetParameterInfo(uint address)
        {
            List<ItemParameterEditValue> axisVals = null;
            var extractedVals =
                AxisEditDict.Keys.Where(itemParam => itemParam.NonvolatileAddress == address).OrderBy(item => item.SortKey).GroupBy(
                    item => item.NonvolatileAddressValidBit, item => item, (key, items) => GetParameterJoinedNibble(items.First()));

            if (extractedVals != null)
            {
                // The list may be empty, but it is never null here.
                axisVals = new List<ItemParameterEditValue>(extractedVals);
            }
            return axisVals;
        }
        /// <summary>
        /// Updates the list of data that can be converted to display by type according to the argument extraction conditions.
        /// </summary>
        /// <param name="componentId">Parameter ID of the selected component</param>
        /// <param name="paramId">Parameter ID</param>
        /// <returns>edited list</returns>
        private IList<ItemParameterEditValue> GetNibbleInfoList(uint componentId, uint paramId)
        {
            List<ItemParameterEditValue> list = null;
            var extractedVals =
                AxisEditDict.Keys.Where(itemParam => itemParam.ComponentId == componentId && itemParam.ParameterId == paramId).OrderBy(
                    itemParam => itemParam.NonvolatileAddressOffsetBit);

            if (extractedVals != null)
            {
                // The list may be empty, but it is never null here.
                list = new List<ItemParameterEditValue>(extractedVals);
            }

            return list;
        }
        /// <summary>
        /// Update parameter status flag.
        /// </summary>
        /// <param name="cell">Parameter Editing Information Item</param>
        /// <param name="factor">Update isFactor enumeration item</param>
        private void ChangeEditingState(ItemParameterEditValue cell, E_UPDATE_FACTOR factor)
        {
            switch (factor)
            {
                // An initialisation clears both flags whatever their state.
                case E_UPDATE_FACTOR.INIT:
                    cell.EditFlg = false;
                    cell.NeedFlashFlg = false;
                    break;
                case E_UPDATE_FACTOR.WRITTEN:  // When writing
                    // A written cell needs a later flash step only if it was edited and its Flash
                    // value is 1. Cells that were not being edited keep both flags unchanged.
                    if (cell.EditFlg)
                    {
                        if (cell.Flash == 1)
                        {
                            cell.EditFlg = false;
                            cell.NeedFlashFlg = true;
                        }
                        else
                        {
                            cell.EditFlg = false;
                            cell.NeedFlashFlg = false;
                        }
                    }
                    break;
                // A read clears only the edit flag and leaves NeedFlashFlg as it was.
                case E_UPDATE_FACTOR.READ:  // Read
                    cell.EditFlg = false;
                    break;
            }
        }
        /// <summary>
        /// Set the parameter axis values.
        /// </summary>
        /// <param name="componentId">Parameter ID of the selected component</param>
        /// <param name="paramId">Parameter ID</param>
        /// <param name="axisNumber">Axis number</param>
        /// <param name="tableNumber">Table number</param>
        /// <param name="columnNumber">Number of Columns</param>
        /// <param name="rowNumber">Number of lines</param>
        /// <param name="value">Setting values</param>
        /// <param name="factor">The flag starts the update.</param>
        private void SetAxisVal(uint componentId, uint paramId, int axisNumber, int tableNumber, int columnNumber, int rowNumber, uint value, E_UPDATE_FACTOR factor)
        {
            // The lookup yields null unless exactly one entry matches all six keys. In that case
            // the next line throws.
            var axisVal = GetParameterInfo(componentId, paramId, axisNumber, tableNumber, columnNumber, rowNumber);
            axisVal.ReadErrFlg = false;
            var nibbles = GetNibbleDataList(componentId, axisVal.FrameNumber, axisVal.NonvolatileAddress);
            // An entry that shares its address with no other entry is written directly.
            // GetNibbleDataList normally includes axisVal itself, so this branch is reached only
            // when the lookup below finds nothing.
            if (nibbles == null || nibbles.Count == 0)
            {
                axisVal.AxisVal = value;
                ChangeEditingState(axisVal, factor);
            }
            else
            {
                foreach (var item in nibbles)
                {
                    // Each stored piece receives its own slice of the combined value, cut out by
                    // its width and offset, which reverses the join in GetParameterJoinedNibble.
                    item.AxisVal = TableEditCommon.GET_bitValue(value, (int) item.NonvolatileAddressValidBit, (int) item.NonvolatileAddressOffsetBit);
                    ChangeEditingState(item, factor);
                }
            }
        }
        #endregion

    }
}
