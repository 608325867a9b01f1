/*
 * Each public method resolves a component ID to an axis index, though a few take the axis number
 * directly. It then copies its ref arguments into locals or packed native blocks, calls the
 * matching Module1 entry point, writes the outputs back into the ref arguments and returns the
 * native status unchanged. Structs and arrays go through ToNative, which sizes and fills a block
 * with two CopyPacked passes. On the way back, FromNative reads the block and then calls
 * Module1.im on it. Input-only blocks skip the read and go straight to Module1.im. CopyValue moves
 * every primitive as little-endian bytes, independent of the host byte order.
 */
using NorroBex.Infrastructure.Interfaces;
using System;
using System.Reflection;

namespace NorroBex.Functions.Servo
{
    // ファンクション（調整・トレース・ジョグ・テーブル運転・予兆検出・リップル補正・ΣLINKII・
    // パラメータ転送など）の呼び出し。構造体はフィールドの宣言順に隙間なく並べてネイティブ側へ渡す
    // （文字列は PACKED_STRING_LENGTH バイト）。ネイティブ側も同じ並びで読み書きする。
    public partial class FunctionServo
    {
        /// <summary>
        /// Every string field or string array slot takes exactly this many bytes in both
        /// directions, whatever the string's length; for example, a string[3] takes 192 bytes of
        /// the block.
        /// </summary>
        private const int PACKED_STRING_LENGTH = 64;

        //
        // 要約:
        //     YeAlarmResetAlarmCompleteの戻り値をそのまま返すだけ。
        //
        // パラメーター:
        //   A_0:
        //     [入力]アクシス番号
        //
        //   A_1:
        //     [出力]実行結果
        //
        //   A_2:
        //     [出力]対象
        //
        // 戻り値型:
        //     [System.UInt32]
        public virtual unsafe uint YeAlarmResetAlarmCompleteIF(ushort A_0, ref uint A_1, ref ushort A_2)
        {
            // Taking the address of a ref parameter would need a fixed statement, so the values
            // are copied into locals. Seeding the locals from A_1 and A_2 also lets the native
            // side see the caller's current values.
            uint resultValue = A_1;
            ushort target = A_2;
            // A_0 is passed straight through as the axis number; no component lookup happens in
            // this method.
            uint result = Module1.YeAlarmResetAlarmComplete(A_0, &resultValue, &target);
            // Both outputs are copied back whatever result says, so on failure the caller gets
            // what the native call left there, or its own seeded values if they were untouched.
            A_1 = resultValue;
            A_2 = target;
            return result;
        }

        //
        // 要約:
        //     YeSafetyOptionParamInitCompleteの戻り値をそのまま返すだけ。
        //
        // パラメーター:
        //   A_0:
        //     [入力]コンポーネントID
        //
        //   A_1:
        //     [入出力]ステータス
        //
        // 戻り値型:
        //     [System.UInt32]
        public virtual unsafe uint YeSafetyOptionParamInitCompleteIF(uint A_0, ref EvlavanServoMONITOR_STATUS A_1)
        {
            // The component ID is resolved to its component's axis index and narrowed to ushort.
            // An index above 65535 would wrap under the unchecked cast, so 65536 would become 0.
            // Every method here that takes a component ID repeats this step.
            ushort axisIndex = (ushort)m_componentService.GetComponent(A_0).GetAxisIndex();
            // ToNative packs the status object into a new block sized by CopyPacked; the native
            // call works on that copy, not on the managed object.
            byte* statusValue = ToNative(A_1);
            uint result = Module1.YeSafetyOptionParamInitComplete(axisIndex, statusValue);
            // FromNative reads the block back through CopyPacked and then calls Module1.im on it,
            // so statusValue must not be used after this line.
            FromNative(statusValue, A_1);
            return result;
        }

        //
        // 要約:
        //     YeSafetyOptionGetUnconformityInfoの戻り値をそのまま返すだけ。
        //
        // パラメーター:
        //   A_0:
        //     [入力]アクシス番号
        //
        //   A_1:
        //     [入出力]情報
        //
        // 戻り値型:
        //     [System.UInt32]
        public virtual unsafe uint YeSafetyOptionGetUnconformityInfoIF(uint A_0, ref EvlavanSafety_Uncorformity_INFO A_1)
        {
            // A_0 is narrowed straight to ushort and used as the axis number, without the
            // component lookup; a value such as 70000 keeps only its low 16 bits and becomes 4464.
            byte* info = ToNative(A_1);
            uint result = Module1.YeSafetyOptionGetUnconformityInfo((ushort)A_0, info);
            // The block is read back after the native call and passed to Module1.im in the same
            // FromNative step, before result is returned.
            FromNative(info, A_1);
            return result;
        }

        //
        // 要約:
        //     YeGetAlarmIDforFixedIDの戻り値をそのまま返すだけ。
        //
        // パラメーター:
        //   A_0:
        //     [入力]コンポーネントID
        //
        //   A_1:
        //     [入力]固定ID
        //
        //   A_2:
        //     [出力]アラームID
        //
        // 戻り値型:
        //     [System.UInt32]
        public virtual unsafe uint YeGetAlarmIDforFixedIDIF(uint A_0, uint A_1, ref uint A_2)
        {
            // Only the alarm ID is both passed in and returned; the fixed ID in A_1 goes to the
            // native call by value.
            ushort axisIndex = (ushort)m_componentService.GetComponent(A_0).GetAxisIndex();
            uint id = A_2;
            uint result = Module1.YeGetAlarmIDforFixedID(axisIndex, A_1, &id);
            A_2 = id;
            return result;
        }

        //
        // 要約:
        //     YeGetMormentOfInertiaIDの戻り値をそのまま返すだけ。
        //
        // パラメーター:
        //   A_0:
        //     [入力]コンポーネントID
        //
        //   A_1:
        //     [出力]ID
        //
        // 戻り値型:
        //     [System.UInt32]
        public virtual unsafe uint YeGetMormentOfInertiaIDIF(uint A_0, ref uint A_1)
        {
            // The ID local is seeded from A_1, so the native side starts from the caller's value;
            // it is copied back after the call whatever the status.
            ushort axisIndex = (ushort)m_componentService.GetComponent(A_0).GetAxisIndex();
            uint id = A_1;
            uint result = Module1.YeGetMormentOfInertiaID(axisIndex, &id);
            A_1 = id;
            return result;
        }

        //
        // 要約:
        //     YeGetPrmNotchFrequencyIDの戻り値をそのまま返すだけ。
        //
        // パラメーター:
        //   A_0:
        //     [入力]コンポーネントID
        //
        //   A_1:
        //     [入力]種別
        //
        //   A_2:
        //     [出力]ID
        //
        // 戻り値型:
        //     [System.UInt32]
        public virtual unsafe uint YeGetPrmNotchFrequencyIDIF(uint A_0, ushort A_1, ref uint A_2)
        {
            // A_1 selects the kind and is passed by value; the ID comes back through the local id
            // into A_2.
            ushort axisIndex = (ushort)m_componentService.GetComponent(A_0).GetAxisIndex();
            uint id = A_2;
            uint result = Module1.YeGetPrmNotchFrequencyID(axisIndex, A_1, &id);
            A_2 = id;
            return result;
        }

        //
        // 要約:
        //     YeGetResidualVibrationFrequencyInfoの戻り値をそのまま返すだけ。
        //
        // パラメーター:
        //   A_0:
        //     [入力]コンポーネントID
        //
        //   A_1:
        //     [入出力]情報
        //
        // 戻り値型:
        //     [System.UInt32]
        public virtual unsafe uint YeGetResidualVibrationFrequencyInfoIF(uint A_0, ref EvlavanDAMPING2_FREQINFO A_1)
        {
            // The info object goes in and comes back as one packed block whose size is the sum of
            // its public fields, with each string taking PACKED_STRING_LENGTH bytes.
            ushort axisIndex = (ushort)m_componentService.GetComponent(A_0).GetAxisIndex();
            byte* pInfo = ToNative(A_1);
            uint result = Module1.YeGetResidualVibrationFrequencyInfo(axisIndex, pInfo);
            FromNative(pInfo, A_1);
            return result;
        }

        //
        // 要約:
        //     YeGetResidualVibrationFrequencyMonIdの戻り値をそのまま返すだけ。
        //
        // パラメーター:
        //   A_0:
        //     [入力]コンポーネントID
        //
        //   A_1:
        //     [出力]パラメータID
        //
        // 戻り値型:
        //     [System.UInt32]
        public virtual unsafe uint YeGetResidualVibrationFrequencyMonIdIF(uint A_0, ref uint A_1)
        {
            // A_1 is overwritten with plId even when result reports a failure, so the status has
            // to be checked before the ID is trusted.
            ushort axisIndex = (ushort)m_componentService.GetComponent(A_0).GetAxisIndex();
            uint plId = A_1;
            uint result = Module1.YeGetResidualVibrationFrequencyMonId(axisIndex, &plId);
            A_1 = plId;
            return result;
        }

        //
        // 要約:
        //     YeOneParaGetDampACompleteの戻り値をそのまま返すだけ。
        //
        // パラメーター:
        //   A_0:
        //     [入力]コンポーネントID
        //
        //   A_1:
        //     [入出力]ステータス
        //
        // 戻り値型:
        //     [System.UInt32]
        public virtual unsafe uint YeOneParaGetDampACompleteIF(uint A_0, ref EvlavanMONITOR_STATUS A_1)
        {
            // The damping monitor status makes the same ToNative/FromNative round trip as the
            // other status methods; the block exists only for the duration of this call.
            ushort axisIndex = (ushort)m_componentService.GetComponent(A_0).GetAxisIndex();
            byte* monitor = ToNative(A_1);
            uint result = Module1.YeOneParaGetDampAComplete(axisIndex, monitor);
            FromNative(monitor, A_1);
            return result;
        }

        //
        // 要約:
        //     YeOneParaGetFFCompleteの戻り値をそのまま返すだけ。
        //
        // パラメーター:
        //   A_0:
        //     [入力]コンポーネントID
        //
        //   A_1:
        //     [出力]実行結果
        //
        // 戻り値型:
        //     [System.UInt32]
        public virtual unsafe uint YeOneParaGetFFCompleteIF(uint A_0, ref uint A_1)
        {
            // resultValue carries the execution result apart from the status code the method
            // returns, so callers get two separate outcomes.
            ushort axisIndex = (ushort)m_componentService.GetComponent(A_0).GetAxisIndex();
            uint resultValue = A_1;
            uint result = Module1.YeOneParaGetFFComplete(axisIndex, &resultValue);
            A_1 = resultValue;
            return result;
        }

        //
        // 要約:
        //     YeOneParaGetFilterTypeの戻り値をそのまま返すだけ。
        //
        // パラメーター:
        //   A_0:
        //     [入力]コンポーネントID
        //
        //   A_1:
        //     [出力]種別
        //
        // 戻り値型:
        //     [System.UInt32]
        public virtual unsafe uint YeOneParaGetFilterTypeIF(uint A_0, ref uint A_1)
        {
            // The filter type comes back in A_1; the method's own return value is the native
            // status.
            ushort axisIndex = (ushort)m_componentService.GetComponent(A_0).GetAxisIndex();
            uint type = A_1;
            uint result = Module1.YeOneParaGetFilterType(axisIndex, &type);
            A_1 = type;
            return result;
        }

        //
        // 要約:
        //     YeOneParaGetFilterTypeListの戻り値をそのまま返すだけ。
        //
        // パラメーター:
        //   A_0:
        //     [入力]コンポーネントID
        //
        //   A_1:
        //     [入出力]リスト
        //
        // 戻り値型:
        //     [System.UInt32]
        public virtual unsafe uint YeOneParaGetFilterTypeListIF(uint A_0, ref EvlavanADVTUNE2_GAINLEVELLIST[] A_1)
        {
            // The block holds one packed entry per slot of A_1, so the array length alone sets its
            // size, since no count is passed. ToNative's counting pass first fills any null slot
            // with a new instance.
            ushort axisIndex = (ushort)m_componentService.GetComponent(A_0).GetAxisIndex();
            byte* list = ToNative(A_1);
            uint result = Module1.YeOneParaGetFilterTypeList(axisIndex, list);
            // Each entry is read back into the same slot of A_1; the array itself is never
            // resized, so its length after the call equals its length before.
            FromNative(list, A_1);
            return result;
        }

        //
        // 要約:
        //     YeOneParaGetFilterTypeNumの戻り値をそのまま返すだけ。
        //
        // パラメーター:
        //   A_0:
        //     [入力]コンポーネントID
        //
        //   A_1:
        //     [出力]個数
        //
        // 戻り値型:
        //     [System.UInt32]
        public virtual unsafe uint YeOneParaGetFilterTypeNumIF(uint A_0, ref ushort A_1)
        {
            // The count is a ushort, so the value that can be reported through it is at most
            // 65535.
            ushort axisIndex = (ushort)m_componentService.GetComponent(A_0).GetAxisIndex();
            ushort num = A_1;
            uint result = Module1.YeOneParaGetFilterTypeNum(axisIndex, &num);
            A_1 = num;
            return result;
        }

        //
        // 要約:
        //     YeOneParaGetLevelの戻り値をそのまま返すだけ。
        //
        // パラメーター:
        //   A_0:
        //     [入力]コンポーネントID
        //
        //   A_1:
        //     [出力]レベル
        //
        // 戻り値型:
        //     [System.UInt32]
        public virtual unsafe uint YeOneParaGetLevelIF(uint A_0, ref uint A_1)
        {
            // The level is seeded from A_1 and copied back with no range check here.
            ushort axisIndex = (ushort)m_componentService.GetComponent(A_0).GetAxisIndex();
            uint level = A_1;
            uint result = Module1.YeOneParaGetLevel(axisIndex, &level);
            A_1 = level;
            return result;
        }

        //
        // 要約:
        //     YeOneParaGetLevel2の戻り値をそのまま返すだけ。
        //
        // パラメーター:
        //   A_0:
        //     [入力]コンポーネントID
        //
        //   A_1:
        //     [入力]ゲイン種別
        //
        //   A_2:
        //     [出力]FFレベル
        //
        //   A_3:
        //     [出力]FBレベル
        //
        // 戻り値型:
        //     [System.UInt32]
        public virtual unsafe uint YeOneParaGetLevel2IF(uint A_0, ushort A_1, ref uint A_2, ref uint A_3)
        {
            // The gain kind in A_1 is input only. The FF and FB levels are seeded from A_2 and A_3
            // and copied back in that order after the call.
            ushort axisIndex = (ushort)m_componentService.GetComponent(A_0).GetAxisIndex();
            uint plFfLevel = A_2;
            uint plFbLevel = A_3;
            uint result = Module1.YeOneParaGetLevel2(axisIndex, A_1, &plFfLevel, &plFbLevel);
            A_2 = plFfLevel;
            A_3 = plFbLevel;
            return result;
        }

        //
        // 要約:
        //     YeOneParaGetLevelNctVの戻り値をそのまま返すだけ。
        //
        // パラメーター:
        //   A_0:
        //     [入力]コンポーネントID
        //
        //   A_1:
        //     [入力]ゲイン種別
        //
        //   A_2:
        //     [出力]FFレベル
        //
        //   A_3:
        //     [出力]FBレベル
        //
        // 戻り値型:
        //     [System.UInt32]
        public virtual unsafe uint YeOneParaGetLevelNctVIF(uint A_0, ushort A_1, ref uint A_2, ref uint A_3)
        {
            // This has the same shape as YeOneParaGetLevel2IF but calls the NctV native entry.
            ushort axisIndex = (ushort)m_componentService.GetComponent(A_0).GetAxisIndex();
            uint plFfLevel = A_2;
            uint plFbLevel = A_3;
            uint result = Module1.YeOneParaGetLevelNctV(axisIndex, A_1, &plFfLevel, &plFbLevel);
            A_2 = plFfLevel;
            A_3 = plFbLevel;
            return result;
        }

        //
        // 要約:
        //     YeOneParaGetLevelRangeの戻り値をそのまま返すだけ。
        //
        // パラメーター:
        //   A_0:
        //     [入力]コンポーネントID
        //
        //   A_1:
        //     [出力]最小値
        //
        //   A_2:
        //     [出力]最大値
        //
        // 戻り値型:
        //     [System.UInt32]
        public virtual unsafe uint YeOneParaGetLevelRangeIF(uint A_0, ref uint A_1, ref uint A_2)
        {
            // min and max are seeded from A_1 and A_2 and copied back; nothing here checks that
            // min ends up at most max.
            ushort axisIndex = (ushort)m_componentService.GetComponent(A_0).GetAxisIndex();
            uint min = A_1;
            uint max = A_2;
            uint result = Module1.YeOneParaGetLevelRange(axisIndex, &min, &max);
            A_1 = min;
            A_2 = max;
            return result;
        }

        //
        // 要約:
        //     YeOneParaGetLevelRange2の戻り値をそのまま返すだけ。
        //
        // パラメーター:
        //   A_0:
        //     [入力]コンポーネントID
        //
        //   A_1:
        //     [入力]ゲイン種別
        //
        //   A_2:
        //     [入出力]FFレベル範囲
        //
        //   A_3:
        //     [入出力]FBレベル範囲
        //
        // 戻り値型:
        //     [System.UInt32]
        public virtual unsafe uint YeOneParaGetLevelRange2IF(uint A_0, ushort A_1, ref EvlavanLEVEL_RANGE A_2, ref EvlavanLEVEL_RANGE A_3)
        {
            // Two independent blocks are built, one for the FF range and one for the FB range.
            // After the call, each is read back and passed to Module1.im by its own FromNative, FF
            // first.
            ushort axisIndex = (ushort)m_componentService.GetComponent(A_0).GetAxisIndex();
            byte* pFF = ToNative(A_2);
            byte* pFB = ToNative(A_3);
            uint result = Module1.YeOneParaGetLevelRange2(axisIndex, A_1, pFF, pFB);
            FromNative(pFF, A_2);
            FromNative(pFB, A_3);
            return result;
        }

        //
        // 要約:
        //     YeOneParaGetLevelRangeNctVの戻り値をそのまま返すだけ。
        //
        // パラメーター:
        //   A_0:
        //     [入力]コンポーネントID
        //
        //   A_1:
        //     [入力]ゲイン種別
        //
        //   A_2:
        //     [入出力]FFレベル範囲
        //
        //   A_3:
        //     [入出力]FBレベル範囲
        //
        // 戻り値型:
        //     [System.UInt32]
        public virtual unsafe uint YeOneParaGetLevelRangeNctVIF(uint A_0, ushort A_1, ref EvlavanLEVEL_RANGE A_2, ref EvlavanLEVEL_RANGE A_3)
        {
            // This uses the same two-block pattern as YeOneParaGetLevelRange2IF, routed to the
            // NctV entry.
            ushort axisIndex = (ushort)m_componentService.GetComponent(A_0).GetAxisIndex();
            byte* pFF = ToNative(A_2);
            byte* pFB = ToNative(A_3);
            uint result = Module1.YeOneParaGetLevelRangeNctV(axisIndex, A_1, pFF, pFB);
            FromNative(pFF, A_2);
            FromNative(pFB, A_3);
            return result;
        }

        //
        // 要約:
        //     YeOneParaGetModeの戻り値をそのまま返すだけ。
        //
        // パラメーター:
        //   A_0:
        //     [入力]コンポーネントID
        //
        //   A_1:
        //     [出力]モード
        //
        // 戻り値型:
        //     [System.UInt32]
        public virtual unsafe uint YeOneParaGetModeIF(uint A_0, ref uint A_1)
        {
            // The mode comes back in A_1 through the seeded local.
            ushort axisIndex = (ushort)m_componentService.GetComponent(A_0).GetAxisIndex();
            uint mode = A_1;
            uint result = Module1.YeOneParaGetMode(axisIndex, &mode);
            A_1 = mode;
            return result;
        }

        //
        // 要約:
        //     YeOneParaGetModeListの戻り値をそのまま返すだけ。
        //
        // パラメーター:
        //   A_0:
        //     [入力]コンポーネントID
        //
        //   A_1:
        //     [入力]ユーザレベル
        //
        //   A_2:
        //     [入力]個数
        //
        //   A_3:
        //     [入出力]モード情報
        //
        // 戻り値型:
        //     [System.UInt32]
        public virtual unsafe uint YeOneParaGetModeListIF(uint A_0, ushort A_1, ushort A_2, ref EvlavanONEPARAMODEINFO[] A_3)
        {
            // The count in A_2 goes to the native side separately from A_3. The block is sized
            // from A_3.Length, and nothing here checks that A_2 entries fit in it.
            ushort axisIndex = (ushort)m_componentService.GetComponent(A_0).GetAxisIndex();
            byte* modeinfo = ToNative(A_3);
            uint result = Module1.YeOneParaGetModeList(axisIndex, A_1, A_2, modeinfo);
            FromNative(modeinfo, A_3);
            return result;
        }

        //
        // 要約:
        //     YeOneParaGetModeListNctVの戻り値をそのまま返すだけ。
        //
        // パラメーター:
        //   A_0:
        //     [入力]コンポーネントID
        //
        //   A_1:
        //     [入力]ユーザレベル
        //
        //   A_2:
        //     [入力]個数
        //
        //   A_3:
        //     [入出力]モード情報
        //
        // 戻り値型:
        //     [System.UInt32]
        public virtual unsafe uint YeOneParaGetModeListNctVIF(uint A_0, ushort A_1, ushort A_2, ref EvlavanONEPARAMODEINFO[] A_3)
        {
            // This is the NctV counterpart of YeOneParaGetModeListIF; the count and the array
            // length are again passed independently.
            ushort axisIndex = (ushort)m_componentService.GetComponent(A_0).GetAxisIndex();
            byte* modeinfo = ToNative(A_3);
            uint result = Module1.YeOneParaGetModeListNctV(axisIndex, A_1, A_2, modeinfo);
            FromNative(modeinfo, A_3);
            return result;
        }

        //
        // 要約:
        //     YeOneParaGetModeListNumの戻り値をそのまま返すだけ。
        //
        // パラメーター:
        //   A_0:
        //     [入力]コンポーネントID
        //
        //   A_1:
        //     [入力]ユーザレベル
        //
        //   A_2:
        //     [出力]個数
        //
        // 戻り値型:
        //     [System.UInt32]
        public virtual unsafe uint YeOneParaGetModeListNumIF(uint A_0, ushort A_1, ref ushort A_2)
        {
            // The user level in A_1 is input only; just the entry count comes back.
            ushort axisIndex = (ushort)m_componentService.GetComponent(A_0).GetAxisIndex();
            ushort number = A_2;
            uint result = Module1.YeOneParaGetModeListNum(axisIndex, A_1, &number);
            A_2 = number;
            return result;
        }

        //
        // 要約:
        //     YeOneParaGetModeListNumNctVの戻り値をそのまま返すだけ。
        //
        // パラメーター:
        //   A_0:
        //     [入力]コンポーネントID
        //
        //   A_1:
        //     [入力]ユーザレベル
        //
        //   A_2:
        //     [出力]個数
        //
        // 戻り値型:
        //     [System.UInt32]
        public virtual unsafe uint YeOneParaGetModeListNumNctVIF(uint A_0, ushort A_1, ref ushort A_2)
        {
            // This is the NctV counterpart of YeOneParaGetModeListNumIF, with the same
            // seed-and-copy-back handling of the count.
            ushort axisIndex = (ushort)m_componentService.GetComponent(A_0).GetAxisIndex();
            ushort number = A_2;
            uint result = Module1.YeOneParaGetModeListNumNctV(axisIndex, A_1, &number);
            A_2 = number;
            return result;
        }

        //
        // 要約:
        //     YeOneParaGetNotchCompleteの戻り値をそのまま返すだけ。
        //
        // パラメーター:
        //   A_0:
        //     [入力]コンポーネントID
        //
        //   A_1:
        //     [入出力]ステータス
        //
        // 戻り値型:
        //     [System.UInt32]
        public virtual unsafe uint YeOneParaGetNotchCompleteIF(uint A_0, ref EvlavanMONITOR_STATUS A_1)
        {
            // The notch completion status goes in and comes back as a packed block.
            ushort axisIndex = (ushort)m_componentService.GetComponent(A_0).GetAxisIndex();
            byte* monitor = ToNative(A_1);
            uint result = Module1.YeOneParaGetNotchComplete(axisIndex, monitor);
            FromNative(monitor, A_1);
            return result;
        }

        //
        // 要約:
        //     YeOneParaGetNotchStatの戻り値をそのまま返すだけ。
        //
        // パラメーター:
        //   A_0:
        //     [入力]コンポーネントID
        //
        //   A_1:
        //     [入力]種別
        //
        //   A_2:
        //     [出力]ノッチ1状態
        //
        //   A_3:
        //     [出力]ノッチ2状態
        //
        // 戻り値型:
        //     [System.UInt32]
        public virtual unsafe uint YeOneParaGetNotchStatIF(uint A_0, ushort A_1, ref ushort A_2, ref ushort A_3)
        {
            // The notch 1 and notch 2 states are seeded from A_2 and A_3 and come back in the same
            // order.
            ushort axisIndex = (ushort)m_componentService.GetComponent(A_0).GetAxisIndex();
            ushort pnNotch1 = A_2;
            ushort pnNotch2 = A_3;
            uint result = Module1.YeOneParaGetNotchStat(axisIndex, A_1, &pnNotch1, &pnNotch2);
            A_2 = pnNotch1;
            A_3 = pnNotch2;
            return result;
        }

        //
        // 要約:
        //     YeOneParaGetPrmNumの戻り値をそのまま返すだけ。
        //
        // パラメーター:
        //   A_0:
        //     [入力]コンポーネントID
        //
        //   A_1:
        //     [入力]モード
        //
        //   A_2:
        //     [出力]個数
        //
        // 戻り値型:
        //     [System.UInt32]
        public virtual unsafe uint YeOneParaGetPrmNumIF(uint A_0, uint A_1, ref ushort A_2)
        {
            // The mode goes in as a uint, while the count comes back as a ushort.
            ushort axisIndex = (ushort)m_componentService.GetComponent(A_0).GetAxisIndex();
            ushort number = A_2;
            uint result = Module1.YeOneParaGetPrmNum(axisIndex, A_1, &number);
            A_2 = number;
            return result;
        }

        //
        // 要約:
        //     YeOneParaSaveAndCompleteの戻り値をそのまま返すだけ。
        //
        // パラメーター:
        //   A_0:
        //     [入力]コンポーネントID
        //
        //   A_1:
        //     [入力]個数
        //
        //   A_2:
        //     [出力]パラメータ保存要否
        //
        //   A_3:
        //     [出力]値
        //
        // 戻り値型:
        //     [System.UInt32]
        public virtual unsafe uint YeOneParaSaveAndCompleteIF(uint A_0, uint A_1, ref uint A_2, ref uint A_3)
        {
            // Both the save flag and the value are copied back after the call; A_1 is passed by
            // value only.
            ushort axisIndex = (ushort)m_componentService.GetComponent(A_0).GetAxisIndex();
            uint prm = A_2;
            uint valueValue = A_3;
            uint result = Module1.YeOneParaSaveAndComplete(axisIndex, A_1, &prm, &valueValue);
            A_2 = prm;
            A_3 = valueValue;
            return result;
        }

        //
        // 要約:
        //     YeSResetExecuteCompleteの戻り値をそのまま返すだけ。
        //
        // パラメーター:
        //   A_0:
        //     [入力]コンポーネントID
        //
        //   A_1:
        //     [入出力]ステータス
        //
        // 戻り値型:
        //     [System.UInt32]
        public virtual unsafe uint YeSResetExecuteCompleteIF(uint A_0, ref EvlavanServoMONITOR_STATUS A_1)
        {
            // This is the same status round trip as YeSafetyOptionParamInitCompleteIF, but for the
            // reset completion entry.
            ushort axisIndex = (ushort)m_componentService.GetComponent(A_0).GetAxisIndex();
            byte* statusValue = ToNative(A_1);
            uint result = Module1.YeSResetExecuteComplete(axisIndex, statusValue);
            FromNative(statusValue, A_1);
            return result;
        }

        //
        // 要約:
        //     YeGetUParaIDforFixedIDの戻り値をそのまま返すだけ。
        //
        // パラメーター:
        //   A_0:
        //     [入力]コンポーネントID
        //
        //   A_1:
        //     [入力]固定ID
        //
        //   A_2:
        //     [出力]パラメータID
        //
        // 戻り値型:
        //     [System.UInt32]
        public virtual unsafe uint YeGetUParaIDforFixedIDIF(uint A_0, uint A_1, ref uint A_2)
        {
            // A_1 goes in by value, and the parameter ID comes back in A_2 even on a failing
            // status.
            ushort axisIndex = (ushort)m_componentService.GetComponent(A_0).GetAxisIndex();
            uint prmId = A_2;
            uint result = Module1.YeGetUParaIDforFixedID(axisIndex, A_1, &prmId);
            A_2 = prmId;
            return result;
        }

        //
        // 要約:
        //     YeGetManualInfoの戻り値をそのまま返すだけ。
        //
        // パラメーター:
        //   A_0:
        //     [入力]コンポーネントID
        //
        //   A_1:
        //     [入力]機能ID
        //
        //   A_2:
        //     [入出力]マニュアルファイル名
        //
        // 戻り値型:
        //     [System.UInt32]
        public virtual unsafe uint YeGetManualInfoIF(uint A_0, uint A_1, ref string A_2)
        {
            ushort axisIndex = (ushort)m_componentService.GetComponent(A_0).GetAxisIndex();
            // The file name goes through its own buffer of MANUAL_PATH_LENGTH bytes rather than
            // through ToNative. Its size therefore comes from that constant and not from
            // PACKED_STRING_LENGTH.
            sbyte* manualFileName = (sbyte*)Module1.il((uint)MANUAL_PATH_LENGTH);
            // CopyString loads the caller's current string first, so the buffer also serves as
            // input to the native call.
            CopyString(manualFileName, A_2, MANUAL_PATH_LENGTH);
            uint result = Module1.YeGetManualInfo(axisIndex, A_1, manualFileName);
            // The string is rebuilt from the buffer before Module1.im is called on it; reversing
            // these two lines would read the buffer after that call.
            A_2 = ConvString(manualFileName, MANUAL_PATH_LENGTH);
            Module1.im(manualFileName);
            return result;
        }

        //
        // 要約:
        //     YeIOChkGetIONumの戻り値をそのまま返すだけ。
        //
        // パラメーター:
        //   A_0:
        //     [入力]コンポーネントID
        //
        //   A_1:
        //     [出力]個数
        //
        // 戻り値型:
        //     [System.UInt32]
        public virtual unsafe uint YeIOChkGetIONumIF(uint A_0, ref ushort A_1)
        {
            // The I/O count comes back in A_1.
            ushort axisIndex = (ushort)m_componentService.GetComponent(A_0).GetAxisIndex();
            ushort number = A_1;
            uint result = Module1.YeIOChkGetIONum(axisIndex, &number);
            A_1 = number;
            return result;
        }

        //
        // 要約:
        //     YeIOChkGetIOListの戻り値をそのまま返すだけ。
        //
        // パラメーター:
        //   A_0:
        //     [入力]コンポーネントID
        //
        //   A_1:
        //     [入力]個数
        //
        //   A_2:
        //     [入出力]情報
        //
        // 戻り値型:
        //     [System.UInt32]
        public virtual unsafe uint YeIOChkGetIOListIF(uint A_0, ushort A_1, ref EvlavanServoIOCHKLIST[] A_2)
        {
            // A_1 tells the native side how many entries to use, while the block holds A_2.Length
            // packed entries; the two are not compared here.
            ushort axisIndex = (ushort)m_componentService.GetComponent(A_0).GetAxisIndex();
            byte* info = ToNative(A_2);
            uint result = Module1.YeIOChkGetIOList(axisIndex, A_1, info);
            FromNative(info, A_2);
            return result;
        }

        //
        // 要約:
        //     YeIOChkGetIOAllocInfoの戻り値をそのまま返すだけ。
        //
        // パラメーター:
        //   A_0:
        //     [入力]コンポーネントID
        //
        //   A_1:
        //     [入力]個数
        //
        //   A_2:
        //     [入出力]情報
        //
        // 戻り値型:
        //     [System.UInt32]
        public virtual unsafe uint YeIOChkGetIOAllocInfoIF(uint A_0, ushort A_1, ref EvlavanServoIOCHKLIST[] A_2)
        {
            // This uses the same count-and-array pattern as YeIOChkGetIOListIF with the same entry
            // type.
            ushort axisIndex = (ushort)m_componentService.GetComponent(A_0).GetAxisIndex();
            byte* info = ToNative(A_2);
            uint result = Module1.YeIOChkGetIOAllocInfo(axisIndex, A_1, info);
            FromNative(info, A_2);
            return result;
        }

        //
        // 要約:
        //     YeIOChkGetForcedIOの戻り値をそのまま返すだけ。
        //
        // パラメーター:
        //   A_0:
        //     [入力]コンポーネントID
        //
        //   A_1:
        //     [入力]信号番号
        //
        //   A_2:
        //     [出力]信号ID
        //
        //   A_3:
        //     [出力]レベル
        //
        // 戻り値型:
        //     [System.UInt32]
        public virtual unsafe uint YeIOChkGetForcedIOIF(uint A_0, ushort A_1, ref ushort A_2, ref ushort A_3)
        {
            // The signal number in A_1 is input; the signal ID and level are seeded from A_2 and
            // A_3 and copied back.
            ushort axisIndex = (ushort)m_componentService.GetComponent(A_0).GetAxisIndex();
            ushort signalID = A_2;
            ushort level = A_3;
            uint result = Module1.YeIOChkGetForcedIO(axisIndex, A_1, &signalID, &level);
            A_2 = signalID;
            A_3 = level;
            return result;
        }

        //
        // 要約:
        //     YeGetOtherStationMonitorNumberの戻り値をそのまま返すだけ。
        //
        // パラメーター:
        //   A_0:
        //     [入力]コンポーネントID
        //
        //   A_1:
        //     [出力]個数
        //
        // 戻り値型:
        //     [System.UInt32]
        public virtual unsafe uint YeGetOtherStationMonitorNumberIF(uint A_0, ref ushort A_1)
        {
            // The monitor count comes back in A_1.
            ushort axisIndex = (ushort)m_componentService.GetComponent(A_0).GetAxisIndex();
            ushort number = A_1;
            uint result = Module1.YeGetOtherStationMonitorNumber(axisIndex, &number);
            A_1 = number;
            return result;
        }

        //
        // 要約:
        //     YeGetOtherStationMonitorIONumberの戻り値をそのまま返すだけ。
        //
        // パラメーター:
        //   A_0:
        //     [入力]コンポーネントID
        //
        //   A_1:
        //     [出力]個数
        //
        // 戻り値型:
        //     [System.UInt32]
        public virtual unsafe uint YeGetOtherStationMonitorIONumberIF(uint A_0, ref ushort A_1)
        {
            // This follows the pattern of YeGetOtherStationMonitorNumberIF, for the I/O count.
            ushort axisIndex = (ushort)m_componentService.GetComponent(A_0).GetAxisIndex();
            ushort number = A_1;
            uint result = Module1.YeGetOtherStationMonitorIONumber(axisIndex, &number);
            A_1 = number;
            return result;
        }

        //
        // 要約:
        //     YeGetOtherStationMonitorSignalNumberの戻り値をそのまま返すだけ。
        //
        // パラメーター:
        //   A_0:
        //     [入力]コンポーネントID
        //
        //   A_1:
        //     [出力]個数
        //
        // 戻り値型:
        //     [System.UInt32]
        public virtual unsafe uint YeGetOtherStationMonitorSignalNumberIF(uint A_0, ref ushort A_1)
        {
            // This follows the same pattern for the signal count.
            ushort axisIndex = (ushort)m_componentService.GetComponent(A_0).GetAxisIndex();
            ushort number = A_1;
            uint result = Module1.YeGetOtherStationMonitorSignalNumber(axisIndex, &number);
            A_1 = number;
            return result;
        }

        //
        // 要約:
        //     YeGetOtherStationMonitorListの戻り値をそのまま返すだけ。
        //
        // パラメーター:
        //   A_0:
        //     [入力]コンポーネントID
        //
        //   A_1:
        //     [入力]個数
        //
        //   A_2:
        //     [入出力]情報
        //
        // 戻り値型:
        //     [System.UInt32]
        public virtual unsafe uint YeGetOtherStationMonitorListIF(uint A_0, ushort A_1, ref EvlavanServoOTHERSTATIONMONITORLIST[] A_2)
        {
            // The count in A_1 and the length of A_2 are passed independently; the block covers
            // A_2.Length entries.
            ushort axisIndex = (ushort)m_componentService.GetComponent(A_0).GetAxisIndex();
            byte* info = ToNative(A_2);
            uint result = Module1.YeGetOtherStationMonitorList(axisIndex, A_1, info);
            FromNative(info, A_2);
            return result;
        }

        //
        // 要約:
        //     YeGetOtherStationMonitorIOListの戻り値をそのまま返すだけ。
        //
        // パラメーター:
        //   A_0:
        //     [入力]コンポーネントID
        //
        //   A_1:
        //     [入力]個数
        //
        //   A_2:
        //     [入出力]情報
        //
        // 戻り値型:
        //     [System.UInt32]
        public virtual unsafe uint YeGetOtherStationMonitorIOListIF(uint A_0, ushort A_1, ref EvlavanServoOTHERSTATIONMONITORIOLIST[] A_2)
        {
            // This is the I/O list counterpart of YeGetOtherStationMonitorListIF, with its own
            // entry type.
            ushort axisIndex = (ushort)m_componentService.GetComponent(A_0).GetAxisIndex();
            byte* info = ToNative(A_2);
            uint result = Module1.YeGetOtherStationMonitorIOList(axisIndex, A_1, info);
            FromNative(info, A_2);
            return result;
        }

        //
        // 要約:
        //     YeGetOtherStationMonitorSignalListの戻り値をそのまま返すだけ。
        //
        // パラメーター:
        //   A_0:
        //     [入力]コンポーネントID
        //
        //   A_1:
        //     [入力]個数
        //
        //   A_2:
        //     [入出力]情報
        //
        // 戻り値型:
        //     [System.UInt32]
        public virtual unsafe uint YeGetOtherStationMonitorSignalListIF(uint A_0, ushort A_1, ref EvlavanServoOTHERSTATIONMONITORSIGNALLIST[] A_2)
        {
            // This is the signal list counterpart, again sized from the array rather than from
            // A_1.
            ushort axisIndex = (ushort)m_componentService.GetComponent(A_0).GetAxisIndex();
            byte* info = ToNative(A_2);
            uint result = Module1.YeGetOtherStationMonitorSignalList(axisIndex, A_1, info);
            FromNative(info, A_2);
            return result;
        }

        //
        // 要約:
        //     YeAnomalyDetectionGetTraceTypeNumberの戻り値をそのまま返すだけ。
        //
        // パラメーター:
        //   A_0:
        //     [入力]コンポーネントID
        //
        //   A_1:
        //     [入力]一覧選択
        //
        //   A_2:
        //     [出力]個数
        //
        // 戻り値型:
        //     [System.UInt32]
        public virtual unsafe uint YeAnomalyDetectionGetTraceTypeNumberIF(uint A_0, ushort A_1, ref ushort A_2)
        {
            // The list selector in A_1 is input; the count of trace types comes back in A_2.
            ushort axisIndex = (ushort)m_componentService.GetComponent(A_0).GetAxisIndex();
            ushort number = A_2;
            uint result = Module1.YeAnomalyDetectionGetTraceTypeNumber(axisIndex, A_1, &number);
            A_2 = number;
            return result;
        }

        //
        // 要約:
        //     YeAnomalyDetectionGetTraceTypeListの戻り値をそのまま返すだけ。
        //
        // パラメーター:
        //   A_0:
        //     [入力]コンポーネントID
        //
        //   A_1:
        //     [入力]一覧選択
        //
        //   A_2:
        //     [入出力]種別
        //
        // 戻り値型:
        //     [System.UInt32]
        public virtual unsafe uint YeAnomalyDetectionGetTraceTypeListIF(uint A_0, ushort A_1, ref EvlavanServoTRACEANALOGTYPE[] A_2)
        {
            // The type array is packed slot by slot and read back into the same slots; A_1 only
            // selects the list.
            ushort axisIndex = (ushort)m_componentService.GetComponent(A_0).GetAxisIndex();
            byte* type = ToNative(A_2);
            uint result = Module1.YeAnomalyDetectionGetTraceTypeList(axisIndex, A_1, type);
            FromNative(type, A_2);
            return result;
        }

        //
        // 要約:
        //     YeAnomalyDetectionGetIOTraceTypeNumberの戻り値をそのまま返すだけ。
        //
        // パラメーター:
        //   A_0:
        //     [入力]コンポーネントID
        //
        //   A_1:
        //     [入力]一覧選択
        //
        //   A_2:
        //     [出力]個数
        //
        // 戻り値型:
        //     [System.UInt32]
        public virtual unsafe uint YeAnomalyDetectionGetIOTraceTypeNumberIF(uint A_0, ushort A_1, ref ushort A_2)
        {
            // This is the I/O trace counterpart of YeAnomalyDetectionGetTraceTypeNumberIF.
            ushort axisIndex = (ushort)m_componentService.GetComponent(A_0).GetAxisIndex();
            ushort number = A_2;
            uint result = Module1.YeAnomalyDetectionGetIOTraceTypeNumber(axisIndex, A_1, &number);
            A_2 = number;
            return result;
        }

        //
        // 要約:
        //     YeAnomalyDetectionGetIOTraceTypeListの戻り値をそのまま返すだけ。
        //
        // パラメーター:
        //   A_0:
        //     [入力]コンポーネントID
        //
        //   A_1:
        //     [入力]一覧選択
        //
        //   A_2:
        //     [入出力]種別
        //
        // 戻り値型:
        //     [System.UInt32]
        public virtual unsafe uint YeAnomalyDetectionGetIOTraceTypeListIF(uint A_0, ushort A_1, ref EvlavanServoTRACEIOTYPE[] A_2)
        {
            // This returns the I/O trace type list, sized from A_2.Length.
            ushort axisIndex = (ushort)m_componentService.GetComponent(A_0).GetAxisIndex();
            byte* type = ToNative(A_2);
            uint result = Module1.YeAnomalyDetectionGetIOTraceTypeList(axisIndex, A_1, type);
            FromNative(type, A_2);
            return result;
        }

        //
        // 要約:
        //     YeAnomalyDetectionSetTraceSetupの戻り値をそのまま返すだけ。
        //
        // パラメーター:
        //   A_0:
        //     [入力]コンポーネントID
        //
        //   A_1:
        //     [入出力]トレース条件
        //
        //   A_2:
        //     [入出力]計測軸情報
        //
        //   A_3:
        //     [入力]トレースデータ表示
        //
        // 戻り値型:
        //     [System.UInt32]
        public virtual unsafe uint YeAnomalyDetectionSetTraceSetupIF(uint A_0, ref EvlavanServoTRACE_CONDITION_EX A_1, ref EvlavanServoMEASUREAXIS_INFO A_2, ushort A_3)
        {
            // The trace condition and the measuring-axis info get separate blocks; A_3 goes by
            // value.
            ushort axisIndex = (ushort)m_componentService.GetComponent(A_0).GetAxisIndex();
            byte* condition = ToNative(A_1);
            byte* measure = ToNative(A_2);
            uint result = Module1.YeAnomalyDetectionSetTraceSetup(axisIndex, condition, measure, A_3);
            // Both blocks are read back and passed to Module1.im in the order they were built,
            // condition first.
            FromNative(condition, A_1);
            FromNative(measure, A_2);
            return result;
        }

        //
        // 要約:
        //     YeAnomalyDetectionStartTraceCompleteの戻り値をそのまま返すだけ。
        //
        // パラメーター:
        //   A_0:
        //     [入力]コンポーネントID
        //
        //   A_1:
        //     [出力]実行結果
        //
        // 戻り値型:
        //     [System.UInt32]
        public virtual unsafe uint YeAnomalyDetectionStartTraceCompleteIF(uint A_0, ref uint A_1)
        {
            // The execution result comes back in A_1, separately from the returned status.
            ushort axisIndex = (ushort)m_componentService.GetComponent(A_0).GetAxisIndex();
            uint resultValue = A_1;
            uint result = Module1.YeAnomalyDetectionStartTraceComplete(axisIndex, &resultValue);
            A_1 = resultValue;
            return result;
        }

        //
        // 要約:
        //     YeAnomalyDetectionTransferTraceDataMonitorの戻り値をそのまま返すだけ。
        //
        // パラメーター:
        //   A_0:
        //     [入力]コンポーネントID
        //
        //   A_1:
        //     [入出力]ステータス
        //
        // 戻り値型:
        //     [System.UInt32]
        public virtual unsafe uint YeAnomalyDetectionTransferTraceDataMonitorIF(uint A_0, ref EvlavanServoMONITOR_STATUS A_1)
        {
            // The transfer monitor status makes the same round trip as the other status methods.
            ushort axisIndex = (ushort)m_componentService.GetComponent(A_0).GetAxisIndex();
            byte* statusValue = ToNative(A_1);
            uint result = Module1.YeAnomalyDetectionTransferTraceDataMonitor(axisIndex, statusValue);
            FromNative(statusValue, A_1);
            return result;
        }

        //
        // 要約:
        //     YeAnomalyDetectionGetTraceDataの戻り値をそのまま返すだけ。
        //
        // パラメーター:
        //   A_0:
        //     [入力]コンポーネントID
        //
        //   A_1:
        //     [入力]一覧選択
        //
        //   A_2:
        //     [出力]チェックサム結果
        //
        //   A_3:
        //     [入出力]トレースデータ
        //
        // 戻り値型:
        //     [System.UInt32]
        public virtual unsafe uint YeAnomalyDetectionGetTraceDataIF(uint A_0, ushort A_1, ref ushort A_2, ref double[] A_3)
        {
            ushort axisIndex = (ushort)m_componentService.GetComponent(A_0).GetAxisIndex();
            ushort resultChksum = A_2;
            // ToNative packs the double array eight bytes per element, least significant byte
            // first, so a 1000-element array gives an 8000-byte block. The cast only retypes the
            // pointer for the native signature.
            double* trace = (double*)ToNative(A_3);
            uint result = Module1.YeAnomalyDetectionGetTraceData(axisIndex, A_1, &resultChksum, trace);
            // The checksum result is copied back before the trace array is read.
            A_2 = resultChksum;
            // Each double is rebuilt from its eight bytes and stored back into its slot of A_3, so
            // the caller's array is refilled in place.
            FromNative((byte*)trace, A_3);
            return result;
        }

        //
        // 要約:
        //     YeGetAnomalyDetectionStatusの戻り値をそのまま返すだけ。
        //
        // パラメーター:
        //   A_0:
        //     [入力]コンポーネントID
        //
        //   A_1:
        //     [出力]ステータス
        //
        // 戻り値型:
        //     [System.UInt32]
        public virtual unsafe uint YeGetAnomalyDetectionStatusIF(uint A_0, ref uint A_1)
        {
            // The detection status comes back in A_1.
            ushort axisIndex = (ushort)m_componentService.GetComponent(A_0).GetAxisIndex();
            uint statusValue = A_1;
            uint result = Module1.YeGetAnomalyDetectionStatus(axisIndex, &statusValue);
            A_1 = statusValue;
            return result;
        }

        //
        // 要約:
        //     YeAnomalyDetectionGetSpecimenDataの戻り値をそのまま返すだけ。
        //
        // パラメーター:
        //   A_0:
        //     [入力]コンポーネントID
        //
        //   A_1:
        //     [入力]標準データ番号
        //
        //   A_2:
        //     [入出力]情報
        //
        // 戻り値型:
        //     [System.UInt32]
        public virtual unsafe uint YeAnomalyDetectionGetSpecimenDataIF(uint A_0, ushort A_1, ref EvlavanServoANOMALYDETECTSPECIMDATASETINFO A_2)
        {
            // The specimen data set info is packed, passed along with the standard data number in
            // A_1, and read back.
            ushort axisIndex = (ushort)m_componentService.GetComponent(A_0).GetAxisIndex();
            byte* info = ToNative(A_2);
            uint result = Module1.YeAnomalyDetectionGetSpecimenData(axisIndex, A_1, info);
            FromNative(info, A_2);
            return result;
        }

        //
        // 要約:
        //     YeAnomalyDetectionGetSpecimenDataの戻り値をそのまま返すだけ。
        //
        // パラメーター:
        //   A_0:
        //     [入力]コンポーネントID
        //
        //   A_1:
        //     [入力]標準データ番号
        //
        //   A_2:
        //     [入出力]情報
        //
        // 戻り値型:
        //     [System.UInt32]
        public virtual unsafe uint YeAnomalyDetectionGetSpecimenDataIF(uint A_0, ushort A_1, ref EvlavanServoANOMALYDETECTSPECIMDATASETINFOFromVER7 A_2)
        {
            // This overload differs only in the type of A_2. Both overloads pack their object with
            // CopyPacked and call the same native entry, so the block layout follows whichever
            // type is passed.
            ushort axisIndex = (ushort)m_componentService.GetComponent(A_0).GetAxisIndex();
            byte* info = ToNative(A_2);
            uint result = Module1.YeAnomalyDetectionGetSpecimenData(axisIndex, A_1, info);
            FromNative(info, A_2);
            return result;
        }

        //
        // 要約:
        //     YeAnomalyDetectionTransferSpecimenDataMonitorの戻り値をそのまま返すだけ。
        //
        // パラメーター:
        //   A_0:
        //     [入力]コンポーネントID
        //
        //   A_1:
        //     [入出力]ステータス
        //
        // 戻り値型:
        //     [System.UInt32]
        public virtual unsafe uint YeAnomalyDetectionTransferSpecimenDataMonitorIF(uint A_0, ref EvlavanServoMONITOR_STATUS A_1)
        {
            // The specimen transfer monitor status makes the usual packed round trip.
            ushort axisIndex = (ushort)m_componentService.GetComponent(A_0).GetAxisIndex();
            byte* statusValue = ToNative(A_1);
            uint result = Module1.YeAnomalyDetectionTransferSpecimenDataMonitor(axisIndex, statusValue);
            FromNative(statusValue, A_1);
            return result;
        }

        //
        // 要約:
        //     YeAnomalyDetectionCheckStateの戻り値をそのまま返すだけ。
        //
        // パラメーター:
        //   A_0:
        //     [入力]コンポーネントID
        //
        //   A_1:
        //     [出力]状態
        //
        // 戻り値型:
        //     [System.UInt32]
        public virtual unsafe uint YeAnomalyDetectionCheckStateIF(uint A_0, ref ushort A_1)
        {
            // The state comes back as a ushort.
            ushort axisIndex = (ushort)m_componentService.GetComponent(A_0).GetAxisIndex();
            ushort state = A_1;
            uint result = Module1.YeAnomalyDetectionCheckState(axisIndex, &state);
            A_1 = state;
            return result;
        }

        //
        // 要約:
        //     YeAnomalyDetectionGetTraceHeaderDataの戻り値をそのまま返すだけ。
        //
        // パラメーター:
        //   A_0:
        //     [入力]コンポーネントID
        //
        //   A_1:
        //     [入出力]トレースヘッダ情報
        //
        // 戻り値型:
        //     [System.UInt32]
        public virtual unsafe uint YeAnomalyDetectionGetTraceHeaderDataIF(uint A_0, ref EvlavanServoANOMALYDETECTTRACEHEADERINFO A_1)
        {
            // The header info block is read back through FromNative after the call.
            ushort axisIndex = (ushort)m_componentService.GetComponent(A_0).GetAxisIndex();
            byte* header_data = ToNative(A_1);
            uint result = Module1.YeAnomalyDetectionGetTraceHeaderData(axisIndex, header_data);
            FromNative(header_data, A_1);
            return result;
        }

        //
        // 要約:
        //     YeAnomalyDetectionSaveFlashの戻り値をそのまま返すだけ。
        //
        // パラメーター:
        //   A_0:
        //     [入力]コンポーネントID
        //
        //   A_1:
        //     [入力]標準データ番号
        //
        //   A_2:
        //     [入力]情報
        //
        // 戻り値型:
        //     [System.UInt32]
        public virtual unsafe uint YeAnomalyDetectionSaveFlashIF(uint A_0, ushort A_1, EvlavanServoANOMALYDETECTSPECIMDATASETINFO A_2)
        {
            ushort axisIndex = (ushort)m_componentService.GetComponent(A_0).GetAxisIndex();
            // A_2 is packed for input only.
            byte* info = ToNative(A_2);
            uint result = Module1.YeAnomalyDetectionSaveFlash(axisIndex, A_1, info);
            // The block goes straight to Module1.im without being read back, so nothing the native
            // side writes into it reaches the caller.
            Module1.im(info);
            return result;
        }

        //
        // 要約:
        //     YeAnomalyDetectionSaveFlashの戻り値をそのまま返すだけ。
        //
        // パラメーター:
        //   A_0:
        //     [入力]コンポーネントID
        //
        //   A_1:
        //     [入力]標準データ番号
        //
        //   A_2:
        //     [入力]情報
        //
        // 戻り値型:
        //     [System.UInt32]
        public virtual unsafe uint YeAnomalyDetectionSaveFlashIF(uint A_0, ushort A_1, EvlavanServoANOMALYDETECTSPECIMDATASETINFOFromVER7 A_2)
        {
            // This is the VER7 overload of the save; it uses the same native entry with the same
            // input-only handling.
            ushort axisIndex = (ushort)m_componentService.GetComponent(A_0).GetAxisIndex();
            byte* info = ToNative(A_2);
            uint result = Module1.YeAnomalyDetectionSaveFlash(axisIndex, A_1, info);
            Module1.im(info);
            return result;
        }

        //
        // 要約:
        //     YeAnomalyDetectionCnvAnalogTraceIDの戻り値をそのまま返すだけ。
        //
        // パラメーター:
        //   A_0:
        //     [入力]コンポーネントID
        //
        //   A_1:
        //     [入力]対象ID
        //
        //   A_2:
        //     [出力]アナログトレースID
        //
        // 戻り値型:
        //     [System.UInt32]
        public virtual unsafe uint YeAnomalyDetectionCnvAnalogTraceIDIF(uint A_0, ushort A_1, ref ushort A_2)
        {
            // The target ID in A_1 is input; the analog trace ID comes back in A_2.
            ushort axisIndex = (ushort)m_componentService.GetComponent(A_0).GetAxisIndex();
            ushort analogid = A_2;
            uint result = Module1.YeAnomalyDetectionCnvAnalogTraceID(axisIndex, A_1, &analogid);
            A_2 = analogid;
            return result;
        }

        //
        // 要約:
        //     YeAnomalyDetectionGetMonValFromFixedIDの戻り値をそのまま返すだけ。
        //
        // パラメーター:
        //   A_0:
        //     [入力]コンポーネントID
        //
        //   A_1:
        //     [入力]固定ID
        //
        //   A_2:
        //     [出力]モニタ値
        //
        // 戻り値型:
        //     [System.UInt32]
        public virtual unsafe uint YeAnomalyDetectionGetMonValFromFixedIDIF(uint A_0, uint A_1, ref uint A_2)
        {
            // The fixed ID goes in by value, and the monitor value comes back in A_2.
            ushort axisIndex = (ushort)m_componentService.GetComponent(A_0).GetAxisIndex();
            uint val = A_2;
            uint result = Module1.YeAnomalyDetectionGetMonValFromFixedID(axisIndex, A_1, &val);
            A_2 = val;
            return result;
        }

        //
        // 要約:
        //     YeAnomalyDetectionGetTraceHeaderAccessCounterの戻り値をそのまま返すだけ。
        //
        // パラメーター:
        //   A_0:
        //     [入力]コンポーネントID
        //
        //   A_1:
        //     [出力]カウンタ値
        //
        // 戻り値型:
        //     [System.UInt32]
        public virtual unsafe uint YeAnomalyDetectionGetTraceHeaderAccessCounterIF(uint A_0, ref uint A_1)
        {
            // The access counter is seeded from A_1 and copied back after the call.
            ushort axisIndex = (ushort)m_componentService.GetComponent(A_0).GetAxisIndex();
            uint accessCounter = A_1;
            uint result = Module1.YeAnomalyDetectionGetTraceHeaderAccessCounter(axisIndex, &accessCounter);
            A_1 = accessCounter;
            return result;
        }

        //
        // 要約:
        //     YeAnomalyDetectionGetSamplingTimeの戻り値をそのまま返すだけ。
        //
        // パラメーター:
        //   A_0:
        //     [入力]コンポーネントID
        //
        //   A_1:
        //     [出力]カウンタ値
        //
        // 戻り値型:
        //     [System.UInt32]
        public virtual unsafe uint YeAnomalyDetectionGetSamplingTimeIF(uint A_0, ref uint A_1)
        {
            // The sampling time is returned in A_1 through the local accessCounter, with the same
            // seed-and-copy-back handling.
            ushort axisIndex = (ushort)m_componentService.GetComponent(A_0).GetAxisIndex();
            uint accessCounter = A_1;
            uint result = Module1.YeAnomalyDetectionGetSamplingTime(axisIndex, &accessCounter);
            A_1 = accessCounter;
            return result;
        }

        //
        // 要約:
        //     YeInertiaIdentifiedInertiaの戻り値をそのまま返すだけ。
        //
        // パラメーター:
        //   A_0:
        //     [入力]コンポーネントID
        //
        //   A_1:
        //     [出力]同定した慣性モーメント比
        //
        // 戻り値型:
        //     [System.UInt32]
        public virtual unsafe uint YeInertiaIdentifiedInertiaIF(uint A_0, ref uint A_1)
        {
            // The identified inertia ratio comes back in A_1 as an integer.
            ushort axisIndex = (ushort)m_componentService.GetComponent(A_0).GetAxisIndex();
            uint inertia = A_1;
            uint result = Module1.YeInertiaIdentifiedInertia(axisIndex, &inertia);
            A_1 = inertia;
            return result;
        }

        //
        // 要約:
        //     YeGetLifeAssessmentInfoの戻り値をそのまま返すだけ。
        //
        // パラメーター:
        //   A_0:
        //     [入力]アクシス番号
        //
        //   A_1:
        //     [入出力]情報
        //
        // 戻り値型:
        //     [System.UInt32]
        public virtual unsafe uint YeGetLifeAssessmentInfoIF(ushort A_0, ref EvlavanServoLIFEASSESSMENT_INFO A_1)
        {
            // A_0 is already an axis number, so no component lookup is made here.
            byte* info = ToNative(A_1);
            uint result = Module1.YeGetLifeAssessmentInfo(A_0, info);
            FromNative(info, A_1);
            return result;
        }

        //
        // 要約:
        //     YeAnomalyDetectionGetSpecimenCounterの戻り値をそのまま返すだけ。
        //
        // パラメーター:
        //   A_0:
        //     [入力]コンポーネントID
        //
        //   A_1:
        //     [出力]カウンタ値
        //
        // 戻り値型:
        //     [System.UInt32]
        public virtual unsafe uint YeAnomalyDetectionGetSpecimenCounterIF(uint A_0, ref uint A_1)
        {
            // The specimen counter follows the same seed-and-copy-back pattern.
            ushort axisIndex = (ushort)m_componentService.GetComponent(A_0).GetAxisIndex();
            uint accessCounter = A_1;
            uint result = Module1.YeAnomalyDetectionGetSpecimenCounter(axisIndex, &accessCounter);
            A_1 = accessCounter;
            return result;
        }

        //
        // 要約:
        //     YeAnomalyDetectionCheckUpdateConditionsの戻り値をそのまま返すだけ。
        //
        // パラメーター:
        //   A_0:
        //     [入力]コンポーネントID
        //
        //   A_1:
        //     [出力]更新要否
        //
        // 戻り値型:
        //     [System.UInt32]
        public virtual unsafe uint YeAnomalyDetectionCheckUpdateConditionsIF(uint A_0, ref bool A_1)
        {
            ushort axisIndex = (ushort)m_componentService.GetComponent(A_0).GetAxisIndex();
            // The bool is widened to an int that the native side can write: 1 for true, 0 for
            // false.
            int update = A_1 ? 1 : 0;
            uint result = Module1.YeAnomalyDetectionCheckUpdateConditions(axisIndex, &update);
            // Any nonzero int the native side leaves counts as true, so 2 reads as true just as 1
            // does.
            A_1 = update != 0;
            return result;
        }

        //
        // 要約:
        //     YeSigmaLinkIISetConfigReqの戻り値をそのまま返すだけ。
        //
        // パラメーター:
        //   A_0:
        //     [入力]コンポーネントID
        //
        //   A_1:
        //     [入力]モニタID
        //
        //   A_2:
        //     [入力]マスタ番号
        //
        //   A_3:
        //     [入力]構成要求
        //
        //   A_4:
        //     [出力]構成状態
        //
        // 戻り値型:
        //     [System.UInt32]
        public virtual unsafe uint YeSigmaLinkIISetConfigReqIF(uint A_0, uint A_1, uint A_2, uint A_3, ref ulong A_4)
        {
            // A_1 to A_3 go by value; only the 64-bit configuration status comes back through
            // configStatus.
            ushort axisIndex = (ushort)m_componentService.GetComponent(A_0).GetAxisIndex();
            ulong configStatus = A_4;
            uint result = Module1.YeSigmaLinkIISetConfigReq(axisIndex, A_1, A_2, A_3, &configStatus);
            A_4 = configStatus;
            return result;
        }

        //
        // 要約:
        //     YeSigmaLinkIISetComSetSaveの戻り値をそのまま返すだけ。
        //
        // パラメーター:
        //   A_0:
        //     [入力]コンポーネントID
        //
        //   A_1:
        //     [入力]モニタID
        //
        //   A_2:
        //     [入力]マスタ番号
        //
        //   A_3:
        //     [入力]通信設定保存要求
        //
        //   A_4:
        //     [出力]通信設定保存状態
        //
        // 戻り値型:
        //     [System.UInt32]
        public virtual unsafe uint YeSigmaLinkIISetComSetSaveIF(uint A_0, uint A_1, uint A_2, uint A_3, ref ulong A_4)
        {
            // This has the same shape as YeSigmaLinkIISetConfigReqIF, for the
            // communication-setting save request.
            ushort axisIndex = (ushort)m_componentService.GetComponent(A_0).GetAxisIndex();
            ulong comSetSaveStatus = A_4;
            uint result = Module1.YeSigmaLinkIISetComSetSave(axisIndex, A_1, A_2, A_3, &comSetSaveStatus);
            A_4 = comSetSaveStatus;
            return result;
        }

        //
        // 要約:
        //     YeSigmaLinkIIGetNodeFormatの戻り値をそのまま返すだけ。
        //
        // パラメーター:
        //   A_0:
        //     [入力]コンポーネントID
        //
        //   A_1:
        //     [入力]モニタID
        //
        //   A_2:
        //     [入力]マスタ番号
        //
        //   A_3:
        //     [入力]ノード番号
        //
        //   A_4:
        //     [出力]ノード形式
        //
        // 戻り値型:
        //     [System.UInt32]
        public virtual unsafe uint YeSigmaLinkIIGetNodeFormatIF(uint A_0, uint A_1, uint A_2, uint A_3, ref ulong A_4)
        {
            // The node number in A_3 selects the node; its format comes back as a 64-bit value.
            ushort axisIndex = (ushort)m_componentService.GetComponent(A_0).GetAxisIndex();
            ulong nodeFormat = A_4;
            uint result = Module1.YeSigmaLinkIIGetNodeFormat(axisIndex, A_1, A_2, A_3, &nodeFormat);
            A_4 = nodeFormat;
            return result;
        }

        //
        // 要約:
        //     YeSigmaLinkIIGetNodeDeviceTypeの戻り値をそのまま返すだけ。
        //
        // パラメーター:
        //   A_0:
        //     [入力]コンポーネントID
        //
        //   A_1:
        //     [入力]モニタID
        //
        //   A_2:
        //     [入力]マスタ番号
        //
        //   A_3:
        //     [入力]ノード番号
        //
        //   A_4:
        //     [出力]ノードデバイス種別
        //
        // 戻り値型:
        //     [System.UInt32]
        public virtual unsafe uint YeSigmaLinkIIGetNodeDeviceTypeIF(uint A_0, uint A_1, uint A_2, uint A_3, ref ulong A_4)
        {
            // This has the same node-selecting shape and returns the device type.
            ushort axisIndex = (ushort)m_componentService.GetComponent(A_0).GetAxisIndex();
            ulong nodeDeviceType = A_4;
            uint result = Module1.YeSigmaLinkIIGetNodeDeviceType(axisIndex, A_1, A_2, A_3, &nodeDeviceType);
            A_4 = nodeDeviceType;
            return result;
        }

        //
        // 要約:
        //     YeSigmaLinkIIGetConfigStatusの戻り値をそのまま返すだけ。
        //
        // パラメーター:
        //   A_0:
        //     [入力]コンポーネントID
        //
        //   A_1:
        //     [入力]モニタID
        //
        //   A_2:
        //     [入力]マスタ番号
        //
        //   A_3:
        //     [出力]構成状態
        //
        // 戻り値型:
        //     [System.UInt32]
        public virtual unsafe uint YeSigmaLinkIIGetConfigStatusIF(uint A_0, uint A_1, uint A_2, ref ulong A_3)
        {
            // There is no request argument here; the configuration status is only read.
            ushort axisIndex = (ushort)m_componentService.GetComponent(A_0).GetAxisIndex();
            ulong configStatus = A_3;
            uint result = Module1.YeSigmaLinkIIGetConfigStatus(axisIndex, A_1, A_2, &configStatus);
            A_3 = configStatus;
            return result;
        }

        //
        // 要約:
        //     YeSigmaLinkIIGetComSetSaveStatusの戻り値をそのまま返すだけ。
        //
        // パラメーター:
        //   A_0:
        //     [入力]コンポーネントID
        //
        //   A_1:
        //     [入力]モニタID
        //
        //   A_2:
        //     [入力]マスタ番号
        //
        //   A_3:
        //     [出力]通信設定保存状態
        //
        // 戻り値型:
        //     [System.UInt32]
        public virtual unsafe uint YeSigmaLinkIIGetComSetSaveStatusIF(uint A_0, uint A_1, uint A_2, ref ulong A_3)
        {
            // This is the read-only counterpart that returns the save status.
            ushort axisIndex = (ushort)m_componentService.GetComponent(A_0).GetAxisIndex();
            ulong comSetSaveStatus = A_3;
            uint result = Module1.YeSigmaLinkIIGetComSetSaveStatus(axisIndex, A_1, A_2, &comSetSaveStatus);
            A_3 = comSetSaveStatus;
            return result;
        }

        //
        // 要約:
        //     YeSigmaLinkIIGetConfigErrの戻り値をそのまま返すだけ。
        //
        // パラメーター:
        //   A_0:
        //     [入力]コンポーネントID
        //
        //   A_1:
        //     [入力]モニタID
        //
        //   A_2:
        //     [入力]マスタ番号
        //
        //   A_3:
        //     [出力]構成エラー情報
        //
        // 戻り値型:
        //     [System.UInt32]
        public virtual unsafe uint YeSigmaLinkIIGetConfigErrIF(uint A_0, uint A_1, uint A_2, ref ulong A_3)
        {
            // The configuration error information comes back as a 64-bit value.
            ushort axisIndex = (ushort)m_componentService.GetComponent(A_0).GetAxisIndex();
            ulong configErr = A_3;
            uint result = Module1.YeSigmaLinkIIGetConfigErr(axisIndex, A_1, A_2, &configErr);
            A_3 = configErr;
            return result;
        }

        //
        // 要約:
        //     YeGetNodeModelTypeNameの戻り値をそのまま返すだけ。
        //
        // パラメーター:
        //   A_0:
        //     [入力]コンポーネントID
        //
        //   A_1:
        //     [入力]ノード番号
        //
        //   A_2:
        //     [入力]マスタ番号
        //
        //   A_3:
        //     [入出力]名称
        //
        // 戻り値型:
        //     [System.UInt32]
        public virtual unsafe uint YeGetNodeModelTypeNameIF(uint A_0, uint A_1, uint A_2, ref string A_3)
        {
            ushort axisIndex = (ushort)m_componentService.GetComponent(A_0).GetAxisIndex();
            // The name buffer is BUFFER_SIZE bytes rather than PACKED_STRING_LENGTH, because it
            // does not pass through ToNative.
            sbyte* name = (sbyte*)Module1.il((uint)BUFFER_SIZE);
            CopyString(name, A_3, BUFFER_SIZE);
            uint result = Module1.YeGetNodeModelTypeName(axisIndex, A_1, A_2, name);
            // The name is rebuilt before Module1.im is called on the buffer.
            A_3 = ConvString(name, BUFFER_SIZE);
            Module1.im(name);
            return result;
        }

        //
        // 要約:
        //     YeSigmaLinkIIGetNodeNumberの戻り値をそのまま返すだけ。
        //
        // パラメーター:
        //   A_0:
        //     [入力]コンポーネントID
        //
        //   A_1:
        //     [入力]モニタID
        //
        //   A_2:
        //     [入力]マスタ番号
        //
        //   A_3:
        //     [出力]ノード数
        //
        // 戻り値型:
        //     [System.UInt32]
        public virtual unsafe uint YeSigmaLinkIIGetNodeNumberIF(uint A_0, uint A_1, uint A_2, ref ulong A_3)
        {
            // The node count comes back as a 64-bit value in A_3.
            ushort axisIndex = (ushort)m_componentService.GetComponent(A_0).GetAxisIndex();
            ulong nodeNumber = A_3;
            uint result = Module1.YeSigmaLinkIIGetNodeNumber(axisIndex, A_1, A_2, &nodeNumber);
            A_3 = nodeNumber;
            return result;
        }

        //
        // 要約:
        //     YeSigmaLinkIIGetNodeProductInfoの戻り値をそのまま返すだけ。
        //
        // パラメーター:
        //   A_0:
        //     [入力]コンポーネントID
        //
        //   A_1:
        //     [入力]マスタ番号
        //
        //   A_2:
        //     [入力]ノード番号
        //
        //   A_3:
        //     [入出力]情報
        //
        // 戻り値型:
        //     [System.UInt32]
        public virtual unsafe uint YeSigmaLinkIIGetNodeProductInfoIF(uint A_0, uint A_1, uint A_2, ref EvlavanServoSIGMALINKII_PRODUCTINFO A_3)
        {
            // The master and node numbers go by value; the product info makes a packed round trip.
            ushort axisIndex = (ushort)m_componentService.GetComponent(A_0).GetAxisIndex();
            byte* info = ToNative(A_3);
            uint result = Module1.YeSigmaLinkIIGetNodeProductInfo(axisIndex, A_1, A_2, info);
            FromNative(info, A_3);
            return result;
        }

        //
        // 要約:
        //     YeSigmaLinkIIGetEncoderPrmの戻り値をそのまま返すだけ。
        //
        // パラメーター:
        //   A_0:
        //     [入力]コンポーネントID
        //
        //   A_1:
        //     [入出力]情報
        //
        // 戻り値型:
        //     [System.UInt32]
        public virtual unsafe uint YeSigmaLinkIIGetEncoderPrmIF(uint A_0, ref EvlavanServoPRMINFO[] A_1)
        {
            // The encoder parameter array is packed per slot. No count goes to the native side, so
            // A_1.Length alone sets the block size.
            ushort axisIndex = (ushort)m_componentService.GetComponent(A_0).GetAxisIndex();
            byte* info = ToNative(A_1);
            uint result = Module1.YeSigmaLinkIIGetEncoderPrm(axisIndex, info);
            FromNative(info, A_1);
            return result;
        }

        //
        // 要約:
        //     YeSigmaLinkIIGetResPrmの戻り値をそのまま返すだけ。
        //
        // パラメーター:
        //   A_0:
        //     [入力]コンポーネントID
        //
        //   A_1:
        //     [入出力]情報
        //
        // 戻り値型:
        //     [System.UInt32]
        public virtual unsafe uint YeSigmaLinkIIGetResPrmIF(uint A_0, ref EvlavanServoPRMINFO[] A_1)
        {
            // This is the same PRMINFO array round trip as YeSigmaLinkIIGetEncoderPrmIF, routed to
            // YeSigmaLinkIIGetResPrm.
            ushort axisIndex = (ushort)m_componentService.GetComponent(A_0).GetAxisIndex();
            byte* info = ToNative(A_1);
            uint result = Module1.YeSigmaLinkIIGetResPrm(axisIndex, info);
            FromNative(info, A_1);
            return result;
        }

        //
        // 要約:
        //     YeSigmaLinkIIGetCmdPrmの戻り値をそのまま返すだけ。
        //
        // パラメーター:
        //   A_0:
        //     [入力]コンポーネントID
        //
        //   A_1:
        //     [入出力]情報
        //
        // 戻り値型:
        //     [System.UInt32]
        public virtual unsafe uint YeSigmaLinkIIGetCmdPrmIF(uint A_0, ref EvlavanServoPRMINFO[] A_1)
        {
            // This is the same PRMINFO array pattern, routed to YeSigmaLinkIIGetCmdPrm.
            ushort axisIndex = (ushort)m_componentService.GetComponent(A_0).GetAxisIndex();
            byte* info = ToNative(A_1);
            uint result = Module1.YeSigmaLinkIIGetCmdPrm(axisIndex, info);
            FromNative(info, A_1);
            return result;
        }

        //
        // 要約:
        //     YeSigmaLinkIIGetSeqInPrmの戻り値をそのまま返すだけ。
        //
        // パラメーター:
        //   A_0:
        //     [入力]コンポーネントID
        //
        //   A_1:
        //     [入出力]情報
        //
        // 戻り値型:
        //     [System.UInt32]
        public virtual unsafe uint YeSigmaLinkIIGetSeqInPrmIF(uint A_0, ref EvlavanServoPRMINFO[] A_1)
        {
            // This is the same PRMINFO array pattern, routed to YeSigmaLinkIIGetSeqInPrm.
            ushort axisIndex = (ushort)m_componentService.GetComponent(A_0).GetAxisIndex();
            byte* info = ToNative(A_1);
            uint result = Module1.YeSigmaLinkIIGetSeqInPrm(axisIndex, info);
            FromNative(info, A_1);
            return result;
        }

        //
        // 要約:
        //     YeSigmaLinkIIGetSeqOutPrmの戻り値をそのまま返すだけ。
        //
        // パラメーター:
        //   A_0:
        //     [入力]コンポーネントID
        //
        //   A_1:
        //     [入出力]情報
        //
        // 戻り値型:
        //     [System.UInt32]
        public virtual unsafe uint YeSigmaLinkIIGetSeqOutPrmIF(uint A_0, ref EvlavanServoPRMINFO[] A_1)
        {
            // This is the same PRMINFO array pattern, routed to YeSigmaLinkIIGetSeqOutPrm.
            ushort axisIndex = (ushort)m_componentService.GetComponent(A_0).GetAxisIndex();
            byte* info = ToNative(A_1);
            uint result = Module1.YeSigmaLinkIIGetSeqOutPrm(axisIndex, info);
            FromNative(info, A_1);
            return result;
        }

        //
        // 要約:
        //     YeSigmaLinkIIGetInputSignalSelPrmの戻り値をそのまま返すだけ。
        //
        // パラメーター:
        //   A_0:
        //     [入力]コンポーネントID
        //
        //   A_1:
        //     [入出力]情報
        //
        // 戻り値型:
        //     [System.UInt32]
        public virtual unsafe uint YeSigmaLinkIIGetInputSignalSelPrmIF(uint A_0, ref EvlavanServoPRMINFO[] A_1)
        {
            // This is the same PRMINFO array pattern, routed to YeSigmaLinkIIGetInputSignalSelPrm.
            ushort axisIndex = (ushort)m_componentService.GetComponent(A_0).GetAxisIndex();
            byte* info = ToNative(A_1);
            uint result = Module1.YeSigmaLinkIIGetInputSignalSelPrm(axisIndex, info);
            FromNative(info, A_1);
            return result;
        }

        //
        // 要約:
        //     YeSigmaLinkIIGetNodeInfoの戻り値をそのまま返すだけ。
        //
        // パラメーター:
        //   A_0:
        //     [入力]コンポーネントID
        //
        //   A_1:
        //     [入力]モニタID
        //
        //   A_2:
        //     [入力]マスタ番号
        //
        //   A_3:
        //     [入力]ノード番号
        //
        //   A_4:
        //     [入出力]情報
        //
        // 戻り値型:
        //     [System.UInt32]
        public virtual unsafe uint YeSigmaLinkIIGetNodeInfoIF(uint A_0, uint A_1, uint A_2, uint A_3, ref EvlavanServoSIGMALINKII_INFO_NODE A_4)
        {
            // The monitor, master and node numbers go by value; the node info block is read back
            // after the call.
            ushort axisIndex = (ushort)m_componentService.GetComponent(A_0).GetAxisIndex();
            byte* info = ToNative(A_4);
            uint result = Module1.YeSigmaLinkIIGetNodeInfo(axisIndex, A_1, A_2, A_3, info);
            FromNative(info, A_4);
            return result;
        }

        //
        // 要約:
        //     YeSigmaLinkIIGetComNodeAlarmの戻り値をそのまま返すだけ。
        //
        // パラメーター:
        //   A_0:
        //     [入力]コンポーネントID
        //
        //   A_1:
        //     [入力]モニタID
        //
        //   A_2:
        //     [入力]マスタ番号
        //
        //   A_3:
        //     [出力]ノードアラーム
        //
        // 戻り値型:
        //     [System.UInt32]
        public virtual unsafe uint YeSigmaLinkIIGetComNodeAlarmIF(uint A_0, uint A_1, uint A_2, ref ulong A_3)
        {
            // The node alarm comes back as a 64-bit value.
            ushort axisIndex = (ushort)m_componentService.GetComponent(A_0).GetAxisIndex();
            ulong nodeAlarm = A_3;
            uint result = Module1.YeSigmaLinkIIGetComNodeAlarm(axisIndex, A_1, A_2, &nodeAlarm);
            A_3 = nodeAlarm;
            return result;
        }

        //
        // 要約:
        //     YeAATExExecuteの戻り値をそのまま返すだけ。
        //
        // パラメーター:
        //   A_0:
        //     [入力]コンポーネントID
        //
        //   A_1:
        //     [出力]ステータス
        //
        // 戻り値型:
        //     [System.UInt32]
        public virtual unsafe uint YeAATExExecuteIF(uint A_0, ref uint A_1)
        {
            // The status comes back in A_1 through sts.
            ushort axisIndex = (ushort)m_componentService.GetComponent(A_0).GetAxisIndex();
            uint sts = A_1;
            uint result = Module1.YeAATExExecute(axisIndex, &sts);
            A_1 = sts;
            return result;
        }

        //
        // 要約:
        //     YeAATExExecuteCompleteの戻り値をそのまま返すだけ。
        //
        // パラメーター:
        //   A_0:
        //     [入力]コンポーネントID
        //
        //   A_1:
        //     [入出力]ステータス
        //
        //   A_2:
        //     [入出力]ノッチ状態
        //
        // 戻り値型:
        //     [System.UInt32]
        public virtual unsafe uint YeAATExExecuteCompleteIF(uint A_0, ref EvlavanServoMONITOR_STATUS A_1, ref ushort[] A_2)
        {
            ushort axisIndex = (ushort)m_componentService.GetComponent(A_0).GetAxisIndex();
            byte* statusValue = ToNative(A_1);
            // The notch status array is packed two bytes per ushort, so a ushort[2] gives a 4-byte
            // block; the cast only retypes the pointer.
            ushort* notch_status = (ushort*)ToNative(A_2);
            uint result = Module1.YeAATExExecuteComplete(axisIndex, statusValue, notch_status);
            FromNative(statusValue, A_1);
            // The ushort pointer is cast back to byte* for FromNative, which reads each pair of
            // bytes into its slot of A_2.
            FromNative((byte*)notch_status, A_2);
            return result;
        }

        //
        // 要約:
        //     YeAATExGetConditionの戻り値をそのまま返すだけ。
        //
        // パラメーター:
        //   A_0:
        //     [入力]コンポーネントID
        //
        //   A_1:
        //     [入出力]トレース条件
        //
        // 戻り値型:
        //     [System.UInt32]
        public virtual unsafe uint YeAATExGetConditionIF(uint A_0, ref EvlavanServoAATEX_CONDITION A_1)
        {
            // The condition block is read back after the call.
            ushort axisIndex = (ushort)m_componentService.GetComponent(A_0).GetAxisIndex();
            byte* condition = ToNative(A_1);
            uint result = Module1.YeAATExGetCondition(axisIndex, condition);
            FromNative(condition, A_1);
            return result;
        }

        //
        // 要約:
        //     YeAATExGetFilterTypeListNumberの戻り値をそのまま返すだけ。
        //
        // パラメーター:
        //   A_0:
        //     [入力]コンポーネントID
        //
        //   A_1:
        //     [出力]個数
        //
        // 戻り値型:
        //     [System.UInt32]
        public virtual unsafe uint YeAATExGetFilterTypeListNumberIF(uint A_0, ref ushort A_1)
        {
            // The filter type list count comes back in A_1.
            ushort axisIndex = (ushort)m_componentService.GetComponent(A_0).GetAxisIndex();
            ushort num = A_1;
            uint result = Module1.YeAATExGetFilterTypeListNumber(axisIndex, &num);
            A_1 = num;
            return result;
        }

        //
        // 要約:
        //     YeAATExGetGainLevelListNumNctVの戻り値をそのまま返すだけ。
        //
        // パラメーター:
        //   A_0:
        //     [入力]コンポーネントID
        //
        //   A_1:
        //     [出力]個数
        //
        // 戻り値型:
        //     [System.UInt32]
        public virtual unsafe uint YeAATExGetGainLevelListNumNctVIF(uint A_0, ref ushort A_1)
        {
            // The NctV gain level list count comes back in A_1.
            ushort axisIndex = (ushort)m_componentService.GetComponent(A_0).GetAxisIndex();
            ushort num = A_1;
            uint result = Module1.YeAATExGetGainLevelListNumNctV(axisIndex, &num);
            A_1 = num;
            return result;
        }

        //
        // 要約:
        //     YeAATExGetGainLevelListNumberの戻り値をそのまま返すだけ。
        //
        // パラメーター:
        //   A_0:
        //     [入力]コンポーネントID
        //
        //   A_1:
        //     [出力]個数
        //
        // 戻り値型:
        //     [System.UInt32]
        public virtual unsafe uint YeAATExGetGainLevelListNumberIF(uint A_0, ref ushort A_1)
        {
            // The gain level list count comes back in A_1.
            ushort axisIndex = (ushort)m_componentService.GetComponent(A_0).GetAxisIndex();
            ushort num = A_1;
            uint result = Module1.YeAATExGetGainLevelListNumber(axisIndex, &num);
            A_1 = num;
            return result;
        }

        //
        // 要約:
        //     YeAATExGetPrmIDNumberの戻り値をそのまま返すだけ。
        //
        // パラメーター:
        //   A_0:
        //     [入力]コンポーネントID
        //
        //   A_1:
        //     [入力]調整レベル
        //
        //   A_2:
        //     [出力]個数
        //
        // 戻り値型:
        //     [System.UInt32]
        public virtual unsafe uint YeAATExGetPrmIDNumberIF(uint A_0, uint A_1, ref ushort A_2)
        {
            // The adjustment level in A_1 is input; the parameter ID count comes back in A_2.
            ushort axisIndex = (ushort)m_componentService.GetComponent(A_0).GetAxisIndex();
            ushort num = A_2;
            uint result = Module1.YeAATExGetPrmIDNumber(axisIndex, A_1, &num);
            A_2 = num;
            return result;
        }

        //
        // 要約:
        //     YeAATExSetConditionの戻り値をそのまま返すだけ。
        //
        // パラメーター:
        //   A_0:
        //     [入力]コンポーネントID
        //
        //   A_1:
        //     [入力]トレース条件
        //
        // 戻り値型:
        //     [System.UInt32]
        public virtual unsafe uint YeAATExSetConditionIF(uint A_0, EvlavanServoAATEX_CONDITION A_1)
        {
            ushort axisIndex = (ushort)m_componentService.GetComponent(A_0).GetAxisIndex();
            // The condition is input only.
            byte* condition = ToNative(A_1);
            uint result = Module1.YeAATExSetCondition(axisIndex, condition);
            // The block goes to Module1.im with no read-back, so the caller's condition object is
            // never written to.
            Module1.im(condition);
            return result;
        }

        //
        // 要約:
        //     YeAdvTune2ServoOnの戻り値をそのまま返すだけ。
        //
        // パラメーター:
        //   A_0:
        //     [入力]コンポーネントID
        //
        //   A_1:
        //     [出力]ステータス
        //
        // 戻り値型:
        //     [System.UInt32]
        public virtual unsafe uint YeAdvTune2ServoOnIF(uint A_0, ref uint A_1)
        {
            // The servo-on status comes back in A_1.
            ushort axisIndex = (ushort)m_componentService.GetComponent(A_0).GetAxisIndex();
            uint monitor = A_1;
            uint result = Module1.YeAdvTune2ServoOn(axisIndex, &monitor);
            A_1 = monitor;
            return result;
        }

        //
        // 要約:
        //     YeAdvTune2ServoOffの戻り値をそのまま返すだけ。
        //
        // パラメーター:
        //   A_0:
        //     [入力]コンポーネントID
        //
        //   A_1:
        //     [出力]ステータス
        //
        // 戻り値型:
        //     [System.UInt32]
        public virtual unsafe uint YeAdvTune2ServoOffIF(uint A_0, ref uint A_1)
        {
            // The servo-off status comes back in A_1.
            ushort axisIndex = (ushort)m_componentService.GetComponent(A_0).GetAxisIndex();
            uint monitor = A_1;
            uint result = Module1.YeAdvTune2ServoOff(axisIndex, &monitor);
            A_1 = monitor;
            return result;
        }

        //
        // 要約:
        //     YeAdvTune2ExecuteCompleteの戻り値をそのまま返すだけ。
        //
        // パラメーター:
        //   A_0:
        //     [入力]コンポーネントID
        //
        //   A_1:
        //     [入出力]ステータス
        //
        //   A_2:
        //     [入出力]ノッチ状態
        //
        // 戻り値型:
        //     [System.UInt32]
        public virtual unsafe uint YeAdvTune2ExecuteCompleteIF(uint A_0, ref EvlavanServoMONITOR_STATUS A_1, ref ushort[] A_2)
        {
            ushort axisIndex = (ushort)m_componentService.GetComponent(A_0).GetAxisIndex();
            byte* statusValue = ToNative(A_1);
            // This handles the notch array as YeAATExExecuteCompleteIF does: two bytes per slot,
            // with A_2.Length setting the block size.
            ushort* notch_status = (ushort*)ToNative(A_2);
            uint result = Module1.YeAdvTune2ExecuteComplete(axisIndex, statusValue, notch_status);
            FromNative(statusValue, A_1);
            FromNative((byte*)notch_status, A_2);
            return result;
        }

        //
        // 要約:
        //     YeAdvTune2GetConditionの戻り値をそのまま返すだけ。
        //
        // パラメーター:
        //   A_0:
        //     [入力]コンポーネントID
        //
        //   A_1:
        //     [入出力]トレース条件
        //
        // 戻り値型:
        //     [System.UInt32]
        public virtual unsafe uint YeAdvTune2GetConditionIF(uint A_0, ref EvlavanServoADVTUNE2_CONDITION A_1)
        {
            // The condition block is read back after the call.
            ushort axisIndex = (ushort)m_componentService.GetComponent(A_0).GetAxisIndex();
            byte* condition = ToNative(A_1);
            uint result = Module1.YeAdvTune2GetCondition(axisIndex, condition);
            FromNative(condition, A_1);
            return result;
        }

        //
        // 要約:
        //     YeAdvTune2SetConditionの戻り値をそのまま返すだけ。
        //
        // パラメーター:
        //   A_0:
        //     [入力]コンポーネントID
        //
        //   A_1:
        //     [入力]トレース条件
        //
        // 戻り値型:
        //     [System.UInt32]
        public virtual unsafe uint YeAdvTune2SetConditionIF(uint A_0, EvlavanServoADVTUNE2_CONDITION A_1)
        {
            ushort axisIndex = (ushort)m_componentService.GetComponent(A_0).GetAxisIndex();
            // This is input only, like YeAATExSetConditionIF; nothing is read back.
            byte* condition = ToNative(A_1);
            uint result = Module1.YeAdvTune2SetCondition(axisIndex, condition);
            Module1.im(condition);
            return result;
        }

        //
        // 要約:
        //     YeAdvTune2SetConditionMultiTuningの戻り値をそのまま返すだけ。
        //
        // パラメーター:
        //   A_0:
        //     [入力]コンポーネントID
        //
        //   A_1:
        //     [入力]トレース条件
        //
        //   A_2:
        //     [入力]書込みパターン
        //
        // 戻り値型:
        //     [System.UInt32]
        public virtual unsafe uint YeAdvTune2SetConditionMultiTuningIF(uint A_0, EvlavanServoADVTUNE2_CONDITION A_1, uint A_2)
        {
            ushort axisIndex = (ushort)m_componentService.GetComponent(A_0).GetAxisIndex();
            // The write pattern in A_2 goes by value, and the condition block is passed to
            // Module1.im without a read-back.
            byte* condition = ToNative(A_1);
            uint result = Module1.YeAdvTune2SetConditionMultiTuning(axisIndex, condition, A_2);
            Module1.im(condition);
            return result;
        }

        //
        // 要約:
        //     YeAdvTune2GetModeListNumberの戻り値をそのまま返すだけ。
        //
        // パラメーター:
        //   A_0:
        //     [入力]コンポーネントID
        //
        //   A_1:
        //     [出力]個数
        //
        // 戻り値型:
        //     [System.UInt32]
        public virtual unsafe uint YeAdvTune2GetModeListNumberIF(uint A_0, ref ushort A_1)
        {
            // The mode list count comes back in A_1.
            ushort axisIndex = (ushort)m_componentService.GetComponent(A_0).GetAxisIndex();
            ushort num = A_1;
            uint result = Module1.YeAdvTune2GetModeListNumber(axisIndex, &num);
            A_1 = num;
            return result;
        }

        //
        // 要約:
        //     YeAdvTune2GetGainLevelListNumberの戻り値をそのまま返すだけ。
        //
        // パラメーター:
        //   A_0:
        //     [入力]コンポーネントID
        //
        //   A_1:
        //     [出力]個数
        //
        // 戻り値型:
        //     [System.UInt32]
        public virtual unsafe uint YeAdvTune2GetGainLevelListNumberIF(uint A_0, ref ushort A_1)
        {
            // The gain level list count comes back in A_1.
            ushort axisIndex = (ushort)m_componentService.GetComponent(A_0).GetAxisIndex();
            ushort num = A_1;
            uint result = Module1.YeAdvTune2GetGainLevelListNumber(axisIndex, &num);
            A_1 = num;
            return result;
        }

        //
        // 要約:
        //     YeAdvTune2GetMoveSettingInfoの戻り値をそのまま返すだけ。
        //
        // パラメーター:
        //   A_0:
        //     [入力]コンポーネントID
        //
        //   A_1:
        //     [入出力]情報
        //
        // 戻り値型:
        //     [System.UInt32]
        public virtual unsafe uint YeAdvTune2GetMoveSettingInfoIF(uint A_0, ref EvlavanServoADVTUNE2_MOVEINFO A_1)
        {
            // The move setting info is read back after the call.
            ushort axisIndex = (ushort)m_componentService.GetComponent(A_0).GetAxisIndex();
            byte* info = ToNative(A_1);
            uint result = Module1.YeAdvTune2GetMoveSettingInfo(axisIndex, info);
            FromNative(info, A_1);
            return result;
        }

        //
        // 要約:
        //     YeAdvTune2GetPrmIDNumberの戻り値をそのまま返すだけ。
        //
        // パラメーター:
        //   A_0:
        //     [入力]コンポーネントID
        //
        //   A_1:
        //     [入力]調整レベル
        //
        //   A_2:
        //     [出力]個数
        //
        // 戻り値型:
        //     [System.UInt32]
        public virtual unsafe uint YeAdvTune2GetPrmIDNumberIF(uint A_0, uint A_1, ref ushort A_2)
        {
            // The adjustment level in A_1 is input; the count comes back in A_2.
            ushort axisIndex = (ushort)m_componentService.GetComponent(A_0).GetAxisIndex();
            ushort num = A_2;
            uint result = Module1.YeAdvTune2GetPrmIDNumber(axisIndex, A_1, &num);
            A_2 = num;
            return result;
        }

        //
        // 要約:
        //     YeAdvTune2GetErrRangeの戻り値をそのまま返すだけ。
        //
        // パラメーター:
        //   A_0:
        //     [入力]コンポーネントID
        //
        //   A_1:
        //     [出力]最大値
        //
        //   A_2:
        //     [出力]最小値
        //
        // 戻り値型:
        //     [System.UInt32]
        public virtual unsafe uint YeAdvTune2GetErrRangeIF(uint A_0, ref int A_1, ref int A_2)
        {
            // Unlike the range methods elsewhere, the maximum comes first in A_1 and the minimum
            // second in A_2; the signed values are copied back in that order.
            ushort axisIndex = (ushort)m_componentService.GetComponent(A_0).GetAxisIndex();
            int max = A_1;
            int min = A_2;
            uint result = Module1.YeAdvTune2GetErrRange(axisIndex, &max, &min);
            A_1 = max;
            A_2 = min;
            return result;
        }

        //
        // 要約:
        //     YeAdvTune2GetRotationの戻り値をそのまま返すだけ。
        //
        // パラメーター:
        //   A_0:
        //     [入力]コンポーネントID
        //
        //   A_1:
        //     [入力]指令値
        //
        //   A_2:
        //     [出力]回転量
        //
        // 戻り値型:
        //     [System.UInt32]
        public virtual unsafe uint YeAdvTune2GetRotationIF(uint A_0, double A_1, ref double A_2)
        {
            // The command value in A_1 goes in as a double by value; the rotation comes back in
            // A_2.
            ushort axisIndex = (ushort)m_componentService.GetComponent(A_0).GetAxisIndex();
            double protation = A_2;
            uint result = Module1.YeAdvTune2GetRotation(axisIndex, A_1, &protation);
            A_2 = protation;
            return result;
        }

        //
        // 要約:
        //     YeAdvTune2GetFilterTypeListNumberの戻り値をそのまま返すだけ。
        //
        // パラメーター:
        //   A_0:
        //     [入力]コンポーネントID
        //
        //   A_1:
        //     [出力]個数
        //
        // 戻り値型:
        //     [System.UInt32]
        public virtual unsafe uint YeAdvTune2GetFilterTypeListNumberIF(uint A_0, ref ushort A_1)
        {
            // The filter type list count comes back in A_1.
            ushort axisIndex = (ushort)m_componentService.GetComponent(A_0).GetAxisIndex();
            ushort num = A_1;
            uint result = Module1.YeAdvTune2GetFilterTypeListNumber(axisIndex, &num);
            A_1 = num;
            return result;
        }

        //
        // 要約:
        //     YeAdvTune2GetGainLevelListNumNctVの戻り値をそのまま返すだけ。
        //
        // パラメーター:
        //   A_0:
        //     [入力]コンポーネントID
        //
        //   A_1:
        //     [出力]個数
        //
        // 戻り値型:
        //     [System.UInt32]
        public virtual unsafe uint YeAdvTune2GetGainLevelListNumNctVIF(uint A_0, ref ushort A_1)
        {
            // The NctV gain level list count comes back in A_1.
            ushort axisIndex = (ushort)m_componentService.GetComponent(A_0).GetAxisIndex();
            ushort num = A_1;
            uint result = Module1.YeAdvTune2GetGainLevelListNumNctV(axisIndex, &num);
            A_1 = num;
            return result;
        }

        //
        // 要約:
        //     YeGetPrmInertiaBeginningLevelIDの戻り値をそのまま返すだけ。
        //
        // パラメーター:
        //   A_0:
        //     [入力]コンポーネントID
        //
        //   A_1:
        //     [出力]パラメータID
        //
        // 戻り値型:
        //     [System.UInt32]
        public virtual unsafe uint YeGetPrmInertiaBeginningLevelIDIF(uint A_0, ref uint A_1)
        {
            // The parameter ID comes back in A_1.
            ushort axisIndex = (ushort)m_componentService.GetComponent(A_0).GetAxisIndex();
            uint plId = A_1;
            uint result = Module1.YeGetPrmInertiaBeginningLevelID(axisIndex, &plId);
            A_1 = plId;
            return result;
        }

        //
        // 要約:
        //     YePrgJogServoOnの戻り値をそのまま返すだけ。
        //
        // パラメーター:
        //   A_0:
        //     [入力]コンポーネントID
        //
        //   A_1:
        //     [出力]ステータス
        //
        // 戻り値型:
        //     [System.UInt32]
        public virtual unsafe uint YePrgJogServoOnIF(uint A_0, ref uint A_1)
        {
            // The program jog servo-on status comes back in A_1.
            ushort axisIndex = (ushort)m_componentService.GetComponent(A_0).GetAxisIndex();
            uint monitor = A_1;
            uint result = Module1.YePrgJogServoOn(axisIndex, &monitor);
            A_1 = monitor;
            return result;
        }

        //
        // 要約:
        //     YePrgJogServoOffの戻り値をそのまま返すだけ。
        //
        // パラメーター:
        //   A_0:
        //     [入力]コンポーネントID
        //
        //   A_1:
        //     [出力]ステータス
        //
        // 戻り値型:
        //     [System.UInt32]
        public virtual unsafe uint YePrgJogServoOffIF(uint A_0, ref uint A_1)
        {
            // The program jog servo-off status comes back in A_1.
            ushort axisIndex = (ushort)m_componentService.GetComponent(A_0).GetAxisIndex();
            uint monitor = A_1;
            uint result = Module1.YePrgJogServoOff(axisIndex, &monitor);
            A_1 = monitor;
            return result;
        }

        //
        // 要約:
        //     YePrgJogGetPrmListNumの戻り値をそのまま返すだけ。
        //
        // パラメーター:
        //   A_0:
        //     [入力]コンポーネントID
        //
        //   A_1:
        //     [出力]個数
        //
        // 戻り値型:
        //     [System.UInt32]
        public virtual unsafe uint YePrgJogGetPrmListNumIF(uint A_0, ref ushort A_1)
        {
            // The parameter list count comes back in A_1.
            ushort axisIndex = (ushort)m_componentService.GetComponent(A_0).GetAxisIndex();
            ushort num = A_1;
            uint result = Module1.YePrgJogGetPrmListNum(axisIndex, &num);
            A_1 = num;
            return result;
        }

        //
        // 要約:
        //     YeGetEncoderResolutionの戻り値をそのまま返すだけ。
        //
        // パラメーター:
        //   A_0:
        //     [入力]コンポーネントID
        //
        //   A_1:
        //     [出力]値
        //
        //   A_2:
        //     [入力]種別
        //
        //   A_3:
        //     [入力]モータ種別
        //
        // 戻り値型:
        //     [System.UInt32]
        public virtual unsafe uint YeGetEncoderResolutionIF(uint A_0, ref uint A_1, ushort A_2, ushort A_3)
        {
            // The output value sits in A_1, ahead of the two inputs A_2 and A_3. The native call
            // keeps the same order, with the value's address second.
            ushort axisIndex = (ushort)m_componentService.GetComponent(A_0).GetAxisIndex();
            uint valueValue = A_1;
            uint result = Module1.YeGetEncoderResolution(axisIndex, &valueValue, A_2, A_3);
            A_1 = valueValue;
            return result;
        }

        //
        // 要約:
        //     YeGetFCUsageChangeModeの戻り値をそのまま返すだけ。
        //
        // パラメーター:
        //   A_0:
        //     [入力]コンポーネントID
        //
        //   A_1:
        //     [出力]フルクローズ切替有無
        //
        //   A_2:
        //     [出力]制御形式
        //
        // 戻り値型:
        //     [System.UInt32]
        public virtual unsafe uint YeGetFCUsageChangeModeIF(uint A_0, ref bool A_1, ref uint A_2)
        {
            ushort axisIndex = (ushort)m_componentService.GetComponent(A_0).GetAxisIndex();
            // The full-closed flag travels as an int, as in
            // YeAnomalyDetectionCheckUpdateConditionsIF, and any nonzero value reads back as true.
            int bFCChange = A_1 ? 1 : 0;
            uint nSvControlType = A_2;
            uint result = Module1.YeGetFCUsageChangeMode(axisIndex, &bFCChange, &nSvControlType);
            A_1 = bFCChange != 0;
            A_2 = nSvControlType;
            return result;
        }

        //
        // 要約:
        //     YePrgJogGetRefPointsの戻り値をそのまま返すだけ。
        //
        // パラメーター:
        //   A_0:
        //     [入力]コンポーネントID
        //
        //   A_1:
        //     [入力]種別
        //
        //   A_2:
        //     [入力]移動量設定
        //
        //   A_3:
        //     [入出力]ポイントデータ
        //
        //   A_4:
        //     [出力]オーバーシュート量
        //
        // 戻り値型:
        //     [System.UInt32]
        public virtual unsafe uint YePrgJogGetRefPointsIF(uint A_0, uint A_1, EvlavanServoPJOGSETTING A_2, ref EvlavanServoPJOGPOINT[] A_3, ref uint A_4)
        {
            ushort axisIndex = (ushort)m_componentService.GetComponent(A_0).GetAxisIndex();
            // The setting object is packed for input only.
            byte* sSetting = ToNative(A_2);
            byte* pPoints = ToNative(A_3);
            uint pOSVal = A_4;
            uint result = Module1.YePrgJogGetRefPoints(axisIndex, A_1, sSetting, pPoints, &pOSVal);
            // Only the point array is read back, and the overshoot value follows it.
            FromNative(pPoints, A_3);
            A_4 = pOSVal;
            // The setting block goes to Module1.im last, without being read back.
            Module1.im(sSetting);
            return result;
        }

        //
        // 要約:
        //     YePrgJogGetDrivePatternの戻り値をそのまま返すだけ。
        //
        // パラメーター:
        //   A_0:
        //     [入力]コンポーネントID
        //
        //   A_1:
        //     [入力]モード
        //
        //   A_2:
        //     [入出力]運転パターン
        //
        // 戻り値型:
        //     [System.UInt32]
        public virtual unsafe uint YePrgJogGetDrivePatternIF(uint A_0, uint A_1, ref string A_2)
        {
            ushort axisIndex = (ushort)m_componentService.GetComponent(A_0).GetAxisIndex();
            // The drive pattern buffer is BUFFER_SIZE bytes and is loaded with the caller's
            // current string first.
            sbyte* pPattern = (sbyte*)Module1.il((uint)BUFFER_SIZE);
            CopyString(pPattern, A_2, BUFFER_SIZE);
            uint result = Module1.YePrgJogGetDrivePattern(axisIndex, A_1, pPattern);
            // The pattern string is rebuilt before Module1.im is called on the buffer.
            A_2 = ConvString(pPattern, BUFFER_SIZE);
            Module1.im(pPattern);
            return result;
        }

        //
        // 要約:
        //     YeSimGetCoinTimeの戻り値をそのまま返すだけ。
        //
        // パラメーター:
        //   A_0:
        //     [入力]コンポーネントID
        //
        //   A_1:
        //     [出力]整定時間
        //
        // 戻り値型:
        //     [System.UInt32]
        public virtual unsafe uint YeSimGetCoinTimeIF(uint A_0, ref uint A_1)
        {
            // The settling time comes back in A_1.
            ushort axisIndex = (ushort)m_componentService.GetComponent(A_0).GetAxisIndex();
            uint time = A_1;
            uint result = Module1.YeSimGetCoinTime(axisIndex, &time);
            A_1 = time;
            return result;
        }

        //
        // 要約:
        //     YeJogServoOnの戻り値をそのまま返すだけ。
        //
        // パラメーター:
        //   A_0:
        //     [入力]コンポーネントID
        //
        //   A_1:
        //     [出力]ステータス
        //
        // 戻り値型:
        //     [System.UInt32]
        public virtual unsafe uint YeJogServoOnIF(uint A_0, ref uint A_1)
        {
            // The jog servo-on status comes back in A_1.
            ushort axisIndex = (ushort)m_componentService.GetComponent(A_0).GetAxisIndex();
            uint monitor = A_1;
            uint result = Module1.YeJogServoOn(axisIndex, &monitor);
            A_1 = monitor;
            return result;
        }

        //
        // 要約:
        //     YeJogServoOffの戻り値をそのまま返すだけ。
        //
        // パラメーター:
        //   A_0:
        //     [入力]コンポーネントID
        //
        //   A_1:
        //     [出力]ステータス
        //
        // 戻り値型:
        //     [System.UInt32]
        public virtual unsafe uint YeJogServoOffIF(uint A_0, ref uint A_1)
        {
            // The jog servo-off status comes back in A_1.
            ushort axisIndex = (ushort)m_componentService.GetComponent(A_0).GetAxisIndex();
            uint monitor = A_1;
            uint result = Module1.YeJogServoOff(axisIndex, &monitor);
            A_1 = monitor;
            return result;
        }

        //
        // 要約:
        //     YeJogStatusCheckの戻り値をそのまま返すだけ。
        //
        // パラメーター:
        //   A_0:
        //     [入力]コンポーネントID
        //
        //   A_1:
        //     [出力]実行結果
        //
        // 戻り値型:
        //     [System.UInt32]
        public virtual unsafe uint YeJogStatusCheckIF(uint A_0, ref uint A_1)
        {
            // The jog check result comes back in A_1, apart from the returned status.
            ushort axisIndex = (ushort)m_componentService.GetComponent(A_0).GetAxisIndex();
            uint resultValue = A_1;
            uint result = Module1.YeJogStatusCheck(axisIndex, &resultValue);
            A_1 = resultValue;
            return result;
        }

        //
        // 要約:
        //     YeJogGetJogSpeedPrmIDの戻り値をそのまま返すだけ。
        //
        // パラメーター:
        //   A_0:
        //     [入力]コンポーネントID
        //
        //   A_1:
        //     [出力]パラメータID
        //
        // 戻り値型:
        //     [System.UInt32]
        public virtual unsafe uint YeJogGetJogSpeedPrmIDIF(uint A_0, ref uint A_1)
        {
            // The jog speed parameter ID comes back in A_1.
            ushort axisIndex = (ushort)m_componentService.GetComponent(A_0).GetAxisIndex();
            uint prmID = A_1;
            uint result = Module1.YeJogGetJogSpeedPrmID(axisIndex, &prmID);
            A_1 = prmID;
            return result;
        }

        //
        // 要約:
        //     YeGetScalePitchValueの戻り値をそのまま返すだけ。
        //
        // パラメーター:
        //   A_0:
        //     [入力]コンポーネントID
        //
        //   A_1:
        //     [出力]値
        //
        // 戻り値型:
        //     [System.UInt32]
        public virtual unsafe uint YeGetScalePitchValueIF(uint A_0, ref double A_1)
        {
            // The value comes back as a double in A_1.
            ushort axisIndex = (ushort)m_componentService.GetComponent(A_0).GetAxisIndex();
            double valueValue = A_1;
            uint result = Module1.YeGetScalePitchValue(axisIndex, &valueValue);
            A_1 = valueValue;
            return result;
        }

        //
        // 要約:
        //     YeTraceSetTraceSetupの戻り値をそのまま返すだけ。
        //
        // パラメーター:
        //   A_0:
        //     [入力]コンポーネントID
        //
        //   A_1:
        //     [入出力]トレース条件
        //
        //   A_2:
        //     [入出力]計測軸情報
        //
        //   A_3:
        //     [入力]トレースデータ表示
        //
        // 戻り値型:
        //     [System.UInt32]
        public virtual unsafe uint YeTraceSetTraceSetupIF(uint A_0, ref EvlavanServoTRACE_CONDITION_EX A_1, ref EvlavanServoMEASUREAXIS_INFO A_2, ushort A_3)
        {
            ushort axisIndex = (ushort)m_componentService.GetComponent(A_0).GetAxisIndex();
            // The condition and measuring-axis blocks are built in this order and read back in the
            // same order after the call.
            byte* condition = ToNative(A_1);
            byte* measure = ToNative(A_2);
            uint result = Module1.YeTraceSetTraceSetup(axisIndex, condition, measure, A_3);
            FromNative(condition, A_1);
            FromNative(measure, A_2);
            return result;
        }

        //
        // 要約:
        //     YeGetInternalSignalの戻り値をそのまま返すだけ。
        //
        // パラメーター:
        //   A_0:
        //     [入力]コンポーネントID
        //
        //   A_1:
        //     [出力]ステータス
        //
        // 戻り値型:
        //     [System.UInt32]
        public virtual unsafe uint YeGetInternalSignalIF(uint A_0, ref uint A_1)
        {
            // The internal signal status comes back in A_1.
            ushort axisIndex = (ushort)m_componentService.GetComponent(A_0).GetAxisIndex();
            uint monitor = A_1;
            uint result = Module1.YeGetInternalSignal(axisIndex, &monitor);
            A_1 = monitor;
            return result;
        }

        //
        // 要約:
        //     YeGetMotorEncoder2の戻り値をそのまま返すだけ。
        //
        // パラメーター:
        //   A_0:
        //     [入力]コンポーネントID
        //
        //   A_1:
        //     [出力]ステータス
        //
        // 戻り値型:
        //     [System.UInt32]
        public virtual unsafe uint YeGetMotorEncoder2IF(uint A_0, ref uint A_1)
        {
            // The status comes back in A_1.
            ushort axisIndex = (ushort)m_componentService.GetComponent(A_0).GetAxisIndex();
            uint monitor = A_1;
            uint result = Module1.YeGetMotorEncoder2(axisIndex, &monitor);
            A_1 = monitor;
            return result;
        }

        //
        // 要約:
        //     YeGetPowerCycleの戻り値をそのまま返すだけ。
        //
        // パラメーター:
        //   A_0:
        //     [入力]コンポーネントID
        //
        //   A_1:
        //     [出力]ステータス
        //
        // 戻り値型:
        //     [System.UInt32]
        public virtual unsafe uint YeGetPowerCycleIF(uint A_0, ref uint A_1)
        {
            // The status comes back in A_1.
            ushort axisIndex = (ushort)m_componentService.GetComponent(A_0).GetAxisIndex();
            uint monitor = A_1;
            uint result = Module1.YeGetPowerCycle(axisIndex, &monitor);
            A_1 = monitor;
            return result;
        }

        //
        // 要約:
        //     YeCheckRippleFModeWriteの戻り値をそのまま返すだけ。
        //
        // パラメーター:
        //   A_0:
        //     [入力]コンポーネントID
        //
        //   A_1:
        //     [出力]実行結果
        //
        // 戻り値型:
        //     [System.UInt32]
        public virtual unsafe uint YeCheckRippleFModeWriteIF(uint A_0, ref uint A_1)
        {
            // The execution result comes back in A_1.
            ushort axisIndex = (ushort)m_componentService.GetComponent(A_0).GetAxisIndex();
            uint resultValue = A_1;
            uint result = Module1.YeCheckRippleFModeWrite(axisIndex, &resultValue);
            A_1 = resultValue;
            return result;
        }

        //
        // 要約:
        //     YeFFTServoOnの戻り値をそのまま返すだけ。
        //
        // パラメーター:
        //   A_0:
        //     [入力]コンポーネントID
        //
        //   A_1:
        //     [出力]ステータス
        //
        // 戻り値型:
        //     [System.UInt32]
        public virtual unsafe uint YeFFTServoOnIF(uint A_0, ref uint A_1)
        {
            // The FFT servo-on status comes back in A_1.
            ushort axisIndex = (ushort)m_componentService.GetComponent(A_0).GetAxisIndex();
            uint monitor = A_1;
            uint result = Module1.YeFFTServoOn(axisIndex, &monitor);
            A_1 = monitor;
            return result;
        }

        //
        // 要約:
        //     YeFFTServoOffの戻り値をそのまま返すだけ。
        //
        // パラメーター:
        //   A_0:
        //     [入力]コンポーネントID
        //
        //   A_1:
        //     [出力]ステータス
        //
        // 戻り値型:
        //     [System.UInt32]
        public virtual unsafe uint YeFFTServoOffIF(uint A_0, ref uint A_1)
        {
            // The FFT servo-off status comes back in A_1.
            ushort axisIndex = (ushort)m_componentService.GetComponent(A_0).GetAxisIndex();
            uint monitor = A_1;
            uint result = Module1.YeFFTServoOff(axisIndex, &monitor);
            A_1 = monitor;
            return result;
        }

        //
        // 要約:
        //     YeTableRunServoOnの戻り値をそのまま返すだけ。
        //
        // パラメーター:
        //   A_0:
        //     [入力]コンポーネントID
        //
        //   A_1:
        //     [出力]ステータス
        //
        // 戻り値型:
        //     [System.UInt32]
        public virtual unsafe uint YeTableRunServoOnIF(uint A_0, ref uint A_1)
        {
            // The table run servo-on status comes back in A_1.
            ushort axisIndex = (ushort)m_componentService.GetComponent(A_0).GetAxisIndex();
            uint monitor = A_1;
            uint result = Module1.YeTableRunServoOn(axisIndex, &monitor);
            A_1 = monitor;
            return result;
        }

        //
        // 要約:
        //     YeTableRunServoOffの戻り値をそのまま返すだけ。
        //
        // パラメーター:
        //   A_0:
        //     [入力]コンポーネントID
        //
        //   A_1:
        //     [出力]ステータス
        //
        // 戻り値型:
        //     [System.UInt32]
        public virtual unsafe uint YeTableRunServoOffIF(uint A_0, ref uint A_1)
        {
            // The table run servo-off status comes back in A_1.
            ushort axisIndex = (ushort)m_componentService.GetComponent(A_0).GetAxisIndex();
            uint monitor = A_1;
            uint result = Module1.YeTableRunServoOff(axisIndex, &monitor);
            A_1 = monitor;
            return result;
        }

        //
        // 要約:
        //     YeTableRunSetConditionの戻り値をそのまま返すだけ。
        //
        // パラメーター:
        //   A_0:
        //     [入力]コンポーネントID
        //
        //   A_1:
        //     [入力]情報
        //
        // 戻り値型:
        //     [System.UInt32]
        public virtual unsafe uint YeTableRunSetConditionIF(uint A_0, EvlavanServoTABLERUN_COMMAND_INFO A_1)
        {
            ushort axisIndex = (ushort)m_componentService.GetComponent(A_0).GetAxisIndex();
            // The command info is input only; its block goes to Module1.im right after the call.
            byte* info = ToNative(A_1);
            uint result = Module1.YeTableRunSetCondition(axisIndex, info);
            Module1.im(info);
            return result;
        }

        //
        // 要約:
        //     YeTableRunMakeRefDataの戻り値をそのまま返すだけ。
        //
        // パラメーター:
        //   A_0:
        //     [入力]コンポーネントID
        //
        //   A_1:
        //     [入力]情報
        //
        //   A_2:
        //     [入力]モード
        //
        // 戻り値型:
        //     [System.UInt32]
        public virtual unsafe uint YeTableRunMakeRefDataIF(uint A_0, EvlavanServoTABLERUN_COMMAND_INFO A_1, uint A_2)
        {
            ushort axisIndex = (ushort)m_componentService.GetComponent(A_0).GetAxisIndex();
            // This takes the same input-only command info, with the mode in A_2 passed by value.
            byte* info = ToNative(A_1);
            uint result = Module1.YeTableRunMakeRefData(axisIndex, info, A_2);
            Module1.im(info);
            return result;
        }

        //
        // 要約:
        //     YeTableRunTransferRefDataCompleteの戻り値をそのまま返すだけ。
        //
        // パラメーター:
        //   A_0:
        //     [入力]コンポーネントID
        //
        //   A_1:
        //     [出力]ステータス
        //
        // 戻り値型:
        //     [System.UInt32]
        public virtual unsafe uint YeTableRunTransferRefDataCompleteIF(uint A_0, ref uint A_1)
        {
            // The transfer completion status comes back in A_1.
            ushort axisIndex = (ushort)m_componentService.GetComponent(A_0).GetAxisIndex();
            uint monitor = A_1;
            uint result = Module1.YeTableRunTransferRefDataComplete(axisIndex, &monitor);
            A_1 = monitor;
            return result;
        }

        //
        // 要約:
        //     YeTableRunCompleteの戻り値をそのまま返すだけ。
        //
        // パラメーター:
        //   A_0:
        //     [入力]コンポーネントID
        //
        //   A_1:
        //     [出力]ステータス
        //
        // 戻り値型:
        //     [System.UInt32]
        public virtual unsafe uint YeTableRunCompleteIF(uint A_0, ref uint A_1)
        {
            // The table run completion status comes back in A_1.
            ushort axisIndex = (ushort)m_componentService.GetComponent(A_0).GetAxisIndex();
            uint monitor = A_1;
            uint result = Module1.YeTableRunComplete(axisIndex, &monitor);
            A_1 = monitor;
            return result;
        }

        //
        // 要約:
        //     YeAdvTune2GetMonValFromFixedIDの戻り値をそのまま返すだけ。
        //
        // パラメーター:
        //   A_0:
        //     [入力]コンポーネントID
        //
        //   A_1:
        //     [入力]固定ID
        //
        //   A_2:
        //     [出力]モニタ値
        //
        // 戻り値型:
        //     [System.UInt32]
        public virtual unsafe uint YeAdvTune2GetMonValFromFixedIDIF(uint A_0, uint A_1, ref uint A_2)
        {
            // The fixed ID goes in by value, and the monitor value comes back in A_2.
            ushort axisIndex = (ushort)m_componentService.GetComponent(A_0).GetAxisIndex();
            uint val = A_2;
            uint result = Module1.YeAdvTune2GetMonValFromFixedID(axisIndex, A_1, &val);
            A_2 = val;
            return result;
        }

        //
        // 要約:
        //     YeMaTraceGetTraceSizeの戻り値をそのまま返すだけ。
        //
        // パラメーター:
        //   A_0:
        //     [入力]コンポーネントID
        //
        //   A_1:
        //     [出力]トレースサイズ
        //
        // 戻り値型:
        //     [System.UInt32]
        public virtual unsafe uint YeMaTraceGetTraceSizeIF(uint A_0, ref ushort A_1)
        {
            // The trace size comes back as a ushort.
            ushort axisIndex = (ushort)m_componentService.GetComponent(A_0).GetAxisIndex();
            ushort size = A_1;
            uint result = Module1.YeMaTraceGetTraceSize(axisIndex, &size);
            A_1 = size;
            return result;
        }

        //
        // 要約:
        //     YeMaTraceGetCycleの戻り値をそのまま返すだけ。
        //
        // パラメーター:
        //   A_0:
        //     [入力]コンポーネントID
        //
        //   A_1:
        //     [出力]サンプリング周期
        //
        // 戻り値型:
        //     [System.UInt32]
        public virtual unsafe uint YeMaTraceGetCycleIF(uint A_0, ref ushort A_1)
        {
            // The sampling cycle comes back as a ushort.
            ushort axisIndex = (ushort)m_componentService.GetComponent(A_0).GetAxisIndex();
            ushort cyclec = A_1;
            uint result = Module1.YeMaTraceGetCycle(axisIndex, &cyclec);
            A_1 = cyclec;
            return result;
        }

        //
        // 要約:
        //     YeMaTraceGetPeriodRangeの戻り値をそのまま返すだけ。
        //
        // パラメーター:
        //   A_0:
        //     [入力]コンポーネントID
        //
        //   A_1:
        //     [出力]最小値
        //
        //   A_2:
        //     [出力]最大値
        //
        // 戻り値型:
        //     [System.UInt32]
        public virtual unsafe uint YeMaTraceGetPeriodRangeIF(uint A_0, ref ushort A_1, ref ushort A_2)
        {
            // The minimum and maximum periods are seeded from A_1 and A_2 and copied back in that
            // order.
            ushort axisIndex = (ushort)m_componentService.GetComponent(A_0).GetAxisIndex();
            ushort min = A_1;
            ushort max = A_2;
            uint result = Module1.YeMaTraceGetPeriodRange(axisIndex, &min, &max);
            A_1 = min;
            A_2 = max;
            return result;
        }

        //
        // 要約:
        //     YeMaTraceGetTraceTypeNumberの戻り値をそのまま返すだけ。
        //
        // パラメーター:
        //   A_0:
        //     [入力]コンポーネントID
        //
        //   A_1:
        //     [入力]一覧選択
        //
        //   A_2:
        //     [出力]個数
        //
        // 戻り値型:
        //     [System.UInt32]
        public virtual unsafe uint YeMaTraceGetTraceTypeNumberIF(uint A_0, ushort A_1, ref ushort A_2)
        {
            // The list selector in A_1 is input; the count comes back in A_2.
            ushort axisIndex = (ushort)m_componentService.GetComponent(A_0).GetAxisIndex();
            ushort number = A_2;
            uint result = Module1.YeMaTraceGetTraceTypeNumber(axisIndex, A_1, &number);
            A_2 = number;
            return result;
        }

        //
        // 要約:
        //     YeMaTraceGetTraceTypeListの戻り値をそのまま返すだけ。
        //
        // パラメーター:
        //   A_0:
        //     [入力]コンポーネントID
        //
        //   A_1:
        //     [入力]一覧選択
        //
        //   A_2:
        //     [入出力]種別
        //
        // 戻り値型:
        //     [System.UInt32]
        public virtual unsafe uint YeMaTraceGetTraceTypeListIF(uint A_0, ushort A_1, ref EvlavanServoTRACEANALOGTYPE[] A_2)
        {
            // The analog trace type array is sized from A_2.Length and refilled in place.
            ushort axisIndex = (ushort)m_componentService.GetComponent(A_0).GetAxisIndex();
            byte* type = ToNative(A_2);
            uint result = Module1.YeMaTraceGetTraceTypeList(axisIndex, A_1, type);
            FromNative(type, A_2);
            return result;
        }

        //
        // 要約:
        //     YeMaTraceGetIOTraceTypeNumberの戻り値をそのまま返すだけ。
        //
        // パラメーター:
        //   A_0:
        //     [入力]コンポーネントID
        //
        //   A_1:
        //     [入力]一覧選択
        //
        //   A_2:
        //     [出力]個数
        //
        // 戻り値型:
        //     [System.UInt32]
        public virtual unsafe uint YeMaTraceGetIOTraceTypeNumberIF(uint A_0, ushort A_1, ref ushort A_2)
        {
            // The I/O trace type count comes back in A_2.
            ushort axisIndex = (ushort)m_componentService.GetComponent(A_0).GetAxisIndex();
            ushort number = A_2;
            uint result = Module1.YeMaTraceGetIOTraceTypeNumber(axisIndex, A_1, &number);
            A_2 = number;
            return result;
        }

        //
        // 要約:
        //     YeMaTraceGetIOTraceTypeListの戻り値をそのまま返すだけ。
        //
        // パラメーター:
        //   A_0:
        //     [入力]コンポーネントID
        //
        //   A_1:
        //     [入力]一覧選択
        //
        //   A_2:
        //     [入出力]種別
        //
        // 戻り値型:
        //     [System.UInt32]
        public virtual unsafe uint YeMaTraceGetIOTraceTypeListIF(uint A_0, ushort A_1, ref EvlavanServoTRACEIOTYPE[] A_2)
        {
            // The I/O trace type array is sized from A_2.Length and refilled in place.
            ushort axisIndex = (ushort)m_componentService.GetComponent(A_0).GetAxisIndex();
            byte* type = ToNative(A_2);
            uint result = Module1.YeMaTraceGetIOTraceTypeList(axisIndex, A_1, type);
            FromNative(type, A_2);
            return result;
        }

        //
        // 要約:
        //     YeMaTraceSetTraceSetupの戻り値をそのまま返すだけ。
        //
        // パラメーター:
        //   A_0:
        //     [入力]コンポーネントID
        //
        //   A_1:
        //     [入出力]トレース条件
        //
        //   A_2:
        //     [入出力]計測軸情報
        //
        //   A_3:
        //     [入力]トレースデータ表示
        //
        // 戻り値型:
        //     [System.UInt32]
        public virtual unsafe uint YeMaTraceSetTraceSetupIF(uint A_0, ref EvlavanServoTRACE_CONDITION_EX A_1, ref EvlavanServoMEASUREAXIS_INFO A_2, ushort A_3)
        {
            ushort axisIndex = (ushort)m_componentService.GetComponent(A_0).GetAxisIndex();
            // This is the same two-block condition and measure round trip as
            // YeTraceSetTraceSetupIF, routed to the multi-axis entry.
            byte* condition = ToNative(A_1);
            byte* measure = ToNative(A_2);
            uint result = Module1.YeMaTraceSetTraceSetup(axisIndex, condition, measure, A_3);
            FromNative(condition, A_1);
            FromNative(measure, A_2);
            return result;
        }

        //
        // 要約:
        //     YeMaTraceGetUnsettingTraceIDの戻り値をそのまま返すだけ。
        //
        // パラメーター:
        //   A_0:
        //     [入力]コンポーネントID
        //
        //   A_1:
        //     [出力]未設定アナログトレースID
        //
        //   A_2:
        //     [出力]未設定デジタルトレースID
        //
        // 戻り値型:
        //     [System.UInt32]
        public virtual unsafe uint YeMaTraceGetUnsettingTraceIDIF(uint A_0, ref ushort A_1, ref ushort A_2)
        {
            // The unset analog and digital trace IDs come back in A_1 and A_2, in that order.
            ushort axisIndex = (ushort)m_componentService.GetComponent(A_0).GetAxisIndex();
            ushort pnTraceID = A_1;
            ushort pnIoID = A_2;
            uint result = Module1.YeMaTraceGetUnsettingTraceID(axisIndex, &pnTraceID, &pnIoID);
            A_1 = pnTraceID;
            A_2 = pnIoID;
            return result;
        }

        //
        // 要約:
        //     YeMaTraceGetTriggerTypeNumberの戻り値をそのまま返すだけ。
        //
        // パラメーター:
        //   A_0:
        //     [入力]コンポーネントID
        //
        //   A_1:
        //     [入力]種別
        //
        //   A_2:
        //     [出力]個数
        //
        // 戻り値型:
        //     [System.UInt32]
        public virtual unsafe uint YeMaTraceGetTriggerTypeNumberIF(uint A_0, ushort A_1, ref ushort A_2)
        {
            // The trigger kind in A_1 is input; the count comes back in A_2.
            ushort axisIndex = (ushort)m_componentService.GetComponent(A_0).GetAxisIndex();
            ushort number = A_2;
            uint result = Module1.YeMaTraceGetTriggerTypeNumber(axisIndex, A_1, &number);
            A_2 = number;
            return result;
        }

        //
        // 要約:
        //     YeMaTraceGetTriggerTypeListの戻り値をそのまま返すだけ。
        //
        // パラメーター:
        //   A_0:
        //     [入力]コンポーネントID
        //
        //   A_1:
        //     [入力]種別
        //
        //   A_2:
        //     [入出力]トリガ情報
        //
        // 戻り値型:
        //     [System.UInt32]
        public virtual unsafe uint YeMaTraceGetTriggerTypeListIF(uint A_0, ushort A_1, ref EvlavanServoTRIGTYPE[] A_2)
        {
            // The trigger info array is sized from A_2.Length and read back into its slots.
            ushort axisIndex = (ushort)m_componentService.GetComponent(A_0).GetAxisIndex();
            byte* pinfo = ToNative(A_2);
            uint result = Module1.YeMaTraceGetTriggerTypeList(axisIndex, A_1, pinfo);
            FromNative(pinfo, A_2);
            return result;
        }

        //
        // 要約:
        //     YeMaTraceStartTraceCompleteの戻り値をそのまま返すだけ。
        //
        // パラメーター:
        //   A_0:
        //     [入力]コンポーネントID
        //
        //   A_1:
        //     [出力]実行結果
        //
        // 戻り値型:
        //     [System.UInt32]
        public virtual unsafe uint YeMaTraceStartTraceCompleteIF(uint A_0, ref uint A_1)
        {
            // The start result comes back in A_1.
            ushort axisIndex = (ushort)m_componentService.GetComponent(A_0).GetAxisIndex();
            uint resultValue = A_1;
            uint result = Module1.YeMaTraceStartTraceComplete(axisIndex, &resultValue);
            A_1 = resultValue;
            return result;
        }

        //
        // 要約:
        //     YeMaTraceTransferTraceDataMonitorの戻り値をそのまま返すだけ。
        //
        // パラメーター:
        //   A_0:
        //     [入力]コンポーネントID
        //
        //   A_1:
        //     [入出力]ステータス
        //
        // 戻り値型:
        //     [System.UInt32]
        public virtual unsafe uint YeMaTraceTransferTraceDataMonitorIF(uint A_0, ref EvlavanServoMONITOR_STATUS A_1)
        {
            // The transfer monitor status makes the usual packed round trip.
            ushort axisIndex = (ushort)m_componentService.GetComponent(A_0).GetAxisIndex();
            byte* statusValue = ToNative(A_1);
            uint result = Module1.YeMaTraceTransferTraceDataMonitor(axisIndex, statusValue);
            FromNative(statusValue, A_1);
            return result;
        }

        //
        // 要約:
        //     YeMaTraceGetTraceTypeInfoの戻り値をそのまま返すだけ。
        //
        // パラメーター:
        //   A_0:
        //     [入力]コンポーネントID
        //
        //   A_1:
        //     [入力]ID
        //
        //   A_2:
        //     [入力]トレースサイズ
        //
        //   A_3:
        //     [入出力]種別
        //
        // 戻り値型:
        //     [System.UInt32]
        public virtual unsafe uint YeMaTraceGetTraceTypeInfoIF(uint A_0, ushort A_1, ushort A_2, ref EvlavanServoTRACEANALOGTYPE A_3)
        {
            // A_1 and A_2 go by value; the single analog type object is read back.
            ushort axisIndex = (ushort)m_componentService.GetComponent(A_0).GetAxisIndex();
            byte* type = ToNative(A_3);
            uint result = Module1.YeMaTraceGetTraceTypeInfo(axisIndex, A_1, A_2, type);
            FromNative(type, A_3);
            return result;
        }

        //
        // 要約:
        //     YeMaTraceGetIOTraceTypeInfoの戻り値をそのまま返すだけ。
        //
        // パラメーター:
        //   A_0:
        //     [入力]コンポーネントID
        //
        //   A_1:
        //     [入力]ID
        //
        //   A_2:
        //     [入出力]種別
        //
        //   A_3:
        //     [入力]Sコード
        //
        //   A_4:
        //     [入力]SFコード
        //
        // 戻り値型:
        //     [System.UInt32]
        public virtual unsafe uint YeMaTraceGetIOTraceTypeInfoIF(uint A_0, ushort A_1, ref EvlavanServoTRACEIOTYPE A_2, uint A_3, uint A_4)
        {
            // The S and SF codes in A_3 and A_4 come after the type block in the native call,
            // matching the public order.
            ushort axisIndex = (ushort)m_componentService.GetComponent(A_0).GetAxisIndex();
            byte* type = ToNative(A_2);
            uint result = Module1.YeMaTraceGetIOTraceTypeInfo(axisIndex, A_1, type, A_3, A_4);
            FromNative(type, A_2);
            return result;
        }

        //
        // 要約:
        //     YeMaTraceGetTriggerTypeInfoの戻り値をそのまま返すだけ。
        //
        // パラメーター:
        //   A_0:
        //     [入力]コンポーネントID
        //
        //   A_1:
        //     [入力]種別
        //
        //   A_2:
        //     [入力]ID
        //
        //   A_3:
        //     [入出力]トリガ情報
        //
        // 戻り値型:
        //     [System.UInt32]
        public virtual unsafe uint YeMaTraceGetTriggerTypeInfoIF(uint A_0, ushort A_1, ushort A_2, ref EvlavanServoTRIGTYPE A_3)
        {
            // The kind and ID go by value; the single trigger info object is read back.
            ushort axisIndex = (ushort)m_componentService.GetComponent(A_0).GetAxisIndex();
            byte* pinfo = ToNative(A_3);
            uint result = Module1.YeMaTraceGetTriggerTypeInfo(axisIndex, A_1, A_2, pinfo);
            FromNative(pinfo, A_3);
            return result;
        }

        //
        // 要約:
        //     YeMaTraceCheckTraceIDの戻り値をそのまま返すだけ。
        //
        // パラメーター:
        //   A_0:
        //     [入力]対象
        //
        //   A_1:
        //     [入力]トレースID情報1
        //
        //   A_2:
        //     [入力]トレースID情報2
        //
        //   A_3:
        //     [出力]比較結果
        //
        // 戻り値型:
        //     [System.UInt32]
        public virtual unsafe uint YeMaTraceCheckTraceIDIF(ushort A_0, EvlavanServoTRACEIDINFO A_1, EvlavanServoTRACEIDINFO A_2, ref ushort A_3)
        {
            // A_0 is passed straight through with no component lookup. Both ID info objects are
            // packed for input only.
            byte* idInfo1 = ToNative(A_1);
            byte* idInfo2 = ToNative(A_2);
            ushort pnResult = A_3;
            uint result = Module1.YeMaTraceCheckTraceID(A_0, idInfo1, idInfo2, &pnResult);
            A_3 = pnResult;
            // The two blocks go to Module1.im after the comparison result has been copied out, and
            // neither is read back.
            Module1.im(idInfo1);
            Module1.im(idInfo2);
            return result;
        }

        //
        // 要約:
        //     YeMaTraceConvertTraceIDの戻り値をそのまま返すだけ。
        //
        // パラメーター:
        //   A_0:
        //     [入力]コンポーネントID
        //
        //   A_1:
        //     [入力]対象
        //
        //   A_2:
        //     [入力]トレースID情報2
        //
        //   A_3:
        //     [出力]変換後ID
        //
        // 戻り値型:
        //     [System.UInt32]
        public virtual unsafe uint YeMaTraceConvertTraceIDIF(uint A_0, ushort A_1, EvlavanServoTRACEIDINFO A_2, ref ushort A_3)
        {
            ushort axisIndex = (ushort)m_componentService.GetComponent(A_0).GetAxisIndex();
            // The ID info is input only; its block goes to Module1.im after the converted ID is
            // copied back.
            byte* idInfo2 = ToNative(A_2);
            ushort pnConvID = A_3;
            uint result = Module1.YeMaTraceConvertTraceID(axisIndex, A_1, idInfo2, &pnConvID);
            A_3 = pnConvID;
            Module1.im(idInfo2);
            return result;
        }

        //
        // 要約:
        //     YeMaTraceGetOmakaseNumberの戻り値をそのまま返すだけ。
        //
        // パラメーター:
        //   A_0:
        //     [入力]コンポーネントID
        //
        //   A_1:
        //     [出力]個数
        //
        // 戻り値型:
        //     [System.UInt32]
        public virtual unsafe uint YeMaTraceGetOmakaseNumberIF(uint A_0, ref ushort A_1)
        {
            // The count of preset entries comes back in A_1.
            ushort axisIndex = (ushort)m_componentService.GetComponent(A_0).GetAxisIndex();
            ushort number = A_1;
            uint result = Module1.YeMaTraceGetOmakaseNumber(axisIndex, &number);
            A_1 = number;
            return result;
        }

        //
        // 要約:
        //     YeMaTraceGetOmakaseListの戻り値をそのまま返すだけ。
        //
        // パラメーター:
        //   A_0:
        //     [入力]コンポーネントID
        //
        //   A_1:
        //     [入出力]情報
        //
        //   A_2:
        //     [入出力]名称
        //
        // 戻り値型:
        //     [System.UInt32]
        public virtual unsafe uint YeMaTraceGetOmakaseListIF(uint A_0, ref EvlavanServoTRACE_CONDITION_EX[] A_1, ref string[] A_2)
        {
            ushort axisIndex = (ushort)m_componentService.GetComponent(A_0).GetAxisIndex();
            byte* pInfo = ToNative(A_1);
            // The string array packs PACKED_STRING_LENGTH bytes per slot, with a null slot written
            // as an empty string, so a string[4] gives a 256-byte block.
            byte* pname = ToNative(A_2);
            uint result = Module1.YeMaTraceGetOmakaseList(axisIndex, pInfo, pname);
            FromNative(pInfo, A_1);
            // Each name slot of A_2 is replaced with text rebuilt from its 64-byte slot.
            FromNative(pname, A_2);
            return result;
        }

        //
        // 要約:
        //     YeMaTraceGetOptionNumberの戻り値をそのまま返すだけ。
        //
        // パラメーター:
        //   A_0:
        //     [入力]コンポーネントID
        //
        //   A_1:
        //     [出力]個数
        //
        // 戻り値型:
        //     [System.UInt32]
        public virtual unsafe uint YeMaTraceGetOptionNumberIF(uint A_0, ref ushort A_1)
        {
            // The option count comes back in A_1.
            ushort axisIndex = (ushort)m_componentService.GetComponent(A_0).GetAxisIndex();
            ushort number = A_1;
            uint result = Module1.YeMaTraceGetOptionNumber(axisIndex, &number);
            A_1 = number;
            return result;
        }

        //
        // 要約:
        //     YeMaTraceGetOptionListの戻り値をそのまま返すだけ。
        //
        // パラメーター:
        //   A_0:
        //     [入力]コンポーネントID
        //
        //   A_1:
        //     [入出力]情報
        //
        // 戻り値型:
        //     [System.UInt32]
        public virtual unsafe uint YeMaTraceGetOptionListIF(uint A_0, ref EvlavanServoTRACE_OPTION[] A_1)
        {
            // The option array is sized from A_1.Length and refilled in place.
            ushort axisIndex = (ushort)m_componentService.GetComponent(A_0).GetAxisIndex();
            byte* pInfo = ToNative(A_1);
            uint result = Module1.YeMaTraceGetOptionList(axisIndex, pInfo);
            FromNative(pInfo, A_1);
            return result;
        }

        //
        // 要約:
        //     YeMaTraceGetCoinTimeの戻り値をそのまま返すだけ。
        //
        // パラメーター:
        //   A_0:
        //     [入力]コンポーネントID
        //
        //   A_1:
        //     [入力]拡張アドレス
        //
        //   A_2:
        //     [出力]整定時間
        //
        // 戻り値型:
        //     [System.UInt32]
        public virtual unsafe uint YeMaTraceGetCoinTimeIF(uint A_0, ushort A_1, ref uint A_2)
        {
            // The extended address in A_1 goes by value; the settling time comes back in A_2.
            ushort axisIndex = (ushort)m_componentService.GetComponent(A_0).GetAxisIndex();
            uint time = A_2;
            uint result = Module1.YeMaTraceGetCoinTime(axisIndex, A_1, &time);
            A_2 = time;
            return result;
        }

        //
        // 要約:
        //     YeMaTraceGetMeasureAxisInfoの戻り値をそのまま返すだけ。
        //
        // パラメーター:
        //   A_0:
        //     [入力]コンポーネントID
        //
        //   A_1:
        //     [入出力]情報
        //
        // 戻り値型:
        //     [System.UInt32]
        public virtual unsafe uint YeMaTraceGetMeasureAxisInfoIF(uint A_0, ref EvlavanServoMEASUREAXIS_INFO A_1)
        {
            // The measuring-axis info block is read back after the call.
            ushort axisIndex = (ushort)m_componentService.GetComponent(A_0).GetAxisIndex();
            byte* info = ToNative(A_1);
            uint result = Module1.YeMaTraceGetMeasureAxisInfo(axisIndex, info);
            FromNative(info, A_1);
            return result;
        }

        //
        // 要約:
        //     YeMaTraceGetMaxTargetの戻り値をそのまま返すだけ。
        //
        // パラメーター:
        //   A_0:
        //     [入力]コンポーネントID
        //
        //   A_1:
        //     [入出力]情報
        //
        //   A_2:
        //     [出力]最大計測対象数
        //
        // 戻り値型:
        //     [System.UInt32]
        public virtual unsafe uint YeMaTraceGetMaxTargetIF(uint A_0, ref EvlavanServoMEASUREAXIS_INFO A_1, ref ushort A_2)
        {
            ushort axisIndex = (ushort)m_componentService.GetComponent(A_0).GetAxisIndex();
            // The info block and the maximum target count both come back. The block is read back
            // before the count is copied.
            byte* info = ToNative(A_1);
            ushort maxtarget = A_2;
            uint result = Module1.YeMaTraceGetMaxTarget(axisIndex, info, &maxtarget);
            FromNative(info, A_1);
            A_2 = maxtarget;
            return result;
        }

        //
        // 要約:
        //     YeMaTraceCheckExecuteの戻り値をそのまま返すだけ。
        //
        // パラメーター:
        //   A_0:
        //     [入力]コンポーネントID
        //
        //   A_1:
        //     [出力]実行結果
        //
        // 戻り値型:
        //     [System.UInt32]
        public virtual unsafe uint YeMaTraceCheckExecuteIF(uint A_0, ref ushort A_1)
        {
            // The check result comes back as a ushort.
            ushort axisIndex = (ushort)m_componentService.GetComponent(A_0).GetAxisIndex();
            ushort resultValue = A_1;
            uint result = Module1.YeMaTraceCheckExecute(axisIndex, &resultValue);
            A_1 = resultValue;
            return result;
        }

        //
        // 要約:
        //     YeMaTraceGetSingleAxisLimitedModeの戻り値をそのまま返すだけ。
        //
        // パラメーター:
        //   A_0:
        //     [入力]コンポーネントID
        //
        //   A_1:
        //     [出力]モード
        //
        // 戻り値型:
        //     [System.UInt32]
        public virtual unsafe uint YeMaTraceGetSingleAxisLimitedModeIF(uint A_0, ref uint A_1)
        {
            // The mode comes back in A_1.
            ushort axisIndex = (ushort)m_componentService.GetComponent(A_0).GetAxisIndex();
            uint mode = A_1;
            uint result = Module1.YeMaTraceGetSingleAxisLimitedMode(axisIndex, &mode);
            A_1 = mode;
            return result;
        }

        //
        // 要約:
        //     YeRippleTraceGetCycleの戻り値をそのまま返すだけ。
        //
        // パラメーター:
        //   A_0:
        //     [入力]コンポーネントID
        //
        //   A_1:
        //     [出力]サンプリング周期
        //
        // 戻り値型:
        //     [System.UInt32]
        public virtual unsafe uint YeRippleTraceGetCycleIF(uint A_0, ref ushort A_1)
        {
            // The ripple trace sampling cycle comes back as a ushort.
            ushort axisIndex = (ushort)m_componentService.GetComponent(A_0).GetAxisIndex();
            ushort cyclec = A_1;
            uint result = Module1.YeRippleTraceGetCycle(axisIndex, &cyclec);
            A_1 = cyclec;
            return result;
        }

        //
        // 要約:
        //     YeRippleTraceGetPeriodRangeの戻り値をそのまま返すだけ。
        //
        // パラメーター:
        //   A_0:
        //     [入力]コンポーネントID
        //
        //   A_1:
        //     [出力]最小値
        //
        //   A_2:
        //     [出力]最大値
        //
        // 戻り値型:
        //     [System.UInt32]
        public virtual unsafe uint YeRippleTraceGetPeriodRangeIF(uint A_0, ref ushort A_1, ref ushort A_2)
        {
            // The minimum and maximum periods come back in A_1 and A_2.
            ushort axisIndex = (ushort)m_componentService.GetComponent(A_0).GetAxisIndex();
            ushort min = A_1;
            ushort max = A_2;
            uint result = Module1.YeRippleTraceGetPeriodRange(axisIndex, &min, &max);
            A_1 = min;
            A_2 = max;
            return result;
        }

        //
        // 要約:
        //     YeRippleTraceGetTraceTypeNumberの戻り値をそのまま返すだけ。
        //
        // パラメーター:
        //   A_0:
        //     [入力]コンポーネントID
        //
        //   A_1:
        //     [入力]一覧選択
        //
        //   A_2:
        //     [出力]個数
        //
        // 戻り値型:
        //     [System.UInt32]
        public virtual unsafe uint YeRippleTraceGetTraceTypeNumberIF(uint A_0, ushort A_1, ref ushort A_2)
        {
            // The list selector in A_1 is input; the count comes back in A_2.
            ushort axisIndex = (ushort)m_componentService.GetComponent(A_0).GetAxisIndex();
            ushort number = A_2;
            uint result = Module1.YeRippleTraceGetTraceTypeNumber(axisIndex, A_1, &number);
            A_2 = number;
            return result;
        }

        //
        // 要約:
        //     YeRippleTraceGetTraceTypeListの戻り値をそのまま返すだけ。
        //
        // パラメーター:
        //   A_0:
        //     [入力]コンポーネントID
        //
        //   A_1:
        //     [入力]一覧選択
        //
        //   A_2:
        //     [入出力]種別
        //
        // 戻り値型:
        //     [System.UInt32]
        public virtual unsafe uint YeRippleTraceGetTraceTypeListIF(uint A_0, ushort A_1, ref EvlavanServoTRACEANALOGTYPE[] A_2)
        {
            // The analog type array is sized from A_2.Length.
            ushort axisIndex = (ushort)m_componentService.GetComponent(A_0).GetAxisIndex();
            byte* type = ToNative(A_2);
            uint result = Module1.YeRippleTraceGetTraceTypeList(axisIndex, A_1, type);
            FromNative(type, A_2);
            return result;
        }

        //
        // 要約:
        //     YeRippleTraceGetIOTraceTypeNumberの戻り値をそのまま返すだけ。
        //
        // パラメーター:
        //   A_0:
        //     [入力]コンポーネントID
        //
        //   A_1:
        //     [入力]一覧選択
        //
        //   A_2:
        //     [出力]個数
        //
        // 戻り値型:
        //     [System.UInt32]
        public virtual unsafe uint YeRippleTraceGetIOTraceTypeNumberIF(uint A_0, ushort A_1, ref ushort A_2)
        {
            // The I/O trace type count comes back in A_2.
            ushort axisIndex = (ushort)m_componentService.GetComponent(A_0).GetAxisIndex();
            ushort number = A_2;
            uint result = Module1.YeRippleTraceGetIOTraceTypeNumber(axisIndex, A_1, &number);
            A_2 = number;
            return result;
        }

        //
        // 要約:
        //     YeRippleTraceGetIOTraceTypeListの戻り値をそのまま返すだけ。
        //
        // パラメーター:
        //   A_0:
        //     [入力]コンポーネントID
        //
        //   A_1:
        //     [入力]一覧選択
        //
        //   A_2:
        //     [入出力]種別
        //
        // 戻り値型:
        //     [System.UInt32]
        public virtual unsafe uint YeRippleTraceGetIOTraceTypeListIF(uint A_0, ushort A_1, ref EvlavanServoTRACEIOTYPE[] A_2)
        {
            // The I/O trace type array is sized from A_2.Length.
            ushort axisIndex = (ushort)m_componentService.GetComponent(A_0).GetAxisIndex();
            byte* type = ToNative(A_2);
            uint result = Module1.YeRippleTraceGetIOTraceTypeList(axisIndex, A_1, type);
            FromNative(type, A_2);
            return result;
        }

        //
        // 要約:
        //     YeRippleTraceSetTraceSetupの戻り値をそのまま返すだけ。
        //
        // パラメーター:
        //   A_0:
        //     [入力]コンポーネントID
        //
        //   A_1:
        //     [入出力]トレース条件
        //
        //   A_2:
        //     [入出力]計測軸情報
        //
        //   A_3:
        //     [入力]トレースデータ表示
        //
        // 戻り値型:
        //     [System.UInt32]
        public virtual unsafe uint YeRippleTraceSetTraceSetupIF(uint A_0, ref EvlavanServoTRACE_CONDITION_EX A_1, ref EvlavanServoMEASUREAXIS_INFO A_2, ushort A_3)
        {
            ushort axisIndex = (ushort)m_componentService.GetComponent(A_0).GetAxisIndex();
            // This is the same condition and measure round trip as the other trace setups, routed
            // to the ripple entry.
            byte* condition = ToNative(A_1);
            byte* measure = ToNative(A_2);
            uint result = Module1.YeRippleTraceSetTraceSetup(axisIndex, condition, measure, A_3);
            FromNative(condition, A_1);
            FromNative(measure, A_2);
            return result;
        }

        //
        // 要約:
        //     YeRippleTraceStartTraceCompleteの戻り値をそのまま返すだけ。
        //
        // パラメーター:
        //   A_0:
        //     [入力]コンポーネントID
        //
        //   A_1:
        //     [出力]実行結果
        //
        // 戻り値型:
        //     [System.UInt32]
        public virtual unsafe uint YeRippleTraceStartTraceCompleteIF(uint A_0, ref uint A_1)
        {
            // The start result comes back in A_1.
            ushort axisIndex = (ushort)m_componentService.GetComponent(A_0).GetAxisIndex();
            uint resultValue = A_1;
            uint result = Module1.YeRippleTraceStartTraceComplete(axisIndex, &resultValue);
            A_1 = resultValue;
            return result;
        }

        //
        // 要約:
        //     YeRippleTraceTransferTraceDataMonitorの戻り値をそのまま返すだけ。
        //
        // パラメーター:
        //   A_0:
        //     [入力]コンポーネントID
        //
        //   A_1:
        //     [入出力]ステータス
        //
        // 戻り値型:
        //     [System.UInt32]
        public virtual unsafe uint YeRippleTraceTransferTraceDataMonitorIF(uint A_0, ref EvlavanServoMONITOR_STATUS A_1)
        {
            // The ripple transfer monitor status makes the usual packed round trip.
            ushort axisIndex = (ushort)m_componentService.GetComponent(A_0).GetAxisIndex();
            byte* statusValue = ToNative(A_1);
            uint result = Module1.YeRippleTraceTransferTraceDataMonitor(axisIndex, statusValue);
            FromNative(statusValue, A_1);
            return result;
        }

        //
        // 要約:
        //     YeRippleGetOneCycleDataの戻り値をそのまま返すだけ。
        //
        // パラメーター:
        //   A_0:
        //     [入力]コンポーネントID
        //
        //   A_1:
        //     [入力]データ数
        //
        //   A_2:
        //     [入出力]トルク元データ
        //
        //   A_3:
        //     [入出力]電気角元データ
        //
        //   A_4:
        //     [入出力]トルクデータ
        //
        //   A_5:
        //     [入出力]電気角データ
        //
        //   A_6:
        //     [出力]取得データ数
        //
        // 戻り値型:
        //     [System.UInt32]
        public virtual unsafe uint YeRippleGetOneCycleDataIF(uint A_0, uint A_1, ref double[] A_2, ref double[] A_3, ref double[] A_4, ref double[] A_5, ref ushort A_6)
        {
            ushort axisIndex = (ushort)m_componentService.GetComponent(A_0).GetAxisIndex();
            // Each of the four double arrays gets its own block of eight bytes per element. The
            // data count in A_1 is passed separately and is not checked against their lengths.
            double* pdblTrqSrc = (double*)ToNative(A_2);
            double* pdblElcSrc = (double*)ToNative(A_3);
            double* pdblTrqData = (double*)ToNative(A_4);
            double* pdblElcData = (double*)ToNative(A_5);
            // The retrieved size is seeded from A_6 and copied back only after all four arrays are
            // read.
            ushort pnGetSize = A_6;
            uint result = Module1.YeRippleGetOneCycleData(axisIndex, A_1, pdblTrqSrc, pdblElcSrc, pdblTrqData, pdblElcData, &pnGetSize);
            // The arrays are read back in the order their blocks were built, each one ending with
            // Module1.im on its block.
            FromNative((byte*)pdblTrqSrc, A_2);
            FromNative((byte*)pdblElcSrc, A_3);
            FromNative((byte*)pdblTrqData, A_4);
            FromNative((byte*)pdblElcData, A_5);
            A_6 = pnGetSize;
            return result;
        }

        //
        // 要約:
        //     YeRippleGetRippleDataの戻り値をそのまま返すだけ。
        //
        // パラメーター:
        //   A_0:
        //     [入力]コンポーネントID
        //
        //   A_1:
        //     [入力]データ数
        //
        //   A_2:
        //     [入出力]トルクデータ
        //
        //   A_3:
        //     [入出力]電気角データ
        //
        //   A_4:
        //     [入出力]リップル補正データ
        //
        //   A_5:
        //     [入力]バージョン
        //
        //   A_6:
        //     [入力]モード
        //
        //   A_7:
        //     [入力]ゲイン値
        //
        // 戻り値型:
        //     [System.UInt32]
        public virtual unsafe uint YeRippleGetRippleDataIF(uint A_0, uint A_1, ref double[] A_2, ref double[] A_3, ref EvlavanServoRIPPLE_DATA_INFO[] A_4, uint A_5, uint A_6, uint A_7)
        {
            ushort axisIndex = (ushort)m_componentService.GetComponent(A_0).GetAxisIndex();
            // The two double arrays and the ripple data array get separate blocks. The version,
            // mode and gain in A_5 to A_7 go by value.
            double* pdblTrqData = (double*)ToNative(A_2);
            double* pdblElcData = (double*)ToNative(A_3);
            byte* pstData = ToNative(A_4);
            uint result = Module1.YeRippleGetRippleData(axisIndex, A_1, pdblTrqData, pdblElcData, pstData, A_5, A_6, A_7);
            FromNative((byte*)pdblTrqData, A_2);
            FromNative((byte*)pdblElcData, A_3);
            FromNative(pstData, A_4);
            return result;
        }

        //
        // 要約:
        //     YeRippleGetRipplePrmIDの戻り値をそのまま返すだけ。
        //
        // パラメーター:
        //   A_0:
        //     [入力]コンポーネントID
        //
        //   A_1:
        //     [入出力]パラメータID
        //
        //   A_2:
        //     [出力]個数
        //
        // 戻り値型:
        //     [System.UInt32]
        public virtual unsafe uint YeRippleGetRipplePrmIDIF(uint A_0, ref uint[] A_1, ref ushort A_2)
        {
            ushort axisIndex = (ushort)m_componentService.GetComponent(A_0).GetAxisIndex();
            // The uint array packs four bytes per slot. A_1.Length sets the block size, while the
            // count comes back separately in A_2.
            uint* prmid = (uint*)ToNative(A_1);
            ushort num = A_2;
            uint result = Module1.YeRippleGetRipplePrmID(axisIndex, prmid, &num);
            // Each slot of A_1 is rebuilt from its four bytes before the count is copied into A_2.
            FromNative((byte*)prmid, A_1);
            A_2 = num;
            return result;
        }

        //
        // 要約:
        //     YeRippleGetRipplePrmIDNumの戻り値をそのまま返すだけ。
        //
        // パラメーター:
        //   A_0:
        //     [入力]コンポーネントID
        //
        //   A_1:
        //     [出力]個数
        //
        // 戻り値型:
        //     [System.UInt32]
        public virtual unsafe uint YeRippleGetRipplePrmIDNumIF(uint A_0, ref ushort A_1)
        {
            // The ripple parameter ID count comes back in A_1.
            ushort axisIndex = (ushort)m_componentService.GetComponent(A_0).GetAxisIndex();
            ushort num = A_1;
            uint result = Module1.YeRippleGetRipplePrmIDNum(axisIndex, &num);
            A_1 = num;
            return result;
        }

        //
        // 要約:
        //     YeRippleSetDumpFilePathの戻り値をそのまま返すだけ。
        //
        // パラメーター:
        //   A_0:
        //     [入出力]ダンプファイルパス
        //
        // 戻り値型:
        //     [System.UInt32]
        public virtual unsafe uint YeRippleSetDumpFilePathIF(ref string A_0)
        {
            // There is no axis or component argument here; only the path buffer of BUFFER_SIZE
            // bytes is passed.
            sbyte* pstrFilePath = (sbyte*)Module1.il((uint)BUFFER_SIZE);
            CopyString(pstrFilePath, A_0, BUFFER_SIZE);
            uint result = Module1.YeRippleSetDumpFilePath(pstrFilePath);
            // The path string is rebuilt from the buffer before Module1.im is called on it.
            A_0 = ConvString(pstrFilePath, BUFFER_SIZE);
            Module1.im(pstrFilePath);
            return result;
        }

        //
        // 要約:
        //     YeRippleSetValueBatchの戻り値をそのまま返すだけ。
        //
        // パラメーター:
        //   A_0:
        //     [入力]コンポーネントID
        //
        //   A_1:
        //     [入力]モード
        //
        //   A_2:
        //     [入出力]リップル補正データ
        //
        //   A_3:
        //     [入力]新リップル補正
        //
        // 戻り値型:
        //     [System.UInt32]
        public virtual unsafe uint YeRippleSetValueBatchIF(uint A_0, ushort A_1, ref EvlavanServoRIPPLE_DATA_INFO[] A_2, ushort A_3)
        {
            ushort axisIndex = (ushort)m_componentService.GetComponent(A_0).GetAxisIndex();
            // The ripple data array is packed per slot and read back in place; the mode and the
            // new-ripple flag go by value.
            byte* pstData = ToNative(A_2);
            uint result = Module1.YeRippleSetValueBatch(axisIndex, A_1, pstData, A_3);
            FromNative(pstData, A_2);
            return result;
        }

        //
        // 要約:
        //     YeRippleSetValueBatchCompleteの戻り値をそのまま返すだけ。
        //
        // パラメーター:
        //   A_0:
        //     [入力]コンポーネントID
        //
        //   A_1:
        //     [入出力]ステータス
        //
        //   A_2:
        //     [出力]総数
        //
        // 戻り値型:
        //     [System.UInt32]
        public virtual unsafe uint YeRippleSetValueBatchCompleteIF(uint A_0, ref EvlavanServoMONITOR_STATUS A_1, ref ushort A_2)
        {
            ushort axisIndex = (ushort)m_componentService.GetComponent(A_0).GetAxisIndex();
            // The status block is read back before the total count is copied into A_2.
            byte* pStatus = ToNative(A_1);
            ushort pnTotalNum = A_2;
            uint result = Module1.YeRippleSetValueBatchComplete(axisIndex, pStatus, &pnTotalNum);
            FromNative(pStatus, A_1);
            A_2 = pnTotalNum;
            return result;
        }

        //
        // 要約:
        //     YeGetRegisterDataFromFuncIDの戻り値をそのまま返すだけ。
        //
        // パラメーター:
        //   A_0:
        //     [入力]コンポーネントID
        //
        //   A_1:
        //     [入力]機能ID
        //
        //   A_2:
        //     [出力]レジスタ値
        //
        // 戻り値型:
        //     [System.UInt32]
        public virtual unsafe uint YeGetRegisterDataFromFuncIDIF(uint A_0, uint A_1, ref uint A_2)
        {
            // The function ID goes in by value, and the register value comes back in A_2.
            ushort axisIndex = (ushort)m_componentService.GetComponent(A_0).GetAxisIndex();
            uint regVal = A_2;
            uint result = Module1.YeGetRegisterDataFromFuncID(axisIndex, A_1, &regVal);
            A_2 = regVal;
            return result;
        }

        //
        // 要約:
        //     YeCheckServoFuncModeの戻り値をそのまま返すだけ。
        //
        // パラメーター:
        //   A_0:
        //     [入力]コンポーネントID
        //
        //   A_1:
        //     [入力]機能ID
        //
        //   A_2:
        //     [入力]チェックモード
        //
        //   A_3:
        //     [出力]実行結果
        //
        // 戻り値型:
        //     [System.UInt32]
        public virtual unsafe uint YeCheckServoFuncModeIF(ushort A_0, ushort A_1, uint A_2, ref uint A_3)
        {
            // A_0 is a ushort here but goes to the same component lookup as the uint IDs
            // elsewhere.
            ushort axisIndex = (ushort)m_componentService.GetComponent(A_0).GetAxisIndex();
            uint resultValue = A_3;
            uint result = Module1.YeCheckServoFuncMode(axisIndex, A_1, A_2, &resultValue);
            A_3 = resultValue;
            return result;
        }

        //
        // 要約:
        //     YeGetRegisterAddressFromFuncIDの戻り値をそのまま返すだけ。
        //
        // パラメーター:
        //   A_0:
        //     [入力]コンポーネントID
        //
        //   A_1:
        //     [入力]機能ID
        //
        //   A_2:
        //     [出力]レジスタアドレス
        //
        // 戻り値型:
        //     [System.UInt32]
        public virtual unsafe uint YeGetRegisterAddressFromFuncIDIF(uint A_0, uint A_1, ref uint A_2)
        {
            // The register address comes back in A_2.
            ushort axisIndex = (ushort)m_componentService.GetComponent(A_0).GetAxisIndex();
            uint regAddress = A_2;
            uint result = Module1.YeGetRegisterAddressFromFuncID(axisIndex, A_1, &regAddress);
            A_2 = regAddress;
            return result;
        }

        //
        // 要約:
        //     YeParameterDownloadの戻り値をそのまま返すだけ。
        //
        // パラメーター:
        //   A_0:
        //     [入力]アクシス番号
        //
        //   A_1:
        //     [入力]デバイス
        //
        //   A_2:
        //     [入力]対象
        //
        //   A_3:
        //     [入力]トレースサイズ
        //
        //   A_4:
        //     [入出力]名称
        //
        //   A_5:
        //     [入力]パスワード
        //
        //   A_6:
        //     [入出力]応答データ
        //
        //   A_7:
        //     [入出力]ダウンロードデータ
        //
        //   A_8:
        //     [出力]詳細コード
        //
        // 戻り値型:
        //     [System.UInt32]
        public virtual unsafe uint YeParameterDownloadIF(ushort A_0, ushort A_1, ushort A_2, ushort A_3, ref string A_4, ushort A_5, ref YeRequestParameterDownloadResponse A_6, ref byte[] A_7, ref ushort A_8)
        {
            sbyte* name = (sbyte*)Module1.il((uint)BUFFER_SIZE);
            // The name buffer is filled from A_4 before either packed block is built.
            CopyString(name, A_4, BUFFER_SIZE);
            byte* dataValue = ToNative(A_6);
            // A byte[] packs one byte per element, so the download block is exactly A_7.Length
            // bytes long.
            byte* download_data = ToNative(A_7);
            ushort error = A_8;
            // A_0 is used directly as the axis number, and the detail code is seeded from A_8.
            uint result = Module1.YeParameterDownload(A_0, A_1, A_2, A_3, name, A_5, dataValue, download_data, &error);
            // The outputs are copied back in the order name, response, then data, and the name
            // buffer goes to Module1.im last.
            A_4 = ConvString(name, BUFFER_SIZE);
            FromNative(dataValue, A_6);
            FromNative(download_data, A_7);
            A_8 = error;
            Module1.im(name);
            return result;
        }

        //
        // 要約:
        //     YeParameterUploadの戻り値をそのまま返すだけ。
        //
        // パラメーター:
        //   A_0:
        //     [入力]アクシス番号
        //
        //   A_1:
        //     [入力]デバイス
        //
        //   A_2:
        //     [入力]対象
        //
        //   A_3:
        //     [出力]ファイルサイズ
        //
        //   A_4:
        //     [入出力]名称
        //
        //   A_5:
        //     [入力]パスワード
        //
        //   A_6:
        //     [入出力]応答データ
        //
        //   A_7:
        //     [入出力]アップロードデータ
        //
        //   A_8:
        //     [出力]進捗
        //
        // 戻り値型:
        //     [System.UInt32]
        public virtual unsafe uint YeParameterUploadIF(ushort A_0, ushort A_1, ushort A_2, ref ushort A_3, ref string A_4, ushort A_5, ref YeRequestParameterUploadResponse A_6, ref byte[] A_7, ref ushort A_8)
        {
            // The file size is seeded from A_3 and comes back through filesize; it also bounds A_7
            // below.
            ushort filesize = A_3;
            sbyte* name = (sbyte*)Module1.il((uint)BUFFER_SIZE);
            CopyString(name, A_4, BUFFER_SIZE);
            byte* dataValue = ToNative(A_6);
            // upload_data holds A_7.Length bytes, taken from the array as the caller passed it.
            byte* upload_data = ToNative(A_7);
            ushort prosize = A_8;
            uint result = Module1.YeParameterUpload(A_0, A_1, A_2, &filesize, name, A_5, dataValue, upload_data, &prosize);
            A_3 = filesize;
            A_4 = ConvString(name, BUFFER_SIZE);
            FromNative(dataValue, A_6);
            // FromNative fills every byte of A_7 first; only after that is the array cut to
            // filesize. For example, a 4096-byte array with filesize 300 ends up 300 long, while
            // filesize 5000 leaves all 4096.
            FromNative(upload_data, A_7);
            // The caller gets the file at the size the drive reports (its parsers read the CRC at the end).
            Array.Resize(ref A_7, Math.Min(filesize, A_7.Length));
            A_8 = prosize;
            Module1.im(name);
            return result;
        }

        //
        // 要約:
        //     YeGetErrorInformationDownloadの戻り値をそのまま返すだけ。
        //
        // パラメーター:
        //   A_0:
        //     [入力]アクシス番号
        //
        //   A_1:
        //     [出力]エラーコード
        //
        // 戻り値型:
        //     [System.UInt32]
        public virtual unsafe uint YeGetErrorInformationDownloadIF(ushort A_0, ref uint A_1)
        {
            // The axis number is used directly; the error code comes back in A_1.
            uint lErrorCode = A_1;
            uint result = Module1.YeGetErrorInformationDownload(A_0, &lErrorCode);
            A_1 = lErrorCode;
            return result;
        }

        //
        // 要約:
        //     YeGetParameterDownloadProgressの戻り値をそのまま返すだけ。
        //
        // パラメーター:
        //   A_0:
        //     [入力]アクシス番号
        //
        //   A_1:
        //     [出力]進捗率
        //
        // 戻り値型:
        //     [System.UInt32]
        public virtual unsafe uint YeGetParameterDownloadProgressIF(ushort A_0, ref ushort A_1)
        {
            // The progress rate comes back as a ushort.
            ushort nProgress = A_1;
            uint result = Module1.YeGetParameterDownloadProgress(A_0, &nProgress);
            A_1 = nProgress;
            return result;
        }

        //
        // 要約:
        //     YeCommandTableCommの戻り値をそのまま返すだけ。
        //
        // パラメーター:
        //   A_0:
        //     [入力]アクシス番号
        //
        //   A_1:
        //     [入力]アドレス
        //
        //   A_2:
        //     [入力]データサイズ
        //
        //   A_3:
        //     [入力]データ長
        //
        //   A_4:
        //     [入出力]応答データ
        //
        // 戻り値型:
        //     [System.UInt32]
        public virtual unsafe uint YeCommandTableCommIF(ushort A_0, uint A_1, ushort A_2, uint A_3, ref byte[] A_4)
        {
            // The data length in A_3 is passed separately from A_4.Length and is not compared with
            // it. The byte array is read back in place.
            byte* dataValue = ToNative(A_4);
            uint result = Module1.YeCommandTableComm(A_0, A_1, A_2, A_3, dataValue);
            FromNative(dataValue, A_4);
            return result;
        }

        //
        // 要約:
        //     YeCalculateSafetyEncoderCrc16の戻り値をそのまま返すだけ。
        //
        // パラメーター:
        //   A_0:
        //     [入力]データ長
        //
        //   A_1:
        //     [入出力]応答データ
        //
        // 戻り値型:
        //     [System.UInt16]
        public virtual unsafe ushort YeCalculateSafetyEncoderCrc16IF(uint A_0, ref byte[] A_1)
        {
            // The length in A_0 is passed independently of A_1.Length. The CRC is the native
            // return value itself, and A_1 is still read back after the call.
            byte* dataValue = ToNative(A_1);
            ushort result = Module1.YeCalculateSafetyEncoderCrc16(A_0, dataValue);
            FromNative(dataValue, A_1);
            return result;
        }

        //
        // 要約:
        //     構造体（またはその配列）をネイティブメモリへ写す。
        //
        // パラメーター:
        //   A_0:
        //     [入力]構造体または配列
        //
        // 戻り値型:
        //     [System.Byte*] Module1.il で確保したメモリ
        private static unsafe byte* ToNative(object A_0)
        {
            // The first CopyPacked pass runs with a null buffer and only counts bytes; for a
            // double[3] the count is 24. It also fills null slots of non-string arrays, so the
            // second pass finds the same entries and writes exactly size bytes.
            int size = A_0 == null ? 0 : CopyPacked(A_0, null, true);
            // A zero-sized block is still allocated, so the native side always gets a pointer.
            byte* buffer = (byte*)Module1.il((uint)Math.Max(size, 1));
            // With no object there is nothing to write, and the block is returned as Module1.il
            // gave it.
            if (A_0 != null)
            {
                CopyPacked(A_0, buffer, true);
            }
            // Every caller in this file passes the returned block on to FromNative or directly to
            // Module1.im after its native call.
            return buffer;
        }

        //
        // 要約:
        //     ネイティブメモリの内容を構造体（またはその配列）へ読み戻し、メモリを解放する。
        //
        // パラメーター:
        //   A_0:
        //     [入力]ToNative で確保したメモリ
        //
        //   A_1:
        //     [出力]構造体または配列
        private static unsafe void FromNative(byte* A_0, object A_1)
        {
            // A null target skips the copy, but the block still reaches Module1.im, so the pointer
            // is finished either way.
            if (A_1 != null)
            {
                // Reading uses the same CopyPacked walk as writing. The offsets read back
                // therefore match the ones written as long as the object's fields and array
                // lengths have not changed in between.
                CopyPacked(A_1, A_0, false);
            }
            // Module1.im is called only after every byte has been read.
            Module1.im(A_0);
        }

        //
        // 要約:
        //     公開フィールドを宣言順に隙間なく並べてネイティブメモリとの間で写す。入れ子の構造体と
        //     配列は要素ごとに続けて並べ、null の配列は 0 要素とする。
        //
        // パラメーター:
        //   A_0:
        //     [入出力]構造体または配列
        //
        //   A_1:
        //     [入出力]ネイティブメモリ。null のときは大きさを数えるだけ
        //
        //   A_2:
        //     [入力]true: ネイティブメモリへ書く、false: ネイティブメモリから読む
        //
        // 戻り値型:
        //     [System.Int32] 使ったバイト数
        private static unsafe int CopyPacked(object A_0, byte* A_1, bool A_2)
        {
            // size accumulates and also serves as the offset of the next value, so each value
            // starts right where the previous one ended.
            int size = 0;
            Array array = A_0 as Array;
            if (array != null)
            {
                // The element type comes from the array's type rather than from each element, so
                // every slot uses the declared layout; an int[] slot is always 4 bytes.
                Type elementType = array.GetType().GetElementType();
                // For example, writing int[] {1, 2} produces the bytes 01 00 00 00 02 00 00 00,
                // and size ends at 8.
                for (int i = 0; i < array.Length; i++)
                {
                    object element = array.GetValue(i);
                    // An empty slot of a struct array gets a new entry, so the layout keeps one
                    // entry per slot.
                    if (element == null && elementType != typeof(string))
                    {
                        element = Activator.CreateInstance(elementType);
                        array.SetValue(element, i);
                    }
                    // In counting mode the buffer stays null, so CopyValue returns sizes without
                    // touching memory; otherwise it gets the address at the running offset.
                    size += CopyValue(elementType, ref element, A_1 == null ? null : A_1 + size, A_2);
                    // Value-type elements come out boxed, and CopyValue may replace the boxed
                    // value when reading. Storing the element back is what refills a double[] or
                    // ushort[] in place.
                    array.SetValue(element, i);
                }
                // Arrays return here, so the field walk below only runs for non-array objects.
                return size;
            }
            // GetFields gives the fields in the order the class declares them, which is the order
            // of the native layout.
            foreach (FieldInfo field in A_0.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
            {
                // For a nested value-type field, the store below replaces the whole nested struct
                // with the boxed copy that CopyPacked filled.
                object value = field.GetValue(A_0);
                size += CopyValue(field.FieldType, ref value, A_1 == null ? null : A_1 + size, A_2);
                field.SetValue(A_0, value);
            }
            // This total is what ToNative allocates, and it is also the offset from which the
            // enclosing object resumes.
            return size;
        }

        //
        // 要約:
        //     1 つの値をネイティブメモリとの間で写す。
        //
        // 戻り値型:
        //     [System.Int32] 値の大きさ（バイト）
        private static unsafe int CopyValue(Type A_0, ref object A_1, byte* A_2, bool A_3)
        {
            // Strings are checked before IsPrimitive because string is not primitive and would
            // otherwise be walked field by field.
            if (A_0 == typeof(string))
            {
                // In counting mode the fixed length is returned without touching memory.
                if (A_2 != null)
                {
                    if (A_3)
                    {
                        // A null string is written as an empty string, so its slot is still
                        // filled.
                        CopyString((sbyte*)A_2, (string)A_1 ?? string.Empty, PACKED_STRING_LENGTH);
                    }
                    else
                    {
                        // When reading, the value is replaced with text rebuilt from the 64-byte
                        // slot.
                        A_1 = ConvString((sbyte*)A_2, PACKED_STRING_LENGTH);
                    }
                }
                // Every string, null or not, takes the same 64 bytes, so the counting and copying
                // passes agree.
                return PACKED_STRING_LENGTH;
            }
            // Structs, classes and arrays recurse into CopyPacked. A null one takes no bytes, and
            // when reading it stays null.
            if (!A_0.IsPrimitive)
            {
                return A_1 == null ? 0 : CopyPacked(A_1, A_2, A_3);
            }
            // bool takes one byte; the other primitives take their own size.
            int size = A_0 == typeof(bool) ? 1 : System.Runtime.InteropServices.Marshal.SizeOf(A_0);
            // In counting mode only the size is reported.
            if (A_2 == null)
            {
                return size;
            }
            if (A_3)
            {
                // Each value is first widened to a 64-bit pattern. Doubles use their IEEE bits,
                // floats their four bytes and bool 0 or 1, while a ulong is taken as is because
                // Convert.ToInt64 would throw above long.MaxValue. Other integers go through
                // Convert.ToInt64, so negatives sign-extend: short -2 becomes 0xFFFFFFFFFFFFFFFE.
                ulong bits = A_0 == typeof(double) ? (ulong)BitConverter.DoubleToInt64Bits((double)A_1)
                    : A_0 == typeof(float) ? (uint)BitConverter.ToInt32(BitConverter.GetBytes((float)A_1), 0)
                    : A_0 == typeof(bool) ? ((bool)A_1 ? 1ul : 0ul)
                    : A_1 is ulong ? (ulong)A_1 : unchecked((ulong)Convert.ToInt64(A_1));
                // Only the low size bytes are emitted, least significant first; short -2 gives FE
                // FF, and int 258 gives 02 01 00 00.
                for (int i = 0; i < size; i++)
                {
                    A_2[i] = (byte)(bits >> (i * 8));
                }
            }
            else
            {
                // Reading rebuilds the pattern from bytes taken least significant first, so 02 01
                // 00 00 for an int gives 258.
                ulong bits = 0;
                for (int i = 0; i < size; i++)
                {
                    bits |= (ulong)A_2[i] << (i * 8);
                }
                // Signed types are cast from the low bits to keep their sign, so a short from FE
                // FF gives -2, while a ushort from FE FF goes through Convert.ChangeType and gives
                // 65534.
                if (A_0 == typeof(double)) A_1 = BitConverter.Int64BitsToDouble((long)bits);
                else if (A_0 == typeof(float)) A_1 = BitConverter.ToSingle(BitConverter.GetBytes((uint)bits), 0);
                else if (A_0 == typeof(bool)) A_1 = bits != 0;
                else if (A_0 == typeof(short)) A_1 = (short)bits;
                else if (A_0 == typeof(int)) A_1 = (int)bits;
                else if (A_0 == typeof(long)) A_1 = (long)bits;
                else A_1 = Convert.ChangeType(bits, A_0);
            }
            // The size returned is what advances the caller's running offset.
            return size;
        }
    }
}
