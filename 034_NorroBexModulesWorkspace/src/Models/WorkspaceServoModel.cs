/*
 * Wraps one servo unit by its component ID and reads its display data from IProductInfoService: a
 * name with an index prefix, the station number, the communication and device types, and image
 * paths. Each getter replaces a failed lookup with an empty string or zero, so callers always get
 * a usable value. The nested Status enum is the state type used by the servo and axis view model
 * interfaces and by ServoColorConverter.
 */
using Microsoft.Practices.Unity;
using NorroBex.Infrastructure.Interfaces;

namespace NorroBex.Modules.Workspace.Models
{

    public class WorkspaceServoModel
    {
        /// <summary>
        /// ServoColorConverter has no brush of its own for Offline or SnappingWire, so both show
        /// the base brush.
        /// </summary>
        public enum Status
        {
            Online,
            Offline,
            Alarm,
            Warning,
            SnappingWire,
        }

        private readonly IFunctionServo functionServo;
        private readonly IComponentService componentService;
        private readonly IProductInfoService productInfoService;
        private readonly IInterprocessComService _interprocComService;
        private const uint YE_OK = 0x01;

        //モニタ設定用変数
        private uint compornentId = 0;
        //モニタ設定用変数

        public uint CompornentId { get => compornentId; set => compornentId = value; }

        //コンストラクタ(引数：コンテナ、コンポーネントID)
        public WorkspaceServoModel(IUnityContainer container, uint servoCompornentId)
        {
            // Dependencies are resolved once here, and every getter uses the component ID stored
            // below.
            this.functionServo = container.Resolve<IFunctionServo>();
            this.componentService = container.Resolve<IComponentService>();
            this.productInfoService = container.Resolve<IProductInfoService>();
            this._interprocComService = container.Resolve<IInterprocessComService>();
            this.CompornentId = servoCompornentId;
        }

        //サーボ名、局番を取得
        public string GetServoName()
        {
            string servoName = "";
            string strIdx = "";
            string dispName = "";

            // 指定されたCompornent IDのサーボに関する情報を取得する。
            if (false == productInfoService.GetDispServoIndexInfo(this.compornentId, ref strIdx))
            {
                strIdx = "";
            }

            if (false == productInfoService.GetServoName(this.compornentId, ref servoName))
            {
                servoName = "";
            }

            // The index and name are joined with a dash, for example "3" and "Axis" give "3-Axis".
            // A missing name leaves just the index, which can itself be "".
            if (!string.IsNullOrEmpty(servoName))
            {
                dispName = strIdx + "-" + servoName;
            }
            else
            {
                dispName = strIdx;

            }

            // maxlength = 25
            if (dispName.Length > 25)
            {
                // Past 25 characters, a single line break goes after the 25th character. A
                // 30-character name becomes 25 characters, a newline, and the last 5. Text after
                // the break is not split again.
                dispName = dispName.Substring(0, 25) + "\n" + dispName.Substring(25, dispName.Length - 25);
            }

            return (dispName);
        }

        //局番を取得
        public string GetStationNo()
        {
            string stationNo = "";
            // 指定されたCompornent IDのサーボに関する情報を取得する。
            if (false == productInfoService.GetStationNo(this.compornentId, ref stationNo))
            {
                stationNo = "";
            }

            return (stationNo);
        }

        //通信方式をtypeNumに変換
        public ComponentInfo.DeviceTypeNum GetComType()
        {
            ComponentInfo.DeviceTypeNum typeNum = 0;

            // A failed lookup gives the zero value of DeviceTypeNum.
            if (false == productInfoService.GetComType(this.compornentId, ref typeNum))
            {
                typeNum = 0;
            }

            return (typeNum);
        }

        public ComponentInfo.CMDeviceTypeNum GetCMDeviceType()
        {
            ComponentInfo.CMDeviceTypeNum cmDeviceType = 0;
            // A failed lookup gives the zero value of CMDeviceTypeNum.
            if (false == productInfoService.GetCMDeviceType(this.compornentId, ref cmDeviceType))
            {
                cmDeviceType = 0;
            }
            return cmDeviceType;
        }

        //サーボの画像ファイルパスを取得
        public string GetImagePath()
        {
            string imagePath = "";

            // The lookup's result is ignored, so the path stays "" if the service writes nothing.
            productInfoService.GetServoImagePath(this.compornentId, ref imagePath);

            return (imagePath);
        }

        //通信モジュールの画像ファイルパスを取得
        public string GetComTypeImagePath()
        {
            string imagePath = "";

            // As with GetImagePath, failure is not checked and the path stays "" if nothing is
            // written.
            productInfoService.GetComTypeImagePath(this.compornentId, ref imagePath);

            return (imagePath);
        }

    }
}
