/*
 * Moves container bytes between the host and the servo through IFunctionServo's parameter download
 * and upload calls, for one axis and one device type. WriteRAM opens a combined download/upload
 * session, sends the bytes, then reads back up to 65535 bytes for the caller to verify. WriteNVS
 * and RAMWriteCancel each send a single download only. All three route their downloads through
 * DownloadData, which treats a YE_FAILURE return or a nonzero detailed code as NG, and every
 * transfer names the SERVOPACK file target.
 */
using NorroBex.Infrastructure;
using NorroBex.Infrastructure.Interfaces;

namespace NorroBex.Modules.SafetyRelated.Models.EditParameterModels
{
    /// <summary>
    /// WriteParameter Model for ASMX
    /// </summary>
    public class WriteParameterModelAsmx
    {
        private readonly IFunctionServo _FunctionServo;

        private readonly ushort _AxisNumber;

        /// <summary>
        /// Sent as the device argument of every download and upload. WriteParameterModel sets it
        /// from the servo's device ID.
        /// </summary>
        private readonly ComponentInfo.DeviceTypeNum _Device;

        public WriteParameterModelAsmx(
            IFunctionServo functionServo,
            ushort axisNumber,
            ComponentInfo.DeviceTypeNum device)
        {
            _FunctionServo = functionServo;
            _AxisNumber = axisNumber;
            _Device = device;
        }

        /// <summary>
        /// Writing data to RAM
        /// </summary>
        /// <param name="downloadBytes">Downloaded bytes</param>
        /// <param name="fileName">File name</param>
        /// <param name="password">password</param>
        /// <param name="uploadBytes">Uploaded bytes</param>
        /// <returns>Result of writing.</returns>
        public WriteParameterModel.WriteParameterResult WriteRAM(
            byte[] downloadBytes,
            string fileName,
            ushort password,
            out byte[] uploadBytes)
        {
            uploadBytes = new byte[0];

            // Cast to ushort, so lengths above 65535 wrap: 70000 becomes 4464.
            ushort fileSize = (ushort)downloadBytes.Length;

            // Start download & upload
            uploadBytes = new byte[0xffff];
            // Opens a session for both download and upload. It must come before the
            // download and the read-back.
            uint resultOfParameterDownloadUploadBegin =
                _FunctionServo.YeParameterDownloadUploadBeginIF(ParameterTargetEnum.PARAMETER_DOWNLOAD_UPLOAD_BOTH);

            // A return equal to YE_FAILURE counts as a failed session start. The driver's last
            // error code is fetched, then NG is returned without downloading.
            if (resultOfParameterDownloadUploadBegin == WriteParameterModel.YE_FAILURE)
            {
                uint errorCode = 0;
                _FunctionServo.YeGetLastErrorIF(ref errorCode);

                return WriteParameterModel.WriteParameterResult.NG;
            }

            // Start download
            WriteParameterModel.WriteParameterResult resultOfDownloadData = DownloadData(
                fileSize,
                fileName,
                password,
                downloadBytes);

            // When the download fails, the upload is skipped and uploadBytes stays the 65535-byte
            // array allocated above.
            if (resultOfDownloadData.IsError())
            {
                uint errorCode = 0;
                _FunctionServo.YeGetLastErrorIF(ref errorCode);

                return resultOfDownloadData;
            }

            // Start upload
            password = 0;

            // The read-back is requested with a fixed password instead of the caller's and a
            // 65535-byte maximum. The caller parses and CRC-checks what comes back.
            WriteParameterModel.WriteParameterResult resultOfUploadData = UploadData(
                 0xffff,
                fileName,
                password,
                out uploadBytes);
           
            if (resultOfUploadData.IsError())
            {
                uint errorCode = 0;
                _FunctionServo.YeGetLastErrorIF(ref errorCode);

                return resultOfUploadData;
            }

            return WriteParameterModel.WriteParameterResult.OK;
        }

        /// <summary>
        /// File Target
        /// </summary>
        private enum FileTarget: ushort
        {
            /// <summary>
            /// Every download and upload in this class names this target.
            /// </summary>
            SERVOPACK = 0,

            COMMAND_OPTION_MODULE = 1,

            SAFETY_OPTION_MODULE = 2,

            FEEDBACK_OPTION_MODULE = 3,

            SIGMA_LINK2_SLAVE_MODULE = 4
        }

        /// <summary>
        /// Writing data to NVS
        /// </summary>
        /// <param name="downloadBytes">Downloaded bytes</param>
        /// <param name="fileName">File name</param>
        /// <param name="password">password</param>
        /// <returns>Result of writing.</returns>
        public WriteParameterModel.WriteParameterResult WriteNVS(
            byte[] downloadBytes,
            string fileName,
            ushort password)
        {
            ushort fileSize = (ushort)downloadBytes.Length;

            // Unlike WriteRAM, no session is opened and nothing is read back. WriteParameterModel
            // passes in bytes it built with its save-to-nonvolatile command.
            WriteParameterModel.WriteParameterResult resultOfDownloadData = DownloadData(
                fileSize,
                fileName,
                password,
                downloadBytes);

            if (resultOfDownloadData.IsError())
            {
                uint errorCode = 0;
                _FunctionServo.YeGetLastErrorIF(ref errorCode);

                return resultOfDownloadData;
            }

            return WriteParameterModel.WriteParameterResult.OK;
        }

        /// <summary>
        /// Cancel the writing parameter file
        /// </summary>
        /// <param name="downloadBytes">Downloaded bytes</param>
        /// <param name="fileName">File name</param>
        /// <param name="password">password</param>
        /// <returns>Result of cancelling.</returns>
        public WriteParameterModel.WriteParameterResult RAMWriteCancel(byte[] downloadBytes, string fileName, ushort password)
        {
            ushort fileSize = (ushort)downloadBytes.Length;

            // This is the same single download as WriteNVS; WriteParameterModel passes in bytes it
            // built with its dispose command.
            WriteParameterModel.WriteParameterResult resultOfDownloadData = DownloadData(
                            fileSize,
                            fileName,
                            password,
                            downloadBytes);

            if (resultOfDownloadData.IsError())
            {
                uint errorCode = 0;
                _FunctionServo.YeGetLastErrorIF(ref errorCode);

                return resultOfDownloadData;
            }

            return WriteParameterModel.WriteParameterResult.OK;
        }

        private WriteParameterModel.WriteParameterResult DownloadData(
            ushort fileSize,
            string fileName,
            ushort password,
            byte[] bytes)
        {
            ushort detailedCode = 0;
            YeRequestParameterDownloadResponse response = new YeRequestParameterDownloadResponse();
            uint resultOfParameterDownload = _FunctionServo.YeParameterDownloadIF(
                _AxisNumber,
                (ushort) _Device,
                (ushort) FileTarget.SERVOPACK,
                fileSize,
                ref fileName,
                password,
                ref response,
                ref bytes,
                ref detailedCode);

            // A YE_FAILURE return and a nonzero detailed code both map to NG, so callers cannot
            // tell them apart.
            if (resultOfParameterDownload == WriteParameterModel.YE_FAILURE)
            {
                return WriteParameterModel.WriteParameterResult.NG;
            }

            if (detailedCode != 0)
            {
                return WriteParameterModel.WriteParameterResult.NG;
            }

            return WriteParameterModel.WriteParameterResult.OK;
        }

        private WriteParameterModel.WriteParameterResult UploadData(
            ushort fileSize,
            string fileName,
            ushort password,
            out byte[] bytes)
        {
            uint dataCode = 0;

            bytes = new byte[0];
            // Sized to the requested maximum before the call; the driver fills it through the ref
            // argument. The size it reports back through fileSize stays inside this method.
            bytes = new byte[fileSize];
            for (int i = 0; i < fileSize; i++)
            {
                bytes[i] = 0;
            }

            YeRequestParameterUploadResponse response = new YeRequestParameterUploadResponse();
            ushort detailedCode = 0;
            uint resultOfParameterUpload = _FunctionServo.YeParameterUploadIF(
                _AxisNumber,
                (ushort) _Device,
                (ushort) FileTarget.SERVOPACK,
                ref fileSize,
                ref fileName,
                password,
                ref response,
                ref bytes,
                ref detailedCode);

            // Only the return value is checked here; unlike DownloadData, detailedCode is not
            // examined.
            if (resultOfParameterUpload == WriteParameterModel.YE_FAILURE)
            {
                _FunctionServo.YeGetLastErrorIF(ref dataCode);

                return WriteParameterModel.WriteParameterResult.NG;
            }

            return WriteParameterModel.WriteParameterResult.OK;
        }
    }
}
