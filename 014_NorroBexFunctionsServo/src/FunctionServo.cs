using NorroBex.Functions.Adapter;
using NorroBex.Functions.Yesigma;
using NorroBex.Infrastructure.Interfaces;
using NorroBex.Modules.SOMPrmConfig.Views;
using System;
using System.Runtime.InteropServices;

namespace NorroBex.Functions.Servo
{
    public partial class FunctionServo : IFunctionServo
    {
        private static int BUFFER_SIZE;

        private static int MANUAL_PATH_LENGTH;

        private IComponentService m_componentService;

        private SOMPrmConfigView m_SOMPrmConfigView;

        private byte m_SOMPrmConfigViewStatus;

        private ushort m_SafetyCheck;

        private ushort m_USBDeviceOpenResult;

        static FunctionServo()
        {
            // Both sizes are assigned here once, when the class is first used.
            MANUAL_PATH_LENGTH = 128;
            BUFFER_SIZE = 256;
        }

        public FunctionServo(IComponentService componentService)
        {
            m_componentService = componentService;
            // The dialog state starts at 0, meaning no dialog is held.
            m_SOMPrmConfigViewStatus = 0;
            m_USBDeviceOpenResult = 0;
        }

        //
        // 要約:
        //     YeDLLInitialAPI(0)の戻り値をそのまま返すだけ。
        //
        // パラメーター:
        //   A_0:
        //     [入力]入力ソース識別子
        //
        // 戻り値型:
        //     [System.UInt32]
        public uint YeDLLInitialAPIIF(ushort A_0)
        {
            return Convert.ToUInt32(Module1.YeDLLInitialAPI(A_0));
        }

        //
        // 要約:
        //     YeDLLExitAPIの戻り値をそのまま返すだけ。
        //
        // 戻り値型:
        //     [System.UInt32]
        public uint YeDLLExitAPIIF()
        {
            return Convert.ToUInt32(Module1.YeDLLExitAPI());
        }

        //
        // 要約:
        //     YeDLLSetApplicationID(0)の戻り値をそのまま返すだけ。
        //
        // パラメーター:
        //   A_0:
        //     [入力]IDコード
        //
        // 戻り値型:
        //     [System.UInt32]
        public uint YeDLLSetApplicationIDIF(uint A_0)
        {
            return Convert.ToUInt32(Module1.YeDLLSetApplicationID(A_0));
        }

        //
        // 要約:
        //     YeConnectInitialize(4引数バージョン(リトライ指定なし))の戻り値をそのまま返すだけ。
        //
        // パラメーター:
        //   A_0:
        //     [入力]パソコンに接続されている機器の入力ソース識別子
        //
        //   A_1:
        //     [入力]デバイス識別子*
        //
        //   A_2:
        //     [入力]アクシス番号*
        //
        //   A_3:
        //     [入力]入出力開始設定
        //
        // 戻り値型:
        //     [System.UInt32]
        public virtual unsafe uint YeConnectInitializeIF(ushort A_0, ushort A_1, ushort A_2, ushort A_3)
        {
            // A null last argument selects the variant without a retry setting.
            return Convert.ToUInt32(Module1.YeConnectInitialize(A_0, A_1, A_2, A_3, null));
        }

        //
        // 要約:
        //     YeConnectUSBCloseCommの戻り値をそのまま返すだけ。
        //
        // パラメーター:
        //   A_0:
        //     [入力]RealTimePanelApp起動フラグ
        //
        // 戻り値型:
        //     [System.UInt32]
        public virtual uint YeConnectUSBCloseCommIF(ushort A_0)
        {
            return Convert.ToUInt32(Module1.YeConnectUSBCloseComm(A_0));
        }

        //
        // 要約:
        //     YeConnectUSBDeviceUpdate(１引数バージョン(リトライ指定なし))の戻り値をそのまま返すだけ。
        //
        // パラメーター:
        //   A_0:
        //     [入力]アクシス番号
        //
        // 戻り値型:
        //     [System.UInt32]
        public virtual unsafe uint YeConnectUSBDeviceUpdateIF(ushort A_0)
        {
            // A null second argument selects the variant without a retry setting.
            return Convert.ToUInt32(Module1.YeConnectUSBDeviceUpdate(A_0, null));
        }

        //
        // 要約:
        //     YeConnectReleaseServoの戻り値をそのまま返すだけ。
        //
        // パラメーター:
        //   A_0:
        //     [入力]アクシス番号
        //
        // 戻り値型:
        //     [System.UInt32]
        public virtual uint YeConnectReleaseServoIF(ushort A_0)
        {
            return Convert.ToUInt32(Module1.YeConnectReleaseServo(A_0));
        }

        //
        // 要約:
        //     YeConnectTerminateの戻り値をそのまま返すだけ。
        //
        // パラメーター:
        //   A_0:
        //     [入力]RealTimePanelApp起動フラグ
        //
        //   A_1:
        //     [入力]アクシスの総数
        //
        //   A_2:
        //     [入力]パソコンに接続されている機器の入力ソース識別子
        //
        // 戻り値型:
        //     [System.UInt32]
        public virtual uint YeConnectTerminateIF(ushort A_0, ushort A_1, ushort A_2)
        {
            return Convert.ToUInt32(Module1.YeConnectTerminate(A_0, A_1, A_2));
        }

        //
        // 要約:
        //     YeConnectReleaseDummyの戻り値をそのまま返すだけ。
        //
        // パラメーター:
        //   nAxisIndex:
        //     [入力]アクシス番号
        //
        // 戻り値型:
        //     [System.UInt32]
        public virtual uint YeConnectReleaseDummyIF(ushort nAxisIndex)
        {
            return Convert.ToUInt32(Module1.YeConnectReleaseDummy(nAxisIndex));
        }

        //
        // 要約:
        //     YeConnectCMCloseCommの戻り値をそのまま返すだけ。
        //
        // パラメーター:
        //   A_0:
        //     [入力]RealTimePanelApp起動フラグ
        //
        // 戻り値型:
        //     [System.UInt32]
        public virtual uint YeConnectCMCloseCommIF(ushort A_0)
        {
            return Convert.ToUInt32(Module1.YeConnectCMCloseComm(A_0));
        }

        //
        // 要約:
        //     YeGetServopackIdListの戻り値をそのまま返すだけ。
        //
        // パラメーター:
        //   A_0:
        //     [出力]サーボパック世代情報構造体
        //
        //   A_1:
        //     [出力]サーボパック形名情報構造体
        //
        // 戻り値型:
        //     [System.UInt32]
        public virtual unsafe uint YeGetServopackIdListIF(ref uint[] A_0, ref uint[] A_1)
        {
            uint generationCount = (uint)A_0.Length;
            // A count of at most 1073741823 keeps count*4 inside uint; for example, 1073741823*4 =
            // 4294967292. A larger count requests uint.MaxValue bytes instead of letting the
            // product wrap to a small size.
            uint generationSize = generationCount <= 1073741823u ? generationCount << 2 : uint.MaxValue;
            uint* generationBuffer = (uint*)Module1.il(generationSize);
            uint modelCount = (uint)A_1.Length;
            uint modelSize = modelCount <= 1073741823u ? modelCount << 2 : uint.MaxValue;
            uint* modelBuffer = (uint*)Module1.il(modelSize);

            // The arrays are copied in before the call, so any values the caller put there reach
            // the native side.
            for (int i = 0; i < A_0.Length; i++)
            {
                generationBuffer[i] = A_0[i];
            }
            for (int i = 0; i < A_1.Length; i++)
            {
                modelBuffer[i] = A_1[i];
            }

            uint result = Module1.YeGetServopackIdList(generationBuffer, modelBuffer);

            // The results are copied back over the caller's arrays element for element. The array
            // lengths set how much is read.
            for (int i = 0; i < A_0.Length; i++)
            {
                A_0[i] = generationBuffer[i];
            }
            for (int i = 0; i < A_1.Length; i++)
            {
                A_1[i] = modelBuffer[i];
            }

            Module1.delete((void*)generationBuffer, 4u);
            Module1.delete((void*)modelBuffer, 4u);
            return result;
        }

        //
        // 要約:
        //     YeGetYmodListの戻り値をそのまま返すだけ。
        //
        // パラメーター:
        //   A_0:
        //     [入力]サーボパック世代識別子
        //
        //   A_1:
        //     [入力]サーボパック形名識別子
        //
        //   A_2:
        //     [入力]この関数がサポートしているかどうかの状態使用を修正するかどうか
        //     （解釈：bool使用[入力]修正全てフラグ）
        //
        //   A_3:
        //     [入出力]YMOD情報構造体
        //
        // 戻り値型:
        //     [System.UInt32]
        public virtual unsafe uint YeGetYmodListIF(uint A_0, uint A_1, ushort A_2, ref EvlavanServoYMOF_INFO[] A_3)
        {
            uint count = (uint)A_3.Length;
            // Each native YMOD entry is 12 bytes. The limit 357913941 keeps count*12 inside uint,
            // since 357913941*12 = 4294967292.
            uint size = count <= 357913941u ? count * 12u : uint.MaxValue;
            _ymod_info* buffer = (_ymod_info*)Module1.il(size);

            for (int i = 0; i < A_3.Length; i++)
            {
                // The native order within an entry is type at offset 0, ID at offset 4 and version
                // at offset 8. This differs from the order in which the managed fields are named.
                byte* entry = (byte*)buffer + i * 12;
                *(int*)(entry + 4) = (int)Convert.ToUInt32(A_3[i].lYmodID);
                *(int*)entry = (int)Convert.ToUInt32(A_3[i].lYmofType);
                *(int*)(entry + 8) = (int)Convert.ToUInt32(A_3[i].lYmodVer);
            }

            uint result = Module1.YeGetYmodList(A_0, A_1, A_2, buffer);

            for (int i = 0; i < A_3.Length; i++)
            {
                byte* entry = (byte*)buffer + i * 12;
                A_3[i].lYmodID = (uint)*(int*)(entry + 4);
                A_3[i].lYmofType = (uint)*(int*)entry;
                A_3[i].lYmodVer = (uint)*(int*)(entry + 8);
            }

            Module1.delete((void*)buffer, 12u);
            return result;
        }

        //
        // 要約:
        //     YeSetPrmValueの戻り値をそのまま返すだけ。
        //
        // パラメーター:
        //   A_0:
        //     [入力]コンポーネントID
        //
        //   A_1:
        //     [入力]パラメータ設定先選択
        //
        //   A_2:
        //     [入力]デバイスインデックス
        //
        //   A_3:
        //     [入力]パラメータの値
        //
        // 戻り値型:
        //     [System.UInt32]
        public virtual uint YeSetPrmValueIF(uint A_0, ushort A_1, uint A_2, uint A_3)
        {
            // The component ID is resolved to its axis index, and the index is truncated to ushort
            // for the native call.
            return Convert.ToUInt32(Module1.YeSetPrmValue((ushort)m_componentService.GetComponent(A_0).GetAxisIndex(), A_1, A_2, A_3));
        }

        //
        // 要約:
        //     YeGetPrmIdListの戻り値をそのまま返すだけ。
        //
        // パラメーター:
        //   A_0:
        //     [入力]コンポーネントID
        //
        //   A_1:
        //     [入出力]IDの配列。配列サイズが足りない場合は、足りるようにサイズを拡張して返します。
        //
        // 戻り値型:
        //     [System.UInt32]
        public virtual unsafe uint YeGetPrmIdListIF(uint A_0, ref uint[] A_1)
        {
            uint count = (uint)A_1.Length;
            uint size = count <= 1073741823u ? count << 2 : uint.MaxValue;
            uint* buffer = (uint*)Module1.il(size);

            // This buffer is not seeded from A_1, so the native call only fills it. The loop below
            // copies back exactly A_1.Length entries.
            uint result = Module1.YeGetPrmIdList((ushort)m_componentService.GetComponent(A_0).GetAxisIndex(), buffer);

            for (int i = 0; i < A_1.Length; i++)
            {
                A_1[i] = buffer[i];
            }

            Module1.delete((void*)buffer, 4u);
            return result;
        }

        //
        // 要約:
        //     YeGetPrmCDOIdListの戻り値をそのまま返すだけ。
        //
        // パラメーター:
        //   A_0:
        //     [入力]コンポーネントID
        //
        //   A_1:
        //     [入出力]IDの配列。配列サイズが足りない場合は、足りるようにサイズを拡張して返します。
        //
        // 戻り値型:
        //     [System.UInt32]
        public virtual unsafe uint YeGetPrmCDOIdListIF(uint A_0, ref uint[] A_1)
        {
            uint count = (uint)A_1.Length;
            uint size = count <= 1073741823u ? count << 2 : uint.MaxValue;
            uint* buffer = (uint*)Module1.il(size);

            // This buffer is output only. Its length is taken from the caller's array.
            uint result = Module1.YeGetPrmCDOIdList((ushort)m_componentService.GetComponent(A_0).GetAxisIndex(), buffer);

            for (int i = 0; i < A_1.Length; i++)
            {
                A_1[i] = buffer[i];
            }

            Module1.delete((void*)buffer, 4u);
            return result;
        }

        //
        // 要約:
        //     YeGetPrmContainerSafetyIdListの戻り値をそのまま返すだけ。
        //
        // パラメーター:
        //   A_0:
        //     [入力]コンポーネントID
        //
        //   A_1:
        //     [入出力]IDの配列。配列サイズが足りない場合は、足りるようにサイズを拡張して返します。
        //
        // 戻り値型:
        //     [System.UInt32]
        public virtual unsafe uint YeGetPrmContainerSafetyIdListIF(uint A_0, ref uint[] A_1)
        {
            uint count = (uint)A_1.Length;
            uint size = count <= 1073741823u ? count << 2 : uint.MaxValue;
            uint* buffer = (uint*)Module1.il(size);

            // This buffer is output only. Its length is taken from the caller's array.
            uint result = Module1.YeGetPrmContainerSafetyIdList((ushort)m_componentService.GetComponent(A_0).GetAxisIndex(), buffer);

            for (int i = 0; i < A_1.Length; i++)
            {
                A_1[i] = buffer[i];
            }

            Module1.delete((void*)buffer, 4u);
            return result;
        }

        //
        // 要約:
        //     YeGetPrmRangeIdListの戻り値をそのまま返すだけ。
        //
        // パラメーター:
        //   A_0:
        //     [入力]コンポーネントID
        //
        //   A_1:
        //     [入出力]IDの配列。配列サイズが足りない場合は、足りるようにサイズを拡張して返します。
        //
        // 戻り値型:
        //     [System.UInt32]
        public virtual unsafe uint YeGetPrmRangeIdListIF(uint A_0, ref uint[] A_1)
        {
            uint count = (uint)A_1.Length;
            uint size = count <= 1073741823u ? count << 2 : uint.MaxValue;
            uint* buffer = (uint*)Module1.il(size);

            // This buffer is output only. Its length is taken from the caller's array.
            uint result = Module1.YeGetPrmRangeIdList((ushort)m_componentService.GetComponent(A_0).GetAxisIndex(), buffer);

            for (int i = 0; i < A_1.Length; i++)
            {
                A_1[i] = buffer[i];
            }

            Module1.delete((void*)buffer, 4u);
            return result;
        }

        //
        // 要約:
        //     YeGetPrmLimitIdListの戻り値をそのまま返すだけ。
        //
        // パラメーター:
        //   A_0:
        //     [入力]コンポーネントID
        //
        //   A_1:
        //     [入出力]IDの配列。配列サイズが足りない場合は、足りるようにサイズを拡張して返します。
        //
        // 戻り値型:
        //     [System.UInt32]
        public virtual unsafe uint YeGetPrmLimitIdListIF(uint A_0, ref uint[] A_1)
        {
            uint count = (uint)A_1.Length;
            uint size = count <= 1073741823u ? count << 2 : uint.MaxValue;
            uint* buffer = (uint*)Module1.il(size);

            // This buffer is output only. Its length is taken from the caller's array.
            uint result = Module1.YeGetPrmLimitIdList((ushort)m_componentService.GetComponent(A_0).GetAxisIndex(), buffer);

            for (int i = 0; i < A_1.Length; i++)
            {
                A_1[i] = buffer[i];
            }

            Module1.delete((void*)buffer, 4u);
            return result;
        }

        //
        // 要約:
        //     YeGetFunctionSupportの戻り値をそのまま返すだけ。
        //
        // パラメーター:
        //   A_0:
        //     [入力]アクシス番号
        //
        //   A_1:
        //     [出力]機能一覧
        //
        // 戻り値型:
        //     [System.UInt32]
        public virtual unsafe uint YeGetFunctionSupportIF(ushort A_0, ref ushort[] A_1)
        {
            uint count = (uint)A_1.Length;
            // For 2-byte elements, the limit 2147483647 keeps count*2 inside uint (4294967294).
            uint size = count <= 2147483647u ? count << 1 : uint.MaxValue;
            ushort* buffer = (ushort*)Module1.il(size);

            for (int i = 0; i < A_1.Length; i++)
            {
                buffer[i] = A_1[i];
            }

            uint result = Module1.YeGetFunctionSupport(A_0, buffer);

            for (int i = 0; i < A_1.Length; i++)
            {
                A_1[i] = buffer[i];
            }

            Module1.delete((void*)buffer, 2u);
            return result;
        }

        //
        // 要約:
        //     YeStartAlarmMonitorの戻り値をそのまま返すだけ。
        //
        // パラメーター:
        //   A_0:
        //     [入力]コンポーネントID
        //
        // 戻り値型:
        //     [System.UInt32]
        public virtual uint YeStartAlarmMonitorIF(uint A_0)
        {
            return Convert.ToUInt32(Module1.YeStartAlarmMonitor((ushort)m_componentService.GetComponent(A_0).GetAxisIndex()));
        }

        //
        // 要約:
        //     YeStopAlarmMonitorの戻り値をそのまま返すだけ。
        //
        // パラメーター:
        //   A_0:
        //     [入力]コンポーネントID
        //
        // 戻り値型:
        //     [System.UInt32]
        public virtual uint YeStopAlarmMonitorIF(uint A_0)
        {
            return Convert.ToUInt32(Module1.YeStopAlarmMonitor((ushort)m_componentService.GetComponent(A_0).GetAxisIndex()));
        }

        //
        // 要約:
        //     YeModifyMonitorActionの戻り値をそのまま返すだけ。
        //
        // パラメーター:
        //   A_0:
        //     [入力]コンポーネントID
        //
        //   A_1:
        //     [入力]モニタ定義一覧選択
        //
        //   A_2:
        //     [入力]アクション指定
        //
        // 戻り値型:
        //     [System.UInt32]
        public virtual uint YeModifyMonitorActionIF(uint A_0, ushort A_1, ushort A_2)
        {
            // The component ID is passed as is, not mapped to an axis index.
            return Convert.ToUInt32(Module1.YeModifyMonitorAction(A_0, A_1, A_2));
        }

        //
        // 要約:
        //     YeStartMonitorの戻り値をそのまま返すだけ。
        //
        // パラメーター:
        //   A_0:
        //     [入力]コンポーネントID
        //
        // 戻り値型:
        //     [System.UInt32]
        public virtual uint YeStartMonitorIF(uint A_0)
        {
            // The component ID is passed as is, not mapped to an axis index.
            return Convert.ToUInt32(Module1.YeStartMonitor(A_0));
        }

        //
        // 要約:
        //     YeStopMonitorの戻り値をそのまま返すだけ。
        //
        // パラメーター:
        //   A_0:
        //     [入力]コンポーネントID
        //
        // 戻り値型:
        //     [System.UInt32]
        public virtual uint YeStopMonitorIF(uint A_0)
        {
            // The component ID is passed as is, not mapped to an axis index.
            return Convert.ToUInt32(Module1.YeStopMonitor(A_0));
        }

        //
        // 要約:
        //     YeMakeIOMonitorTableの戻り値をそのまま返すだけ。
        //
        // パラメーター:
        //   A_0:
        //     [入力]コンポーネントID
        //
        //   A_1:
        //     [入力]センサ入力許可
        //
        // 戻り値型:
        //     [System.UInt32]
        public virtual uint YeMakeIOMonitorTableIF(uint A_0, ushort A_1)
        {
            return Convert.ToUInt32(Module1.YeMakeIOMonitorTable((ushort)m_componentService.GetComponent(A_0).GetAxisIndex(), A_1));
        }

        //
        // 要約:
        //     YeClearIOMonitorTableの戻り値をそのまま返すだけ。
        //
        // パラメーター:
        //   A_0:
        //     [入力]コンポーネントID
        //
        //   A_1:
        //     [入力]クリアデバイスフラグ
        //     （解釈：DEVICE_PARAM どのデバイスをクリアするかを指定するフラグ）
        //
        // 戻り値型:
        //     [System.UInt32]
        public virtual uint YeClearIOMonitorTableIF(uint A_0, ushort A_1)
        {
            return Convert.ToUInt32(Module1.YeClearIOMonitorTable((ushort)m_componentService.GetComponent(A_0).GetAxisIndex(), A_1));
        }

        //
        // 要約:
        //     YeGetMotorIdListの戻り値をそのまま返すだけ。
        //
        // パラメーター:
        //   A_0:
        //     [入力]アクシス番号
        //
        //   A_1:
        //     [出力]モータID
        //
        // 戻り値型:
        //     [System.UInt32]
        public virtual unsafe uint YeGetMotorIdListIF(ushort A_0, ref uint[] A_1)
        {
            uint count = (uint)A_1.Length;
            uint size = count <= 1073741823u ? count << 2 : uint.MaxValue;
            uint* buffer = (uint*)Module1.il(size);

            for (int i = 0; i < A_1.Length; i++)
            {
                buffer[i] = A_1[i];
            }

            uint result = Module1.YeGetMotorIdList(A_0, buffer);

            for (int i = 0; i < A_1.Length; i++)
            {
                A_1[i] = buffer[i];
            }

            Module1.delete((void*)buffer, 4u);
            return result;
        }

        //
        // 要約:
        //     YeGetInputSignalPrmIDListの戻り値をそのまま返すだけ。
        //
        // パラメーター:
        //   A_0:
        //     [入力]コンポーネントID
        //
        //   A_1:
        //     [出力]入力デバイスパラメータ情報
        //
        // 戻り値型:
        //     [System.UInt32]
        public virtual unsafe uint YeGetInputSignalPrmIDListIF(uint A_0, ref uint[] A_1)
        {
            uint count = (uint)A_1.Length;
            uint size = count <= 1073741823u ? count << 2 : uint.MaxValue;
            uint* buffer = (uint*)Module1.il(size);
            // The component ID is mapped to an axis index before the call. The native function
            // works on axis indices.
            ushort axisIndex = (ushort)m_componentService.GetComponent(A_0).GetAxisIndex();

            for (int i = 0; i < A_1.Length; i++)
            {
                buffer[i] = A_1[i];
            }

            uint result = Module1.YeGetInputSignalPrmIDList(axisIndex, buffer);

            for (int i = 0; i < A_1.Length; i++)
            {
                A_1[i] = buffer[i];
            }

            Module1.delete((void*)buffer, 4u);
            return result;
        }

        //
        // 要約:
        //     YeGetOutputSignalPrmIDListの戻り値をそのまま返すだけ。
        //
        // パラメーター:
        //   A_0:
        //     [入力]コンポーネントID
        //
        //   A_1:
        //     [出力]出力デバイスパラメータ情報
        //
        // 戻り値型:
        //     [System.UInt32]
        public virtual unsafe uint YeGetOutputSignalPrmIDListIF(uint A_0, ref uint[] A_1)
        {
            uint count = (uint)A_1.Length;
            uint size = count <= 1073741823u ? count << 2 : uint.MaxValue;
            uint* buffer = (uint*)Module1.il(size);
            ushort axisIndex = (ushort)m_componentService.GetComponent(A_0).GetAxisIndex();

            for (int i = 0; i < A_1.Length; i++)
            {
                buffer[i] = A_1[i];
            }

            uint result = Module1.YeGetOutputSignalPrmIDList(axisIndex, buffer);

            for (int i = 0; i < A_1.Length; i++)
            {
                A_1[i] = buffer[i];
            }

            Module1.delete((void*)buffer, 4u);
            return result;
        }

        //
        // 要約:
        //     YeGetOptionUnitListの戻り値をそのまま返すだけ。
        //
        // パラメーター:
        //   A_0:
        //     [入力]コンポーネントID
        //
        //   A_1:
        //     [出力]ユニットID一覧
        //
        // 戻り値型:
        //     [System.UInt32]
        public virtual unsafe uint YeGetOptionUnitListIF(uint A_0, ref uint[] A_1)
        {
            uint count = (uint)A_1.Length;
            uint size = count <= 1073741823u ? count << 2 : uint.MaxValue;
            uint* buffer = (uint*)Module1.il(size);

            for (int i = 0; i < A_1.Length; i++)
            {
                buffer[i] = A_1[i];
            }

            // The component ID is passed as is, not mapped to an axis index.
            uint result = Module1.YeGetOptionUnitList(A_0, buffer);

            for (int i = 0; i < A_1.Length; i++)
            {
                A_1[i] = buffer[i];
            }

            Module1.delete((void*)buffer, 4u);
            return result;
        }

        //
        // 要約:
        //     YeGetMonitorListNumWithCategoryの戻り値をそのまま返すだけ。
        //
        // パラメーター:
        //   A_0:
        //     [入力]アクシス番号
        //
        //   A_1:
        //     [入力]監視の種類
        //
        //   A_2:
        //     [出力]実施できる監視番号を格納する
        //
        // 戻り値型:
        //     [System.UInt32]
        public virtual unsafe uint YeGetMonitorListNumWithCategoryIF(ushort A_0, ushort A_1, ref uint[] A_2)
        {
            uint count = (uint)A_2.Length;
            uint size = count <= 1073741823u ? count << 2 : uint.MaxValue;
            uint* buffer = (uint*)Module1.il(size);

            for (int i = 0; i < A_2.Length; i++)
            {
                buffer[i] = A_2[i];
            }

            uint result = Module1.YeGetMonitorListNumWithCategory(A_0, A_1, buffer);

            for (int i = 0; i < A_2.Length; i++)
            {
                A_2[i] = buffer[i];
            }

            Module1.delete((void*)buffer, 4u);
            return result;
        }

        //
        // 要約:
        //     YeGetMonitorListNumWithCategory2の戻り値をそのまま返すだけ。
        //
        // パラメーター:
        //   A_0:
        //     [入力]コンポーネントID
        //
        //   A_1:
        //     [入力]監視の種類
        //
        //   A_2:
        //     [出力]実施できる監視番号を格納する
        //
        // 戻り値型:
        //     [System.UInt32]
        public virtual unsafe uint YeGetMonitorListNumWithCategory2IF(uint A_0, ushort A_1, ref uint[] A_2)
        {
            uint count = (uint)A_2.Length;
            uint size = count <= 1073741823u ? count << 2 : uint.MaxValue;
            uint* buffer = (uint*)Module1.il(size);
            ushort axisIndex = (ushort)m_componentService.GetComponent(A_0).GetAxisIndex();

            for (int i = 0; i < A_2.Length; i++)
            {
                buffer[i] = A_2[i];
            }

            uint result = Module1.YeGetMonitorListNumWithCategory2(axisIndex, A_1, buffer);

            for (int i = 0; i < A_2.Length; i++)
            {
                A_2[i] = buffer[i];
            }

            Module1.delete((void*)buffer, 4u);
            return result;
        }

        //
        // 要約:
        //     YeGetMonitorSettingNumの戻り値をそのまま返すだけ。
        //
        // パラメーター:
        //   A_0:
        //     [入力]コンポーネントID
        //
        //   A_1:
        //     [入力]指定するモニタ定義一覧の番号
        //
        //   A_2:
        //     [入出力]モニタ設定数
        //
        // 戻り値型:
        //     [System.UInt32]
        public virtual unsafe uint YeGetMonitorSettingNumIF(uint A_0, ushort A_1, ref uint[] A_2)
        {
            uint count = (uint)A_2.Length;
            uint size = count <= 1073741823u ? count << 2 : uint.MaxValue;
            uint* buffer = (uint*)Module1.il(size);
            ushort axisIndex = (ushort)m_componentService.GetComponent(A_0).GetAxisIndex();

            for (int i = 0; i < A_2.Length; i++)
            {
                buffer[i] = A_2[i];
            }

            uint result = Module1.YeGetMonitorSettingNum(axisIndex, A_1, buffer);

            for (int i = 0; i < A_2.Length; i++)
            {
                A_2[i] = buffer[i];
            }

            Module1.delete((void*)buffer, 4u);
            return result;
        }

        //
        // 要約:
        //     YeSwapMonitorListInfoの戻り値をそのまま返すだけ。
        //
        // パラメーター:
        //   A_0:
        //     [入力]アクシス番号
        //
        //   A_1:
        //     [入力]容器情報差し替え番号
        //
        //   A_2:
        //     [入力]差し替える登録番号
        //
        // 戻り値型:
        //     [System.UInt32]
        public virtual uint YeSwapMonitorListInfoIF(ushort A_0, ushort A_1, ushort A_2)
        {
            return Convert.ToUInt32(Module1.YeSwapMonitorListInfo(A_0, A_1, A_2));
        }

        //
        // 要約:
        //     YeMakeMonitorTableの戻り値をそのまま返すだけ。
        //
        // パラメーター:
        //   A_0:
        //     [入力]コンポーネントID
        //
        //   A_1:
        //     [入力]モニタ特性指定
        //
        // 戻り値型:
        //     [System.UInt32]
        public virtual uint YeMakeMonitorTableIF(uint A_0, ushort A_1)
        {
            return Convert.ToUInt32(Module1.YeMakeMonitorTable((ushort)m_componentService.GetComponent(A_0).GetAxisIndex(), A_1));
        }

        //
        // 要約:
        //     YeClearMonitorGroupの戻り値をそのまま返すだけ。
        //
        // パラメーター:
        //   A_0:
        //     [入力]コンポーネントID
        //
        // 戻り値型:
        //     [System.UInt32]
        public virtual uint YeClearMonitorGroupIF(uint A_0)
        {
            // The component ID is passed as is, not mapped to an axis index.
            return Convert.ToUInt32(Module1.YeClearMonitorGroup(A_0));
        }

        //
        // 要約:
        //     YeGetDisablePrmIDの戻り値をそのまま返すだけ。
        //
        // パラメーター:
        //   A_0:
        //     [入力]アクシス番号
        //
        //   A_1:
        //     [入力]セーフティオプションモジュールであるかどうか
        //     （解釈：bool セーフティモジュールかどうかのフラグ）
        //
        //   A_2:
        //     [入力]セーフティオプションのMODE_SW使用として任意割り付けであるかどうか
        //     （解釈：bool セーフティモジュールのMODE_SW使用として任意割り付けであるかどうかのフラグ）
        //
        //   A_3:
        //     [出力]IDの配列。配列サイズに足りるだけ揃えて本関数が返します。
        //
        // 戻り値型:
        //     [System.UInt32]
        public virtual unsafe uint YeGetDisablePrmIDIF(ushort A_0, ushort A_1, ushort A_2, ref uint[] A_3)
        {
            uint count = (uint)A_3.Length;
            uint size = count <= 1073741823u ? count << 2 : uint.MaxValue;
            uint* buffer = (uint*)Module1.il(size);

            for (int i = 0; i < A_3.Length; i++)
            {
                buffer[i] = A_3[i];
            }

            uint result = Module1.YeGetDisablePrmID(A_0, A_1, A_2, buffer);

            for (int i = 0; i < A_3.Length; i++)
            {
                A_3[i] = buffer[i];
            }

            Module1.delete((void*)buffer, 4u);
            return result;
        }

        //
        // 要約:
        //     YeGetGroupServopackIdListの戻り値をそのまま返すだけ。
        //
        // パラメーター:
        //   A_0:
        //     [入力]アクシス番号
        //
        //   A_1:
        //     [出力]サーボパック世代情報構造体
        //
        //   A_2:
        //     [出力]サーボパック形名情報構造体
        //
        // 戻り値型:
        //     [System.UInt32]
        public virtual unsafe uint YeGetGroupServopackIdListIF(ushort A_0, ref uint[] A_1, ref uint[] A_2)
        {
            uint generationCount = (uint)A_1.Length;
            uint generationSize = generationCount <= 1073741823u ? generationCount << 2 : uint.MaxValue;
            uint* generationBuffer = (uint*)Module1.il(generationSize);
            uint modelCount = (uint)A_2.Length;
            uint modelSize = modelCount <= 1073741823u ? modelCount << 2 : uint.MaxValue;
            uint* modelBuffer = (uint*)Module1.il(modelSize);

            for (int i = 0; i < A_1.Length; i++)
            {
                generationBuffer[i] = A_1[i];
            }
            for (int i = 0; i < A_2.Length; i++)
            {
                modelBuffer[i] = A_2[i];
            }

            uint result = Module1.YeGetGroupServopackIdList(A_0, generationBuffer, modelBuffer);

            for (int i = 0; i < A_1.Length; i++)
            {
                A_1[i] = generationBuffer[i];
            }
            for (int i = 0; i < A_2.Length; i++)
            {
                A_2[i] = modelBuffer[i];
            }

            Module1.delete((void*)generationBuffer, 4u);
            Module1.delete((void*)modelBuffer, 4u);
            return result;
        }

        //
        // 要約:
        //     YeSetPrmValueAdrの戻り値をそのまま返すだけ。
        //
        // パラメーター:
        //   A_0:
        //     [入力]コンポーネントID
        //
        //   A_1:
        //     [入力]パラメータ設定先選択
        //
        //   A_2:
        //     [入力]パラメータ番号　0～128047
        //
        //   A_3:
        //     [入力]指定パラメータテーブル先頭アドレス
        //
        //   A_4:
        //     [入力]パラメータの値
        //
        // 戻り値型:
        //     [System.UInt32]
        public virtual uint YeSetPrmValueAdrIF(uint A_0, ushort A_1, uint A_2, ushort A_3, uint A_4)
        {
            return Convert.ToUInt32(Module1.YeSetPrmValueAdr((ushort)m_componentService.GetComponent(A_0).GetAxisIndex(), A_1, A_2, A_3, A_4));
        }

        //
        // 要約:
        //     YeSetSafetyStopTimeの戻り値をそのまま返すだけ。
        //
        // パラメーター:
        //   A_0:
        //     [入力]コンポーネントID
        //
        //   A_1:
        //     [入力]STO Discordance Time Limit の値
        //
        // 戻り値型:
        //     [System.UInt32]
        public virtual uint YeSetSafetyStopTimeIF(uint A_0, uint A_1)
        {
            return Convert.ToUInt32(Module1.YeSetSafetyStopTime((ushort)m_componentService.GetComponent(A_0).GetAxisIndex(), A_1));
        }

        //
        // 要約:
        //     YeGetOptionYmodListの戻り値をそのまま返すだけ。
        //
        // パラメーター:
        //   A_0:
        //     [入力]サーボパック世代識別子
        //
        //   A_1:
        //     [入力]サーボパック形名識別子
        //
        //   A_2:
        //     [入出力]YMOD情報構造体
        //
        // 戻り値型:
        //     [System.UInt32]
        public virtual unsafe uint YeGetOptionYmodListIF(uint A_0, uint A_1, ref EvlavanServoYMOF_INFO[] A_2)
        {
            uint count = (uint)A_2.Length;
            // This uses the same 12-byte YMOD layout and size limit as YeGetYmodListIF.
            uint size = count <= 357913941u ? count * 12u : uint.MaxValue;
            _ymod_info* buffer = (_ymod_info*)Module1.il(size);

            for (int i = 0; i < A_2.Length; i++)
            {
                // Type is at offset 0, ID at offset 4 and version at offset 8.
                byte* entry = (byte*)buffer + i * 12;
                *(int*)(entry + 4) = (int)Convert.ToUInt32(A_2[i].lYmodID);
                *(int*)entry = (int)Convert.ToUInt32(A_2[i].lYmofType);
                *(int*)(entry + 8) = (int)Convert.ToUInt32(A_2[i].lYmodVer);
            }

            uint result = Module1.YeGetOptionYmodList(A_0, A_1, buffer);

            for (int i = 0; i < A_2.Length; i++)
            {
                byte* entry = (byte*)buffer + i * 12;
                A_2[i].lYmodID = (uint)*(int*)(entry + 4);
                A_2[i].lYmofType = (uint)*(int*)entry;
                A_2[i].lYmodVer = (uint)*(int*)(entry + 8);
            }

            Module1.delete((void*)buffer, 12u);
            return result;
        }

        //
        // 要約:
        //     YeStartSpecifiedMonitorの戻り値をそのまま返すだけ。
        //
        // パラメーター:
        //   A_0:
        //     [入力]コンポーネントID
        //
        //   A_1:
        //     [入力]グループ番号
        //
        //   A_2:
        //     [入力]監視番号
        //
        //   A_3:
        //     [入力]アクション設定
        //
        //   A_4:
        //     [出力]IDの配列。配列サイズに足りるだけ揃えて本関数が返します。
        //
        // 戻り値型:
        //     [System.UInt32]
        public virtual unsafe uint YeStartSpecifiedMonitorIF(uint A_0, ushort A_1, ushort A_2, ushort A_3, ref uint[] A_4)
        {
            uint count = (uint)A_4.Length;
            uint size = count <= 1073741823u ? count << 2 : uint.MaxValue;
            uint* buffer = (uint*)Module1.il(size);
            ushort axisIndex = (ushort)m_componentService.GetComponent(A_0).GetAxisIndex();

            for (int i = 0; i < A_4.Length; i++)
            {
                buffer[i] = A_4[i];
            }

            uint result = Module1.YeStartSpecifiedMonitor(axisIndex, A_1, A_2, A_3, buffer);

            for (int i = 0; i < A_4.Length; i++)
            {
                A_4[i] = buffer[i];
            }

            Module1.delete((void*)buffer, 4u);
            return result;
        }

        //
        // 要約:
        //     YeStopSpecifiedMonitorの戻り値をそのまま返すだけ。
        //
        // パラメーター:
        //   A_0:
        //     [入力]コンポーネントID
        //
        //   A_1:
        //     [入力]グループ番号
        //
        // 戻り値型:
        //     [System.UInt32]
        public virtual uint YeStopSpecifiedMonitorIF(uint A_0, ushort A_1)
        {
            return Convert.ToUInt32(Module1.YeStopSpecifiedMonitor((ushort)m_componentService.GetComponent(A_0).GetAxisIndex(), A_1));
        }

        //
        // 要約:
        //     YePrmSaveFlashの戻り値をそのまま返すだけ。
        //
        // パラメーター:
        //   A_0:
        //     [入力]コンポーネントID
        //
        // 戻り値型:
        //     [System.UInt32]
        public virtual uint YePrmSaveFlashIF(uint A_0)
        {
            return Convert.ToUInt32(Module1.YePrmSaveFlash((ushort)m_componentService.GetComponent(A_0).GetAxisIndex()));
        }

        //
        // 要約:
        //     YeGetOffServopackInfoNumberイメージファイル名を検索する
        //
        // パラメーター:
        //   A_0:
        //     [入力]サーボパック世代識別子
        //
        //   A_1:
        //     [出力]イメージファイル名
        //
        // 戻り値型:
        //     [System.UInt32]
        public virtual uint YeGetServoPackImageNameIF(uint A_0, ref string A_1)
        {
            string text = "";
            ushort num = 0;
            EvlavanServoOFF_MODEL_INFO[] array = null;
            // The lookup runs only when the count query returns nonzero and the count is above 0.
            // Otherwise the output stays the empty string.
            if (YeGetOffServopackInfoNumberIF(ref num) != 0 && num > 0)
            {
                // Each element is created up front, because a new array of reference types starts
                // with all elements null.
                array = new EvlavanServoOFF_MODEL_INFO[num];
                for (int i = 0; i < num; i++)
                {
                    array[i] = new EvlavanServoOFF_MODEL_INFO();
                }
                if (YeGetOffServopackInfoIF(ref array) != 0)
                {
                    for (int j = 0; j < num; j++)
                    {
                        EvlavanServoOFF_MODEL_INFO evlavanServoOFF_MODEL_INFO = array[j];
                        // A null entry ends the search early.
                        if (evlavanServoOFF_MODEL_INFO == null)
                        {
                            break;
                        }
                        // The first entry whose servo ID equals A_0 supplies the file name.
                        if (evlavanServoOFF_MODEL_INFO.lServoID == A_0)
                        {
                            text = array[j].strSrvImageFile;
                            break;
                        }
                    }
                }
            }
            // The method always returns 0. A missing match is seen only as an empty string in A_1.
            A_1 = text;
            return 0;
        }

        //
        // 要約:
        //     YeUserPrmBeginの戻り値をそのまま返すだけ。
        //
        // パラメーター:
        //   A_0:
        //     [入力]コンポーネントID
        //
        // 戻り値型:
        //     [System.UInt32]
        public virtual uint YeUserPrmBeginIF(uint A_0)
        {
            return Convert.ToUInt32(Module1.YeUserPrmBegin((ushort)m_componentService.GetComponent(A_0).GetAxisIndex()));
        }

        //
        // 要約:
        //     YeUserPrmEndの戻り値をそのまま返すだけ。
        //
        // パラメーター:
        //   A_0:
        //     [入力]コンポーネントID
        //
        // 戻り値型:
        //     [System.UInt32]
        public virtual uint YeUserPrmEndIF(uint A_0)
        {
            return Convert.ToUInt32(Module1.YeUserPrmEnd((ushort)m_componentService.GetComponent(A_0).GetAxisIndex()));
        }

        //
        // 要約:
        //     YeUserPrmInitialPrmの戻り値をそのまま返すだけ。
        //
        // パラメーター:
        //   A_0:
        //     [入力]コンポーネントID
        //
        //   A_1:
        //     [入力]グループ番号
        //
        // 戻り値型:
        //     [System.UInt32]
        public virtual uint YeUserPrmInitialPrmIF(uint A_0, ushort A_1)
        {
            // In the initial-parameter flow, every cancel or refusal returns uint.MaxValue - 2
            // before any native call is made.
            SafetyServoAdapter safetyServoAdapter = new SafetyServoAdapter(2);
            bool yn = false;
            // Safety-parameter components go through an alarm check and an input dialog. All other
            // components only see a warning dialog for the group.
            if (safetyServoAdapter.CheckSefetyParameter(A_0))
            {
                ushort axisIndex = (ushort)m_componentService.GetComponent(A_0).GetAxisIndex();
                // While a safety option alarm is active, the message is shown and no
                // initialisation is attempted.
                if (safetyServoAdapter.GetSafetyOptionAlarmInfo(axisIndex) == true)
                {
                    safetyServoAdapter.DispSafetyOptionAlarmMessage();
                    return uint.MaxValue - 2;
                }
                // A nonzero result from the input dialog aborts the flow.
                if (safetyServoAdapter.ShowInputDialog(ref yn) != 0)
                {
                    return uint.MaxValue - 2;
                }
                _ = safetyServoAdapter.Code;
                // The dialog's yes/no answer is stored as 1 or 0 in m_SafetyCheck.
                m_SafetyCheck = ((yn == true) ? ((ushort)1) : ((ushort)0));
            }
            else if (safetyServoAdapter.ShowInitialWarningDialog(A_1) != 0)
            {
                return uint.MaxValue - 2;
            }
            // The progress window is shown before the native initialisation starts, on both paths.
            safetyServoAdapter.ShowProgressWindow();
            ushort axisIndex2 = (ushort)m_componentService.GetComponent(A_0).GetAxisIndex();
            return Convert.ToUInt32(Module1.YeUserPrmInitialPrm(axisIndex2, A_1));
        }

        //
        // 要約:
        //     YeUserPrmGetGroupPrmListの戻り値をそのまま返すだけ。
        //
        // パラメーター:
        //   A_0:
        //     [入力]コンポーネントID
        //
        //   A_1:
        //     [入力]取得するパラメータ対象
        //
        //   A_2:
        //     [入出力]IDの配列。配列サイズが足りない場合は、足りるようにサイズを拡張して返します。
        //
        // 戻り値型:
        //     [System.UInt32]
        public virtual unsafe uint YeUserPrmGetGroupPrmListIF(uint A_0, uint A_1, ref uint[] A_2)
        {
            uint* buffer = null;
            ushort axisIndex = (ushort)m_componentService.GetComponent(A_0).GetAxisIndex();
            ushort target = (ushort)A_1;
            // With a null array, a null pointer is passed to the native function.
            if (A_2 != null)
            {
                uint count = (uint)A_2.Length;
                uint size = count <= 1073741823u ? count << 2 : uint.MaxValue;
                buffer = (uint*)Module1.il(size);
            }

            uint result = Module1.YeUserPrmGetGroupPrmList(axisIndex, target, buffer);

            // The copy reads A_2.Length, so a non-null array is needed here.
            for (int i = 0; i < A_2.Length; i++)
            {
                A_2[i] = buffer[i];
            }
            return result;
        }

        //
        // 要約:
        //     YePassBeginの戻り値をそのまま返すだけ。
        //
        // パラメーター:
        //   A_0:
        //     [入力]コンポーネントID
        //
        // 戻り値型:
        //     [System.UInt32]
        public virtual uint YePassBeginIF(uint A_0)
        {
            return Convert.ToUInt32(Module1.YePassBegin((ushort)m_componentService.GetComponent(A_0).GetAxisIndex()));
        }

        //
        // 要約:
        //     YePassEndの戻り値をそのまま返すだけ。
        //
        // パラメーター:
        //   A_0:
        //     [入力]コンポーネントID
        //
        // 戻り値型:
        //     [System.UInt32]
        public virtual uint YePassEndIF(uint A_0)
        {
            return Convert.ToUInt32(Module1.YePassEnd((ushort)m_componentService.GetComponent(A_0).GetAxisIndex()));
        }

        //
        // 要約:
        //     YeDBFilesAdd
        //
        // パラメーター:
        //   A_0:
        //     [入力]リスト選択
        //
        //   A_1:
        //     [出力]リスト選択別 フォルダのデータベース登録状態
        //     （解釈：int listNo:0,dbAddCnt:0）
        //
        //   A_2:
        //     [出力]リスト選択別 ファイルのデータベース登録状態
        //     （解釈：int listNo:0,dbAddCnt:0）
        //
        // 戻り値型:
        //     [System.UInt32]
        public virtual uint YeDBFilesAddIF(string A_0, ref short A_1, ref short A_2)
        {
            Jaltavia jaltavia = new Jaltavia();
            // The out counts come directly from the database helper.
            return jaltavia.YeDBFilesAdd(A_0, out A_1, out A_2);
        }

        //
        // 要約:
        //     YeProductBeginの戻り値をそのまま返すだけ。
        //
        // パラメーター:
        //   A_0:
        //     [入力]コンポーネントID
        //
        // 戻り値型:
        //     [System.UInt32]
        public virtual uint YeProductBeginIF(uint A_0)
        {
            return Convert.ToUInt32(Module1.YeProductBegin((ushort)m_componentService.GetComponent(A_0).GetAxisIndex()));
        }

        //
        // 要約:
        //     YeProductEndの戻り値をそのまま返すだけ。
        //
        // パラメーター:
        //   A_0:
        //     [入力]コンポーネントID
        //
        // 戻り値型:
        //     [System.UInt32]
        public virtual uint YeProductEndIF(uint A_0)
        {
            return Convert.ToUInt32(Module1.YeProductEnd((ushort)m_componentService.GetComponent(A_0).GetAxisIndex()));
        }

        //
        // 要約:
        //     YeConnectCMCheckPanelFlag
        //
        // パラメーター:
        //   A_0:
        //     [入力]コンポーネントID
        //
        // 戻り値型:
        //     [System.Boolean]
        [return: MarshalAs(UnmanagedType.U1)]
        public virtual bool YeConnectCMCheckPanelFlagIF(uint A_0)
        {
            // A_0 is truncated to short and passed without the axis mapping. A nonzero native
            // result becomes true.
            return Module1.YeConnectCMCheckPanelFlag((short)A_0) != 0;
        }

        //
        // 要約:
        //     YeTableEditBeginの戻り値をそのまま返すだけ。
        //
        // パラメーター:
        //   A_0:
        //     [入力]コンポーネントID
        //
        // 戻り値型:
        //     [System.UInt32]
        public virtual uint YeTableEditBeginIF(uint A_0)
        {
            return Convert.ToUInt32(Module1.YeTableEditBegin((ushort)m_componentService.GetComponent(A_0).GetAxisIndex()));
        }

        //
        // 要約:
        //     YeTableEditEndの戻り値をそのまま返すだけ。
        //
        // パラメーター:
        //   A_0:
        //     [入力]コンポーネントID
        //
        // 戻り値型:
        //     [System.UInt32]
        public virtual uint YeTableEditEndIF(uint A_0)
        {
            return Convert.ToUInt32(Module1.YeTableEditEnd((ushort)m_componentService.GetComponent(A_0).GetAxisIndex()));
        }

        //
        // 要約:
        //     YeTableEditSaveFlashの戻り値をそのまま返すだけ。
        //
        // パラメーター:
        //   A_0:
        //     [入力]コンポーネントID
        //
        //   A_1:
        //     [入力]サーボIdを渡す
        //
        // 戻り値型:
        //     [System.UInt32]
        public virtual uint YeTableEditSaveFlashIF(uint A_0, uint A_1)
        {
            // The servo ID is narrowed to ushort.
            return Convert.ToUInt32(Module1.YeTableEditSaveFlash((ushort)m_componentService.GetComponent(A_0).GetAxisIndex(), (ushort)A_1));
        }

        //
        // 要約:
        //     YeSafetyOptionSetPrmValueBatchの戻り値をそのまま返すだけ。
        //
        // パラメーター:
        //   A_0:
        //     [入力]コンポーネントID
        //
        //   A_1:
        //     [入力]モジュールタイプ
        //
        //   A_2:
        //     [入力]メモリ型
        //
        //   A_3:
        //     [出力]安全入力端子ID
        //     （解釈：uint IDの配列。配列サイズに足りるだけ揃えて本関数が返す。 bytes[]を渡される想定）
        //
        //   A_4:
        //     [出力]安全入力端子の基準値
        //     （解釈：YEFNCSERVO_PRMVALUEINFO 基準値構造体の配列。配列サイズに足りるだけ揃えて本関数が返す。）
        //
        //   A_5:
        //     [出力]安全入力端子のmin
        //     （解釈：YEFNCSERVO_PRMRANGEINFO min、max構造体の配列。配列サイズに足りるだけ揃えて本関数が返す。 UINT minを渡している）
        //
        //   A_6:
        //     [出力]安全入力端子のmax
        //     （解釈：YEFNCSERVO_PRMRANGEINFO min、max構造体の配列。配列サイズに足りるだけ揃えて本関数が返す。 UINT maxを渡している）
        //
        // 戻り値型:
        //     [System.UInt32]
        public virtual unsafe uint YeSafetyOptionSetPrmValueBatchIF(uint A_0, ushort A_1, ushort A_2, ref uint[] A_3, ref EvlavanServoPRMVALUEINFO[] A_4, ref nint A_5, ref nint A_6)
        {
            uint result = 0u;
            bool allMatched = true;
            ushort safetyPrmNum = 0;
            string serialNumber = null;
            string code = null;

            // The component ID is mapped to an axis index before the adapter calls, because the
            // dialog is given that index.
            ushort axisIndex = (ushort)m_componentService.GetComponent(A_0).GetAxisIndex();
            // The adapter is created with 1 on this path and with 2 in the initial-parameter path.
            SafetyServoAdapter safetyServoAdapter = new SafetyServoAdapter(1);
            // safetyPrmNum is filled here and sizes every array and buffer below. When it is 0,
            // the arrays are empty and the loops do nothing.
            safetyServoAdapter.GetSafetyParameterNum(A_2, ref A_3, ref safetyPrmNum);
            safetyServoAdapter.GetServoIndex(A_0, ref serialNumber, ref code);

            // Each entry of valueList is created explicitly, because a new array of reference
            // types starts with all elements null.
            uint[] idList = new uint[safetyPrmNum];
            EvlavanServoPRMVALUEINFO[] valueList = new EvlavanServoPRMVALUEINFO[safetyPrmNum];
            for (int i = 0; i < safetyPrmNum; i++)
            {
                valueList[i] = new EvlavanServoPRMVALUEINFO();
            }
            safetyServoAdapter.GetSafetyParameter(A_2, ref A_3, ref A_4, ref idList, ref valueList);

            // Status 2 means a dialog from an earlier call is still held, so it is closed and
            // disposed first and the status is reset to 0. This lets the next block build a fresh
            // dialog.
            if (m_SOMPrmConfigViewStatus == 2)
            {
                m_SOMPrmConfigView.Close();
                (m_SOMPrmConfigView as IDisposable)?.Dispose();
                m_SOMPrmConfigView = null;
                m_SOMPrmConfigViewStatus = 0;
            }

            // The status drives a two-pass flow. On status 0, this pass opens the dialog and
            // snapshots the values. On status 1, the dialog is already open, so this pass compares
            // the current values with that snapshot.
            if (m_SOMPrmConfigViewStatus == 0)
            {
                // The status is set to 1 before the view is built, so the check at the end of the
                // method sees that this pass opened a dialog.
                m_SOMPrmConfigViewStatus = 1;
                SOMPrmConfigView sOMPrmConfigView = new SOMPrmConfigView();
                m_SOMPrmConfigView = sOMPrmConfigView;
                sOMPrmConfigView.SetComponentId(A_0);
                m_SOMPrmConfigView.SetAxisIndex(axisIndex);
                m_SOMPrmConfigView.SetStatus(1);
                m_SOMPrmConfigView.SetListNum(safetyPrmNum);
                // The dialog receives the same idList and valueList arrays that GetSafetyParameter
                // filled. The snapshot below is taken from valueList as it stands at this point.
                m_SOMPrmConfigView.SetIdListPtr(ref idList);
                m_SOMPrmConfigView.SetSafetyPrmNum(safetyPrmNum);
                m_SOMPrmConfigView.SetDataListPtr(ref valueList);
                m_SOMPrmConfigView.SetAxisIndexInfo(ref serialNumber, ref code);

                // The snapshot is an unmanaged block of 6-byte entries: a ushort success flag at
                // offset 0 and an int value at offset 2. For example, 10 parameters give 60 bytes.
                // The block stays in Module1.dz so the next call can compare against it.
                Module1.dz = (_tagPRMVALUEINFO*)Module1.il(safetyPrmNum * 6u);
                for (int i = 0; i < safetyPrmNum; i++)
                {
                    byte* entry = (byte*)Module1.dz + i * 6;
                    *(int*)(entry + 2) = (int)valueList[i].lValue;
                    *(ushort*)entry = valueList[i].nSuccess;
                }

                // A true result from the dialog returns 1 and keeps status 1. Any other result
                // returns 4294967293 (uint.MaxValue - 2), which is the same cancel code the
                // initial-parameter path returns.
                result = (m_SOMPrmConfigView.Execute() == true) ? 1u : 4294967293u;
            }
            else
            {
                // errorIdList matches idList position for position. An entry holds the parameter
                // ID where the stored value differs from the snapshot, and 0 where the two match.
                uint[] errorIdList = new uint[safetyPrmNum];
                for (int i = 0; i < safetyPrmNum; i++)
                {
                    byte* entry = (byte*)Module1.dz + i * 6;
                    // The comparison reads the int at offset 2 of each 6-byte entry, which is
                    // where the snapshot stored lValue.
                    if (*(int*)(entry + 2) != (int)valueList[i].lValue)
                    {
                        errorIdList[i] = idList[i];
                        allMatched = false;
                    }
                    else
                    {
                        errorIdList[i] = 0u;
                    }
                }

                // The dialog receives the error list whether or not anything differed, so it can
                // mark entries that do not match or clear the marks.
                m_SOMPrmConfigView.SetSafetyInputErrorIdxPtr(ref errorIdList);
                if (allMatched)
                {
                    // The parameters are written through YeSafetyOptionSetPrmValue only when every
                    // value matches the snapshot.
                    result = YeSafetyOptionSetPrmValue(A_0, A_1, safetyPrmNum, ref idList, ref valueList, ref A_5, ref A_6);
                }
                else
                {
                    // A mismatch resets the status to 0, so the next call starts over and opens a
                    // new dialog.
                    m_SOMPrmConfigViewStatus = 0;
                }
            }

            // On status 1, any result other than 1 disposes the dialog and resets the state. A
            // cancelled or failed pass therefore leaves no dialog behind for the next call.
            if (m_SOMPrmConfigViewStatus == 1 && result != 1u)
            {
                (m_SOMPrmConfigView as IDisposable)?.Dispose();
                m_SOMPrmConfigView = null;
                m_SOMPrmConfigViewStatus = 0;
            }

            return result;
        }

        //
        // 要約:
        //     YeSafetyOptionParamInitの戻り値をそのまま返すだけ。
        //
        // パラメーター:
        //   A_0:
        //     [入力]コンポーネントID
        //
        // 戻り値型:
        //     [System.UInt32]
        public virtual uint YeSafetyOptionParamInitIF(uint A_0)
        {
            return Convert.ToUInt32(Module1.YeSafetyOptionParamInit((ushort)m_componentService.GetComponent(A_0).GetAxisIndex()));
        }

        //
        // 要約:
        //     YeSafetyOptionAlarmClearの戻り値をそのまま返すだけ。
        //
        // パラメーター:
        //   A_0:
        //     [入力]コンポーネントID
        //
        // 戻り値型:
        //     [System.UInt32]
        public virtual uint YeSafetyOptionAlarmClearIF(uint A_0)
        {
            return Convert.ToUInt32(Module1.YeSafetyOptionAlarmClear((ushort)m_componentService.GetComponent(A_0).GetAxisIndex()));
        }

        //
        // 要約:
        //     YeGetSafetyAccessmode
        //
        // パラメーター:
        //   A_0:
        //     [入力]コンポーネントID
        //
        //   A_1:
        //     [出力]
        //     （解釈：ushort mode restore:0,monitor:1,edit:2）
        //
        // 戻り値型:
        //     [System.UInt32]
        public virtual uint YeGetSafetyAccessmodeIF(uint A_0, ref ushort A_1)
        {
            // The axis index is looked up but not used. The mode is always reported as 0 and the
            // result is always 0, with no native call.
            m_componentService.GetComponent(A_0).GetAxisIndex();
            A_1 = Convert.ToUInt16(0);
            return Convert.ToUInt32(0);
        }

        //
        // 要約:
        //     YeSetSafetyAccessmode
        //
        // パラメーター:
        //   A_0:
        //     [入力]コンポーネントID
        //
        //   A_1:
        //     [入力]モード設定
        //     （解釈：ushort mode restore:0,monitor:1,edit:2）
        //
        // 戻り値型:
        //     [System.UInt32]
        public virtual uint YeSetSafetyAccessmodeIF(uint A_0, ushort A_1)
        {
            // No native call is made. A_1 is ignored and 0 is always returned.
            m_componentService.GetComponent(A_0).GetAxisIndex();
            return Convert.ToUInt32(0);
        }

        //
        // 要約:
        //     YeSafetyOptionAlarmBeginの戻り値をそのまま返すだけ。
        //
        // パラメーター:
        //   A_0:
        //     [入力]コンポーネントID
        //
        // 戻り値型:
        //     [System.UInt32]
        public virtual uint YeSafetyOptionAlarmBeginIF(uint A_0)
        {
            // The component ID is cast straight to ushort and is not mapped to an axis index.
            return Convert.ToUInt32(Module1.YeSafetyOptionAlarmBegin((ushort)A_0));
        }

        //
        // 要約:
        //     YeSafetyOptionAlarmEndの戻り値をそのまま返すだけ。
        //
        // パラメーター:
        //   A_0:
        //     [入力]コンポーネントID
        //
        // 戻り値型:
        //     [System.UInt32]
        public virtual uint YeSafetyOptionAlarmEndIF(uint A_0)
        {
            // The component ID is cast straight to ushort and is not mapped to an axis index.
            return Convert.ToUInt32(Module1.YeSafetyOptionAlarmEnd((ushort)A_0));
        }

        //
        // 要約:
        //     YeSafetyOptionActionUnconformityInfoの戻り値をそのまま返すだけ。
        //
        // パラメーター:
        //   A_0:
        //     [入力]コンポーネントID
        //
        //   A_1:
        //     [入力]不適合情報
        //
        // 戻り値型:
        //     [System.UInt32]
        public virtual uint YeSafetyOptionActionUnconformityInfoIF(uint A_0, int A_1)
        {
            // Both arguments are narrowed: the ID to ushort and the information value to short.
            return Convert.ToUInt32(Module1.YeSafetyOptionActionUnconformityInfo((ushort)A_0, (short)A_1));
        }

        //
        // 要約:
        //     YeOneParaBeginの戻り値をそのまま返すだけ。
        //
        // パラメーター:
        //   A_0:
        //     [入力]コンポーネントID
        //
        // 戻り値型:
        //     [System.UInt32]
        public virtual uint YeOneParaBeginIF(uint A_0)
        {
            NorroBex.Infrastructure.Interfaces.IComponent component = m_componentService.GetComponent(A_0);
            ushort axisIndex = (ushort)component.GetAxisIndex();
            return Convert.ToUInt32(Module1.YeOneParaBegin(axisIndex));
        }

        //
        // 要約:
        //     YeOneParaCheckNotchの戻り値をそのまま返すだけ。
        //
        // パラメーター:
        //   A_0:
        //     [入力]コンポーネントID
        //
        // 戻り値型:
        //     [System.UInt32]
        public virtual uint YeOneParaCheckNotchIF(uint A_0)
        {
            NorroBex.Infrastructure.Interfaces.IComponent component = m_componentService.GetComponent(A_0);
            ushort axisIndex = (ushort)component.GetAxisIndex();
            return Convert.ToUInt32(Module1.YeOneParaCheckNotch(axisIndex));
        }

        //
        // 要約:
        //     YeOneParaEndの戻り値をそのまま返すだけ。
        //
        // パラメーター:
        //   A_0:
        //     [入力]コンポーネントID
        //
        // 戻り値型:
        //     [System.UInt32]
        public virtual uint YeOneParaEndIF(uint A_0)
        {
            NorroBex.Infrastructure.Interfaces.IComponent component = m_componentService.GetComponent(A_0);
            ushort axisIndex = (ushort)component.GetAxisIndex();
            return Convert.ToUInt32(Module1.YeOneParaEnd(axisIndex));
        }

        //
        // 要約:
        //     YeOneParaGetNotchの戻り値をそのまま返すだけ。
        //
        // パラメーター:
        //   A_0:
        //     [入力]コンポーネントID
        //
        //   A_1:
        //     [出力]ノッチ周波数.
        //
        // 戻り値型:
        //     [System.UInt32]
        public virtual unsafe uint YeOneParaGetNotchIF(uint A_0, ref ushort[] A_1)
        {
            uint count = (uint)A_1.Length;
            uint size = count <= 2147483647u ? count << 1 : uint.MaxValue;
            ushort* buffer = (ushort*)Module1.il(size);
            ushort axisIndex = (ushort)m_componentService.GetComponent(A_0).GetAxisIndex();

            for (int i = 0; i < A_1.Length; i++)
            {
                buffer[i] = A_1[i];
            }

            // The buffer is seeded from A_1 before the call and copied back afterwards.
            uint result = Convert.ToUInt32(Module1.YeOneParaGetNotch(axisIndex, buffer));

            for (int i = 0; i < A_1.Length; i++)
            {
                A_1[i] = buffer[i];
            }

            Module1.delete((void*)buffer, 2u);
            return result;
        }

        //
        // 要約:
        //     YeOneParaGetPrmIDの戻り値をそのまま返すだけ。
        //
        // パラメーター:
        //   A_0:
        //     [入力]コンポーネントID
        //
        //   A_1:
        //     [入力]槽番号　0～7　-1はすべて
        //
        //   A_2:
        //     [入力]パラメータタイプ
        //
        //   A_3:
        //     [出力]IDの配列。配列サイズが足りない場合は、足りるようにサイズを拡張して返します。
        //
        // 戻り値型:
        //     [System.UInt32]
        public virtual unsafe uint YeOneParaGetPrmIDIF(uint A_0, uint A_1, ushort A_2, ref uint[] A_3)
        {
            uint count = (uint)A_3.Length;
            uint size = count <= 1073741823u ? count << 2 : uint.MaxValue;
            uint* buffer = (uint*)Module1.il(size);
            ushort axisIndex = (ushort)m_componentService.GetComponent(A_0).GetAxisIndex();

            for (int i = 0; i < A_3.Length; i++)
            {
                buffer[i] = A_3[i];
            }

            // The buffer is seeded from A_1 before the call and copied back afterwards.
            uint result = Convert.ToUInt32(Module1.YeOneParaGetPrmID(axisIndex, A_1, A_2, buffer));

            for (int i = 0; i < A_3.Length; i++)
            {
                A_3[i] = buffer[i];
            }

            Module1.im((void*)buffer);
            return result;
        }

        //
        // 要約:
        //     YeOneParaNotchCancelの戻り値をそのまま返すだけ。
        //
        // パラメーター:
        //   A_0:
        //     [入力]コンポーネントID
        //
        // 戻り値型:
        //     [System.UInt32]
        public virtual uint YeOneParaNotchCancelIF(uint A_0)
        {
            NorroBex.Infrastructure.Interfaces.IComponent component = m_componentService.GetComponent(A_0);
            ushort axisIndex = (ushort)component.GetAxisIndex();
            return Convert.ToUInt32(Module1.YeOneParaNotchCancel(axisIndex));
        }

        //
        // 要約:
        //     YeOneParaNotchManualStartの戻り値をそのまま返すだけ。
        //
        // パラメーター:
        //   A_0:
        //     [入力]コンポーネントID
        //
        // 戻り値型:
        //     [System.UInt32]
        public virtual uint YeOneParaNotchManualStartIF(uint A_0)
        {
            NorroBex.Infrastructure.Interfaces.IComponent component = m_componentService.GetComponent(A_0);
            ushort axisIndex = (ushort)component.GetAxisIndex();
            return Convert.ToUInt32(Module1.YeOneParaNotchCancel(axisIndex));
        }

        //
        // 要約:
        //     YeOneParaSetFilterTypeの戻り値をそのまま返すだけ。
        //
        // パラメーター:
        //   A_0:
        //     [入力]コンポーネントID
        //
        //   A_1:
        //     [入力]設定しようとしているフィルタの種類
        //     （解釈：SIGMASEL_FILTER_TYPE）
        //
        // 戻り値型:
        //     [System.UInt32]
        public virtual uint YeOneParaSetFilterTypeIF(uint A_0, uint A_1)
        {
            NorroBex.Infrastructure.Interfaces.IComponent component = m_componentService.GetComponent(A_0);
            ushort axisIndex = (ushort)component.GetAxisIndex();
            return Convert.ToUInt32(Module1.YeOneParaSetFilterType(axisIndex, A_1));
        }

        //
        // 要約:
        //     YeOneParaSetLevelの戻り値をそのまま返すだけ。
        //
        // パラメーター:
        //   A_0:
        //     [入力]コンポーネントID
        //
        //   A_1:
        //     [入力]パラメータの値
        //
        //   A_2:
        //     [入力]設定しようとしているノッチ周波数を伝達する ルームが必要なのでない場合使用する。0を入れておけば大丈夫
        //
        // 戻り値型:
        //     [System.UInt32]
        public virtual uint YeOneParaSetLevelIF(uint A_0, uint A_1, ushort A_2)
        {
            NorroBex.Infrastructure.Interfaces.IComponent component = m_componentService.GetComponent(A_0);
            ushort axisIndex = (ushort)component.GetAxisIndex();
            return Convert.ToUInt32(Module1.YeOneParaSetLevel(axisIndex, A_1, A_2));
        }

        //
        // 要約:
        //     YeOneParaSetLevel2の戻り値をそのまま返すだけ。
        //
        // パラメーター:
        //   A_0:
        //     [入力]コンポーネントID
        //
        //   A_1:
        //     [入力]設定しようとしているフィルタの種類
        //     （解釈：YESIGMASEL_FILTER_TYPE どのパラメータに設定するか分類するために指定する。フィルタの種類を選択する部分で必要となる）
        //
        //   A_2:
        //     [入力]パラメータタイプ
        //     （解釈：uint 槽の情報）
        //
        //   A_3:
        //     [入力]パラメータの値
        //
        //   A_4:
        //     [入力]ノッチ周波数
        //
        // 戻り値型:
        //     [System.UInt32]
        public virtual uint YeOneParaSetLevel2IF(uint A_0, ushort A_1, uint A_2, uint A_3, ushort A_4)
        {
            NorroBex.Infrastructure.Interfaces.IComponent component = m_componentService.GetComponent(A_0);
            ushort axisIndex = (ushort)component.GetAxisIndex();
            return Convert.ToUInt32(Module1.YeOneParaSetLevel2(axisIndex, A_1, A_2, A_3, A_4));
        }

        //
        // 要約:
        //     YeOneParaSetLevelNctVの戻り値をそのまま返すだけ。
        //
        // パラメーター:
        //   A_0:
        //     [入力]コンポーネントID
        //
        //   A_1:
        //     [入力]設定しようとしているフィルタの種類
        //     （解釈：YESIGMASEL_FILTER_TYPE）
        //
        //   A_2:
        //     [入力]パラメータタイプ　
        //
        //   A_3:
        //     [入力]パラメータの値
        //
        //   A_4:
        //     [入力]
        //     （解釈：16bit ユニット番号&槽番号 ）
        //
        // 戻り値型:
        //     [System.UInt32]
        public virtual uint YeOneParaSetLevelNctVIF(uint A_0, ushort A_1, uint A_2, uint A_3, ushort A_4)
        {
            NorroBex.Infrastructure.Interfaces.IComponent component = m_componentService.GetComponent(A_0);
            ushort axisIndex = (ushort)component.GetAxisIndex();
            return Convert.ToUInt32(Module1.YeOneParaSetLevelNctV(axisIndex, A_1, A_2, A_3, A_4));
        }

        //
        // 要約:
        //     YeOneParaSetModeの戻り値をそのまま返すだけ。
        //
        // パラメーター:
        //   A_0:
        //     [入力]コンポーネントID
        //
        //   A_1:
        //     [入力]モード
        //     （解釈：YESIGMASEL_MODE）
        //
        // 戻り値型:
        //     [System.UInt32]
        public virtual uint YeOneParaSetModeIF(uint A_0, uint A_1)
        {
            NorroBex.Infrastructure.Interfaces.IComponent component = m_componentService.GetComponent(A_0);
            ushort axisIndex = (ushort)component.GetAxisIndex();
            return Convert.ToUInt32(Module1.YeOneParaSetMode(axisIndex, A_1));
        }

        //
        // 要約:
        //     YeOneParaSetNormalModeの戻り値をそのまま返すだけ。
        //
        // パラメーター:
        //   A_0:
        //     [入力]コンポーネントID
        //
        // 戻り値型:
        //     [System.UInt32]
        public virtual uint YeOneParaSetNormalModeIF(uint A_0)
        {
            NorroBex.Infrastructure.Interfaces.IComponent component = m_componentService.GetComponent(A_0);
            ushort axisIndex = (ushort)component.GetAxisIndex();
            return Convert.ToUInt32(Module1.YeOneParaSetNormalMode(axisIndex));
        }

        //
        // 要約:
        //     YeOneParaSetTuningFuncModeの戻り値をそのまま返すだけ。
        //
        // パラメーター:
        //   A_0:
        //     [入力]コンポーネントID
        //
        // 戻り値型:
        //     [System.UInt32]
        public virtual uint YeOneParaSetTuningFuncModeIF(uint A_0)
        {
            NorroBex.Infrastructure.Interfaces.IComponent component = m_componentService.GetComponent(A_0);
            ushort axisIndex = (ushort)component.GetAxisIndex();
            return Convert.ToUInt32(Module1.YeOneParaSetTuningFuncMode(axisIndex));
        }

        //
        // 要約:
        //     YeSResetBeginの戻り値をそのまま返すだけ。
        //
        // パラメーター:
        //   A_0:
        //     [入力]コンポーネントID
        //
        // 戻り値型:
        //     [System.UInt32]
        public virtual uint YeSResetBeginIF(uint A_0)
        {
            NorroBex.Infrastructure.Interfaces.IComponent component = m_componentService.GetComponent(A_0);
            ushort axisIndex = (ushort)component.GetAxisIndex();
            return Convert.ToUInt32(Module1.YeSResetBegin(axisIndex));
        }

        //
        // 要約:
        //     YeSResetEndの戻り値をそのまま返すだけ。
        //
        // パラメーター:
        //   A_0:
        //     [入力]コンポーネントID
        //
        // 戻り値型:
        //     [System.UInt32]
        public virtual uint YeSResetEndIF(uint A_0)
        {
            NorroBex.Infrastructure.Interfaces.IComponent component = m_componentService.GetComponent(A_0);
            ushort axisIndex = (ushort)component.GetAxisIndex();
            return Convert.ToUInt32(Module1.YeSResetEnd(axisIndex));
        }

        //
        // 要約:
        //     YeSResetExecuteの戻り値をそのまま返すだけ。
        //
        // パラメーター:
        //   A_0:
        //     [入力]コンポーネントID
        //
        // 戻り値型:
        //     [System.UInt32]
        public virtual uint YeSResetExecuteIF(uint A_0)
        {
            NorroBex.Infrastructure.Interfaces.IComponent component = m_componentService.GetComponent(A_0);
            ushort axisIndex = (ushort)component.GetAxisIndex();
            return Convert.ToUInt32(Module1.YeSResetExecute(axisIndex));
        }

        //
        // 要約:
        //     YeConnectMPWriteAutoParamの戻り値をそのまま返すだけ。
        //
        // パラメーター:
        //   A_0:
        //     [入力]コンポーネントID
        //
        // 戻り値型:
        //     [System.UInt32]
        public virtual uint YeConnectMPWriteAutoParamIF(uint A_0)
        {
            NorroBex.Infrastructure.Interfaces.IComponent component = m_componentService.GetComponent(A_0);
            ushort axisIndex = (ushort)component.GetAxisIndex();
            return Convert.ToUInt32(Module1.YeConnectMPWriteAutoParam(axisIndex));
        }

        //
        // 要約:
        //     YeConnectMPMechatroLinkResetの戻り値をそのまま返すだけ。
        //
        // パラメーター:
        //   A_0:
        //     [入力]コンポーネントID
        //
        // 戻り値型:
        //     [System.UInt32]
        public virtual uint YeConnectMPMechatroLinkResetIF(uint A_0)
        {
            NorroBex.Infrastructure.Interfaces.IComponent component = m_componentService.GetComponent(A_0);
            ushort axisIndex = (ushort)component.GetAxisIndex();
            return Convert.ToUInt32(Module1.YeConnectMPMechatroLinkReset(axisIndex));
        }

        //
        // 要約:
        //     YeAlarmResetAlarmの戻り値をそのまま返すだけ。
        //
        // パラメーター:
        //   A_0:
        //     [入力]アクシス番号
        //
        // 戻り値型:
        //     [System.UInt32]
        public virtual uint YeAlarmResetAlarmIF(ushort A_0)
        {
            return Convert.ToUInt32(Module1.YeAlarmResetAlarm(A_0));
        }

        //
        // 要約:
        //     YeIOChkSetForcedIOの戻り値をそのまま返すだけ。
        //
        // パラメーター:
        //   A_0:
        //     [入力]コンポーネントID
        //
        //   A_1:
        //     [入力]操作対象(bit)
        //
        //   A_2:
        //     [入力]I/Oの値指定(bitで指令)
        //
        // 戻り値型:
        //     [System.UInt32]
        public virtual uint YeIOChkSetForcedIOIF(uint A_0, ushort A_1, ushort A_2)
        {
            NorroBex.Infrastructure.Interfaces.IComponent component = m_componentService.GetComponent(A_0);
            ushort axisIndex = (ushort)component.GetAxisIndex();
            return Convert.ToUInt32(Module1.YeIOChkSetForcedIO(axisIndex, A_1, A_2));
        }

        //
        // 要約:
        //     YeIOChkStartForcedModeの戻り値をそのまま返すだけ。
        //
        // パラメーター:
        //   A_0:
        //     [入力]コンポーネントID
        //
        // 戻り値型:
        //     [System.UInt32]
        public virtual uint YeIOChkStartForcedModeIF(uint A_0)
        {
            NorroBex.Infrastructure.Interfaces.IComponent component = m_componentService.GetComponent(A_0);
            ushort axisIndex = (ushort)component.GetAxisIndex();
            return Convert.ToUInt32(Module1.YeIOChkStartForcedMode(axisIndex));
        }

        //
        // 要約:
        //     YeIOChkStopForcedModeの戻り値をそのまま返すだけ。
        //
        // パラメーター:
        //   A_0:
        //     [入力]コンポーネントID
        //
        // 戻り値型:
        //     [System.UInt32]
        public virtual uint YeIOChkStopForcedModeIF(uint A_0)
        {
            NorroBex.Infrastructure.Interfaces.IComponent component = m_componentService.GetComponent(A_0);
            ushort axisIndex = (ushort)component.GetAxisIndex();
            return Convert.ToUInt32(Module1.YeIOChkStopForcedMode(axisIndex));
        }

        //
        // 要約:
        //     YeSigmaLinkIIBeginの戻り値をそのまま返すだけ。
        //
        // パラメーター:
        //   A_0:
        //     [入力]コンポーネントID
        //
        // 戻り値型:
        //     [System.UInt32]
        public virtual uint YeSigmaLinkIIBeginIF(uint A_0)
        {
            NorroBex.Infrastructure.Interfaces.IComponent component = m_componentService.GetComponent(A_0);
            ushort axisIndex = (ushort)component.GetAxisIndex();
            return Convert.ToUInt32(Module1.YeSigmaLinkIIBegin(axisIndex));
        }

        //
        // 要約:
        //     YeSigmaLinkIIEndの戻り値をそのまま返すだけ。
        //
        // パラメーター:
        //   A_0:
        //     [入力]コンポーネントID
        //
        // 戻り値型:
        //     [System.UInt32]
        public virtual uint YeSigmaLinkIIEndIF(uint A_0)
        {
            NorroBex.Infrastructure.Interfaces.IComponent component = m_componentService.GetComponent(A_0);
            ushort axisIndex = (ushort)component.GetAxisIndex();
            return Convert.ToUInt32(Module1.YeSigmaLinkIIEnd(axisIndex));
        }

        //
        // 要約:
        //     YeDaoInitialize
        public virtual void YeDaoInitializeIF()
        {
            Module1.YeDaoInitialize();
        }

        //
        // 要約:
        //     YeDaoTerminate
        public virtual void YeDaoTerminateIF()
        {
            Module1.YeDaoTerminate();
        }

        //
        // 要約:
        //     YeSetTlsSlotIF(A_0)
        //
        // パラメーター:
        //   A_0:
        //     [入力]スロットインデックス
        public void YeSetTlsSlotIF(int A_0)
        {
            Module1.YeSetTlsSlot((uint)A_0);
        }

        //
        // 要約:
        //     YeGetTlsSlotIF()
        public void YeGetTlsSlotIF()
        {
            Module1.YeGetTlsSlot();
        }

        //
        // 要約:
        //     YeIOChkBeginの戻り値をそのまま返すだけ。
        //
        // パラメーター:
        //   A_0:
        //     [入力]コンポーネントID
        //
        // 戻り値型:
        //     [System.UInt32]
        public virtual uint YeIOChkBeginIF(uint A_0)
        {
            return Convert.ToUInt32(Module1.YeIOChkBegin((ushort)m_componentService.GetComponent(A_0).GetAxisIndex()));
        }

        //
        // 要約:
        //     YeIOChkEndの戻り値をそのまま返すだけ。
        //
        // パラメーター:
        //   A_0:
        //     [入力]コンポーネントID
        //
        // 戻り値型:
        //     [System.UInt32]
        public virtual uint YeIOChkEndIF(uint A_0)
        {
            return Convert.ToUInt32(Module1.YeIOChkEnd((ushort)m_componentService.GetComponent(A_0).GetAxisIndex()));
        }

        //
        // 要約:
        //     YeAnomalyDetectionBeginの戻り値をそのまま返すだけ。
        //
        // パラメーター:
        //   A_0:
        //     [入力]コンポーネントID
        //
        // 戻り値型:
        //     [System.UInt32]
        public virtual uint YeAnomalyDetectionBeginIF(uint A_0)
        {
            return Convert.ToUInt32(Module1.YeAnomalyDetectionBegin((ushort)m_componentService.GetComponent(A_0).GetAxisIndex()));
        }

        //
        // 要約:
        //     YeAnomalyDetectionEndの戻り値をそのまま返すだけ。
        //
        // パラメーター:
        //   A_0:
        //     [入力]コンポーネントID
        //
        // 戻り値型:
        //     [System.UInt32]
        public virtual uint YeAnomalyDetectionEndIF(uint A_0)
        {
            return Convert.ToUInt32(Module1.YeAnomalyDetectionEnd((ushort)m_componentService.GetComponent(A_0).GetAxisIndex()));
        }

        //
        // 要約:
        //     YeAnomalyDetectionStartTraceの戻り値をそのまま返すだけ。
        //
        // パラメーター:
        //   A_0:
        //     [入力]コンポーネントID
        //
        //   A_1:
        //     [入力]起動指定
        //     （解釈：uint モード指定フラグ）
        //
        // 戻り値型:
        //     [System.UInt32]
        public virtual uint YeAnomalyDetectionStartTraceIF(uint A_0, ushort A_1)
        {
            return Convert.ToUInt32(Module1.YeAnomalyDetectionStartTrace((ushort)m_componentService.GetComponent(A_0).GetAxisIndex(), A_1));
        }

        //
        // 要約:
        //     YeAnomalyDetectionAbortTraceの戻り値をそのまま返すだけ。
        //
        // パラメーター:
        //   A_0:
        //     [入力]コンポーネントID
        //
        // 戻り値型:
        //     [System.UInt32]
        public virtual uint YeAnomalyDetectionAbortTraceIF(uint A_0)
        {
            return Convert.ToUInt32(Module1.YeAnomalyDetectionAbortTrace((ushort)m_componentService.GetComponent(A_0).GetAxisIndex()));
        }

        //
        // 要約:
        //     YeAnomalyDetectionTransferTraceDataの戻り値をそのまま返すだけ。
        //
        // パラメーター:
        //   A_0:
        //     [入力]コンポーネントID
        //
        //   A_1:
        //     [入力]起動指定
        //     （解釈：ushort モード指定フラグ）
        //
        // 戻り値型:
        //     [System.UInt32]
        public virtual uint YeAnomalyDetectionTransferTraceDataIF(uint A_0, ushort A_1)
        {
            return Convert.ToUInt32(Module1.YeAnomalyDetectionTransferTraceData((ushort)m_componentService.GetComponent(A_0).GetAxisIndex(), A_1));
        }

        //
        // 要約:
        //     YeAnomalyDetectionTransferSpecimenDataの戻り値をそのまま返すだけ。
        //
        // パラメーター:
        //   A_0:
        //     [入力]コンポーネントID
        //
        //   A_1:
        //     [入力]転送指定
        //     （解釈：ushort 開始指定フラグを指定するフラグ）
        //
        // 戻り値型:
        //     [System.UInt32]
        public virtual uint YeAnomalyDetectionTransferSpecimenDataIF(uint A_0, ushort A_1)
        {
            return Convert.ToUInt32(Module1.YeAnomalyDetectionTransferSpecimenData((ushort)m_componentService.GetComponent(A_0).GetAxisIndex(), A_1));
        }

        //
        // 要約:
        //     YeAnomalyDetectionRequestTraceStartの戻り値をそのまま返すだけ。
        //
        // パラメーター:
        //   A_0:
        //     [入力]コンポーネントID
        //
        // 戻り値型:
        //     [System.UInt32]
        public virtual uint YeAnomalyDetectionRequestTraceStartIF(uint A_0)
        {
            return Convert.ToUInt32(Module1.YeAnomalyDetectionRequestTraceStart((ushort)m_componentService.GetComponent(A_0).GetAxisIndex()));
        }

        //
        // 要約:
        //     YeAnomalyDetectionRequestTraceStopの戻り値をそのまま返すだけ。
        //
        // パラメーター:
        //   A_0:
        //     [入力]コンポーネントID
        //
        // 戻り値型:
        //     [System.UInt32]
        public virtual uint YeAnomalyDetectionRequestTraceStopIF(uint A_0)
        {
            return Convert.ToUInt32(Module1.YeAnomalyDetectionRequestTraceStop((ushort)m_componentService.GetComponent(A_0).GetAxisIndex()));
        }

        //
        // 要約:
        //     YeAnomalyDetectionReadFlashの戻り値をそのまま返すだけ。
        //
        // パラメーター:
        //   A_0:
        //     [入力]コンポーネントID
        //
        // 戻り値型:
        //     [System.UInt32]
        public virtual uint YeAnomalyDetectionReadFlashIF(uint A_0)
        {
            return Convert.ToUInt32(Module1.YeAnomalyDetectionReadFlash((ushort)m_componentService.GetComponent(A_0).GetAxisIndex()));
        }

        //
        // 要約:
        //     YeAnomalyDetectionSetSelectSpecimenNoの戻り値をそのまま返すだけ。
        //
        // パラメーター:
        //   A_0:
        //     [入力]コンポーネントID
        //
        //   A_1:
        //     [入力]検体No
        //
        // 戻り値型:
        //     [System.UInt32]
        public virtual uint YeAnomalyDetectionSetSelectSpecimenNoIF(uint A_0, ushort A_1)
        {
            return Convert.ToUInt32(Module1.YeAnomalyDetectionSetSelectSpecimenNo((ushort)m_componentService.GetComponent(A_0).GetAxisIndex(), A_1));
        }

        //
        // 要約:
        //     YeAnomalyDetectionGetMaharaDataの戻り値をそのまま返すだけ。
        //
        // パラメーター:
        //   A_0:
        //     [入力]コンポーネントID
        //
        //   A_1:
        //     [入力]データ要求指定フラグ
        //     （解釈：ushort 要求データ指定)
        //
        //   data:
        //     [出力]
        //     （解釈：ushort 取得データバッファ）
        //
        // 戻り値型:
        //     [System.UInt32]
        public virtual unsafe uint YeAnomalyDetectionGetMaharaDataIF(uint A_0, ushort A_1, ref ushort[] data)
        {
            // The buffer is not seeded, so the native call fills it. Only data.Length values are
            // copied back.
            uint count = (uint)data.Length;
            uint size = count <= 2147483647u ? count << 1 : uint.MaxValue;
            ushort* buffer = (ushort*)Module1.il(size);
            ushort axisIndex = (ushort)m_componentService.GetComponent(A_0).GetAxisIndex();

            uint result = Module1.YeAnomalyDetectionGetMaharaData(axisIndex, A_1, buffer);

            for (int i = 0; i < data.Length; i++)
            {
                data[i] = buffer[i];
            }
            return result;
        }

        //
        // 要約:
        //     YeAnomalyDetectSetConrolModeNormalの戻り値をそのまま返すだけ。
        //
        // パラメーター:
        //   A_0:
        //     [入力]コンポーネントID
        //
        // 戻り値型:
        //     [System.UInt32]
        public virtual uint YeAnomalyDetectSetConrolModeNormalIF(uint A_0)
        {
            return Convert.ToUInt32(Module1.YeAnomalyDetectSetConrolModeNormal((ushort)m_componentService.GetComponent(A_0).GetAxisIndex()));
        }

        //
        // 要約:
        //     YeInertiaBeginの戻り値をそのまま返すだけ。
        //
        // パラメーター:
        //   A_0:
        //     [入力]コンポーネントID
        //
        // 戻り値型:
        //     [System.UInt32]
        public virtual uint YeInertiaBeginIF(uint A_0)
        {
            NorroBex.Infrastructure.Interfaces.IComponent component = m_componentService.GetComponent(A_0);
            ushort axisIndex = (ushort)component.GetAxisIndex();
            return Convert.ToUInt32(Module1.YeInertiaBegin(axisIndex));
        }

        //
        // 要約:
        //     YeInertiaEndの戻り値をそのまま返すだけ。
        //
        // パラメーター:
        //   A_0:
        //     [入力]コンポーネントID
        //
        // 戻り値型:
        //     [System.UInt32]
        public virtual uint YeInertiaEndIF(uint A_0)
        {
            NorroBex.Infrastructure.Interfaces.IComponent component = m_componentService.GetComponent(A_0);
            ushort axisIndex = (ushort)component.GetAxisIndex();
            return Convert.ToUInt32(Module1.YeInertiaEnd(axisIndex));
        }

        //
        // 要約:
        //     YeAATExAbortの戻り値をそのまま返すだけ。
        //
        // パラメーター:
        //   A_0:
        //     [入力]コンポーネントID
        //
        // 戻り値型:
        //     [System.UInt32]
        public virtual uint YeAATExAbortIF(uint A_0)
        {
            NorroBex.Infrastructure.Interfaces.IComponent component = m_componentService.GetComponent(A_0);
            ushort axisIndex = (ushort)component.GetAxisIndex();
            return Convert.ToUInt32(Module1.YeAATExAbort(axisIndex));
        }

        //
        // 要約:
        //     YeAATExBeginの戻り値をそのまま返すだけ。
        //
        // パラメーター:
        //   A_0:
        //     [入力]コンポーネントID
        //
        // 戻り値型:
        //     [System.UInt32]
        public virtual uint YeAATExBeginIF(uint A_0)
        {
            NorroBex.Infrastructure.Interfaces.IComponent component = m_componentService.GetComponent(A_0);
            ushort axisIndex = (ushort)component.GetAxisIndex();
            return Convert.ToUInt32(Module1.YeAATExBegin(axisIndex));
        }

        //
        // 要約:
        //     YeAATExEndの戻り値をそのまま返すだけ。
        //
        // パラメーター:
        //   A_0:
        //     [入力]コンポーネントID
        //
        // 戻り値型:
        //     [System.UInt32]
        public virtual uint YeAATExEndIF(uint A_0)
        {
            NorroBex.Infrastructure.Interfaces.IComponent component = m_componentService.GetComponent(A_0);
            ushort axisIndex = (ushort)component.GetAxisIndex();
            return Convert.ToUInt32(Module1.YeAATExEnd(axisIndex));
        }

        //
        // 要約:
        //     YeAATExGetFilterTypeListの戻り値をそのまま返すだけ。
        //
        // パラメーター:
        //   A_0:
        //     [入力]コンポーネントID
        //
        //   A_1:
        //     [出力]ゲインレベル系を設定した場合のリスト
        //
        // 戻り値型:
        //     [System.UInt32]
        public virtual unsafe uint YeAATExGetFilterTypeListIF(uint A_0, ref EvlavanServoAATEX_GAINLEVELLIST[] A_1)
        {
            AATEX_GAINLEVELLIST* buffer = null;
            ushort axisIndex = (ushort)m_componentService.GetComponent(A_0).GetAxisIndex();
            if (A_1 != null)
            {
                uint count = (uint)A_1.Length;
                // A gain-level entry is 387 bytes: a 4-byte value, a 128-byte name and a 255-byte
                // comment (4 + 128 + 255). The limit 11098106 keeps count*387 inside uint at
                // 4294967022.
                uint size = count <= 11098106u ? count * 387u : uint.MaxValue;
                buffer = (AATEX_GAINLEVELLIST*)Module1.il(size);
                for (int i = 0; i < A_1.Length; i++)
                {
                    // The value is at offset 0, the name at offset 4 and the comment at offset
                    // 132.
                    byte* entry = (byte*)buffer + i * 387;
                    *(int*)entry = (int)A_1[i].value;
                    CopyString((sbyte*)(entry + 4), A_1[i].name, 128);
                    CopyString((sbyte*)(entry + 132), A_1[i].comment, 255);
                }
            }

            uint result = Module1.YeAATExGetFilterTypeList(axisIndex, buffer);

            // A null buffer means the caller passed no array, so there is nothing to copy back.
            if (buffer != null)
            {
                for (int i = 0; i < A_1.Length; i++)
                {
                    byte* entry = (byte*)buffer + i * 387;
                    A_1[i].value = (uint)*(int*)entry;
                    A_1[i].name = ConvString((sbyte*)(entry + 4), 128);
                    A_1[i].comment = ConvString((sbyte*)(entry + 132), 255);
                }
            }

            Module1.im((void*)buffer);
            return result;
        }

        //
        // 要約:
        //     YeAATExGetGainLevelListの戻り値をそのまま返すだけ。
        //
        // パラメーター:
        //   A_0:
        //     [入力]コンポーネントID
        //
        //   A_1:
        //     [出力]ゲインレベル系を設定した場合のリスト
        //
        // 戻り値型:
        //     [System.UInt32]
        public virtual unsafe uint YeAATExGetGainLevelListIF(uint A_0, ref EvlavanServoAATEX_GAINLEVELLIST[] A_1)
        {
            AATEX_GAINLEVELLIST* buffer = null;
            ushort axisIndex = (ushort)m_componentService.GetComponent(A_0).GetAxisIndex();
            if (A_1 != null)
            {
                uint count = (uint)A_1.Length;
                // This uses the same 387-byte layout: value at 0, name at 4 (128 bytes) and
                // comment at 132 (255 bytes).
                uint size = count <= 11098106u ? count * 387u : uint.MaxValue;
                buffer = (AATEX_GAINLEVELLIST*)Module1.il(size);
                for (int i = 0; i < A_1.Length; i++)
                {
                    byte* entry = (byte*)buffer + i * 387;
                    *(int*)entry = (int)A_1[i].value;
                    CopyString((sbyte*)(entry + 4), A_1[i].name, 128);
                    CopyString((sbyte*)(entry + 132), A_1[i].comment, 255);
                }
            }

            uint result = Module1.YeAATExGetGainLevelList(axisIndex, buffer);

            if (buffer != null)
            {
                for (int i = 0; i < A_1.Length; i++)
                {
                    byte* entry = (byte*)buffer + i * 387;
                    A_1[i].value = (uint)*(int*)entry;
                    A_1[i].name = ConvString((sbyte*)(entry + 4), 128);
                    A_1[i].comment = ConvString((sbyte*)(entry + 132), 255);
                }
            }

            Module1.im((void*)buffer);
            return result;
        }

        //
        // 要約:
        //     YeAATExGetGainLevelListNctVの戻り値をそのまま返すだけ。
        //
        // パラメーター:
        //   A_0:
        //     [入力]コンポーネントID
        //
        //   A_1:
        //     [出力]ゲインレベル系を設定した場合のリスト
        //
        // 戻り値型:
        //     [System.UInt32]
        public virtual unsafe uint YeAATExGetGainLevelListNctVIF(uint A_0, ref EvlavanServoAATEX_GAINLEVELLIST[] A_1)
        {
            AATEX_GAINLEVELLIST* buffer = null;
            ushort axisIndex = (ushort)m_componentService.GetComponent(A_0).GetAxisIndex();
            if (A_1 != null)
            {
                uint count = (uint)A_1.Length;
                // This uses the same 387-byte layout and the same limit of 11098106 entries.
                uint size = count <= 11098106u ? count * 387u : uint.MaxValue;
                buffer = (AATEX_GAINLEVELLIST*)Module1.il(size);
                for (int i = 0; i < A_1.Length; i++)
                {
                    byte* entry = (byte*)buffer + i * 387;
                    *(int*)entry = (int)A_1[i].value;
                    CopyString((sbyte*)(entry + 4), A_1[i].name, 128);
                    CopyString((sbyte*)(entry + 132), A_1[i].comment, 255);
                }
            }

            uint result = Module1.YeAATExGetGainLevelListNctV(axisIndex, buffer);

            if (buffer != null)
            {
                for (int i = 0; i < A_1.Length; i++)
                {
                    byte* entry = (byte*)buffer + i * 387;
                    A_1[i].value = (uint)*(int*)entry;
                    A_1[i].name = ConvString((sbyte*)(entry + 4), 128);
                    A_1[i].comment = ConvString((sbyte*)(entry + 132), 255);
                }
            }

            Module1.im((void*)buffer);
            return result;
        }

        //
        // 要約:
        //     YeAATExGetPrmIDListの戻り値をそのまま返すだけ。
        //
        // パラメーター:
        //   A_0:
        //     [入力]コンポーネントID
        //
        //   A_1:
        //     [入力]ゲインレベル系設定値
        //
        //   A_2:
        //     [出力]IDの配列。配列サイズが足りない場合は、足りるようにサイズを拡張して返します。
        //
        // 戻り値型:
        //     [System.UInt32]
        public virtual unsafe uint YeAATExGetPrmIDListIF(uint A_0, uint A_1, ref uint[] A_2)
        {
            uint count = (uint)A_2.Length;
            uint size = count <= 1073741823u ? count << 2 : uint.MaxValue;
            uint* buffer = (uint*)Module1.il(size);
            ushort axisIndex = (ushort)m_componentService.GetComponent(A_0).GetAxisIndex();

            for (int i = 0; i < A_2.Length; i++)
            {
                buffer[i] = A_2[i];
            }

            uint result = Module1.YeAATExGetPrmIDList(axisIndex, A_1, buffer);

            for (int i = 0; i < A_2.Length; i++)
            {
                A_2[i] = buffer[i];
            }

            Module1.im((void*)buffer);
            return result;
        }

        //
        // 要約:
        //     YeAATExSaveAndCompleteの戻り値をそのまま返すだけ。
        //
        // パラメーター:
        //   A_0:
        //     [入力]コンポーネントID
        //
        //   A_1:
        //     [入力]是認フラグ
        //     （解釈：SIGMASEL_KIND 確認フラグ）
        //
        // 戻り値型:
        //     [System.UInt32]
        public virtual uint YeAATExSaveAndCompleteIF(uint A_0, ushort A_1)
        {
            NorroBex.Infrastructure.Interfaces.IComponent component = m_componentService.GetComponent(A_0);
            ushort axisIndex = (ushort)component.GetAxisIndex();
            return Convert.ToUInt32(Module1.YeAATExSaveAndComplete(axisIndex, A_1));
        }

        //
        // 要約:
        //     YeAdvTune2Beginの戻り値をそのまま返すだけ。
        //
        // パラメーター:
        //   A_0:
        //     [入力]コンポーネントID
        //
        // 戻り値型:
        //     [System.UInt32]
        public virtual uint YeAdvTune2BeginIF(uint A_0)
        {
            NorroBex.Infrastructure.Interfaces.IComponent component = m_componentService.GetComponent(A_0);
            ushort axisIndex = (ushort)component.GetAxisIndex();
            return Convert.ToUInt32(Module1.YeAdvTune2Begin(axisIndex));
        }

        //
        // 要約:
        //     YeAdvTune2Endの戻り値をそのまま返すだけ。
        //
        // パラメーター:
        //   A_0:
        //     [入力]コンポーネントID
        //
        // 戻り値型:
        //     [System.UInt32]
        public virtual uint YeAdvTune2EndIF(uint A_0)
        {
            NorroBex.Infrastructure.Interfaces.IComponent component = m_componentService.GetComponent(A_0);
            ushort axisIndex = (ushort)component.GetAxisIndex();
            return Convert.ToUInt32(Module1.YeAdvTune2End(axisIndex));
        }

        //
        // 要約:
        //     YeAdvTune2Executeの戻り値をそのまま返すだけ。
        //
        // パラメーター:
        //   A_0:
        //     [入力]コンポーネントID
        //
        //   A_1:
        //     [入力]リストの値
        //
        // 戻り値型:
        //     [System.UInt32]
        public virtual uint YeAdvTune2ExecuteIF(uint A_0, uint A_1)
        {
            NorroBex.Infrastructure.Interfaces.IComponent component = m_componentService.GetComponent(A_0);
            ushort axisIndex = (ushort)component.GetAxisIndex();
            // The list value is passed as a signed int.
            return Convert.ToUInt32(Module1.YeAdvTune2Execute(axisIndex, (int)A_1));
        }

        //
        // 要約:
        //     YeAdvTune2Abortの戻り値をそのまま返すだけ。
        //
        // パラメーター:
        //   A_0:
        //     [入力]コンポーネントID
        //
        // 戻り値型:
        //     [System.UInt32]
        public virtual uint YeAdvTune2AbortIF(uint A_0)
        {
            NorroBex.Infrastructure.Interfaces.IComponent component = m_componentService.GetComponent(A_0);
            ushort axisIndex = (ushort)component.GetAxisIndex();
            return Convert.ToUInt32(Module1.YeAdvTune2Abort(axisIndex));
        }

        //
        // 要約:
        //     YeAdvTune2GetModeListの戻り値をそのまま返すだけ。
        //
        // パラメーター:
        //   A_0:
        //     [入力]コンポーネントID
        //
        //   A_1:
        //     [出力]モード設定系を設定した場合のリスト
        //
        // 戻り値型:
        //     [System.UInt32]
        public virtual unsafe uint YeAdvTune2GetModeListIF(uint A_0, ref EvlavanServoADVTUNE2_MODELIST[] A_1)
        {
            ADVTUNE2_MODELIST* buffer = null;
            ushort axisIndex = (ushort)m_componentService.GetComponent(A_0).GetAxisIndex();
            if (A_1 != null)
            {
                uint count = (uint)A_1.Length;
                // A mode-list entry is 132 bytes: a 4-byte value and a 128-byte name. The limit
                // 32537631 gives 32537631*132 = 4294967292.
                uint size = count <= 32537631u ? count * 132u : uint.MaxValue;
                buffer = (ADVTUNE2_MODELIST*)Module1.il(size);
                for (int i = 0; i < A_1.Length; i++)
                {
                    byte* entry = (byte*)buffer + i * 132;
                    *(int*)entry = (int)A_1[i].value;
                    CopyString((sbyte*)(entry + 4), A_1[i].name, 128);
                }
            }

            uint result = Module1.YeAdvTune2GetModeList(axisIndex, buffer);

            if (buffer != null)
            {
                for (int i = 0; i < A_1.Length; i++)
                {
                    byte* entry = (byte*)buffer + i * 132;
                    A_1[i].value = (uint)*(int*)entry;
                    A_1[i].name = ConvString((sbyte*)(entry + 4), 128);
                }
            }

            Module1.im((void*)buffer);
            return result;
        }

        //
        // 要約:
        //     YeAdvTune2GetGainLevelListの戻り値をそのまま返すだけ。
        //
        // パラメーター:
        //   A_0:
        //     [入力]コンポーネントID
        //
        //   A_1:
        //     [出力]ゲインレベル系を設定した場合のリスト
        //
        // 戻り値型:
        //     [System.UInt32]
        public virtual unsafe uint YeAdvTune2GetGainLevelListIF(uint A_0, ref EvlavanServoADVTUNE2_GAINLEVELLIST[] A_1)
        {
            ADVTUNE2_GAINLEVELLIST* buffer = null;
            ushort axisIndex = (ushort)m_componentService.GetComponent(A_0).GetAxisIndex();
            if (A_1 != null)
            {
                uint count = (uint)A_1.Length;
                // This uses the same 387-byte gain-level layout as the AATEx lists.
                uint size = count <= 11098106u ? count * 387u : uint.MaxValue;
                buffer = (ADVTUNE2_GAINLEVELLIST*)Module1.il(size);
                for (int i = 0; i < A_1.Length; i++)
                {
                    byte* entry = (byte*)buffer + i * 387;
                    *(int*)entry = (int)A_1[i].value;
                    CopyString((sbyte*)(entry + 4), A_1[i].name, 128);
                    CopyString((sbyte*)(entry + 132), A_1[i].name, 255);
                }
            }

            uint result = Module1.YeAdvTune2GetGainLevelList(axisIndex, buffer);

            if (buffer != null)
            {
                for (int i = 0; i < A_1.Length; i++)
                {
                    byte* entry = (byte*)buffer + i * 387;
                    A_1[i].value = (uint)*(int*)entry;
                    A_1[i].name = ConvString((sbyte*)(entry + 4), 128);
                    A_1[i].comment = ConvString((sbyte*)(entry + 132), 255);
                }
            }

            Module1.im((void*)buffer);
            return result;
        }

        //
        // 要約:
        //     YeAdvTune2GetPrmIDListの戻り値をそのまま返すだけ。
        //
        // パラメーター:
        //   A_0:
        //     [入力]コンポーネントID
        //
        //   A_1:
        //     [入力]ゲインレベル系設定値
        //
        //   A_2:
        //     [出力]IDの配列。配列サイズが足りない場合は、足りるようにサイズを拡張して返します。
        //
        // 戻り値型:
        //     [System.UInt32]
        public virtual unsafe uint YeAdvTune2GetPrmIDListIF(uint A_0, uint A_1, ref uint[] A_2)
        {
            uint count = (uint)A_2.Length;
            uint size = count <= 1073741823u ? count << 2 : uint.MaxValue;
            uint* buffer = (uint*)Module1.il(size);
            ushort axisIndex = (ushort)m_componentService.GetComponent(A_0).GetAxisIndex();

            for (int i = 0; i < A_2.Length; i++)
            {
                buffer[i] = A_2[i];
            }

            uint result = Module1.YeAdvTune2GetPrmIDList(axisIndex, A_1, buffer);

            for (int i = 0; i < A_2.Length; i++)
            {
                A_2[i] = buffer[i];
            }

            Module1.im((void*)buffer);
            return result;
        }

        //
        // 要約:
        //     YeAdvTune2SaveAndCompleteの戻り値をそのまま返すだけ。
        //
        // パラメーター:
        //   A_0:
        //     [入力]コンポーネントID
        //
        //   A_1:
        //     [入力]是認フラグ
        //     （解釈：SIGMASEL_KIND 確認フラグ）
        //
        // 戻り値型:
        //     [System.UInt32]
        public virtual uint YeAdvTune2SaveAndCompleteIF(uint A_0, ushort A_1)
        {
            NorroBex.Infrastructure.Interfaces.IComponent component = m_componentService.GetComponent(A_0);
            ushort axisIndex = (ushort)component.GetAxisIndex();
            return Convert.ToUInt32(Module1.YeAdvTune2SaveAndComplete(axisIndex, A_1));
        }

        //
        // 要約:
        //     YeAdvTune2GetFilterTypeListの戻り値をそのまま返すだけ。
        //
        // パラメーター:
        //   A_0:
        //     [入力]コンポーネントID
        //
        //   A_1:
        //     [出力]ゲインレベル系を設定した場合のリスト
        //
        // 戻り値型:
        //     [System.UInt32]
        public virtual unsafe uint YeAdvTune2GetFilterTypeListIF(uint A_0, ref EvlavanServoADVTUNE2_GAINLEVELLIST[] A_1)
        {
            ADVTUNE2_GAINLEVELLIST* buffer = null;
            ushort axisIndex = (ushort)m_componentService.GetComponent(A_0).GetAxisIndex();
            if (A_1 != null)
            {
                uint count = (uint)A_1.Length;
                // This uses the same 387-byte layout: value, 128-byte name and 255-byte comment.
                uint size = count <= 11098106u ? count * 387u : uint.MaxValue;
                buffer = (ADVTUNE2_GAINLEVELLIST*)Module1.il(size);
                for (int i = 0; i < A_1.Length; i++)
                {
                    byte* entry = (byte*)buffer + i * 387;
                    *(int*)entry = (int)A_1[i].value;
                    CopyString((sbyte*)(entry + 4), A_1[i].name, 128);
                    CopyString((sbyte*)(entry + 132), A_1[i].comment, 255);
                }
            }

            uint result = Module1.YeAdvTune2GetFilterTypeList(axisIndex, buffer);

            if (buffer != null)
            {
                for (int i = 0; i < A_1.Length; i++)
                {
                    byte* entry = (byte*)buffer + i * 387;
                    A_1[i].value = (uint)*(int*)entry;
                    A_1[i].name = ConvString((sbyte*)(entry + 4), 128);
                    A_1[i].comment = ConvString((sbyte*)(entry + 132), 255);
                }
            }

            Module1.im((void*)buffer);
            return result;
        }

        //
        // 要約:
        //     YeAdvTune2GetGainLevelListNctVの戻り値をそのまま返すだけ。
        //
        // パラメーター:
        //   A_0:
        //     [入力]コンポーネントID
        //
        //   A_1:
        //     [出力]ゲインレベル系を設定した場合のリスト
        //
        // 戻り値型:
        //     [System.UInt32]
        public virtual unsafe uint YeAdvTune2GetGainLevelListNctVIF(uint A_0, ref EvlavanServoADVTUNE2_GAINLEVELLIST[] A_1)
        {
            ADVTUNE2_GAINLEVELLIST* buffer = null;
            ushort axisIndex = (ushort)m_componentService.GetComponent(A_0).GetAxisIndex();
            if (A_1 != null)
            {
                uint count = (uint)A_1.Length;
                // This uses the same 387-byte layout and limit.
                uint size = count <= 11098106u ? count * 387u : uint.MaxValue;
                buffer = (ADVTUNE2_GAINLEVELLIST*)Module1.il(size);
                for (int i = 0; i < A_1.Length; i++)
                {
                    byte* entry = (byte*)buffer + i * 387;
                    *(int*)entry = (int)A_1[i].value;
                    CopyString((sbyte*)(entry + 4), A_1[i].name, 128);
                    CopyString((sbyte*)(entry + 132), A_1[i].comment, 255);
                }
            }

            uint result = Module1.YeAdvTune2GetGainLevelListNctV(axisIndex, buffer);

            if (buffer != null)
            {
                for (int i = 0; i < A_1.Length; i++)
                {
                    byte* entry = (byte*)buffer + i * 387;
                    A_1[i].value = (uint)*(int*)entry;
                    A_1[i].name = ConvString((sbyte*)(entry + 4), 128);
                    A_1[i].comment = ConvString((sbyte*)(entry + 132), 255);
                }
            }

            Module1.im((void*)buffer);
            return result;
        }

        //
        // 要約:
        //     YePrgJogBeginの戻り値をそのまま返すだけ。
        //
        // パラメーター:
        //   A_0:
        //     [入力]コンポーネントID
        //
        // 戻り値型:
        //     [System.UInt32]
        public virtual uint YePrgJogBeginIF(uint A_0)
        {
            return Convert.ToUInt32(Module1.YePrgJogBegin((ushort)m_componentService.GetComponent(A_0).GetAxisIndex()));
        }

        //
        // 要約:
        //     YePrgJogEndの戻り値をそのまま返すだけ。
        //
        // パラメーター:
        //   A_0:
        //     [入力]コンポーネントID
        //
        // 戻り値型:
        //     [System.UInt32]
        public virtual uint YePrgJogEndIF(uint A_0)
        {
            return Convert.ToUInt32(Module1.YePrgJogEnd((ushort)m_componentService.GetComponent(A_0).GetAxisIndex()));
        }

        //
        // 要約:
        //     YePrgJogStartDriveの戻り値をそのまま返すだけ。
        //
        // パラメーター:
        //   A_0:
        //     [入力]コンポーネントID
        //
        //   A_1:
        //     [入力]動作モード
        //
        // 戻り値型:
        //     [System.UInt32]
        public virtual uint YePrgJogStartDriveIF(uint A_0, uint A_1)
        {
            return Convert.ToUInt32(Module1.YePrgJogStartDrive((ushort)m_componentService.GetComponent(A_0).GetAxisIndex(), A_1));
        }

        //
        // 要約:
        //     YePrgJogHaltDriveの戻り値をそのまま返すだけ。
        //
        // パラメーター:
        //   A_0:
        //     [入力]コンポーネントID
        //
        // 戻り値型:
        //     [System.UInt32]
        public virtual uint YePrgJogHaltDriveIF(uint A_0)
        {
            return Convert.ToUInt32(Module1.YePrgJogHaltDrive((ushort)m_componentService.GetComponent(A_0).GetAxisIndex()));
        }

        //
        // 要約:
        //     YePrgJogGetPrmListの戻り値をそのまま返すだけ。
        //
        // パラメーター:
        //   A_0:
        //     [入力]コンポーネントID
        //
        //   A_1:
        //     [入力]動作モード
        //
        //   A_2:
        //     [出力]PJOGPARAM構造体の配列。配列サイズが足りない場合は、足りるようにサイズを拡張して返します。
        //
        // 戻り値型:
        //     [System.UInt32]
        public virtual unsafe uint YePrgJogGetPrmListIF(uint A_0, ushort A_1, ref EvlavanServoPJOGPARAM[] A_2)
        {
            tagPJOGPARAM* buffer = null;
            ushort axisIndex = (ushort)m_componentService.GetComponent(A_0).GetAxisIndex();
            if (A_2 != null)
            {
                uint count = (uint)A_2.Length;
                // A PJOG entry is 14 bytes: funcID at 0, paramID at 4, then the shorts nibblePos
                // at 8, type at 10 and write at 12. The limit 306783378 keeps count*14 at
                // 4294967292.
                uint size = count <= 306783378u ? count * 14u : uint.MaxValue;
                buffer = (tagPJOGPARAM*)Module1.il(size);
                for (int i = 0; i < A_2.Length; i++)
                {
                    byte* entry = (byte*)buffer + i * 14;
                    *(int*)entry = (int)A_2[i].funcID;
                    *(int*)(entry + 4) = (int)A_2[i].paramID;
                    *(short*)(entry + 8) = A_2[i].nibblePos;
                    *(short*)(entry + 10) = A_2[i].type;
                    *(short*)(entry + 12) = A_2[i].write;
                }
            }

            uint result = Module1.YePrgJogGetPrmList(axisIndex, A_1, buffer);

            // A null buffer means the caller passed no array, so there is nothing to copy back.
            if (buffer != null)
            {
                for (int i = 0; i < A_2.Length; i++)
                {
                    byte* entry = (byte*)buffer + i * 14;
                    A_2[i].funcID = (uint)*(int*)entry;
                    A_2[i].paramID = (uint)*(int*)(entry + 4);
                    A_2[i].nibblePos = *(short*)(entry + 8);
                    A_2[i].type = *(short*)(entry + 10);
                    A_2[i].write = *(short*)(entry + 12);
                }
            }

            Module1.im((void*)buffer);
            return result;
        }

        //
        // 要約:
        //     YeJogBeginの戻り値をそのまま返すだけ。
        //
        // パラメーター:
        //   A_0:
        //     [入力]コンポーネントID
        //
        // 戻り値型:
        //     [System.UInt32]
        public virtual uint YeJogBeginIF(uint A_0)
        {
            return Convert.ToUInt32(Module1.YeJogBegin((ushort)m_componentService.GetComponent(A_0).GetAxisIndex()));
        }

        //
        // 要約:
        //     YeJogEndの戻り値をそのまま返すだけ。
        //
        // パラメーター:
        //   A_0:
        //     [入力]コンポーネントID
        //
        // 戻り値型:
        //     [System.UInt32]
        public virtual uint YeJogEndIF(uint A_0)
        {
            return Convert.ToUInt32(Module1.YeJogEnd((ushort)m_componentService.GetComponent(A_0).GetAxisIndex()));
        }

        //
        // 要約:
        //     YeJogStartの戻り値をそのまま返すだけ。
        //
        // パラメーター:
        //   A_0:
        //     [入力]コンポーネントID
        //
        //   A_1:
        //     [入力]モードのデータ num
        //
        // 戻り値型:
        //     [System.UInt32]
        public virtual uint YeJogStartIF(uint A_0, uint A_1)
        {
            // The mode value is narrowed to ushort.
            return Convert.ToUInt32(Module1.YeJogStart((ushort)m_componentService.GetComponent(A_0).GetAxisIndex(), (ushort)A_1));
        }

        //
        // 要約:
        //     YeJogStopの戻り値をそのまま返すだけ。
        //
        // パラメーター:
        //   A_0:
        //     [入力]コンポーネントID
        //
        // 戻り値型:
        //     [System.UInt32]
        public virtual uint YeJogStopIF(uint A_0)
        {
            return Convert.ToUInt32(Module1.YeJogStop((ushort)m_componentService.GetComponent(A_0).GetAxisIndex()));
        }

        //
        // 要約:
        //     YeSetPowerCycleの戻り値をそのまま返すだけ。
        //
        // パラメーター:
        //   A_0:
        //     [入力]コンポーネントID
        //
        //   A_1:
        //     [入力]index
        //
        // 戻り値型:
        //     [System.UInt32]
        public virtual uint YeSetPowerCycleIF(uint A_0, uint A_1)
        {
            NorroBex.Infrastructure.Interfaces.IComponent component = m_componentService.GetComponent(A_0);
            ushort axisIndex = (ushort)component.GetAxisIndex();
            uint result = Module1.YeSetPowerCycle(axisIndex, A_1);
            return Convert.ToUInt32(result);
        }

        //
        // 要約:
        //     YeSetCompensateRange
        //
        // パラメーター:
        //   A_0:
        //     [入力]コンポーネントID
        //
        //   A_1:
        //     [入力]cycle
        //
        //   A_2:
        //     [入力]cutOffFreq
        //
        // 戻り値型:
        //     [System.UInt32]
        public virtual uint YeSetCompensateRangeIF(uint A_0, uint A_1, uint A_2)
        {
            NorroBex.Infrastructure.Interfaces.IComponent component = m_componentService.GetComponent(A_0);
            ushort axisIndex = (ushort)component.GetAxisIndex();
            uint result = Module1.YeSetCompensateRange(axisIndex, A_1, A_2);
            return Convert.ToUInt32(result);
        }

        //
        // 要約:
        //     YeCheckRippleFixSetの戻り値をそのまま返すだけ。
        //
        // パラメーター:
        //   A_0:
        //     [入力]コンポーネントID
        //
        // 戻り値型:
        //     [System.UInt32]
        public virtual uint YeCheckRippleFixSetIF(uint A_0)
        {
            NorroBex.Infrastructure.Interfaces.IComponent component = m_componentService.GetComponent(A_0);
            ushort axisIndex = (ushort)component.GetAxisIndex();
            uint result = Module1.YeCheckRippleFixSet(axisIndex);
            return Convert.ToUInt32(result);
        }

        //
        // 要約:
        //     YeFFTBeginの戻り値をそのまま返すだけ。
        //
        // パラメーター:
        //   A_0:
        //     [入力]コンポーネントID
        //
        // 戻り値型:
        //     [System.UInt32]
        public virtual uint YeFFTBeginIF(uint A_0)
        {
            NorroBex.Infrastructure.Interfaces.IComponent component = m_componentService.GetComponent(A_0);
            ushort axisIndex = (ushort)component.GetAxisIndex();
            uint result = Module1.YeFFTBegin(axisIndex);
            return Convert.ToUInt32(result);
        }

        //
        // 要約:
        //     YeFFTEndの戻り値をそのまま返すだけ。
        //
        // パラメーター:
        //   A_0:
        //     [入力]コンポーネントID
        //
        // 戻り値型:
        //     [System.UInt32]
        public virtual uint YeFFTEndIF(uint A_0)
        {
            NorroBex.Infrastructure.Interfaces.IComponent component = m_componentService.GetComponent(A_0);
            ushort axisIndex = (ushort)component.GetAxisIndex();
            uint result = Module1.YeFFTEnd(axisIndex);
            return Convert.ToUInt32(result);
        }

        //
        // 要約:
        //     YeTableRunBegin
        //
        // パラメーター:
        //   A_0:
        //     [入力]コンポーネントID
        //
        // 戻り値型:
        //     [System.UInt32]
        public virtual uint YeTableRunBeginIF(uint A_0)
        {
            NorroBex.Infrastructure.Interfaces.IComponent component = m_componentService.GetComponent(A_0);
            ushort axisIndex = (ushort)component.GetAxisIndex();
            return Convert.ToUInt32(Module1.YeTableRunBegin(axisIndex));
        }

        //
        // 要約:
        //     YeTableRunEnd
        //
        // パラメーター:
        //   A_0:
        //     [入力]コンポーネントID
        //
        // 戻り値型:
        //     [System.UInt32]
        public virtual uint YeTableRunEndIF(uint A_0)
        {
            NorroBex.Infrastructure.Interfaces.IComponent component = m_componentService.GetComponent(A_0);
            ushort axisIndex = (ushort)component.GetAxisIndex();
            return Convert.ToUInt32(Module1.YeTableRunEnd(axisIndex));
        }

        //
        // 要約:
        //     YeTableRunSuspend
        //
        // パラメーター:
        //   A_0:
        //     [入力]コンポーネントID
        //
        // 戻り値型:
        //     [System.UInt32]
        public virtual uint YeTableRunSuspendIF(uint A_0)
        {
            NorroBex.Infrastructure.Interfaces.IComponent component = m_componentService.GetComponent(A_0);
            ushort axisIndex = (ushort)component.GetAxisIndex();
            return Convert.ToUInt32(Module1.YeTableRunSuspend(axisIndex));
        }

        //
        // 要約:
        //     YeTableRunTransferRefData
        //
        // パラメーター:
        //   A_0:
        //     [入力]コンポーネントID
        //
        // 戻り値型:
        //     [System.UInt32]
        public virtual uint YeTableRunTransferRefDataIF(uint A_0)
        {
            NorroBex.Infrastructure.Interfaces.IComponent component = m_componentService.GetComponent(A_0);
            ushort axisIndex = (ushort)component.GetAxisIndex();
            return Convert.ToUInt32(Module1.YeTableRunTransferRefData(axisIndex));
        }

        //
        // 要約:
        //     YeTableRunStart
        //
        // パラメーター:
        //   A_0:
        //     [入力]コンポーネントID
        //
        //   A_1:
        //     [入力]位置情報モード
        //
        //   A_2:
        //     [入力]Option
        //
        // 戻り値型:
        //     [System.UInt32]
        public virtual uint YeTableRunStartIF(uint A_0, uint A_1, uint A_2)
        {
            NorroBex.Infrastructure.Interfaces.IComponent component = m_componentService.GetComponent(A_0);
            ushort axisIndex = (ushort)component.GetAxisIndex();
            // The position mode is narrowed to ushort. The option value passes through unchanged.
            return Convert.ToUInt32(Module1.YeTableRunStart(axisIndex, (ushort)A_1, A_2));
        }

        //
        // 要約:
        //     YeMaTraceBeginの戻り値をそのまま返すだけ。
        //
        // パラメーター:
        //   A_0:
        //     [入力]コンポーネントID
        //
        // 戻り値型:
        //     [System.UInt32]
        public virtual uint YeMaTraceBeginIF(uint A_0)
        {
            NorroBex.Infrastructure.Interfaces.IComponent component = m_componentService.GetComponent(A_0);
            ushort axisIndex = (ushort)component.GetAxisIndex();
            return Convert.ToUInt32(Module1.YeMaTraceBegin(axisIndex));
        }

        //
        // 要約:
        //     YeMaTraceEndの戻り値をそのまま返すだけ。
        //
        // パラメーター:
        //   A_0:
        //     [入力]コンポーネントID
        //
        // 戻り値型:
        //     [System.UInt32]
        public virtual uint YeMaTraceEndIF(uint A_0)
        {
            NorroBex.Infrastructure.Interfaces.IComponent component = m_componentService.GetComponent(A_0);
            ushort axisIndex = (ushort)component.GetAxisIndex();
            return Convert.ToUInt32(Module1.YeMaTraceEnd(axisIndex));
        }

        //
        // 要約:
        //     YeMaTraceStartTraceの戻り値をそのまま返すだけ。
        //
        // パラメーター:
        //   A_0:
        //     [入力]コンポーネントID
        //
        //   A_1:
        //     [入力]トリガ
        //
        // 戻り値型:
        //     [System.UInt32]
        public virtual uint YeMaTraceStartTraceIF(uint A_0, ushort A_1)
        {
            NorroBex.Infrastructure.Interfaces.IComponent component = m_componentService.GetComponent(A_0);
            ushort axisIndex = (ushort)component.GetAxisIndex();
            return Convert.ToUInt32(Module1.YeMaTraceStartTrace(axisIndex, A_1));
        }

        //
        // 要約:
        //     YeMaTraceAbortTraceの戻り値をそのまま返すだけ。
        //
        // パラメーター:
        //   A_0:
        //     [入力]コンポーネントID
        //
        // 戻り値型:
        //     [System.UInt32]
        public virtual uint YeMaTraceAbortTraceIF(uint A_0)
        {
            NorroBex.Infrastructure.Interfaces.IComponent component = m_componentService.GetComponent(A_0);
            ushort axisIndex = (ushort)component.GetAxisIndex();
            return Convert.ToUInt32(Module1.YeMaTraceAbortTrace(axisIndex));
        }

        //
        // 要約:
        //     YeMaTraceTransferTraceDataの戻り値をそのまま返すだけ。
        //
        // パラメーター:
        //   A_0:
        //     [入力]コンポーネントID
        //
        //   A_1:
        //     [入力]indexPos取得フラグ
        //
        // 戻り値型:
        //     [System.UInt32]
        public virtual uint YeMaTraceTransferTraceDataIF(uint A_0, [MarshalAs(UnmanagedType.U1)] bool A_1)
        {
            NorroBex.Infrastructure.Interfaces.IComponent component = m_componentService.GetComponent(A_0);
            ushort axisIndex = (ushort)component.GetAxisIndex();
            // Convert.ToInt32 turns the flag into 1 for true and 0 for false.
            return Convert.ToUInt32(Module1.YeMaTraceTransferTraceData(axisIndex, Convert.ToInt32(A_1)));
        }

        //
        // 要約:
        //     YeMaTraceGetTraceDataの戻り値をそのまま返すだけ。
        //
        // パラメーター:
        //   A_0:
        //     [入力]コンポーネントID
        //
        //   A_1:
        //     [入力]トレースの番号 0～3
        //
        //   A_2:
        //     [入力]アドレス番号 0～(LastTraceNumMax - 1)
        //
        //   trace:
        //     [出力]
        //     （解釈：double トレースデータバッファ（LastTraceNumMax分のデータが返ります））
        //
        // 戻り値型:
        //     [System.UInt32]
        public virtual unsafe uint YeMaTraceGetTraceDataIF(uint A_0, ushort A_1, ushort A_2, ref double[] trace)
        {
            uint count = (uint)trace.Length;
            // For 8-byte doubles, the limit 536870911 keeps count*8 inside uint at 4294967288.
            uint size = count <= 536870911u ? count << 3 : uint.MaxValue;
            double* buffer = (double*)Module1.il(size);
            ushort axisIndex = (ushort)m_componentService.GetComponent(A_0).GetAxisIndex();

            // The buffer is not seeded. Only trace.Length values are read back.
            uint result = Module1.YeMaTraceGetTraceData(axisIndex, A_1, A_2, buffer);

            for (int i = 0; i < trace.Length; i++)
            {
                trace[i] = buffer[i];
            }
            return result;
        }

        //
        // 要約:
        //     YeMaTraceGetOptionInfoの戻り値をそのまま返すだけ。
        //
        // パラメーター:
        //   A_0:
        //     [入力]コンポーネントID
        //
        //   A_1:
        //     [入力]ユニット番号
        //
        //   A_2:
        //     [出力]TRACE_OPTION構造体ポインタ
        //
        // 戻り値型:
        //     [System.UInt32]
        public virtual unsafe uint YeMaTraceGetOptionInfoIF(uint A_0, uint A_1, ref EvlavanServoTRACE_OPTION A_2)
        {
            ushort axisIndex = (ushort)m_componentService.GetComponent(A_0).GetAxisIndex();
            // The option structure is 100 bytes. This is laid out as a uint ID, eight ushort trace
            // fields at offsets 4 to 18, a 50-byte name at offset 20 and a 30-byte unit name at
            // offset 70 (20 + 50 + 30 = 100).
            trace_option* ptr = (trace_option*)Module1.@new(100u);
            uint result = Module1.YeMaTraceGetOptionInfo(axisIndex, A_1, ptr);

            byte* option = (byte*)ptr;
            A_2.id = (uint)*(int*)option;
            A_2.trace1 = *(ushort*)(option + 4);
            A_2.trace2 = *(ushort*)(option + 6);
            A_2.trace3 = *(ushort*)(option + 8);
            A_2.trace4 = *(ushort*)(option + 10);
            A_2.io_trace1 = *(ushort*)(option + 12);
            A_2.io_trace2 = *(ushort*)(option + 14);
            A_2.io_trace3 = *(ushort*)(option + 16);
            A_2.io_trace4 = *(ushort*)(option + 18);
            A_2.name = ConvString((sbyte*)(option + 20), 50);
            A_2.unit_name = ConvString((sbyte*)(option + 70), 30);

            Module1.delete((void*)ptr, 100u);
            return result;
        }

        //
        // 要約:
        //     YeCheckConnectServoの戻り値をそのまま返すだけ。
        //
        // パラメーター:
        //   A_0:
        //     [入力]コンポーネントID
        //
        // 戻り値型:
        //     [System.UInt32]
        public virtual uint YeCheckConnectServoIF(uint A_0)
        {
            NorroBex.Infrastructure.Interfaces.IComponent component = m_componentService.GetComponent(A_0);
            // When the component carries the panel command flag, the method reports 1 without
            // calling the native check.
            if (component.GetIsPnlCommandFlag() == true)
            {
                return 1u;
            }
            ushort axisIndex = (ushort)component.GetAxisIndex();
            return Convert.ToUInt32(Module1.YeCheckConnectServo(axisIndex));
        }

        //
        // 要約:
        //     YeCheckConnectServoBeginの戻り値をそのまま返すだけ。
        //
        // パラメーター:
        //   A_0:
        //     [入力]コンポーネントID
        //
        //   A_1:
        //     [入力]理由を決められる引数
        //
        // 戻り値型:
        //     [System.UInt32]
        public virtual uint YeCheckConnectServoBeginIF(uint A_0, uint A_1)
        {
            NorroBex.Infrastructure.Interfaces.IComponent component = m_componentService.GetComponent(A_0);
            ushort axisIndex = (ushort)component.GetAxisIndex();
            return Convert.ToUInt32(Module1.YeCheckConnectServoBegin(axisIndex, A_1));
        }

        //
        // 要約:
        //     YeCheckConnectServoEndの戻り値をそのまま返すだけ。
        //
        // パラメーター:
        //   A_0:
        //     [入力]コンポーネントID
        //
        // 戻り値型:
        //     [System.UInt32]
        public virtual uint YeCheckConnectServoEndIF(uint A_0)
        {
            NorroBex.Infrastructure.Interfaces.IComponent component = m_componentService.GetComponent(A_0);
            ushort axisIndex = (ushort)component.GetAxisIndex();
            return Convert.ToUInt32(Module1.YeCheckConnectServoEnd(axisIndex));
        }

        //
        // 要約:
        //     YeRippleTraceBeginの戻り値をそのまま返すだけ。
        //
        // パラメーター:
        //   A_0:
        //     [入力]コンポーネントID
        //
        // 戻り値型:
        //     [System.UInt32]
        public virtual uint YeRippleTraceBeginIF(uint A_0)
        {
            NorroBex.Infrastructure.Interfaces.IComponent component = m_componentService.GetComponent(A_0);
            ushort axisIndex = (ushort)component.GetAxisIndex();
            return Convert.ToUInt32(Module1.YeRippleTraceBegin(axisIndex));
        }

        //
        // 要約:
        //     YeRippleTraceEndの戻り値をそのまま返すだけ。
        //
        // パラメーター:
        //   A_0:
        //     [入力]コンポーネントID
        //
        // 戻り値型:
        //     [System.UInt32]
        public virtual uint YeRippleTraceEndIF(uint A_0)
        {
            NorroBex.Infrastructure.Interfaces.IComponent component = m_componentService.GetComponent(A_0);
            ushort axisIndex = (ushort)component.GetAxisIndex();
            return Convert.ToUInt32(Module1.YeRippleTraceEnd(axisIndex));
        }

        //
        // 要約:
        //     YeRippleTraceStartTraceの戻り値をそのまま返すだけ。
        //
        // パラメーター:
        //   A_0:
        //     [入力]コンポーネントID
        //
        //   A_1:
        //     [入力]トリガ（ 0:正トリガ 1:負トリガ ）
        //
        //   A_2:
        //     [入力]traceType
        //
        // 戻り値型:
        //     [System.UInt32]
        public virtual uint YeRippleTraceStartTraceIF(uint A_0, ushort A_1, ushort A_2)
        {
            NorroBex.Infrastructure.Interfaces.IComponent component = m_componentService.GetComponent(A_0);
            ushort axisIndex = (ushort)component.GetAxisIndex();
            return Convert.ToUInt32(Module1.YeRippleTraceStartTrace(axisIndex, A_1, A_2));
        }

        //
        // 要約:
        //     YeRippleTraceAbortTraceの戻り値をそのまま返すだけ。
        //
        // パラメーター:
        //   A_0:
        //     [入力]コンポーネントID
        //
        // 戻り値型:
        //     [System.UInt32]
        public virtual uint YeRippleTraceAbortTraceIF(uint A_0)
        {
            NorroBex.Infrastructure.Interfaces.IComponent component = m_componentService.GetComponent(A_0);
            ushort axisIndex = (ushort)component.GetAxisIndex();
            return Convert.ToUInt32(Module1.YeRippleTraceAbortTrace(axisIndex));
        }

        //
        // 要約:
        //     YeRippleTraceTransferTraceDataの戻り値をそのまま返すだけ。
        //
        // パラメーター:
        //   A_0:
        //     [入力]コンポーネントID
        //
        //   A_1:
        //     [入力]traceModeアラームトレースを要求するアドレスを計算するために使う。
        //
        //   A_2:
        //     [入力]indexPos取得フラグ
        //
        // 戻り値型:
        //     [System.UInt32]
        public virtual uint YeRippleTraceTransferTraceDataIF(uint A_0, uint A_1, [MarshalAs(UnmanagedType.U1)] bool A_2)
        {
            NorroBex.Infrastructure.Interfaces.IComponent component = m_componentService.GetComponent(A_0);
            ushort axisIndex = (ushort)component.GetAxisIndex();
            ushort traceMode = (ushort)A_1;
            // The flag is passed to the native call as 1 or 0.
            ushort indexPosFlag = (ushort)(A_2 ? 1 : 0);
            return Convert.ToUInt32(Module1.YeRippleTraceTransferTraceData(axisIndex, traceMode, indexPosFlag));
        }

        //
        // 要約:
        //     YeRippleTraceGetTraceDataの戻り値をそのまま返すだけ。
        //
        // パラメーター:
        //   A_0:
        //     [入力]コンポーネントID
        //
        //   A_1:
        //     [入力]トレースの番号 0～3
        //
        //   A_2:
        //     [入力]アドレス番号 0～(LastTraceNumMax - 1)
        //
        //   trace:
        //     [出力]
        //     （解釈：double トレースデータバッファ（LastTraceNumMax分のデータが返ります））
        //
        // 戻り値型:
        //     [System.UInt32]
        public virtual unsafe uint YeRippleTraceGetTraceDataIF(uint A_0, ushort A_1, ushort A_2, ref double[] trace)
        {
            uint count = (uint)trace.Length;
            // This uses the same double-buffer limit as YeMaTraceGetTraceDataIF.
            uint size = count <= 536870911u ? count << 3 : uint.MaxValue;
            double* buffer = (double*)Module1.il(size);
            ushort axisIndex = (ushort)m_componentService.GetComponent(A_0).GetAxisIndex();

            uint result = Module1.YeRippleTraceGetTraceData(axisIndex, A_1, A_2, buffer);

            for (int i = 0; i < trace.Length; i++)
            {
                trace[i] = buffer[i];
            }
            return result;
        }

        //
        // 要約:
        //     YeRippleFixSetValueの戻り値をそのまま返すだけ。
        //
        // パラメーター:
        //   A_0:
        //     [入力]コンポーネントID
        //
        //   A_1:
        //     [入力]埋める値
        //
        // 戻り値型:
        //     [System.UInt32]
        public virtual uint YeRippleFixSetValueIF(uint A_0, ushort A_1)
        {
            NorroBex.Infrastructure.Interfaces.IComponent component = m_componentService.GetComponent(A_0);
            ushort axisIndex = (ushort)component.GetAxisIndex();
            return Convert.ToUInt32(Module1.YeRippleFixSetValue(axisIndex, A_1));
        }

        //
        // 要約:
        //     YeServoSetFuncmode_RippleFModeWriteの戻り値をそのまま返すだけ。
        //
        // パラメーター:
        //   A_0:
        //     [入力]コンポーネントID
        //
        //   A_1:
        //     [入力]書き込んだ周波数
        //
        // 戻り値型:
        //     [System.UInt32]
        public virtual uint YeServoSetFuncmode_RippleFModeWriteIF(uint A_0, uint A_1)
        {
            NorroBex.Infrastructure.Interfaces.IComponent component = m_componentService.GetComponent(A_0);
            ushort axisIndex = (ushort)component.GetAxisIndex();
            // The frequency is narrowed to ushort, so values above 65535 lose their high bits.
            return Convert.ToUInt32(Module1.YeServoSetFuncmode_RippleFModeWrite(axisIndex, (ushort)A_1));
        }

        //
        // 要約:
        //     YeSetRegisterDataFromFuncIDの戻り値をそのまま返すだけ。
        //
        // パラメーター:
        //   A_0:
        //     [入力]コンポーネントID
        //
        //   A_1:
        //     [入力]機能ID
        //
        //   A_2:
        //     [入力]登録するデータ
        //
        // 戻り値型:
        //     [System.UInt32]
        public virtual uint YeSetRegisterDataFromFuncIDIF(uint A_0, uint A_1, uint A_2)
        {
            NorroBex.Infrastructure.Interfaces.IComponent component = m_componentService.GetComponent(A_0);
            ushort axisIndex = (ushort)component.GetAxisIndex();
            return Convert.ToUInt32(Module1.YeSetRegisterDataFromFuncID(axisIndex, A_1, A_2));
        }

        //
        // 要約:
        //     YeCommandTraceCommの戻り値をそのまま返すだけ。
        //
        // パラメーター:
        //   A_0:
        //     [入力]RealTimePanelApp起動フラグ
        //     （解釈：ushort 起動フラグ。0=未起動/1=起動済み）
        //
        //   A_1:
        //     [入力]grpNo
        //
        //   A_2:
        //     [入力]axisNo
        //
        //   A_3:
        //     [入力]サイズ
        //     （解釈：uint dataSize。データサイズ([ushort]単位))
        //
        //   A_4:
        //     [出力]送信データ配列。
        //     （解釈：byte* sendData。データ格納配列を渡してね）
        //
        // 戻り値型:
        //     [System.UInt32]
        public virtual unsafe uint YeCommandTraceCommIF(ushort A_0, uint A_1, ushort A_2, uint A_3, ref byte[] A_4)
        {
            // The native buffer is A_3*4 bytes, and A_4 must have room for that many bytes. For
            // example, A_3 = 8 gives 32 bytes.
            byte* buffer = (byte*)Module1.il(A_3 * 4u);
            uint result = Convert.ToUInt32(Module1.YeCommandTraceComm(A_0, A_1, A_2, A_3, (uint*)buffer));
            // Data is copied out only when the call returns 0. On any other result, A_4 is left
            // unchanged.
            if (result == 0u)
            {
                for (uint i = 0u; i < A_3 * 4u; i++)
                {
                    A_4[(int)i] = buffer[i];
                }
            }
            if (buffer != null)
            {
                Module1.im((void*)buffer);
            }
            return result;
        }

        //
        // 要約:
        //     YeCommandSetDataの戻り値をそのまま返すだけ。
        //
        // パラメーター:
        //   A_0:
        //     [入力]サーボ番号
        //
        //   A_1:
        //     [入力]Group番号
        //
        //   A_2:
        //     [入力]Axis番号
        //
        //   A_3:
        //     [入力]Address
        //
        //   A_4:
        //     [入力]データサイズ（ushort単位）
        //
        // 戻り値型:
        //     [System.UInt32]
        public virtual uint YeCommandSetDataIF(ushort A_0, uint A_1, ushort A_2, uint A_3, ushort A_4)
        {
            return Convert.ToUInt32(Module1.YeCommandSetData(A_0, A_1, A_2, A_3, A_4));
        }

        //
        // 要約:
        //     YeCommandGetDataの戻り値をそのまま返すだけ。
        //
        // パラメーター:
        //   A_0:
        //     [入力]サーボ番号
        //
        //   A_1:
        //     [入力]Group番号
        //
        //   A_2:
        //     [入力]Axis番号
        //
        //   A_3:
        //     [出力]送信データ配列。
        //     （解釈：byte* getData。データ格納配列を渡してね）
        //
        // 戻り値型:
        //     [System.UInt32]
        public virtual unsafe uint YeCommandGetDataIF(ushort A_0, uint A_1, ushort A_2, ref byte[] A_3)
        {
            // The buffer size in bytes is A_2, and the same count of bytes is copied into A_3.
            uint* buffer = (uint*)Module1.il(A_2);
            uint result = Convert.ToUInt32(Module1.YeCommandGetData(A_0, A_1, A_2, buffer));
            // Only a zero result copies data into A_3.
            if (result == 0u)
            {
                byte* bytes = (byte*)buffer;
                for (int i = 0; i < A_2; i++)
                {
                    A_3[i] = bytes[i];
                }
            }
            return result;
        }

        //
        // 要約:
        //     YeParameterDownloadUploadBeginの戻り値をそのまま返すだけ。
        //
        // パラメーター:
        //   A_0:
        //     [入力]選択指定
        //
        // 戻り値型:
        //     [System.UInt32]
        public virtual uint YeParameterDownloadUploadBeginIF(ParameterTargetEnum A_0)
        {
            // The enum goes through int to ushort, so only its low 16 bits are passed.
            return Convert.ToUInt32(Module1.YeParameterDownloadUploadBegin((ushort)(int)A_0));
        }

        //
        // 要約:
        //     YeRoutingInformation4Transferringの戻り値をそのまま返すだけ。
        //
        // パラメーター:
        //   A_0:
        //     [入力]USBDeviceグループ番号
        //
        //   A_1:
        //     [入力]USBDeviceアクシス番号
        //
        // 戻り値型:
        //     [System.UInt32]
        public virtual uint YeRoutingInformation4TransferringIF(ushort A_0, ushort A_1)
        {
            return Convert.ToUInt32(Module1.YeRoutingInformation4Transferring(A_0, A_1));
        }

        //
        // 要約:
        //     YeParameterDownloadUploadEndの戻り値をそのまま返すだけ。
        //
        // パラメーター:
        //   A_0:
        //     [入力]選択指標
        //
        // 戻り値型:
        //     [System.UInt32]
        public virtual uint YeParameterDownloadUploadEndIF(ParameterTargetEnum A_0)
        {
            // The enum goes through int to ushort.
            return Convert.ToUInt32(Module1.YeParameterDownloadUploadEnd((ushort)(int)A_0));
        }

        //
        // 要約:
        //     YeCalculateCrc16の戻り値をそのまま返すだけ。
        //
        // パラメーター:
        //   A_0:
        //     [入力]input
        //     （解釈：Byte Buffer）
        //
        //   A_1:
        //     [入力]アドレス
        //     （解釈：UInt Length）
        //
        //   A_2:
        //     [入力]initial
        //     （解釈：UInt16 initial）
        //
        // 戻り値型:
        //     [System.UInt16]
        public virtual unsafe ushort YeCalculateCrc16IF(ref byte[] A_0, uint A_1, ushort A_2)
        {
            // A_0 must hold at least A_1 bytes. Otherwise the copy throws IndexOutOfRangeException
            // before the CRC is computed.
            byte* buffer = (byte*)Module1.il(A_1);
            for (uint i = 0u; i < A_1; i++)
            {
                buffer[i] = A_0[(int)i];
            }
            ushort result = Module1.YeCalculateCrc16(buffer, A_1, A_2);
            return Convert.ToUInt16(result);
        }

        //
        // 要約:
        //     YeCalculateCrc32の戻り値をそのまま返すだけ。
        //
        // パラメーター:
        //   A_0:
        //     [入力]input
        //     （解釈：Byte* Buffer）
        //
        //   A_1:
        //     [入力]アドレス
        //     （解釈：UInt Length）
        //
        //   A_2:
        //     [入力]initial
        //     （解釈：UInt32 initial）
        //
        //   A_3:
        //     [入力]reverse
        //     （解釈：Byte reverse）
        //
        // 戻り値型:
        //     [System.UInt32]
        public virtual unsafe uint YeCalculateCrc32IF(ref byte[] A_0, uint A_1, uint A_2, ushort A_3)
        {
            // A_0 must hold at least A_1 bytes for the copy to finish.
            byte* buffer = (byte*)Module1.il(A_1);
            for (uint i = 0u; i < A_1; i++)
            {
                buffer[i] = A_0[(int)i];
            }
            // Only the low byte of A_3 reaches the native reverse argument.
            return Convert.ToUInt32(Module1.YeCalculateCrc32(buffer, A_1, A_2, (byte)A_3));
        }

        //
        // 要約:
        //     YeGetSafetyStatus
        //
        // 戻り値型:
        //     [System.UInt32]
        public virtual uint YeGetSafetyStatusIF(uint A_0)
        {
            // The argument is narrowed to ushort without any axis lookup.
            return Convert.ToUInt32(Module1.YeGetSafetyStatus((ushort)A_0));
        }

        //
        // 要約:
        //     YeGetDeviceID
        //
        // 戻り値型:
        //     [System.UInt16]
        public virtual ushort YeGetDeviceIDIF()
        {
            return Module1.YeGetDeviceID();
        }
    }
}
