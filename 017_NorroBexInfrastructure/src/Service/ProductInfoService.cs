using System;
using System.IO;
using System.Xml.Serialization;
using NorroBex.Infrastructure.Interfaces;
using Microsoft.Practices.Unity;
using NorroBex.Infrastructure.Controls;
using System.Linq;


namespace NorroBex.Infrastructure.Service
{
    /// <summary>
    /// Class for acquiring product information
    /// </summary>
    /// <remarks>
    /// Because of YEFNCLIB dependency, it is arranged here as a separate class from AxisInfoService.
    /// </remarks>
    public class ProductInfoService : IProductInfoService
    {
        /// <summary>
        /// Class instance of dependent servo function
        /// </summary>
        private readonly IFunctionServo _functionServo;

        /// <summary>
        /// IComponentFunction Interface
        /// </summary>
        private readonly IComponentService _componentService;

        /// <summary>
        /// Interface of resource service class
        /// </summary>
        private readonly IResourceService _resourceService;

        /// <summary>
        /// Application information acquisition interface
        /// </summary>
        private readonly IApplicationInfoService _applicationInfoService;

        /// <summary>
        /// Model Type for Enum
        /// </summary>
        public enum MotorType { Rotation, Linear, DD, CONVERTER, Non };

        /// <summary>
        /// Value of completion of servo function execution
        /// </summary>
        private const uint YE_OK = 0x0001;

        /// <summary>
        /// Character string of path delimiter
        /// </summary>
        private const string PathDelimiter = @"\";

        /// <summary>
        /// Servopack information folder
        /// </summary>
        private const string ServoPackFolder = @"\ProductInfo\ServoPack\";

        /// <summary> 
        /// Setup file name 
        /// </summary>
        private const string setupFileName = "Setup.xml";

        /// <summary> 
        /// Image file name 
        /// </summary>
        private const string imageFileName = "ProductImage.png";

        /// <summary> 
        /// motor image path 
        /// </summary>
        private const string motorImagePath = @"\ProductInfo\Motor\{0}\ProductImage.png";

        /// <summary> 
        /// com ty image path 
        /// </summary>
        private const string comTypeImagePath = @"\ProductInfo\CommunicationType\{0}\ProductImage.png";

        /// <summary>
        /// ProfinetIO(Slot2 module) Super multi-1 card option ID
        /// </summary>
        private const int OPTION_ID_PROFINET = 2819;

        /// <summary>
        /// String of Resource
        /// </summary>
        private readonly string resxName = "NorroBex.Infrastructure.Properties.Resources";

        /// <summary>
        /// Sharp symbol
        /// </summary>
        private readonly string SELECT_ADDR = "#";

        /// <summary>
        /// ProductInfoService Contractor
        /// </summary>
        /// <param name="container">Container</param>
        public ProductInfoService(IUnityContainer container)
        {
            _functionServo = container.Resolve<IFunctionServo>();
            _componentService = container.Resolve<IComponentService>();
            _resourceService = container.Resolve<IResourceService>();
            _applicationInfoService = container.Resolve<IApplicationInfoService>();
        }

        #region Product Information Getting Method

        /// <summary>
        /// Getting servo names (ex. : SGD7S おKR401)
        /// </summary>
        /// <param name="servoCompornentId">Servo Assembly ID</param>
        /// <param name="name">Servo name</param>
        /// <returns>true: 成功, false: 失敗</returns>
        public bool GetServoName(uint servoCompornentId, ref string name)
        {
            // Current servo name
            ComponentInfo cInfo = _componentService.GetComponentComponentInfo(servoCompornentId);
            if (cInfo == null)
            {
                // If axis information is null, empty
                name = "";
                return false;
            }
            // Names come from the component's axis information, so a component without it yields
            // an empty name and false.
            name = cInfo.MDLConInfo.AxisInfo.servo_str;

            // If the operation type is Ethernet-direct, an empty character is set.
            if (_componentService.GetComponentCMDeviceType(servoCompornentId) ==ComponentInfo.CMDeviceTypeNum.DEVICE_ETHERDIRECT)
            {
                name = "";
            }

            return true;
        }

        /// <summary>
        /// Getting Servo index (name)
        /// </summary>
        /// <param name="servoCompornentId">Servo Assembly ID</param>
        /// <param name="name">Servo index name</param>
        /// <param name="formatSimple">Whether to acquire names in a simple format</param>
        /// <returns>true: 成功, false: 失敗</returns>
        public bool GetDispServoIndex(uint servoCompornentId, ref string name, bool formatSimple)
        {
            uint circuitNo = 0;
            uint axisNo = 0;
            name = "";

            // Get MP open information of servo representative's axis
            EvlavanServoMP_OPEN_INFO openInfo = new EvlavanServoMP_OPEN_INFO();
            IComponent component = _componentService.GetComponent(servoCompornentId);
            if (component != null)
            {
                openInfo = component.GetMpOpenInfo();

                // If the the operation mod is Ethernet-direct, it returns the IP address
                if (_componentService.GetComponentCMDeviceType(servoCompornentId) == ComponentInfo.CMDeviceTypeNum.DEVICE_ETHERDIRECT
                    && !formatSimple)
                {
                    name = openInfo.IPAddress;
                    return true;
                }

                circuitNo = (uint)openInfo.nCirNo;
                axisNo = (uint)openInfo.nAxisNo;
            }

            if (circuitNo != 0 || axisNo != 0)
            {
                // Two uppercase hex digits each: circuit 1 and axis 10 give "010A".
                name = string.Format("{0:X2}{1:X2}", circuitNo, axisNo);
            }
            else // In the case of Connect Manager, because there is no open Info. to obtain the value from the folder name
            {
                // Folder name acquisition
                string fName = _componentService.GetComponentFolderName(servoCompornentId);
                if (fName.Length >= 3)
                {
                    // The last three characters of the folder name are read as a decimal axis
                    // number; if they do not parse, TryParse sets the value to 0.
                    uint.TryParse(fName.Substring(fName.Length - 3, 3), out axisNo);
                }
                // The parsed value is printed in hex, so a folder ending in "012" gives "000C".
                name = string.Format("00{0:X2}", axisNo);
            }

            return true;
        }

        /// <summary>
        /// Getting Servo index (name)
        /// </summary>
        /// <param name="servoCompornentId">Servo Assembly ID</param>
        /// <param name="name">Servo index name</param>
        /// <returns>true: 成功, false: 失敗</returns>
        public bool GetDispServoIndexInfo(uint servoCompornentId, ref string name)
        {
            uint circuitNo = 0;
            uint axisNo = 0;
            name = "";

            // Get MP open information of servo representative's axis
            EvlavanServoMP_OPEN_INFO openInfo = new EvlavanServoMP_OPEN_INFO();
            IComponent component = _componentService.GetComponent(servoCompornentId);
            if (component != null)
            {
                openInfo = component.GetMpOpenInfo();

                // If the the operation mod is Ethernet-direct, it returns the IP address
                if (_componentService.GetComponentCMDeviceType(servoCompornentId) == ComponentInfo.CMDeviceTypeNum.DEVICE_ETHERDIRECT)
                {
                    name = openInfo.IPAddress;
                    return true;
                }

                // In SW mode the numbers come from the open information; in any other mode the
                // circuit is the high byte of axis_no and the axis comes from the axis field.
                if (_applicationInfoService.GetAppExecMode() == AppExecMode.SW)
                {
                    circuitNo = (uint)openInfo.nCirNo;
                    axisNo = (uint)openInfo.nAxisNo;
                }
                else
                {
                    // Gets axis information
                    EvlavanServoAXIS_INFO axisInfo = component.GetAxisInfo();
                    // For example, axis_no 0x0305 gives circuit 3.
                    circuitNo = (uint)((axisInfo.axis_no >> 8) & 0xFF);
                    axisNo = axisInfo.axis;
                }
            }

            if (circuitNo != 0 || axisNo != 0)
            {
                name = string.Format("{0:X2}{1:X2}", circuitNo, axisNo);
            }
            else // In the case of Connect Manager, because there is no open Info. to obtain the value from the folder name
            {
                // Folder name acquisition
                string fName = _componentService.GetComponentFolderName(servoCompornentId);
                if (fName.Length >= 3)
                {
                    uint.TryParse(fName.Substring(fName.Length - 3, 3), out axisNo);
                }
                name = string.Format("00{0:X2}", axisNo);
            }

            return true;
        }

        /// <summary>
        /// Getting servo index and name (ex. : 01-SGD7S おKR401)
        /// </summary>
        /// <param name="servoCompornentId">Servo Assembly ID</param>
        /// <param name="name">Servo index name</param>
        /// <returns>true: 成功, false: 失敗</returns>
        public bool GetDispServoName(uint servoCompornentId, ref string name)
        {
            name = "";

            // Getting Servo Name
            this.GetServoName(servoCompornentId, ref name);

            // Getting Servo index (name)
            string cirNo = "";
            bool simpleFormatName = false;
            // The full format is used, so an Ethernet-direct drive gives its IP address here.
            GetDispServoIndex(servoCompornentId, ref cirNo, simpleFormatName);

            // When using Ethernet communication, index only
            if (_componentService.GetComponentCMDeviceType(servoCompornentId) == ComponentInfo.CMDeviceTypeNum.DEVICE_ETHERDIRECT)
            {
                // For Ethernet-direct the servo name is empty anyway, so only the IP address is
                // shown; other drives show "index-name", such as "010A-" followed by the model.
                name = cirNo;
            }
            else
            {
                name = cirNo + "-" + name;
            }
            return true;
        }

        /// <summary>
        /// Getting station number
        /// </summary>
        /// <param name="servoCompornentId">Servo Assembly ID</param>
        /// <param name="stationNo">station number</param>
        /// <returns>true: 成功, false: 失敗</returns>
        public bool GetStationNo(uint servoCompornentId, ref string stationNo)
        {
            EvlavanServoMP_OPEN_INFO component = _componentService.GetComponentMpOpenInfo(servoCompornentId);
            if (component == null)
            {
                return false;
            }
            // Two digits at least, so station 3 shows as "ST03"; stationNo is left unchanged when
            // false is returned.
            stationNo = "ST" + string.Format("{0:00}", component.nStationNo);

            return true;
        }

        /// <summary>
        /// Getting Servo ID
        /// </summary>
        /// <param name="servoCompornentId">Servo Assembly ID</param>
        /// <param name="Id">Servo ID</param>
        /// <returns>true: OK, false: NG</returns>
        public bool GetServoID(uint servoCompornentId, ref uint Id)
        {
            ComponentInfo component = _componentService.GetComponentComponentInfo(servoCompornentId);
            if (component == null)
            {
                return false;
            }
            Id = component.MDLConInfo.AxisInfo.servo;

            return true;
        }

        /// <summary>
        /// Getting Port Type
        /// </summary>
        /// <param name="servoCompornentId">Servo Assembly ID</param>
        /// <param name="type">Port Type</param>
        /// <returns>true: OK, false NG</returns>
        public bool GetComType(uint servoCompornentId, ref ComponentInfo.DeviceTypeNum type)
        {
            ComponentInfo component = _componentService.GetComponentComponentInfo(servoCompornentId);
            if (component == null)
            {
                return false;
            }
            type = component.DeviceType;

            return true;
        }

        /// <summary>
        /// Getting the operation type
        /// </summary>
        /// <param name="servoCompornentId">Servo Assembly ID</param>
        /// <param name="type">Operation Type</param>
        /// <returns>true: OK, false NG</returns>
        public bool GetCMDeviceType(uint servoCompornentId, ref ComponentInfo.CMDeviceTypeNum type)
        {
            ComponentInfo component = _componentService.GetComponentComponentInfo(servoCompornentId);
            if (component == null)
            {
                return false;
            }
            type = component.CMDeviceType;

            return true;
        }

        /// <summary>
        /// Getting the path of the communication type image
        /// </summary>
        /// <param name="servoCompornentId">Servo Assembly ID</param>
        /// <param name="imagePath">Communication Type Image Path</param>
        public void GetComTypeImagePath(uint servoCompornentId, ref string imagePath)
        {
            // The default setting is NONE
            ComponentInfo.DeviceTypeNum type = ComponentInfo.DeviceTypeNum.DEVICE_NONE;
            // If the lookup fails, the type stays DEVICE_NONE and the path becomes empty.
            GetComType(servoCompornentId, ref type);

            // Get Data folder path
            string dataRootPath = _applicationInfoService.GetDataFolderRootPath();

            switch (type)
            {
                case ComponentInfo.DeviceTypeNum.DEVICE_USB:
                    imagePath = dataRootPath + string.Format(comTypeImagePath, "0004");
                    break;
                case ComponentInfo.DeviceTypeNum.DEVICE_CM:
                    imagePath = dataRootPath + string.Format(comTypeImagePath, "0006");
                    break;
                default:
                    imagePath = "";
                    break;
            }
        }

        /// <summary>
        /// Getting the path of the servopack image
        /// </summary>
        /// <param name="compornentId">Component ID</param>
        /// <param name="imagePath">Image path</param>
        public void GetServoImagePath(uint compornentId, ref string imagePath)
        {
            uint servoID = 0;

            // UInt32.MaxValue stands for no component and falls through to the default image
            // folder for servo ID 0; every other ID returns inside the else branch.
            if (compornentId == UInt32.MaxValue)
            {
                servoID = 0;
            }
            else
            {
                GetServoID(compornentId, ref servoID);

                // Getting the Information from the Servo Function
                string strServoData = "";
                // If the servo function returns no image name, the result is an empty path rather
                // than the folder default.
                _functionServo.YeGetServoPackImageNameIF(servoID, ref strServoData);

                // If the image path is acquired, it is acquired from the servo function
                if (!string.IsNullOrWhiteSpace(strServoData))
                {
                    string dataPath = _applicationInfoService.GetDatabaseDatPath();
                    imagePath = dataPath + @"\" + strServoData;
                    return;
                }

                imagePath = "";
                return;
            }

            // Use the value of the basic folder.
            string rootPath = _applicationInfoService.GetDataFolderRootPath();
            // The servo ID is written as four uppercase hex digits, so 0x1A gives folder "001A";
            // Convert.ToInt32 throws if the ID exceeds int.MaxValue.
            imagePath = rootPath + ProductInfoService.ServoPackFolder + string.Format("{0,0:X4}", Convert.ToInt32(servoID)) + @"\" + ProductInfoService.imageFileName;
        }

        /// <summary>
        /// Getting axis name
        /// </summary>
        /// <param name="axisCompornentId">Axis Assembly ID</param>
        /// <param name="isOnline">Online Judge</param>
        /// <param name="name">Axis name</param>
        /// <returns>OK: true NG: false</returns>
        public bool GetAxisName(uint axisCompornentId, bool isOnline, ref string name)
        {
            name = "";

            // In case of Online
            if (isOnline)
            {

                ComponentInfo component = _componentService.GetComponentComponentInfo(axisCompornentId);
                if (component == null)
                {
                    return false;
                }
                name = component.MDLConInfo.AxisInfo.motor_str;

                return true;
            }

            // Getting index names
            GetDispServoIndex(axisCompornentId, ref name, true);

            // Extraction Address
            string exStr = string.Empty;
            GetExAddress(axisCompornentId, ref exStr);

            // For example, index "010A" and address "B" give "Axis#010AB".
            name = string.Format("Axis#{0}{1}", name, exStr);

            return true;
        }

        /// <summary>
        /// Obtaining Motor Types
        /// </summary>
        /// <param name="axisCompornentId">Axiacomponent ID</param>
        /// <param name="type">Motor type</param>
        public void GetMotorCategory(uint axisCompornentId, ref MotorType type)
        {
            type = MotorType.Non;

            ComponentInfo cInfo = _componentService.GetComponentComponentInfo(axisCompornentId);
            if (cInfo == null)
            {
                type = MotorType.Non;
                return;
            }

            // Determining the type of the motor 
            // Direct Drive Motor Judgment
            if ((cInfo.MDLConInfo.AxisInfo.sv_control_type &
                2048u) != 0)
            {
                type = MotorType.DD;
            }
            // Linear Motor Judgement
            else if ((cInfo.MDLConInfo.AxisInfo.sv_control_type &
                1024u) != 0)
            {
                type = MotorType.Linear;
            }
            // Rotary Motor Judgment
            else if ((cInfo.MDLConInfo.AxisInfo.sv_control_type &
                512u) != 0)
            {
                type = MotorType.Rotation;
            }
            else
            {
                type = MotorType.Non;
            }

            // In case of converters
            if (cInfo.MDLConInfo.AxisInfo.servo == 123u)
            {
                type = MotorType.CONVERTER;
            }
        }

        /// <summary>
        /// Getting axis address
        /// </summary>
        /// <param name="axisCompornentId">Axis Assembly ID</param>
        /// <param name="address">Axis address</param>
        /// <returns>OK: true NG: false</returns>
        public bool GetExAddress(uint axisCompornentId, ref string address)
        {
            bool typeInt = false;
            uint servoComponentId = 0;

            // Getting Axis Information
            ComponentInfo cInfo = _componentService.GetComponentComponentInfo(axisCompornentId);
            if (cInfo == null)
            {
                return false;
            }
            servoComponentId = _componentService.GetComponentParentID(axisCompornentId);

            // Read the setup file of the current servo.
            ReadSetUpFile(servoComponentId, ref typeInt);

            // Setup files that ask for numeric addresses skip the letter conversion entirely.
            if (typeInt == true)
            {
                // Acquired as the numerical ones used inside the core function
                address = cInfo.MDLConInfo.AxisInfo.exaddr.ToString();
            }
            else
            {
                ComponentInfo.DeviceTypeNum type = ComponentInfo.DeviceTypeNum.DEVICE_NONE;
                GetComType(servoComponentId, ref type);

                // Replace numbers with alphabets only for python actual machines +  USB connections
                if (7u == cInfo.MDLConInfo.AxisInfo.lSeriesID
                    && ComponentInfo.DeviceTypeNum.DEVICE_USB == type)
                {
                    // Acquired as an number used inside a function
                    int axisNo = int.Parse(cInfo.MDLConInfo.AxisInfo.axis.ToString()) - 1;
                    if (axisNo == -1)
                    {
                        // If it is -1, it represents an undefined number (an address is currently assigned to the added sub-axis).
                        return false;
                    }

                    // An alphabet will be displayed
                    while (true)
                    {
                        // The letters work like spreadsheet columns, with no zero digit: 0 gives
                        // "A", 25 gives "Z", 26 gives "AA", and 27 gives "AB".
                        address = Convert.ToChar((axisNo % 26) + 65).ToString() + address;
                        int temp = (axisNo / 26) - 1;
                        if (temp == -1)
                        {
                            break;
                        }
                        axisNo = temp;
                    }
                }
                else
                {
                    // Acquired as the numerical value used inside the core function
                    int exAddr = int.Parse(cInfo.MDLConInfo.AxisInfo.exaddr.ToString());
                    // An address of -1 returns false and leaves the value unchanged; other
                    // negative values would produce characters that are not letters.
                    if (exAddr == -1)
                    {
                        // If it is -1, it represents an undefined number (an address is currently assigned to the added sub-axis).
                        return false;
                    }

                    // An alphabet will be displayed
                    while (true)
                    {
                        address = Convert.ToChar((exAddr % 26) + 65).ToString() + address;
                        int temp = (exAddr / 26) - 1;
                        if (temp == -1)
                        {
                            break;
                        }
                        exAddr = temp;
                    }
                }
            }

            // If it is a converter it is displayed in a blank.
            if (cInfo.MDLConInfo.AxisInfo.servo == 123u)
            {
                address = string.Empty;
            }

            return true;
        }

        /// <summary>
        /// Getting axis Drive address (name)
        /// </summary>
        /// <param name="axisCompornentId">Axis Assembly ID</param>
        /// <param name="address">Axis address name</param>
        /// <returns>true: 成功, false: 失敗</returns>
        public bool GetDispExAddress(uint axisCompornentId, ref string address)
        {
            bool ret = this.GetExAddress(axisCompornentId, ref address);

            // If it is not blank it is displayed in Axis ○. If it is blank, it is sufficient to display it in blank.
            if (!string.IsNullOrEmpty(address))
            {
                // The "Axis" resource is used as a format string, with the address put in its {0}
                // placeholder.
                address = string.Format(this._resourceService.GetResourceString(resxName, "Axis"), address);
            }

            return ret;
        }

        /// <summary>
        /// Getting Logical Axis Names (Names)
        /// </summary>
        /// <param name="axisCompornentId">Axis Assembly ID</param>
        /// <param name="logicalname">Axis Logical Axis Name (Name)</param>
        /// <returns>true: 成功, false: 失敗</returns>
        public bool GetDispLogicalAxisName(uint axisCompornentId, ref string logicalname)
        {
            bool ret = false;
            string lName = string.Empty;

            // Obtained with Logical Axis Name
            lName = this._componentService.GetComponentAxisInfo(axisCompornentId).logicalName;

            // Displayed when a logical axis name is acquired
            if (!string.IsNullOrEmpty(lName))
            {
                logicalname = string.Format(this._resourceService.GetResourceString(resxName, "Axis"), lName);
                ret = true;
            }
            else
            {
                // Unlike GetDispExAddress, this formats even an empty address, so a blank result
                // still gets the "Axis" text around it.
                ret = this.GetExAddress(axisCompornentId, ref logicalname);

                // If it is not blank it is displayed in Axis ○. If it is blank, it is sufficient to display it in blank.
                logicalname = string.Format(this._resourceService.GetResourceString(resxName, "Axis"), logicalname);
            }

            return ret;
        }

        /// <summary>
        /// Obtaining motor model image paths
        /// </summary>
        /// <param name="axisCompornentId">Axis Assembly ID</param>
        /// <param name="axisTypeImagePath">Motor Model Image Path</param>
        public void GetAxisImagePath(uint axisCompornentId, ref string axisTypeImagePath)
        {
            // Acquire values from DB, if possible
            ComponentInfo cInfo = _componentService.GetComponentComponentInfo(axisCompornentId);
            if (cInfo != null)
            {
                string imageFileNameFromDb = null;
                // A nonzero return from the servo function together with a name that is not blank
                // means the database image is used; otherwise the image falls back to one chosen
                // by motor type.
                if (_functionServo.YeGetMotorImageNameIF(cInfo.MDLConInfo.AxisInfo.motor, ref imageFileNameFromDb) != 0
                    && !string.IsNullOrWhiteSpace(imageFileNameFromDb))
                {
                    string dataPath = _applicationInfoService.GetDatabaseDatPath();
                    axisTypeImagePath = dataPath + @"\" + imageFileNameFromDb;
                    return;
                }
            }

            // Getting Motor Types
            MotorType type = MotorType.Non;
            GetMotorCategory(axisCompornentId, ref type);

            // Get Data folder path
            string dataRootPath = _applicationInfoService.GetDataFolderRootPath();

            switch (type)
            {
                case MotorType.Rotation:
                    // The folder names match the motor-type bit values in hex: 0x200 rotary, 0x400
                    // linear and 0x800 DD.
                    axisTypeImagePath = dataRootPath + string.Format(motorImagePath, "0200");
                    break;
                case MotorType.Linear:
                    axisTypeImagePath = dataRootPath + string.Format(motorImagePath, "0400");
                    break;
                case MotorType.DD:
                    axisTypeImagePath = dataRootPath + string.Format(motorImagePath, "0800");
                    break;
                case MotorType.CONVERTER:
                    // In case of converters, it will be blank
                    axisTypeImagePath = string.Empty;
                    break;
                default:
                    axisTypeImagePath = dataRootPath + string.Format(motorImagePath, "0000");
                    break;
            }
        }

        /// <summary>
        /// Getting Setup File Information
        /// </summary>
        /// <param name="servoCompornentId">Servo Assembly ID</param>
        /// <param name="typeInt">Address display click distinction</param>
        public void ReadSetUpFile(uint servoCompornentId, ref bool typeInt)
        {
            string path = "";
            uint servoID = 0;

            try
            {
                // Any missing file, deserialization error or I/O error leaves typeInt false, which
                // means letter display.
                typeInt = false;

                // Confirmation of the existence of setup files
                GetServoID(servoCompornentId, ref servoID);
                path = _applicationInfoService.GetDataFolderRootPath()
                    + ProductInfoService.ServoPackFolder
                    + string.Format("{0,0:X4}", Convert.ToInt32(servoID))
                    + @"\" + ProductInfoService.setupFileName;
                if (!File.Exists(path))
                {
                    return;
                }

                // There is a setup file 
                XmlSerializer serializer = new XmlSerializer(typeof(SetUpData));
                // If Deserialize throws, the reader is not closed before the catch runs.
                StreamReader reader = new StreamReader(path, new System.Text.UTF8Encoding(false));
                SetUpData data = (SetUpData)serializer.Deserialize(reader);
                reader.Close();

                // Only the exact text "Alphabet" selects letters; any other value, including null,
                // selects numbers.
                if (data.ExAddressDispType == "Alphabet")
                {
                    typeInt = false;
                }
                else
                {
                    typeInt = true;
                }
            }
            catch
            {
                typeInt = false;
            }
        }

        /// <summary>
        /// Getting Motor Type Name
        /// </summary>
        /// <param name="appExecMode">Application execution mode</param>
        /// <param name="axisCompornentId">Axis Assembly ID</param>
        /// <returns>Motor Type Name</returns>
        public string GetMotorTypeName(AppExecMode appExecMode, uint axisCompornentId)
        {
            string motorName = string.Empty;

            if (appExecMode == AppExecMode.SW)
            {
                //If it's a motor, add the index, obtained through the parent servo component
                MotorType motor = MotorType.Non;
                GetMotorCategory(axisCompornentId, ref motor);
                string address = string.Empty;
                switch (motor)
                {
                    case MotorType.Rotation:
                    case MotorType.Linear:
                    case MotorType.DD:
                        // In SW mode only motors get a name, using the parent servo's index;
                        // converters and unknown types return an empty string.
                        this.GetDispServoIndex(this._componentService.GetComponentParentID(axisCompornentId), ref motorName, true);
                        this.GetExAddress(axisCompornentId, ref address);
                        motorName = string.Format("Axis#{0}{1}", motorName, address);
                        break;
                    default:
                        break;
                }
            }
            else
            {
                string axisStr = "Axis#";
                string axisName = string.Empty;
                EvlavanServoAXIS_INFO cInfo = this._componentService.GetComponentAxisInfo(axisCompornentId);
                if (cInfo != null)
                {
                    axisName = cInfo.logicalName;
                    // The high byte of axis_no is the circuit and the low byte plus one is the
                    // axis, so 0x0102 gives "Axis#0103".
                    Int16 temp1 = (Int16)((cInfo.axis_no >> 8) & 0xFF);
                    Int16 temp2 = (Int16)((cInfo.axis_no & 0xFF) + 1);
                    axisStr = axisStr + temp1.ToString("00") + temp2.ToString("00");
                }
                if (!string.IsNullOrEmpty(axisName))
                {
                    axisStr = axisStr + ":" + axisName;
                }
                motorName = axisStr;
            }

            return motorName;
        }


        /// <summary>
        /// Is the selected module in this product?
        /// </summary>
        /// <param name="servoCompornentId">Servo Assembly ID</param>
        /// <param name="optionType">Option Module Type</param>
        /// <returns>true: 該当する, false: 該当しない</returns>
        public bool IsOptionModule(uint servoCompornentId, uint optionType)
        {
            uint optionId = 0;
            // Only option type 0 maps to an ID; every other type returns false without reading any
            // axis information.
            if (optionType == 0)
            {
                optionId = OPTION_ID_PROFINET;
            }

            if (optionId > 0)
            {
                // Get the axis information.
                EvlavanServoAXIS_INFO axisInfo = _componentService.GetComponentAxisInfo(servoCompornentId);

                // The main option module
                if (axisInfo.option == optionId)
                {
                    return true;
                }
                
                // Sub option module
                foreach (EvlavanServoOPTION_INFO op in axisInfo.clsOption)
                {
                    if (op.option == optionId)
                    {
                        return true;
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Display the sub-address of the current axis for a duration of time
        /// </summary>
        /// <param name="axisCompornentId">Axis Assembly ID</param>
        /// <param name="intervalSeconds">The interval display finish (seconds)</param>
        public void ShowSelectExAddressWindow(uint axisCompornentId, int intervalSeconds = 1)
        {
            // 親コンポーネントのIDを取得
            uint parentId = this._componentService.GetComponentParentID(axisCompornentId);
            // uint.MaxValue means there is no parent, and then nothing is shown.
            if (parentId != uint.MaxValue)
            {
                // Get sub-axis address
                string exAddress = string.Empty;
                this.GetExAddress(axisCompornentId, ref exAddress);
                if (!string.IsNullOrEmpty(exAddress))
                {
                    // Displayed and setting the sub-axis address in the layer window
                    DispSelectExAddrTimerWindow window = new DispSelectExAddrTimerWindow(intervalSeconds * 1000d);
                    window.uiTbExAddr.Text = this.SELECT_ADDR + exAddress;
                    window.Show();
                }
            }
        }
        #endregion
    }

    /// <summary>
    /// Setup file storage class
    /// </summary>
    public class SetUpData
    {
        /// <summary>
        /// Address dispType
        /// </summary>
        public string ExAddressDispType { get; set; }
    }
}
