/*
 * Wraps a native servo-drive library, reached through the static Module1 class, behind the managed
 * IFunctionServo methods. Many methods take a component ID, ask the injected IComponentService for
 * that component's axis index, call the matching Module1 function and return its status as a uint
 * without interpreting it. Methods that carry arrays or records copy managed data into buffers
 * obtained from Module1.il at fixed byte offsets, make the call, copy the buffers back into the
 * caller's objects (often creating elements the caller left null), and then pass the buffers to
 * Module1.delete or Module1.im. Shared static helpers (ConvString, CopyString and the
 * Read/Write/Copy record routines) keep those byte layouts in one place. The batch methods hand
 * native list addresses back as nint values, which the Copy methods read later. Between calls the
 * class keeps only the safety-parameter view with its status byte and the answer recorded by
 * YeUserPrmInitialPrmIF.
 */
using NorroBex.Functions.Adapter;
using NorroBex.Functions.Yesigma;
using NorroBex.Infrastructure;
using NorroBex.Infrastructure.Interfaces;
using NorroBex.Modules.SOMPrmConfig.Views;
using NorroBex.Modules.SOMPrmConfig.Interface;
using System;
using System.Runtime.InteropServices;

namespace NorroBex.Functions.Servo
{
    public partial class FunctionServo : IFunctionServo
    {
        /// <summary>
        /// Byte size of the native text buffers used for product names, option card names, motor
        /// image names, setting messages and the slot-scan path. The static constructor sets it to
        /// 256, and the same value goes to the native call as the buffer length and to ConvString
        /// as the read limit.
        /// </summary>
        private static int BUFFER_SIZE;

        /// <summary>
        /// Set to 128 by the static constructor.
        /// </summary>
        private static int MANUAL_PATH_LENGTH;

        /// <summary>
        /// Turns component IDs into components. Most component-based wrappers call
        /// GetComponent(A_0).GetAxisIndex() on it before calling into Module1, so it has to be
        /// usable from construction on.
        /// </summary>
        private IComponentService m_componentService;

        /// <summary>
        /// The safety-parameter view that lives across calls of YeSafetyOptionSetPrmValueBatchIF.
        /// That method is the only place in this class that creates, closes or disposes it.
        /// </summary>
        private ISOMPrmConfigView m_SOMPrmConfigView;

        /// <summary>
        /// State of that view. 0 makes the next batch call build a new view. 1 makes the next call
        /// compare the drive's values with the snapshot taken when the view opened. 2 makes the
        /// next call close and dispose the old view, then build a new one in the same call.
        /// </summary>
        private byte m_SOMPrmConfigViewStatus;

        /// <summary>
        /// Records the yes/no answer (1 or 0) from the input dialog of YeUserPrmInitialPrmIF, but
        /// only on the safety-parameter path. Other paths leave the earlier value in place.
        /// </summary>
        private ushort m_SafetyCheck;

        /// <summary>
        /// Set to 0 by the constructor.
        /// </summary>
        private ushort m_USBDeviceOpenResult;

        static FunctionServo()
        {
            // The static constructor runs once before the class is first used, so both sizes are
            // in place before any wrapper builds a text buffer from BUFFER_SIZE.
            MANUAL_PATH_LENGTH = 128;
            BUFFER_SIZE = 256;
        }

        public FunctionServo(IComponentService componentService)
        {
            // Stored without a null check. A null service only shows up later, when a
            // component-based method calls GetComponent on it.
            m_componentService = componentService;
            // Status 0 means the first YeSafetyOptionSetPrmValueBatchIF call on this instance
            // builds a new safety view instead of comparing values.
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
            // A_0 goes through unchanged. Convert.ToUInt32 only gives the native status the
            // interface's return type; no success check or code mapping happens here, so callers
            // test the value themselves.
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
            // Takes no arguments and touches no field of this class. The safety view and the
            // component service stay as they are after the native exit call.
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
            // The ID is passed through unchanged, and nothing about it is stored in this object.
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
            // The trailing null fills the native function's fifth parameter, so this four-argument
            // form never supplies it. A_0 to A_3 go through in the order given, without any
            // component lookup.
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
            // A_0 is forwarded unchanged. This class keeps no connection state of its own, so
            // closing here leaves the safety view and every field untouched.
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
            // As in YeConnectInitializeIF, the second native argument is null, so only the axis
            // number reaches the native update call.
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
            // Takes an axis number directly rather than a component ID, so the component service
            // is not consulted before the native call.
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
            // All three ushort values reach the native function in the order given. No component
            // lookup is made, so A_1 and A_2 must already be in the native function's terms.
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
            // nAxisIndex is an axis number, not a component ID. It reaches the native call as
            // given.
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
            // Same shape as YeConnectUSBCloseCommIF: one ushort flag goes in and the native status
            // comes back as uint.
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
            // Each array gets its own native buffer of 4 bytes per element. Both arrays are copied
            // in before the call, so the native side sees the caller's current contents and can
            // overwrite them in place.
            uint generationCount = (uint)A_0.Length;
            // The guard keeps count << 2 from wrapping. 1073741823 * 4 = 4294967292 still fits in
            // a uint, whereas 1073741824 shifted left by 2 would wrap to 0; any count above the
            // limit asks for uint.MaxValue bytes instead.
            uint generationSize = generationCount <= 1073741823u ? generationCount << 2 : uint.MaxValue;
            uint* generationBuffer = (uint*)Module1.il(generationSize);
            uint modelCount = (uint)A_1.Length;
            uint modelSize = modelCount <= 1073741823u ? modelCount << 2 : uint.MaxValue;
            uint* modelBuffer = (uint*)Module1.il(modelSize);

            // Copying in first means any element the native side leaves untouched comes back to
            // the caller with its original value.
            for (int i = 0; i < A_0.Length; i++)
            {
                generationBuffer[i] = A_0[i];
            }
            for (int i = 0; i < A_1.Length; i++)
            {
                modelBuffer[i] = A_1[i];
            }

            // Neither array length is passed, so the native function fills both buffers without
            // knowing their sizes. The arrays must be at least as long as the lists it writes.
            uint result = Module1.YeGetServopackIdList(generationBuffer, modelBuffer);

            // The copy back runs whatever the result was, so a failed call can still change the
            // caller's arrays.
            for (int i = 0; i < A_0.Length; i++)
            {
                A_0[i] = generationBuffer[i];
            }
            for (int i = 0; i < A_1.Length; i++)
            {
                A_1[i] = modelBuffer[i];
            }

            // Both buffers are passed to Module1.delete with 4, the element size, as the second
            // argument.
            Module1.delete(generationBuffer, 4u);
            Module1.delete(modelBuffer, 4u);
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
            // Each managed YMOD record is laid out as a 12-byte native entry: the type at offset
            // 0, the ID at 4 and the version at 8.
            uint count = (uint)A_3.Length;
            // 357913941 is the largest count for which count * 12 stays in range (357913941 * 12 =
            // 4294967292). Any larger count asks for uint.MaxValue bytes.
            uint size = count <= 357913941u ? count * 12u : uint.MaxValue;
            _ymod_info* buffer = (_ymod_info*)Module1.il(size);

            for (int i = 0; i < A_3.Length; i++)
            {
                // Entries are addressed by byte arithmetic (i * 12), so only these offsets matter,
                // not the field order of the managed type. Each field passes through
                // Convert.ToUInt32 and is then stored as an int bit pattern.
                byte* entry = (byte*)buffer + i * 12;
                *(int*)(entry + 4) = (int)Convert.ToUInt32(A_3[i].lYmodID);
                *(int*)entry = (int)Convert.ToUInt32(A_3[i].lYmofType);
                *(int*)(entry + 8) = (int)Convert.ToUInt32(A_3[i].lYmodVer);
            }

            // A_0 and A_1 go through as uints and A_2 as a ushort. The element count is not
            // passed, so A_3 must already be as long as the list the native side writes.
            uint result = Module1.YeGetYmodList(A_0, A_1, A_2, buffer);

            // The copy back uses the same offsets. Each int is reinterpreted as uint, so a native
            // -1 reaches the caller as 4294967295.
            for (int i = 0; i < A_3.Length; i++)
            {
                byte* entry = (byte*)buffer + i * 12;
                A_3[i].lYmodID = (uint)*(int*)(entry + 4);
                A_3[i].lYmofType = (uint)*(int*)entry;
                A_3[i].lYmodVer = (uint)*(int*)(entry + 8);
            }

            // Passed to Module1.delete with 12, the entry size.
            Module1.delete(buffer, 12u);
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
            // The component is resolved first and its axis index narrowed to ushort. A_1, A_2 and
            // A_3 go through unchanged, so the parameter value gets no range check here.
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
            // The buffer is sized from the caller's array at 4 bytes per ID but is not seeded from
            // it; unlike the motor, signal and monitor lists, nothing is copied in before the
            // call.
            uint count = (uint)A_1.Length;
            // Same guard as the servopack list: counts up to 1073741823 give count * 4 bytes.
            uint size = count <= 1073741823u ? count << 2 : uint.MaxValue;
            uint* buffer = (uint*)Module1.il(size);

            // Only the axis index and the buffer reach the native side, not the buffer length.
            // This method never resizes A_1, so its length is whatever the caller chose.
            uint result = Module1.YeGetPrmIdList((ushort)m_componentService.GetComponent(A_0).GetAxisIndex(), buffer);

            // Every slot of A_1 is overwritten from the buffer, whether or not the call succeeded.
            for (int i = 0; i < A_1.Length; i++)
            {
                A_1[i] = buffer[i];
            }

            Module1.delete(buffer, 4u);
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
            // Same scheme as YeGetPrmIdListIF: a 4-byte-per-ID buffer sized from A_1 is filled by
            // the native CDO call and then copied back into A_1 in full.
            uint count = (uint)A_1.Length;
            uint size = count <= 1073741823u ? count << 2 : uint.MaxValue;
            uint* buffer = (uint*)Module1.il(size);

            // The component ID becomes a ushort axis index. The buffer length is not passed to the
            // native call.
            uint result = Module1.YeGetPrmCDOIdList((ushort)m_componentService.GetComponent(A_0).GetAxisIndex(), buffer);

            for (int i = 0; i < A_1.Length; i++)
            {
                A_1[i] = buffer[i];
            }

            Module1.delete(buffer, 4u);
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
            // Same scheme as the other parameter ID lists: the buffer is sized from A_1, is not
            // seeded, and is copied back in full.
            uint count = (uint)A_1.Length;
            uint size = count <= 1073741823u ? count << 2 : uint.MaxValue;
            uint* buffer = (uint*)Module1.il(size);

            // The safety-container list for the resolved axis is written into the buffer. A_1
            // keeps the length the caller gave it.
            uint result = Module1.YeGetPrmContainerSafetyIdList((ushort)m_componentService.GetComponent(A_0).GetAxisIndex(), buffer);

            for (int i = 0; i < A_1.Length; i++)
            {
                A_1[i] = buffer[i];
            }

            Module1.delete(buffer, 4u);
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
            // Same 4-byte-per-ID scheme. The range-parameter IDs are written by the native side
            // without a length argument.
            uint count = (uint)A_1.Length;
            uint size = count <= 1073741823u ? count << 2 : uint.MaxValue;
            uint* buffer = (uint*)Module1.il(size);

            // Axis index from the component service, as in the other list wrappers. The result is
            // returned as it came.
            uint result = Module1.YeGetPrmRangeIdList((ushort)m_componentService.GetComponent(A_0).GetAxisIndex(), buffer);

            for (int i = 0; i < A_1.Length; i++)
            {
                A_1[i] = buffer[i];
            }

            Module1.delete(buffer, 4u);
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
            // Same 4-byte-per-ID scheme for the limit-parameter IDs. A_1 is not resized.
            uint count = (uint)A_1.Length;
            uint size = count <= 1073741823u ? count << 2 : uint.MaxValue;
            uint* buffer = (uint*)Module1.il(size);

            // The copy back below runs whatever the native call returned.
            uint result = Module1.YeGetPrmLimitIdList((ushort)m_componentService.GetComponent(A_0).GetAxisIndex(), buffer);

            for (int i = 0; i < A_1.Length; i++)
            {
                A_1[i] = buffer[i];
            }

            Module1.delete(buffer, 4u);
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
            // Function flags are ushorts, so the buffer takes 2 bytes per element.
            uint count = (uint)A_1.Length;
            // 2147483647 * 2 = 4294967294 is the largest size that fits a uint. Counts above that
            // would ask for uint.MaxValue bytes.
            uint size = count <= 2147483647u ? count << 1 : uint.MaxValue;
            ushort* buffer = (ushort*)Module1.il(size);

            // Seeded with the caller's values. A_0 is an axis number here, so no component lookup
            // happens.
            for (int i = 0; i < A_1.Length; i++)
            {
                buffer[i] = A_1[i];
            }

            uint result = Module1.YeGetFunctionSupport(A_0, buffer);

            for (int i = 0; i < A_1.Length; i++)
            {
                A_1[i] = buffer[i];
            }

            // 2 is the ushort element size.
            Module1.delete(buffer, 2u);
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
            // The component ID is resolved to its axis index, and only that index is passed to
            // start the native alarm monitor.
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
            // Resolves the component ID the same way as YeStartAlarmMonitorIF, so the same ID
            // reaches the same axis.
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
            // Unlike most component-based wrappers, A_0 reaches the native call as the raw uint
            // without a component lookup. A_1 and A_2 go through unchanged.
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
            // A_0 is passed as the raw uint; the component service is not asked for an axis index.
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
            // As in YeStartMonitorIF, the raw A_0 goes to the native stop call without a lookup.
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
            // The component is resolved to its axis index, and A_1 goes through as given.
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
            // Axis index from the component service. A_1 selects what to clear and is passed
            // unchanged.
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
            // A_0 is an axis number, not a component ID. Motor IDs are uints, 4 bytes each, with
            // the same overflow guard as the other uint lists.
            uint count = (uint)A_1.Length;
            uint size = count <= 1073741823u ? count << 2 : uint.MaxValue;
            uint* buffer = (uint*)Module1.il(size);

            // Seeded from A_1, so slots the native call does not write keep the caller's values.
            for (int i = 0; i < A_1.Length; i++)
            {
                buffer[i] = A_1[i];
            }

            // The buffer length is not passed, so A_1 must be at least as long as the motor list
            // the native side returns.
            uint result = Module1.YeGetMotorIdList(A_0, buffer);

            for (int i = 0; i < A_1.Length; i++)
            {
                A_1[i] = buffer[i];
            }

            // Passed to Module1.delete with the element size 4.
            Module1.delete(buffer, 4u);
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
            // Same uint-list pattern as YeGetMotorIdListIF, except that A_0 is a component ID and
            // is resolved below.
            uint count = (uint)A_1.Length;
            uint size = count <= 1073741823u ? count << 2 : uint.MaxValue;
            uint* buffer = (uint*)Module1.il(size);
            // The axis index is resolved once, before the copy in, and reused for the native call.
            ushort axisIndex = (ushort)m_componentService.GetComponent(A_0).GetAxisIndex();

            for (int i = 0; i < A_1.Length; i++)
            {
                buffer[i] = A_1[i];
            }

            // The native side gets the seeded buffer but not its length.
            uint result = Module1.YeGetInputSignalPrmIDList(axisIndex, buffer);

            for (int i = 0; i < A_1.Length; i++)
            {
                // The copy back runs regardless of the result.
                A_1[i] = buffer[i];
            }

            Module1.delete(buffer, 4u);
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
            // Mirror of the input-signal wrapper for output signals: the buffer is sized from A_1,
            // seeded, filled and copied back.
            uint count = (uint)A_1.Length;
            uint size = count <= 1073741823u ? count << 2 : uint.MaxValue;
            uint* buffer = (uint*)Module1.il(size);
            // Resolved once and reused for the native call.
            ushort axisIndex = (ushort)m_componentService.GetComponent(A_0).GetAxisIndex();

            for (int i = 0; i < A_1.Length; i++)
            {
                buffer[i] = A_1[i];
            }

            // Same call shape as the input version, with the resolved axis index and the seeded
            // buffer.
            uint result = Module1.YeGetOutputSignalPrmIDList(axisIndex, buffer);

            for (int i = 0; i < A_1.Length; i++)
            {
                A_1[i] = buffer[i];
            }

            Module1.delete(buffer, 4u);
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
            // A uint list sized and seeded from A_1, as in the other ID lists.
            uint count = (uint)A_1.Length;
            uint size = count <= 1073741823u ? count << 2 : uint.MaxValue;
            uint* buffer = (uint*)Module1.il(size);

            for (int i = 0; i < A_1.Length; i++)
            {
                buffer[i] = A_1[i];
            }

            // A_0 reaches the native call as the raw uint; no component lookup is made here.
            uint result = Module1.YeGetOptionUnitList(A_0, buffer);

            for (int i = 0; i < A_1.Length; i++)
            {
                A_1[i] = buffer[i];
            }

            Module1.delete(buffer, 4u);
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
            // A_0 is an axis number passed directly; A_1 selects the kind of monitoring. The
            // buffer holds 4 bytes per element.
            uint count = (uint)A_2.Length;
            uint size = count <= 1073741823u ? count << 2 : uint.MaxValue;
            uint* buffer = (uint*)Module1.il(size);

            for (int i = 0; i < A_2.Length; i++)
            {
                buffer[i] = A_2[i];
            }

            // The native side gets the seeded buffer without a length, so A_2 must hold as many
            // numbers as it writes.
            uint result = Module1.YeGetMonitorListNumWithCategory(A_0, A_1, buffer);

            for (int i = 0; i < A_2.Length; i++)
            {
                A_2[i] = buffer[i];
            }

            Module1.delete(buffer, 4u);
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
            // Same as YeGetMonitorListNumWithCategoryIF, except that A_0 is a component ID
            // resolved through the service.
            uint count = (uint)A_2.Length;
            uint size = count <= 1073741823u ? count << 2 : uint.MaxValue;
            uint* buffer = (uint*)Module1.il(size);
            // Resolved before the buffer is seeded and reused for the call.
            ushort axisIndex = (ushort)m_componentService.GetComponent(A_0).GetAxisIndex();

            for (int i = 0; i < A_2.Length; i++)
            {
                buffer[i] = A_2[i];
            }

            // A_1 goes through unchanged together with the resolved axis index.
            uint result = Module1.YeGetMonitorListNumWithCategory2(axisIndex, A_1, buffer);

            for (int i = 0; i < A_2.Length; i++)
            {
                A_2[i] = buffer[i];
            }

            Module1.delete(buffer, 4u);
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
            // A uint buffer sized and seeded from A_2, as in the other monitor list wrappers.
            uint count = (uint)A_2.Length;
            uint size = count <= 1073741823u ? count << 2 : uint.MaxValue;
            uint* buffer = (uint*)Module1.il(size);
            // The axis index comes from the component named by A_0.
            ushort axisIndex = (ushort)m_componentService.GetComponent(A_0).GetAxisIndex();

            for (int i = 0; i < A_2.Length; i++)
            {
                buffer[i] = A_2[i];
            }

            // A_1 picks the monitor definition list; the seeded buffer receives the setting
            // numbers.
            uint result = Module1.YeGetMonitorSettingNum(axisIndex, A_1, buffer);

            for (int i = 0; i < A_2.Length; i++)
            {
                A_2[i] = buffer[i];
            }

            Module1.delete(buffer, 4u);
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
            // All three values go through unchanged, and A_0 is taken as an axis number without a
            // lookup.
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
            // The component is resolved to its axis index, and A_1 is passed through as given.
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
            // A_0 is passed as the raw uint, as in the start and stop monitor wrappers.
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
            // A_0 is an axis number used directly. A_1 and A_2 are ushort flags passed as given,
            // and the ID buffer is sized and seeded from A_3.
            uint count = (uint)A_3.Length;
            uint size = count <= 1073741823u ? count << 2 : uint.MaxValue;
            uint* buffer = (uint*)Module1.il(size);

            for (int i = 0; i < A_3.Length; i++)
            {
                buffer[i] = A_3[i];
            }

            // The native side is not told the buffer length. A_3 keeps the length the caller gave
            // it.
            uint result = Module1.YeGetDisablePrmID(A_0, A_1, A_2, buffer);

            for (int i = 0; i < A_3.Length; i++)
            {
                // Copied back whatever the result.
                A_3[i] = buffer[i];
            }

            Module1.delete(buffer, 4u);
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
            // Same two-buffer scheme as YeGetServopackIdListIF, with the axis number A_0 added in
            // front.
            uint generationCount = (uint)A_1.Length;
            // Same overflow guard: counts up to 1073741823 give count * 4 bytes.
            uint generationSize = generationCount <= 1073741823u ? generationCount << 2 : uint.MaxValue;
            uint* generationBuffer = (uint*)Module1.il(generationSize);
            uint modelCount = (uint)A_2.Length;
            uint modelSize = modelCount <= 1073741823u ? modelCount << 2 : uint.MaxValue;
            uint* modelBuffer = (uint*)Module1.il(modelSize);

            // Both arrays are seeded before the call, so untouched slots keep their values.
            for (int i = 0; i < A_1.Length; i++)
            {
                generationBuffer[i] = A_1[i];
            }
            for (int i = 0; i < A_2.Length; i++)
            {
                modelBuffer[i] = A_2[i];
            }

            // Neither buffer length reaches the native side.
            uint result = Module1.YeGetGroupServopackIdList(A_0, generationBuffer, modelBuffer);

            // Both arrays are copied back regardless of the result.
            for (int i = 0; i < A_1.Length; i++)
            {
                A_1[i] = generationBuffer[i];
            }
            for (int i = 0; i < A_2.Length; i++)
            {
                A_2[i] = modelBuffer[i];
            }

            // Both buffers are passed to Module1.delete with the element size 4.
            Module1.delete(generationBuffer, 4u);
            Module1.delete(modelBuffer, 4u);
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
            // The component is resolved to its axis index. A_2 to A_4 go through unchanged, so the
            // parameter number is not range-checked here.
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
            // The axis index comes from the component, and A_1 passes through as the native time
            // value.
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
            // Same 12-byte YMOD entry layout and overflow guard as YeGetYmodListIF: type at 0, ID
            // at 4, version at 8.
            uint count = (uint)A_2.Length;
            // 357913941 * 12 = 4294967292 is the last size that fits a uint.
            uint size = count <= 357913941u ? count * 12u : uint.MaxValue;
            _ymod_info* buffer = (_ymod_info*)Module1.il(size);

            for (int i = 0; i < A_2.Length; i++)
            {
                // Each managed field is converted with Convert.ToUInt32 and stored as an int bit
                // pattern at its offset.
                byte* entry = (byte*)buffer + i * 12;
                *(int*)(entry + 4) = (int)Convert.ToUInt32(A_2[i].lYmodID);
                *(int*)entry = (int)Convert.ToUInt32(A_2[i].lYmofType);
                *(int*)(entry + 8) = (int)Convert.ToUInt32(A_2[i].lYmodVer);
            }

            // Unlike YeGetYmodListIF, there is no flag argument; only the two IDs and the buffer
            // are passed.
            uint result = Module1.YeGetOptionYmodList(A_0, A_1, buffer);

            for (int i = 0; i < A_2.Length; i++)
            {
                // Read back with the same offsets, reinterpreting each int as uint.
                byte* entry = (byte*)buffer + i * 12;
                A_2[i].lYmodID = (uint)*(int*)(entry + 4);
                A_2[i].lYmofType = (uint)*(int*)entry;
                A_2[i].lYmodVer = (uint)*(int*)(entry + 8);
            }

            // Passed to Module1.delete with the entry size 12.
            Module1.delete(buffer, 12u);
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
            // Uint buffer sized and seeded from A_4, with the usual 1073741823-element guard.
            uint count = (uint)A_4.Length;
            uint size = count <= 1073741823u ? count << 2 : uint.MaxValue;
            uint* buffer = (uint*)Module1.il(size);
            // Resolved once and used for the native call below.
            ushort axisIndex = (ushort)m_componentService.GetComponent(A_0).GetAxisIndex();

            for (int i = 0; i < A_4.Length; i++)
            {
                buffer[i] = A_4[i];
            }

            // The three ushort settings go through unchanged, together with the seeded buffer.
            uint result = Module1.YeStartSpecifiedMonitor(axisIndex, A_1, A_2, A_3, buffer);

            // A_4 receives whatever the native side left in the buffer, even on failure.
            for (int i = 0; i < A_4.Length; i++)
            {
                A_4[i] = buffer[i];
            }

            Module1.delete(buffer, 4u);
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
            // The axis index comes from the component, and A_1 picks the group to stop.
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
            // Only the resolved axis index is passed to the native flash-save call.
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
            // Starts empty, so A_1 ends up as the empty string whenever no servopack entry matches
            // or any step fails.
            string text = "";
            ushort num = 0;
            EvlavanServoOFF_MODEL_INFO[] array = null;
            // A nonzero return from the count call is taken as success here, and a count of 0
            // skips the search. The array is sized from that count, so it matches what the info
            // call will fill.
            if (YeGetOffServopackInfoNumberIF(ref num) != 0 && num > 0)
            {
                array = new EvlavanServoOFF_MODEL_INFO[num];
                // Every slot gets an object before the info call reads into it.
                for (int i = 0; i < num; i++)
                {
                    array[i] = new EvlavanServoOFF_MODEL_INFO();
                }
                // Again, a nonzero result counts as success. The array is passed by ref but keeps
                // its length.
                if (YeGetOffServopackInfoIF(ref array) != 0)
                {
                    for (int j = 0; j < num; j++)
                    {
                        EvlavanServoOFF_MODEL_INFO evlavanServoOFF_MODEL_INFO = array[j];
                        // A null entry stops the search.
                        if (evlavanServoOFF_MODEL_INFO == null)
                        {
                            break;
                        }
                        // The first entry whose lServoID equals A_0 wins and later duplicates are
                        // ignored. With IDs 5, 7, 7 and A_0 = 7, the image name comes from index
                        // 1.
                        if (evlavanServoOFF_MODEL_INFO.lServoID == A_0)
                        {
                            text = array[j].strSrvImageFile;
                            break;
                        }
                    }
                }
            }
            A_1 = text;
            // Always returns 0, whatever the native calls reported, so a caller learns of a failed
            // lookup only from an empty A_1.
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
            // Only the resolved axis index reaches the native begin call.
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
            // Resolves the component the same way as YeUserPrmBeginIF, so the same ID reaches the
            // same axis.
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
            // The adapter is built with mode 2 and drives the dialogs before the native
            // initialization. Every early return gives uint.MaxValue - 2 (4294967293) without
            // calling the native function.
            SafetyServoAdapter safetyServoAdapter = new SafetyServoAdapter(2);
            bool yn = false;
            // A component with safety parameters gets the alarm check and the yes/no input dialog.
            // Any other component gets the initial warning dialog for group A_1.
            if (safetyServoAdapter.CheckSefetyParameter(A_0))
            {
                ushort axisIndex = (ushort)m_componentService.GetComponent(A_0).GetAxisIndex();
                // An active safety-option alarm shows its message and ends the method before any
                // dialog appears.
                if (safetyServoAdapter.GetSafetyOptionAlarmInfo(axisIndex) == true)
                {
                    safetyServoAdapter.DispSafetyOptionAlarmMessage();
                    return uint.MaxValue - 2;
                }
                // A nonzero dialog result is treated as a cancel.
                if (safetyServoAdapter.ShowInputDialog(ref yn) != 0)
                {
                    return uint.MaxValue - 2;
                }
                // The value of Code is read and discarded.
                _ = safetyServoAdapter.Code;
                // The answer is stored as 1 or 0 in m_SafetyCheck; this method does not read it
                // back.
                m_SafetyCheck = ((yn == true) ? ((ushort)1) : ((ushort)0));
            }
            else if (safetyServoAdapter.ShowInitialWarningDialog(A_1) != 0)
            {
                return uint.MaxValue - 2;
            }
            // The progress window appears before the native call, on both the safety path and the
            // warning path.
            safetyServoAdapter.ShowProgressWindow();
            // The component is looked up again here because axisIndex exists only on the safety
            // path.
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
            // A null A_2 leaves the pointer null, and the native function then receives a null
            // pointer instead of a buffer.
            uint* buffer = null;
            ushort axisIndex = (ushort)m_componentService.GetComponent(A_0).GetAxisIndex();
            // A_1 is narrowed from uint to ushort, so only its low 16 bits reach the native call;
            // 65537 arrives as 1.
            ushort target = (ushort)A_1;
            if (A_2 != null)
            {
                // With an array, the buffer holds 4 bytes per element under the usual
                // 1073741823-element guard. It is not seeded.
                uint count = (uint)A_2.Length;
                uint size = count <= 1073741823u ? count << 2 : uint.MaxValue;
                buffer = (uint*)Module1.il(size);
            }

            // The native side gets no length, so A_2 must be long enough for the list it writes.
            uint result = Module1.YeUserPrmGetGroupPrmList(axisIndex, target, buffer);

            // The copy runs only when an array was passed.
            if (A_2 != null)
            {
                for (int i = 0; i < A_2.Length; i++)
                {
                    A_2[i] = buffer[i];
                }
            }
            // The native result is returned as it came.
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
            // Only the resolved axis index is passed.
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
            // Resolved the same way as YePassBeginIF.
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
            // A new Jaltavia is built for every call, so nothing carries over between calls. A_1
            // and A_2 are ref here but passed on as out, so the callee must overwrite them and
            // their incoming values are never read.
            Yesigma.Jaltavia jaltavia = new Yesigma.Jaltavia();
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
            // Only the axis index of the component reaches the native call.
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
            // Resolved the same way as YeProductBeginIF.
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
            // A_0 is narrowed to short without a component lookup, and any nonzero native value
            // reads as true. The U1 attribute marshals the bool as one byte for unmanaged callers.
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
            // The axis index comes from the component service.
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
            // Resolved the same way as YeTableEditBeginIF.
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
            // A_1 is narrowed from uint to ushort, so only its low 16 bits are passed along with
            // the resolved axis index.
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
            // Starts at 0, which is what the caller gets when the second call finds that a value
            // has changed.
            uint result = 0u;
            // Becomes false as soon as one current value differs from the snapshot taken when the
            // view opened.
            bool allMatched = true;
            ushort safetyPrmNum = 0;
            string serialNumber = null;
            string code = null;

            // Resolved before the adapter runs; the view and the native write use the same axis
            // index.
            ushort axisIndex = (ushort)m_componentService.GetComponent(A_0).GetAxisIndex();
            SafetyServoAdapter safetyServoAdapter = new SafetyServoAdapter(1);
            // The adapter, built with mode 1, sets safetyPrmNum, which sizes the two working lists
            // built below. If the adapter leaves it at 0, both lists are empty.
            safetyServoAdapter.GetSafetyParameterNum(A_2, ref A_3, ref safetyPrmNum);
            // Serial number and code start as null and are passed to the view as filled by the
            // adapter.
            safetyServoAdapter.GetServoIndex(A_0, ref serialNumber, ref code);

            // With safetyPrmNum 0, both lists are empty and the comparison loop below does
            // nothing, so allMatched stays true.
            uint[] idList = new uint[safetyPrmNum];
            EvlavanServoPRMVALUEINFO[] valueList = new EvlavanServoPRMVALUEINFO[safetyPrmNum];
            // Every value slot gets an object before the adapter fills it.
            for (int i = 0; i < safetyPrmNum; i++)
            {
                valueList[i] = new EvlavanServoPRMVALUEINFO();
            }
            // Fills idList and valueList for memory type A_2. A_3 and A_4 go to the adapter by ref
            // as well.
            safetyServoAdapter.GetSafetyParameter(A_2, ref A_3, ref A_4, ref idList, ref valueList);

            // Status 2 closes and disposes the old view first, then falls through to build a new
            // one in the same call.
            if (m_SOMPrmConfigViewStatus == 2)
            {
                // Close runs before Dispose, and Dispose runs only if the view implements
                // IDisposable.
                m_SOMPrmConfigView.Close();
                (m_SOMPrmConfigView as IDisposable)?.Dispose();
                m_SOMPrmConfigView = null;
                m_SOMPrmConfigViewStatus = 0;
            }

            // First call of a round: open a new view, give it the lists and record the current
            // values.
            if (m_SOMPrmConfigViewStatus == 0)
            {
                // Set before the view is built, so the cleanup at the end sees status 1 if Execute
                // returns false.
                m_SOMPrmConfigViewStatus = 1;
                // SetComponentId is called on the concrete type; the remaining setters go through
                // the interface field, which now refers to the same object.
                SOMPrmConfigView sOMPrmConfigView = new SOMPrmConfigView();
                m_SOMPrmConfigView = sOMPrmConfigView;
                sOMPrmConfigView.SetComponentId(A_0);
                m_SOMPrmConfigView.SetAxisIndex(axisIndex);
                m_SOMPrmConfigView.SetStatus(1);
                // The list size and the safety parameter count are both set from safetyPrmNum.
                m_SOMPrmConfigView.SetListNum(safetyPrmNum);
                m_SOMPrmConfigView.SetIdListPtr(ref idList);
                m_SOMPrmConfigView.SetSafetyPrmNum(safetyPrmNum);
                m_SOMPrmConfigView.SetDataListPtr(ref valueList);
                m_SOMPrmConfigView.SetAxisIndexInfo(ref serialNumber, ref code);

                // The snapshot is written through Module1.dz in 6-byte entries: success flag at 0
                // and value at 2. For 3 parameters that is 18 bytes, and the next call reads the
                // values back from the same pointer.
                Module1.dz = (_tagPRMVALUEINFO*)Module1.il(safetyPrmNum * 6u);
                for (int i = 0; i < safetyPrmNum; i++)
                {
                    // Each value is stored as an int; the comparison below reads it back in the
                    // same form.
                    byte* entry = (byte*)Module1.dz + i * 6;
                    *(int*)(entry + 2) = (int)valueList[i].lValue;
                    *(ushort*)entry = valueList[i].nSuccess;
                }

                // Execute true gives 1; anything else gives 4294967293, the same value as
                // uint.MaxValue - 2 in the dialog method. Any result other than 1 leads to the
                // cleanup at the end.
                result = (m_SOMPrmConfigView.Execute() == true) ? 1u : 4294967293u;
            }
            else
            {
                // Second call: the drive's current values are compared with the snapshot.
                // errorIdList gets the ID of each changed entry and 0 for unchanged ones. Stored
                // 10, 20 against current 10, 25 with IDs 100, 200 give errorIdList 0, 200 and
                // allMatched false.
                uint[] errorIdList = new uint[safetyPrmNum];
                for (int i = 0; i < safetyPrmNum; i++)
                {
                    byte* entry = (byte*)Module1.dz + i * 6;
                    // Both sides are compared as ints, the form in which the snapshot was stored.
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

                // The view receives the error list even when every entry is 0.
                m_SOMPrmConfigView.SetSafetyInputErrorIdxPtr(ref errorIdList);
                if (allMatched)
                {
                    // Only when every value still matches are the parameters written, through the
                    // private batch helper, with this call's count and lists. A_5 and A_6 receive
                    // the native list addresses.
                    result = YeSafetyOptionSetPrmValue(A_0, A_1, safetyPrmNum, ref idList, ref valueList, ref A_5, ref A_6);
                }
                else
                {
                    // A mismatch resets the status to 0 so that the next call opens a fresh view,
                    // and result stays 0.
                    m_SOMPrmConfigViewStatus = 0;
                }
            }

            // Runs when the status is still 1 and the result is not 1, either after a failed
            // Execute or after a second-call write that did not return 1. After a successful
            // Execute the view stays open with status 1.
            if (m_SOMPrmConfigViewStatus == 1 && result != 1u)
            {
                (m_SOMPrmConfigView as IDisposable)?.Dispose();
                // Dropping the reference and resetting to 0 makes the next call start a new round.
                m_SOMPrmConfigView = null;
                m_SOMPrmConfigViewStatus = 0;
            }

            // Returns 1, 4294967293, 0 or the native write result, depending on the path taken.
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
            // Only the resolved axis index reaches the native initialization.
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
            // Resolved the same way as the other safety-option wrappers.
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
            // No component lookup: A_0 is narrowed straight to ushort and passed on.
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
            // Same as YeSafetyOptionAlarmBeginIF: A_0 is narrowed without a lookup.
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
            // A_0 is narrowed to ushort and A_1 from int to short, so only the low 16 bits of each
            // reach the native call.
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
            // The lookup is split over two locals here, but the effect matches the one-line
            // wrappers: the component's axis index, narrowed to ushort.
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
            // Same two-step resolution as YeOneParaBeginIF.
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
            // Resolved the same way as YeOneParaBeginIF, so the same component ID reaches the same
            // axis.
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
            // Notch frequencies are ushorts, so the buffer takes 2 bytes per element, with the
            // same 2147483647-element guard as the function-support list.
            uint count = (uint)A_1.Length;
            uint size = count <= 2147483647u ? count << 1 : uint.MaxValue;
            ushort* buffer = (ushort*)Module1.il(size);
            // Resolved before the copy in and reused for the call.
            ushort axisIndex = (ushort)m_componentService.GetComponent(A_0).GetAxisIndex();

            // Seeded from A_1, so slots the native side does not write keep their values.
            for (int i = 0; i < A_1.Length; i++)
            {
                buffer[i] = A_1[i];
            }

            // The native side gets no length for the buffer.
            uint result = Convert.ToUInt32(Module1.YeOneParaGetNotch(axisIndex, buffer));

            for (int i = 0; i < A_1.Length; i++)
            {
                A_1[i] = buffer[i];
            }

            // Passed to Module1.delete with 2, the ushort size.
            Module1.delete(buffer, 2u);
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
            // Uint buffer sized and seeded from A_3, 4 bytes per ID.
            uint count = (uint)A_3.Length;
            uint size = count <= 1073741823u ? count << 2 : uint.MaxValue;
            uint* buffer = (uint*)Module1.il(size);
            // The axis index is resolved once for the call below.
            ushort axisIndex = (ushort)m_componentService.GetComponent(A_0).GetAxisIndex();

            for (int i = 0; i < A_3.Length; i++)
            {
                buffer[i] = A_3[i];
            }

            // A_1 is passed as the full uint. A caller wanting the summary's -1 passes 4294967295,
            // the uint form of -1.
            uint result = Convert.ToUInt32(Module1.YeOneParaGetPrmID(axisIndex, A_1, A_2, buffer));

            // A_3 is overwritten from the buffer regardless of the result.
            for (int i = 0; i < A_3.Length; i++)
            {
                A_3[i] = buffer[i];
            }

            // Passed to Module1.im, as in the AATEx and AdvTune2 ID list wrappers.
            Module1.im(buffer);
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
            // Only the resolved axis index is passed.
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
            // The axis index comes from the component, as in the other single-parameter wrappers.
            NorroBex.Infrastructure.Interfaces.IComponent component = m_componentService.GetComponent(A_0);
            ushort axisIndex = (ushort)component.GetAxisIndex();
            return Convert.ToUInt32(Module1.YeOneParaNotchManualStart(axisIndex));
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
            // A_1 goes through as a uint next to the resolved axis index.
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
            // A_1 and A_2 go through unchanged; the summary above suggests 0 for A_2 when no
            // frequency is given.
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
            // A_1 to A_4 are passed in the order given after the resolved axis index.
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
            // Same argument order as YeOneParaSetLevel2IF. A_4 is passed as one ushort.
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
            // A_1 goes to the native call as a uint.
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
            // Only the resolved axis index is passed.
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
            // Only the resolved axis index is passed.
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
            // The axis index comes from the component named by A_0.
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
            // Resolved the same way as YeSResetBeginIF.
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
            // Resolved the same way as the other reset wrappers.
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
            // Only the resolved axis index reaches the native call.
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
            // The component's axis index is the only argument.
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
            // A_0 is an axis number passed directly; the component service is not consulted.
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
            // A_1 and A_2 are bit patterns passed as given after the resolved axis index.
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
            // Only the axis index of the component is passed.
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
            // Resolved the same way as YeIOChkStartForcedModeIF.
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
            // The axis index comes from the component service.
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
            // Resolved the same way as YeSigmaLinkIIBeginIF.
            NorroBex.Infrastructure.Interfaces.IComponent component = m_componentService.GetComponent(A_0);
            ushort axisIndex = (ushort)component.GetAxisIndex();
            return Convert.ToUInt32(Module1.YeSigmaLinkIIEnd(axisIndex));
        }

        //
        // 要約:
        //     YeDaoInitialize
        public virtual void YeDaoInitializeIF()
        {
            // Takes no arguments and returns nothing, so the caller cannot see whether the native
            // call succeeded.
            Module1.YeDaoInitialize();
        }

        //
        // 要約:
        //     YeDaoTerminate
        public virtual void YeDaoTerminateIF()
        {
            // Like YeDaoInitializeIF, the method is void and reports nothing back.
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
            // A_0 is cast from int to uint, so a negative index such as -1 arrives as 4294967295.
            Module1.YeSetTlsSlot((uint)A_0);
        }

        //
        // 要約:
        //     YeGetTlsSlotIF()
        public void YeGetTlsSlotIF()
        {
            // The method is void, so the caller gets nothing back from this call.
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
            // Only the resolved axis index is passed.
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
            // Resolved the same way as YeIOChkBeginIF.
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
            // The axis index of the component is the only argument.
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
            // Resolved the same way as YeAnomalyDetectionBeginIF.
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
            // A_1 goes through as given after the resolved axis index.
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
            // Only the axis index is passed.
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
            // A_1 passes through as the native flag.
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
            // A_1 passes through as the transfer setting.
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
            // Only the resolved axis index reaches the native request.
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
            // Resolved the same way as the start request.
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
            // Only the axis index is passed.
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
            // A_1 passes through as the sample number.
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
            // ushort buffer sized from data at 2 bytes per element. It is not seeded: the native
            // call writes into it and every element is then copied out.
            uint count = (uint)data.Length;
            uint size = count <= 2147483647u ? count << 1 : uint.MaxValue;
            ushort* buffer = (ushort*)Module1.il(size);
            // Resolved before the native call.
            ushort axisIndex = (ushort)m_componentService.GetComponent(A_0).GetAxisIndex();

            // The native side is not told the buffer length, so data must be at least as long as
            // what it writes.
            uint result = Module1.YeAnomalyDetectionGetMaharaData(axisIndex, A_1, buffer);

            // data is overwritten whatever the result.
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
            // Only the resolved axis index is passed.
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
            // Two-step resolution of the axis index, as in the one-parameter tuning wrappers.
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
            // Resolved the same way as YeInertiaBeginIF.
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
            // Only the axis index reaches the native abort.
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
            // The axis index comes from the component named by A_0.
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
            // Resolved the same way as YeAATExBeginIF.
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
            // A null A_1 sends a null pointer. Otherwise each managed entry becomes a 387-byte
            // native record: value at 0, a 128-byte name at 4 and a 255-byte comment at 132 (4 +
            // 128 + 255 = 387).
            AATEX_GAINLEVELLIST* buffer = null;
            ushort axisIndex = (ushort)m_componentService.GetComponent(A_0).GetAxisIndex();
            if (A_1 != null)
            {
                uint count = (uint)A_1.Length;
                // 11098106 * 387 = 4294967022 is the largest such size that fits a uint; one more
                // element would pass uint.MaxValue.
                uint size = count <= 11098106u ? count * 387u : uint.MaxValue;
                buffer = (AATEX_GAINLEVELLIST*)Module1.il(size);
                for (int i = 0; i < A_1.Length; i++)
                {
                    // Entry i starts at i * 387, so entry 2 starts at byte 774.
                    byte* entry = (byte*)buffer + i * 387;
                    *(int*)entry = (int)A_1[i].value;
                    // Both texts are written into their fixed fields through CopyString, with the
                    // field length as the limit.
                    CopyString((sbyte*)(entry + 4), A_1[i].name, 128);
                    CopyString((sbyte*)(entry + 132), A_1[i].comment, 255);
                }
            }

            // The native side gets the axis index and the buffer, or null, but no count.
            uint result = Module1.YeAATExGetFilterTypeList(axisIndex, buffer);

            // Copied back only when a buffer exists, that is, when A_1 was not null.
            if (buffer != null)
            {
                for (int i = 0; i < A_1.Length; i++)
                {
                    byte* entry = (byte*)buffer + i * 387;
                    // Value, name and comment are all refreshed from the native record.
                    A_1[i].value = (uint)*(int*)entry;
                    A_1[i].name = ConvString((sbyte*)(entry + 4), 128);
                    A_1[i].comment = ConvString((sbyte*)(entry + 132), 255);
                }
            }

            // Module1.im also receives null when A_1 was null.
            Module1.im(buffer);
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
            // Same 387-byte record layout and null handling as YeAATExGetFilterTypeListIF.
            AATEX_GAINLEVELLIST* buffer = null;
            ushort axisIndex = (ushort)m_componentService.GetComponent(A_0).GetAxisIndex();
            if (A_1 != null)
            {
                uint count = (uint)A_1.Length;
                // Same 11098106-element guard as the filter-type list.
                uint size = count <= 11098106u ? count * 387u : uint.MaxValue;
                buffer = (AATEX_GAINLEVELLIST*)Module1.il(size);
                for (int i = 0; i < A_1.Length; i++)
                {
                    // Value at 0, name at 4 and comment at 132 in each 387-byte entry.
                    byte* entry = (byte*)buffer + i * 387;
                    *(int*)entry = (int)A_1[i].value;
                    CopyString((sbyte*)(entry + 4), A_1[i].name, 128);
                    CopyString((sbyte*)(entry + 132), A_1[i].comment, 255);
                }
            }

            // The buffer, or null, goes to the native gain-level call without a count.
            uint result = Module1.YeAATExGetGainLevelList(axisIndex, buffer);

            // Read back only when A_1 was given.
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

            // Receives null too when no array was passed.
            Module1.im(buffer);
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
            // Same 387-byte layout and null handling as the other AATEx lists.
            AATEX_GAINLEVELLIST* buffer = null;
            ushort axisIndex = (ushort)m_componentService.GetComponent(A_0).GetAxisIndex();
            if (A_1 != null)
            {
                uint count = (uint)A_1.Length;
                // Same size guard: 11098106 * 387 = 4294967022.
                uint size = count <= 11098106u ? count * 387u : uint.MaxValue;
                buffer = (AATEX_GAINLEVELLIST*)Module1.il(size);
                for (int i = 0; i < A_1.Length; i++)
                {
                    // Each entry is written at i * 387 with the same three fields.
                    byte* entry = (byte*)buffer + i * 387;
                    *(int*)entry = (int)A_1[i].value;
                    CopyString((sbyte*)(entry + 4), A_1[i].name, 128);
                    CopyString((sbyte*)(entry + 132), A_1[i].comment, 255);
                }
            }

            // Only the native function differs from YeAATExGetGainLevelListIF.
            uint result = Module1.YeAATExGetGainLevelListNctV(axisIndex, buffer);

            // Read back only when a buffer exists.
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

            // Called for the null case as well.
            Module1.im(buffer);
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
            // Uint buffer sized and seeded from A_2, 4 bytes per ID.
            uint count = (uint)A_2.Length;
            uint size = count <= 1073741823u ? count << 2 : uint.MaxValue;
            uint* buffer = (uint*)Module1.il(size);
            // Resolved once for the call below.
            ushort axisIndex = (ushort)m_componentService.GetComponent(A_0).GetAxisIndex();

            for (int i = 0; i < A_2.Length; i++)
            {
                buffer[i] = A_2[i];
            }

            // A_1 selects the gain-level setting and goes through unchanged.
            uint result = Module1.YeAATExGetPrmIDList(axisIndex, A_1, buffer);

            // A_2 is overwritten whatever the result.
            for (int i = 0; i < A_2.Length; i++)
            {
                A_2[i] = buffer[i];
            }

            // Passed to Module1.im.
            Module1.im(buffer);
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
            // A_1 passes through as the confirmation flag.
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
            // Only the axis index is passed.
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
            // Resolved the same way as YeAdvTune2BeginIF.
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
            // A_1 is cast from uint to int, so values above 2147483647 arrive negative; 4294967295
            // becomes -1.
            NorroBex.Infrastructure.Interfaces.IComponent component = m_componentService.GetComponent(A_0);
            ushort axisIndex = (ushort)component.GetAxisIndex();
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
            // Only the axis index reaches the native abort.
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
            // A null A_1 sends a null pointer. Otherwise each entry is 132 bytes: the value at 0
            // and a 128-byte name at 4.
            ADVTUNE2_MODELIST* buffer = null;
            ushort axisIndex = (ushort)m_componentService.GetComponent(A_0).GetAxisIndex();
            if (A_1 != null)
            {
                uint count = (uint)A_1.Length;
                // 32537631 * 132 = 4294967292 is the last size that fits a uint.
                uint size = count <= 32537631u ? count * 132u : uint.MaxValue;
                buffer = (ADVTUNE2_MODELIST*)Module1.il(size);
                for (int i = 0; i < A_1.Length; i++)
                {
                    // Entry i starts at i * 132.
                    byte* entry = (byte*)buffer + i * 132;
                    *(int*)entry = (int)A_1[i].value;
                    CopyString((sbyte*)(entry + 4), A_1[i].name, 128);
                }
            }

            // No count reaches the native side.
            uint result = Module1.YeAdvTune2GetModeList(axisIndex, buffer);

            // Read back only when A_1 was given.
            if (buffer != null)
            {
                for (int i = 0; i < A_1.Length; i++)
                {
                    byte* entry = (byte*)buffer + i * 132;
                    A_1[i].value = (uint)*(int*)entry;
                    A_1[i].name = ConvString((sbyte*)(entry + 4), 128);
                }
            }

            // Also called when the pointer is null.
            Module1.im(buffer);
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
            // The same 387-byte layout as the AATEx lists. After the call the name and comment are
            // read back from offsets 4 and 132.
            ADVTUNE2_GAINLEVELLIST* buffer = null;
            ushort axisIndex = (ushort)m_componentService.GetComponent(A_0).GetAxisIndex();
            if (A_1 != null)
            {
                uint count = (uint)A_1.Length;
                // Guard as in the other 387-byte lists.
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

            // The buffer, or null, goes to the native call without a count.
            uint result = Module1.YeAdvTune2GetGainLevelList(axisIndex, buffer);

            // Read back only when a buffer was built.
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

            // Called for the null case as well.
            Module1.im(buffer);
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
            // Uint buffer sized and seeded from A_2, as in the AATEx ID list.
            uint count = (uint)A_2.Length;
            uint size = count <= 1073741823u ? count << 2 : uint.MaxValue;
            uint* buffer = (uint*)Module1.il(size);
            // Resolved once for the call.
            ushort axisIndex = (ushort)m_componentService.GetComponent(A_0).GetAxisIndex();

            for (int i = 0; i < A_2.Length; i++)
            {
                buffer[i] = A_2[i];
            }

            // A_1 selects the gain-level setting.
            uint result = Module1.YeAdvTune2GetPrmIDList(axisIndex, A_1, buffer);

            // Copied back regardless of the result.
            for (int i = 0; i < A_2.Length; i++)
            {
                A_2[i] = buffer[i];
            }

            // Passed to Module1.im.
            Module1.im(buffer);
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
            // A_1 passes through as the confirmation flag.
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
            // Same 387-byte layout and null handling as the other gain-level lists.
            ADVTUNE2_GAINLEVELLIST* buffer = null;
            ushort axisIndex = (ushort)m_componentService.GetComponent(A_0).GetAxisIndex();
            if (A_1 != null)
            {
                uint count = (uint)A_1.Length;
                // Same 11098106-element guard.
                uint size = count <= 11098106u ? count * 387u : uint.MaxValue;
                buffer = (ADVTUNE2_GAINLEVELLIST*)Module1.il(size);
                for (int i = 0; i < A_1.Length; i++)
                {
                    // Value, name and comment are written at 0, 4 and 132.
                    byte* entry = (byte*)buffer + i * 387;
                    *(int*)entry = (int)A_1[i].value;
                    CopyString((sbyte*)(entry + 4), A_1[i].name, 128);
                    CopyString((sbyte*)(entry + 132), A_1[i].comment, 255);
                }
            }

            // No count reaches the native filter-type call.
            uint result = Module1.YeAdvTune2GetFilterTypeList(axisIndex, buffer);

            // Read back only when a buffer exists.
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

            // Called for the null case too.
            Module1.im(buffer);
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
            // Same 387-byte layout as YeAdvTune2GetFilterTypeListIF.
            ADVTUNE2_GAINLEVELLIST* buffer = null;
            ushort axisIndex = (ushort)m_componentService.GetComponent(A_0).GetAxisIndex();
            if (A_1 != null)
            {
                uint count = (uint)A_1.Length;
                // Same guard.
                uint size = count <= 11098106u ? count * 387u : uint.MaxValue;
                buffer = (ADVTUNE2_GAINLEVELLIST*)Module1.il(size);
                for (int i = 0; i < A_1.Length; i++)
                {
                    // Entries are written at i * 387.
                    byte* entry = (byte*)buffer + i * 387;
                    *(int*)entry = (int)A_1[i].value;
                    CopyString((sbyte*)(entry + 4), A_1[i].name, 128);
                    CopyString((sbyte*)(entry + 132), A_1[i].comment, 255);
                }
            }

            // Only the native function differs from the filter-type list.
            uint result = Module1.YeAdvTune2GetGainLevelListNctV(axisIndex, buffer);

            // Read back only when A_1 was given.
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

            // Also called with a null pointer.
            Module1.im(buffer);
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
            // Only the axis index is passed.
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
            // Resolved the same way as YePrgJogBeginIF.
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
            // A_1 goes through as the operating mode.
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
            // Only the axis index reaches the native halt.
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
            // A null A_2 sends a null pointer. Otherwise each entry is 14 bytes: funcID at 0,
            // paramID at 4, then nibblePos, type and write as 2-byte values at 8, 10 and 12.
            tagPJOGPARAM* buffer = null;
            ushort axisIndex = (ushort)m_componentService.GetComponent(A_0).GetAxisIndex();
            if (A_2 != null)
            {
                uint count = (uint)A_2.Length;
                // 306783378 * 14 = 4294967292 is the largest size that fits a uint.
                uint size = count <= 306783378u ? count * 14u : uint.MaxValue;
                buffer = (tagPJOGPARAM*)Module1.il(size);
                for (int i = 0; i < A_2.Length; i++)
                {
                    // Entry i starts at i * 14, so entry 3 starts at byte 42.
                    byte* entry = (byte*)buffer + i * 14;
                    *(int*)entry = (int)A_2[i].funcID;
                    *(int*)(entry + 4) = (int)A_2[i].paramID;
                    *(short*)(entry + 8) = A_2[i].nibblePos;
                    *(short*)(entry + 10) = A_2[i].type;
                    *(short*)(entry + 12) = A_2[i].write;
                }
            }

            // A_1 passes through with the buffer, or null; no count is passed.
            uint result = Module1.YePrgJogGetPrmList(axisIndex, A_1, buffer);

            // Read back only when A_2 was given.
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

            // Called for the null case as well.
            Module1.im(buffer);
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
            // Only the axis index is passed.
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
            // Resolved the same way as YeJogBeginIF.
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
            // A_1 is narrowed from uint to ushort, so only its low 16 bits are sent.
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
            // Only the resolved axis index is passed.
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
            // Two-step resolution; A_1 passes through as the index.
            NorroBex.Infrastructure.Interfaces.IComponent component = m_componentService.GetComponent(A_0);
            ushort axisIndex = (ushort)component.GetAxisIndex();
            // The native result is already a uint, so the Convert.ToUInt32 on the next line leaves
            // it unchanged.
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
            // A_1 and A_2 go through unchanged after the resolved axis index.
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
            // Only the axis index reaches the native check.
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
            // Only the axis index is passed.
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
            // Resolved the same way as YeFFTBeginIF.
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
            // The component's axis index is the only argument.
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
            // Resolved the same way as YeTableRunBeginIF.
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
            // Only the axis index is passed.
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
            // Only the axis index is passed.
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
            // A_1 is narrowed to ushort; A_2 passes through as a uint.
            NorroBex.Infrastructure.Interfaces.IComponent component = m_componentService.GetComponent(A_0);
            ushort axisIndex = (ushort)component.GetAxisIndex();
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
            // Only the axis index reaches the native trace start-up.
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
            // Resolved the same way as YeMaTraceBeginIF.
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
            // A_1 passes through as the trigger value.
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
            // Only the axis index is passed.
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
            // Convert.ToInt32 turns the bool into 1 for true and 0 for false before the native
            // call.
            NorroBex.Infrastructure.Interfaces.IComponent component = m_componentService.GetComponent(A_0);
            ushort axisIndex = (ushort)component.GetAxisIndex();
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
            // Trace data is doubles, 8 bytes each. 536870911 * 8 = 4294967288 is the last size
            // that fits a uint.
            uint count = (uint)trace.Length;
            uint size = count <= 536870911u ? count << 3 : uint.MaxValue;
            double* buffer = (double*)Module1.il(size);
            // Resolved before the native call.
            ushort axisIndex = (ushort)m_componentService.GetComponent(A_0).GetAxisIndex();

            // The buffer is not seeded and its length is not passed, so trace must be as long as
            // the data the native side writes.
            uint result = Module1.YeMaTraceGetTraceData(axisIndex, A_1, A_2, buffer);

            // trace is overwritten whatever the result.
            for (int i = 0; i < trace.Length; i++)
            {
                trace[i] = buffer[i];
            }
            Module1.im(buffer);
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
            // The 100-byte record comes from Module1.@new. Its layout: id at 0, eight ushort trace
            // selectors from 4 to 18, a 50-byte name at 20 and a 30-byte unit name at 70 (70 + 30
            // = 100).
            ushort axisIndex = (ushort)m_componentService.GetComponent(A_0).GetAxisIndex();
            trace_option* ptr = (trace_option*)Module1.@new(100u);
            // A_1 passes through as the unit number.
            uint result = Module1.YeMaTraceGetOptionInfo(axisIndex, A_1, ptr);

            // Every field of A_2 is read back whatever the result.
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

            // Passed to Module1.delete with the record size 100.
            Module1.delete(ptr, 100u);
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
            // When the component reports the panel-command flag, the method returns 1 without
            // asking the drive.
            NorroBex.Infrastructure.Interfaces.IComponent component = m_componentService.GetComponent(A_0);
            if (component.GetIsPnlCommandFlag() == true)
            {
                return 1u;
            }
            // Otherwise the axis index is resolved and the native check decides.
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
            // A_1 passes through as the reason argument.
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
            // Only the axis index is passed.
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
            // Only the axis index reaches the native trace start-up.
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
            // Resolved the same way as YeRippleTraceBeginIF.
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
            // A_1 (trigger) and A_2 (trace type) go through unchanged.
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
            // Only the axis index is passed.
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
            // The uint mode and the bool flag are both narrowed to ushort before the native call.
            NorroBex.Infrastructure.Interfaces.IComponent component = m_componentService.GetComponent(A_0);
            ushort axisIndex = (ushort)component.GetAxisIndex();
            // Only the low 16 bits of A_1 survive; 65536 arrives as 0.
            ushort traceMode = (ushort)A_1;
            // true becomes 1 and false becomes 0.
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
            // Same double buffer scheme as YeMaTraceGetTraceDataIF: 8 bytes per element and no
            // seeding.
            uint count = (uint)trace.Length;
            uint size = count <= 536870911u ? count << 3 : uint.MaxValue;
            double* buffer = (double*)Module1.il(size);
            // Resolved before the call.
            ushort axisIndex = (ushort)m_componentService.GetComponent(A_0).GetAxisIndex();

            // No length reaches the native side.
            uint result = Module1.YeRippleTraceGetTraceData(axisIndex, A_1, A_2, buffer);

            // trace is overwritten regardless of the result.
            for (int i = 0; i < trace.Length; i++)
            {
                trace[i] = buffer[i];
            }
            Module1.im(buffer);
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
            // A_1 passes through as the fill value.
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
            // A_1 is narrowed from uint to ushort before the native write.
            NorroBex.Infrastructure.Interfaces.IComponent component = m_componentService.GetComponent(A_0);
            ushort axisIndex = (ushort)component.GetAxisIndex();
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
            // A_1 and A_2 go through unchanged after the axis index.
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
            // A_3 counts 4-byte units here: the native buffer holds A_3 * 4 bytes, so A_3 = 8
            // gives 32 bytes, and the same number of bytes is later copied into A_4.
            byte* buffer = (byte*)Module1.il(A_3 * 4u);
            // A_0 to A_3 go through unchanged, with the buffer passed as a uint pointer.
            uint result = Convert.ToUInt32(Module1.YeCommandTraceComm(A_0, A_1, A_2, A_3, (uint*)buffer));
            // Bytes are copied into A_4 only when the native result is 0, the success value this
            // method checks for. A_4 must hold at least A_3 * 4 bytes.
            if (result == 0u)
            {
                for (uint i = 0u; i < A_3 * 4u; i++)
                {
                    A_4[(int)i] = buffer[i];
                }
            }
            // The pointer is tested before it is passed to Module1.im.
            if (buffer != null)
            {
                Module1.im(buffer);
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
            // All five values go through unchanged; no component lookup is made.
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
            // The size passed to Module1.il is A_2, and the copy below uses the same A_2 as its
            // byte count.
            uint* buffer = (uint*)Module1.il(A_2);
            uint result = Convert.ToUInt32(Module1.YeCommandGetData(A_0, A_1, A_2, buffer));
            // On a native result of 0, A_2 bytes are copied from the buffer into A_3, so A_3 must
            // hold at least that many.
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
            // The enum goes through int to ushort, so its numeric value must lie within 0 to 65535
            // to arrive unchanged.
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
            // Both numbers pass through unchanged.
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
            // Same enum conversion as YeParameterDownloadUploadBeginIF.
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
            // The first A_1 bytes of A_0 go into a native buffer of A_1 bytes. If A_0 is shorter,
            // the indexing throws IndexOutOfRangeException before the native call.
            byte* buffer = (byte*)Module1.il(A_1);
            for (uint i = 0u; i < A_1; i++)
            {
                buffer[i] = A_0[(int)i];
            }
            // A_2 is handed to the native CRC routine as the starting value, and the 16-bit result
            // is returned.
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
            // Same copy as the CRC16 wrapper: A_1 bytes from A_0 into a native buffer of that
            // size.
            byte* buffer = (byte*)Module1.il(A_1);
            for (uint i = 0u; i < A_1; i++)
            {
                buffer[i] = A_0[(int)i];
            }
            // A_3 is narrowed to a byte, so only its low 8 bits reach the native call; 256 arrives
            // as 0.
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
            // A_0 is narrowed to ushort without a component lookup.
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
            // Returns the native ushort directly, with no conversion.
            return Module1.YeGetDeviceID();
        }

        //
        // 要約:
        //     ネイティブの文字列（char配列）をstringに変換する。
        //
        // パラメーター:
        //   A_0:
        //     [入力]文字列の先頭
        //
        //   A_1:
        //     [入力]配列の長さ（バイト）
        //
        // 戻り値型:
        //     [System.String]
        private static unsafe string ConvString(sbyte* A_0, int A_1)
        {
            // The text ends at the first NUL or at A_1 bytes, whichever comes first.
            return Module1.GetString(A_0, A_1);
        }

        //
        // 要約:
        //     stringをネイティブの文字列（char配列）にコピーする。
        //
        // パラメーター:
        //   A_0:
        //     [出力]コピー先の先頭
        //
        //   A_1:
        //     [入力]コピーする文字列
        //
        //   A_2:
        //     [入力]配列の長さ（バイト）
        private static unsafe void CopyString(sbyte* A_0, string A_1, int A_2)
        {
            // A longer text is cut so that the closing NUL still fits in A_2 bytes.
            Module1.PutString(A_0, A_1, A_2);
        }

        //
        // 要約:
        //     軸情報構造体をネイティブの軸情報（654バイト）に書き込む。
        //
        // パラメーター:
        //   A_0:
        //     [出力]ネイティブの軸情報
        //
        //   A_1:
        //     [入力]軸情報構造体
        private static unsafe void WriteAxisInfo(byte* A_0, EvlavanServoAXIS_INFO A_1)
        {
            *(ushort*)A_0 = A_1.axis;
            *(ushort*)(A_0 + 2) = A_1.axis_no;
            *(uint*)(A_0 + 4) = A_1.servo;
            // Texts sit in fixed fields: the 64-byte servo name starts at 8, so the next value
            // starts at 72 (8 + 64).
            CopyString((sbyte*)(A_0 + 8), A_1.servo_str, 64);
            *(uint*)(A_0 + 72) = A_1.y_mod;
            *(uint*)(A_0 + 76) = A_1.version;
            *(uint*)(A_0 + 80) = A_1.devversion;
            *(uint*)(A_0 + 84) = A_1.capacity;
            *(uint*)(A_0 + 88) = A_1.option;
            // The option name takes 92 to 155, so op_y_mod starts at 156.
            CopyString((sbyte*)(A_0 + 92), A_1.option_str, 64);
            *(uint*)(A_0 + 156) = A_1.op_y_mod;
            *(uint*)(A_0 + 160) = A_1.op_version;
            *(uint*)(A_0 + 164) = A_1.motor;
            // The motor name takes 168 to 231.
            CopyString((sbyte*)(A_0 + 168), A_1.motor_str, 64);
            *(uint*)(A_0 + 232) = A_1.encoder;
            *(uint*)(A_0 + 236) = A_1.en_version;
            *(ushort*)(A_0 + 240) = A_1.spec_ver;
            *(uint*)(A_0 + 242) = A_1.sv_control_type;
            // Fields follow each other with no gaps: the 2-byte spec_ver at 240 puts
            // sv_control_type at 242 and the 32-byte serial number at 246.
            CopyString((sbyte*)(A_0 + 246), A_1.cSerialNo, 32);
            *(uint*)(A_0 + 278) = A_1.lSeriesID;
            *(ushort*)(A_0 + 282) = A_1.nOptionNum;
            // Three 92-byte option slots follow at offset 284. Slots the array does not hold stay
            // zero.
            for (int i = 0; i < 3 && i < A_1.clsOption.Length; i++)
            {
                // Slot i starts at 284 + i * 92, so the three slots end at 560 (284 + 276), where
                // exaddr begins.
                byte* option = A_0 + 284 + i * 92;
                // Array entries are read as given, so a null option object in the first three
                // positions would fail here.
                EvlavanServoOPTION_INFO info = A_1.clsOption[i];
                *(ushort*)option = info.nType;
                *(uint*)(option + 2) = info.option;
                // Within a slot the 64-byte option name takes 6 to 69.
                CopyString((sbyte*)(option + 6), info.option_str, 64);
                *(uint*)(option + 70) = info.op_y_mod;
                *(uint*)(option + 74) = info.op_version;
                *(uint*)(option + 78) = info.op_ymod_type;
                *(uint*)(option + 82) = info.op_ymod_version;
                *(ushort*)(option + 86) = info.nExtension;
                *(uint*)(option + 88) = info.op_support;
            }
            *(ushort*)(A_0 + 560) = A_1.exaddr;
            *(uint*)(A_0 + 562) = A_1.inputMask;
            *(uint*)(A_0 + 566) = A_1.outputMask;
            *(uint*)(A_0 + 570) = A_1.y_mod_version;
            *(uint*)(A_0 + 574) = A_1.y_mod_type;
            *(uint*)(A_0 + 578) = A_1.servo_state;
            // logicalName takes 582 to 613 and motor_serial_no 622 to 653, so the record ends at
            // 654 bytes, the size the callers reserve.
            CopyString((sbyte*)(A_0 + 582), A_1.logicalName, 32);
            *(uint*)(A_0 + 614) = A_1.op_version2;
            *(uint*)(A_0 + 618) = A_1.search_cm_servoid;
            // This is the last field written.
            CopyString((sbyte*)(A_0 + 622), A_1.motor_serial_no, 32);
        }

        //
        // 要約:
        //     ネイティブの軸情報（654バイト）を軸情報構造体に読み込む。
        //
        // パラメーター:
        //   A_0:
        //     [入力]ネイティブの軸情報
        //
        //   A_1:
        //     [出力]軸情報構造体
        private static unsafe void ReadAxisInfo(byte* A_0, EvlavanServoAXIS_INFO A_1)
        {
            // Mirror of WriteAxisInfo: each field is read from the offset at which it is written.
            // A_1 is filled in place, so it must not be null.
            A_1.axis = *(ushort*)A_0;
            A_1.axis_no = *(ushort*)(A_0 + 2);
            A_1.servo = *(uint*)(A_0 + 4);
            // Every text field is read with its fixed field length as the limit.
            A_1.servo_str = ConvString((sbyte*)(A_0 + 8), 64);
            A_1.y_mod = *(uint*)(A_0 + 72);
            A_1.version = *(uint*)(A_0 + 76);
            A_1.devversion = *(uint*)(A_0 + 80);
            A_1.capacity = *(uint*)(A_0 + 84);
            A_1.option = *(uint*)(A_0 + 88);
            A_1.option_str = ConvString((sbyte*)(A_0 + 92), 64);
            A_1.op_y_mod = *(uint*)(A_0 + 156);
            A_1.op_version = *(uint*)(A_0 + 160);
            A_1.motor = *(uint*)(A_0 + 164);
            A_1.motor_str = ConvString((sbyte*)(A_0 + 168), 64);
            A_1.encoder = *(uint*)(A_0 + 232);
            A_1.en_version = *(uint*)(A_0 + 236);
            A_1.spec_ver = *(ushort*)(A_0 + 240);
            // 4-byte value directly after the 2-byte spec_ver, at 242.
            A_1.sv_control_type = *(uint*)(A_0 + 242);
            A_1.cSerialNo = ConvString((sbyte*)(A_0 + 246), 32);
            A_1.lSeriesID = *(uint*)(A_0 + 278);
            A_1.nOptionNum = *(ushort*)(A_0 + 282);
            // The record always carries three option slots, so the array is made three long.
            if (A_1.clsOption == null || A_1.clsOption.Length < 3)
            {
                // A short or missing array is replaced, which discards any option objects it held.
                A_1.clsOption = new EvlavanServoOPTION_INFO[3];
            }
            for (int i = 0; i < 3; i++)
            {
                // Slot i is read from 284 + i * 92, the same offsets WriteAxisInfo uses.
                byte* option = A_0 + 284 + i * 92;
                // Missing option objects are created in place, so the first three slots are
                // non-null afterwards.
                EvlavanServoOPTION_INFO info = A_1.clsOption[i] ?? (A_1.clsOption[i] = new EvlavanServoOPTION_INFO());
                info.nType = *(ushort*)option;
                info.option = *(uint*)(option + 2);
                info.option_str = ConvString((sbyte*)(option + 6), 64);
                info.op_y_mod = *(uint*)(option + 70);
                info.op_version = *(uint*)(option + 74);
                info.op_ymod_type = *(uint*)(option + 78);
                info.op_ymod_version = *(uint*)(option + 82);
                info.nExtension = *(ushort*)(option + 86);
                info.op_support = *(uint*)(option + 88);
            }
            // Fields after the option slots resume at 560.
            A_1.exaddr = *(ushort*)(A_0 + 560);
            A_1.inputMask = *(uint*)(A_0 + 562);
            A_1.outputMask = *(uint*)(A_0 + 566);
            A_1.y_mod_version = *(uint*)(A_0 + 570);
            A_1.y_mod_type = *(uint*)(A_0 + 574);
            A_1.servo_state = *(uint*)(A_0 + 578);
            A_1.logicalName = ConvString((sbyte*)(A_0 + 582), 32);
            A_1.op_version2 = *(uint*)(A_0 + 614);
            A_1.search_cm_servoid = *(uint*)(A_0 + 618);
            // The record ends after this 32-byte text, at 654.
            A_1.motor_serial_no = ConvString((sbyte*)(A_0 + 622), 32);
        }

        //
        // 要約:
        //     MP接続情報構造体をネイティブの接続情報（66バイト）に書き込む。
        //
        // パラメーター:
        //   A_0:
        //     [出力]ネイティブの接続情報
        //
        //   A_1:
        //     [入力]MP接続情報構造体
        private static unsafe void WriteMpOpenInfo(byte* A_0, EvlavanServoMP_OPEN_INFO A_1)
        {
            *(int*)A_0 = A_1.nPortNo;
            *(int*)(A_0 + 4) = A_1.nCpuNo;
            *(short*)(A_0 + 8) = A_1.nNetworkNo;
            *(short*)(A_0 + 10) = A_1.nStationNo;
            *(int*)(A_0 + 12) = A_1.nUnitNo;
            // The layout ends with nMasterType at 64, which gives the 66 bytes that callers
            // reserve for it.
            CopyString((sbyte*)(A_0 + 16), A_1.IPAddress, 32);
            *(int*)(A_0 + 48) = A_1.nTimeOut;
            *(short*)(A_0 + 52) = A_1.nCirNo;
            *(short*)(A_0 + 54) = A_1.nAxisNo;
            *(short*)(A_0 + 56) = A_1.nAxisRangeStart;
            *(short*)(A_0 + 58) = A_1.nAxisRangeEnd;
            *(uint*)(A_0 + 60) = A_1.ulType;
            *(short*)(A_0 + 64) = A_1.nMasterType;
        }

        //
        // 要約:
        //     スロットスキャン結果構造体とネイティブのスロットスキャン結果の間でコピーする。
        //
        // パラメーター:
        //   A_0:
        //     [入出力]ネイティブのスロットスキャン結果（_tagMP_SLOT_DATA_OUT）
        //
        //   A_1:
        //     [入出力]スロットスキャン結果構造体
        //
        //   A_2:
        //     [入力]true:構造体からネイティブへ、false:ネイティブから構造体へ
        private static unsafe void CopySlotData(byte* A_0, EvlavanServoMP_SLOT_DATA_OUT A_1, bool A_2)
        {
            // The head holds ten uints (ErrCode to ulOtherCirNo) and nCyclicSlaves[16] at
            // offset 40. The serial numbers of the 16 slots follow at 104 (32 bytes each), and the
            // 16 x 255 slave records of 132 bytes at 616.
            uint* head = (uint*)A_0;
            // One routine serves both directions, so writing and reading always use the same
            // offsets. A_2 true writes the managed object into the native block; false reads it
            // back.
            if (A_2)
            {
                head[0] = A_1.ErrCode;
                head[1] = A_1.ErrSts;
                head[2] = A_1.C1;
                head[3] = A_1.C2Slot;
                head[4] = A_1.BitRate;
                head[5] = A_1.szIField;
                head[6] = A_1.tTransCycle;
                head[7] = A_1.tTimeSlot;
                head[8] = A_1.nRetrySlots;
                head[9] = A_1.ulOtherCirNo;
            }
            else
            {
                A_1.ErrCode = head[0];
                A_1.ErrSts = head[1];
                A_1.C1 = head[2];
                A_1.C2Slot = head[3];
                A_1.BitRate = head[4];
                A_1.szIField = head[5];
                A_1.tTransCycle = head[6];
                A_1.tTimeSlot = head[7];
                A_1.nRetrySlots = head[8];
                A_1.ulOtherCirNo = head[9];
            }
            // Runs over all 16 slots whatever the managed array sizes are, so pSlaveInfo and
            // nCyclicSlaves need 16 entries, and each per-slave array in a slot needs 255.
            for (int slot = 0; slot < 16; slot++)
            {
                // Missing slot objects are created even on the write pass.
                EvlavanServoSLOT_SCAN_SLAVE_INFO info = A_1.pSlaveInfo[slot] ?? (A_1.pSlaveInfo[slot] = new EvlavanServoSLOT_SCAN_SLAVE_INFO());
                // Slot s has its 32-byte serial number at 104 + 32s; slot 15 ends at 616, where
                // the slave records begin.
                sbyte* serial = (sbyte*)(A_0 + 104 + slot * 32);
                if (A_2)
                {
                    // nCyclicSlaves shares the uint head: slot s is head[10 + s], that is, byte 40
                    // + 4s.
                    head[10 + slot] = A_1.nCyclicSlaves[slot];
                    CopyString(serial, info.pSerialNo, 32);
                }
                else
                {
                    A_1.nCyclicSlaves[slot] = head[10 + slot];
                    info.pSerialNo = ConvString(serial, 32);
                }
                // 255 records per slot, 132 bytes each.
                for (int i = 0; i < 255; i++)
                {
                    // The record for slot s and index i is at 616 + (s * 255 + i) * 132. For s = 1
                    // and i = 2 that is 616 + 257 * 132 = 34540.
                    byte* entry = A_0 + 616 + (slot * 255 + i) * 132;
                    if (A_2)
                    {
                        // Offsets 0 to 3 are one byte each; the 4-byte fields start at 4.
                        entry[0] = info.pCyclicSlaveAxisNo[i];
                        entry[1] = info.pCyclicSlaveAdrs[i];
                        entry[2] = info.pCyclicSlaveCode[i];
                        entry[3] = info.pCyclicSlaveExAdrs[i];
                        *(uint*)(entry + 4) = info.pCyclicSlaveState[i];
                        *(uint*)(entry + 8) = info.ulType[i];
                        *(uint*)(entry + 12) = info.pCyclicSlaveVendorCode[i];
                        *(uint*)(entry + 16) = info.pCyclicSlaveDeviceCode[i];
                        *(ushort*)(entry + 20) = info.pCyclicSlaveProfile[i];
                        *(ushort*)(entry + 22) = info.pCyclicSlaveProfileVer[i];
                        *(uint*)(entry + 24) = info.pCyclicSlaveSeriesID[i];
                        *(uint*)(entry + 28) = info.pCyclicSlaveSubDeviceCode[i];
                        *(uint*)(entry + 32) = info.ulServoID[i];
                        // Three 32-byte texts fill offsets 36 to 131, ending each 132-byte record.
                        CopyString((sbyte*)(entry + 36), info.pCyclicSlaveName[i], 32);
                        CopyString((sbyte*)(entry + 68), info.pCyclicSlaveStationName[i], 32);
                        CopyString((sbyte*)(entry + 100), info.pLogicaName[i], 32);
                    }
                    else
                    {
                        // The read pass mirrors the write pass field by field.
                        info.pCyclicSlaveAxisNo[i] = entry[0];
                        info.pCyclicSlaveAdrs[i] = entry[1];
                        info.pCyclicSlaveCode[i] = entry[2];
                        info.pCyclicSlaveExAdrs[i] = entry[3];
                        info.pCyclicSlaveState[i] = *(uint*)(entry + 4);
                        info.ulType[i] = *(uint*)(entry + 8);
                        info.pCyclicSlaveVendorCode[i] = *(uint*)(entry + 12);
                        info.pCyclicSlaveDeviceCode[i] = *(uint*)(entry + 16);
                        info.pCyclicSlaveProfile[i] = *(ushort*)(entry + 20);
                        info.pCyclicSlaveProfileVer[i] = *(ushort*)(entry + 22);
                        info.pCyclicSlaveSeriesID[i] = *(uint*)(entry + 24);
                        info.pCyclicSlaveSubDeviceCode[i] = *(uint*)(entry + 28);
                        info.ulServoID[i] = *(uint*)(entry + 32);
                        info.pCyclicSlaveName[i] = ConvString((sbyte*)(entry + 36), 32);
                        info.pCyclicSlaveStationName[i] = ConvString((sbyte*)(entry + 68), 32);
                        info.pLogicaName[i] = ConvString((sbyte*)(entry + 100), 32);
                    }
                }
            }
        }

        //
        // 要約:
        //     YeConnectUSBOpenCommの戻り値をそのまま返すだけ。
        //
        // パラメーター:
        //   A_0:
        //     [入力]パソコンに接続されている機器の入力ソース識別子
        //
        //   A_1:
        //     [出力]USB接続機器情報の配列
        //
        // 戻り値型:
        //     [System.UInt32]
        public virtual unsafe uint YeConnectUSBOpenCommIF(ushort A_0, ref EvlavanServoUSB_OPEN_OUT[] A_1)
        {
            // The caller's array length decides both the buffer size and the count sent to the
            // native side.
            uint count = (uint)A_1.Length;
            // A USB entry is 106 bytes: nID at 0, lAxis at 2, a 32-byte serial number at 6, the
            // node ID at 38 and a 64-byte device name at 42.
            byte* buffer = (byte*)Module1.il(count * 106u);

            // Unlike most wrappers here, an entry count is passed, narrowed to ushort. The buffer
            // is not seeded.
            uint result = Module1.YeConnectUSBOpenComm(A_0, (_tagUSB_OPEN_OUT*)buffer, (ushort)count);

            // Every slot of A_1 is filled from the buffer, whatever the result and however many
            // devices were found.
            for (int i = 0; i < A_1.Length; i++)
            {
                byte* entry = buffer + i * 106;
                // Null slots get new objects, so no slot of A_1 is null on return.
                EvlavanServoUSB_OPEN_OUT info = A_1[i] ?? (A_1[i] = new EvlavanServoUSB_OPEN_OUT());
                info.nID = *(ushort*)entry;
                info.lAxis = *(uint*)(entry + 2);
                info.cSerialNo = ConvString((sbyte*)(entry + 6), 32);
                info.lNodeID = *(uint*)(entry + 38);
                info.cDeviceName = ConvString((sbyte*)(entry + 42), 64);
            }

            // Passed to Module1.im.
            Module1.im(buffer);
            return result;
        }

        //
        // 要約:
        //     YeConnectUSBAutoDetectServoの戻り値をそのまま返すだけ。
        //
        // パラメーター:
        //   A_0:
        //     [出力]検出したサーボの情報
        //
        //   A_1:
        //     [出力]検出数
        //
        //   A_2:
        //     [出力]検出状態
        //
        // 戻り値型:
        //     [System.UInt32]
        public virtual unsafe uint YeConnectUSBAutoDetectServoIF(ref EvlavanServoDETECT_INFO[] A_0, ref ushort A_1, ref ushort[] A_2)
        {
            // The native side fills at most as many entries as both arrays hold.
            ushort count = (ushort)Math.Min(A_0.Length, A_2.Length);
            // A detect entry is 724 bytes: nID at 0, the 654-byte axis record at 2, a 64-byte axis
            // name at 656 and the node ID at 720.
            byte* buffer = (byte*)Module1.il(count * 724u);
            // One 2-byte status word per possible entry.
            ushort* status = (ushort*)Module1.il(count * 2u);
            // A local on the stack; its address lets the native call report how many entries it
            // filled.
            ushort detected = 0;

            // The clamped count tells the native side how many entries fit in both buffers.
            uint result = Module1.YeConnectUSBAutoDetectServo((_tagDETECT_INFO*)buffer, count, &detected, status);

            // Only the detected entries are copied back; the rest of the caller's slots keep
            // what they held.
            for (int i = 0; i < detected; i++)
            {
                byte* entry = buffer + i * 724;
                EvlavanServoDETECT_INFO info = A_0[i] ?? (A_0[i] = new EvlavanServoDETECT_INFO());
                info.nID = *(ushort*)entry;
                // The axis record is read in place from offset 2. ReadAxisInfo fills the object it
                // is given, so info.axis must not be null.
                ReadAxisInfo(entry + 2, info.axis);
                info.axis_name = ConvString((sbyte*)(entry + 656), 64);
                info.lNodeID = *(uint*)(entry + 720);
                // The status words are copied in the same order as the entries.
                A_2[i] = status[i];
            }
            // A_1 gets the native count, the same number the loop used.
            A_1 = detected;

            Module1.im(buffer);
            // Both buffers are passed to Module1.im.
            Module1.im(status);
            return result;
        }

        //
        // 要約:
        //     YeConnectUSBCheckVerの戻り値をそのまま返すだけ。
        //
        // パラメーター:
        //   A_0:
        //     [入力]アクシス番号
        //
        //   A_1:
        //     [出力]バージョン確認結果（0:対応）
        //
        // 戻り値型:
        //     [System.UInt32]
        public virtual unsafe uint YeConnectUSBCheckVerIF(ushort A_0, ref uint A_1)
        {
            // A_1 is the local's starting value, so if the native call leaves it alone the caller
            // gets its own value back.
            uint flag = A_1;
            uint result = Module1.YeConnectUSBCheckVer(A_0, &flag);
            // Copied back whatever the result.
            A_1 = flag;
            return result;
        }

        //
        // 要約:
        //     YeConnectSelectServoの戻り値をそのまま返すだけ。
        //
        // パラメーター:
        //   A_0:
        //     [入力]接続するサーボの検出情報
        //
        // 戻り値型:
        //     [System.UInt32]
        public virtual unsafe uint YeConnectSelectServoIF(ref EvlavanServoDETECT_INFO A_0)
        {
            // Builds the 724-byte detect record from the caller's object with the same offsets
            // that YeConnectUSBAutoDetectServoIF reads, so an entry from detection can be passed
            // back as it is.
            byte* buffer = (byte*)Module1.il(724u);
            *(ushort*)buffer = A_0.nID;
            // The axis record goes in at offset 2, and A_0.axis must not be null for
            // WriteAxisInfo.
            WriteAxisInfo(buffer + 2, A_0.axis);
            // 64-byte axis name at 656.
            CopyString((sbyte*)(buffer + 656), A_0.axis_name, 64);
            *(uint*)(buffer + 720) = A_0.lNodeID;

            // Only the record pointer is passed.
            uint result = Module1.YeConnectSelectServo((_tagDETECT_INFO*)buffer);

            // Passed to Module1.delete with the record size.
            Module1.delete(buffer, 724u);
            return result;
        }

        //
        // 要約:
        //     YeConnectSelectDummyの戻り値をそのまま返すだけ。
        //
        // パラメーター:
        //   A_0:
        //     [入力]ダミー登録する軸情報
        //
        //   A_1:
        //     [入力]ダミーの種類
        //
        // 戻り値型:
        //     [System.UInt32]
        public virtual unsafe uint YeConnectSelectDummyIF(ref EvlavanServoAXIS_INFO A_0, ushort A_1 = 1)
        {
            // 654 bytes, the axis record size that WriteAxisInfo fills.
            byte* buffer = (byte*)Module1.il(654u);
            // A_0 must not be null; every field is read from it.
            WriteAxisInfo(buffer, A_0);

            // A_1 defaults to 1 when the caller omits it.
            uint result = Module1.YeConnectSelectDummy((_tagAXIS_INFO*)buffer, A_1);

            // Passed to Module1.delete with the record size.
            Module1.delete(buffer, 654u);
            return result;
        }

        //
        // 要約:
        //     YeConnectCMOpenCommの戻り値をそのまま返すだけ。
        //
        // パラメーター:
        //   A_0:
        //     [入力]メッセージマスタオープン情報
        //
        //   A_1:
        //     [出力]メッセージマスタオープン結果
        //
        // 戻り値型:
        //     [System.UInt32]
        public virtual unsafe uint YeConnectCMOpenCommIF(ref EvlavanServoCM_MESSAGE_MASTER_OPEN_IN A_0, ref EvlavanServoCM_MESSAGE_MASTER_OPEN_OUT A_1)
        {
            // Both records are 14 bytes: the device index at 0, the CM ID at 2, the slave address
            // at 6 and the handle at 10.
            byte* input = (byte*)Module1.il(14u);
            // Input and output use separate 14-byte buffers of the same native type.
            byte* output = (byte*)Module1.il(14u);
            *(ushort*)input = A_0.usDeviceIndex;
            *(uint*)(input + 2) = A_0.nCMID;
            *(uint*)(input + 6) = A_0.SlaveAddr;
            *(uint*)(input + 10) = A_0.pHandle;

            // Only the two record pointers are passed.
            uint result = Module1.YeConnectCMOpenComm((_tagCM_MESSAGE_MASTER_OPEN*)input, (_tagCM_MESSAGE_MASTER_OPEN*)output);

            // All four output fields are read back whatever the result.
            A_1.usDeviceIndex = *(ushort*)output;
            A_1.nCMID = *(uint*)(output + 2);
            A_1.SlaveAddr = *(uint*)(output + 6);
            A_1.pHandle = *(uint*)(output + 10);

            // Both buffers are passed to Module1.delete with 14.
            Module1.delete(input, 14u);
            Module1.delete(output, 14u);
            return result;
        }

        //
        // 要約:
        //     YeConnectCMOpenCommByOpenInfoの戻り値をそのまま返すだけ。
        //
        // パラメーター:
        //   A_0:
        //     [入力]パソコンに接続されている機器の入力ソース識別子
        //
        //   A_1:
        //     [入力]メッセージマスタオープン情報
        //
        //   A_2:
        //     [出力]メッセージマスタオープン結果
        //
        // 戻り値型:
        //     [System.UInt32]
        public virtual unsafe uint YeConnectCMOpenCommByOpenInfoIF(ushort A_0, EvlavanServoMP_MESSAGE_MASTER_OPEN_IN A_1, ref EvlavanServoMP_MESSAGE_MASTER_OPEN_OUT A_2)
        {
            // The request is 351 bytes: eight values from the device index at 0 to
            // bC2SlotWhenC1 at 26, 255 slave addresses at 30 and the 66-byte connection record at
            // 285. The result is 289 bytes with its 255 slave addresses at 34.
            byte* input = (byte*)Module1.il(351u);
            // The result record is 289 bytes: nine values take 0 to 33 and 34 + 255 = 289.
            byte* output = (byte*)Module1.il(289u);
            *(ushort*)input = A_1.usDeviceIndex;
            *(uint*)(input + 2) = A_1.MasterType;
            *(uint*)(input + 6) = A_1.bOpenMode;
            *(uint*)(input + 10) = A_1.BitRate;
            *(uint*)(input + 14) = A_1.szIField;
            *(uint*)(input + 18) = A_1.tTransCycle;
            *(uint*)(input + 22) = A_1.nSlaves;
            *(uint*)(input + 26) = A_1.bC2SlotWhenC1;
            // At most 255 addresses are copied. A shorter array leaves the rest of the 255-byte
            // area untouched; pSlaveAdrs itself must not be null.
            for (int i = 0; i < 255 && i < A_1.pSlaveAdrs.Length; i++)
            {
                // Address i goes to byte 30 + i, one byte each.
                input[30 + i] = A_1.pSlaveAdrs[i];
            }
            // Without MpOpenInfo, the 66-byte connection record at 285 is not written. 285 + 66 =
            // 351, the request size.
            if (A_1.MpOpenInfo != null)
            {
                WriteMpOpenInfo(input + 285, A_1.MpOpenInfo);
            }

            // A_0 goes through as the first argument; only pointers follow.
            uint result = Module1.YeConnectCMOpenCommByOpenInfo(A_0, (_tagMP_MESSAGE_MASTER_OPEN_IN*)input, (_tagMP_MESSAGE_MASTER_OPEN_OUT*)output);

            // The output fields are read back whatever the result.
            A_2.usDeviceIndex = *(ushort*)output;
            A_2.ErrCode = *(uint*)(output + 2);
            A_2.ErrSts = *(uint*)(output + 6);
            A_2.MasterType = *(uint*)(output + 10);
            A_2.BitRate = *(uint*)(output + 14);
            A_2.szIField = *(uint*)(output + 18);
            A_2.tTransCycle = *(uint*)(output + 22);
            A_2.nSlaves = *(uint*)(output + 26);
            A_2.bC2SlotWhenC1 = *(uint*)(output + 30);
            // At most 255 addresses are copied back, and fewer if A_2's array is shorter.
            for (int i = 0; i < 255 && i < A_2.pSlaveAdrs.Length; i++)
            {
                A_2.pSlaveAdrs[i] = output[34 + i];
            }

            // Each buffer is passed to Module1.delete with its own size.
            Module1.delete(input, 351u);
            Module1.delete(output, 289u);
            return result;
        }

        //
        // 要約:
        //     YeConnectCMAutoDetectServoの戻り値をそのまま返すだけ。
        //
        // パラメーター:
        //   A_0:
        //     [入力]スレーブ数（0:すべて）
        //
        //   A_1:
        //     [入力]スレーブアドレス
        //
        //   A_2:
        //     [出力]軸情報
        //
        //   A_3:
        //     [出力]軸名称
        //
        //   A_4:
        //     [出力]検出数
        //
        //   A_5:
        //     [出力]検出状態
        //
        // 戻り値型:
        //     [System.UInt32]
        public virtual unsafe uint YeConnectCMAutoDetectServoIF(ushort A_0, byte[] A_1, ref EvlavanServoAXIS_INFO[] A_2, ref EvlavanServoAXIS_NAME[] A_3, ref ushort A_4, ref ushort[] A_5)
        {
            // The usable count is the shortest of the three output arrays, so the native side
            // never gets room for more entries than any of them can take. Lengths 8, 10 and 6 give
            // 6.
            ushort count = (ushort)Math.Min(Math.Min(A_2.Length, A_3.Length), A_5.Length);
            // 256 bytes for slave addresses are always reserved, whatever A_0 is.
            byte* address = (byte*)Module1.il(256u);
            // 654 bytes per axis record, one record per usable entry.
            byte* buffer = (byte*)Module1.il(count * 654u);
            // Each axis name is a 64-byte string.
            sbyte* names = (sbyte*)Module1.il(count * 64u);
            // One 2-byte status word per usable entry.
            ushort* status = (ushort*)Module1.il(count * 2u);
            // Filled by the native call through its address.
            ushort detected = 0;
            // At most A_0 addresses are copied, stopping early at the end of A_1 or at 256, or at
            // once when A_1 is null; A_0 = 0 copies none.
            for (int i = 0; i < A_0 && A_1 != null && i < A_1.Length && i < 256; i++)
            {
                address[i] = A_1[i];
            }

            // A_0 and the copied addresses go in, together with the clamped count.
            uint result = Module1.YeConnectCMAutoDetectServo(A_0, address, (_tagAXIS_INFO*)buffer, names, count, &detected, status);

            // Entry i is read from buffer + i * 654 and its name from names + i * 64, the same
            // strides reserved above.
            for (int i = 0; i < detected; i++)
            {
                // Null slots are created; ReadAxisInfo then fills the object in place.
                EvlavanServoAXIS_INFO info = A_2[i] ?? (A_2[i] = new EvlavanServoAXIS_INFO());
                ReadAxisInfo(buffer + i * 654, info);
                EvlavanServoAXIS_NAME name = A_3[i] ?? (A_3[i] = new EvlavanServoAXIS_NAME());
                name.axis_name = ConvString(names + i * 64, 64);
                // Status words are copied in the same order as the entries.
                A_5[i] = status[i];
            }
            // A_4 gets the native count.
            A_4 = detected;

            // All four buffers are passed to Module1.im.
            Module1.im(address);
            Module1.im(buffer);
            Module1.im(names);
            Module1.im(status);
            return result;
        }

        //
        // 要約:
        //     YeConnectCMSlotScanの戻り値をそのまま返すだけ。
        //
        // パラメーター:
        //   A_0:
        //     [入力]MP接続情報
        //
        //   A_1:
        //     [出力]スロットスキャン結果
        //
        // 戻り値型:
        //     [System.UInt32]
        public virtual unsafe uint YeConnectCMSlotScanIF(ref EvlavanServoMP_OPEN_INFO A_0, ref EvlavanServoMP_SLOT_DATA_OUT A_1)
        {
            // 66 bytes for the MP connection record written by WriteMpOpenInfo.
            byte* openInfo = (byte*)Module1.il(66u);
            // _tagMP_SLOT_DATA_OUT.Size gives the full slot-data block, which CopySlotData fills
            // in both directions.
            byte* buffer = (byte*)Module1.il(_tagMP_SLOT_DATA_OUT.Size);
            // A_0 must not be null; every field is read from it.
            WriteMpOpenInfo(openInfo, A_0);
            // The managed result object is written in first, so A_1 must already hold its slot
            // arrays even though it serves as an output.
            CopySlotData(buffer, A_1, true);

            // Only the two pointers reach the native scan.
            uint result = Module1.YeConnectCMSlotScan((_tagMP_OPEN_INFO*)openInfo, (_tagMP_SLOT_DATA_OUT*)buffer);

            // Read back whatever the result.
            CopySlotData(buffer, A_1, false);
            // The connection record goes to Module1.delete with its size and the slot block goes
            // to Module1.im.
            Module1.delete(openInfo, 66u);
            Module1.im(buffer);
            return result;
        }

        //
        // 要約:
        //     YeConnectCMSlotScanDummyの戻り値をそのまま返すだけ。
        //
        // パラメーター:
        //   A_0:
        //     [入力]MP接続情報
        //
        //   A_1:
        //     [入出力]スロットスキャン結果（スレーブ一覧を渡す）
        //
        // 戻り値型:
        //     [System.UInt32]
        public virtual unsafe uint YeConnectCMSlotScanDummyIF(ref EvlavanServoMP_OPEN_INFO A_0, ref EvlavanServoMP_SLOT_DATA_OUT A_1)
        {
            // Same buffers as YeConnectCMSlotScanIF.
            byte* openInfo = (byte*)Module1.il(66u);
            // Same full-block size.
            byte* buffer = (byte*)Module1.il(_tagMP_SLOT_DATA_OUT.Size);
            // The connection record is written the same way as in the real scan.
            WriteMpOpenInfo(openInfo, A_0);
            // The caller's slave list goes in first; the native side completes it.
            CopySlotData(buffer, A_1, true);

            // Only the native function differs from YeConnectCMSlotScanIF.
            uint result = Module1.YeConnectCMSlotScanDummy((_tagMP_OPEN_INFO*)openInfo, (_tagMP_SLOT_DATA_OUT*)buffer);

            // The completed data is read back whatever the result.
            CopySlotData(buffer, A_1, false);
            // Released the same way as in the real scan.
            Module1.delete(openInfo, 66u);
            Module1.im(buffer);
            return result;
        }

        //
        // 要約:
        //     YeConnectCMSlotScanHDの戻り値をそのまま返すだけ。
        //
        // パラメーター:
        //   A_0:
        //     [入力]一時フォルダのパス
        //
        //   A_1:
        //     [出力]スロットスキャン結果
        //
        // 戻り値型:
        //     [System.UInt32]
        public virtual unsafe uint YeConnectCMSlotScanHDIF(ref string A_0, ref EvlavanServoMP_SLOT_DATA_OUT A_1)
        {
            // The path travels in a BUFFER_SIZE (256-byte) text buffer.
            sbyte* path = (sbyte*)Module1.il((uint)BUFFER_SIZE);
            // Same slot block as the other scans.
            byte* buffer = (byte*)Module1.il(_tagMP_SLOT_DATA_OUT.Size);
            // The path is copied in with the buffer size as the limit.
            CopyString(path, A_0, BUFFER_SIZE);
            // The managed slot data goes in first, as in the other scans.
            CopySlotData(buffer, A_1, true);

            // Only the path and the slot pointers reach the native call.
            uint result = Module1.YeConnectCMSlotScanHD(path, (_tagMP_SLOT_DATA_OUT*)buffer);

            // The path is read back afterwards, so A_0 reflects any change the native side makes
            // to it.
            A_0 = ConvString(path, BUFFER_SIZE);
            CopySlotData(buffer, A_1, false);
            // Both buffers are passed to Module1.im.
            Module1.im(path);
            Module1.im(buffer);
            return result;
        }

        //
        // 要約:
        //     YeGetConnectAxisInfoの戻り値をそのまま返すだけ。
        //
        // パラメーター:
        //   A_0:
        //     [入力]アクシス番号
        //
        //   A_1:
        //     [出力]軸情報
        //
        // 戻り値型:
        //     [System.UInt32]
        public virtual unsafe uint YeGetConnectAxisInfoIF(ushort A_0, ref EvlavanServoAXIS_INFO A_1)
        {
            // A 654-byte axis record buffer; A_1 may be null on entry.
            byte* buffer = (byte*)Module1.il(654u);

            // A_0 is an axis number passed directly.
            uint result = Module1.YeGetConnectAxisInfo(A_0, (_tagAXIS_INFO*)buffer);

            // The caller's record is filled only on success, so a failed call leaves it as it was.
            if (result == 1u)
            {
                // A record is created only on the success path; after a failed call a null A_1
                // stays null.
                if (A_1 == null)
                {
                    A_1 = new EvlavanServoAXIS_INFO();
                }
                ReadAxisInfo(buffer, A_1);
            }
            // Passed to Module1.delete with the record size.
            Module1.delete(buffer, 654u);
            return result;
        }

        //
        // 要約:
        //     YeConnectGetOfflineAxisInfoの戻り値をそのまま返すだけ。
        //
        // パラメーター:
        //   A_0:
        //     [入力]アクシス番号
        //
        //   A_1:
        //     [出力]軸情報
        //
        // 戻り値型:
        //     [System.UInt32]
        public virtual unsafe uint YeConnectGetOfflineAxisInfoIF(ushort A_0, ref EvlavanServoAXIS_INFO A_1)
        {
            // Same scheme as YeGetConnectAxisInfoIF.
            byte* buffer = (byte*)Module1.il(654u);

            // A_0 is passed directly as the axis number.
            uint result = Module1.YeConnectGetOfflineAxisInfo(A_0, (_tagAXIS_INFO*)buffer);

            // Only a result of 1 fills A_1, as in YeGetConnectAxisInfoIF.
            if (result == 1u)
            {
                if (A_1 == null)
                {
                    A_1 = new EvlavanServoAXIS_INFO();
                }
                ReadAxisInfo(buffer, A_1);
            }
            // Passed to Module1.delete with 654.
            Module1.delete(buffer, 654u);
            return result;
        }

        //
        // 要約:
        //     YeConnectCheckOptionConbiInfoの戻り値をそのまま返すだけ。
        //
        // パラメーター:
        //   A_0:
        //     [入力]確認する軸情報
        //
        // 戻り値型:
        //     [System.UInt32]
        public virtual unsafe uint YeConnectCheckOptionConbiInfoIF(ref EvlavanServoAXIS_INFO A_0)
        {
            // The caller's axis record is written into a 654-byte buffer.
            byte* buffer = (byte*)Module1.il(654u);
            // A_0 must not be null for WriteAxisInfo.
            WriteAxisInfo(buffer, A_0);

            // Only the pointer is passed.
            uint result = Module1.YeConnectCheckOptionConbiInfo((_tagAXIS_INFO*)buffer);

            // Passed to Module1.delete with the record size.
            Module1.delete(buffer, 654u);
            return result;
        }

        //
        // 要約:
        //     YeGetLastErrorの戻り値をそのまま返すだけ。
        //
        // パラメーター:
        //   A_0:
        //     [出力]最後に発生したエラーのコード
        //
        // 戻り値型:
        //     [System.UInt32]
        public virtual unsafe uint YeGetLastErrorIF(ref uint A_0)
        {
            // Starts at 0, so A_0 comes back as 0 if the native side writes nothing.
            uint error = 0;
            // The native result and the error code are separate values.
            uint result = Module1.YeGetLastError(&error);
            // Copied whatever the result.
            A_0 = error;
            return result;
        }

        //
        // 要約:
        //     ネイティブのパラメータ情報（370バイト）をパラメータ情報構造体に読み込む。
        //
        // パラメーター:
        //   A_0:
        //     [入力]ネイティブのパラメータ情報
        //
        //   A_1:
        //     [出力]パラメータ情報構造体
        private static unsafe void ReadPrmInfo(byte* A_0, EvlavanServoPRMINFO A_1)
        {
            // Reads the 370-byte parameter record. Texts of 16, 64 and 128 bytes fill offsets 4 to
            // 211, so nibble_id starts at 212.
            A_1.id = *(uint*)A_0;
            // Each text is read with its field length as the limit.
            A_1.prm_number = ConvString((sbyte*)(A_0 + 4), 16);
            A_1.category = ConvString((sbyte*)(A_0 + 20), 64);
            A_1.prm_name = ConvString((sbyte*)(A_0 + 84), 128);
            A_1.nibble_id = *(int*)(A_0 + 212);
            A_1.decdata_id = *(uint*)(A_0 + 216);
            A_1.decdata_num = *(uint*)(A_0 + 220);
            A_1.volatile_addr = *(uint*)(A_0 + 224);
            A_1.nonvolatile_addr = *(uint*)(A_0 + 228);
            // A 2-byte size at 232 puts the unit text at 234.
            A_1.size = *(ushort*)(A_0 + 232);
            A_1.unit = ConvString((sbyte*)(A_0 + 234), 32);
            // unit_multiplier is read as a 4-byte float at 266.
            A_1.unit_multiplier = *(float*)(A_0 + 266);
            A_1.unit_name = ConvString((sbyte*)(A_0 + 270), 32);
            // The limits are 4-byte ints at 302 and 306.
            A_1.max = *(int*)(A_0 + 302);
            A_1.min = *(int*)(A_0 + 306);
            A_1.max_check = *(ushort*)(A_0 + 310);
            A_1.min_check = *(ushort*)(A_0 + 312);
            A_1.initial_value = *(int*)(A_0 + 314);
            A_1.edit_type = *(ushort*)(A_0 + 318);
            A_1.disp_type = *(ushort*)(A_0 + 320);
            A_1.user_level = *(ushort*)(A_0 + 322);
            A_1.access_level = *(ushort*)(A_0 + 324);
            A_1.sv_control_type = *(uint*)(A_0 + 326);
            A_1.control_mode = *(ushort*)(A_0 + 330);
            A_1.effective_timing = *(ushort*)(A_0 + 332);
            A_1.fixed_id = *(uint*)(A_0 + 334);
            // help_id at 338 is a 32-byte text that ends at 370, the record size.
            A_1.help_id = ConvString((sbyte*)(A_0 + 338), 32);
        }

        //
        // 要約:
        //     YeGetPrmValueの戻り値をそのまま返すだけ。
        //
        // パラメーター:
        //   A_0:
        //     [入力]コンポーネントID
        //
        //   A_1:
        //     [入力]パラメータ取得先選択
        //
        //   A_2:
        //     [入力]パラメータID
        //
        //   A_3:
        //     [出力]パラメータの値
        //
        // 戻り値型:
        //     [System.UInt32]
        public virtual unsafe uint YeGetPrmValueIF(uint A_0, ushort A_1, uint A_2, ref uint A_3)
        {
            // A local gives the native side a plain pointer to write to. A_3 is overwritten even
            // when the call fails, with 0 if the native side wrote nothing.
            uint value = 0;
            // A_1 and A_2 go through unchanged after the resolved axis index.
            uint result = Module1.YeGetPrmValue((ushort)m_componentService.GetComponent(A_0).GetAxisIndex(), A_1, A_2, &value);
            A_3 = value;
            return result;
        }

        //
        // 要約:
        //     YeGetPrmNumberの戻り値をそのまま返すだけ。
        //
        // パラメーター:
        //   A_0:
        //     [入力]コンポーネントID
        //
        //   A_1:
        //     [出力]パラメータ数
        //
        // 戻り値型:
        //     [System.UInt32]
        public virtual unsafe uint YeGetPrmNumberIF(uint A_0, ref ushort A_1)
        {
            // Starts at 0, so a native call that writes nothing yields a count of 0.
            ushort number = 0;
            // The axis index comes from the component service.
            uint result = Module1.YeGetPrmNumber((ushort)m_componentService.GetComponent(A_0).GetAxisIndex(), &number);
            // A_1 is set whatever the result.
            A_1 = number;
            return result;
        }

        //
        // 要約:
        //     YeGetPrmInfoの戻り値をそのまま返すだけ。
        //
        // パラメーター:
        //   A_0:
        //     [入力]コンポーネントID
        //
        //   A_1:
        //     [入力]パラメータID
        //
        //   A_2:
        //     [出力]パラメータ情報
        //
        // 戻り値型:
        //     [System.UInt32]
        public virtual unsafe uint YeGetPrmInfoIF(uint A_0, uint A_1, ref EvlavanServoPRMINFO A_2)
        {
            // A 370-byte buffer for one parameter record.
            byte* buffer = (byte*)Module1.il(370u);
            // A_1 passes through as the parameter ID.
            uint result = Module1.YeGetPrmInfo((ushort)m_componentService.GetComponent(A_0).GetAxisIndex(), A_1, (_tagPRMINFO*)buffer);
            // Read into A_2 whatever the result. A_2 must not be null because ReadPrmInfo writes
            // into it.
            ReadPrmInfo(buffer, A_2);
            // Passed to Module1.delete with the record size.
            Module1.delete(buffer, 370u);
            return result;
        }

        //
        // 要約:
        //     YeGetPrmCDONumberの戻り値をそのまま返すだけ。
        //
        // パラメーター:
        //   A_0:
        //     [入力]コンポーネントID
        //
        //   A_1:
        //     [出力]CDOパラメータ数
        //
        // 戻り値型:
        //     [System.UInt32]
        public virtual unsafe uint YeGetPrmCDONumberIF(uint A_0, ref ushort A_1)
        {
            // Same count pattern as YeGetPrmNumberIF.
            ushort number = 0;
            // Axis index from the component service.
            uint result = Module1.YeGetPrmCDONumber((ushort)m_componentService.GetComponent(A_0).GetAxisIndex(), &number);
            // A_1 is set whatever the result.
            A_1 = number;
            return result;
        }

        //
        // 要約:
        //     YeGetPrmCDOInfoの戻り値をそのまま返すだけ。
        //
        // パラメーター:
        //   A_0:
        //     [入力]コンポーネントID
        //
        //   A_1:
        //     [入力]パラメータID
        //
        //   A_2:
        //     [出力]パラメータ情報
        //
        // 戻り値型:
        //     [System.UInt32]
        public virtual unsafe uint YeGetPrmCDOInfoIF(uint A_0, uint A_1, ref EvlavanServoPRMINFO A_2)
        {
            // The CDO parameter record has the same 370-byte layout as a normal parameter.
            byte* buffer = (byte*)Module1.il(370u);
            // A_1 passes through as the parameter ID.
            uint result = Module1.YeGetPrmCDOInfo((ushort)m_componentService.GetComponent(A_0).GetAxisIndex(), A_1, (_tagPRMINFO*)buffer);
            // Read into A_2 whatever the result.
            ReadPrmInfo(buffer, A_2);
            // Passed to Module1.delete with 370.
            Module1.delete(buffer, 370u);
            return result;
        }

        //
        // 要約:
        //     YeGetPrmContainerSafetyNumberの戻り値をそのまま返すだけ。
        //
        // パラメーター:
        //   A_0:
        //     [入力]コンポーネントID
        //
        //   A_1:
        //     [出力]パラメータ数
        //
        // 戻り値型:
        //     [System.UInt32]
        public virtual unsafe uint YeGetPrmContainerSafetyNumberIF(uint A_0, ref ushort A_1)
        {
            // Same count pattern as the other parameter counts.
            ushort number = 0;
            // Axis index from the component.
            uint result = Module1.YeGetPrmContainerSafetyNumber((ushort)m_componentService.GetComponent(A_0).GetAxisIndex(), &number);
            // A_1 is set whatever the result.
            A_1 = number;
            return result;
        }

        //
        // 要約:
        //     YeGetPrmContainerSafetyInfoの戻り値をそのまま返すだけ。
        //
        // パラメーター:
        //   A_0:
        //     [入力]コンポーネントID
        //
        //   A_1:
        //     [入力]パラメータID
        //
        //   A_2:
        //     [出力]パラメータ情報
        //
        // 戻り値型:
        //     [System.UInt32]
        public virtual unsafe uint YeGetPrmContainerSafetyInfoIF(uint A_0, uint A_1, ref EvlavanServoPRMINFO A_2)
        {
            // Same 370-byte record as YeGetPrmInfoIF.
            byte* buffer = (byte*)Module1.il(370u);
            // A_1 passes through as the parameter ID.
            uint result = Module1.YeGetPrmContainerSafetyInfo((ushort)m_componentService.GetComponent(A_0).GetAxisIndex(), A_1, (_tagPRMINFO*)buffer);
            // Read into A_2 whatever the result.
            ReadPrmInfo(buffer, A_2);
            // Passed to Module1.delete with 370.
            Module1.delete(buffer, 370u);
            return result;
        }

        //
        // 要約:
        //     YeGetPrmRangeNumberの戻り値をそのまま返すだけ。
        //
        // パラメーター:
        //   A_0:
        //     [入力]コンポーネントID
        //
        //   A_1:
        //     [出力]範囲情報を持つパラメータ数
        //
        // 戻り値型:
        //     [System.UInt32]
        public virtual unsafe uint YeGetPrmRangeNumberIF(uint A_0, ref ushort A_1)
        {
            // Same count pattern.
            ushort number = 0;
            // Axis index from the component.
            uint result = Module1.YeGetPrmRangeNumber((ushort)m_componentService.GetComponent(A_0).GetAxisIndex(), &number);
            // A_1 is set whatever the result.
            A_1 = number;
            return result;
        }

        //
        // 要約:
        //     YeGetPrmRangeInfoの戻り値をそのまま返すだけ。
        //
        // パラメーター:
        //   A_0:
        //     [入力]コンポーネントID
        //
        //   A_1:
        //     [入力]パラメータID
        //
        //   A_2:
        //     [出力]範囲情報
        //
        // 戻り値型:
        //     [System.UInt32]
        public virtual unsafe uint YeGetPrmRangeInfoIF(uint A_0, uint A_1, ref EvlavanServoPRMRANGEINFO A_2)
        {
            // A range entry is 172 bytes: the ID at 0, extaxis at 4, the control type at 8, the
            // range type at 10 and five 32-byte texts from offset 12.
            byte* buffer = (byte*)Module1.il(172u);
            // A_1 passes through as the parameter ID.
            uint result = Module1.YeGetPrmRangeInfo((ushort)m_componentService.GetComponent(A_0).GetAxisIndex(), A_1, (_tagPRMRANGEINFO*)buffer);

            // Every field is read back whatever the result.
            A_2.id = *(uint*)buffer;
            A_2.extaxis = *(uint*)(buffer + 4);
            A_2.sv_control_type = *(ushort*)(buffer + 8);
            A_2.range_type = *(ushort*)(buffer + 10);
            // Five 32-byte texts from 12 end at 172 (12 + 160).
            A_2.max_off = ConvString((sbyte*)(buffer + 12), 32);
            A_2.max_on = ConvString((sbyte*)(buffer + 44), 32);
            A_2.min_off = ConvString((sbyte*)(buffer + 76), 32);
            A_2.min_on = ConvString((sbyte*)(buffer + 108), 32);
            A_2.initial_value = ConvString((sbyte*)(buffer + 140), 32);

            // Passed to Module1.delete with 172.
            Module1.delete(buffer, 172u);
            return result;
        }

        //
        // 要約:
        //     YeGetPrmLimitNumberの戻り値をそのまま返すだけ。
        //
        // パラメーター:
        //   A_0:
        //     [入力]コンポーネントID
        //
        //   A_1:
        //     [出力]制限情報数
        //
        // 戻り値型:
        //     [System.UInt32]
        public virtual unsafe uint YeGetPrmLimitNumberIF(uint A_0, ref ushort A_1)
        {
            // Same count pattern.
            ushort number = 0;
            // Axis index from the component.
            uint result = Module1.YeGetPrmLimitNumber((ushort)m_componentService.GetComponent(A_0).GetAxisIndex(), &number);
            // A_1 is set whatever the result.
            A_1 = number;
            return result;
        }

        //
        // 要約:
        //     YeGetPrmLimitInfoの戻り値をそのまま返すだけ。
        //
        // パラメーター:
        //   A_0:
        //     [入力]コンポーネントID
        //
        //   A_1:
        //     [入力]パラメータID
        //
        //   A_2:
        //     [出力]制限情報
        //
        // 戻り値型:
        //     [System.UInt32]
        public virtual unsafe uint YeGetPrmLimitInfoIF(uint A_0, uint A_1, ref EvlavanServoPRMLIMITINFO A_2)
        {
            // A limit entry is 266 bytes: the ID at 0, extaxis at 4, the control type at 8 and a
            // 256-byte script at 10.
            byte* buffer = (byte*)Module1.il(266u);
            // A_1 passes through as the parameter ID.
            uint result = Module1.YeGetPrmLimitInfo((ushort)m_componentService.GetComponent(A_0).GetAxisIndex(), A_1, (_tagPRMLIMITINFO*)buffer);

            // Every field is read back whatever the result.
            A_2.id = *(uint*)buffer;
            A_2.extaxis = *(uint*)(buffer + 4);
            A_2.sv_control_type = *(ushort*)(buffer + 8);
            // 10 + 256 = 266, the record size.
            A_2.script = ConvString((sbyte*)(buffer + 10), 256);

            // Passed to Module1.delete with 266.
            Module1.delete(buffer, 266u);
            return result;
        }

        //
        // 要約:
        //     YeGetPrmNibbleInfoNumの戻り値をそのまま返すだけ。
        //
        // パラメーター:
        //   A_0:
        //     [入力]コンポーネントID
        //
        //   A_1:
        //     [入力]ニブルID
        //
        //   A_2:
        //     [出力]桁数
        //
        // 戻り値型:
        //     [System.UInt32]
        public virtual unsafe uint YeGetPrmNibbleInfoNumIF(uint A_0, uint A_1, ref ushort A_2)
        {
            // Same count pattern, with A_1 as the nibble ID.
            ushort number = 0;
            // Axis index from the component.
            uint result = Module1.YeGetPrmNibbleInfoNum((ushort)m_componentService.GetComponent(A_0).GetAxisIndex(), A_1, &number);
            // A_2 is set whatever the result.
            A_2 = number;
            return result;
        }

        //
        // 要約:
        //     YeGetPrmNibbleInfoBaseの戻り値をそのまま返すだけ。
        //
        // パラメーター:
        //   A_0:
        //     [入力]コンポーネントID
        //
        //   A_1:
        //     [入力]ニブルID
        //
        //   A_2:
        //     [出力]桁ごとのニブル情報（選択肢の数まで）
        //
        // 戻り値型:
        //     [System.UInt32]
        public virtual unsafe uint YeGetPrmNibbleInfoBaseIF(uint A_0, uint A_1, ref EvlavanServoNIBBLE_EX_INFO[] A_2)
        {
            // A digit entry is 74 bytes: pos, size, access level and initial value as ushorts at 0
            // to 6, a 64-byte name at 8 and the number of settings at 72. Room for 16 digits is
            // kept even when the caller's array is shorter.
            uint count = (uint)Math.Max(A_2.Length, 16);
            // A_2.Length is 16 or more: 20 elements reserve 20 * 74 = 1480 bytes, while 3 still
            // reserve 16 * 74 = 1184.
            byte* buffer = (byte*)Module1.il(count * 74u);

            // The native call gets no length; the buffer has room for at least 16 digits.
            uint result = Module1.YeGetPrmNibbleInfoBase((ushort)m_componentService.GetComponent(A_0).GetAxisIndex(), A_1, (_tagNIBBLE_EX_INFO*)buffer);

            // Only A_2.Length entries are read back.
            for (int i = 0; i < A_2.Length; i++)
            {
                byte* entry = buffer + i * 74;
                // Null slots are created before they are filled.
                EvlavanServoNIBBLE_EX_INFO info = A_2[i] ?? (A_2[i] = new EvlavanServoNIBBLE_EX_INFO());
                info.pos = *(ushort*)entry;
                info.size = *(ushort*)(entry + 2);
                info.access_level = *(ushort*)(entry + 4);
                info.initial_value = *(ushort*)(entry + 6);
                info.nibble_name = ConvString((sbyte*)(entry + 8), 64);
                info.num = *(ushort*)(entry + 72);
            }

            // Passed to Module1.im.
            Module1.im(buffer);
            return result;
        }

        //
        // 要約:
        //     YeGetPrmNibbleInfoの戻り値をそのまま返すだけ。
        //
        // パラメーター:
        //   A_0:
        //     [入力]コンポーネントID
        //
        //   A_1:
        //     [入力]ニブルID
        //
        //   A_2:
        //     [出力]桁ごとのニブル情報と選択肢
        //
        // 戻り値型:
        //     [System.UInt32]
        public virtual unsafe uint YeGetPrmNibbleInfoIF(uint A_0, uint A_1, ref EvlavanServoNIBBLE_EX_INFO[] A_2)
        {
            // Resolved once and used for both native calls.
            ushort axisIndex = (ushort)m_componentService.GetComponent(A_0).GetAxisIndex();
            // At least 16 digit entries, as in YeGetPrmNibbleInfoBaseIF.
            uint count = (uint)Math.Max(A_2.Length, 16);
            byte* buffer = (byte*)Module1.il(count * 74u);

            // The digits are read first, so the settings buffer can be sized from the drive's own
            // counts. The settings of all digits come one after another, 198 bytes each.
            Module1.YeGetPrmNibbleInfoBase(axisIndex, A_1, (_tagNIBBLE_EX_INFO*)buffer);
            uint total = 0;
            // Sums the settings count at offset 72 of each entry in the digit buffer. Digits with
            // 3, 2 and 0 settings make total 5, so 5 * 198 = 990 bytes are requested.
            for (int i = 0; i < count; i++)
            {
                total += *(ushort*)(buffer + i * 74 + 72);
            }
            // Math.Max(total, 1) reserves at least one 198-byte element when no digit has
            // settings.
            byte* elements = (byte*)Module1.il(Math.Max(total, 1u) * 198u);

            // The same digit buffer is passed again together with the settings buffer.
            uint result = Module1.YeGetPrmNibbleInfo(axisIndex, A_1, (_tagNIBBLE_EX_INFO*)buffer, (_tagNIBBLE_ELEM*)elements);

            // k walks the packed settings list across digits: digit 0's settings come first, then
            // digit 1's. With counts 3 and 2, digit 1's first setting is element 3.
            int k = 0;
            for (int i = 0; i < A_2.Length; i++)
            {
                // Digit fields are read from the same 74-byte entries as in the base call.
                byte* entry = buffer + i * 74;
                EvlavanServoNIBBLE_EX_INFO info = A_2[i] ?? (A_2[i] = new EvlavanServoNIBBLE_EX_INFO());
                info.pos = *(ushort*)entry;
                info.size = *(ushort*)(entry + 2);
                info.access_level = *(ushort*)(entry + 4);
                info.initial_value = *(ushort*)(entry + 6);
                info.nibble_name = ConvString((sbyte*)(entry + 8), 64);
                info.num = *(ushort*)(entry + 72);
                // The settings array is made to the drive's count when the caller's is missing
                // or shorter.
                if (info.nibble == null || info.nibble.Length < info.num)
                {
                    // A new array replaces a missing or short one; a longer array keeps its extra
                    // elements.
                    info.nibble = new EvlavanServoNIBBLE_ELEM[info.num];
                }
                // j indexes within the digit while k keeps counting across digits.
                for (int j = 0; j < info.num; j++, k++)
                {
                    // Element k starts at k * 198.
                    byte* element = elements + k * 198;
                    EvlavanServoNIBBLE_ELEM elem = info.nibble[j] ?? (info.nibble[j] = new EvlavanServoNIBBLE_ELEM());
                    elem.access_level = *(ushort*)element;
                    elem.value = *(ushort*)(element + 2);
                    elem.nibble_val_name = ConvString((sbyte*)(element + 4), 64);
                    elem.message_str = ConvString((sbyte*)(element + 68), 128);
                    elem.message_type = *(ushort*)(element + 196);
                }
            }

            // Both buffers are passed to Module1.im.
            Module1.im(buffer);
            Module1.im(elements);
            return result;
        }

        //
        // 要約:
        //     YeGetSelectPrmInfoの戻り値をそのまま返すだけ。
        //
        // パラメーター:
        //   A_0:
        //     [入力]コンポーネントID
        //
        //   A_1:
        //     [入力]選択肢の数
        //
        //   A_2:
        //     [入力]選択肢一覧ID
        //
        //   A_3:
        //     [出力]選択肢情報
        //
        // 戻り値型:
        //     [System.UInt32]
        public virtual unsafe uint YeGetSelectPrmInfoIF(uint A_0, uint A_1, uint A_2, ref EvlavanServoSELECTPRMINFO[] A_3)
        {
            // A choice is 68 bytes: the value at 0 and a 64-byte description at 4. At most A_1
            // choices are written, so the buffer is sized from the larger of A_1 and the array.
            uint count = Math.Max(A_1, (uint)A_3.Length);
            // Math.Max(count, 1) still reserves one 68-byte entry for an empty request.
            byte* buffer = (byte*)Module1.il(Math.Max(count, 1u) * 68u);

            // A_1 and A_2 go through unchanged after the axis index.
            uint result = Module1.YeGetSelectPrmInfo((ushort)m_componentService.GetComponent(A_0).GetAxisIndex(), A_1, A_2, (_tagSELECTPRMINFO*)buffer);

            // All A_3.Length entries are read back, even when A_1 is smaller.
            for (int i = 0; i < A_3.Length; i++)
            {
                byte* entry = buffer + i * 68;
                // Null slots are created first.
                EvlavanServoSELECTPRMINFO info = A_3[i] ?? (A_3[i] = new EvlavanServoSELECTPRMINFO());
                info.value = *(uint*)entry;
                info.description = ConvString((sbyte*)(entry + 4), 64);
            }

            // Passed to Module1.im.
            Module1.im(buffer);
            return result;
        }

        //
        // 要約:
        //     YeGetNibbleSwitchInfoの戻り値をそのまま返すだけ。
        //
        // パラメーター:
        //   A_0:
        //     [入力]コンポーネントID
        //
        //   A_1:
        //     [入力]機能ID
        //
        //   A_2:
        //     [出力]ニブルスイッチ情報（パラメータID、桁、値）
        //
        // 戻り値型:
        //     [System.UInt32]
        public virtual unsafe uint YeGetNibbleSwitchInfoIF(uint A_0, ushort A_1, ref EvlavanServoNIBBLEPRM_INFO A_2)
        {
            // The entry is 8 bytes: the parameter ID at 0, the digit at 4 and the value at 6.
            byte* buffer = (byte*)Module1.il(8u);
            // A_1 passes through as the function ID.
            uint result = Module1.YeGetNibbleSwitchInfo((ushort)m_componentService.GetComponent(A_0).GetAxisIndex(), A_1, (_tagNIBBLEPRM_INFO*)buffer);

            // Every field is read back whatever the result.
            A_2.prm_id = *(uint*)buffer;
            A_2.digit = *(ushort*)(buffer + 4);
            A_2.value = *(ushort*)(buffer + 6);

            // Passed to Module1.delete with 8.
            Module1.delete(buffer, 8u);
            return result;
        }

        //
        // 要約:
        //     YeGetPrmValueBatchの戻り値をそのまま返すだけ。
        //
        // パラメーター:
        //   A_0:
        //     [入力]コンポーネントID
        //
        //   A_1:
        //     [入力]機能ID
        //
        //   A_2:
        //     [入力]パラメータ取得先選択
        //
        //   A_3:
        //     [入力]モード（0:工具側のIDリスト、それ以外:機器側のIDリスト）
        //
        //   A_4:
        //     [入力]パラメータ数
        //
        //   A_5:
        //     [入力]パラメータIDの配列
        //
        //   A_6:
        //     [出力]機器側のパラメータIDリストのポインタ
        //
        //   A_7:
        //     [出力]機器側の値リストのポインタ
        //
        // 戻り値型:
        //     [System.UInt32]
        public virtual unsafe uint YeGetPrmValueBatchIF(uint A_0, ushort A_1, ushort A_2, ushort A_3, ushort A_4, ref uint[] A_5, ref nint A_6, ref nint A_7)
        {
            // At least one slot is reserved, so an empty ID array still yields a buffer; 3 IDs ask
            // for 12 bytes.
            uint count = (uint)Math.Max(A_5.Length, 1);
            uint* buffer = (uint*)Module1.il(count << 2);
            // A_4 is passed separately from A_5.Length, and the buffer holds A_5.Length IDs.
            for (int i = 0; i < A_5.Length; i++)
            {
                buffer[i] = A_5[i];
            }
            // Both pointers start null; if the native call does not set them, A_6 and A_7 come
            // back as 0, which the Copy methods treat as nothing to copy.
            uint* idList = null;
            _tagPRMVALUEINFO* valueList = null;

            // The two lists are held by the native side until its next batch of the same
            // function; YeGetPrmValueBatchCopyIF reads the values from them.
            uint result = Module1.YeGetPrmValueBatch((ushort)m_componentService.GetComponent(A_0).GetAxisIndex(), A_1, A_2, A_3, A_4, buffer, &idList, &valueList);

            // The native lists are handed out as raw addresses; this method only passes its own ID
            // buffer to Module1.delete.
            A_6 = (nint)idList;
            A_7 = (nint)valueList;
            Module1.delete(buffer, 4u);
            return result;
        }

        //
        // 要約:
        //     YeGetPrmValueBatch_CDOの戻り値をそのまま返すだけ。
        //
        // パラメーター:
        //   A_0:
        //     [入力]コンポーネントID
        //
        //   A_1:
        //     [入力]機能ID
        //
        //   A_2:
        //     [入力]パラメータ取得先選択
        //
        //   A_3:
        //     [入力]モード
        //
        //   A_4:
        //     [入力]パラメータ数
        //
        //   A_5:
        //     [入力]パラメータIDの配列
        //
        //   A_6:
        //     [出力]機器側のパラメータIDリストのポインタ
        //
        //   A_7:
        //     [出力]機器側の値リスト（8バイト値）のポインタ
        //
        // 戻り値型:
        //     [System.UInt32]
        public virtual unsafe uint YeGetPrmValueBatch_CDOIF(uint A_0, ushort A_1, ushort A_2, ushort A_3, ushort A_4, ref uint[] A_5, ref nint A_6, ref nint A_7)
        {
            // Same ID buffer as YeGetPrmValueBatchIF: at least one 4-byte slot.
            uint count = (uint)Math.Max(A_5.Length, 1);
            uint* buffer = (uint*)Module1.il(count << 2);
            // All of A_5 is copied in, independent of the count A_4.
            for (int i = 0; i < A_5.Length; i++)
            {
                buffer[i] = A_5[i];
            }
            // Both pointers start null.
            uint* idList = null;
            // The value list here points to 8-byte values in 10-byte entries, which
            // YeGetPrmValueBatchCopy_CDOIF reads.
            _tagPRMLONGVALUEINFO* valueList = null;

            // A_1 to A_4 go through unchanged after the axis index.
            uint result = Module1.YeGetPrmValueBatch_CDO((ushort)m_componentService.GetComponent(A_0).GetAxisIndex(), A_1, A_2, A_3, A_4, buffer, &idList, &valueList);

            // Both addresses are handed back as nint.
            A_6 = (nint)idList;
            A_7 = (nint)valueList;
            // Only the ID buffer is passed to Module1.delete.
            Module1.delete(buffer, 4u);
            return result;
        }

        //
        // 要約:
        //     一括取得したパラメータ値（8バイト値）をコピーする。
        //
        // パラメーター:
        //   A_0:
        //     [入力]機器側のパラメータIDリストのポインタ
        //
        //   A_1:
        //     [入力]機器側の値リストのポインタ
        //
        //   A_2:
        //     [出力]パラメータ値の配列
        //
        // 戻り値型:
        //     [System.UInt32]（0:成功）
        public virtual unsafe uint YeGetPrmValueBatchCopy_CDOIF(nint A_0, nint A_1, ref EvlavanServoPRMLONGVALUEINFO[] A_2)
        {
            // Without a list from a batch read there is nothing to copy, which is reported as 1.
            if (A_1 == 0)
            {
                // A_2 is left untouched on this path.
                return 1u;
            }
            // An entry is 10 bytes: the success flag at 0 and the 8-byte value at 2.
            byte* valueList = (byte*)A_1;
            // A_2.Length decides how many entries are read, so it must not exceed the count the
            // native batch produced. Entry i sits at i * 10; i = 3 reads from byte 30.
            for (int i = 0; i < A_2.Length; i++)
            {
                byte* entry = valueList + i * 10;
                // Null slots get new objects.
                EvlavanServoPRMLONGVALUEINFO info = A_2[i] ?? (A_2[i] = new EvlavanServoPRMLONGVALUEINFO());
                info.nSuccess = *(ushort*)entry;
                // The 8-byte value follows the 2-byte flag at offset 2.
                info.lValue = *(ulong*)(entry + 2);
            }
            // 0 here means the copy ran; it is not a native status.
            return 0u;
        }

        //
        // 要約:
        //     YeGetPrmValueBatchCompleteの戻り値をそのまま返すだけ。
        //
        // パラメーター:
        //   A_0:
        //     [入力]コンポーネントID
        //
        //   A_1:
        //     [入力]機能ID
        //
        //   A_2:
        //     [出力]処理状態
        //
        //   A_3:
        //     [出力]取得したパラメータ数
        //
        // 戻り値型:
        //     [System.UInt32]
        public virtual unsafe uint YeGetPrmValueBatchCompleteIF(uint A_0, ushort A_1, ref EvlavanServoMONITOR_STATUS A_2, ref ushort A_3)
        {
            // The status is 12 bytes: data at 0, execute_status at 4 and error at 8.
            byte* status = (byte*)Module1.il(12u);
            // Starts at 0, so a native call that writes nothing gives a count of 0.
            ushort total = 0;
            // A_1 passes through as the function ID.
            uint result = Module1.YeGetPrmValueBatchComplete((ushort)m_componentService.GetComponent(A_0).GetAxisIndex(), A_1, (_tagMONITOR_STATUS*)status, &total);

            // Status fields are read back whatever the result.
            A_2.data = *(uint*)status;
            A_2.execute_status = *(uint*)(status + 4);
            A_2.error = *(uint*)(status + 8);
            // A_3 is set whatever the result.
            A_3 = total;

            // Passed to Module1.delete with 12.
            Module1.delete(status, 12u);
            return result;
        }

        //
        // 要約:
        //     一括取得したパラメータ値をコピーする。
        //
        // パラメーター:
        //   A_0:
        //     [入力]機器側のパラメータIDリストのポインタ
        //
        //   A_1:
        //     [入力]機器側の値リストのポインタ
        //
        //   A_2:
        //     [出力]パラメータ値の配列
        //
        // 戻り値型:
        //     [System.UInt32]（0:成功）
        public virtual unsafe uint YeGetPrmValueBatchCopyIF(nint A_0, nint A_1, ref EvlavanServoPRMVALUEINFO[] A_2)
        {
            // A zero value-list address returns 1 and leaves A_2 untouched.
            if (A_1 == 0)
            {
                return 1u;
            }
            // An entry is 6 bytes: the success flag at 0 and the value at 2.
            byte* valueList = (byte*)A_1;
            // Entry i is read from byte i * 6, so i = 4 reads from byte 24. A_2.Length decides the
            // count.
            for (int i = 0; i < A_2.Length; i++)
            {
                byte* entry = valueList + i * 6;
                // Null slots get new objects.
                EvlavanServoPRMVALUEINFO info = A_2[i] ?? (A_2[i] = new EvlavanServoPRMVALUEINFO());
                info.nSuccess = *(ushort*)entry;
                // The 4-byte value is read as int and reinterpreted as uint.
                info.lValue = (uint)*(int*)(entry + 2);
            }
            // 0 means the copy ran.
            return 0u;
        }

        //
        // 要約:
        //     一括取得したパラメータIDと値をコピーする。
        //
        // パラメーター:
        //   A_0:
        //     [入力]機器側のパラメータIDリストのポインタ
        //
        //   A_1:
        //     [入力]機器側の値リストのポインタ
        //
        //   A_2:
        //     [出力]パラメータIDの配列
        //
        //   A_3:
        //     [出力]パラメータ値の配列
        //
        // 戻り値型:
        //     [System.UInt32]（0:成功）
        public virtual unsafe uint YeGetPrmValueBatchCopyProfiIF(nint A_0, nint A_1, ref uint[] A_2, ref EvlavanServoPRMVALUEINFO[] A_3)
        {
            // If either address is zero, 1 is returned before anything is copied.
            if (A_0 == 0 || A_1 == 0)
            {
                return 1u;
            }
            // IDs come first, 4 bytes each; A_2.Length decides how many are read.
            uint* idList = (uint*)A_0;
            for (int i = 0; i < A_2.Length; i++)
            {
                A_2[i] = idList[i];
            }
            // The values are then copied by YeGetPrmValueBatchCopyIF, whose return value is passed
            // on.
            return YeGetPrmValueBatchCopyIF(A_0, A_1, ref A_3);
        }

        //
        // 要約:
        //     YeSetPrmValueBatchの戻り値をそのまま返すだけ。
        //
        // パラメーター:
        //   A_0:
        //     [入力]コンポーネントID
        //
        //   A_1:
        //     [入力]機能ID
        //
        //   A_2:
        //     [入力]パラメータ設定先選択
        //
        //   A_3:
        //     [入力]モード
        //
        //   A_4:
        //     [入力]パラメータ数
        //
        //   A_5:
        //     [入力]パラメータIDの配列
        //
        //   A_6:
        //     [入力]パラメータ値の配列
        //
        //   A_7:
        //     [出力]機器側のパラメータIDリストのポインタ
        //
        //   A_8:
        //     [出力]機器側の書き込み結果リストのポインタ
        //
        // 戻り値型:
        //     [System.UInt32]
        public virtual unsafe uint YeSetPrmValueBatchIF(uint A_0, ushort A_1, ushort A_2, ushort A_3, ushort A_4, ref uint[] A_5, ref EvlavanServoPRMVALUEINFO[] A_6, ref nint A_7, ref nint A_8)
        {
            // At least one 4-byte slot for the IDs.
            uint count = (uint)Math.Max(A_5.Length, 1);
            uint* idBuffer = (uint*)Module1.il(count << 2);
            // Values are packed into 6-byte entries with at least one entry: nSuccess at 0 and
            // lValue as int at 2.
            byte* valueBuffer = (byte*)Module1.il((uint)Math.Max(A_6.Length, 1) * 6u);
            // All of A_5 is copied in; A_4 is passed separately as the count.
            for (int i = 0; i < A_5.Length; i++)
            {
                idBuffer[i] = A_5[i];
            }
            // Entry i starts at i * 6.
            for (int i = 0; i < A_6.Length; i++)
            {
                byte* entry = valueBuffer + i * 6;
                *(ushort*)entry = A_6[i].nSuccess;
                *(int*)(entry + 2) = (int)A_6[i].lValue;
            }
            // Both pointers start null, so they come back as 0 if the native side does not set
            // them.
            uint* idList = null;
            _tagPRMVALUEINFO* resultList = null;

            // A_1 to A_4 go through unchanged together with both buffers.
            uint result = Module1.YeSetPrmValueBatch((ushort)m_componentService.GetComponent(A_0).GetAxisIndex(), A_1, A_2, A_3, A_4, idBuffer, (_tagPRMVALUEINFO*)valueBuffer, &idList, &resultList);

            // A_7 and A_8 receive the native ID list and result list addresses.
            A_7 = (nint)idList;
            A_8 = (nint)resultList;
            // The ID buffer goes to Module1.delete and the value buffer to Module1.im.
            Module1.delete(idBuffer, 4u);
            Module1.im(valueBuffer);
            return result;
        }

        //
        // 要約:
        //     YeSetPrmValueBatchCompleteの戻り値をそのまま返すだけ。
        //
        // パラメーター:
        //   A_0:
        //     [入力]コンポーネントID
        //
        //   A_1:
        //     [入力]機能ID
        //
        //   A_2:
        //     [出力]処理状態
        //
        //   A_3:
        //     [出力]書き込んだパラメータ数
        //
        //   A_4:
        //     [出力]書き込み先
        //
        // 戻り値型:
        //     [System.UInt32]
        public virtual unsafe uint YeSetPrmValueBatchCompleteIF(uint A_0, ushort A_1, ref EvlavanServoMONITOR_STATUS A_2, ref ushort A_3, ref ushort A_4)
        {
            // The 12-byte status as in YeGetPrmValueBatchCompleteIF.
            byte* status = (byte*)Module1.il(12u);
            // Both outputs start at 0.
            ushort total = 0;
            ushort target = 0;
            // A_1 passes through as the function ID.
            uint result = Module1.YeSetPrmValueBatchComplete((ushort)m_componentService.GetComponent(A_0).GetAxisIndex(), A_1, (_tagMONITOR_STATUS*)status, &total, &target);

            // Status fields are read back whatever the result.
            A_2.data = *(uint*)status;
            A_2.execute_status = *(uint*)(status + 4);
            A_2.error = *(uint*)(status + 8);
            // A_3 and A_4 are set whatever the result.
            A_3 = total;
            A_4 = target;

            // Passed to Module1.delete with 12.
            Module1.delete(status, 12u);
            return result;
        }

        //
        // 要約:
        //     YeGetPrmInitValueBatchの戻り値をそのまま返すだけ。
        //
        // パラメーター:
        //   A_0:
        //     [入力]コンポーネントID
        //
        //   A_1:
        //     [入力]機能ID
        //
        //   A_2:
        //     [入力]パラメータ取得先選択
        //
        //   A_3:
        //     [入力]モード
        //
        //   A_4:
        //     [入力]パラメータ数
        //
        //   A_5:
        //     [入力]パラメータIDの配列
        //
        //   A_6:
        //     [出力]機器側のパラメータIDリストのポインタ
        //
        //   A_7:
        //     [出力]機器側の初期値リストのポインタ
        //
        // 戻り値型:
        //     [System.UInt32]
        public virtual unsafe uint YeGetPrmInitValueBatchIF(uint A_0, ushort A_1, ushort A_2, ushort A_3, ushort A_4, ref uint[] A_5, ref nint A_6, ref nint A_7)
        {
            // Same ID buffer scheme as YeGetPrmValueBatchIF.
            uint count = (uint)Math.Max(A_5.Length, 1);
            uint* buffer = (uint*)Module1.il(count << 2);
            // All of A_5 is copied in; A_4 goes separately.
            for (int i = 0; i < A_5.Length; i++)
            {
                buffer[i] = A_5[i];
            }
            // Both pointers start null.
            uint* idList = null;
            // The initial values use the same 6-byte entry type as the values.
            _tagPRMVALUEINFO* valueList = null;

            // A_1 to A_4 pass through with the buffer.
            uint result = Module1.YeGetPrmInitValueBatch((ushort)m_componentService.GetComponent(A_0).GetAxisIndex(), A_1, A_2, A_3, A_4, buffer, &idList, &valueList);

            // Handed back as nint for YeGetPrmInitValueBatchCopyIF.
            A_6 = (nint)idList;
            A_7 = (nint)valueList;
            // Only the ID buffer is passed to Module1.delete.
            Module1.delete(buffer, 4u);
            return result;
        }

        //
        // 要約:
        //     YeGetPrmInitValueBatchCompleteの戻り値をそのまま返すだけ。
        //
        // パラメーター:
        //   A_0:
        //     [入力]コンポーネントID
        //
        //   A_1:
        //     [入力]機能ID
        //
        //   A_2:
        //     [出力]処理状態
        //
        //   A_3:
        //     [出力]取得したパラメータ数
        //
        // 戻り値型:
        //     [System.UInt32]
        public virtual unsafe uint YeGetPrmInitValueBatchCompleteIF(uint A_0, ushort A_1, ref EvlavanServoMONITOR_STATUS A_2, ref ushort A_3)
        {
            // Same 12-byte status as the other Complete wrappers.
            byte* status = (byte*)Module1.il(12u);
            // Starts at 0.
            ushort total = 0;
            // A_1 passes through as the function ID.
            uint result = Module1.YeGetPrmInitValueBatchComplete((ushort)m_componentService.GetComponent(A_0).GetAxisIndex(), A_1, (_tagMONITOR_STATUS*)status, &total);

            // Read back whatever the result.
            A_2.data = *(uint*)status;
            A_2.execute_status = *(uint*)(status + 4);
            A_2.error = *(uint*)(status + 8);
            // A_3 is set whatever the result.
            A_3 = total;

            // Passed to Module1.delete with 12.
            Module1.delete(status, 12u);
            return result;
        }

        //
        // 要約:
        //     一括取得したパラメータ初期値をコピーする。
        //
        // パラメーター:
        //   A_0:
        //     [入力]機器側のパラメータIDリストのポインタ
        //
        //   A_1:
        //     [入力]機器側の初期値リストのポインタ
        //
        //   A_2:
        //     [出力]パラメータ初期値の配列
        //
        // 戻り値型:
        //     [System.UInt32]（0:成功）
        public virtual uint YeGetPrmInitValueBatchCopyIF(nint A_0, nint A_1, ref EvlavanServoPRMVALUEINFO[] A_2)
        {
            // The initial values come in the same 6-byte entries as the values.
            return YeGetPrmValueBatchCopyIF(A_0, A_1, ref A_2);
        }

        //
        // 要約:
        //     YeUserPrmInitialPrmMonitorの戻り値をそのまま返すだけ。
        //
        // パラメーター:
        //   A_0:
        //     [入力]コンポーネントID
        //
        //   A_1:
        //     [出力]処理状態
        //
        //   A_2:
        //     [出力]初期化対象
        //
        // 戻り値型:
        //     [System.UInt32]
        public virtual unsafe uint YeUserPrmInitialPrmMonitorIF(uint A_0, ref EvlavanServoMONITOR_STATUS A_1, ref ushort A_2)
        {
            // Same 12-byte status layout: data, execute_status, error.
            byte* status = (byte*)Module1.il(12u);
            // Starts at 0.
            ushort target = 0;
            // Only the axis index and the two output pointers are passed.
            uint result = Module1.YeUserPrmInitialPrmMonitor((ushort)m_componentService.GetComponent(A_0).GetAxisIndex(), (_tagMONITOR_STATUS*)status, &target);

            // Read back whatever the result.
            A_1.data = *(uint*)status;
            A_1.execute_status = *(uint*)(status + 4);
            A_1.error = *(uint*)(status + 8);
            // A_2 is set whatever the result.
            A_2 = target;

            // Passed to Module1.delete with 12.
            Module1.delete(status, 12u);
            return result;
        }

        //
        // 要約:
        //     YeUserPrmCheckPrmSetの戻り値をそのまま返すだけ。
        //
        // パラメーター:
        //   A_0:
        //     [入力]コンポーネントID
        //
        //   A_1:
        //     [入力]サーボバージョン
        //
        //   A_2:
        //     [入力]オプションバージョン
        //
        //   A_3:
        //     [出力]確認結果（0:組み合わせ可）
        //
        // 戻り値型:
        //     [System.UInt32]
        public virtual unsafe uint YeUserPrmCheckPrmSetIF(uint A_0, uint A_1, uint A_2, ref ushort A_3)
        {
            // Starts at 0, so an unwritten check value reads as 0.
            ushort check = 0;
            // A_1 and A_2 pass through as the versions.
            uint result = Module1.YeUserPrmCheckPrmSet((ushort)m_componentService.GetComponent(A_0).GetAxisIndex(), A_1, A_2, &check);
            // A_3 is set whatever the result.
            A_3 = check;
            return result;
        }

        //
        // 要約:
        //     ネイティブのユーザパラメータグループ情報（102バイト）を構造体に読み込む。
        //
        // パラメーター:
        //   A_0:
        //     [入力]ネイティブのグループ情報
        //
        //   A_1:
        //     [出力]グループ情報構造体
        private static unsafe void ReadUserPrmGroup(byte* A_0, EvlavanServoUSER_PRM_GPINFO A_1)
        {
            // The ID is at 0, a 64-byte name at 4, the parameter count at 68 and a 32-byte help
            // ID at 70.
            A_1.lID = *(uint*)A_0;
            // The name is read with its 64-byte field as the limit.
            A_1.cName = ConvString((sbyte*)(A_0 + 4), 64);
            A_1.nPrmNum = *(ushort*)(A_0 + 68);
            // 68 + 2 for the count puts the help ID at 70, and 70 + 32 = 102, the record size.
            A_1.cHelpID = ConvString((sbyte*)(A_0 + 70), 32);
        }

        //
        // 要約:
        //     YeUserPrmGetAddGroupInfoの戻り値をそのまま返すだけ。
        //
        // パラメーター:
        //   A_0:
        //     [入力]コンポーネントID
        //
        //   A_1:
        //     [入力]グループの選択
        //
        //   A_2:
        //     [出力]グループ情報
        //
        // 戻り値型:
        //     [System.UInt32]
        public virtual unsafe uint YeUserPrmGetAddGroupInfoIF(uint A_0, ushort A_1, ref EvlavanServoUSER_PRM_GPINFO A_2)
        {
            // One 102-byte group record.
            byte* buffer = (byte*)Module1.il(102u);
            // A_1 passes through as the group selector.
            uint result = Module1.YeUserPrmGetAddGroupInfo((ushort)m_componentService.GetComponent(A_0).GetAxisIndex(), A_1, (_tagUSER_PRM_GPINFO*)buffer);
            // Read into A_2 whatever the result; A_2 must not be null.
            ReadUserPrmGroup(buffer, A_2);
            // Passed to Module1.delete with 102.
            Module1.delete(buffer, 102u);
            return result;
        }

        //
        // 要約:
        //     YeUserPrmGetGroupInfoの戻り値をそのまま返すだけ。
        //
        // パラメーター:
        //   A_0:
        //     [入力]コンポーネントID
        //
        //   A_1:
        //     [出力]グループ情報の配列
        //
        // 戻り値型:
        //     [System.UInt32]
        public virtual unsafe uint YeUserPrmGetGroupInfoIF(uint A_0, ref EvlavanServoUSER_PRM_GPINFO[] A_1)
        {
            // Room for A_1.Length records of 102 bytes, at least one. The native call is not told
            // the count.
            byte* buffer = (byte*)Module1.il((uint)Math.Max(A_1.Length, 1) * 102u);
            // Only the axis index and the buffer are passed.
            uint result = Module1.YeUserPrmGetGroupInfo((ushort)m_componentService.GetComponent(A_0).GetAxisIndex(), (_tagUSER_PRM_GPINFO*)buffer);
            for (int i = 0; i < A_1.Length; i++)
            {
                // Record i is read from i * 102, and null slots are created first.
                ReadUserPrmGroup(buffer + i * 102, A_1[i] ?? (A_1[i] = new EvlavanServoUSER_PRM_GPINFO()));
            }
            // Passed to Module1.im.
            Module1.im(buffer);
            return result;
        }

        //
        // 要約:
        //     YeUserPrmGetGroupNumの戻り値をそのまま返すだけ。
        //
        // パラメーター:
        //   A_0:
        //     [入力]コンポーネントID
        //
        //   A_1:
        //     [出力]グループ数
        //
        // 戻り値型:
        //     [System.UInt32]
        public virtual unsafe uint YeUserPrmGetGroupNumIF(uint A_0, ref ushort A_1)
        {
            // Same count pattern as the other Num wrappers.
            ushort number = 0;
            // Axis index from the component.
            uint result = Module1.YeUserPrmGetGroupNum((ushort)m_componentService.GetComponent(A_0).GetAxisIndex(), &number);
            // A_1 is set whatever the result.
            A_1 = number;
            return result;
        }

        //
        // 要約:
        //     YePassGetStatusの戻り値をそのまま返すだけ。
        //
        // パラメーター:
        //   A_0:
        //     [入力]コンポーネントID
        //
        //   A_1:
        //     [出力]パス制御の状態
        //
        // 戻り値型:
        //     [System.UInt32]
        public virtual unsafe uint YePassGetStatusIF(uint A_0, ref ushort A_1)
        {
            // Starts at 0.
            ushort status = 0;
            // Axis index from the component.
            uint result = Module1.YePassGetStatus((ushort)m_componentService.GetComponent(A_0).GetAxisIndex(), &status);
            // A_1 is set whatever the result.
            A_1 = status;
            return result;
        }

        //
        // 要約:
        //     YeGetRefUnitParamInfoNumの戻り値をそのまま返すだけ。
        //
        // パラメーター:
        //   A_0:
        //     [入力]コンポーネントID
        //
        //   A_1:
        //     [入力]サーボID
        //
        //   A_2:
        //     [入力]オプションID
        //
        //   A_3:
        //     [出力]指令単位のパラメータ数
        //
        // 戻り値型:
        //     [System.UInt32]
        public virtual unsafe uint YeGetRefUnitParamInfoNumIF(uint A_0, uint A_1, uint A_2, ref ushort A_3)
        {
            // Starts at 0.
            ushort number = 0;
            // A_1 and A_2 pass through as the servo and option IDs.
            uint result = Module1.YeGetRefUnitParamInfoNum((ushort)m_componentService.GetComponent(A_0).GetAxisIndex(), A_1, A_2, &number);
            // A_3 is set whatever the result.
            A_3 = number;
            return result;
        }

        //
        // 要約:
        //     YeGetRefUnitParamInfoの戻り値をそのまま返すだけ。
        //
        // パラメーター:
        //   A_0:
        //     [入力]コンポーネントID
        //
        //   A_1:
        //     [入力]取得数
        //
        //   A_2:
        //     [入力]サーボID
        //
        //   A_3:
        //     [入力]オプションID
        //
        //   A_4:
        //     [出力]パラメータ情報の配列
        //
        // 戻り値型:
        //     [System.UInt32]
        public virtual unsafe uint YeGetRefUnitParamInfoIF(uint A_0, ushort A_1, uint A_2, uint A_3, ref EvlavanServoPRMINFO[] A_4)
        {
            // The buffer holds the larger of A_1 and the array length. A_1 = 5 with 3 array slots
            // reserves 5 * 370 = 1850 bytes.
            uint count = Math.Max(A_1, (uint)A_4.Length);
            byte* buffer = (byte*)Module1.il(Math.Max(count, 1u) * 370u);
            // A_1 tells the native side how many records to fill.
            uint result = Module1.YeGetRefUnitParamInfo((ushort)m_componentService.GetComponent(A_0).GetAxisIndex(), A_1, A_2, A_3, (_tagPRMINFO*)buffer);
            // Only the first min(A_1, A_4.Length) records are read back, 3 in the example above.
            for (int i = 0; i < A_4.Length && i < A_1; i++)
            {
                ReadPrmInfo(buffer + i * 370, A_4[i] ?? (A_4[i] = new EvlavanServoPRMINFO()));
            }
            // Passed to Module1.im.
            Module1.im(buffer);
            return result;
        }

        //
        // 要約:
        //     YeExistSecurityPrmの戻り値をそのまま返すだけ。
        //
        // パラメーター:
        //   A_0:
        //     [入力]コンポーネントID
        //
        //   A_1:
        //     [出力]セキュリティパラメータの有無
        //
        // 戻り値型:
        //     [System.UInt32]
        public virtual unsafe uint YeExistSecurityPrmIF(uint A_0, ref ushort A_1)
        {
            // Starts at 0.
            ushort security = 0;
            // Axis index from the component.
            uint result = Module1.YeExistSecurityPrm((ushort)m_componentService.GetComponent(A_0).GetAxisIndex(), &security);
            // A_1 is set whatever the result.
            A_1 = security;
            return result;
        }

        //
        // 要約:
        //     安全オプションのパラメータをYeSafetyOptionSetPrmValueBatchで書き込む。
        //
        // パラメーター:
        //   A_0:
        //     [入力]コンポーネントID
        //
        //   A_1:
        //     [入力]モジュールタイプ
        //
        //   A_2:
        //     [入力]パラメータ数
        //
        //   A_3:
        //     [入力]パラメータIDの配列
        //
        //   A_4:
        //     [入力]パラメータ値の配列
        //
        //   A_5:
        //     [出力]機器側のパラメータIDリストのポインタ
        //
        //   A_6:
        //     [出力]機器側の書き込み結果リストのポインタ
        //
        // 戻り値型:
        //     [System.UInt32]
        private unsafe uint YeSafetyOptionSetPrmValue(uint A_0, ushort A_1, ushort A_2, ref uint[] A_3, ref EvlavanServoPRMVALUEINFO[] A_4, ref nint A_5, ref nint A_6)
        {
            // Math.Max(A_2, 1u) keeps one slot for a zero count. A_2 = 4 gives 16 bytes here and
            // 24 for the values.
            uint* idBuffer = (uint*)Module1.il(Math.Max(A_2, 1u) << 2);
            // Values use the 6-byte entry form: flag at 0 and value at 2.
            byte* valueBuffer = (byte*)Module1.il(Math.Max(A_2, 1u) * 6u);
            // Exactly A_2 entries are passed; both arrays hold that many, as the caller sized them
            // from the same count.
            for (int i = 0; i < A_2; i++)
            {
                // Reads A_3[i] and A_4[i] for every i below A_2.
                idBuffer[i] = A_3[i];
                byte* entry = valueBuffer + i * 6;
                *(ushort*)entry = A_4[i].nSuccess;
                *(int*)(entry + 2) = (int)A_4[i].lValue;
            }
            // Both pointers start null.
            uint* idList = null;
            _tagPRMVALUEINFO* resultList = null;

            // A_1 is the module type and A_2 the count; A_5 and A_6 receive the native list
            // addresses.
            uint result = Module1.YeSafetyOptionSetPrmValueBatch((ushort)m_componentService.GetComponent(A_0).GetAxisIndex(), A_1, A_2, idBuffer, (_tagPRMVALUEINFO*)valueBuffer, &idList, &resultList);

            // Handed back as nint.
            A_5 = (nint)idList;
            A_6 = (nint)resultList;
            // The ID buffer goes to Module1.delete and the value buffer to Module1.im.
            Module1.delete(idBuffer, 4u);
            Module1.im(valueBuffer);
            return result;
        }

        //
        // 要約:
        //     YeSafetyOptionSetPrmValueBatchCompleteの戻り値をそのまま返すだけ。
        //
        // パラメーター:
        //   A_0:
        //     [入力]コンポーネントID
        //
        //   A_1:
        //     [出力]処理状態
        //
        //   A_2:
        //     [出力]書き込んだパラメータ数
        //
        // 戻り値型:
        //     [System.UInt32]
        public virtual unsafe uint YeSafetyOptionSetPrmValueBatchCompleteIF(uint A_0, ref EvlavanServoMONITOR_STATUS A_1, ref ushort A_2)
        {
            // Same 12-byte status as the other Complete wrappers.
            byte* status = (byte*)Module1.il(12u);
            // Starts at 0.
            ushort total = 0;
            // Only the axis index and two output pointers are passed.
            uint result = Module1.YeSafetyOptionSetPrmValueBatchComplete((ushort)m_componentService.GetComponent(A_0).GetAxisIndex(), (_tagMONITOR_STATUS*)status, &total);

            // Read back whatever the result.
            A_1.data = *(uint*)status;
            A_1.execute_status = *(uint*)(status + 4);
            A_1.error = *(uint*)(status + 8);
            // A_2 is set whatever the result.
            A_2 = total;

            // Passed to Module1.delete with 12.
            Module1.delete(status, 12u);
            return result;
        }

        //
        // 要約:
        //     ネイティブのモニタ情報（400バイト）をモニタ情報構造体に読み込む。
        //
        // パラメーター:
        //   A_0:
        //     [入力]ネイティブのモニタ情報
        //
        //   A_1:
        //     [出力]モニタ情報構造体
        private static unsafe void ReadMonInfo(byte* A_0, EvlavanServoMONINFO A_1)
        {
            // Reads the 400-byte monitor record. Texts of 16, 64 and 128 bytes from offset 4 end
            // at 211, so disp_type sits at 212.
            A_1.id = *(uint*)A_0;
            A_1.mon_number = ConvString((sbyte*)(A_0 + 4), 16);
            A_1.category = ConvString((sbyte*)(A_0 + 20), 64);
            A_1.mon_name = ConvString((sbyte*)(A_0 + 84), 128);
            A_1.disp_type = *(ushort*)(A_0 + 212);
            // Two 32-byte texts at 214 and 246.
            A_1.on_content = ConvString((sbyte*)(A_0 + 214), 32);
            A_1.off_content = ConvString((sbyte*)(A_0 + 246), 32);
            A_1.size = *(ushort*)(A_0 + 278);
            A_1.unit = ConvString((sbyte*)(A_0 + 280), 32);
            // unit_multiplier is a 4-byte float at 312.
            A_1.unit_multiplier = *(float*)(A_0 + 312);
            A_1.unit_name = ConvString((sbyte*)(A_0 + 316), 32);
            A_1.bit_position = *(ushort*)(A_0 + 348);
            A_1.address = *(uint*)(A_0 + 350);
            A_1.access_level = *(ushort*)(A_0 + 354);
            A_1.sv_control_type = *(uint*)(A_0 + 356);
            A_1.help_id = ConvString((sbyte*)(A_0 + 360), 32);
            A_1.decdata_id = *(uint*)(A_0 + 392);
            // decdata_num at 396 ends the record at 400.
            A_1.decdata_num = *(uint*)(A_0 + 396);
        }

        //
        // 要約:
        //     ネイティブのモニタ設定（82バイト）とモニタ設定構造体の間でコピーする。
        //
        // パラメーター:
        //   A_0:
        //     [入出力]ネイティブのモニタ設定
        //
        //   A_1:
        //     [入出力]モニタ設定構造体
        //
        //   A_2:
        //     [入力]true:構造体からネイティブへ、false:ネイティブから構造体へ
        private static unsafe void CopyMonitorSetting(byte* A_0, EvlavanServoMONITORSETTING A_1, bool A_2)
        {
            // The monitor ID is at 0, the name ID at 4, a 64-byte name at 8, the display type at
            // 72, the display order at 74 and the active flag at 78.
            if (A_2)
            {
                *(uint*)A_0 = A_1.monitor_id;
                *(uint*)(A_0 + 4) = A_1.mon_name_id;
                // The 64-byte name field ends at 71.
                CopyString((sbyte*)(A_0 + 8), A_1.mon_name, 64);
                *(ushort*)(A_0 + 72) = A_1.disp_type;
                *(uint*)(A_0 + 74) = A_1.disp_order;
                *(uint*)(A_0 + 78) = A_1.active;
            }
            else
            {
                // The read direction uses the same offsets as the write direction.
                A_1.monitor_id = *(uint*)A_0;
                A_1.mon_name_id = *(uint*)(A_0 + 4);
                A_1.mon_name = ConvString((sbyte*)(A_0 + 8), 64);
                A_1.disp_type = *(ushort*)(A_0 + 72);
                A_1.disp_order = *(uint*)(A_0 + 74);
                // active at 78 ends the setting at 82, the stride the list wrappers use.
                A_1.active = *(uint*)(A_0 + 78);
            }
        }

        //
        // 要約:
        //     ネイティブのアラーム情報（216バイト）をアラーム情報構造体に読み込む。
        //
        // パラメーター:
        //   A_0:
        //     [入力]ネイティブのアラーム情報
        //
        //   A_1:
        //     [出力]アラーム情報構造体
        private static unsafe void ReadAlarmInfo(byte* A_0, EvlavanServoALARMINFO A_1)
        {
            // The ID is at 0, a 64-byte name at 4, alo at 68, a 128-byte path at 70, a 16-byte
            // code name at 198 and the level at 214.
            A_1.id = *(uint*)A_0;
            // Each text is read with its field length as the limit.
            A_1.name = ConvString((sbyte*)(A_0 + 4), 64);
            A_1.alo = *(ushort*)(A_0 + 68);
            A_1.path = ConvString((sbyte*)(A_0 + 70), 128);
            A_1.codename = ConvString((sbyte*)(A_0 + 198), 16);
            // The 2-byte level at 214 ends the record at 216, the size both alarm wrappers
            // reserve.
            A_1.alarm_level = *(ushort*)(A_0 + 214);
        }

        //
        // 要約:
        //     YeAddMonitorGroupの戻り値をそのまま返すだけ。
        //
        // パラメーター:
        //   A_0:
        //     [入力]グループ番号
        //
        //   A_1:
        //     [入力]登録数
        //
        //   A_2:
        //     [入力]グループ情報（アクション、アクシス番号、モニタID）
        //
        // 戻り値型:
        //     [System.UInt32]
        public virtual unsafe uint YeAddMonitorGroupIF(uint A_0, ushort A_1, ref EvlavanServoGROUPINFO[] A_2)
        {
            // A group entry is 8 bytes: the action at 0, the axis index at 2 and the monitor ID
            // at 4. At most A_1 entries of the array are passed.
            ushort count = (ushort)Math.Min(A_1, A_2.Length);
            // Math.Max(count, 1) keeps one 8-byte entry for an empty list.
            byte* buffer = (byte*)Module1.il(Math.Max(count, (ushort)1) * 8u);
            // Only the clamped count is copied: A_1 = 10 with 4 array entries copies 4.
            for (int i = 0; i < count; i++)
            {
                byte* entry = buffer + i * 8;
                *(ushort*)entry = A_2[i].action;
                *(ushort*)(entry + 2) = A_2[i].axis;
                *(uint*)(entry + 4) = A_2[i].mon_id;
            }

            // The native call receives the clamped count, not A_1.
            uint result = Module1.YeAddMonitorGroup(A_0, count, (_tagGROUPINFO*)buffer);

            // Passed to Module1.im.
            Module1.im(buffer);
            return result;
        }

        //
        // 要約:
        //     YeGetMonitorNumberの戻り値をそのまま返すだけ。
        //
        // パラメーター:
        //   A_0:
        //     [入力]コンポーネントID
        //
        //   A_1:
        //     [入力]モニタの種類（0:すべて）
        //
        //   A_2:
        //     [出力]モニタ数
        //
        // 戻り値型:
        //     [System.UInt32]
        public virtual unsafe uint YeGetMonitorNumberIF(uint A_0, ushort A_1, ref ushort A_2)
        {
            // Starts at 0.
            ushort number = 0;
            // A_1 passes through as the monitor kind.
            uint result = Module1.YeGetMonitorNumber((ushort)m_componentService.GetComponent(A_0).GetAxisIndex(), A_1, &number);
            // A_2 is set whatever the result.
            A_2 = number;
            return result;
        }

        //
        // 要約:
        //     YeGetMonitorIDの戻り値をそのまま返すだけ。
        //
        // パラメーター:
        //   A_0:
        //     [入力]コンポーネントID
        //
        //   A_1:
        //     [入力]モニタの種類
        //
        //   A_2:
        //     [入力]番号（0～モニタ数-1）
        //
        //   A_3:
        //     [出力]モニタID
        //
        // 戻り値型:
        //     [System.UInt32]
        public virtual unsafe uint YeGetMonitorIDIF(uint A_0, ushort A_1, ushort A_2, ref uint A_3)
        {
            // Starts at 0.
            uint monitor = 0;
            // A_1 and A_2 pass through as the kind and the index.
            uint result = Module1.YeGetMonitorID((ushort)m_componentService.GetComponent(A_0).GetAxisIndex(), A_1, A_2, &monitor);
            // A_3 is set whatever the result.
            A_3 = monitor;
            return result;
        }

        //
        // 要約:
        //     YeGetMonitorInfoの戻り値をそのまま返すだけ。
        //
        // パラメーター:
        //   A_0:
        //     [入力]コンポーネントID
        //
        //   A_1:
        //     [入力]モニタID
        //
        //   A_2:
        //     [出力]モニタ情報
        //
        // 戻り値型:
        //     [System.UInt32]
        public virtual unsafe uint YeGetMonitorInfoIF(uint A_0, uint A_1, ref EvlavanServoMONINFO A_2)
        {
            // One 400-byte monitor record.
            byte* buffer = (byte*)Module1.il(400u);
            // A_1 passes through as the monitor ID.
            uint result = Module1.YeGetMonitorInfo((ushort)m_componentService.GetComponent(A_0).GetAxisIndex(), A_1, (_tagMONINFO*)buffer);
            // Read into A_2 whatever the result; A_2 must not be null.
            ReadMonInfo(buffer, A_2);
            // Passed to Module1.delete with 400.
            Module1.delete(buffer, 400u);
            return result;
        }

        //
        // 要約:
        //     YeGetMonValueの戻り値をそのまま返すだけ。
        //
        // パラメーター:
        //   A_0:
        //     [入力]コンポーネントID
        //
        //   A_1:
        //     [入力]モニタID
        //
        //   A_2:
        //     [出力]モニタの値
        //
        // 戻り値型:
        //     [System.UInt32]
        public virtual unsafe uint YeGetMonValueIF(uint A_0, uint A_1, ref uint A_2)
        {
            // Starts at 0.
            uint value = 0;
            // A_1 passes through as the monitor ID.
            uint result = Module1.YeGetMonValue((ushort)m_componentService.GetComponent(A_0).GetAxisIndex(), A_1, &value);
            // A_2 is set whatever the result.
            A_2 = value;
            return result;
        }

        //
        // 要約:
        //     YeGetMonitorListWithCategoryの戻り値をそのまま返すだけ。
        //
        // パラメーター:
        //   A_0:
        //     [入力]アクシス番号
        //
        //   A_1:
        //     [入力]監視の種類
        //
        //   A_2:
        //     [出力]モニタ一覧
        //
        // 戻り値型:
        //     [System.UInt32]
        public virtual unsafe uint YeGetMonitorListWithCategoryIF(ushort A_0, ushort A_1, ref EvlavanServoMONITORSETTING[] A_2)
        {
            // 82-byte monitor settings, at least one entry.
            byte* buffer = (byte*)Module1.il((uint)Math.Max(A_2.Length, 1) * 82u);
            // A_0 is an axis number passed directly. The native side gets no length.
            uint result = Module1.YeGetMonitorListWithCategory(A_0, A_1, (_tagMONITORSETTING*)buffer);
            for (int i = 0; i < A_2.Length; i++)
            {
                // Every array slot is read back, and null slots are created first.
                CopyMonitorSetting(buffer + i * 82, A_2[i] ?? (A_2[i] = new EvlavanServoMONITORSETTING()), false);
            }
            // Passed to Module1.im.
            Module1.im(buffer);
            return result;
        }

        //
        // 要約:
        //     YeGetMonitorListWithCategory2の戻り値をそのまま返すだけ。
        //
        // パラメーター:
        //   A_0:
        //     [入力]コンポーネントID
        //
        //   A_1:
        //     [入力]監視の種類
        //
        //   A_2:
        //     [出力]モニタ一覧
        //
        // 戻り値型:
        //     [System.UInt32]
        public virtual unsafe uint YeGetMonitorListWithCategory2IF(uint A_0, ushort A_1, ref EvlavanServoMONITORSETTING[] A_2)
        {
            // Same as YeGetMonitorListWithCategoryIF but with a component ID.
            byte* buffer = (byte*)Module1.il((uint)Math.Max(A_2.Length, 1) * 82u);
            // Axis index from the component service.
            uint result = Module1.YeGetMonitorListWithCategory2((ushort)m_componentService.GetComponent(A_0).GetAxisIndex(), A_1, (_tagMONITORSETTING*)buffer);
            for (int i = 0; i < A_2.Length; i++)
            {
                // Read back into every array slot.
                CopyMonitorSetting(buffer + i * 82, A_2[i] ?? (A_2[i] = new EvlavanServoMONITORSETTING()), false);
            }
            // Passed to Module1.im.
            Module1.im(buffer);
            return result;
        }

        //
        // 要約:
        //     YeGetMonitorSettingの戻り値をそのまま返すだけ。
        //
        // パラメーター:
        //   A_0:
        //     [入力]コンポーネントID
        //
        //   A_1:
        //     [入力]指定するモニタ定義一覧の番号
        //
        //   A_2:
        //     [出力]モニタ設定
        //
        // 戻り値型:
        //     [System.UInt32]
        public virtual unsafe uint YeGetMonitorSettingIF(uint A_0, ushort A_1, ref EvlavanServoMONITORSETTING[] A_2)
        {
            // 82-byte entries, at least one.
            byte* buffer = (byte*)Module1.il((uint)Math.Max(A_2.Length, 1) * 82u);
            // A_1 selects the definition list, and the native side gets no length.
            uint result = Module1.YeGetMonitorSetting((ushort)m_componentService.GetComponent(A_0).GetAxisIndex(), A_1, (_tagMONITORSETTING*)buffer);
            for (int i = 0; i < A_2.Length; i++)
            {
                // Every slot is read back with CopyMonitorSetting in the read direction.
                CopyMonitorSetting(buffer + i * 82, A_2[i] ?? (A_2[i] = new EvlavanServoMONITORSETTING()), false);
            }
            // Passed to Module1.im.
            Module1.im(buffer);
            return result;
        }

        //
        // 要約:
        //     YeSetMonitorSettingの戻り値をそのまま返すだけ。
        //
        // パラメーター:
        //   A_0:
        //     [入力]コンポーネントID
        //
        //   A_1:
        //     [入力]指定するモニタ定義一覧の番号
        //
        //   A_2:
        //     [入力]設定数
        //
        //   A_3:
        //     [入力]モニタ設定
        //
        // 戻り値型:
        //     [System.UInt32]
        public virtual unsafe uint YeSetMonitorSettingIF(uint A_0, ushort A_1, uint A_2, ref EvlavanServoMONITORSETTING[] A_3)
        {
            // Only min(A_2, array length) settings are written: A_2 = 8 with 5 settings sends 5.
            uint count = Math.Min(A_2, (uint)A_3.Length);
            // At least one 82-byte entry.
            byte* buffer = (byte*)Module1.il(Math.Max(count, 1u) * 82u);
            for (int i = 0; i < count; i++)
            {
                // Array entries are used as given; a null entry would fail inside
                // CopyMonitorSetting.
                CopyMonitorSetting(buffer + i * 82, A_3[i], true);
            }
            // The clamped count is what the native call receives.
            uint result = Module1.YeSetMonitorSetting((ushort)m_componentService.GetComponent(A_0).GetAxisIndex(), A_1, count, (_tagMONITORSETTING*)buffer);
            // Passed to Module1.im.
            Module1.im(buffer);
            return result;
        }

        //
        // 要約:
        //     YeIdxGetItemInfoの戻り値をそのまま返すだけ。
        //
        // パラメーター:
        //   A_0:
        //     [入力]コンポーネントID
        //
        //   A_1:
        //     [入力]モニタID
        //
        //   A_2:
        //     [出力]値と項目の文字列
        //
        // 戻り値型:
        //     [System.UInt32]
        public virtual unsafe uint YeIdxGetItemInfoIF(uint A_0, uint A_1, ref EvlavanServoINDEXVALUETOITEM A_2)
        {
            // The entry is 72 bytes: the ID at 0, the value at 4 and a 64-byte text at 8.
            byte* buffer = (byte*)Module1.il(72u);
            // A_1 passes through as the monitor ID.
            uint result = Module1.YeIdxGetItemInfo((ushort)m_componentService.GetComponent(A_0).GetAxisIndex(), A_1, (_tagINDEXVALUETOITEM*)buffer);
            // Every field is read back whatever the result.
            A_2.id = *(uint*)buffer;
            // The value at 4 is a signed int.
            A_2.value = *(int*)(buffer + 4);
            A_2.str = ConvString((sbyte*)(buffer + 8), 64);
            // Passed to Module1.delete with 72.
            Module1.delete(buffer, 72u);
            return result;
        }

        //
        // 要約:
        //     YeGetMeaningMonGrpNumの戻り値をそのまま返すだけ。
        //
        // パラメーター:
        //   A_0:
        //     [入力]コンポーネントID
        //
        //   A_1:
        //     [入力]グループID
        //
        //   A_2:
        //     [出力]グループの項目数
        //
        // 戻り値型:
        //     [System.UInt32]
        public virtual unsafe uint YeGetMeaningMonGrpNumIF(uint A_0, ushort A_1, ref ushort A_2)
        {
            // Starts at 0.
            ushort number = 0;
            // A_1 passes through as the group ID.
            uint result = Module1.YeGetMeaningMonGrpNum((ushort)m_componentService.GetComponent(A_0).GetAxisIndex(), A_1, &number);
            // A_2 is set whatever the result.
            A_2 = number;
            return result;
        }

        //
        // 要約:
        //     YeGetMeaningMonGrpInfoの戻り値をそのまま返すだけ。
        //
        // パラメーター:
        //   A_0:
        //     [入力]コンポーネントID
        //
        //   A_1:
        //     [入力]グループID
        //
        //   A_2:
        //     [出力]グループの項目（機能ID、モニタID、桁、値）
        //
        // 戻り値型:
        //     [System.UInt32]
        public virtual unsafe uint YeGetMeaningMonGrpInfoIF(uint A_0, ushort A_1, ref EvlavanServoMEANINGMON_INFO[] A_2)
        {
            // An entry is 10 bytes: the function ID at 0, the monitor ID at 2, the figure at 6
            // and the value at 8. Room for 16 entries is kept even for a shorter array.
            byte* buffer = (byte*)Module1.il((uint)Math.Max(A_2.Length, 16) * 10u);
            // The native side gets no count.
            uint result = Module1.YeGetMeaningMonGrpInfo((ushort)m_componentService.GetComponent(A_0).GetAxisIndex(), A_1, (_tagMEANINGMON_INFO*)buffer);
            // Only A_2.Length entries are read.
            for (int i = 0; i < A_2.Length; i++)
            {
                byte* entry = buffer + i * 10;
                // Null slots are created first.
                EvlavanServoMEANINGMON_INFO info = A_2[i] ?? (A_2[i] = new EvlavanServoMEANINGMON_INFO());
                info.func_id = *(ushort*)entry;
                info.mon_id = *(uint*)(entry + 2);
                info.figure = *(ushort*)(entry + 6);
                info.value = *(ushort*)(entry + 8);
            }
            // Passed to Module1.im.
            Module1.im(buffer);
            return result;
        }

        //
        // 要約:
        //     YeGetSpecifiedMonitorDataの戻り値をそのまま返すだけ。
        //
        // パラメーター:
        //   A_0:
        //     [入力]コンポーネントID
        //
        //   A_1:
        //     [入力]機能ID
        //
        //   A_2:
        //     [出力]モニタの値と状態（YeStartSpecifiedMonitorで指定した順）
        //
        // 戻り値型:
        //     [System.UInt32]
        public virtual unsafe uint YeGetSpecifiedMonitorDataIF(uint A_0, ushort A_1, ref EvlavanServoMONITOR_STATUS[] A_2)
        {
            // Each status is 12 bytes: data at 0, execute_status at 4 and error at 8.
            ushort count = (ushort)A_2.Length;
            // The array length, narrowed to ushort, sets both the buffer size and the count passed
            // below; at least one 12-byte entry is reserved.
            byte* buffer = (byte*)Module1.il(Math.Max(count, (ushort)1) * 12u);
            // Unlike most list wrappers here, the count is passed to the native call.
            uint result = Module1.YeGetSpecifiedMonitorData((ushort)m_componentService.GetComponent(A_0).GetAxisIndex(), A_1, (_tagMONITOR_STATUS*)buffer, count);
            // Entry i is read from i * 12.
            for (int i = 0; i < count; i++)
            {
                byte* entry = buffer + i * 12;
                // Null slots get new objects.
                EvlavanServoMONITOR_STATUS status = A_2[i] ?? (A_2[i] = new EvlavanServoMONITOR_STATUS());
                status.data = *(uint*)entry;
                status.execute_status = *(uint*)(entry + 4);
                status.error = *(uint*)(entry + 8);
            }
            // Passed to Module1.im.
            Module1.im(buffer);
            return result;
        }

        //
        // 要約:
        //     YeGetRefUnitMonitorInfoNumの戻り値をそのまま返すだけ。
        //
        // パラメーター:
        //   A_0:
        //     [入力]コンポーネントID
        //
        //   A_1:
        //     [入力]サーボID
        //
        //   A_2:
        //     [入力]オプションID
        //
        //   A_3:
        //     [出力]指令単位のモニタ数
        //
        // 戻り値型:
        //     [System.UInt32]
        public virtual unsafe uint YeGetRefUnitMonitorInfoNumIF(uint A_0, uint A_1, uint A_2, ref ushort A_3)
        {
            // Starts at 0.
            ushort number = 0;
            // A_1 and A_2 pass through as the servo and option IDs.
            uint result = Module1.YeGetRefUnitMonitorInfoNum((ushort)m_componentService.GetComponent(A_0).GetAxisIndex(), A_1, A_2, &number);
            // A_3 is set whatever the result.
            A_3 = number;
            return result;
        }

        //
        // 要約:
        //     YeGetRefUnitMonitorInfoの戻り値をそのまま返すだけ。
        //
        // パラメーター:
        //   A_0:
        //     [入力]コンポーネントID
        //
        //   A_1:
        //     [入力]取得数
        //
        //   A_2:
        //     [入力]サーボID
        //
        //   A_3:
        //     [入力]オプションID
        //
        //   A_4:
        //     [出力]モニタ情報の配列
        //
        // 戻り値型:
        //     [System.UInt32]
        public virtual unsafe uint YeGetRefUnitMonitorInfoIF(uint A_0, ushort A_1, uint A_2, uint A_3, ref EvlavanServoMONINFO[] A_4)
        {
            // The larger of A_1 and the array length sizes the buffer, as in
            // YeGetRefUnitParamInfoIF but with 400-byte records.
            uint count = Math.Max(A_1, (uint)A_4.Length);
            byte* buffer = (byte*)Module1.il(Math.Max(count, 1u) * 400u);
            // A_1 tells the native side how many records to fill.
            uint result = Module1.YeGetRefUnitMonitorInfo((ushort)m_componentService.GetComponent(A_0).GetAxisIndex(), A_1, A_2, A_3, (_tagMONINFO*)buffer);
            // Only the first min(A_1, A_4.Length) records are read back.
            for (int i = 0; i < A_4.Length && i < A_1; i++)
            {
                ReadMonInfo(buffer + i * 400, A_4[i] ?? (A_4[i] = new EvlavanServoMONINFO()));
            }
            // Passed to Module1.im.
            Module1.im(buffer);
            return result;
        }

        //
        // 要約:
        //     YeGetAlarmMonitorの戻り値をそのまま返すだけ。
        //
        // パラメーター:
        //   A_0:
        //     [入力]コンポーネントID
        //
        //   A_1:
        //     [出力]アラーム監視の状態（dataが現在のアラームコード）
        //
        // 戻り値型:
        //     [System.UInt32]
        public virtual unsafe uint YeGetAlarmMonitorIF(uint A_0, ref EvlavanServoMONITOR_STATUS A_1)
        {
            // The same 12-byte status layout.
            byte* status = (byte*)Module1.il(12u);
            // Only the axis index and the status pointer are passed.
            uint result = Module1.YeGetAlarmMonitor((ushort)m_componentService.GetComponent(A_0).GetAxisIndex(), (_tagMONITOR_STATUS*)status);
            // Read back whatever the result.
            A_1.data = *(uint*)status;
            A_1.execute_status = *(uint*)(status + 4);
            A_1.error = *(uint*)(status + 8);
            // Passed to Module1.delete with 12.
            Module1.delete(status, 12u);
            return result;
        }

        //
        // 要約:
        //     YeGetAlarmInfoの戻り値をそのまま返すだけ。
        //
        // パラメーター:
        //   A_0:
        //     [入力]コンポーネントID
        //
        //   A_1:
        //     [入力]アラームコード
        //
        //   A_2:
        //     [出力]アラーム情報
        //
        // 戻り値型:
        //     [System.UInt32]
        public virtual unsafe uint YeGetAlarmInfoIF(uint A_0, uint A_1, ref EvlavanServoALARMINFO A_2)
        {
            // One 216-byte alarm record.
            byte* buffer = (byte*)Module1.il(216u);
            // A_1 passes through as the alarm code.
            uint result = Module1.YeGetAlarmInfo((ushort)m_componentService.GetComponent(A_0).GetAxisIndex(), A_1, (_tagALARMINFO*)buffer);
            // Read into A_2 whatever the result; A_2 must not be null.
            ReadAlarmInfo(buffer, A_2);
            // Passed to Module1.delete with 216.
            Module1.delete(buffer, 216u);
            return result;
        }

        //
        // 要約:
        //     YeGetAlarmInfoDataの戻り値をそのまま返すだけ。
        //
        // パラメーター:
        //   A_0:
        //     [入力]コンポーネントID
        //
        //   A_1:
        //     [入力]アラームモニタの値（0:アラームなし）
        //
        //   A_2:
        //     [出力]アラーム情報
        //
        // 戻り値型:
        //     [System.UInt32]
        public virtual unsafe uint YeGetAlarmInfoDataIF(uint A_0, uint A_1, ref EvlavanServoALARMINFO A_2)
        {
            // Same 216-byte alarm record as YeGetAlarmInfoIF.
            byte* buffer = (byte*)Module1.il(216u);
            // A_1 passes through as the monitor value.
            uint result = Module1.YeGetAlarmInfoData((ushort)m_componentService.GetComponent(A_0).GetAxisIndex(), A_1, (_tagALARMINFO*)buffer);
            // Read into A_2 whatever the result.
            ReadAlarmInfo(buffer, A_2);
            // Passed to Module1.delete with 216.
            Module1.delete(buffer, 216u);
            return result;
        }

        //
        // 要約:
        //     YeGetAlarmの戻り値をそのまま返すだけ。
        //
        // パラメーター:
        //   A_0:
        //     [入力]コンポーネントID
        //
        //   A_1:
        //     [出力]現在のアラームコード
        //
        // 戻り値型:
        //     [System.UInt32]
        public virtual unsafe uint YeGetAlarmIF(uint A_0, ref uint A_1)
        {
            // Starts at 0.
            uint alarm = 0;
            // Axis index from the component.
            uint result = Module1.YeGetAlarm((ushort)m_componentService.GetComponent(A_0).GetAxisIndex(), &alarm);
            // A_1 is set whatever the result.
            A_1 = alarm;
            return result;
        }

        //
        // 要約:
        //     YeGetProductNameの戻り値をそのまま返すだけ。
        //
        // パラメーター:
        //   A_0:
        //     [入力]コンポーネントID
        //
        //   A_1:
        //     [入力]製品情報ID
        //
        //   A_2:
        //     [出力]製品情報の文字列
        //
        // 戻り値型:
        //     [System.UInt32]
        public virtual unsafe uint YeGetProductNameIF(uint A_0, uint A_1, ref string A_2)
        {
            // A BUFFER_SIZE (256-byte) text buffer.
            sbyte* buffer = (sbyte*)Module1.il((uint)BUFFER_SIZE);
            // The buffer size goes to the native call, and the same size is used as the read limit
            // below.
            uint result = Module1.YeGetProductName((ushort)m_componentService.GetComponent(A_0).GetAxisIndex(), A_1, buffer, BUFFER_SIZE);
            // Read back whatever the result.
            A_2 = ConvString(buffer, BUFFER_SIZE);
            // Passed to Module1.im.
            Module1.im(buffer);
            return result;
        }

        //
        // 要約:
        //     YeGetProductValueの戻り値をそのまま返すだけ。
        //
        // パラメーター:
        //   A_0:
        //     [入力]コンポーネントID
        //
        //   A_1:
        //     [入力]製品情報ID
        //
        //   A_2:
        //     [出力]製品情報の値
        //
        // 戻り値型:
        //     [System.UInt32]
        public virtual unsafe uint YeGetProductValueIF(uint A_0, uint A_1, ref uint A_2)
        {
            // Starts at 0.
            uint value = 0;
            // A_1 passes through as the product information ID.
            uint result = Module1.YeGetProductValue((ushort)m_componentService.GetComponent(A_0).GetAxisIndex(), A_1, &value);
            // A_2 is set whatever the result.
            A_2 = value;
            return result;
        }

        //
        // 要約:
        //     YeGetServopackNumberの戻り値をそのまま返すだけ。
        //
        // パラメーター:
        //   A_0:
        //     [出力]サーボパック数
        //
        // 戻り値型:
        //     [System.UInt32]
        public virtual unsafe uint YeGetServopackNumberIF(ref ushort A_0)
        {
            // Starts at 0.
            ushort number = 0;
            // No component or axis is involved.
            uint result = Module1.YeGetServopackNumber(&number);
            // A_0 is set whatever the result.
            A_0 = number;
            return result;
        }

        //
        // 要約:
        //     YeGetServopackNameの戻り値をそのまま返すだけ。
        //
        // パラメーター:
        //   A_0:
        //     [入力]サーボパック形名識別子
        //
        //   A_1:
        //     [入力]容量（0xFFFFFFFF:指定なし）
        //
        //   A_2:
        //     [入力]オプションID
        //
        //   A_3:
        //     [出力]形名
        //
        //   A_4:
        //     [出力]コメント
        //
        //   A_5:
        //     [出力]容量の位置
        //
        // 戻り値型:
        //     [System.UInt32]
        public virtual unsafe uint YeGetServopackNameIF(uint A_0, uint A_1, uint A_2, ref string A_3, ref string A_4, ref uint A_5)
        {
            // The name is a 64-byte string and the comment a 128-byte one.
            sbyte* name = (sbyte*)Module1.il(64u);
            // 128 bytes for the comment.
            sbyte* comment = (sbyte*)Module1.il(128u);
            // Starts at 0.
            uint position = 0;
            // A_0 to A_2 pass through; the text lengths are not passed.
            uint result = Module1.YeGetServopackName(A_0, A_1, A_2, name, comment, &position);
            // Both texts are read with their field sizes as limits.
            A_3 = ConvString(name, 64);
            A_4 = ConvString(comment, 128);
            A_5 = position;
            // Both buffers are passed to Module1.im.
            Module1.im(name);
            Module1.im(comment);
            return result;
        }

        //
        // 要約:
        //     YeGetYmodNumberの戻り値をそのまま返すだけ。
        //
        // パラメーター:
        //   A_0:
        //     [入力]サーボパック形名識別子
        //
        //   A_1:
        //     [入力]オプションID
        //
        //   A_2:
        //     [出力]YMOD数
        //
        // 戻り値型:
        //     [System.UInt32]
        public virtual unsafe uint YeGetYmodNumberIF(uint A_0, uint A_1, ref ushort A_2)
        {
            // Starts at 0.
            ushort number = 0;
            // No component lookup; A_0 and A_1 pass through.
            uint result = Module1.YeGetYmodNumber(A_0, A_1, &number);
            // A_2 is set whatever the result.
            A_2 = number;
            return result;
        }

        //
        // 要約:
        //     YeGetOfflineSvControlTypeMaskValueの戻り値をそのまま返すだけ。
        //
        // パラメーター:
        //   A_0:
        //     [入力]モータタイプ
        //
        //   A_1:
        //     [出力]制御タイプのマスク値
        //
        // 戻り値型:
        //     [System.UInt32]
        public virtual unsafe uint YeGetOfflineSvControlTypeMaskValueIF(ushort A_0, ref ushort A_1)
        {
            // Starts at 0.
            ushort mask = 0;
            // A_0 passes through as the motor type.
            uint result = Module1.YeGetOfflineSvControlTypeMaskValue(A_0, &mask);
            // A_1 is set whatever the result.
            A_1 = mask;
            return result;
        }

        //
        // 要約:
        //     YeGetCapacityNumberの戻り値をそのまま返すだけ。
        //
        // パラメーター:
        //   A_0:
        //     [入力]サーボパック形名識別子
        //
        //   A_1:
        //     [入力]オプションID
        //
        //   A_2:
        //     [出力]容量の数
        //
        // 戻り値型:
        //     [System.UInt32]
        public virtual unsafe uint YeGetCapacityNumberIF(uint A_0, uint A_1, ref ushort A_2)
        {
            // Starts at 0.
            ushort number = 0;
            // A_0 and A_1 pass through.
            uint result = Module1.YeGetCapacityNumber(A_0, A_1, &number);
            // A_2 is set whatever the result.
            A_2 = number;
            return result;
        }

        //
        // 要約:
        //     YeGetCapacityListの戻り値をそのまま返すだけ。
        //
        // パラメーター:
        //   A_0:
        //     [入力]サーボパック形名識別子
        //
        //   A_1:
        //     [入力]オプションID
        //
        //   A_2:
        //     [出力]容量情報の配列
        //
        // 戻り値型:
        //     [System.UInt32]
        public virtual unsafe uint YeGetCapacityListIF(uint A_0, uint A_1, ref EvlavanServoSVCAPACITYINFO[] A_2)
        {
            // A capacity entry is 56 bytes: a 32-byte text at 0, the voltage at 32, the capacity
            // at 36 and a 16-byte symbol at 40.
            byte* buffer = (byte*)Module1.il((uint)Math.Max(A_2.Length, 1) * 56u);
            // No count is passed; A_2's length decides both the buffer and the copy back.
            uint result = Module1.YeGetCapacityList(A_0, A_1, (_tagSVCAPACITYINFO*)buffer);
            for (int i = 0; i < A_2.Length; i++)
            {
                // Entry i is read from i * 56.
                byte* entry = buffer + i * 56;
                // Null slots are created first.
                EvlavanServoSVCAPACITYINFO info = A_2[i] ?? (A_2[i] = new EvlavanServoSVCAPACITYINFO());
                info.capacity_str = ConvString((sbyte*)entry, 32);
                info.voltage = *(uint*)(entry + 32);
                info.capacity = *(uint*)(entry + 36);
                info.symbol_str = ConvString((sbyte*)(entry + 40), 16);
            }
            // Passed to Module1.im.
            Module1.im(buffer);
            return result;
        }

        //
        // 要約:
        //     YeGetServoOnの戻り値をそのまま返すだけ。
        //
        // パラメーター:
        //   A_0:
        //     [入力]コンポーネントID
        //
        //   A_1:
        //     [出力]サーボオン状態（1:オン）
        //
        // 戻り値型:
        //     [System.UInt32]
        public virtual unsafe uint YeGetServoOnIF(uint A_0, ref uint A_1)
        {
            // Starts at 0.
            uint monitor = 0;
            // Axis index from the component.
            uint result = Module1.YeGetServoOn((ushort)m_componentService.GetComponent(A_0).GetAxisIndex(), &monitor);
            // A_1 is set whatever the result.
            A_1 = monitor;
            return result;
        }

        //
        // 要約:
        //     YeGetMotorCategoryの戻り値をそのまま返すだけ。
        //
        // パラメーター:
        //   A_0:
        //     [入力]コンポーネントID
        //
        //   A_1:
        //     [出力]モータの種類
        //
        // 戻り値型:
        //     [System.UInt32]
        public virtual unsafe uint YeGetMotorCategoryIF(uint A_0, ref ushort A_1)
        {
            // Starts at 0.
            ushort category = 0;
            // Axis index from the component.
            uint result = Module1.YeGetMotorCategory((ushort)m_componentService.GetComponent(A_0).GetAxisIndex(), &category);
            // A_1 is set whatever the result.
            A_1 = category;
            return result;
        }

        //
        // 要約:
        //     YeGetSupportProductSNの戻り値をそのまま返すだけ。
        //
        // パラメーター:
        //   A_0:
        //     [入力]アクセスID（軸インデックス）
        //
        //   A_1:
        //     [入力]デバイス
        //
        //   A_2:
        //     [出力]シリアルナンバー取得の対応（1:対応）
        //
        // 戻り値型:
        //     [System.UInt32]
        public virtual unsafe uint YeGetSupportProductSNIF(ushort A_0, uint A_1, ref ushort A_2)
        {
            // Starts at 0.
            ushort support = 0;
            // A_0 is an axis index passed directly.
            uint result = Module1.YeGetSupportProductSN(A_0, A_1, &support);
            // A_2 is set whatever the result.
            A_2 = support;
            return result;
        }

        //
        // 要約:
        //     YeGetAxisNameの戻り値をそのまま返すだけ。
        //
        // パラメーター:
        //   A_0:
        //     [入力]コンポーネントID
        //
        //   A_1:
        //     [出力]軸名称
        //
        //   A_2:
        //     [出力]拡張名称かどうか
        //
        // 戻り値型:
        //     [System.UInt32]
        public virtual unsafe uint YeGetAxisNameIF(uint A_0, ref string A_1, ref bool A_2)
        {
            // A 64-byte name buffer.
            sbyte* buffer = (sbyte*)Module1.il(64u);
            // A one-byte flag, 0 until the native side writes it.
            byte extended = 0;
            // 64 is passed as the buffer length.
            uint result = Module1.YeGetAxisName((ushort)m_componentService.GetComponent(A_0).GetAxisIndex(), buffer, 64, &extended);
            // Read with the same 64-byte limit.
            A_1 = ConvString(buffer, 64);
            // Any nonzero byte reads as true.
            A_2 = extended != 0;
            // Passed to Module1.im.
            Module1.im(buffer);
            return result;
        }

        //
        // 要約:
        //     YeGetOptionModuleSupportの戻り値をそのまま返すだけ。
        //
        // パラメーター:
        //   A_0:
        //     [入力]サーボID
        //
        //   A_1:
        //     [出力]対応するオプションモジュールの種類
        //
        // 戻り値型:
        //     [System.UInt32]
        public virtual unsafe uint YeGetOptionModuleSupportIF(uint A_0, ref ushort A_1)
        {
            // Starts at 0.
            ushort type = 0;
            // A_0 passes through as the servo ID.
            uint result = Module1.YeGetOptionModuleSupport(A_0, &type);
            // A_1 is set whatever the result.
            A_1 = type;
            return result;
        }

        //
        // 要約:
        //     YeGetOptionModuleNumberの戻り値をそのまま返すだけ。
        //
        // パラメーター:
        //   A_0:
        //     [出力]指令オプションの数
        //
        //   A_1:
        //     [出力]安全オプションの数
        //
        //   A_2:
        //     [出力]フィードバックオプションの数
        //
        // 戻り値型:
        //     [System.UInt32]
        public virtual unsafe uint YeGetOptionModuleNumberIF(ref ushort A_0, ref ushort A_1, ref ushort A_2)
        {
            // Each count starts at 0.
            ushort cm = 0;
            ushort sf = 0;
            ushort fb = 0;
            // Three pointers, one per option kind.
            uint result = Module1.YeGetOptionModuleNumber(&cm, &sf, &fb);
            // All three outputs are set whatever the result.
            A_0 = cm;
            A_1 = sf;
            A_2 = fb;
            return result;
        }

        //
        // 要約:
        //     ネイティブのオプションモジュール情報（334バイト）を構造体の配列に読み込む。
        //
        // パラメーター:
        //   A_0:
        //     [入力]ネイティブのオプションモジュール情報
        //
        //   A_1:
        //     [出力]オプションモジュール情報の配列
        private static unsafe void ReadOptionModules(byte* A_0, EvlavanServoOPTION_MODULE[] A_1)
        {
            // An entry holds the type at 0, the ID at 2, info at 6, area at 10, a 64-byte name at
            // 14, a 128-byte comment at 78 and a 128-byte path at 206.
            for (int i = 0; i < A_1.Length; i++)
            {
                // Entry i is read from i * 334, and the path field ends at 206 + 128 = 334.
                byte* entry = A_0 + i * 334;
                // Null slots get new objects.
                EvlavanServoOPTION_MODULE info = A_1[i] ?? (A_1[i] = new EvlavanServoOPTION_MODULE());
                info.nType = *(ushort*)entry;
                info.lID = *(uint*)(entry + 2);
                info.lInfo = *(uint*)(entry + 6);
                info.lArea = *(uint*)(entry + 10);
                info.name = ConvString((sbyte*)(entry + 14), 64);
                info.comment = ConvString((sbyte*)(entry + 78), 128);
                // Every text is read with its field length as the limit.
                info.path = ConvString((sbyte*)(entry + 206), 128);
            }
        }

        //
        // 要約:
        //     YeGetOptionModuleListの戻り値をそのまま返すだけ。
        //
        // パラメーター:
        //   A_0:
        //     [出力]指令オプションの一覧
        //
        //   A_1:
        //     [出力]安全オプションの一覧
        //
        //   A_2:
        //     [出力]フィードバックオプションの一覧
        //
        // 戻り値型:
        //     [System.UInt32]
        public virtual unsafe uint YeGetOptionModuleListIF(ref EvlavanServoOPTION_MODULE[] A_0, ref EvlavanServoOPTION_MODULE[] A_1, ref EvlavanServoOPTION_MODULE[] A_2)
        {
            // Three separate buffers, each sized from its own array, so the three arrays may
            // differ in length.
            byte* cm = (byte*)Module1.il((uint)Math.Max(A_0.Length, 1) * 334u);
            byte* sf = (byte*)Module1.il((uint)Math.Max(A_1.Length, 1) * 334u);
            byte* fb = (byte*)Module1.il((uint)Math.Max(A_2.Length, 1) * 334u);
            // None of the lengths is passed to the native call.
            uint result = Module1.YeGetOptionModuleList((_tagOPTION_MODULE*)cm, (_tagOPTION_MODULE*)sf, (_tagOPTION_MODULE*)fb);
            // Each list is read with its own array length.
            ReadOptionModules(cm, A_0);
            ReadOptionModules(sf, A_1);
            ReadOptionModules(fb, A_2);
            // All three buffers are passed to Module1.im.
            Module1.im(cm);
            Module1.im(sf);
            Module1.im(fb);
            return result;
        }

        //
        // 要約:
        //     YeGetOptionYmodNumberの戻り値をそのまま返すだけ。
        //
        // パラメーター:
        //   A_0:
        //     [入力]オプションID
        //
        //   A_1:
        //     [入力]オプションの種類
        //
        //   A_2:
        //     [出力]YMOD数
        //
        // 戻り値型:
        //     [System.UInt32]
        public virtual unsafe uint YeGetOptionYmodNumberIF(uint A_0, uint A_1, ref ushort A_2)
        {
            // Starts at 0.
            ushort number = 0;
            // A_0 and A_1 pass through.
            uint result = Module1.YeGetOptionYmodNumber(A_0, A_1, &number);
            // A_2 is set whatever the result.
            A_2 = number;
            return result;
        }

        //
        // 要約:
        //     YeGetOptionCardNameの戻り値をそのまま返すだけ。
        //
        // パラメーター:
        //   A_0:
        //     [入力]オプションの種類
        //
        //   A_1:
        //     [入力]オプションID
        //
        //   A_2:
        //     [出力]オプションカードの名称
        //
        // 戻り値型:
        //     [System.UInt32]
        public virtual unsafe uint YeGetOptionCardNameIF(ushort A_0, uint A_1, ref string A_2)
        {
            // A BUFFER_SIZE text buffer.
            sbyte* buffer = (sbyte*)Module1.il((uint)BUFFER_SIZE);
            // The size is passed to the native call as the length.
            uint result = Module1.YeGetOptionCardName(A_0, A_1, buffer, BUFFER_SIZE);
            // Read back with the same limit.
            A_2 = ConvString(buffer, BUFFER_SIZE);
            // Passed to Module1.im.
            Module1.im(buffer);
            return result;
        }

        //
        // 要約:
        //     YeGetOffServopackInfoNumberの戻り値をそのまま返すだけ。
        //
        // パラメーター:
        //   A_0:
        //     [出力]サーボパック数
        //
        // 戻り値型:
        //     [System.UInt32]
        public virtual unsafe uint YeGetOffServopackInfoNumberIF(ref ushort A_0)
        {
            // Starts at 0.
            ushort number = 0;
            // No component or axis is involved.
            uint result = Module1.YeGetOffServopackInfoNumber(&number);
            // A_0 is set whatever the result.
            A_0 = number;
            return result;
        }

        //
        // 要約:
        //     YeGetOffServopackInfoの戻り値をそのまま返すだけ。
        //
        // パラメーター:
        //   A_0:
        //     [出力]サーボパック情報の配列
        //
        // 戻り値型:
        //     [System.UInt32]
        public virtual unsafe uint YeGetOffServopackInfoIF(ref EvlavanServoOFF_MODEL_INFO[] A_0)
        {
            // An entry is 470 bytes: the servo, option and series IDs at 0 to 8, three flags at
            // 12 to 16, the axis count at 18, five 64-byte names from 22 and a 128-byte image
            // file name at 342.
            byte* buffer = (byte*)Module1.il((uint)Math.Max(A_0.Length, 1) * 470u);
            // YeGetServoPackImageNameIF sizes A_0 from YeGetOffServopackInfoNumberIF before
            // calling this. The native side gets no count.
            uint result = Module1.YeGetOffServopackInfo((_tagOFF_MODEL_INFO*)buffer);
            for (int i = 0; i < A_0.Length; i++)
            {
                // Entry i is read from i * 470.
                byte* entry = buffer + i * 470;
                // Null slots are created first.
                EvlavanServoOFF_MODEL_INFO info = A_0[i] ?? (A_0[i] = new EvlavanServoOFF_MODEL_INFO());
                info.lServoID = *(uint*)entry;
                info.lOptionID = *(uint*)(entry + 4);
                info.lSeriesID = *(uint*)(entry + 8);
                info.nOptionSupport = *(ushort*)(entry + 12);
                info.nLinearFlag = *(ushort*)(entry + 14);
                info.nType = *(ushort*)(entry + 16);
                // The axis count is a 4-byte value at 18.
                info.lSrvAxisNum = *(uint*)(entry + 18);
                info.strSrvFormInfo = ConvString((sbyte*)(entry + 22), 64);
                info.strSrvFormatName = ConvString((sbyte*)(entry + 86), 64);
                info.strSeriesName = ConvString((sbyte*)(entry + 150), 64);
                info.strSrvBasicName = ConvString((sbyte*)(entry + 214), 64);
                info.strSrvIFName = ConvString((sbyte*)(entry + 278), 64);
                // strSrvImageFile is the text that YeGetServoPackImageNameIF returns for a
                // matching lServoID.
                info.strSrvImageFile = ConvString((sbyte*)(entry + 342), 128);
            }
            // Passed to Module1.im.
            Module1.im(buffer);
            return result;
        }

        //
        // 要約:
        //     YeGetMotorImageNameの戻り値をそのまま返すだけ。
        //
        // パラメーター:
        //   A_0:
        //     [入力]モータコード
        //
        //   A_1:
        //     [出力]イメージファイル名
        //
        // 戻り値型:
        //     [System.UInt32]
        public virtual unsafe uint YeGetMotorImageNameIF(uint A_0, ref string A_1)
        {
            // A BUFFER_SIZE text buffer.
            sbyte* buffer = (sbyte*)Module1.il((uint)BUFFER_SIZE);
            // The size goes to the native call as the length.
            uint result = Module1.YeGetMotorImageName(A_0, buffer, BUFFER_SIZE);
            // Read back with the same limit.
            A_1 = ConvString(buffer, BUFFER_SIZE);
            // Passed to Module1.im.
            Module1.im(buffer);
            return result;
        }

        //
        // 要約:
        //     YeGetSvControlTypeForceReadの戻り値をそのまま返すだけ。
        //
        // パラメーター:
        //   A_0:
        //     [入力]コンポーネントID
        //
        //   A_1:
        //     [出力]制御タイプ
        //
        // 戻り値型:
        //     [System.UInt32]
        public virtual unsafe uint YeGetSvControlTypeForceReadIF(uint A_0, ref uint A_1)
        {
            // Starts at 0.
            uint type = 0;
            // Axis index from the component.
            uint result = Module1.YeGetSvControlTypeForceRead((ushort)m_componentService.GetComponent(A_0).GetAxisIndex(), &type);
            // A_1 is set whatever the result.
            A_1 = type;
            return result;
        }

        //
        // 要約:
        //     YeGetServoControlTypeの戻り値をそのまま返すだけ。
        //
        // パラメーター:
        //   A_0:
        //     [入力]コンポーネントID
        //
        //   A_1:
        //     [出力]サーボの制御方式
        //
        // 戻り値型:
        //     [System.UInt32]
        public virtual unsafe uint YeGetServoControlTypeIF(uint A_0, ref uint A_1)
        {
            // Starts at 0.
            uint type = 0;
            // Axis index from the component.
            uint result = Module1.YeGetServoControlType((ushort)m_componentService.GetComponent(A_0).GetAxisIndex(), &type);
            // A_1 is set whatever the result.
            A_1 = type;
            return result;
        }

        //
        // 要約:
        //     YeGetBtoAxisInfoの戻り値をそのまま返すだけ。
        //
        // パラメーター:
        //   A_0:
        //     [入力]コンポーネントID
        //
        //   A_1:
        //     [出力]BTO情報
        //
        // 戻り値型:
        //     [System.UInt32]
        public virtual unsafe uint YeGetBtoAxisInfoIF(uint A_0, ref EvlavanServoBTO_AXIS_INFO A_1)
        {
            // The record is 68 bytes: a 32-byte serial number at 0, the Y-model class at 32, the
            // BTO flag at 34 and a 32-byte BTO number at 36.
            byte* buffer = (byte*)Module1.il(68u);
            // Only the axis index and the record pointer are passed.
            uint result = Module1.YeGetBtoAxisInfo((ushort)m_componentService.GetComponent(A_0).GetAxisIndex(), (_tagBTO_AXIS_INFO*)buffer);
            // The serial number is read with its 32-byte limit.
            A_1.szServoSerialNo = ConvString((sbyte*)buffer, 32);
            A_1.nServoYmodClass = *(ushort*)(buffer + 32);
            A_1.nBtoFlag = *(ushort*)(buffer + 34);
            A_1.szServoBtoNo = ConvString((sbyte*)(buffer + 36), 32);
            // Passed to Module1.delete with 68.
            Module1.delete(buffer, 68u);
            return result;
        }

        //
        // 要約:
        //     YeGetServoLatestVersionの戻り値をそのまま返すだけ。
        //
        // パラメーター:
        //   A_0:
        //     [入力]サーボID
        //
        //   A_1:
        //     [入力]オプションID
        //
        //   A_2:
        //     [出力]最新のファームウェアバージョン
        //
        // 戻り値型:
        //     [System.UInt32]
        public virtual unsafe uint YeGetServoLatestVersionIF(uint A_0, uint A_1, ref uint A_2)
        {
            // Starts at 0.
            uint version = 0;
            // A_0 and A_1 pass through; no component lookup is made.
            uint result = Module1.YeGetServoLatestVersion(A_0, A_1, &version);
            // A_2 is set whatever the result.
            A_2 = version;
            return result;
        }

        //
        // 要約:
        //     YeGetFeedbackOpLatestVersionの戻り値をそのまま返すだけ。
        //
        // パラメーター:
        //   A_0:
        //     [入力]オプションID
        //
        //   A_1:
        //     [出力]最新のファームウェアバージョン
        //
        // 戻り値型:
        //     [System.UInt32]
        public virtual unsafe uint YeGetFeedbackOpLatestVersionIF(uint A_0, ref uint A_1)
        {
            // Starts at 0.
            uint version = 0;
            // A_0 passes through as the option ID.
            uint result = Module1.YeGetFeedbackOpLatestVersion(A_0, &version);
            // A_1 is set whatever the result.
            A_1 = version;
            return result;
        }

        //
        // 要約:
        //     YeIsIntegratedServomotorの戻り値をそのまま返すだけ。
        //
        // パラメーター:
        //   A_0:
        //     [入力]コンポーネントID
        //
        //   A_1:
        //     [出力]一体型サーボモータかどうか
        //
        // 戻り値型:
        //     [System.UInt32]
        public virtual unsafe uint YeIsIntegratedServomotorIF(uint A_0, ref bool A_1)
        {
            // A one-byte flag, 0 until written.
            byte integrated = 0;
            // Axis index from the component.
            uint result = Module1.YeIsIntegratedServomotor((ushort)m_componentService.GetComponent(A_0).GetAxisIndex(), &integrated);
            // Any nonzero byte reads as true.
            A_1 = integrated != 0;
            return result;
        }

        //
        // 要約:
        //     YeGetSeriesIDの戻り値をそのまま返すだけ。
        //
        // パラメーター:
        //   A_0:
        //     [入力]サーボID
        //
        //   A_1:
        //     [出力]シリーズID
        //
        // 戻り値型:
        //     [System.UInt32]
        public virtual unsafe uint YeGetSeriesIDIF(uint A_0, ref uint A_1)
        {
            // Starts at 0.
            uint series = 0;
            // A_0 passes through as the servo ID.
            uint result = Module1.YeGetSeriesID(A_0, &series);
            // A_1 is set whatever the result.
            A_1 = series;
            return result;
        }

        //
        // 要約:
        //     YeGetServoConnectStatusの戻り値をそのまま返すだけ。
        //
        // パラメーター:
        //   A_0:
        //     [入力]コンポーネントID
        //
        //   A_1:
        //     [出力]接続状態のエラーコード（0:接続中）
        //
        // 戻り値型:
        //     [System.UInt32]
        public virtual unsafe uint YeGetServoConnectStatusIF(uint A_0, ref uint A_1)
        {
            // Starts at 0.
            uint error = 0;
            // Axis index from the component.
            uint result = Module1.YeGetServoConnectStatus((ushort)m_componentService.GetComponent(A_0).GetAxisIndex(), &error);
            // A_1 is set whatever the result.
            A_1 = error;
            return result;
        }

        //
        // 要約:
        //     YeGetGroupServopackNumberの戻り値をそのまま返すだけ。
        //
        // パラメーター:
        //   A_0:
        //     [入力]モータタイプ
        //
        //   A_1:
        //     [出力]サーボパック数
        //
        // 戻り値型:
        //     [System.UInt32]
        public virtual unsafe uint YeGetGroupServopackNumberIF(ushort A_0, ref ushort A_1)
        {
            // Starts at 0.
            ushort number = 0;
            // A_0 passes through as the motor type.
            uint result = Module1.YeGetGroupServopackNumber(A_0, &number);
            // A_1 is set whatever the result.
            A_1 = number;
            return result;
        }

        //
        // 要約:
        //     YeGetInputSignalPrmIDNumberの戻り値をそのまま返すだけ。
        //
        // パラメーター:
        //   A_0:
        //     [入力]コンポーネントID
        //
        //   A_1:
        //     [出力]入力信号割付パラメータ数
        //
        // 戻り値型:
        //     [System.UInt32]
        public virtual unsafe uint YeGetInputSignalPrmIDNumberIF(uint A_0, ref ushort A_1)
        {
            // Starts at 0.
            ushort number = 0;
            // Axis index from the component.
            uint result = Module1.YeGetInputSignalPrmIDNumber((ushort)m_componentService.GetComponent(A_0).GetAxisIndex(), &number);
            // A_1 is set whatever the result.
            A_1 = number;
            return result;
        }

        //
        // 要約:
        //     YeGetOutputSignalPrmIDNumberの戻り値をそのまま返すだけ。
        //
        // パラメーター:
        //   A_0:
        //     [入力]コンポーネントID
        //
        //   A_1:
        //     [出力]出力信号割付パラメータ数
        //
        // 戻り値型:
        //     [System.UInt32]
        public virtual unsafe uint YeGetOutputSignalPrmIDNumberIF(uint A_0, ref ushort A_1)
        {
            // Starts at 0.
            ushort number = 0;
            // Axis index from the component.
            uint result = Module1.YeGetOutputSignalPrmIDNumber((ushort)m_componentService.GetComponent(A_0).GetAxisIndex(), &number);
            // A_1 is set whatever the result.
            A_1 = number;
            return result;
        }

        //
        // 要約:
        //     YeGetInputNumberの戻り値をそのまま返すだけ。
        //
        // パラメーター:
        //   A_0:
        //     [入力]コンポーネントID
        //
        //   A_1:
        //     [出力]入力信号数
        //
        // 戻り値型:
        //     [System.UInt32]
        public virtual unsafe uint YeGetInputNumberIF(uint A_0, ref ushort A_1)
        {
            // Starts at 0.
            ushort number = 0;
            // Axis index from the component.
            uint result = Module1.YeGetInputNumber((ushort)m_componentService.GetComponent(A_0).GetAxisIndex(), &number);
            // A_1 is set whatever the result.
            A_1 = number;
            return result;
        }

        //
        // 要約:
        //     YeGetOutputNumberの戻り値をそのまま返すだけ。
        //
        // パラメーター:
        //   A_0:
        //     [入力]コンポーネントID
        //
        //   A_1:
        //     [出力]出力信号数
        //
        // 戻り値型:
        //     [System.UInt32]
        public virtual unsafe uint YeGetOutputNumberIF(uint A_0, ref ushort A_1)
        {
            // Starts at 0.
            ushort number = 0;
            // Axis index from the component.
            uint result = Module1.YeGetOutputNumber((ushort)m_componentService.GetComponent(A_0).GetAxisIndex(), &number);
            // A_1 is set whatever the result.
            A_1 = number;
            return result;
        }

        //
        // 要約:
        //     YeGetInputPhysicalNumberの戻り値をそのまま返すだけ。
        //
        // パラメーター:
        //   A_0:
        //     [入力]コンポーネントID
        //
        //   A_1:
        //     [出力]入力端子数
        //
        // 戻り値型:
        //     [System.UInt32]
        public virtual unsafe uint YeGetInputPhysicalNumberIF(uint A_0, ref ushort A_1)
        {
            // Starts at 0.
            ushort number = 0;
            // Axis index from the component.
            uint result = Module1.YeGetInputPhysicalNumber((ushort)m_componentService.GetComponent(A_0).GetAxisIndex(), &number);
            // A_1 is set whatever the result.
            A_1 = number;
            return result;
        }

        //
        // 要約:
        //     YeGetOutputPhysicalNumberの戻り値をそのまま返すだけ。
        //
        // パラメーター:
        //   A_0:
        //     [入力]コンポーネントID
        //
        //   A_1:
        //     [出力]出力端子数
        //
        // 戻り値型:
        //     [System.UInt32]
        public virtual unsafe uint YeGetOutputPhysicalNumberIF(uint A_0, ref ushort A_1)
        {
            // Starts at 0.
            ushort number = 0;
            // Axis index from the component.
            uint result = Module1.YeGetOutputPhysicalNumber((ushort)m_componentService.GetComponent(A_0).GetAxisIndex(), &number);
            // A_1 is set whatever the result.
            A_1 = number;
            return result;
        }

        //
        // 要約:
        //     ネイティブの信号一覧（120バイト）の項目を読み込む。
        //
        // パラメーター:
        //   A_0:
        //     [入力]ネイティブの信号一覧の項目
        //
        //   A_1:
        //     [出力]名称
        //
        //   A_2:
        //     [出力]その他の値（mark, id, digit_place, riverse, initial_value, ExtAxis, group, mode）
        //
        //   A_3:
        //     [出力]ヘルプID
        private static unsafe void ReadSignal(byte* A_0, out string A_1, uint[] A_2, out string A_3)
        {
            // A signal is a 64-byte name at 0, mark at 64, the ID at 66, the digit at 70, the
            // reverse flag at 74, the initial value at 76, a 32-byte help ID at 80, ExtAxis at
            // 112, the group at 114 and the mode at 116.
            A_1 = ConvString((sbyte*)A_0, 64);
            // A_2 must hold at least 8 entries; the ushort fields are widened into uint slots.
            A_2[0] = *(ushort*)(A_0 + 64);
            A_2[1] = *(uint*)(A_0 + 66);
            A_2[2] = *(uint*)(A_0 + 70);
            A_2[3] = *(ushort*)(A_0 + 74);
            A_2[4] = *(uint*)(A_0 + 76);
            // The 32-byte help ID is read with its field size as the limit.
            A_3 = ConvString((sbyte*)(A_0 + 80), 32);
            A_2[5] = *(ushort*)(A_0 + 112);
            A_2[6] = *(ushort*)(A_0 + 114);
            // mode at 116 is 4 bytes and ends the signal at 120, the stride the list wrappers use.
            A_2[7] = *(uint*)(A_0 + 116);
        }

        //
        // 要約:
        //     YeGetInputListの戻り値をそのまま返すだけ。
        //
        // パラメーター:
        //   A_0:
        //     [入力]コンポーネントID
        //
        //   A_1:
        //     [入力]モード
        //
        //   A_2:
        //     [出力]入力信号一覧
        //
        // 戻り値型:
        //     [System.UInt32]
        public virtual unsafe uint YeGetInputListIF(uint A_0, uint A_1, ref EvlavanServoINPUTLIST[] A_2)
        {
            // Room for at least 16 signals of 120 bytes.
            byte* buffer = (byte*)Module1.il((uint)Math.Max(A_2.Length, 16) * 120u);
            // A_1 passes through as the mode; no count is passed.
            uint result = Module1.YeGetInputList((ushort)m_componentService.GetComponent(A_0).GetAxisIndex(), A_1, (_tagSIGNALLIST*)buffer);
            // One values array is reused for every entry; each ReadSignal call sets all eight
            // slots before they are read.
            uint[] values = new uint[8];
            for (int i = 0; i < A_2.Length; i++)
            {
                // Null slots get new objects.
                EvlavanServoINPUTLIST info = A_2[i] ?? (A_2[i] = new EvlavanServoINPUTLIST());
                // name and help_id are written directly into the entry's fields through out.
                ReadSignal(buffer + i * 120, out info.name, values, out info.help_id);
                info.mark = (ushort)values[0];
                info.id = values[1];
                info.digit_place = values[2];
                info.riverse = (ushort)values[3];
                info.initial_value = values[4];
                info.ExtAxis = (ushort)values[5];
                info.group = (ushort)values[6];
                info.mode = values[7];
            }
            // Passed to Module1.im.
            Module1.im(buffer);
            return result;
        }

        //
        // 要約:
        //     YeGetOutputListの戻り値をそのまま返すだけ。
        //
        // パラメーター:
        //   A_0:
        //     [入力]コンポーネントID
        //
        //   A_1:
        //     [入力]モード
        //
        //   A_2:
        //     [出力]出力信号一覧
        //
        // 戻り値型:
        //     [System.UInt32]
        public virtual unsafe uint YeGetOutputListIF(uint A_0, uint A_1, ref EvlavanServoOUTPUTLIST[] A_2)
        {
            // Same 120-byte signal layout and 16-entry minimum as YeGetInputListIF.
            byte* buffer = (byte*)Module1.il((uint)Math.Max(A_2.Length, 16) * 120u);
            // A_1 passes through as the mode.
            uint result = Module1.YeGetOutputList((ushort)m_componentService.GetComponent(A_0).GetAxisIndex(), A_1, (_tagSIGNALLIST*)buffer);
            // Reused for every entry, as in the input list.
            uint[] values = new uint[8];
            for (int i = 0; i < A_2.Length; i++)
            {
                // Null slots get new objects.
                EvlavanServoOUTPUTLIST info = A_2[i] ?? (A_2[i] = new EvlavanServoOUTPUTLIST());
                // The same reader serves input and output signals.
                ReadSignal(buffer + i * 120, out info.name, values, out info.help_id);
                info.mark = (ushort)values[0];
                info.id = values[1];
                info.digit_place = values[2];
                info.riverse = (ushort)values[3];
                info.initial_value = values[4];
                info.ExtAxis = (ushort)values[5];
                info.group = (ushort)values[6];
                info.mode = values[7];
            }
            // Passed to Module1.im.
            Module1.im(buffer);
            return result;
        }

        //
        // 要約:
        //     YeGetInputPhysicalNameの戻り値をそのまま返すだけ。
        //
        // パラメーター:
        //   A_0:
        //     [入力]コンポーネントID
        //
        //   A_1:
        //     [出力]入力端子の情報
        //
        // 戻り値型:
        //     [System.UInt32]
        public virtual unsafe uint YeGetInputPhysicalNameIF(uint A_0, ref EvlavanServoINPUTPHYSICALINFO[] A_1)
        {
            // A terminal is 94 bytes: a 64-byte name at 0, a 16-byte pin number at 64, the ID at
            // 80, the digit at 84, ExtAxis at 86, the group at 88 and the mode at 90.
            byte* buffer = (byte*)Module1.il((uint)Math.Max(A_1.Length, 16) * 94u);
            // No count is passed.
            uint result = Module1.YeGetInputPhysicalName((ushort)m_componentService.GetComponent(A_0).GetAxisIndex(), (_tagPHYSICALINFO*)buffer);
            for (int i = 0; i < A_1.Length; i++)
            {
                // Entry i is read from i * 94.
                byte* entry = buffer + i * 94;
                // Null slots are created first.
                EvlavanServoINPUTPHYSICALINFO info = A_1[i] ?? (A_1[i] = new EvlavanServoINPUTPHYSICALINFO());
                info.name = ConvString((sbyte*)entry, 64);
                info.pinNo = ConvString((sbyte*)(entry + 64), 16);
                info.ExtAxis = *(ushort*)(entry + 86);
                info.group = *(ushort*)(entry + 88);
                info.mode = *(uint*)(entry + 90);
            }
            // Passed to Module1.im.
            Module1.im(buffer);
            return result;
        }

        //
        // 要約:
        //     YeGetOutputPhysicalNameの戻り値をそのまま返すだけ。
        //
        // パラメーター:
        //   A_0:
        //     [入力]コンポーネントID
        //
        //   A_1:
        //     [出力]出力端子の情報
        //
        // 戻り値型:
        //     [System.UInt32]
        public virtual unsafe uint YeGetOutputPhysicalNameIF(uint A_0, ref EvlavanServoOUTPUTPHYSICALINFO[] A_1)
        {
            // Same 94-byte terminal layout and 16-entry minimum as the input version.
            byte* buffer = (byte*)Module1.il((uint)Math.Max(A_1.Length, 16) * 94u);
            // No count is passed.
            uint result = Module1.YeGetOutputPhysicalName((ushort)m_componentService.GetComponent(A_0).GetAxisIndex(), (_tagPHYSICALINFO*)buffer);
            for (int i = 0; i < A_1.Length; i++)
            {
                // Here the ID at 80 and the digit at 84 are read as well.
                byte* entry = buffer + i * 94;
                // Null slots are created first.
                EvlavanServoOUTPUTPHYSICALINFO info = A_1[i] ?? (A_1[i] = new EvlavanServoOUTPUTPHYSICALINFO());
                info.name = ConvString((sbyte*)entry, 64);
                info.pinNo = ConvString((sbyte*)(entry + 64), 16);
                info.id = *(uint*)(entry + 80);
                info.digit_place = *(ushort*)(entry + 84);
                info.ExtAxis = *(ushort*)(entry + 86);
                info.group = *(ushort*)(entry + 88);
                info.mode = *(uint*)(entry + 90);
            }
            // Passed to Module1.im.
            Module1.im(buffer);
            return result;
        }

        //
        // 要約:
        //     YeGetTableEditSelectListInfoの戻り値をそのまま返すだけ。
        //
        // パラメーター:
        //   A_0:
        //     [入力]コンポーネントID
        //
        //   A_1:
        //     [入力]機能番号
        //
        //   A_2:
        //     [入力]選択肢の数
        //
        //   A_3:
        //     [入力]選択肢一覧ID
        //
        //   A_4:
        //     [出力]選択肢情報
        //
        // 戻り値型:
        //     [System.UInt32]
        public virtual unsafe uint YeGetTableEditSelectListInfoIF(uint A_0, uint A_1, uint A_2, uint A_3, ref EvlavanServoTableEditSELECTLISTINFO[] A_4)
        {
            // Same sizing as YeGetSelectPrmInfoIF: 68-byte choices, the larger of A_2 and the
            // array length.
            uint count = Math.Max(A_2, (uint)A_4.Length);
            byte* buffer = (byte*)Module1.il(Math.Max(count, 1u) * 68u);
            // A_1 to A_3 pass through after the axis index.
            uint result = Module1.YeGetTableEditSelectListInfo((ushort)m_componentService.GetComponent(A_0).GetAxisIndex(), A_1, A_2, A_3, (_tagSELECTPRMINFO*)buffer);
            // Every array slot is read back.
            for (int i = 0; i < A_4.Length; i++)
            {
                byte* entry = buffer + i * 68;
                // Null slots get new objects.
                EvlavanServoTableEditSELECTLISTINFO info = A_4[i] ?? (A_4[i] = new EvlavanServoTableEditSELECTLISTINFO());
                info.value = *(uint*)entry;
                info.description = ConvString((sbyte*)(entry + 4), 64);
            }
            // Passed to Module1.im.
            Module1.im(buffer);
            return result;
        }

        //
        // 要約:
        //     YeGetTableEditExtensionInfoの戻り値をそのまま返すだけ。
        //
        // パラメーター:
        //   A_0:
        //     [入力]コンポーネントID
        //
        //   A_1:
        //     [入力]機能番号
        //
        //   A_2:
        //     [出力]ページ情報
        //
        // 戻り値型:
        //     [System.UInt32]
        public virtual unsafe uint YeGetTableEditExtensionInfoIF(uint A_0, uint A_1, ref EvlavanServoTableEditEXTENSIONINFO A_2)
        {
            // The page is 98 bytes: the function number at 0, a 32-byte extension at 2 and a
            // 64-byte name at 34.
            byte* buffer = (byte*)Module1.il(98u);
            // A_1 passes through as the function number.
            uint result = Module1.YeGetTableEditExtensionInfo((ushort)m_componentService.GetComponent(A_0).GetAxisIndex(), A_1, (_tagTableEditEXTENSIONINFO*)buffer);
            // Every field is read back whatever the result.
            A_2.func_no = *(ushort*)buffer;
            A_2.extension = ConvString((sbyte*)(buffer + 2), 32);
            A_2.extension_name = ConvString((sbyte*)(buffer + 34), 64);
            // Passed to Module1.delete with 98.
            Module1.delete(buffer, 98u);
            return result;
        }

        //
        // 要約:
        //     YeGetTableEditExtensionInfo（拡張子指定）の戻り値をそのまま返すだけ。
        //
        // パラメーター:
        //   A_0:
        //     [入力]コンポーネントID
        //
        //   A_1:
        //     [入力]拡張子（eigen値フォルダ名）
        //
        //   A_2:
        //     [出力]ページ情報
        //
        // 戻り値型:
        //     [System.UInt32]
        public virtual unsafe uint YeGetTableEditExtensionInfoIF(uint A_0, string A_1, ref EvlavanServoTableEditEXTENSIONINFO A_2)
        {
            // The extension goes in a 32-byte buffer, the same size as the extension field read
            // back at offset 2.
            sbyte* extension = (sbyte*)Module1.il(32u);
            // The same 98-byte page record as the numeric overload.
            byte* buffer = (byte*)Module1.il(98u);
            // Copied with the 32-byte limit.
            CopyString(extension, A_1, 32);
            // The by-name native function receives the text instead of a function number.
            uint result = Module1.YeGetTableEditExtensionInfoByName((ushort)m_componentService.GetComponent(A_0).GetAxisIndex(), extension, (_tagTableEditEXTENSIONINFO*)buffer);
            // Read back with the same offsets as the numeric overload.
            A_2.func_no = *(ushort*)buffer;
            A_2.extension = ConvString((sbyte*)(buffer + 2), 32);
            A_2.extension_name = ConvString((sbyte*)(buffer + 34), 64);
            // The text buffer goes to Module1.im and the page record to Module1.delete.
            Module1.im(extension);
            Module1.delete(buffer, 98u);
            return result;
        }

        //
        // 要約:
        //     YeGetTableEditInfoの戻り値をそのまま返すだけ。
        //
        // パラメーター:
        //   A_0:
        //     [入力]コンポーネントID
        //
        //   A_1:
        //     [入力]機能番号
        //
        //   A_2:
        //     [入力]パラメータID
        //
        //   A_3:
        //     [出力]セルの情報
        //
        // 戻り値型:
        //     [System.UInt32]
        public virtual unsafe uint YeGetTableEditInfoIF(uint A_0, uint A_1, uint A_2, ref EvlavanServoTableEditINFO A_3)
        {
            // The cell is 286 bytes; the offsets follow the field order below.
            byte* buffer = (byte*)Module1.il(286u);
            // A_1 and A_2 pass through after the axis index.
            uint result = Module1.YeGetTableEditInfo((ushort)m_componentService.GetComponent(A_0).GetAxisIndex(), A_1, A_2, (_tagTableEditINFO*)buffer);
            // Every field is read back whatever the result.
            A_3.parameter_id = *(uint*)buffer;
            // The name takes 4 to 131, so nibble_id sits at 132.
            A_3.parameter_name = ConvString((sbyte*)(buffer + 4), 128);
            A_3.nibble_id = *(int*)(buffer + 132);
            A_3.list_id = *(uint*)(buffer + 136);
            A_3.list_num = *(uint*)(buffer + 140);
            A_3.nonvolatile_addr = *(uint*)(buffer + 144);
            A_3.nonvolatile_offset = *(uint*)(buffer + 148);
            A_3.nonvolatile_offset_bit = *(uint*)(buffer + 152);
            A_3.nonvolatile_valid_bit = *(uint*)(buffer + 156);
            A_3.nonvolatile_num = *(uint*)(buffer + 160);
            A_3.size = *(ushort*)(buffer + 164);
            A_3.unit = ConvString((sbyte*)(buffer + 166), 32);
            // A 4-byte float at 198.
            A_3.unit_multiplier = *(float*)(buffer + 198);
            A_3.unit_name = ConvString((sbyte*)(buffer + 202), 32);
            // max and min are 8-byte doubles at 234 and 242.
            A_3.max = *(double*)(buffer + 234);
            A_3.min = *(double*)(buffer + 242);
            A_3.max_check = *(ushort*)(buffer + 250);
            A_3.min_check = *(ushort*)(buffer + 252);
            A_3.initial_value = *(int*)(buffer + 254);
            A_3.isEditable = *(ushort*)(buffer + 258);
            A_3.isVisible = *(ushort*)(buffer + 260);
            A_3.isReadOnly = *(ushort*)(buffer + 262);
            A_3.flash = *(ushort*)(buffer + 264);
            A_3.disp_type = *(ushort*)(buffer + 266);
            A_3.access_level = *(ushort*)(buffer + 268);
            A_3.sv_control_type = *(uint*)(buffer + 270);
            A_3.control_mode = *(ushort*)(buffer + 274);
            A_3.effective_timing = *(ushort*)(buffer + 276);
            A_3.fixed_id = *(uint*)(buffer + 278);
            // help_id is a 4-byte int at 282, ending the cell at 286.
            A_3.help_id = *(int*)(buffer + 282);
            // Passed to Module1.delete with 286.
            Module1.delete(buffer, 286u);
            return result;
        }

        //
        // 要約:
        //     YeGetTableEditLabelInfoの戻り値をそのまま返すだけ。
        //
        // パラメーター:
        //   A_0:
        //     [入力]コンポーネントID
        //
        //   A_1:
        //     [入力]機能番号
        //
        //   A_2:
        //     [入力]ラベルID
        //
        //   A_3:
        //     [出力]ラベル情報
        //
        // 戻り値型:
        //     [System.UInt32]
        public virtual unsafe uint YeGetTableEditLabelInfoIF(uint A_0, uint A_1, uint A_2, ref EvlavanServoTableEditLabelINFO A_3)
        {
            // The label is 132 bytes: the ID at 0 and a 128-byte text at 4.
            byte* buffer = (byte*)Module1.il(132u);
            // A_1 and A_2 pass through.
            uint result = Module1.YeGetTableEditLabelInfo((ushort)m_componentService.GetComponent(A_0).GetAxisIndex(), A_1, A_2, (_tagTableEditLabelINFO*)buffer);
            // Read back whatever the result.
            A_3.label_id = *(uint*)buffer;
            A_3.label = ConvString((sbyte*)(buffer + 4), 128);
            // Passed to Module1.delete with 132.
            Module1.delete(buffer, 132u);
            return result;
        }

        //
        // 要約:
        //     YeGetTableEditLayoutFileInfoの戻り値をそのまま返すだけ。
        //
        // パラメーター:
        //   A_0:
        //     [入力]コンポーネントID
        //
        //   A_1:
        //     [入力]サーボID
        //
        //   A_2:
        //     [入力]オプションID
        //
        //   A_3:
        //     [入力]YMOD ID
        //
        //   A_4:
        //     [入力]YMODの種類
        //
        //   A_5:
        //     [出力]レイアウトデータベースの一覧（結果が追加される）
        //
        // 戻り値型:
        //     [System.UInt32]
        public virtual unsafe uint YeGetTableEditLayoutFileInfoIF(uint A_0, uint A_1, uint A_2, uint A_3, uint A_4, ref System.Collections.Generic.List<EvlavanServoTableEditLayoutFileINFO> A_5)
        {
            // Up to 16 entries of 208 bytes: a 64-byte model name at 0, a 16-byte date at 64 and
            // a 128-byte database file name at 80.
            const ushort maxFiles = 16;
            // 16 * 208 = 3328 bytes for the largest possible list.
            byte* buffer = (byte*)Module1.il(maxFiles * 208u);
            // Filled by the native call with the number of entries it wrote.
            ushort count = 0;
            // The native side gets the 16-entry limit and reports the number written in count.
            uint result = Module1.YeGetTableEditLayoutFileInfo((ushort)m_componentService.GetComponent(A_0).GetAxisIndex(), A_1, A_2, A_3, A_4, (_tagTableEditLayoutFileINFO*)buffer, maxFiles, &count);
            // A null list is replaced; an existing list keeps its items and the new ones are
            // appended.
            if (A_5 == null)
            {
                A_5 = new System.Collections.Generic.List<EvlavanServoTableEditLayoutFileINFO>();
            }
            // Only count entries are read, each from i * 208.
            for (int i = 0; i < count; i++)
            {
                byte* entry = buffer + i * 208;
                // A new object for every entry; the list never reuses earlier items.
                EvlavanServoTableEditLayoutFileINFO info = new EvlavanServoTableEditLayoutFileINFO();
                info.model_name = ConvString((sbyte*)entry, 64);
                info.db_date = ConvString((sbyte*)(entry + 64), 16);
                info.dbfilename = ConvString((sbyte*)(entry + 80), 128);
                A_5.Add(info);
            }
            // Passed to Module1.im.
            Module1.im(buffer);
            return result;
        }

        //
        // 要約:
        //     YeGetTableEditSlotRegisterInfoの戻り値をそのまま返すだけ。
        //
        // パラメーター:
        //   A_0:
        //     [入力]コンポーネントID
        //
        //   A_1:
        //     [入力]機能番号
        //
        //   A_2:
        //     [入力]取得元（DB／サーボ）
        //
        //   A_3:
        //     [出力]レジスタ領域の情報
        //
        // 戻り値型:
        //     [System.UInt32]
        public virtual unsafe uint YeGetTableEditSlotRegisterInfoIF(uint A_0, uint A_1, EvlavanServoTableEditSlotRegisterSOURCE A_2, ref EvlavanServoTableEditSlotRegisterINFO A_3)
        {
            // Five uints: the common start and size, the first axis start and size, and the axis
            // offset.
            uint* buffer = (uint*)Module1.il(20u);
            // The enum goes through as a uint.
            uint result = Module1.YeGetTableEditSlotRegisterInfo((ushort)m_componentService.GetComponent(A_0).GetAxisIndex(), A_1, (uint)A_2, (_tagTableEditSlotRegisterINFO*)buffer);
            // All five values are read back whatever the result.
            A_3.com_start_addr = buffer[0];
            A_3.com_size = buffer[1];
            A_3.first_axis_start_addr = buffer[2];
            A_3.first_axis_size = buffer[3];
            A_3.axis_offset = buffer[4];
            // Passed to Module1.delete with 20.
            Module1.delete(buffer, 20u);
            return result;
        }

        //
        // 要約:
        //     YeTableEditCheckPrmSetの戻り値をそのまま返すだけ。
        //
        // パラメーター:
        //   A_0:
        //     [入力]コンポーネントID
        //
        //   A_1:
        //     [入力]サーボバージョン
        //
        //   A_2:
        //     [入力]オプションバージョン
        //
        //   A_3:
        //     [出力]確認結果（0:組み合わせ可）
        //
        // 戻り値型:
        //     [System.UInt32]
        public virtual unsafe uint YeTableEditCheckPrmSetIF(uint A_0, uint A_1, uint A_2, ref ushort A_3)
        {
            // Starts at 0.
            ushort check = 0;
            // A_1 and A_2 pass through as the versions.
            uint result = Module1.YeTableEditCheckPrmSet((ushort)m_componentService.GetComponent(A_0).GetAxisIndex(), A_1, A_2, &check);
            // A_3 is set whatever the result.
            A_3 = check;
            return result;
        }

        //
        // 要約:
        //     テーブル編集の一括読み書きを行い、結果を通知する。
        //
        // パラメーター:
        //   A_0:
        //     [入力]コンポーネントID
        //
        //   A_1:
        //     [入力]モード
        //
        //   A_2:
        //     [入出力]読み書きするセル（アドレス、サイズ、値）
        //
        //   A_3:
        //     [入力]結果の通知先
        //
        //   A_4:
        //     [入力]true:書き込み、false:読み出し
        //
        // 戻り値型:
        //     [System.UInt32]
        private unsafe uint TableEditValueBatch(uint A_0, ushort A_1, System.Collections.Generic.List<EvlavanServoTableEditRWTargetINFO> A_2, YeTableEditRWNotify A_3, bool A_4)
        {
            // Resolved once and used for both the native call and the notices.
            ushort axisIndex = (ushort)m_componentService.GetComponent(A_0).GetAxisIndex();
            // A cell is 14 bytes: the address at 0, the size at 4, the display type at 6, the
            // success flag at 8 and the value at 10.
            ushort count = (ushort)A_2.Count;
            // At least one 14-byte entry is reserved for an empty list.
            byte* buffer = (byte*)Module1.il(Math.Max(count, (ushort)1) * 14u);
            // Every cell in the list is written in, whatever the direction.
            for (int i = 0; i < count; i++)
            {
                byte* entry = buffer + i * 14;
                *(uint*)entry = A_2[i].address;
                *(ushort*)(entry + 4) = A_2[i].size;
                *(ushort*)(entry + 6) = A_2[i].disp;
                *(ushort*)(entry + 8) = A_2[i].success;
                *(uint*)(entry + 10) = A_2[i].value;
            }

            // One helper serves both directions: A_4 picks the native write or the native read,
            // and the cells are copied back either way.
            uint result = A_4
                ? Module1.YeSetTableEditValueBatch(axisIndex, A_1, (_tagTableEditRWTargetINFO*)buffer, count)
                : Module1.YeGetTableEditValueBatch(axisIndex, A_1, (_tagTableEditRWTargetINFO*)buffer, count);

            // success and value come back for every cell; address, size and disp are not read
            // back.
            for (int i = 0; i < count; i++)
            {
                byte* entry = buffer + i * 14;
                A_2[i].success = *(ushort*)(entry + 8);
                A_2[i].value = *(uint*)(entry + 10);
            }
            // Passed to Module1.im before any notice runs.
            Module1.im(buffer);

            // The cells are all done in one pass, so the progress notice carries every result,
            // with the last cell's address as the one being processed, and the end notice follows.
            if (result == 1u && A_3 != null && count > 0)
            {
                // With cells at addresses 16, 20 and 24, the array holds just 24.
                uint[] nextAddress = new uint[] { A_2[count - 1].address };
                A_3(axisIndex, ExcutiveStatus.Execute, nextAddress, A_2);
                A_3(axisIndex, ExcutiveStatus.End, nextAddress, A_2);
            }
            // The native result is returned whether or not notices were sent.
            return result;
        }

        //
        // 要約:
        //     YeGetTableEditValueBatchの戻り値をそのまま返すだけ。
        //
        // パラメーター:
        //   A_0:
        //     [入力]コンポーネントID
        //
        //   A_1:
        //     [入力]モード
        //
        //   A_2:
        //     [入出力]読み出すセル
        //
        //   A_3:
        //     [入力]結果の通知先
        //
        // 戻り値型:
        //     [System.UInt32]
        public virtual uint YeGetTableEditValueBatchIF(uint A_0, ushort A_1, System.Collections.Generic.List<EvlavanServoTableEditRWTargetINFO> A_2, YeTableEditRWNotify A_3)
        {
            // false selects the native read in TableEditValueBatch.
            return TableEditValueBatch(A_0, A_1, A_2, A_3, false);
        }

        //
        // 要約:
        //     YeSetTableEditValueBatchの戻り値をそのまま返すだけ。
        //
        // パラメーター:
        //   A_0:
        //     [入力]コンポーネントID
        //
        //   A_1:
        //     [入力]モード
        //
        //   A_2:
        //     [入出力]書き込むセル
        //
        //   A_3:
        //     [入力]結果の通知先
        //
        // 戻り値型:
        //     [System.UInt32]
        public virtual uint YeSetTableEditValueBatchIF(uint A_0, ushort A_1, System.Collections.Generic.List<EvlavanServoTableEditRWTargetINFO> A_2, YeTableEditRWNotify A_3)
        {
            // true selects the native write in TableEditValueBatch.
            return TableEditValueBatch(A_0, A_1, A_2, A_3, true);
        }

        //
        // 要約:
        //     YeGetDynamicMenuNumberの戻り値をそのまま返すだけ。
        //
        // パラメーター:
        //   A_0:
        //     [入力]コンポーネントID
        //
        //   A_1:
        //     [出力]メニュー数
        //
        // 戻り値型:
        //     [System.UInt32]
        public virtual unsafe uint YeGetDynamicMenuNumberIF(uint A_0, ref ushort A_1)
        {
            // Starts at 0.
            ushort number = 0;
            // Axis index from the component.
            uint result = Module1.YeGetDynamicMenuNumber((ushort)m_componentService.GetComponent(A_0).GetAxisIndex(), &number);
            // A_1 is set whatever the result.
            A_1 = number;
            return result;
        }

        //
        // 要約:
        //     YeGetDynamicMenuInfoの戻り値をそのまま返すだけ。
        //
        // パラメーター:
        //   A_0:
        //     [入力]コンポーネントID
        //
        //   A_1:
        //     [入力]メニュー数
        //
        //   A_2:
        //     [出力]メニュー情報
        //
        // 戻り値型:
        //     [System.UInt32]
        public virtual unsafe uint YeGetDynamicMenuInfoIF(uint A_0, ushort A_1, ref EvlavanServoDynamicMenuInfo[] A_2)
        {
            // An entry is 212 bytes: the function ID at 0, the number at 4, a 64-byte name at 6,
            // a 128-byte detail at 70, the category at 198 and five ushort flags from 202.
            uint count = Math.Max(A_1, (uint)A_2.Length);
            // The larger of A_1 and the array length sizes the buffer, with at least one 212-byte
            // entry.
            byte* buffer = (byte*)Module1.il(Math.Max(count, 1u) * 212u);
            // A_1 tells the native side how many entries to fill.
            uint result = Module1.YeGetDynamicMenuInfo((ushort)m_componentService.GetComponent(A_0).GetAxisIndex(), A_1, (_tagDynamicMenuInfo*)buffer);
            // Only the first min(A_1, A_2.Length) entries are read back.
            for (int i = 0; i < A_2.Length && i < A_1; i++)
            {
                byte* entry = buffer + i * 212;
                // Null slots are created first.
                EvlavanServoDynamicMenuInfo info = A_2[i] ?? (A_2[i] = new EvlavanServoDynamicMenuInfo());
                info.sfunction_id = *(uint*)entry;
                info.func_no = *(ushort*)(entry + 4);
                info.func_name = ConvString((sbyte*)(entry + 6), 64);
                info.func_name_detail = ConvString((sbyte*)(entry + 70), 128);
                info.category_no = *(uint*)(entry + 198);
                info.is_multi_control = *(ushort*)(entry + 202);
                info.tree_parent_no = *(ushort*)(entry + 204);
                info.tree_child_no = *(ushort*)(entry + 206);
                info.online_use = *(ushort*)(entry + 208);
                info.offline_use = *(ushort*)(entry + 210);
            }
            // Passed to Module1.im.
            Module1.im(buffer);
            return result;
        }

        //
        // 要約:
        //     YeGetExAddrInfoの戻り値をそのまま返すだけ。
        //
        // パラメーター:
        //   A_0:
        //     [入力]コンポーネントID
        //
        //   A_1:
        //     [出力]拡張アドレス情報
        //
        // 戻り値型:
        //     [System.UInt32]
        public virtual unsafe uint YeGetExAddrInfoIF(ushort A_0, ref EvlavanServoEXADDR_INFO A_1)
        {
            // The record is 84 bytes: 16 one-byte flags at 0, the count at 16, the display offset
            // at 18 and 16 slot entries (slot number, capacity) from 20.
            byte* buffer = (byte*)Module1.il(84u);
            // A_0 is declared ushort but still resolved through the component service.
            uint result = Module1.YeGetExAddrInfo((ushort)m_componentService.GetComponent(A_0).GetAxisIndex(), (_tagEXADDR_INFO*)buffer);
            // One byte per flag: any nonzero byte is true. At most 16 flags are read, and fewer if
            // bStatus is shorter.
            for (int i = 0; i < 16 && i < A_1.bStatus.Length; i++)
            {
                A_1.bStatus[i] = buffer[i] != 0;
            }
            // Both counts are 2-byte values after the 16 flag bytes.
            A_1.MaxExAddrCount = *(ushort*)(buffer + 16);
            A_1.ExAddrDisplayOffset = *(ushort*)(buffer + 18);
            for (int i = 0; i < 16 && i < A_1.PwmAmp.Length; i++)
            {
                // Null slots get new objects.
                EvlavanServoPWM_INFO pwm = A_1.PwmAmp[i] ?? (A_1.PwmAmp[i] = new EvlavanServoPWM_INFO());
                // Slot i reads its number at 20 + 4i and its capacity at 22 + 4i, so slot 15 ends
                // at 84.
                pwm.SlotNo = *(ushort*)(buffer + 20 + i * 4);
                pwm.SlotCapacity = *(ushort*)(buffer + 22 + i * 4);
            }
            // Passed to Module1.delete with 84.
            Module1.delete(buffer, 84u);
            return result;
        }

        //
        // 要約:
        //     YeGetFuncTypeの戻り値をそのまま返すだけ。
        //
        // パラメーター:
        //   A_0:
        //     [入力]コンポーネントID
        //
        //   A_1:
        //     [入力]機能ID
        //
        //   A_2:
        //     [出力]機能タイプ
        //
        // 戻り値型:
        //     [System.UInt32]
        public virtual unsafe uint YeGetFuncTypeIF(uint A_0, uint A_1, ref ushort A_2)
        {
            // Starts at 0.
            ushort type = 0;
            // A_1 passes through as the function ID.
            uint result = Module1.YeGetFuncType((ushort)m_componentService.GetComponent(A_0).GetAxisIndex(), A_1, &type);
            // A_2 is set whatever the result.
            A_2 = type;
            return result;
        }

        //
        // 要約:
        //     YeSettingStatCheckの戻り値をそのまま返すだけ。
        //
        // パラメーター:
        //   A_0:
        //     [入力]コンポーネントID
        //
        //   A_1:
        //     [入力]グループ
        //
        //   A_2:
        //     [出力]未設定チェックの結果（状態、未設定数）
        //
        // 戻り値型:
        //     [System.UInt32]
        public virtual unsafe uint YeSettingStatCheckIF(uint A_0, uint A_1, ref EvlavanServoSETTING_STAT A_2)
        {
            // Two ushorts: the state at 0 and the count at 2, 4 bytes in all.
            ushort* buffer = (ushort*)Module1.il(4u);
            // A_1 passes through as the group.
            uint result = Module1.YeSettingStatCheck((ushort)m_componentService.GetComponent(A_0).GetAxisIndex(), A_1, (_tagSETTING_STAT*)buffer);
            // Both fields are read back whatever the result.
            A_2.stat = buffer[0];
            A_2.num = buffer[1];
            // Passed to Module1.delete with 4.
            Module1.delete(buffer, 4u);
            return result;
        }

        //
        // 要約:
        //     YeSettingStatGetInfoの戻り値をそのまま返すだけ。
        //
        // パラメーター:
        //   A_0:
        //     [入力]コンポーネントID
        //
        //   A_1:
        //     [入力]グループ
        //
        //   A_2:
        //     [入力]取得数
        //
        //   A_3:
        //     [出力]未設定のパラメータ（ID、桁、値）
        //
        // 戻り値型:
        //     [System.UInt32]
        public virtual unsafe uint YeSettingStatGetInfoIF(uint A_0, uint A_1, ushort A_2, ref EvlavanServoSETTING_STAT_INFO[] A_3)
        {
            // An entry is 8 bytes: the parameter ID at 0, the digit at 4 and the value at 6.
            uint count = Math.Max(A_2, (uint)A_3.Length);
            // Buffer sized from the larger of A_2 and the array length, at least one 8-byte entry.
            byte* buffer = (byte*)Module1.il(Math.Max(count, 1u) * 8u);
            // A_2 tells the native side how many entries to fill.
            uint result = Module1.YeSettingStatGetInfo((ushort)m_componentService.GetComponent(A_0).GetAxisIndex(), A_1, A_2, (_tagNIBBLEPRM_INFO*)buffer);
            // Only min(A_3.Length, A_2) entries are read back.
            for (int i = 0; i < A_3.Length && i < A_2; i++)
            {
                byte* entry = buffer + i * 8;
                // Null slots get new objects.
                EvlavanServoSETTING_STAT_INFO info = A_3[i] ?? (A_3[i] = new EvlavanServoSETTING_STAT_INFO());
                info.prm_id = *(uint*)entry;
                info.digit = *(ushort*)(entry + 4);
                info.value = *(ushort*)(entry + 6);
            }
            // Passed to Module1.im.
            Module1.im(buffer);
            return result;
        }

        //
        // 要約:
        //     YeSettingStatGetMessageの戻り値をそのまま返すだけ。
        //
        // パラメーター:
        //   A_0:
        //     [入力]コンポーネントID
        //
        //   A_1:
        //     [入力]機能ID
        //
        //   A_2:
        //     [入力]グループ
        //
        //   A_3:
        //     [出力]メッセージ
        //
        // 戻り値型:
        //     [System.UInt32]
        public virtual unsafe uint YeSettingStatGetMessageIF(uint A_0, ushort A_1, uint A_2, ref string A_3)
        {
            // A BUFFER_SIZE text buffer for the message.
            sbyte* buffer = (sbyte*)Module1.il((uint)BUFFER_SIZE);
            // The size goes to the native call as the length.
            uint result = Module1.YeSettingStatGetMessage((ushort)m_componentService.GetComponent(A_0).GetAxisIndex(), A_1, A_2, buffer, BUFFER_SIZE);
            // Read back with the same limit.
            A_3 = ConvString(buffer, BUFFER_SIZE);
            // Passed to Module1.im.
            Module1.im(buffer);
            return result;
        }
    }
}
