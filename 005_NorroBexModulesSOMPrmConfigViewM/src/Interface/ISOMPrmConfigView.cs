using NorroBex.Infrastructure.Interfaces;

namespace NorroBex.Modules.SOMPrmConfig.Interface
{
    /// <summary>
    /// SOMPrmConfigのビューのインターフェースです
    /// FunctionServo holds the view under this type, so the class that holds it loads where no
    /// WPF assembly is present (tests under Mono).
    /// </summary>
    public interface ISOMPrmConfigView
    {
        void SetComponentId(uint compId);
        void SetAxisIndex(ushort axisIndex);
        void SetStatus(ushort nStatus);
        void SetListNum(ushort nListNum);
        void SetIdListPtr(ref uint[] idList);
        void SetSafetyPrmNum(ushort safetyPrmNum);
        void SetDataListPtr(ref EvlavanServoPRMVALUEINFO[] dataList);
        void SetAxisIndexInfo(ref string axisIndexInfo, ref string axisExAddr);
        void SetSafetyInputErrorIdxPtr(ref uint[] errorIdList);
        bool Execute();
        void Close();
    }
}
