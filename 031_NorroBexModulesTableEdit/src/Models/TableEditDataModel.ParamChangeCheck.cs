/*
 * Servo parameter checks and edits for the table editor, plus helpers that read an axis comment
 * and judge whether an axis or a file is supported. CheckParamValue filters by function number,
 * online state and series. It then asks a change-window view model whether anything needs
 * changing. If the user confirms in the modal dialog, it passes the two returned parameter sets to
 * ChangeParamValue, which rewrites one hex digit of a parameter on each listed axis. The helpers
 * rely on shared fields of this partial class: the component, file, servo-function, error,
 * resource and message-box services.
 */
using C1.WPF.FlexGrid;
using Microsoft.Practices.Prism.Mvvm;
using Microsoft.Practices.Unity;
using NorroBex.Infrastructure.Interfaces;
using NorroBex.Modules.TableEdit.Controls;
using NorroBex.Modules.TableEdit.DataItem;
using NorroBex.Modules.TableEdit.Interface;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Xml.XPath;

namespace NorroBex.Modules.TableEdit.Models
{
    public partial class TableEditDataModel : ITableEditDataModel
    {
        private enum E_UPDATE_FACTOR
        {
            INIT = 0x00,
            READ = 0x01,
            WRITTEN = 0x02,
        }

        /// <summary>
        /// サーボパラメータ変更確認
        /// </summary>
        /// <param name="compID"></param>
        /// <returns></returns>
        public long CheckParamValue(uint compID)
        {

            // Only function number 1 goes through the check; any other returns YE_OK at once, as
            // do offline components and series other than 13 and 14 below.
            if (FunctionNo != 1)
            {
                return TableEditCommon.YE_OK;
            }

            if (_componentService.GetComponentIsOnline(compID) == false)
            {
                return TableEditCommon.YE_OK;
            }

            EvlavanServoAXIS_INFO axisInfo = _componentService.GetComponentAxisInfo(compID);
            if (axisInfo.lSeriesID != 14 && axisInfo.lSeriesID != 13)
            {
                return TableEditCommon.YE_OK;
            }

            // Copies the component list; an empty list returns -1 before any window is created.
            var axisComponentId = new List<uint>();
            foreach (var compntid in _componentService.GetComponentList(compID))
            {
                axisComponentId.Add(compntid);
            }
            if(axisComponentId.Count <= 0)
            {
                return -1;
            }

            var view = new ucParamChangeWindow();
            view.ParamChangeWindowModel = new ucParamChangeWindowViewModel(_container, axisComponentId);
            // When the view model's check with these arguments returns true, no dialog is shown
            // and the call counts as OK.
            if (view.ParamChangeWindowModel.checkParamChangeView(551, 283))
            {
                return TableEditCommon.YE_OK;
            }

            // ShowDialog blocks until the window closes; OKFlg then tells whether the user
            // accepted.
            view.ShowDialog();
            if (view.ParamChangeWindowModel.OKFlg == true)
            {
                // The first and second axis lists are each written with their own parameter info
                // and nibble setting. The boolean results are not checked, and the restart message
                // follows either way.
                ChangeParamValue(view.ParamChangeWindowModel.m_FristPrmErrorAxisCompID, view.ParamChangeWindowModel.m_prmInfoFirst, view.ParamChangeWindowModel.m_nibbleSwInfoFirst);
                ChangeParamValue(view.ParamChangeWindowModel.m_SecondPrmErrorAxisCompID, view.ParamChangeWindowModel.m_prmInfoSecond, view.ParamChangeWindowModel.m_nibbleSwInfoSecond);

                var msg = _resourceService.GetResourceString("NorroBex.Modules.TableEdit.Properties.Resources", "POWER_RESTART");
                _msgboxService.ShowMsg(msg, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Asterisk, System.Windows.Forms.MessageBoxDefaultButton.Button1);
            }

            // Once the dialog has been shown, -1 is returned whether or not the user accepted.
            return -1;
        }

        /// <summary>
        /// サーボパラメータ変更
        /// </summary>
        /// <param name="axisComponentId"></param>
        /// <param name="prmInfo"></param>
        /// <param name="nibbleSwInfo"></param>
        /// <returns></returns>
        public Boolean ChangeParamValue(List<uint> axisComponentId, EvlavanServoPRMINFO prmInfo, EvlavanServoNIBBLEPRM_INFO nibbleSwInfo)
        {
            int data = 0;
            uint prmValue = 0;

            foreach (var compntid in axisComponentId)
            {
                // Reads the current value of prmInfo.id on the axis; a result other than 1 stops
                // the loop without recording an error.
                if (_functionServo.YeGetPrmValueIF(compntid, 0, prmInfo.id, ref prmValue) != 1)
                {
                    break;
                }
                data = (int)prmValue;

                // Clears the 4-bit digit at position digit and inserts value there; the 0xFFFF
                // mask also clears bits above 15. Example: prmValue 0x1234, digit 2, value 5 gives
                // mask 0xF0FF, then 0x1034 after the AND and 0x1534 after the OR.
                data &= 0xFFFF ^ (0xF << nibbleSwInfo.digit * 4);
                data |= nibbleSwInfo.value << nibbleSwInfo.digit * 4;

                // The result is written to nibbleSwInfo.prm_id. On failure, the last error code is
                // fetched and recorded for that axis, and false is returned at once, leaving later
                // axes untouched.
                if (_functionServo.YeSetPrmValueIF(compntid, 0, nibbleSwInfo.prm_id, (uint)data) != 1)
                {
                    uint errCode = 0;
                    _functionServo.YeGetLastErrorIF(ref errCode);

                    _errorService.SetError(compntid, errCode);
                    return false;
                }
            }

            return true;

        }

        /// <summary>
        /// 軸コメント読込
        /// </summary>
        /// <param name="componentId"></param>
        /// <param name="IsOnline"></param>
        /// <param name="filePath"></param>
        /// <returns></returns>
        private String ReadAxisComment(uint componentId, bool IsOnline, string filePath)
        {
            string comment = string.Empty;
            bool ret = false;

            // Offline, the first ServoNameComment value is taken from the file at filePath; an
            // empty path, a failed read or a missing key leaves the comment empty.
            if (IsOnline == false)
            {
                List<TableEditFileData> readData;
                if (string.IsNullOrEmpty(filePath) == false && _fileService.ReadFileData(filePath, out readData) == true)
                {
                    string[] retdatas = null;
                    retdatas = _fileService.GetValue("ServoNameComment", readData);
                    if (retdatas != null)
                    {
                        comment = retdatas[0];
                    }
                }
            }
            else//online
            {
                // Online, the servo interface is asked for the axis name; any result other than
                // YE_OK discards what was returned and yields an empty string.
                if (_functionServo.YeGetAxisNameIF(componentId, ref comment, ref ret) != (UInt32)TableEditCommon.YE_OK)
                {
                    comment = string.Empty;
                }
            }

            return comment;
        }

        /// <summary>
        /// サポート状態取得
        /// </summary>
        /// <param name="axisInfo"></param>
        /// <returns>1:サポート 0:未サポート</returns>
        private ushort GetUnSupportedState(EvlavanServoAXIS_INFO axisInfo)
        {
            ushort state = 1;

            // Each of the first three options must report op_support 0 or 1, so clsOption needs at
            // least three entries. Any other value marks the axis unsupported and skips the y_mod
            // check.
            for (int i = 0; i < 3; i++)
            {
                if (axisInfo.clsOption[i].op_support != 0 && axisInfo.clsOption[i].op_support != 1)
                {
                    state = 0;
                    break;
                }
            }

            // A nonzero y_mod must appear in the list returned for this servo and option, matched
            // on both id and type; a zero y_mod skips the lookup.
            if (state == 1 && axisInfo.y_mod != 0)
            {
                ushort ymodNum = 0;
                bool found = false;

                if (_functionServo.YeGetYmodNumberIF(axisInfo.servo, axisInfo.option, ref ymodNum) != 0 && ymodNum > 0)
                {
                    // The array is sized from the reported count, and each slot gets a new object
                    // before the list call fills it.
                    var ymodList = new EvlavanServoYMOF_INFO[ymodNum];
                    for (int i = 0; i < ymodNum; i++)
                    {
                        ymodList[i] = new EvlavanServoYMOF_INFO();
                    }

                    if (_functionServo.YeGetYmodListIF(axisInfo.servo, axisInfo.option, 0, ref ymodList) != 0)
                    {
                        foreach (var ymod in ymodList)
                        {
                            if (ymod.lYmodID == axisInfo.y_mod && ymod.lYmofType == axisInfo.y_mod_type)
                            {
                                found = true;
                                break;
                            }
                        }
                    }
                }

                // A failed count or list call also leaves found false, so the axis is marked
                // unsupported.
                if (found == false)
                {
                    state = 0;
                }
            }

            return state;
        }

        /// <summary>
        /// ファイルのサポート状態確認
        /// </summary>
        /// <param name="readData"></param>
        /// <returns></returns>
        private bool CheckUnSupported(List<TableEditFileData> readData)
        {
            bool isSupported = true;

            string[] retdatas = _fileService.GetValue("File-Spec", readData);
            // Files with no File-Spec entry or a spec below 2 count as supported; non-numeric text
            // makes uint.Parse throw.
            if (retdatas == null || uint.Parse(retdatas[0]) < 2)
            {
                return isSupported;
            }

            retdatas = _fileService.GetValue("IS-SUPPORTED", readData);
            // From spec 2 on, only an IS-SUPPORTED value of 0 marks the file unsupported; a
            // missing key keeps it supported.
            if (retdatas != null && uint.Parse(retdatas[0]) == 0)
            {
                isSupported = false;
            }

            return isSupported;
        }

        /// <summary>
        /// All three of these helpers ignore addr and pass on the first list element; an empty list
        /// makes ElementAt throw.
        /// </summary>
        private ItemParameterEditValue GetJoinedNibbleFirst(long addr, IEnumerable<ItemParameterEditValue> list)
        {
            return GetParameterJoinedNibble(list.ElementAt(0));
        }

        private ItemParameterEditValue GetJoinedNibbleSecond(long addr, IEnumerable<ItemParameterEditValue> list)
        {
            return GetParameterJoinedNibble(list.ElementAt(0));
        }

        private ItemParameterEditValue GetJoinedNibbleThird(long addr, IEnumerable<ItemParameterEditValue> list)
        {
            return GetParameterJoinedNibble(list.ElementAt(0));
        }

    }
}
