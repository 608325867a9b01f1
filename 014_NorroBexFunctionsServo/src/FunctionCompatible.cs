/*
 * Thin wrappers that pass a function ID and an axis number to Module1's F7IF entry points and
 * convert what comes back. Most methods take the ID first and the axis second, but the native call
 * gets them the other way round, axis first. IsFunctionSupportIF already takes the axis first. The
 * enum ID is passed as its uint value. Integer results become bool by comparing with zero, and
 * status results are cast through uint to SigmaReturnCode.
 */
using NorroBex.Infrastructure.Interfaces;

namespace NorroBex.Functions.Servo
{
    public class FunctionCompatible : IFunctionCompatible
    {
        //
        // 要約:
        //     SwIsFunctionSupportF7IFの戻り値を真偽値で返す。
        //
        // パラメーター:
        //   A_0:
        //     [入力]アクシス番号
        //
        //   A_1:
        //     [入力]機能ID
        //
        // 戻り値型:
        //     [System.Boolean]
        public virtual bool IsFunctionSupportIF(ushort A_0, SigmaFuncExecuteID A_1)
        {
            // Any nonzero native value counts as supported, not just 1, so a native 2 also gives
            // true.
            return Module1.SwIsFunctionSupportF7IF(A_0, (uint)A_1) != 0;
        }

        //
        // 要約:
        //     SwSetCallSideIDF7IFを呼ぶだけ。
        //
        // パラメーター:
        //   A_0:
        //     [入力]呼び出し元の機能ID
        //
        //   A_1:
        //     [入力]アクシス番号
        public virtual void SwSetCallSideID(SigmaFuncExecuteID A_0, ushort A_1)
        {
            // The axis in A_1 goes first and the ID in A_0 second, which reverses the public
            // order; swapping these arguments would send the ID as the axis.
            Module1.SwSetCallSideIDF7IF(A_1, (uint)A_0);
        }

        //
        // 要約:
        //     SigmaFuncExecuteF7IFの戻り値をそのまま返すだけ。
        //
        // パラメーター:
        //   A_0:
        //     [入力]機能ID
        //
        //   A_1:
        //     [入力]アクシス番号
        //
        // 戻り値型:
        //     [SigmaReturnCode]
        public virtual SigmaReturnCode SigmaFuncExecute(SigmaFuncExecuteID A_0, ushort A_1)
        {
            // The native value is cast to uint and then to SigmaReturnCode with no range check, so
            // a code the enum does not name still comes back as that number.
            return (SigmaReturnCode)(uint)Module1.SigmaFuncExecuteF7IF(A_1, (uint)A_0);
        }

        //
        // 要約:
        //     SwCanFuncExecuteF7IFの戻り値をそのまま返すだけ。
        //
        // 戻り値型:
        //     [SigmaReturnCode]
        public virtual SigmaReturnCode CanFuncExecute(SigmaFuncExecuteID A_0, ushort A_1)
        {
            return (SigmaReturnCode)(uint)Module1.SwCanFuncExecuteF7IF(A_1, (uint)A_0);
        }

        //
        // 要約:
        //     SwFunctionLockF7IFの戻り値をそのまま返すだけ。
        //
        // 戻り値型:
        //     [SigmaReturnCode]
        public virtual SigmaReturnCode SwFunctionLock(SigmaFuncExecuteID A_0, ushort A_1)
        {
            return (SigmaReturnCode)(uint)Module1.SwFunctionLockF7IF(A_1, (uint)A_0);
        }

        //
        // 要約:
        //     SwFunctionUnlockF7IFの戻り値をそのまま返すだけ。
        //
        // 戻り値型:
        //     [SigmaReturnCode]
        public virtual SigmaReturnCode SwFunctionUnlock(SigmaFuncExecuteID A_0, ushort A_1)
        {
            return (SigmaReturnCode)(uint)Module1.SwFunctionUnlockF7IF(A_1, (uint)A_0);
        }

        //
        // 要約:
        //     SwIsLaunchFuncF7IFの戻り値を真偽値で返す。
        //
        // 戻り値型:
        //     [System.Boolean]
        public virtual bool SwIsLaunchFunc(SigmaFuncExecuteID A_0, ushort A_1)
        {
            // This uses the same zero test as IsFunctionSupportIF, but the public argument order
            // is reversed for the native call.
            return Module1.SwIsLaunchFuncF7IF(A_1, (uint)A_0) != 0;
        }

        //
        // 要約:
        //     SwGetFunctionCountF7IFの戻り値（起動中の機能数）をそのまま返すだけ。
        //
        // パラメーター:
        //   A_0:
        //     [入力]アクシス番号
        //
        // 戻り値型:
        //     [System.UInt32]
        public virtual uint GetFunctionCountIF(ushort A_0)
        {
            return (uint)Module1.SwGetFunctionCountF7IF(A_0);
        }

        //
        // 要約:
        //     SwUpdateAxisInfoF7IFを呼ぶだけ。
        //
        // パラメーター:
        //   A_0:
        //     [入力]アクシス番号
        public virtual void SwUpdateAxisInfoIF(ushort A_0)
        {
            Module1.SwUpdateAxisInfoF7IF(A_0);
        }
    }
}
