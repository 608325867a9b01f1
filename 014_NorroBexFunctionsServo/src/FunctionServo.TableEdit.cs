/*
 * Exposes a virtual wrapper that resolves a component ID to its axis index and saves that axis's
 * table-edit values to flash.
 */
using System;

namespace NorroBex.Functions.Servo
{
    // テーブル編集の呼び出し（フラッシュ保存）
    public partial class FunctionServo
    {
        //
        // 要約:
        //     YeSetTableEditValueToFlashAllの戻り値をそのまま返すだけ。
        //
        // パラメーター:
        //   A_0:
        //     [入力]コンポーネントID
        //
        // 戻り値型:
        //     [System.UInt32]
        public virtual uint YeSetTableEditValueToFlashAllIF(uint A_0)
        {
            // The axis index is narrowed to ushort for the call, and the call's result is
            // converted to uint.
            return Convert.ToUInt32(Module1.YeSetTableEditValueToFlashAll((ushort)m_componentService.GetComponent(A_0).GetAxisIndex()));
        }
    }
}
