/*
 * Pairs a function ID with an axis component ID, both uint.
 */
namespace NorroBex.Infrastructure

{
    public struct SW_FUNCEXECUTE_INFO
    {
        public uint unSigmaFuncExecuteID;  //SigmaWinの実行予定機能ID
        public uint unSwAxisCompID;  //Signa＊Winで設定中の軸コンポーネントID
    }
}
