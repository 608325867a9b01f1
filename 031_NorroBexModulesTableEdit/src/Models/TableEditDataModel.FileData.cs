/*
 * Checks a parameter file, read as key/value entries, against the connected servo axis, and
 * converts between the file's hexadecimal flash-dump text and per-parameter edit values.
 * CheckServoInfo drives the load-side checks: it compares the model keys with the axis info,
 * chains CheckVersions and CheckOptionCard, and finally checks the dump length; the user may
 * accept a difference through a Yes/No warning. ReadUsrsFileParamData cuts each parameter's value
 * out of the first FLASH-DUMP entry, while GetTableEditFileWriteData and
 * GetTableEditFileFlashDumpData build the reverse by splicing parameter values into an all-F dump
 * string. Both directions locate a value the same way, from slot registration data
 * (GetTableEditFileSlotRegisterData), a frame-to-axis index table and a byte multiplier of 1 or 2.
 * The remaining methods get BTO information from a file or from the device, and batch-read
 * parameter initial values by polling until the batch ends.
 */
using NorroBex.Infrastructure.Interfaces;
using NorroBex.Modules.TableEdit.DataItem;
using NorroBex.Modules.TableEdit.Interface;
using static NorroBex.Modules.TableEdit.Models.TableEditModel;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace NorroBex.Modules.TableEdit.Models
{
    /// <summary>
    /// Class TableEditDataModel.
    /// Implements the <see cref="ITableEditDataModel" />
    /// </summary>
    /// <seealso cref="ITableEditDataModel" />
    public partial class TableEditDataModel : ITableEditDataModel
    {
        /// <summary>
        /// Check Servo Information
        /// </summary>
        /// <param name="readData">The read data.</param>
        /// <param name="componentId">The component identifier.</param>
        /// <returns>0: OK, 1: Cancel, -1: Unmatch, -2: API internal error</returns>
        private int CheckServoInfo(List<TableEditFileData> readData, uint componentId)
        {
            // retVal matters only after the reads; flag records whether any header key was present
            // at all, and bMissmatch records whether a compared key differed or a number failed to
            // parse.
            int retVal = 0;
            string[] value;
            bool flag = false;
            bool bMissmatch = false;
            uint uSoftVersion = 0;
            uint uOpSoftVersion = 0;

            EvlavanServoOPTION_INFO[] optInfo = null;
            string strFlashDump = string.Empty;

            // There is one option record per option slot; the loop below fills slots 0 to 2 from
            // the keys OP1- to OP3-, and CheckOptionCard compares exactly these three slots with
            // the axis's own option data.
            optInfo = new EvlavanServoOPTION_INFO[3/*MAX_OPTIONCARD*/];
            for (int i = 0; i < 3/*MAX_OPTIONCARD*/; i++)
            {
                // Each slot gets its own record, so fields not found in the file keep whatever a
                // new record holds when CheckOptionCard compares them.
                optInfo[i] = new EvlavanServoOPTION_INFO();
            }

            // Without axis information there is nothing to compare against, so the method returns
            // -1 before any file value is parsed or any dialog is shown.
            EvlavanServoAXIS_INFO axisInfo = _componentService.GetComponentAxisInfo(componentId);
            if (axisInfo == null)
            {
                return -1;
            }

            // FormatException and OverflowException from any uint.Parse or ushort.Parse in the
            // block below are turned into a mismatch instead of propagating; other exception types
            // still leave the method.
            try
            {
                // The do/while(false) runs exactly once, so a break on the first differing key
                // skips every remaining read and goes straight to the result handling.
                do
                {
                    // Servo model check
                    value = _fileService.GetValue("SERVO-ID", readData);
                    // Each key is optional: an absent key counts as neither a match nor a
                    // mismatch, and only present keys set flag.
                    if (value != null)
                    {
                        flag = true;
                        if (axisInfo.servo != uint.Parse(value[0]))
                        {
                            bMissmatch = true;
                            break;
                        }
                    }
                    // Axis type check
                    value = _fileService.GetValue("SERVO-YMOD", readData);
                    if (value != null)
                    {
                        flag = true;
                        if (axisInfo.y_mod != uint.Parse(value[0]))
                        {
                            bMissmatch = true;
                            break;
                        }
                    }
                    // Axis spec. type check
                    value = _fileService.GetValue("SERVO-SPEC", readData);
                    // Unlike the other keys, SERVO-SPEC uses TryParse, so a non-numeric value is
                    // ignored rather than being treated as a mismatch.
                    if (value != null && uint.TryParse(value[0], out uint num))
                    {
                        flag = true;
                        if (axisInfo.y_mod_type != num)
                        {
                            bMissmatch = true;
                            break;
                        }
                    }
                    // Version check
                    value = _fileService.GetValue("SERVO-SOFT", readData);
                    if (value != null)
                    {
                        flag = true;
                        // The servo software version is not compared here; it is kept for
                        // CheckVersions, which runs only if every model key matched.
                        uSoftVersion = uint.Parse(value[0]);
                    }
                    // Motor capacity check
                    value = _fileService.GetValue("SERVO-CAPACITY", readData);
                    if (value != null)
                    {
                        flag = true;
                        if (axisInfo.capacity != uint.Parse(value[0]))
                        {
                            bMissmatch = true;
                            break;
                        }
                    }

                    // Option card version acquisition
                    value = _fileService.GetValue("OP-ID", readData);
                    // OP-ID and OP-YMOD only mark that header data was found; their values are not
                    // stored.
                    if (value != null)
                    {
                        flag = true;
                    }
                    value = _fileService.GetValue("OP-YMOD", readData);
                    if (value != null)
                    {
                        flag = true;
                    }
                    value = _fileService.GetValue("OP-SOFT", readData);
                    if (value != null)
                    {
                        flag = true;
                        // Like uSoftVersion, the option software version stays 0 when its key is
                        // absent and is passed to CheckVersions as is.
                        uOpSoftVersion = uint.Parse(value[0]);
                    }

                    // Option card model check
                    // Option card version acquisition
                    for (ushort i = 0; i < 3; i++)
                    {
                        // Key names are built from the slot number, so slot index 0 reads OP1-TYPE
                        // and index 2 reads OP3-TYPE.
                        value = _fileService.GetValue("OP" + (i + 1) + "-TYPE", readData);
                        if (value != null)
                        {
                            // The type text is capped at 40 characters before CheckOptionCard
                            // compares it by string equality; for example, a 45-character value
                            // keeps its first 40.
                            if (40 < value[0].Length)
                            {
                                optInfo[i].option_str = value[0].Substring(0, 40);
                            }
                            else
                            {
                                optInfo[i].option_str = value[0];
                            }
                        }

                        value = _fileService.GetValue("OP" + (i + 1) + "-TYPEID", readData);
                        if (value != null)
                        {
                            optInfo[i].nType = ushort.Parse(value[0]);
                        }

                        value = _fileService.GetValue("OP" + (i + 1) + "-ID", readData);
                        if (value != null)
                        {
                            optInfo[i].option = uint.Parse(value[0]);
                            // The parsed option id is passed by reference to CheckOptionId, and
                            // the range test below reads the value as it stands after that call.
                            _fileService.CheckOptionId(ref optInfo[i].option);
                        }

                        value = _fileService.GetValue("OP" + (i + 1) + "-YMOD", readData);
                        if (value != null)
                        {
                            optInfo[i].op_y_mod = uint.Parse(value[0]);

                            // UMYRD----S Axis spec. type
                            if (0 < optInfo[i].option && optInfo[i].option < 65533)
                            {
                                // For an option id from 1 to 65532, a file op_y_mod of 0 becomes
                                // 65535; an id of 0, or of 65533 and above, keeps the parsed
                                // value.
                                if (optInfo[i].op_y_mod == 0)
                                {
                                    optInfo[i].op_y_mod = 65535;
                                }
                            }
                        }

                        // op_ymod_type is set to 65535 in every slot and is overwritten only when
                        // OPn-YMODTYPE is present, so a file without that key compares as 65535.
                        optInfo[i].op_ymod_type = 65535;
                        value = _fileService.GetValue("OP" + (i + 1) + "-YMODTYPE", readData);
                        if (value != null)
                        {
                            optInfo[i].op_ymod_type = uint.Parse(value[0]);
                        }

                        value = _fileService.GetValue("OP" + (i + 1) + "-SOFT", readData);
                        if (value != null)
                        {
                            optInfo[i].op_version = uint.Parse(value[0]);
                        }
                    }

                    // Flash Dump information acquisition
                    value = _fileService.GetValue("FLASH-DUMP", readData);
                    if (value != null)
                    {
                        // Only the first value of FLASH-DUMP is kept. It stays empty when the key
                        // is absent, and the length check below then returns 4 unless the expected
                        // length is also 0.
                        strFlashDump = value[0];
                    }
                } while (false);
            }
            catch (FormatException)
            {
                bMissmatch = true;
            }
            catch (OverflowException)
            {
                bMissmatch = true;
            }

            if (bMissmatch)
            {
                // flag is still false only when a parse failure came before any header key was
                // found, for example a bad OPn- value in a file without SERVO- or OP- keys.
                if (!flag)
                {
                    return -1;
                }
                else
                {
                    string strMsg = _resourceService.GetResourceString(this._resxName, "MB_WARN_DIF_MODELS_EXP");
                    DialogResult ret = _msgboxService.ShowMsg(
                        strMsg,
                        MessageBoxButtons.YesNo,
                        MessageBoxIcon.Warning,
                        MessageBoxDefaultButton.Button1);
                    // Accepting the warning returns 0 at once, so the version, option-card and
                    // flash-dump length checks are not run for this file.
                    if (ret != DialogResult.Yes)
                    {
                        retVal = 1;
                    }
                    else
                    {
                        retVal = 0;
                    }
                }
            }
            else
            {
                // Version check
                retVal = CheckVersions(componentId, uSoftVersion, uOpSoftVersion);
                // It returned normally
                // No error
                if (retVal == 0)
                {
                    // CheckOptionCard runs only when the version check returned 0; a 10 from
                    // CheckVersions, meaning the user accepted a version difference, skips the
                    // option-card comparison.
                    retVal = CheckOptionCard(componentId, optInfo);
                }
                // It returned normally
                // No error
                if (retVal == 10)
                {
                    // Both checks return 10 for a difference the user accepted; it is folded into
                    // 0 here so that the flash-dump length check still runs, while 1, 2 and -1
                    // pass through unchanged.
                    retVal = 0;
                }

                if (retVal == 0)
                {
                    // Check byte units
                    byte byDumpMagni = 1;
                    // Slot data is requested with offset false, so the addresses are the ones
                    // reported for FunctionNo, without rebasing.
                    SlotRegisterData dumpRegData = GetTableEditFileSlotRegisterData(componentId, EvlavanServoTableEditSlotRegisterSOURCE.SERVO, false);
                    // byDumpMagni is 2 when the common start address is nonzero and below 1<<31,
                    // or, when the common address is zero, when the first-axis start address is;
                    // otherwise it stays 1. For example, 0x1000 gives 2 and 0x80000000 gives 1.
                    if (0 != dumpRegData.com_start_addr)
                    {
                        byDumpMagni = (dumpRegData.com_start_addr < (1u << 31)) ? (byte)2 : byDumpMagni;
                    }
                    else
                    {
                        if (0 != dumpRegData.first_axis_start_addr)
                        {
                            byDumpMagni = (dumpRegData.first_axis_start_addr < (1u << 31)) ? (byte)2 : byDumpMagni;
                        }
                    }

                    // Total amount of load NonvolatileAddress allocated to component and axis or amount of flash dump
                    uint componentParentID = _componentService.GetComponentParentID(componentId);
                    // The axis count is the number of components under this component's parent,
                    // and the expected dump holds one first_axis_size area per counted axis.
                    uint axisCount = (uint)(_componentService.GetComponentList(componentParentID)).Count();
                    // dumpLength counts characters of the FLASH-DUMP text, not bytes.
                    uint dumpLength = (uint)strFlashDump.Length;

                    // flash dump I need to check the length
                    uint dumpLengthAll = (dumpRegData.com_size + dumpRegData.first_axis_size * axisCount);
                    // Expected length in characters: two hex digits per byte, times the
                    // multiplier. For example, com_size 16, first_axis_size 32, two axes and
                    // multiplier 2 give (16 + 64) * 2 * 2 = 320.
                    dumpLengthAll = dumpLengthAll * 2 * byDumpMagni;

                    // Check flash dump information.
                    if (dumpLength == dumpLengthAll)
                    {
                        // It returned normally
                        retVal = 0;
                    }
                    else if (dumpLength > dumpLengthAll)
                    {
                        // A dump longer than expected returns 3 and a shorter one returns 4; only
                        // an exact length returns 0.
                        retVal = 3;
                    }
                    else
                    {
                        retVal = 4;
                    }
                }
            }

            // Possible results are 0 (accepted), 1 (user declined a warning), -1 (no axis info, or
            // a mismatch with no header key), 2 (parameter-set check call failed), 3 (dump too
            // long) and 4 (dump too short).
            return retVal;
        }

        /// <summary>
        /// Check the parameter set
        /// </summary>
        /// <param name="componentId">The component identifier.</param>
        /// <param name="servoVer">The servo ver.</param>
        /// <param name="optionVer">The option ver.</param>
        /// <returns>System.Int32.</returns>
        private int CheckVersions(uint componentId, uint servoVer, uint optionVer)
        {
            // Returns 2 when the parameter-set check call does not return 1, and 0 when it reports
            // usIsMatch as 0; otherwise it asks the user and returns 10 for Yes and 1 for No.
            int retVal = 0;
            ushort usIsMatch = 0;

            // usIsMatch is filled through ref by the call, and a nonzero value is what triggers
            // the version warning below.
            if (_functionServo.YeTableEditCheckPrmSetIF(componentId, servoVer, optionVer, ref usIsMatch) != 1)
            {
                retVal = 2;
            }
            else
            {
                if (usIsMatch != 0)
                {
                    string strMsg = _resourceService.GetResourceString(this._resxName, "MB_WARN_DIF_VERSION_EXP");
                    DialogResult ret = _msgboxService.ShowMsg(
                        strMsg,
                        MessageBoxButtons.YesNo,
                        MessageBoxIcon.Warning,
                        MessageBoxDefaultButton.Button1);
                    if (ret != DialogResult.Yes)
                    {
                        retVal = 1;
                    }
                    else
                    {
                        retVal = 10;
                    }
                }
            }

            return retVal;
        }

        /// <summary>
        /// Check the load option version
        /// </summary>
        /// <param name="componentId">The component identifier.</param>
        /// <param name="optionInfo">The option information.</param>
        /// <returns>System.Int32.</returns>
        private int CheckOptionCard(uint componentId, EvlavanServoOPTION_INFO[] optionInfo)
        {
            int retVal = 0;
            bool blMatch = true;

            // The axis info is fetched again here rather than passed in; if it is missing, the
            // result is -1 and no dialog is shown.
            EvlavanServoAXIS_INFO axisInfo = _componentService.GetComponentAxisInfo(componentId);
            if (axisInfo == null)
            {
                retVal = -1;
            }
            else
            {
                // Slots 0 to 2 are compared field by field; the first differing field in any slot
                // ends the loop, so at most one warning is shown.
                for (int i = 0; i < 3; i++)
                {
                    // option_str is compared by string equality, so the 40-character cap applied
                    // while reading the file decides the outcome for long option names.
                    if (axisInfo.clsOption[i].option_str != optionInfo[i].option_str)
                    {
                        blMatch = false;
                        break;
                    }
                    else if (axisInfo.clsOption[i].nType != optionInfo[i].nType)
                    {
                        blMatch = false;
                        break;
                    }
                    else if (axisInfo.clsOption[i].option != optionInfo[i].option)
                    {
                        blMatch = false;
                        break;
                    }
                    else if (axisInfo.clsOption[i].op_y_mod != optionInfo[i].op_y_mod)
                    {
                        blMatch = false;
                        break;
                    }
                    else if (axisInfo.clsOption[i].op_ymod_type != optionInfo[i].op_ymod_type)
                    {
                        blMatch = false;
                        break;
                    }
                    else if (axisInfo.clsOption[i].op_version != optionInfo[i].op_version)
                    {
                        blMatch = false;
                        break;
                    }
                }

                if (!blMatch)
                {
                    // This uses the same resource key as the version warning; Yes gives 10, which
                    // CheckServoInfo treats as 0, and No gives 1.
                    string strMsg = _resourceService.GetResourceString(this._resxName, "MB_WARN_DIF_VERSION_EXP");
                    DialogResult ret = _msgboxService.ShowMsg(
                        strMsg,
                        MessageBoxButtons.YesNo,
                        MessageBoxIcon.Warning,
                        MessageBoxDefaultButton.Button1);
                    if (ret != DialogResult.Yes)
                    {
                        retVal = 1;
                    }
                    else
                    {
                        retVal = 10;
                    }
                }
            }

            return retVal;
        }

        /// <summary>
        /// Check the number of  axez
        /// </summary>
        /// <param name="readData">The read data.</param>
        /// <param name="axisNum">The axis number.</param>
        /// <returns>System.Int32.</returns>
        private int CheckAxisNum(List<TableEditFileData> readData, int axisNum)
        {
            // The result is -1 when AXIS-NUM is absent, 1 when its value is not an integer or
            // differs from axisNum, and 0 only on an exact match.
            int retVal = -1;
            string[] value;
            int readAxisNum = 0;

            value = _fileService.GetValue("AXIS-NUM", readData);
            if (value != null)
            {
                if (!int.TryParse(value[0], out readAxisNum))
                {
                    retVal = 1;
                }
                else if (axisNum != readAxisNum)
                {
                    retVal = 1;
                }
                else
                {
                    retVal = 0;
                }
            }

            return retVal;
        }

        /// <summary>
        /// Check series
        /// </summary>
        /// <param name="componentId">The component identifier.</param>
        /// <param name="readData">The read data.</param>
        /// <returns><c>true</c> if the series match, <c>false</c> otherwise.</returns>
        private bool CheckSeries(uint componentId, List<TableEditFileData> readData)
        {
            // SERVO-ID from the file is turned into a series id by YeGetSeriesIDIF and compared
            // with the component's lSeriesID; seriesID stays 0 if the call does not set it.
            uint servoId = uint.Parse(_fileService.GetValue("SERVO-ID", readData)[0]);
            uint seriesID = 0;

            _functionServo.YeGetSeriesIDIF(servoId, ref seriesID);

            if (_componentService.GetComponentAxisInfo(componentId).lSeriesID != seriesID)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Reads the US RS file parameter data.
        /// </summary>
        /// <param name="readData">The read data.</param>
        /// <param name="axisIndex">Index of the axis.</param>
        /// <param name="componentId">The component identifier.</param>
        /// <param name="editFlag">if set to <c>true</c> [edit flag].</param>
        /// <returns><c>true</c> if XXXX, <c>false</c> otherwise.</returns>
        private bool ReadUsrsFileParamData(List<TableEditFileData> readData, ushort axisIndex, uint componentId, bool editFlag)
        {
            // This overload throws away the list of changed ids; callers that need it use the
            // overload that takes ref changeIdList.
            List<uint> changeIdList = new List<uint>();

            return this.ReadUsrsFileParamData(readData, axisIndex, componentId, editFlag, ref changeIdList);
        }

        /// <summary>
        /// Reads the US RS file parameter data.
        /// </summary>
        /// <param name="readData">The read data.</param>
        /// <param name="axisIndex">Index of the axis.</param>
        /// <param name="componentId">The component identifier.</param>
        /// <param name="editFlag">if set to <c>true</c> [edit flag].</param>
        /// <param name="changeIdList">The change identifier list.</param>
        /// <returns><c>true</c> if XXXX, <c>false</c> otherwise.</returns>
        private bool ReadUsrsFileParamData(List<TableEditFileData> readData, ushort axisIndex, uint componentId, bool editFlag, ref List<uint> changeIdList)
        {
            // Processing result
            bool blFunctionResult = true;

            // Get all parameter information for the target component.
            uint paramValue = 0;

            // Read parameter
            SlotRegisterData slotData = new SlotRegisterData();
            byte byDumpMagni = 1;
            slotData = GetTableEditFileSlotRegisterData(componentId, EvlavanServoTableEditSlotRegisterSOURCE.SERVO, false);
            // Same multiplier rule as in CheckServoInfo: 2 when the common start address, or else
            // the nonzero first-axis start address, lies below 1<<31, and otherwise 1.
            if (0 != slotData.com_start_addr)
            {
                byDumpMagni = (slotData.com_start_addr < (1u << 31)) ? (byte)2 : byDumpMagni;
            }
            else
            {
                if (0 != slotData.first_axis_start_addr)
                {
                    byDumpMagni = (slotData.first_axis_start_addr < (1u << 31)) ? (byte)2 : byDumpMagni;
                }
            }

            // A file without FUNCTION-NO, or without any FLASH-DUMP entry, returns false before
            // any parameter value is touched.
            if (_fileService.GetValue("FUNCTION-NO", readData) == null)
            {
                blFunctionResult = false;
            }
            else
            {
                // GetValueList returns every FLASH-DUMP entry, and null means none was found.
                IList<TableEditFileData> srcValue = _fileService.GetValueList("FLASH-DUMP", readData);
                if (srcValue == null)
                {
                    blFunctionResult = false;
                }
                else
                {
                    int speExchangeDump = 0;

                    // Get the number of components axes in common with the axes.
                    uint componentParentID = _componentService.GetComponentParentID(componentId);
                    uint axisCount = (uint)(_componentService.GetComponentList(componentParentID)).Count();

                    // Common memory offset and first axis memory offset
                    uint firstAxisDumpOffset = 0;
                    uint comDumpOffset = 0;

                    // Dump layout: when the common area has the lower start address, the axis
                    // areas begin after com_size bytes; when the first axis is lower, the common
                    // area begins after all axis areas; with equal addresses both offsets stay 0.
                    if (slotData.com_start_addr < slotData.first_axis_start_addr)
                    {
                        comDumpOffset = slotData.com_size;
                    }
                    else if (slotData.com_start_addr > slotData.first_axis_start_addr)
                    {
                        firstAxisDumpOffset = slotData.first_axis_size * axisCount;
                    }

                    // In the frame index table, common frames map to -1 and every other frame gets
                    // the next axis number in frame order; for example, frames common, axis, axis
                    // map to -1, 0, 1.
                    List<TableEditModel_Frame> frameList = TableEditModelData._root._frames._frameList;
                    int[] frameIndex = new int[frameList.Count];
                    int axisIndex1 = 0;

                    for (int i = 0; i < frameList.Count; ++i)
                    {
                        TableEditModel_Frame flame = frameList[i];

                        if (flame._kind == "common")
                        {
                            frameIndex[i] = -1;
                        }
                        else
                        {
                            frameIndex[i] = axisIndex1;
                            ++axisIndex1;
                        }
                    }

                    // Only the first FLASH-DUMP entry is decoded, because the break after the
                    // parameter loop leaves the foreach after one pass.
                    foreach (TableEditFileData fileData in srcValue)
                    {
                        // Only the first value of the entry holds the hex dump text.
                        string strValue = fileData.Value[0];
                        // Every edit value of this component is visited, but only those with a
                        // NonvolatileAddressNum other than 0 have a place in the dump.
                        foreach (ItemParameterEditValue paramValueItem in AxisEditDict.Keys.Where(x => x.ComponentId == componentId))
                        {
                            // Specify the memory address assigned to the parameter (-1: no)
                            if (paramValueItem.NonvolatileAddressNum != 0)
                            {
                                // Byte offset of the parameter's area: an axis frame starts at
                                // comDumpOffset plus one first_axis_size per axis index, and a
                                // common frame starts at firstAxisDumpOffset.
                                if (frameIndex[paramValueItem.FrameNumber] >= 0)
                                {
                                    speExchangeDump = (int)comDumpOffset + (int)slotData.first_axis_size * frameIndex[paramValueItem.FrameNumber];
                                }
                                else
                                {
                                    speExchangeDump = (int)firstAxisDumpOffset;
                                }

                                try
                                {
                                    // When both the address and the area offset are 0, the value
                                    // is read from the start of the string, which is the same
                                    // position the general formula gives.
                                    if (paramValueItem.NonvolatileAddress == 0 && speExchangeDump == 0)
                                    {
                                        paramValue = Convert.ToUInt32(strValue.Substring(0, paramValueItem.Size * 2), 16);
                                    }
                                    else
                                    {
                                        // The character position is (area offset +
                                        // NonvolatileAddress) * 2 * byDumpMagni, and the length is
                                        // Size * 2 hex digits. For example, comDumpOffset 16,
                                        // first_axis_size 32, axis index 1, address 4, multiplier
                                        // 2 and Size 2 read 4 digits starting at character 208.
                                        paramValue = Convert.ToUInt32(strValue.Substring(((speExchangeDump + (int)paramValueItem.NonvolatileAddress) * 2 * byDumpMagni), (paramValueItem.Size * 2)), 16);
                                    }

                                    // More than one parameter at the same frame and address means
                                    // the word is shared as bit fields. The field is isolated by
                                    // masking NonvolatileAddressValidBit bits at
                                    // NonvolatileAddressOffsetBit and shifting them down; for
                                    // example, 0x00AB with 4 valid bits at offset 4 gives 0xA.
                                    IList<ItemParameterEditValue> itemParameterNibbleDataList = GetNibbleDataList(componentId, paramValueItem.FrameNumber, paramValueItem.NonvolatileAddress);
                                    if (1 < itemParameterNibbleDataList.Count)
                                    {
                                        paramValue = (paramValue & (((uint)1 << (int)paramValueItem.NonvolatileAddressValidBit) - 1) << (int)paramValueItem.NonvolatileAddressOffsetBit) >> (int)paramValueItem.NonvolatileAddressOffsetBit;
                                    }
                                }
                                catch (Exception)
                                {
                                    // A substring or hex-conversion failure ends the parameter
                                    // loop; parameters not yet visited keep their values, and the
                                    // method still returns true.
                                    break;
                                }

                                // With editFlag set, the value goes through ChangeAxisVal together
                                // with its frame, table, column and row and the shared
                                // changeIdList; otherwise it is written straight into AxisVal.
                                if (editFlag)
                                {
                                    ChangeAxisVal(componentId, (uint)paramValueItem.ParameterId, paramValueItem.FrameNumber, paramValueItem.TableNumber, paramValueItem.ColumnNumber, paramValueItem.RowNumber, paramValue, ref changeIdList);
                                }
                                else
                                {
                                    paramValueItem.AxisVal = paramValue;
                                }
                            }
                        }

                        break;
                    }
                }
            }

            return blFunctionResult;
        }

        /// <summary>
        /// Gets the table edit file write data.
        /// </summary>
        /// <param name="componentId">The component identifier.</param>
        /// <param name="commentList">The comment list.</param>
        /// <param name="usIsSupported">The us is supported.</param>
        /// <param name="usIsEdited">The us is edited.</param>
        /// <returns>TableEditFileDataInfo.</returns>
        private TableEditFileDataInfo GetTableEditFileWriteData(uint componentId, List<string> commentList, ushort usIsSupported, ushort usIsEdited)
        {
            TableEditFileDataInfo readWriteData;
            List<uint> axisIdList = null;

            // Get the axis ID list from the component ID
            axisIdList = _componentService.GetComponentList(componentId);

            // Instantiate the read / write data
            readWriteData = new TableEditFileDataInfo();

            // The servo info, access level and BTO info for the whole file all come from the first
            // id in the component list, so the list must not be empty.
            EvlavanServoAXIS_INFO axisInfo = _componentService.GetComponentAxisInfo(axisIdList[0]);
            readWriteData.SetServoInfo(axisInfo);

            // The access level defaults to 1 and is replaced only when AxisInfoDict has an entry
            // for the first axis.
            readWriteData.SetAccessLevel(1);
            if ((AxisInfoDict != null) && AxisInfoDict.ContainsKey(axisIdList[0]))
            {
                readWriteData.SetAccessLevel(AxisInfoDict[axisIdList[0]].AccessLevel);
            }

            // Set the number of axes
            readWriteData.SetAxisCount((ushort)axisIdList.Count());

            // Set BTO information
            if ((AxisInfoDict != null) && AxisInfoDict.ContainsKey(axisIdList[0]))
            {
                // A missing dictionary entry and a null BTO_Info both lead to a newly constructed
                // BTO info object being stored.
                if (AxisInfoDict[axisIdList[0]].BTO_Info != null)
                {
                    readWriteData.SetBTOInfo(AxisInfoDict[axisIdList[0]].BTO_Info);
                }
                else
                {
                    readWriteData.SetBTOInfo(new EvlavanServoBTO_AXIS_INFO());
                }
            }
            else
            {
                readWriteData.SetBTOInfo(new EvlavanServoBTO_AXIS_INFO());
            }

            // Set support and editing flag
            readWriteData.SetIsSupported(usIsSupported);
            // The support and edited flags are stored exactly as passed in.
            readWriteData.SetIsEdited(usIsEdited);

            // Loop through the axis
            for (ushort i = 0; i < axisIdList.Count(); i++) 
            {
                // Set the axis information
                EvlavanServoAXIS_INFO axisInfo1 = _componentService.GetComponentAxisInfo(axisIdList[i]);
                // An axis without axis info is skipped entirely, so it gets neither an axis-info
                // entry nor a comment entry.
                if (axisInfo1 != null)
                {
                    readWriteData.SetAxisInfo(axisInfo1);

                    // Create and set comments
                    CommentInfoData commentInfoData = new CommentInfoData();
                    // Comment starts empty, and AxisComment is empty when the dictionary has no
                    // entry for this axis.
                    commentInfoData.Comment = string.Empty;
                    if ((AxisInfoDict != null) && AxisInfoDict.ContainsKey(axisIdList[i]))
                    {
                        // The membership test and the text both use axis i's entry.
                        commentInfoData.AxisComment = AxisInfoDict[axisIdList[i]].AxisComments;
                    }
                    else
                    {
                        commentInfoData.AxisComment = string.Empty;
                    }

                    if (commentList != null)
                    {
                        // commentList is indexed by axis position, so when it is given it needs at
                        // least one entry per axis; Comment stays empty when it is null.
                        commentInfoData.Comment = commentList[i];
                    }

                    readWriteData.SetAxisComment(commentInfoData);
                }
            }

            // Set data slot registration information
            SlotRegisterData registerData = GetTableEditFileSlotRegisterData(axisIdList[0], EvlavanServoTableEditSlotRegisterSOURCE.SERVO, false);
            // Slot data is taken from the first axis only, with unrebased addresses, and the same
            // data drives the flash-dump layout below.
            readWriteData.SetSlotInfo(registerData);

            // Set the flash dump information of each axis
            List<FlashDumpData> flashDumpData = GetTableEditFileFlashDumpData(axisIdList, registerData);
            // The dump is sized for every id in the list but filled from the parameter list of the
            // first id.
            readWriteData.SetAxisFlashDump(flashDumpData);

            return readWriteData;
        }

        /// <summary>
        /// Gets the table edit file slot register data.
        /// </summary>
        /// <param name="componentId">The component identifier.</param>
        /// <param name="source">The source.</param>
        /// <param name="offset">if set to <c>true</c> [offset].</param>
        /// <returns>SlotRegisterData.</returns>
        private SlotRegisterData GetTableEditFileSlotRegisterData(uint componentId, EvlavanServoTableEditSlotRegisterSOURCE source, bool offset)
        {
            SlotRegisterData registerData;

            // Instantiate data slot registration information
            registerData = new SlotRegisterData();
            // The register info is filled through ref for the current FunctionNo, and its fields
            // are copied into registerData after the call.
            EvlavanServoTableEditSlotRegisterINFO regInfo = new EvlavanServoTableEditSlotRegisterINFO();

            // Get the registration information from the slot
            _functionServo.YeGetTableEditSlotRegisterInfoIF(
                                componentId, 
                                FunctionNo, 
                                source, 
                                ref regInfo);         

            // Copy the data slot registration information
            registerData.func_no = FunctionNo;
            registerData.com_start_addr = regInfo.com_start_addr;
            registerData.com_size = regInfo.com_size;
            registerData.first_axis_start_addr = regInfo.first_axis_start_addr;
            registerData.first_axis_size = regInfo.first_axis_size;
            registerData.axis_offset = regInfo.axis_offset;

            // With offset true, the addresses are rebased so that the lower-starting area begins
            // at 0 and the other keeps its distance from it; sizes and axis_offset are copied
            // unchanged.
            if (offset)
            {
                // Change the offset value
                if (regInfo.com_size != 0)
                {
                    if (((regInfo.first_axis_size != 0) &&
                            (regInfo.com_start_addr < regInfo.first_axis_start_addr)) ||
                        (regInfo.first_axis_size == 0))
                    {
                        // Common area first, or no axis area: the common start becomes 0 and, when
                        // it lies before the axis area, the axis start becomes the difference. For
                        // example, common 0x100 and axis 0x200 give 0 and 0x100.
                        registerData.com_start_addr = regInfo.com_start_addr - regInfo.com_start_addr;
                        if (regInfo.com_start_addr < regInfo.first_axis_start_addr)
                        {
                            registerData.first_axis_start_addr = regInfo.first_axis_start_addr - regInfo.com_start_addr;
                        }
                    }
                }

                if (regInfo.first_axis_size != 0)
                {
                    if (((regInfo.com_size != 0) &&
                            (regInfo.first_axis_start_addr < regInfo.com_start_addr)) ||
                        (regInfo.com_size == 0))
                    {
                        // Axis area first, or no common area: the axis start becomes 0 and a later
                        // common start becomes the difference. For example, axis 0x100 and common
                        // 0x300 give 0 and 0x200.
                        if (regInfo.first_axis_start_addr < regInfo.com_start_addr)
                        {
                            registerData.com_start_addr = regInfo.com_start_addr - regInfo.first_axis_start_addr;
                        }

                        registerData.first_axis_start_addr = regInfo.first_axis_start_addr - regInfo.first_axis_start_addr;
                    }
                }
            }

            return registerData;
        }

        /// <summary>
        /// Gets the table edit file flash dump data.
        /// </summary>
        /// <param name="componentIdList">The component identifier list.</param>
        /// <param name="slotRegisterData">The slot register data.</param>
        /// <returns>List&lt;FlashDumpData&gt;.</returns>
        private List<FlashDumpData> GetTableEditFileFlashDumpData(List<uint> componentIdList, SlotRegisterData slotRegisterData)
        {
            List<FlashDumpData> flashDumpData = null;
            FlashDumpData dumpData;
            string strBeforeDump;
            string strAfterDump;
            string strReplaceDump;

            // Number of locations required for data storage
            uint dumpLength = 0;
            uint speExchangeDump = 0;
            uint comDumpOffset = 0;
            uint firstAxisDumpOffset = 0;

            // Get the number of components axes in common with the axes
            uint axisCount = (uint)componentIdList.Count();

            byte byDumpMagni = 1;

            // Same multiplier rule as the reading side, so a dump written here has the length that
            // CheckServoInfo expects for the same slot data.
            if (0 != slotRegisterData.com_start_addr)
            {
                byDumpMagni = (slotRegisterData.com_start_addr < (1u << 31)) ? (byte)2 : byDumpMagni;
            }
            else
            {
                if (0 != slotRegisterData.first_axis_start_addr)
                {
                    byDumpMagni = (slotRegisterData.first_axis_start_addr < (1u << 31)) ? (byte)2 : byDumpMagni;
                }
            }

            // Calculate the number of spaces required for data storage
            dumpLength = slotRegisterData.com_size + (slotRegisterData.first_axis_size * axisCount);

            // Dump common memory offset and first axis memory offset
            if (slotRegisterData.com_start_addr < slotRegisterData.first_axis_start_addr)
            {
                // Same layout rule as ReadUsrsFileParamData: the axis areas follow the common area
                // when it starts lower, and otherwise the common area follows all axes.
                comDumpOffset = slotRegisterData.com_size;
            }
            else if (slotRegisterData.com_start_addr > slotRegisterData.first_axis_start_addr)
            {
                firstAxisDumpOffset = slotRegisterData.first_axis_size * axisCount;
            }

            // Create a new initialization dump stream.
            string newDumpStream = string.Concat(Enumerable.Repeat("F", (int)dumpLength * 2 * byDumpMagni));

            // Get the value of the target component parameter.
            IList<ItemParameterEditValue>  itemParameterEditValues = GetParameterList(componentIdList[0]);
            // The stream starts as dumpLength * 2 * byDumpMagni characters of F, so bytes covered
            // by no parameter stay F. A null parameter list makes the method return null instead
            // of an empty list.
            if (itemParameterEditValues != null)
            {
                List<TableEditModel_Frame> frameList = TableEditModelData._root._frames._frameList;
                int[] frameIndex = new int[frameList.Count];
                int axisIndex = 0;

                for (int i = 0; i < frameList.Count; ++i)
                {
                    TableEditModel_Frame flame = frameList[i];

                    if (flame._kind == "common")
                    {
                        frameIndex[i] = -1;
                    }
                    else
                    {
                        frameIndex[i] = axisIndex;
                        ++axisIndex;
                    }
                }

                // Create a flash dump list
                flashDumpData = new List<FlashDumpData>();

                // Get the dump value of the flash dump value
                dumpData = new FlashDumpData();
                // A single FlashDumpData holding the whole stream is produced; each parameter with
                // a nonvolatile address is spliced in by cutting the text before and after its
                // slot and joining both parts around the new digits.
                for (int i = 0; i < itemParameterEditValues.Count(); i++)
                {
                    // Specify parameter The assigned memory address exists (-1: none)
                    if (itemParameterEditValues[i].NonvolatileAddressNum != 0)
                    {
                        // Replace a value obtained from the parameter information with strings 
                        // and insert it at a specified location
                        // Common area (byte to be converted to HEX string) \ 0 offset \
                        //             Start address Spare part (2 digits (HEX)) 
                        // 1st axis area (byte to be converted into HEX string) \ 0 offset \ Start 
                        //                        Address Replacement part (2 digits (HEX))
                        //Get the place to insert the value
                        if (frameIndex[itemParameterEditValues[i].FrameNumber] >= 0)
                        {
                            // Area offset in bytes, by the same rule as the reader; the character
                            // position is then (offset + NonvolatileAddress) * 2 * byDumpMagni.
                            speExchangeDump = comDumpOffset + (slotRegisterData.first_axis_size * (uint)frameIndex[itemParameterEditValues[i].FrameNumber]);
                        }
                        else
                        {
                            speExchangeDump = firstAxisDumpOffset;
                        }
                        
                        //Cut the dump value with the place obtained above as the head
                        if ((itemParameterEditValues[i].NonvolatileAddress == 0)
                            && (speExchangeDump == 0))
                        {
                            strBeforeDump = "";
                        }
                        else
                        {
                            // strAfterDump resumes Size * 2 characters past the slot start, so the
                            // replacement must be exactly Size * 2 characters long for later
                            // positions to stay correct.
                            strBeforeDump = newDumpStream.Substring(0, (int)(speExchangeDump + itemParameterEditValues[i].NonvolatileAddress) * 2 * byDumpMagni);
                        }

                        // Cut the dump value after replacing the value inserted in the above place
                        // SpeExchangeDump Cut out from replacement position of value to insert
                        strAfterDump = newDumpStream.Substring((int)(speExchangeDump + itemParameterEditValues[i].NonvolatileAddress) * 2 * byDumpMagni + (itemParameterEditValues[i].Size * 2));

                        IList<ItemParameterEditValue> itemParameterNibbleDataList = GetNibbleDataList(componentIdList[0], itemParameterEditValues[i].FrameNumber, itemParameterEditValues[i].NonvolatileAddress);
                        // For a shared bit-field word, the slot's current digits are read back and
                        // treated as 0 while still all F, and this parameter's masked AxisVal is
                        // ORed in at its offset bit. For example, an all-F 2-byte slot with
                        // AxisVal 3, 4 valid bits at offset 4 becomes 0x30, written as 0030; a
                        // later field of value 5 at offset 0 then gives 0035.
                        if ( 1 < itemParameterNibbleDataList.Count)
                        {
                            uint uiDumpValu = 0;

                            if ((itemParameterEditValues[i].NonvolatileAddress == 0)
                                && (speExchangeDump == 0))
                            {
                                strReplaceDump = newDumpStream.Substring(0, itemParameterEditValues[i].Size * 2);
                            }
                            else
                            {
                                strReplaceDump = newDumpStream.Substring((int)(speExchangeDump + itemParameterEditValues[i].NonvolatileAddress) * 2 * byDumpMagni, (itemParameterEditValues[i].Size * 2));
                            }
                            
                            // dumf is the unwritten pattern for this slot: Size * 2 F characters.
                            string dumf = string.Concat(Enumerable.Repeat("F", itemParameterEditValues[i].Size * 2));

                            if (strReplaceDump != dumf)
                            {
                                uiDumpValu = UInt32.Parse(strReplaceDump, NumberStyles.HexNumber);
                            }

                            uiDumpValu |= (itemParameterEditValues[i].AxisVal & ( ((uint)1 << ((int)itemParameterEditValues[i].NonvolatileAddressValidBit)) - 1)) << (int)itemParameterEditValues[i].NonvolatileAddressOffsetBit;
                            // The combined word is formatted with the parameter's DispType and
                            // Size, the same way as a single value.
                            strReplaceDump = ConvAxisValToDumpData(itemParameterEditValues[i].DispType, itemParameterEditValues[i].Size, uiDumpValu);
                        }
                        else
                        {
                            // A parameter alone at its address overwrites the slot with its
                            // formatted AxisVal and ignores the previous digits.
                            strReplaceDump = ConvAxisValToDumpData(itemParameterEditValues[i].DispType, itemParameterEditValues[i].Size, itemParameterEditValues[i].AxisVal);
                        }
                        //Combine in the order of cut dump value and replaced dump value
                        newDumpStream = strBeforeDump + strReplaceDump + strAfterDump;
                    }
                }

                // Even when no parameter was written, the list holds one entry whose dump is all
                // F.
                dumpData.Dump = newDumpStream;
                flashDumpData.Add(dumpData);
            }

            return flashDumpData;
        }

        /// <summary>
        /// Converts the axis value to dump data.
        /// </summary>
        /// <param name="DispType">Type of the disp.</param>
        /// <param name="Size">The size.</param>
        /// <param name="AxisVal">The axis value.</param>
        /// <returns>System.String.</returns>
        private string ConvAxisValToDumpData(int DispType, int Size, uint AxisVal)
        {
            // Parameter real value conversion to flash dump strings

            // Select the number of digits
            string strDump = string.Concat(Enumerable.Repeat("F", Size * 2));
            // strDump starts as Size * 2 F characters and is returned unchanged for any DispType
            // other than 1, 2 or 3.
            string strPrmdigit = (Size * 2).ToString();

            // Setting axis parameter type
            switch (DispType)
            {
                // DispType 1 formats through a signed cast, so for Size 2 a negative value keeps
                // its two's-complement digits (for example, -1 becomes FFFF); any Size other than
                // 2 uses the 32-bit cast.
                case 1:
                    if (Size == 2)
                    {
                        strDump = ((Int16)AxisVal).ToString("X" + strPrmdigit).ToUpper();
                    }
                    else
                    {
                        strDump = ((Int32)AxisVal).ToString("X" + strPrmdigit).ToUpper();
                    }
                    break;
                // DispType 2 and 3 format the same way, unsigned; for Size 2 only the low 16 bits
                // are kept, so 0x12345 becomes 2345.
                case 2:
                    if (Size == 2)
                    {
                        strDump = ((UInt16)AxisVal).ToString("X" + strPrmdigit).ToUpper();
                    }
                    else
                    {
                        strDump = AxisVal.ToString("X" + strPrmdigit).ToUpper();
                    }
                    break;
                case 3:
                    if (Size == 2)
                    {
                        strDump = ((UInt16)AxisVal).ToString("X" + strPrmdigit).ToUpper();
                    }
                    else
                    {
                        strDump = AxisVal.ToString("X" + strPrmdigit).ToUpper();
                    }
                    break;
                default:
                    break;
            }

            return strDump;
        }

        /// <summary>
        /// Read BTO initial value
        /// </summary>
        /// <param name="componentId">The component identifier.</param>
        /// <param name="paramIDList">The parameter identifier list.</param>
        /// <param name="valueInfo">The value information.</param>
        /// <returns>System.Int64.</returns>
        private long ReadBTOInitValue(uint componentId, uint[] paramIDList, ref ItemParameterServoValue[] valueInfo)
        {
            // retVal starts at 1, the success value here; an empty id list returns 1 at once and
            // leaves valueInfo as the caller passed it.
            long retVal = 1;
            uint error = 0;
            EvlavanServoMONITOR_STATUS execState;
            EvlavanServoPRMVALUEINFO[] prmValueInfo;

            int iniValueCount = 0;
            int validIniValueCount = 0;
            // execOver starts nonzero, so the poll loop runs at least once when the start call
            // succeeds.
            ushort execOver = 1;
            ushort startCount = 0;

            iniValueCount = paramIDList.Length;

            // Return normal unless it has one or more parameter information
            if (iniValueCount < 1)
            {
                // It returned normally
                return retVal;
            }

            // Variables that store the execution result of the parameter initial value batch acquisition
            execState = new EvlavanServoMONITOR_STATUS();
            // One result record per requested id is allocated before the batch starts, so the copy
            // call has a target of the same length.
            prmValueInfo = new EvlavanServoPRMVALUEINFO[iniValueCount];
            for (int i = 0; i < iniValueCount; ++i)
            {
                prmValueInfo[i] = new EvlavanServoPRMVALUEINFO();
            }

            // Parameter Initial Value Batch Acquisition Start
            IntPtr useCountPtr;
            IntPtr ptrValInfo;
            useCountPtr = new IntPtr();
            ptrValInfo = new IntPtr() ;

            // The batch is started with the requested count and ids; the two pointers it fills are
            // later handed to YeGetPrmInitValueBatchCopyIF.
            retVal = _functionServo.YeGetPrmInitValueBatchIF(
                componentId,
                TableEditCommon.IDM_SIGMA_USERCONST,
                0,
                0,
                (ushort)iniValueCount,
                ref paramIDList,
                ref useCountPtr,
                ref ptrValInfo);            

            if (retVal == 1)
            {
                // Completion is polled in a loop: execute_status 0 or 1 keeps polling, 2 ends it
                // with retVal 1, and any other status ends it with -1. A failing poll call ends it
                // with -2 and records the last error for the component through _errorService.
                while (execOver != 0)
                {
                    // A new status object is created for every poll, so no field from the previous
                    // poll survives.
                    execState = null;
                    execState = new EvlavanServoMONITOR_STATUS();

                    // Parameter Initial value Batch acquisition End monitoring
                    retVal = _functionServo.YeGetPrmInitValueBatchCompleteIF(
                        componentId,
                        TableEditCommon.IDM_SIGMA_USERCONST,
                        ref execState,
                        ref startCount);

                    if (retVal != 1)
                    {
                        execOver = 0;
                        retVal = -2;
                        _functionServo.YeGetLastErrorIF(ref error);
                        _errorService.SetError(componentId, error);
                        break;
                    }
                    else
                    {
                        switch (execState.execute_status)
                        {
                            case 0:
                            case 1:
                                execOver = 1;
                                break;

                            case 2:
                                execOver = 0;
                                break;

                            default:
                                execOver = 0;
                                retVal = -1;
                                break;
                        }
                    }
                }
            }

            // Copy the results of the parameter initial value batch to the same format as EvlavanServoPRMVALUEINFO
            _functionServo.YeGetPrmInitValueBatchCopyIF(useCountPtr, ptrValInfo, ref prmValueInfo);

            // The copy step runs whatever the batch outcome was, including when the start call did
            // not return 1.
            validIniValueCount = 0;
            // After a completed batch every id is valid; otherwise ids are counted up to, but not
            // including, the first one equal to execState.data. For example, ids A, B and C with
            // data B leave one valid entry for A, and if no id matches, all of them count.
            if (execState.execute_status == 2)
            {
                validIniValueCount = iniValueCount;
            }
            else
            {
                // Determine non -execution state obtained by the parameter initial value batch and non -execution state for the parameters of the axis information after that.
                for (int i = 0; i < iniValueCount; i++)
                {
                    if (paramIDList[i] == execState.data)
                    {
                        // It paramter initial value does not support the parameter
                        break;
                    }

                    validIniValueCount++;
                }
            }

            valueInfo = new ItemParameterServoValue[validIniValueCount];

            for (int i = 0; i < validIniValueCount; i++)
            {
                // Each result pairs the requested id with the success flag and value at the same
                // index; the third argument is always 0.
                valueInfo[i] = new ItemParameterServoValue(paramIDList[i], prmValueInfo[i].nSuccess, 0, prmValueInfo[i].lValue);
            }

            return retVal;
        }

        /// <summary>
        /// Read BTO information
        /// </summary>
        /// <param name="componentId">The component identifier.</param>
        /// <param name="IsOnline">True: on-line False: Off-line</param>
        /// <param name="filePath">File path when using off -line</param>
        /// <returns>EvlavanServoBTO_AXIS_INFO.</returns>
        private EvlavanServoBTO_AXIS_INFO ReadBTOInfo(uint componentId, bool IsOnline, string filePath)
        {
            // The returned object is newly constructed and stays unfilled when no source applies:
            // offline, an empty path or a failed file read; online, missing axis info or series 10
            // with a version below 9.
            EvlavanServoBTO_AXIS_INFO btoinfo = new EvlavanServoBTO_AXIS_INFO();
            EvlavanServoAXIS_INFO axisInfo1 = _componentService.GetComponentAxisInfo(componentId);

            // Read the BTO information
            if (IsOnline == false)
            {
                // Offline

                // Read the USERS file （SERVO-SPEC,BTOFlag,BTO-ID）
                List<TableEditFileData> readData;

                // Offline, a null or empty path skips the read, and only a successful ReadFileData
                // hands its entries to SetReadDataBTOInfo.
                if (!string.IsNullOrEmpty(filePath) && _fileService.ReadFileData(filePath, out readData))
                {
                    SetReadDataBTOInfo(readData, ref btoinfo);
                }
            }
            else
            {
                // Online

                // Umyrd- fn >00c1.5.12 UMYRD type is not acquired using the function
                if (axisInfo1 == null)
                {
                    // Do nothing
                }
                else if(axisInfo1.lSeriesID == 10 &&
                        axisInfo1.version < 9)
                {
                    // Do nothing
                }
                else
                {
                    // Online, the device fills btoinfo through ref.
                    _functionServo.YeGetBtoAxisInfoIF(componentId, ref btoinfo);
                }
            }

            return btoinfo;
        }

        /// <summary>
        /// Reads the US RS file.
        /// </summary>
        /// <param name="readData">The read data.</param>
        /// <param name="btoinfo">The btoinfo.</param>
        private void SetReadDataBTOInfo(List<TableEditFileData> readData, ref EvlavanServoBTO_AXIS_INFO btoinfo)
        {
            string[] value = null;

            // Umyrd- fn >00c1.5.12 UMYRD type had not been acquired using the function
            value = _fileService.GetValue("SERVO-SPEC", readData);
            // Each field is set only when its key is present, and the two numeric fields also need
            // a value that parses as ushort; otherwise the field keeps its previous value.
            if (value != null)
            {
                if(ushort.TryParse(value[0], out ushort var))
                {
                    btoinfo.nServoYmodClass = var;
                }
            }

            value = null;
            value = _fileService.GetValue("BTOFlag", readData);
            if (value != null)
            {
                if (ushort.TryParse(value[0], out ushort var))
                {
                    btoinfo.nBtoFlag = var;
                }
            }

            value = null;
            value = _fileService.GetValue("BTO-ID", readData);
            if (value != null)
            {
                // BTO-ID is stored as the raw first value, without parsing.
                btoinfo.szServoBtoNo = value[0];
            }
        }

    }
    
}
