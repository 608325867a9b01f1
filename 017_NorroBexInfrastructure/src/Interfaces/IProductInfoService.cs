/*
 * Declares lookups keyed by a uint component ID that return product and display data for servos
 * and axes. Most getters return a bool and deliver the value through a ref argument, so callers
 * should check the bool before using it. The void getters give no such signal. MotorType comes
 * from ProductInfoService and the device type enums from ComponentInfo.
 */
using NorroBex.Infrastructure.Service;
namespace NorroBex.Infrastructure.Interfaces {
    public interface IProductInfoService {
        bool GetServoName(uint compornentId, ref string name);

        /// <summary>
        /// formatSimple is optional and false unless passed.
        /// </summary>
        bool GetDispServoIndex(uint servoCompornentId, ref string name,bool formatSimple = false);

        bool GetDispServoIndexInfo(uint servoCompornentId, ref string name);

        bool GetDispServoName(uint compornentId, ref string name);

        /// <summary>
        /// The station number comes back as a string, not a number.
        /// </summary>
        bool GetStationNo(uint compornentId, ref string stationNo);

        bool GetServoID(uint compornentId, ref uint Id);

        bool GetComType(uint compornentId, ref ComponentInfo.DeviceTypeNum type);

        bool GetCMDeviceType(uint compornentId, ref ComponentInfo.CMDeviceTypeNum type);

        void GetServoImagePath(uint compornentId, ref string imagePath);

        void GetComTypeImagePath(uint compornentId, ref string imagePath);

        /// <summary>
        /// The only getter here that also takes an isOnline flag.
        /// </summary>
        bool GetAxisName(uint compornentId, bool isOnline, ref string name);

        void GetMotorCategory(uint compornentId, ref ProductInfoService.MotorType type);

        bool GetExAddress(uint compornentId, ref string address);

        /// <summary>
        /// GetExAddress and GetDispExAddress take and return the same types, and so do GetServoName
        /// and GetDispServoName.
        /// </summary>
        bool GetDispExAddress(uint compornentId, ref string address);        

        void GetAxisImagePath(uint compornentId, ref string axisTypeImagePath);
        /// <summary>
        /// デフォルトファイルから汎用にするかどうかを読み取る
        /// </summary>
        void ReadSetUpFile(uint CompornentId, ref bool typeInt);
        /// <summary>
        /// 表示用軸番号の取得
        /// </summary>
        /// <param name="axisCompornentId"></param>
        /// <param name="logicalname"></param>
        /// <returns></returns>
        bool GetDispLogicalAxisName(uint axisCompornentId, ref string logicalname);
        /// <summary>
        /// サーボ製品情報とモータ情報より文字列を組み立て返します。
        /// </summary>
        /// <param name="appExecMode"></param>
        /// <param name="axisCompornentId"></param>
        /// <returns></returns>
        string GetMotorTypeName(AppExecMode appExecMode, uint axisCompornentId);
        /// <summary>
        /// オプション搭載しているか判定します。
        /// </summary>
        /// <param name="servoCompornentId"></param>
        /// <param name="optionType"></param>
        /// <returns></returns>
        bool IsOptionModule(uint servoCompornentId, uint optionType);

        /// <summary>
        /// intervalSeconds defaults to 1; the method returns nothing, so any choice made in the
        /// window is not reported through this call.
        /// </summary>
        void ShowSelectExAddressWindow(uint axisCompornentId,int intervalSeconds = 1);
    }
}
