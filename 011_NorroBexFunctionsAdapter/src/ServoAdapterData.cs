/*
 * Reads servo alarm and option state for one axis through services resolved from a shared Unity
 * container, and classifies the alarm. GetAlarmInfo maps the axis to a component ID and reads a
 * monitor group. It picks the entry whose meaning function ID is the alarm one, stores that value
 * in AlarmNo and, when it is nonzero, fetches AlarmInfo. IsSafetyAlarm, IsOptionAlarm and
 * IsSafetyOptionAlarm then test the stored AlarmNo; the last two ask the servo service to
 * translate fixed alarm IDs into the component's own IDs. GetOptionInfo separately fills the three
 * option flags from the connected-axis info.
 */
using System;
using System.Collections.Generic;
using Microsoft.Practices.Unity;
using NorroBex.Infrastructure.Interfaces;
using NorroBex.Modules.Parameter.Models;
using NorroBex.Modules.Workspace.Models;

namespace NorroBex.Functions.Adapter
{
    /// <summary>
    /// アダプタークラスのデータクラス
    /// </summary>
    class ServoAdapterData
    {
        //関数(YeGetAlarmIDforFixedIDIF)の返り値
        private const uint YE_OK = 1;

        // 電源状態
        private const ushort MEANING_FUNCID_Power = 60;
        // SERVO ON
        private const ushort MEANING_FUNCID_ServoOn = 61;
        // ホールドブレーキ
        private const ushort MEANING_FUNCID_HBB = 62;
        // 緊急停止
        private const ushort MEANING_FUNCID_ESTP = 63;
        // P-OT
        private const ushort MEANING_FUNCID_POT = 64;
        // N-OT
        private const ushort MEANING_FUNCID_NOT = 65;
        // アラーム
        private const ushort MEANING_FUNCID_ALARM = 66;

        //EjecQ上のAlarmNo
        //安全機能アラーム
        //安全アラームECNode
        private const uint SOM_ALARMEC0 = 3776;
        private const uint SOM_ALARMEC1 = 3777;
        //オプションアラーム
        // 軸認識、リレーアダプタ未接続、接続軸設定、絶対位置システム停止中のみアラーム出力
        private const uint REFERENCE_DETECTION_ALARM = 3696;
        // 接続認識、接続軸設定、絶対位置システム停止中のみアラーム出力
        private const uint SAFETY_DETECTION_ALARM = 3697;
        // 制御/全閉ループφA相信号インターフェース認識、接続軸設定、アラーム解除のみアラーム出力
        private const uint FEEDBACK_DETECTION_ALARM = 3698;
        // リレーアダプタ保持ブレーキ異常
        // E73（軸保護・Safety I/O モジュール・FSO オプション）、E83（I/O 拡張オプション）
        private const uint ALARM_E73 = 3699;
        // リレーアダプタダイナミックブレーキ停止異常
        // E74（軸保護・Safety I/O モジュール・FSO オプション）、E84（I/O 拡張オプション）
        private const uint ALARM_E74 = 3700;
        // リレーアダプタ商用電源遮断異常
        // E75（軸保護・Safety I/O モジュール・FSO オプション）、E85（I/O 拡張オプション）
        private const uint ALARM_E75 = 3701;
        // リレーアダプタ緊急停止信号異常
        // E80（軸保護・Safety I/O モジュール）
        private const uint ALARM_E80 = 3712;

        /// <summary>
        /// These hold the same values as the option alarm constants above and are the fixed IDs
        /// that IsOptionAlarm walks, in this order.
        /// </summary>
        private const uint OpFixId1 = 3696;
        private const uint OpFixId2 = 3697;
        private const uint OpFixId3 = 3698;
        private const uint OpFixId4 = 3699;
        private const uint OpFixId5 = 3700;
        private const uint OpFixId6 = 3701;
        private const uint OpFixId7 = 3712;
        private const uint OpFixId8 = 3713;

        //イベントスタック変数
        private uint[] OptionFixedIdList = { OpFixId1, OpFixId2, OpFixId3, OpFixId4, OpFixId5, OpFixId6, OpFixId7, OpFixId8 };

        //機能安全アラーム
        //シーケンス異常
        private const uint SOM_ALARMC90 = 3216;
        //演算周期異常
        private const uint SOM_ALARMC91 = 3217;
        //センサ信号異常
        private const uint SOM_ALARMC92 = 3218;
        //バスデータの取得異常/転送異常
        private const uint SOM_ALARMEB0 = 3760;

        /// <summary>
        /// These hold the same values as the safety alarm constants above and are the fixed IDs
        /// that IsSafetyOptionAlarm walks, in this order.
        /// </summary>
        private const uint SOMFixId1 = 3216;
        private const uint SOMFixId2 = 3217;
        private const uint SOMFixId3 = 3218;
        private const uint SOMFixId4 = 3760;
        //イベントスタック変数
        private uint[] SafetyFixedIdList = { SOMFixId1, SOMFixId2, SOMFixId3, SOMFixId4 };

        //コンテナクラス
        public readonly IUnityContainer container;

        //オプション接続有無
        public bool IsCommandOption { get; private set; }
        public bool IsSafetyOption { get; private set; }
        public bool IsFeedbackOption { get; private set; }

        //アラーム番号
        public uint AlarmNo { get; private set; }

        //アラーム情報
        public EvlavanServoALARMINFO AlarmInfo { get; private set; }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public ServoAdapterData()
        {
            //コンテナクラス
            container = StaticAdapterClass.Container;

            // The container is read once just above, so StaticAdapterClass.Container must already
            // be set before construction, and a later change to it is not seen by this instance.
            AlarmNo = 0;
            
            //オプション接続有無
            IsCommandOption = false;
            IsSafetyOption = false;
            IsFeedbackOption = false;

            //アラーム番号
            AlarmNo = 0;

            //アラーム情報初期化
            AlarmInfo = new EvlavanServoALARMINFO();
        }

        /// <summary>
        /// 機能安全アラームか判定するメソッド
        /// </summary>
        /// <returns></returns>
        public bool IsSafetyAlarm()
        {
            // Compares the stored AlarmNo directly with the two EC node numbers, with no service
            // lookup, so the result reflects whatever the last GetAlarmInfo left; with AlarmNo 0
            // it returns false.
            if(AlarmNo == SOM_ALARMEC0 || AlarmNo == SOM_ALARMEC1)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// オプションアラームか判定するメソッド
        /// </summary>
        /// <returns></returns>
        public bool IsOptionAlarm(uint compornentId)
        {
            uint componentFixedIds = 0;

            // The servo service is resolved on every call rather than kept in a field.
            var service = container.Resolve<IFunctionServo>();

            //固定ID(3696～3701,3712～3713)に対応するアラームIDと一致した場合はオプションアラーム
            foreach (var fixedid in OptionFixedIdList)
            {
                // Each fixed ID is translated into this component's alarm ID; lookups that do not
                // return YE_OK are skipped, and the first translated ID equal to AlarmNo returns
                // true. For example, if the service maps 3698 to the current AlarmNo, the loop
                // stops on the third entry.
                if (YE_OK == service.YeGetAlarmIDforFixedIDIF(compornentId, fixedid, ref componentFixedIds))
                {
                    if (AlarmNo == componentFixedIds)
                        return true;
                }
            }

            return false;
        }

        /// <summary>
        /// 安全機能オプションアラームか判定するメソッド
        /// </summary>
        /// <returns></returns>
        public bool IsSafetyOptionAlarm(uint compornentId)
        {
            uint componentFixedIds = 0;

            var service = container.Resolve<IFunctionServo>();

            //機能安全固定ID(3216～3218,3760)に対応するアラームIDと一致した場合は安全機能オプションアラーム
            foreach (var fixedid in SafetyFixedIdList)
            {
                // Same scheme as IsOptionAlarm over the four safety fixed IDs: failed translations
                // are skipped and the first match returns true.
                if (YE_OK == service.YeGetAlarmIDforFixedIDIF(compornentId, fixedid, ref componentFixedIds))
                {
                    if (AlarmNo == componentFixedIds)
                        return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Q-SV軸情報を取得して必要なオプションの接続有無を取得するメソッド　
        /// </summary>
        /// <returns></returns>
        public bool GetOptionInfo(ushort axis)
        {
            EvlavanServoAXIS_INFO axisInfo = new EvlavanServoAXIS_INFO();
            // Returns false before the flags are reset, so the flag values from an earlier call
            // survive a failed axis query.
            if (1 != container.Resolve<IFunctionServo>().YeGetConnectAxisInfoIF(axis, ref axisInfo))
            {
                return false;
            }

            //オプション初期化
            IsCommandOption = false;
            IsSafetyOption = false;
            IsFeedbackOption = false;

            // Only options with op_support 1 count; nType 1, 2 and 3 set the command, safety and
            // feedback flags, and other types are ignored. For example, entries (support 1, type
            // 2) and (support 0, type 3) set only IsSafetyOption.
            for (int i = 0; i < axisInfo.clsOption.Length; i++)
            {
                if (axisInfo.clsOption[i].op_support == 1)
                {
                    switch (axisInfo.clsOption[i].nType)
                    {
                        //指令出力用
                        case 1:
                            IsCommandOption = true;
                            break;
                        //安全機能
                        case 2:
                            IsSafetyOption = true;
                            break;
                        //完全閉ループ機能用
                        case 3:
                            IsFeedbackOption = true;
                            break;
                        default:
                            break;
                    }
                }
            }

            //機能安全モジュール認識
            if (7 == axisInfo.lSeriesID && 2561 == axisInfo.option)
            {
                // This series and option pair sets IsSafetyOption even when no option entry
                // reported type 2; it never clears a flag set by the loop.
                IsSafetyOption = true;
            }

            return true;
        }

        /// <summary>
        /// アラーム情報を取得するメソッド
        /// </summary>
        /// <returns></returns>
        public bool GetAlarmInfo(ushort axis, ref uint compornentId)
        {
            // compornentId is written only when a matching axis is found; on false the method
            // returns before any service call.
            if (!GetComponentID(axis, ref compornentId))
                return false;

            var service = container.Resolve<IFunctionServo>();

            //モニタ数数値を取得
            ushort targetMondataGrpFuncId = 17;
            ushort monDataItemNum = 0;
            // A failed count query or a count of 0 falls back to 6 entries, and that number sizes
            // both arrays below.
            if (service.YeGetMeaningMonGrpNumIF(compornentId, targetMondataGrpFuncId, ref monDataItemNum) != YE_OK || monDataItemNum == 0)
            {
                //モニタ要素数取得に失敗した場合は余分目にとった個数で取得する
                monDataItemNum = 6;
            }

            //モニタデータ取得
            ushort InfoDataDispID = 0x8D7A;
            // Every slot gets a fresh instance before the array is passed by ref to the service.
            EvlavanServoMONITOR_STATUS[] monDataList = new EvlavanServoMONITOR_STATUS[monDataItemNum];
            for (int i = 0; i < monDataItemNum; i++)
            {
                monDataList[i] = new EvlavanServoMONITOR_STATUS();
            }

            // On a failed data read the method returns false and AlarmNo stays as it was.
            if (service.YeGetSpecifiedMonitorDataIF(compornentId, InfoDataDispID, ref monDataList) != YE_OK)
            {
                // モニタデータ取得に失敗した
                return false;
            }

            //モニタ統合情報個数分の配列を用意
            EvlavanServoMEANINGMON_INFO[] sumMonitorDataInfo = new EvlavanServoMEANINGMON_INFO[monDataItemNum];
            for (int i = 0; i < monDataItemNum; i++)
            {
                sumMonitorDataInfo[i] = new EvlavanServoMEANINGMON_INFO();
            }

            //モニタ統合情報取得
            if (service.YeGetMeaningMonGrpInfoIF(compornentId, targetMondataGrpFuncId, ref sumMonitorDataInfo) != YE_OK)
            {
                // A group info failure likewise leaves AlarmNo and AlarmInfo untouched.
                return false;
            }

            //モニタデータ取得
            Dictionary<WorkspaceAxisModel.DispStatusID, int> signalData = new Dictionary<WorkspaceAxisModel.DispStatusID, int>();

            // Index i in the group info is taken to match index i in the monitor data, so the
            // position of the alarm func_id selects the value. Dictionary.Add throws if the group
            // lists func_id 66 twice.
            for (int i = 0; i < monDataItemNum; i++)
            {
                ushort FuncID = sumMonitorDataInfo[i].func_id;
                switch (FuncID)
                {
                    case MEANING_FUNCID_ALARM:
                        signalData.Add(WorkspaceAxisModel.DispStatusID.ALARM, i);
                        break;
                    default:
                        //do nothing
                        break;
                }
            }

            if (signalData.ContainsKey(WorkspaceAxisModel.DispStatusID.ALARM))
            {
                // Example: func_id 66 at index 2 gives AlarmNo = monDataList[2].data. Without a
                // matching entry AlarmNo keeps its previous value, and that value then decides
                // whether alarm info is fetched below.
                AlarmNo = monDataList[signalData[WorkspaceAxisModel.DispStatusID.ALARM]].data;
            }


            //アラーム番号が取得できていればアラーム情報を取得する
            if (AlarmNo != 0)
            {
                //SmidEQのアラーム情報を取得する
                EvlavanServoALARMINFO tmpAlarmInfo = new EvlavanServoALARMINFO();
                // Here the result counts as success when it is nonzero rather than being compared
                // with YE_OK; on failure AlarmInfo keeps its previous value and the method returns
                // false.
                if (!Convert.ToBoolean(service.YeGetAlarmInfoIF(compornentId, AlarmNo, ref tmpAlarmInfo)))
                {
                    return false;
                }

                //アラーム情報を取得
                AlarmInfo = tmpAlarmInfo;
            }

            // Also returns true when AlarmNo is 0, in which case AlarmInfo is left unchanged.
            return true;
        }

        /// <summary>
        /// パラメータ番号取得
        /// </summary>
        public void GetParameterId(uint compornentId ,List<uint> paramIdList )
        {
            //パラメータIDの取得
            ParameterDataModel parameterDataModel = new ParameterDataModel(container);
            // Builds a ParameterDataModel on the same container and passes the caller's list
            // straight through as its target.
            parameterDataModel.GetParameterIdList(compornentId, paramIdList);
        }

        /// <summary>
        /// 指定された軸番号からComponentIDを算出するメソッド
        /// </summary>
        /// <returns></returns>
        private bool GetComponentID(ushort axis, ref uint compornentId)
        {
            IComponentService servoService = container.Resolve<IComponentService>();

            // Linear scan over the axis component IDs: the first whose axis index, cast to ushort,
            // equals axis wins, and no match returns false with compornentId untouched.
            foreach (uint id in servoService.GetAxisComponentIDList())
            {
                ushort tempaxis = (ushort)servoService.GetComponent(id).GetAxisIndex();
                if (axis == tempaxis)
                {
                    compornentId = id;
                    return true;
                }
            }

            return false;
        }
    }
}
