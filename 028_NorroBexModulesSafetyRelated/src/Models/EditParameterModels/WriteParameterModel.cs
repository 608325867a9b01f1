/*
 * Writes a parameter container file to a servo axis and its safety encoder, and reports the
 * outcome as display strings. OpenContainerFile reads and validates the file into
 * DownloadContainerFile. WriteRAMEncoder and WriteRAMAsmx then send data to RAM, and WriteRAMAsmx
 * keeps the module's read-back as UploadContainerFile only when its CRC matches the download.
 * WriteNVSEncoder, WriteNVSAsmx and CancelWriteParameter then commit or discard the data, and the
 * last two build their bytes from UploadContainerFile, so the order of calls matters. Device
 * access goes through IFunctionServo and three helper models built in the constructor, all sharing
 * one axis number, and every step returns a WriteParameterResult tested with IsError.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using NorroBex.Infrastructure.Interfaces;
using Microsoft.Practices.Unity;
using Microsoft.Practices.ObjectBuilder2;

namespace NorroBex.Modules.SafetyRelated.Models.EditParameterModels
{
    /// <summary>
    /// Model for edit parameter write functions
    /// </summary>
    public class WriteParameterModel
    {
        /// <summary>
        /// Constant values of return value normal end
        /// </summary>
        public const uint YE_OK = 0;

        /// <summary>
        /// Constant values of return value abnormal end
        /// </summary>
        public const uint YE_FAILURE = 0;

        /// <summary>
        /// Safety setting parameter numbers
        /// </summary>
        private static readonly ushort[] SAFETY_SETTING_PARAMETER_NUMBERS = {
            0x0300, 0x0340, 0x0380, 0x03C0, 0x0400, 0x0440, 0x0480,
            0x04C0, 0x0500};

        /// <summary>
        /// Safety Function Name
        /// </summary>
        private static readonly Dictionary<ushort, string> INFORM_TARGET_SAFETY_FUNCTION_NAME_BY_VALUE =
            new Dictionary<ushort, string>
            {
                { 0x0003, "SS1-r" },
                { 0x0005, "SS2-r" },
                { 0x0006, "SS2-t" },
                { 0x0007, "SOS" },
                { 0x0008, "SLS" },
                { 0x0009, "SLA" },
                { 0x000a, "SSR" },
                { 0x000b, "SDI-p" },
                { 0x000c, "SDI-n" },
                { 0x000d, "SLP" },
                { 0x000e, "SLI" },
                { 0x0011, "SCA" },
                { 0x0012, "SSM" },
                { 0x0013, "SHP" },
            };

        /// <summary>
        /// Password is not setting
        /// </summary>
        private const ushort PASSWORD_NOT_SETTING = 0x0001;

        /// <summary>
        /// Normal Mode
        /// </summary>
        private readonly byte[] _ActionModeNormalBytes = { 0x06, 0x01, 0x01, 0x01, 0x01, 0x01, 0x01, 0x01, 0x01, 0x01, 0x01, 0x01, 0x01, 0x01, 0x01, };

        /// <summary>
        /// High Resolution Mode
        /// </summary>
        private readonly byte[] _ActionModeHighResolutionBytes = { 0x02, 0x01, 0x02, 0x03, 0x01, 0x01, 0x01, 0x01, 0x01, 0x01, 0x01, 0x01, 0x01, 0x01, 0x01, };

        /// <summary>
        /// Normal Mode and Encodr Usage Mode Absolute
        /// </summary>
        private readonly byte[] _ActionModeNormalAndEncoderUsageModeAbsoluteBytes = { 0x01, 0xc8, 0x02, 0x06, 0x01, 0x02, 0x01, 0x01, 0x01, 0x01, 0x01, 0x01, 0x01, 0x01, 0x01, };

        /// <summary>
        /// High Resolution Mode and Encodr Usage Mode Absolute
        /// </summary>
        private readonly byte[] _ActionModeHighResolutionAndEncoderUsageModeAbsoluteBytes = { 0x01, 0xc8, 0x02, 0x02, 0x01, 0x03, 0x03, 0x01, 0x02, 0x01, 0x01, 0x01, 0x01, 0x01, 0x01, };

        /// <summary>
        /// There isn't an action mode parameter number from the safety information decription module even if parameters are loaded.
        /// </summary>
        private const ushort ACTION_MODE_PARAMETER_NUMBER = 0x0170;

        /// <summary>
        /// There isn't an encoder usage mode parameter number from the safety information decription module even if parameters are loaded.
        /// </summary>
        private const ushort ENCODER_USAGE_PARAMETER_NUMBER = 0x0068;

        /// <summary>
        /// Write command for the ASMX(Server) : Nothing
        /// </summary>
        private const ushort ASMX_COMMAND_NOTHING = 0x0000;

        /// <summary>
        /// Write command for the ASMX(Server) : Save RAM to Nonvolatile
        /// </summary>
        private const ushort ASMX_COMMAND_SAVE_TO_NVS = 0x0001;

        /// <summary>
        /// Write command for the ASMX(Server) : Dispose downloaded file
        /// </summary>
        private const ushort ASMX_COMMAND_DISPOSE_DOWNLOAD_DATA = 0x0002;

        /// <summary>
        /// In the case of writing: OK
        /// </summary>
        public const string WRITE_RESULT_STATE_WITH_WRITING = "With writing";

        /// <summary>
        /// In the case of NotWriting: NO!
        /// </summary>
        public const string WRITE_RESULT_STATE_NO_WRITING = "No writing";

        /// <summary>
        /// Paturn of Safety Function Application Selectionl Parameter
        /// </summary>
        public const string SAFETY_FUNCTION_APP_SELECT_HIRESOLUTION = "High Resolution Mode";

        /// <summary>
        /// Paturn of Safety Function Application Selectionl Parameter
        /// </summary>
        public const string SAFETY_FUNCTION_APP_SELECT_NORMAL = "Normal Mode";

        /// <summary>
        /// Paturn of Encoder Usage Selection Parameter
        /// </summary>
        public const string ENCODER_USAGE_SELECT_ABSOLUTE = "Absolute Encoder";

        /// <summary>
        /// Paturn of Encoder Usage Selection Parameter
        /// </summary>
        public const string ENCODER_USAGE_SELECT_INCREMENTAL = "Incremental Encoder";

        /// <summary>
        /// Models for Write Parameter
        /// </summary>
        public class WritingResolutionModeParametersModel
        {
            /// <summary>
            /// Local variable for WritingParameterModel
            /// </summary>
            private WriteParameterResult _WriteResultLocal;

            /// <summary>
            /// Local variable for WritingParameterModel
            /// </summary>
            private ActionMode _SafetyFunctionApplicationSelectionLocal;

            /// <summary>
            /// Local variable for WritingParameterModel
            /// </summary>
            private EncoderUsageMode _EncoderUsageSelectionLocal;

            /// <summary>
            /// Property WriteResult (for View) : string
            /// </summary>
            public string WriteResult { get; private set; }

            /// <summary>
            /// Property WriteResultLocal (for Model) : StatusResult
            /// </summary>
            public WriteParameterResult WriteResultLocal
            {
                get
                {
                    return _WriteResultLocal;
                }

                set
                {
                    _WriteResultLocal = value;

                    // Every result other than OK, including CRC, version and timeout errors, shows
                    // as "No writing".
                    if (WriteParameterResult.OK == WriteResultLocal)
                    {
                        WriteResult = WRITE_RESULT_STATE_WITH_WRITING;
                    }
                    else
                    {
                        WriteResult = WRITE_RESULT_STATE_NO_WRITING;
                    }
                }
            }

            /// <summary>
            /// Property SafetyFunctionApplicationSelection (for View) : string
            /// </summary>
            public string SafetyFunctionApplicationSelection { get; private set; }

            /// <summary>
            /// Property SafetyFunctionApplicationSelectionLocal (for Model) : SafetyFunctionApplication
            /// </summary>
            public ActionMode SafetyFunctionApplicationSelectionLocal
            {
                get
                {
                    return _SafetyFunctionApplicationSelectionLocal;
                }

                set
                {
                    _SafetyFunctionApplicationSelectionLocal = value;

                    // Only HIGH_RESOLUTION maps to the high-resolution text; NORMAL and any other
                    // cast value show as normal mode.
                    if (ActionMode.HIGH_RESOLUTION == SafetyFunctionApplicationSelectionLocal)
                    {
                        SafetyFunctionApplicationSelection = SAFETY_FUNCTION_APP_SELECT_HIRESOLUTION;
                    }
                    else
                    {
                        SafetyFunctionApplicationSelection = SAFETY_FUNCTION_APP_SELECT_NORMAL;
                    }
                }
            }

            /// <summary>
            /// Property EncoderUsageSelection(for View) : string
            /// </summary>
            public string EncoderUsageSelection { get; private set; }

            /// <summary>
            /// Property EncoderUsageSelectionLocal (for Model) : EncoderUsageMode
            /// </summary>
            public EncoderUsageMode EncoderUsageSelectionLocal
            {
                get
                {
                    return _EncoderUsageSelectionLocal;
                }

                set
                {
                    _EncoderUsageSelectionLocal = value;

                    // Only ABSOLUTE maps to the absolute text; any other value shows as
                    // incremental.
                    if (EncoderUsageMode.ABSOLUTE == EncoderUsageSelectionLocal)
                    {
                        EncoderUsageSelection = ENCODER_USAGE_SELECT_ABSOLUTE;
                    }
                    else
                    {
                        EncoderUsageSelection = ENCODER_USAGE_SELECT_INCREMENTAL;
                    }
                }
            }
        }

        /// <summary>
        /// This variables hold the write parameter model.
        /// </summary>
        public WritingResolutionModeParametersModel _ResolutionModeParameters;

        /// <summary>
        /// Parsed form of the file opened by OpenContainerFile. It is set as soon as parsing
        /// succeeds, so it may hold a file that then failed the CRC or version check.
        /// WriteRAMEncoder, WriteRAMAsmx and GetIsInformSafetyLevel read it without a null check,
        /// so OpenContainerFile must run first.
        /// </summary>
        public WriteParameterModelContainer.WriteParameterContainerFile DownloadContainerFile { get; private set; }

        /// <summary>
        /// Read-back container parsed from the module after WriteRAMAsmx, assigned only when its
        /// CRC32Part matches the download. WriteNVSAsmx and CancelWriteParameter build their bytes
        /// from it.
        /// </summary>
        public WriteParameterModelContainer.WriteParameterContainerFile UploadContainerFile { get; private set; }

        /// <summary>
        /// Variable of full pass
        /// </summary>
        private string _ContainerFilePath;

        private readonly IUnityContainer _Container;

        private readonly uint _ComponentId;

        private readonly IComponentService _ComponentService;

        private readonly IFunctionServo _FunctionServo;

        /// <summary>
        /// Axis index of the component narrowed to ushort. The same value is handed to all three
        /// helper models and used for direct register reads.
        /// </summary>
        private readonly ushort _AxisNumber;

        private readonly SafetyRelatedMainMenuModel _SafetyRelatedMainMenuModel;

        private readonly WriteParameterModelContainer _WriteParameterModelContainer;

        private readonly WriteParameterModelAsmx _WriteParameterAsmx;

        private readonly WriteParameterModelSafetyEncoder _WriteParameterSafetyEncoder;

        public WriteParameterModel(
            IUnityContainer container,
            uint componentId,
            WriteParameterModelContainer.ParameterEditSetting parameterEditSetting)
        {
            _Container = container;

            _ComponentId = componentId;

            _ComponentService = _Container.Resolve<IComponentService>();

            _FunctionServo = _Container.Resolve<IFunctionServo>();

            var component = _ComponentService.GetComponent(_ComponentId);
            var axisNumberFromComponent = component.GetAxisIndex();

            // Get the protocol of the selected axis
            ComponentInfo.DeviceTypeNum deviceFromComponent = component.GetDeviceType() ;
            // The device type taken from the component is replaced here: a device ID of 4 from the
            // servo selects II, and any other value selects SIII. This value reaches only
            // WriteParameterModelAsmx, which sends it with every download and upload.
            if( 4 == _FunctionServo.YeGetDeviceIDIF() )
            {
                deviceFromComponent = ComponentInfo.DeviceTypeNum.II ;
            }
            else
            {
                deviceFromComponent = ComponentInfo.DeviceTypeNum.SIII ;
            }

            _AxisNumber = (ushort)axisNumberFromComponent;

            // Used by CheckWriteEncoder for online status, encoder connection, and the encoder's
            // safe-mode address and password flag.
            _SafetyRelatedMainMenuModel = new SafetyRelatedMainMenuModel(_Container, _ComponentId);

            _WriteParameterModelContainer = new WriteParameterModelContainer(
                _FunctionServo,
                _AxisNumber,
                parameterEditSetting);

            _WriteParameterAsmx = new WriteParameterModelAsmx(_FunctionServo, _AxisNumber, deviceFromComponent);

            _WriteParameterSafetyEncoder = new WriteParameterModelSafetyEncoder(
                _FunctionServo,
                _AxisNumber);

            _ResolutionModeParameters = new WritingResolutionModeParametersModel();
            // Starting at NG makes WriteResult read "No writing" until a write succeeds. The other
            // two display strings stay null until WriteRAMEncoder sets their enum properties.
            _ResolutionModeParameters.WriteResultLocal = WriteParameterResult.NG;
        }

        /// <summary>
        /// Open the container file and check its CRC and parameter version.
        /// </summary>
        /// <param name="filePath">Container file path.</param>
        /// <param name="asmxParameterVersion">Parameter version of the module.</param>
        /// <returns>Result of opening the container file.</returns>
        public WriteParameterResult OpenContainerFile(string filePath, int asmxParameterVersion)
        {
            try
            {
                // The path is stored before reading, so even a failed open replaces the name that
                // later ASMX transfers send. Only the file-name part of the path is used.
                _ContainerFilePath = filePath;
                // Any of the filtered I/O and path exceptions in the catch turns into NG; other
                // exceptions propagate to the caller.
                byte[] buffer = File.ReadAllBytes(filePath);

                WriteParameterModelContainer.WriteParameterContainerFile writeParameterContainerFileDownload = null;
                WriteParameterResult resultOfGetDownContainerFile =
                    _WriteParameterModelContainer.GetContainerFile(buffer, out writeParameterContainerFileDownload);

                // A parse failure returns before DownloadContainerFile is touched, so that
                // property keeps any earlier file.
                if (resultOfGetDownContainerFile.IsError())
                {
                    return resultOfGetDownContainerFile;
                }

                DownloadContainerFile = writeParameterContainerFileDownload;

                // container file crc check
                resultOfGetDownContainerFile =
                    _WriteParameterModelContainer.CheckContainerFileCrc(buffer, DownloadContainerFile);
                // This overload checks the CRC against the raw file bytes. The read-back check in
                // WriteRAMAsmx uses a single-argument overload on the parsed file.
                if (resultOfGetDownContainerFile.IsError())
                {
                    return resultOfGetDownContainerFile;
                }

                // The header stores the version with its two bytes swapped relative to the
                // module's value. For example, a header value of 0x0201 becomes 0x0102, which is
                // then compared with asmxParameterVersion.
                if (SwapUpperAndLowerByte(DownloadContainerFile.HeaderPart.ParameterVersion) !=
                    asmxParameterVersion)
                {
                    return WriteParameterResult.PARAMETER_VERSION_ERROR;
                }

                return WriteParameterResult.OK;
            }
            catch (Exception exOpenContainerFile) when (exOpenContainerFile is ArgumentException
                                                        || exOpenContainerFile is ArgumentNullException
                                                        || exOpenContainerFile is PathTooLongException
                                                        || exOpenContainerFile is DirectoryNotFoundException
                                                        || exOpenContainerFile is IOException
                                                        || exOpenContainerFile is UnauthorizedAccessException
                                                        || exOpenContainerFile is FileNotFoundException
                                                        || exOpenContainerFile is NotSupportedException
                                                        || exOpenContainerFile is System.Security.SecurityException)
            {
                return WriteParameterResult.NG;
            }
        }

        /// <summary>
        /// Get check parameter setting.
        /// </summary>
        /// <param name="containerFile">Container container file.</param>
        /// <param name="checkParameterSetting">Check parameter setting.</param>
        /// <returns>Result of get checking parameter setting.</returns>
        public WriteParameterResult GetCheckParameterSetting(
            WriteParameterModelContainer.WriteParameterContainerFile containerFile,
            out CheckParameterValueModel.CheckParameterSetting checkParameterSetting)
        {
            checkParameterSetting = null;

            return _WriteParameterModelContainer.GetCheckParameterSetting(containerFile, out checkParameterSetting);
        }

        /// <summary>
        /// Check whether the safety encoder can be written.
        /// </summary>
        /// <param name="unsafeAddress">Address read from the safety encoder.</param>
        /// <param name="isNotSetPassWord">True when no password is set.</param>
        /// <returns>True when the safety encoder can be written.</returns>
        public bool CheckWriteEncoder(out uint unsafeAddress, out bool isNotSetPassWord)
        {
            // Both outputs start cleared, so callers see defined values on every false return.
            unsafeAddress = 0;
            isNotSetPassWord = false;

            // Offline status ends the check at once, with both outputs still cleared.
            if (!_SafetyRelatedMainMenuModel.GetOnlineStatus())
            {
                return false;
            }

            // When IsSupportedReadSafetyEncoderFirmVersion is false, the connection check is
            // skipped and the method goes straight to GetEncoderSafeMode.
            if (_SafetyRelatedMainMenuModel.IsSupportedReadSafetyEncoderFirmVersion()
                && !_SafetyRelatedMainMenuModel.IsSafetyEncoderConnected())
            {
                return false;
            }

            byte passwordEnableflag = 0;
            // unsafeAddress is filled here and is the address WriteRAMEncoder later needs.
            if (!_SafetyRelatedMainMenuModel.GetEncoderSafeMode(out unsafeAddress, out passwordEnableflag))
            {
                return false;
            }

            // Only a flag equal to PASSWORD_NOT_SETTING sets isNotSetPassWord; any other flag
            // value leaves it false while the method still returns true.
            if (PASSWORD_NOT_SETTING == passwordEnableflag)
            {
                isNotSetPassWord = true;
            }

            return true;
        }

        /// <summary>
        /// Picks one of four fixed byte tables from the action mode and encoder usage mode stored
        /// in the downloaded container, and records both modes for the view. It then writes the
        /// table to the safety encoder's RAM. It needs OpenContainerFile for DownloadContainerFile
        /// and CheckWriteEncoder for unsafeAddress.
        /// </summary>
        public WriteParameterResult WriteRAMEncoder(uint unsafeAddress, ushort password)
        {
            // Memory output data
            ActionMode actionMode = ActionMode.NORMAL;

            WriteParameterModelContainer.WriteParameterContainerDataSetting writeParameterContainerDataSetting =
                DownloadContainerFile.DataPart.DataSettings.FirstOrDefault(
                    setting => setting.ParmeterNumber == ACTION_MODE_PARAMETER_NUMBER);
            if (writeParameterContainerDataSetting != null)
            {
                // Only the low four bits of parameter 0x0170 are used: 0x0011 gives 1, which is
                // HIGH_RESOLUTION. Values 2 to 15 cast to undefined members and fall to the normal
                // branch below. A missing parameter leaves NORMAL.
                actionMode = (ActionMode)(writeParameterContainerDataSetting.ParmeterValue & 0x0F);
            }

            EncoderUsageMode encoderUsageMode = EncoderUsageMode.INCREMENTAL;
            writeParameterContainerDataSetting =
                DownloadContainerFile.DataPart.DataSettings.FirstOrDefault(
                    setting => setting.ParmeterNumber == ENCODER_USAGE_PARAMETER_NUMBER);
            if (writeParameterContainerDataSetting != null)
            {
                // Bits 12 to 15 of parameter 0x0068 hold the encoder usage mode: 0x1300 gives 1,
                // which is ABSOLUTE. A missing parameter leaves INCREMENTAL.
                encoderUsageMode = (EncoderUsageMode)((writeParameterContainerDataSetting.ParmeterValue & 0xF000) >> 12);
            }

            byte[] dataBytes;
            // The absolute tables are chosen only on an exact ABSOLUTE, and the high-resolution
            // tables only on an exact HIGH_RESOLUTION. Every other combination lands on a normal
            // or incremental table.
            if (encoderUsageMode == EncoderUsageMode.ABSOLUTE)
            {
                if (actionMode == ActionMode.HIGH_RESOLUTION)
                {
                    dataBytes = _ActionModeHighResolutionAndEncoderUsageModeAbsoluteBytes;
                }
                else
                {
                    dataBytes = _ActionModeNormalAndEncoderUsageModeAbsoluteBytes;
                }
            }
            else
            {
                if (actionMode == ActionMode.HIGH_RESOLUTION)
                {
                    dataBytes = _ActionModeHighResolutionBytes;
                }
                else
                {
                    dataBytes = _ActionModeNormalBytes;
                }
            }

            // The modes are recorded before the write, so the view shows them even when the write
            // fails.
            _ResolutionModeParameters.SafetyFunctionApplicationSelectionLocal = actionMode;
            _ResolutionModeParameters.EncoderUsageSelectionLocal = encoderUsageMode;

            // target safety encoder write ram
            WriteParameterModelSafetyEncoder.WriteRamData ramAddress = null;
            // Writes the chosen table to the ApplicationParameter2 category at unsafeAddress using
            // the caller's password. The RAM address returned through ramAddress is not passed on.
            WriteParameterResult result = _WriteParameterSafetyEncoder.WriteRAM(
                unsafeAddress,
                password,
                WriteParameterModelSafetyEncoder.Category.ApplicationParameter2,
                dataBytes,
                out ramAddress);
            // The write result goes to the view model whether it succeeded or not.
            _ResolutionModeParameters.WriteResultLocal = result;
            if (result.IsError())
            {
                return result;
            }

            return WriteParameterResult.OK;
        }

        /// <summary>
        /// Sends the downloaded container to the module's RAM and reads it back. The read-back is
        /// kept as UploadContainerFile only if it parses, passes its own CRC check and carries the
        /// same CRC32Part as the download.
        /// </summary>
        public WriteParameterResult WriteRAMAsmx(ushort password)
        {
            try
            {
                byte[] writeAsmxBytes = null;

                // The downloaded container is rebuilt into bytes with ASMX_COMMAND_NOTHING as the
                // command.
                WriteParameterResult resultOfGetContainerBytes = _WriteParameterModelContainer.GetContainerBytes(
                    DownloadContainerFile,
                    ASMX_COMMAND_NOTHING,
                    out writeAsmxBytes);
                if (resultOfGetContainerBytes.IsError())
                {
                    return resultOfGetContainerBytes;
                }

                string fileName = Path.GetFileName(_ContainerFilePath);

                // WriteRAM downloads these bytes and returns whatever the module sends back, which
                // is parsed below as a second container.
                WriteParameterResult resultOfWriteRAM = _WriteParameterAsmx.WriteRAM(writeAsmxBytes, fileName, password, out var readAsmxBytes);
                if (resultOfWriteRAM.IsError())
                {
                    return resultOfWriteRAM;
                }

                WriteParameterModelContainer.WriteParameterContainerFile upContainerFile = null;
                WriteParameterResult resultOfGetUpContainerFile =
                    _WriteParameterModelContainer.GetContainerFile(readAsmxBytes, out upContainerFile);
                if (resultOfGetUpContainerFile.IsError())
                {
                    return resultOfGetUpContainerFile;
                }

                // container file crc check
                resultOfGetUpContainerFile = _WriteParameterModelContainer.CheckContainerFileCrc(upContainerFile);
                if (resultOfGetUpContainerFile.IsError())
                {
                    return resultOfGetUpContainerFile;
                }

                // A mismatch returns NG and leaves UploadContainerFile at its previous value, so
                // the later save or cancel does not use this read-back.
                if (DownloadContainerFile.CRC32Part != upContainerFile.CRC32Part)
                {
                    return WriteParameterResult.NG;
                }

                UploadContainerFile = upContainerFile;

                return WriteParameterResult.OK;
            }
            catch (ArgumentException exAsmxRilWrite)
            {
                // Only ArgumentException is caught; other exceptions from the driver or from
                // parsing propagate.
                return WriteParameterResult.NG;
            }
        }

        /// <summary>
        /// Commits the safety encoder's RAM data to nonvolatile storage. The outcome also updates
        /// the view's write result, replacing the one set by WriteRAMEncoder.
        /// </summary>
        public WriteParameterResult WriteNVSEncoder(ushort password)
        {
            try
            {
                WriteParameterResult result = _WriteParameterSafetyEncoder.WriteNVS(password);

                _ResolutionModeParameters.WriteResultLocal = result;

                if (result.IsError())
                {
                    return result;
                }

                return WriteParameterResult.OK;
            }
            catch (ArgumentException exAsmxRilWrite)
            {
                return WriteParameterResult.NG;
            }
        }

        /// <summary>
        /// Sends the read-back container with the save-to-nonvolatile command, so a successful
        /// WriteRAMAsmx must come first. Unlike WriteRAMAsmx, this method catches no exception.
        /// </summary>
        public WriteParameterResult WriteNVSAsmx(ushort password)
        {
            byte[] writeAsmxBytes = null;

            WriteParameterResult resultOfGetContainerBytes = _WriteParameterModelContainer.GetContainerBytes(
                UploadContainerFile,
                ASMX_COMMAND_SAVE_TO_NVS,
                out writeAsmxBytes);
            if (resultOfGetContainerBytes.IsError())
            {
                return resultOfGetContainerBytes;
            }

            string fileName = Path.GetFileName(_ContainerFilePath);

            WriteParameterResult resultOfWriteNVS = _WriteParameterAsmx.WriteNVS(writeAsmxBytes, fileName, password);
            if (resultOfWriteNVS.IsError())
            {
                return resultOfWriteNVS;
            }

            return WriteParameterResult.OK;
        }


        /// <summary>
        /// Cancel the writing the parameters file
        /// </summary>
        /// <param name="password">password</param>
        /// <returns>Result of cancelling.</returns>
        public WriteParameterResult CancelWriteParameter(ushort password)
        {
            WriteParameterResult result = WriteParameterResult.NG;

            byte[] cancelBytes = null;

            // Cancel bytes are built from the read-back container with the dispose command. If
            // building fails, that error is returned without contacting the module.
            result = _WriteParameterModelContainer.GetContainerBytes(UploadContainerFile, ASMX_COMMAND_DISPOSE_DOWNLOAD_DATA, out cancelBytes);

            if (!result.IsError())
            {
                string fileName = Path.GetFileName(_ContainerFilePath);

                result = _WriteParameterAsmx.RAMWriteCancel(cancelBytes, fileName, password);
            }

            return result;
        }

        /// <summary>
        /// Reads two bytes from the PARMETER_VERSION register of the axis and returns them as one
        /// version number.
        /// </summary>
        public WriteParameterResult GetServoParameterVersion(out ushort parameterVersion)
        {
            parameterVersion = 0;

            try
            {
                byte[] readBytes = new byte[sizeof(ushort)];
                // Requests sizeof(ushort), which is two bytes, into readBytes passed by ref.
                uint resultOfGetData = _FunctionServo.YeCommandGetDataIF(
                    _AxisNumber,
                    (uint)RegisterAddress.PARMETER_VERSION,
                    (ushort)readBytes.Length,
                    ref readBytes);

                // Any return other than YE_OK gives NG and leaves parameterVersion at 0.
                if (YE_OK != resultOfGetData)
                {
                    return WriteParameterResult.NG;
                }

                // The bytes are reversed before conversion, so on a little-endian host they are
                // read big-endian: {0x01, 0x02} becomes 0x0102.
                parameterVersion = BitConverter.ToUInt16(readBytes.Reverse().ToArray(), 0);

                return WriteParameterResult.OK;

            }
            catch (Exception getServoParameterVersion) when (getServoParameterVersion is ArgumentException
                                                             || getServoParameterVersion is ArgumentNullException
                                                             || getServoParameterVersion is ArgumentOutOfRangeException)
            {
                return WriteParameterResult.NG;
            }
        }

        /// <summary>
        /// Passes 52u to YeGetProductNameIF for this component, using the component ID rather than
        /// the axis number, and returns the string it fills in. The call's return value is not
        /// examined, so OK is returned unless one of the filtered exceptions is thrown.
        /// </summary>
        public WriteParameterResult GetServoSerialNumber(out string serialNumber)
        {
            serialNumber = string.Empty;

            try
            {
                _FunctionServo.YeGetProductNameIF(
                    _ComponentId,
                    52u,
                    ref serialNumber);

                return WriteParameterResult.OK;
            }
            catch (Exception getServoSerialNumber) when (getServoSerialNumber is ArgumentException
                                                         || getServoSerialNumber is ArgumentNullException
                                                         || getServoSerialNumber is System.Text.DecoderFallbackException
                                                         || getServoSerialNumber is ArgumentOutOfRangeException)
            {
                return WriteParameterResult.NG;
            }
        }

        /// <summary>
        /// Passes 55u to YeGetProductValueIF and formats the value as at least four uppercase hex
        /// digits. For example, 298 gives "012A", and values above 0xFFFF give more digits.
        /// </summary>
        public WriteParameterResult GetServoSoftwareVersion(out string softwareVersion)
        {
            softwareVersion = null;

            try
            {
                uint value = 0;
                _FunctionServo.YeGetProductValueIF(
                    _ComponentId,
                    55u,
                    ref value);

                softwareVersion = value.ToString("X4");

                return WriteParameterResult.OK;
            }
            catch (Exception getServoSoftwareVersion) when (getServoSoftwareVersion is ArgumentException
                                                            || getServoSoftwareVersion is ArgumentNullException
                                                            || getServoSoftwareVersion is ArgumentOutOfRangeException)
            {
                return WriteParameterResult.NG;
            }
        }

        /// <summary>
        /// Works like GetServoSerialNumber but passes 51u; the string filled in by the call is
        /// returned, and only the filtered exceptions produce NG.
        /// </summary>
        public WriteParameterResult GetServoModelName(out string modelName)
        {
            modelName = string.Empty;

            try
            {
                _FunctionServo.YeGetProductNameIF(
                    _ComponentId,
                    51u,
                    ref modelName);

                return WriteParameterResult.OK;
            }
            catch (Exception getServoModelName) when (getServoModelName is ArgumentException
                                                      || getServoModelName is ArgumentNullException
                                                      || getServoModelName is System.Text.DecoderFallbackException
                                                      || getServoModelName is ArgumentOutOfRangeException)
            {
                return WriteParameterResult.NG;
            }
        }

        /// <summary>
        /// To exchange the upper 8 bits and lower 8 bits of the version value
        /// </summary>
        /// <param name="byteArray">Pre-conversion data byte array</param>
        /// <returns>Converted byte array</returns>
        private int SwapUpperAndLowerByte(int byteArray)
        {
            // Keeps only the low 16 bits and swaps their two bytes. For example, 0x0102 gives
            // lower 0x01 and upper 0x0200, so the result is 0x0201; anything above bit 15 is
            // dropped.
            int lower = (byteArray >> 8) & 0x00ff;
            int upper = (byteArray << 8) & 0xff00;
            return lower + upper;
        }

        /// <summary>
        /// Determine if it is necessary to notify safety function decay
        /// </summary>
        /// <param name="lowSafetyLevelFunctionList">List that receives the functions to notify.</param>
        /// <returns>True when there are functions to notify.</returns>
        public bool GetIsInformSafetyLevel(List<string> lowSafetyLevelFunctionList)
        {
            // 安全機能適用選択の値を取得し、0以外の場合に通知対象とする
            ushort writingFunctionLevel = 0;

            WriteParameterModelContainer.WriteParameterContainerDataSetting containerSetting =
                DownloadContainerFile.DataPart.DataSettings.FirstOrDefault(
                    setting => setting.ParmeterNumber == 0x0068);

            if (containerSetting != null)
            {
                // Reads bits 8 to 11 of parameter 0x0068, the same parameter whose bits 12 to 15
                // WriteRAMEncoder reads as the encoder usage mode. For example, 0x1100 gives 1. A
                // missing parameter leaves 0.
                writingFunctionLevel = (ushort)((containerSetting.ParmeterValue & 0x0F00) >> 8);
            }

            // A zero level returns at once, without examining the safety setting parameters.
            if (writingFunctionLevel == 0)
            {
                return false;
            }

            for (int i = 0; i < SAFETY_SETTING_PARAMETER_NUMBERS.Count(); i++)
            {
                // Each of the nine safety setting parameters is looked up in order, and i + 1
                // becomes the printed function number.
                containerSetting = DownloadContainerFile.DataPart.DataSettings.FirstOrDefault(
                    setting => setting.ParmeterNumber == SAFETY_SETTING_PARAMETER_NUMBERS[i]);


                // 通知
                if (containerSetting != null
                    && INFORM_TARGET_SAFETY_FUNCTION_NAME_BY_VALUE.ContainsKey((ushort)(containerSetting.ParmeterValue & 0xFF)))
                {
                    // The low byte of the value picks the function name: parameter 0x0300 with
                    // value 0x0008 adds "1(Pc300.0-1) : SLS". Low bytes not in the table, and
                    // missing parameters, add nothing.
                    lowSafetyLevelFunctionList.Add((i + 1)
                    + "(Pc" + containerSetting.ParmeterNumber.ToString("X3") + ".0-1) : "
                    + INFORM_TARGET_SAFETY_FUNCTION_NAME_BY_VALUE[((ushort)(containerSetting.ParmeterValue & 0xFF))]);
                }

            }

            // The list is appended to and never cleared, so entries already in it before the call
            // also make the result true.
            if (lowSafetyLevelFunctionList.Count != 0)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Action mode.
        /// </summary>
        public enum ActionMode
        {
            /// <summary>
            /// Cast from the low four bits of parameter 0x0170 in WriteRAMEncoder.
            /// </summary>
            NORMAL = 0,

            HIGH_RESOLUTION = 1
        }

        /// <summary>
        /// Encoder usage mode.
        /// </summary>
        public enum EncoderUsageMode
        {
            /// <summary>
            /// Cast from bits 12 to 15 of parameter 0x0068 in WriteRAMEncoder.
            /// </summary>
            INCREMENTAL = 0,

            ABSOLUTE = 1
        }

        /// <summary>
        /// Return value of Write Parameter
        /// </summary>
        public enum WriteParameterResult
        {
            /// <summary>
            /// Only OK counts as success; every other member, including TIMEOUT_ERROR, makes
            /// IsError true.
            /// </summary>
            OK = 0,

            NG = 1,

            CRC_ERROR = 2,

            PARAMETER_VERSION_ERROR = 3,

            TIMEOUT_ERROR = 4
        }

        private enum RegisterAddress : uint
        {
            /// <summary>
            /// Read as two bytes by GetServoParameterVersion.
            /// </summary>
            PARMETER_VERSION = 0x80019250,

            SERIAL_NUMBER = 0x80019112,

            SOFTWARE_VERSION = 0x8001808A,

            SAFETY_ENCODER_VERSION = 0x8001924A
        }
    }

    public static class WriteParameterResultExtension
    {
        /// <summary>
        /// Callers stop at the first result for which this is true and pass that same result upward
        /// unchanged.
        /// </summary>
        public static bool IsError(this WriteParameterModel.WriteParameterResult result)
        {
            return result != WriteParameterModel.WriteParameterResult.OK;
        }
    }
}
