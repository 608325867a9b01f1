/*
 * Builds combo box lists and default selections for the SigmaLinkII command and response parameter
 * screens, and wraps the servo function interface calls that read or request master and node
 * settings. The combo methods unpack a selection value into a master number and a node number.
 * They ask GetHubType which kind of sensor hub sits at that address and choose a list or a default
 * entry from the answer. Many interface wrappers first look up a function ID in DICT_MEANING_S and
 * pass it to the matching _functionServo call. Wrappers that use _errorService treat a return of 1
 * as success; on any other value they read the last error code and record it against the axis
 * component ID. ChkNodeFormat and AdjustNodeFormat are pure bit checks that reduce a raw node
 * format to one of a few combo values.
 */
using Microsoft.Practices.Prism.Mvvm;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using NorroBex.Infrastructure.Interfaces;
using NorroBex.Modules.SigmaLinkII.DataItem;
using Microsoft.Practices.Unity;
using System.Windows;

namespace NorroBex.Modules.SigmaLinkII.Models
{
    public partial class SigmaLinkIIDataModel : IDisposable
    {
        /// <summary>
        /// 機能名コンボボックスリスト取得
        /// </summary>
        /// <param name="compId">軸コンポーネントID</param>
        /// <param name="itemsCmd">コンボボックスリスト</param>
        public List<ItemComboInfo> GetCmdPrmCmbList(uint compId, int cnt, uint selectVal, ObservableCollection<ItemSensorData> itemsCmd)
        {
            List<ItemComboInfo> cmb = new List<ItemComboInfo>();

            // Counts node address entries whose master number is above 1. When there are none, the
            // master part of selectVal is ignored and master index 0 is used, so a single-master
            // layout depends only on the node part.
            int constNodeCnt = m_NodeAddressList.Count(x => x.MasterNo > 1);

            // A selection value of 0 means no node is chosen, so only the no-data list is offered
            // and no hub type lookup is made.
            if (selectVal == 0)
            {
                cmb = GetNoDataCombo();
            }
            else
            {
                uint tmpMstNo = 0;
                if (0 < constNodeCnt)
                {
                    // Integer division keeps only the part of selectVal above ID_BASE_100000 as
                    // the master index. It stays 0 when constNodeCnt is 0.
                    tmpMstNo = selectVal / ID_BASE_100000;
                }

                // The remainder by ID_BASE_1000 is the node number; digits between the two bases
                // play no part here.
                uint tmpNodeNo = selectVal % ID_BASE_1000;

                int hubtype = 0;
                // Hub/Node(Sensor Hub) 情報をもらう
                GetHubType(compId, tmpMstNo + 1, tmpNodeNo, ref hubtype);

                // Only the Digital and Analog sensor hub IDs get a real command list. Every other
                // hub type, including a value left at 0, falls back to the no-data list.
                switch (hubtype)
                {
                    case (int)SigmaLinkIICommon.SensorHubID.Digital:
                        cmb = GetCmdDigitalSensorHubCombo();
                        break;
                    case (int)SigmaLinkIICommon.SensorHubID.Analog:
                        cmb = GetCmdAnalogSensorHubCombo();
                        break;
                    default:
                        cmb = GetNoDataCombo();
                        break;
                }
            }

            // cnt must be a valid index into itemsCmd, otherwise the indexer throws. This check
            // runs on every path, including the selectVal 0 path.
            if (itemsCmd[cnt].UnknownCmb != null)
            {
                // The extra entry stored in UnknownCmb is added only when its key address equals
                // the current selection value. A value that has no entry of its own in the hub
                // list can then still be shown.
                if (selectVal == itemsCmd[cnt].UnknownCmb.KeyAddr)
                {
                    // The entry is appended after the hub list, so it always appears as the last
                    // item.
                    cmb.Add(itemsCmd[cnt].UnknownCmb.AddCmb);
                }
            }

            return cmb;
        }

        /// <summary>
        /// 入出力信号名コンボボックスの初期値取得
        /// </summary>
        /// <param name="compId"></param>
        /// <param name="selectVal"></param>
        /// <returns></returns>
        public ItemComboInfo GetResPrmDefSelect(uint compId, uint selectVal)
        {
            ItemComboInfo cmbDef = new ItemComboInfo();

            // Decodes selectVal the same way as GetCmdPrmCmbList, so both methods resolve the same
            // hub for a given selection.
            int constNodeCnt = m_NodeAddressList.Count(x => x.MasterNo > 1);

            if (selectVal == 0)
            {
                // FirstOrDefault yields null if GetNoDataCombo returns an empty list, so callers
                // may receive null here or in the default branch.
                cmbDef = GetNoDataCombo().FirstOrDefault();
            }
            else
            {
                uint tmpMstNo = 0;
                if (0 < constNodeCnt)
                {
                    tmpMstNo = selectVal / ID_BASE_100000;
                }

                uint tmpNodeNo = selectVal % ID_BASE_1000;

                int hubtype = 0;
                // The master number passed to GetHubType is again the decoded index plus one.
                GetHubType(compId, tmpMstNo + 1, tmpNodeNo, ref hubtype);

                switch (hubtype)
                {
                    case (int)SigmaLinkIICommon.SensorHubID.Digital:
                        // The response default for a digital hub is parameter 0x8120. Its display
                        // name comes from the resource key built from the same hex ID with an H
                        // suffix.
                        cmbDef = new ItemComboInfo { Id = 0x8120, Name = _resourceService.GetResourceString(_resxName, "PARAMETER_8120H") };
                        break;
                    case (int)SigmaLinkIICommon.SensorHubID.Analog:
                        // An analog hub gets the response default 0x9020, named the same way
                        // through the resource service.
                        cmbDef = new ItemComboInfo { Id = 0x9020, Name = _resourceService.GetResourceString(_resxName, "PARAMETER_9020H") };
                        break;
                    default:
                        cmbDef = GetNoDataCombo().FirstOrDefault();
                        break;
                }
            }

            return cmbDef;
        }

        /// <summary>
        /// 機能名コンボボックスの初期値取得
        /// </summary>
        /// <param name="compId"></param>
        /// <param name="selectVal"></param>
        /// <returns></returns>
        public ItemComboInfo GetCmdPrmDefSelect(uint compId, uint selectVal)
        {
            ItemComboInfo cmbDef = new ItemComboInfo();

            int constNodeCnt = m_NodeAddressList.Count(x => x.MasterNo > 1);

            if (selectVal == 0)
            {
                // With no selection the first no-data entry is the default, mirroring
                // GetResPrmDefSelect.
                cmbDef = GetNoDataCombo().FirstOrDefault();
            }
            else
            {
                uint tmpMstNo = 0;
                if (0 < constNodeCnt)
                {
                    tmpMstNo = selectVal / ID_BASE_100000;
                }

                uint tmpNodeNo = selectVal % ID_BASE_1000;

                int hubtype = 0;
                GetHubType(compId, tmpMstNo + 1, tmpNodeNo, ref hubtype);

                switch (hubtype)
                {
                    case (int)SigmaLinkIICommon.SensorHubID.Digital:
                        // The command side uses different defaults from the response side: 0x8122
                        // for a digital hub.
                        cmbDef = new ItemComboInfo { Id = 0x8122, Name = _resourceService.GetResourceString(_resxName, "PARAMETER_8122H") };
                        break;
                    case (int)SigmaLinkIICommon.SensorHubID.Analog:
                        // For an analog hub the command default is 0x8130, while
                        // GetResPrmDefSelect gives 0x9020 for the same hub.
                        cmbDef = new ItemComboInfo { Id = 0x8130, Name = _resourceService.GetResourceString(_resxName, "PARAMETER_8130H") };
                        break;
                    default:
                        cmbDef = GetNoDataCombo().FirstOrDefault();
                        break;
                }
            }

            return cmbDef;
        }

        /// <summary>
        /// SigmaLinkIIの機能を使った場合のNodeAddressテーブルの情報を取得する
        /// </summary>
        /// <param name="componentId">対象機器のコンポーネントID</param>
        /// <param name="servoNode">サーボノードリスト</param>
        /// <returns>true：取得成功、false：取得失敗</returns>
        public bool GetNodeInfo(uint componentId, ref ObservableCollection<ItemServoNodeInfo> servoNode)
        {
            // Forwards straight to GetServoNode; servoNode is passed by ref, so the callee may
            // replace the collection instance.
            return GetServoNode(componentId, ref servoNode);
        }

        /// <summary>
        /// SigmaLinkIIの機能設定でユーザが設定したデータを取得する
        /// </summary>
        /// <param name="componentId">対象機器のコンポーネントID</param>
        /// <param name="useFlg">SigmaLinkII入出力信号切替し使用設定データ</param>
        /// <returns>true：取得成功、false：取得失敗</returns>
        public bool GetSigmaLinkIIUseSeq(uint componentId, ref List<bool> useFlg)
        {
            // Forwards to GetUseInputSignal; useFlg is passed by ref so the callee can fill or
            // replace the list.
            return GetUseInputSignal(componentId, ref useFlg);
        }

        /// <summary>
        /// 軸コンポーネントIDからサーボパック番号を取得する
        /// </summary>
        /// <param name="componentId">対象機器のコンポーネントID</param>
        /// <param name="index">インデックス</param>
        /// <returns>true：取得成功、false：取得失敗</returns>
        private bool GetServoIndex(uint componentId, ref string index)
        {
            bool ret = false;
            // The service result is returned unchanged, and index holds whatever the service wrote
            // into it.
            ret = _productInfoService.GetDispServoIndex(componentId, ref index, false);
            return ret;
        }

        /// <summary>
        /// サーボIDから製品名を取得する
        /// </summary>
        /// <param name="servoId">対象機器のサーボID</param>
        /// <param name="name">製品名</param>
        /// <returns>true：取得成功、false：取得失敗</returns>
        private bool GetServoName(uint servoId, ref string name)
        {
            bool ret;
            ret = _productInfoService.GetDispServoName(servoId, ref name);
            return ret;
        }

        /// <summary>
        /// 軸名を取得する
        /// </summary>
        /// <param name="componentId">コンポーネントID</param>
        /// <param name="name">軸名</param>
        /// <returns>true：成功、false：失敗</returns>
        public bool GetAxisName(uint componentId, ref string name)
        {
            // The service result is not checked, so this method returns true whatever happens and
            // name holds whatever GetDispExAddress left in it.
            _productInfoService.GetDispExAddress(componentId, ref name);

            return true;
        }

        /// <summary>
        /// MotorType名を取得する
        /// </summary>
        /// <param name="axisCompId">コンポーネントID</param>
        /// <param name="name">MotorType名</param>
        /// <returns>true：成功、false：失敗</returns>
        public bool GetMotorTypeName(uint axisCompId, ref string name)
        {
            bool bRtn = true;

            // The motor type name is always requested in servo execution mode and overwrites name.
            // The method returns true in every case.
            name = _productInfoService.GetMotorTypeName(AppExecMode.Servo, axisCompId);

            return bRtn;
        }

        /// <summary>
        /// SigmaLinkIIのコンフィグ要求を行う 
        /// </summary>
        /// <returns>true:成功、false:失敗</returns>
        public bool SetConfigReq(uint axisCompId, uint masterNo, uint configReq, ref ulong configStatus)
        {
            bool bRtn = false;
            uint val = 0;
            // If the operation function ID is not registered, no interface call is made, no error
            // is recorded and false is returned.
            if (DICT_MEANING_S.ContainsKey(SigmaLinkII_ID.MEANING_FUNCID_Operation))
            {
                // Filtering a dictionary by its own key yields at most one pair; flag.Value is the
                // function ID passed to the interface.
                var flag = DICT_MEANING_S.Where(x => x.Key == SigmaLinkII_ID.MEANING_FUNCID_Operation).ToList().FirstOrDefault();
                // The interface signals success only with 1. configStatus is passed by ref, so it
                // is written by the interface call.
                if (_functionServo.YeSigmaLinkIISetConfigReqIF(axisCompId, flag.Value, masterNo, configReq, ref configStatus) == 1)
                {
                    bRtn = true;
                }
                else
                {
                    // The last error code is read right after the failed call and handed to the
                    // error service for this axis, before any other interface call can change it.
                    _functionServo.YeGetLastErrorIF(ref val);
                    _errorService.SetError(axisCompId, val);
                }
            }

            return bRtn;
        }

        /// <summary>
        /// SigmaLinkIIの通信設定保存（EEPROM）を要求する
        /// </summary>
        /// <returns>true:成功、false:失敗</returns>
        public bool SetComSetSave(uint axisCompId, uint masterNo, uint comSetSave, ref ulong comSetSaveStatus)
        {
            bool bRtn = false;
            uint val = 0;

            // Same guard as SetConfigReq: a missing save function ID skips the save request and
            // returns false without recording an error.
            if (DICT_MEANING_S.ContainsKey(SigmaLinkII_ID.MEANING_FUNCID_Save))
            {
                var flag = DICT_MEANING_S.Where(x => x.Key == SigmaLinkII_ID.MEANING_FUNCID_Save).ToList().FirstOrDefault();
                // comSetSaveStatus is passed by ref for the interface to write; the method returns
                // true only when the call returns 1.
                if (_functionServo.YeSigmaLinkIISetComSetSaveIF(axisCompId, flag.Value, masterNo, comSetSave, ref comSetSaveStatus) == 1)
                {
                    bRtn = true;
                }
                else
                {
                    _functionServo.YeGetLastErrorIF(ref val);
                    _errorService.SetError(axisCompId, val);
                }
            }

            return bRtn;
        }

        /// <summary>
        /// SigmaLinkIIのスーブデータ長を取得する
        /// </summary>
        /// <returns>true:成功、false:失敗</returns>
        public bool GetNodeFormat(uint axisCompId, uint masterNo, uint nodeNo, ref ulong nodeFormat)
        {
            bool bRtn = false;
            uint val = 0;

            // flag starts as a default pair. If the format function ID is not registered,
            // flag.Value stays 0 and the interface is still called with ID 0, unlike SetConfigReq,
            // which skips the call.
            KeyValuePair<SigmaLinkII_ID, uint> flag = new KeyValuePair<SigmaLinkII_ID, uint>();
            if (DICT_MEANING_S.ContainsKey(SigmaLinkII_ID.MEANING_FUNCID_Slv_Format))
            {
                flag = DICT_MEANING_S.Where(x => x.Key == SigmaLinkII_ID.MEANING_FUNCID_Slv_Format).ToList().FirstOrDefault();
            }

            // Any return other than 1 counts as failure and is reported to the error service.
            if (_functionServo.YeSigmaLinkIIGetNodeFormatIF(axisCompId, flag.Value, masterNo, nodeNo, ref nodeFormat) == 1)
            {
                bRtn = true;
            }
            else
            {
                _functionServo.YeGetLastErrorIF(ref val);
                _errorService.SetError(axisCompId, val);
            }

            return bRtn;
        }

        /// <summary>
        /// SigmaLinkIIのスレーブデータ型式の詳細判別をチェックする
        /// </summary>
        /// <returns>true:成功、false:失敗</returns>
        public bool ChkNodeFormat(ulong nodeFormat, ulong check, ref bool result)
        {
            // ChkNodeFormat always returns true; the real answer is carried in result, which is
            // cleared first so a non-matching check leaves it false.
            bool bRtn = false;

            result = false;

            // スレーブに任意のデータ長のデバイスを接続して通信を行っていることを表す
            // u32で受け取るため、ここでチェックする
            if (check != 0xFFFF)
            {
                // Keeps only bits 4 to 7 of nodeFormat and compares them as a multiple of 0x10.
                // For example, nodeFormat 0x0123 gives 0x12, masked to 0x2, shifted to 0x20, which
                // matches check 0x020. Any value with bits 4 to 7 clear matches check 0x000.
                if (((nodeFormat >> 4) & 0x0F) << 4 == check)
                {
                    result = true;
                }
            }
            else
            {
                // The 0xFFFF check compares all low 16 bits instead. For example, 0x1FFFF masked
                // to 0xFFFF matches, while 0x0FFF does not.
                if ((nodeFormat & 0xFFFF) == check)
                {
                    result = true;
                }
            }
            bRtn = true;

            return bRtn;
        }

        /// <summary>
        /// SigmaLinkIIのスレーブデータ形式情報の詳細判別を行い、コンボブックスのindexに対応した情報に置き換える
        /// </summary>
        /// <returns>true:成功、false:失敗</returns>
        public bool AdjustNodeFormat(uint before, ref uint after)
        {
            bool bRtn = false;

            // after starts as a copy of before, so a format matching none of the four checks
            // passes through unchanged, for example 0x0030.
            after = before;
            bool result = false;

            // 根底処理は8bit/16bit(0x0000/0x0010)、0x0020まで対応できるが、デバイス側は0x0000/0x0010/0x0020しかないため、
            // 判定は/0x0000/0x0010/0x0020/0xFFFFにする
            // ０バイト通信（’00:なし’の場合）は, #なし = 0x0000として扱う。
            if (ChkNodeFormat(before, 0x000, ref result))
            {
                if (result)
                {
                    after = 0x0000;
                }

                if (ChkNodeFormat(before, 0x010, ref result))
                {
                    if (result)
                    {
                        after = 0x0010;
                    }

                    if (ChkNodeFormat(before, 0x020, ref result))
                    {
                        if (result)
                        {
                            after = 0x0020;
                        }

                        if (ChkNodeFormat(before, 0xFFFF, ref result))
                        {
                            if (result)
                            {
                                after = 0xFFFF;
                            }
                            bRtn = true;
                        }
                    }
                }
            }
            return bRtn;
        }

        /// <summary>
        /// SigmaLinkIIのスレーブデバイスタイプを取得する
        /// </summary>
        /// <returns>true:成功、false:失敗</returns>
        public bool GetNodeDeviceType(uint axisCompId, uint masterNo, uint nodeNo, ref ulong nodeDeviceType)
        {
            bool bRtn = false;
            uint val = 0;

            KeyValuePair<SigmaLinkII_ID, uint> flag = new KeyValuePair<SigmaLinkII_ID, uint>();
            // Like GetNodeFormat, a missing device type function ID leaves flag.Value at 0, and
            // the interface is still called.
            if (DICT_MEANING_S.ContainsKey(SigmaLinkII_ID.MEANING_FUNCID_Slv_DeviceType))
            {
                flag = DICT_MEANING_S.Where(x => x.Key == SigmaLinkII_ID.MEANING_FUNCID_Slv_DeviceType).ToList().FirstOrDefault();
            }

            // nodeDeviceType is passed by ref for the interface to write; it is meaningful only
            // when this returns true.
            if (_functionServo.YeSigmaLinkIIGetNodeDeviceTypeIF(axisCompId, flag.Value, masterNo, nodeNo, ref nodeDeviceType) == 1)
            {
                bRtn = true;
            }
            else
            {
                _functionServo.YeGetLastErrorIF(ref val);
                _errorService.SetError(axisCompId, val);
            }

            return bRtn;
        }

        /// <summary>
        /// SigmaLinkIIのコンフィグ状態を取得する
        /// </summary>
        /// <returns>true:成功、false:失敗</returns>
        public bool GetConfigStatus(uint axisCompId, uint masterNo, ref ulong configStatus)
        {
            bool bRtn = false;
            uint val = 0;

            // A missing status function ID skips the call and returns false, and configStatus
            // keeps whatever value the caller passed in.
            if (DICT_MEANING_S.ContainsKey(SigmaLinkII_ID.MEANING_FUNCID_Status))
            {
                var flag = DICT_MEANING_S.Where(x => x.Key == SigmaLinkII_ID.MEANING_FUNCID_Status).ToList().FirstOrDefault();

                if (_functionServo.YeSigmaLinkIIGetConfigStatusIF(axisCompId, flag.Value, masterNo, ref configStatus) == 1)
                {
                    bRtn = true;
                }
                else
                {
                    _functionServo.YeGetLastErrorIF(ref val);
                    _errorService.SetError(axisCompId, val);
                }
            }

            return bRtn;
        }

        /// <summary>
        /// SigmaLinkIIの設定保存状態を取得する
        /// </summary>
        /// <returns>true:成功、false:失敗</returns>
        public bool GetComSetSaveStatus(uint axisCompId, uint masterNo, ref ulong comSetSaveStatus)
        {
            bool bRtn = false;
            uint val = 0;

            // A missing save-status function ID skips the query without reporting an error.
            if (DICT_MEANING_S.ContainsKey(SigmaLinkII_ID.MEANING_FUNCID_SaveStatus))
            {
                var flag = DICT_MEANING_S.Where(x => x.Key == SigmaLinkII_ID.MEANING_FUNCID_SaveStatus).ToList().FirstOrDefault();
                if (_functionServo.YeSigmaLinkIIGetComSetSaveStatusIF(axisCompId, flag.Value, masterNo, ref comSetSaveStatus) == 1)
                {
                    bRtn = true;
                }
                else
                {
                    _functionServo.YeGetLastErrorIF(ref val);
                    _errorService.SetError(axisCompId, val);
                }
            }

            return bRtn;
        }

        /// <summary>
        /// SigmaLinkIIのコンフィグ設定エラーコードを取得する
        /// </summary>
        /// <returns>true:成功、false:失敗</returns>
        public bool GetConfigErr(uint axisCompId, uint masterNo, ref ulong configErr)
        {
            bool bRtn = false;
            uint val = 0;

            // The error code is read only when the error-code function ID is registered. configErr
            // is filled by the interface, and failures of this read are themselves reported to the
            // error service.
            if (DICT_MEANING_S.ContainsKey(SigmaLinkII_ID.MEANING_FUNCID_ErrorCode))
            {
                var flag = DICT_MEANING_S.Where(x => x.Key == SigmaLinkII_ID.MEANING_FUNCID_ErrorCode).ToList().FirstOrDefault();
                if (_functionServo.YeSigmaLinkIIGetConfigErrIF(axisCompId, flag.Value, masterNo, ref configErr) == 1)
                {
                    bRtn = true;
                }
                else
                {
                    _functionServo.YeGetLastErrorIF(ref val);
                    _errorService.SetError(axisCompId, val);
                }
            }

            return bRtn;
        }

        /// <summary>
        /// SigmaLinkIIの機能を使った場合の装置モデルを取得する
        /// </summary>
        /// <returns></returns>
        public bool GetNodeModelTypeName(uint axisCompId, uint masterNo, uint nodeNo, ref string nodeMTNm)
        {
            bool bRtn = false;
            uint val = 0;

            // This call takes no function ID from DICT_MEANING_S; it goes straight to the
            // interface with the master and node numbers.
            if (_functionServo.YeGetNodeModelTypeNameIF(axisCompId, masterNo, nodeNo, ref nodeMTNm) == 1)
            {
                bRtn = true;
            }
            else
            {
                _functionServo.YeGetLastErrorIF(ref val);
                _errorService.SetError(axisCompId, val);
            }
            return bRtn;
        }

        /// <summary>
        /// SigmaLinkIIの通信対象機器数を取得する
        /// </summary>
        /// <returns>true:成功、false:失敗</returns>
        public bool GetNodeNumber(uint axisCompId, uint masterNo, ref ulong nodeNumber)
        {
            bool bRtn = false;
            uint val = 0;

            // A missing connect-count function ID skips the call and returns false, and nodeNumber
            // keeps the caller's value.
            if (DICT_MEANING_S.ContainsKey(SigmaLinkII_ID.MEANING_FUNCID_Connect_num))
            {
                var flag = DICT_MEANING_S.Where(x => x.Key == SigmaLinkII_ID.MEANING_FUNCID_Connect_num).ToList().FirstOrDefault();
                if (_functionServo.YeSigmaLinkIIGetNodeNumberIF(axisCompId, flag.Value, masterNo, ref nodeNumber) == 1)
                {
                    bRtn = true;
                }
                else
                {
                    _functionServo.YeGetLastErrorIF(ref val);
                    _errorService.SetError(axisCompId, val);
                }
            }

            return bRtn;
        }

        /// <summary>
        /// SigmaLinkIIの機能を使った場合の製品情報のを取得する
        /// </summary>
        /// <returns>true:成功、false:失敗</returns>
        public bool GetNodeProductInfo(uint axisCompId, uint masterNo, uint nodeNo, ref EvlavanServoSIGMALINKII_PRODUCTINFO nodeProductInfo)
        {
            bool bRtn = false;
            uint val = 0;

            // No function ID lookup here either; the product info structure is passed by ref for
            // the interface to fill.
            if (_functionServo.YeSigmaLinkIIGetNodeProductInfoIF(axisCompId, masterNo, nodeNo, ref nodeProductInfo) == 1)
            {
                bRtn = true;
            }
            else
            {
                _functionServo.YeGetLastErrorIF(ref val);
                _errorService.SetError(axisCompId, val);
            }

            return bRtn;
        }

        /// <summary>
        /// paramId is reset to 0 before the call, so a failed lookup leaves 0. Unlike the public
        /// wrappers, failure here is not reported to the error service.
        /// </summary>
        private bool GetUParaIDforFixedID(uint axisComponentId, uint fixedId, ref uint paramId)
        {
            bool ret = true;
            paramId = 0;
            if (_functionServo.YeGetUParaIDforFixedIDIF(axisComponentId, fixedId, ref paramId) != 1)
            {
                ret = false;
            }
            return ret;
        }

        private bool GetCommandDataEnabled(uint axisComponentId)
        {
            uint paramId = 0;
            // Returns only whether fixed ID 0x84A resolves through GetUParaIDforFixedID; the
            // resolved parameter ID is discarded.
            return GetUParaIDforFixedID(axisComponentId, 0x84A, ref paramId);
        }

        private bool GetSequenceOutputEnabled(uint axisComponentId)
        {
            uint paramId = 0;
            // Same check for fixed ID 0x850; only success or failure of the lookup is returned.
            return GetUParaIDforFixedID(axisComponentId, 0x850, ref paramId);
        }

        /// <summary>
        /// SigmaLinkIIのエンコーダに関連した情報+物理アラーム送出設定情報を取得する
        /// </summary>
        /// <returns>true:成功、false:失敗</returns>
        public bool GetSigmaLinkIIEncoderPrm(uint axisCompId, ref EvlavanServoPRMINFO[] prmInfo)
        {
            bool bRtn = false;
            uint val = 0;

            // prmInfo is passed by ref, so the interface may replace the array; this wrapper and
            // the five that follow take no function ID lookup.
            if (_functionServo.YeSigmaLinkIIGetEncoderPrmIF(axisCompId, ref prmInfo) == 1)
            {
                bRtn = true;
            }
            else
            {
                _functionServo.YeGetLastErrorIF(ref val);
                _errorService.SetError(axisCompId, val);
            }

            return bRtn;
        }

        /// <summary>
        /// SigmaLinkIIに入力はリソース情報＋データ使用設定情報を取得する
        /// </summary>
        /// <returns>true:成功、false:失敗</returns>
        public bool GetSigmaLinkIIResPrm(uint axisCompId, ref EvlavanServoPRMINFO[] prmInfo)
        {
            bool bRtn = false;
            uint val = 0;

            // Same call-and-report pattern as the encoder wrapper, for the response parameter
            // table.
            if (_functionServo.YeSigmaLinkIIGetResPrmIF(axisCompId, ref prmInfo) == 1)
            {
                bRtn = true;
            }
            else
            {
                _functionServo.YeGetLastErrorIF(ref val);
                _errorService.SetError(axisCompId, val);
            }

            return bRtn;
        }

        /// <summary>
        /// SigmaLinkIIに出力はコマンド情報＋データ使用設定情報を取得する
        /// </summary>
        /// <returns>true:成功、false:失敗</returns>
        public bool GetSigmaLinkIICmdPrm(uint axisCompId, ref EvlavanServoPRMINFO[] prmInfo)
        {
            bool bRtn = false;
            uint val = 0;

            // Fetches the command parameter table; a failure leaves prmInfo as the interface left
            // it and records the error code.
            if (_functionServo.YeSigmaLinkIIGetCmdPrmIF(axisCompId, ref prmInfo) == 1)
            {
                bRtn = true;
            }
            else
            {
                _functionServo.YeGetLastErrorIF(ref val);
                _errorService.SetError(axisCompId, val);
            }

            return bRtn;
        }

        /// <summary>
        /// SigmaLinkIIシーケンス入力情報を取得する
        /// </summary>
        /// <returns>true:成功、false:失敗</returns>
        public bool GetSigmaLinkIISeqInPrm(uint axisCompId, ref EvlavanServoPRMINFO[] prmInfo)
        {
            bool bRtn = false;
            uint val = 0;

            if (_functionServo.YeSigmaLinkIIGetSeqInPrmIF(axisCompId, ref prmInfo) == 1)
            {
                bRtn = true;
            }
            else
            {
                _functionServo.YeGetLastErrorIF(ref val);
                _errorService.SetError(axisCompId, val);
            }

            return bRtn;
        }

        /// <summary>
        /// SigmaLinkIIシーケンス出力情報を取得する
        /// </summary>
        /// <returns>true:成功、false:失敗</returns>
        public bool GetSigmaLinkIISeqOutPrm(uint axisCompId, ref EvlavanServoPRMINFO[] prmInfo)
        {
            bool bRtn = false;
            uint val = 0;

            if (_functionServo.YeSigmaLinkIIGetSeqOutPrmIF(axisCompId, ref prmInfo) == 1)
            {
                bRtn = true;
            }
            else
            {
                _functionServo.YeGetLastErrorIF(ref val);
                _errorService.SetError(axisCompId, val);
            }

            return bRtn;
        }

        /// <summary>
        /// SigmaLinkII入出力信号切替し設定情報を取得する
        /// </summary>
        /// <returns>true:成功、false:失敗</returns>
        public bool GetSigmaLinkIIInputSignalSelPrm(uint axisCompId, ref EvlavanServoPRMINFO[] prmInfo)
        {
            bool bRtn = false;
            uint val = 0;

            if (_functionServo.YeSigmaLinkIIGetInputSignalSelPrmIF(axisCompId, ref prmInfo) == 1)
            {
                bRtn = true;
            }
            else
            {
                _functionServo.YeGetLastErrorIF(ref val);
                _errorService.SetError(axisCompId, val);
            }

            return bRtn;
        }

        /// <summary>
        /// SigmaLinkIIのスレーブ情報を取得する
        /// </summary>
        /// <returns>true:成功、false:失敗</returns>
        public bool GetSigmaLinkIINodeInfo(uint axisCompId, uint masterNo, uint nodeNo, ref EvlavanServoSIGMALINKII_INFO_NODE nodeInfo)
        {
            bool bRtn = false;
            uint val = 0;

            // Without a registered slave address function ID, flag.Value stays 0 and the node info
            // call still goes ahead.
            KeyValuePair<SigmaLinkII_ID, uint> flag = new KeyValuePair<SigmaLinkII_ID, uint>();
            if (DICT_MEANING_S.ContainsKey(SigmaLinkII_ID.MEANING_FUNCID_Slv_Address))
            {
                flag = DICT_MEANING_S.Where(x => x.Key == SigmaLinkII_ID.MEANING_FUNCID_Slv_Address).ToList().FirstOrDefault();
            }

            // The return code is kept in ret, and only 1 counts as success; nodeInfo is filled by
            // the interface through ref.
            uint ret = _functionServo.YeSigmaLinkIIGetNodeInfoIF(axisCompId, flag.Value, masterNo, nodeNo, ref nodeInfo);

            if (ret == 1)
                bRtn = true;
            else
            {
                _functionServo.YeGetLastErrorIF(ref val);
                _errorService.SetError(axisCompId, val);
            }

            if (ret == 1)
            {
                bRtn = true;
            }

            return bRtn;
        }
    }
}
