using System;
using System.Text;
using Microsoft.Practices.Unity;
using NorroBex.Infrastructure.Interfaces;
using NorroBex.Modules.SafetyRelated.Interfaces.EditParameterInterfaces.ModelInterfaces;

namespace NorroBex.Modules.SafetyRelated.Models.EditParameterModels
{
    /// <summary>
    /// Output log file for encoder sum shift amount/angle gap amount/alarm information/alarm history editor model
    /// </summary>
    public class EncoderOutputLogModel : IOutputLogModel
    {
        #region public const member
        /// <summary>
        /// Environment title(Datetime of writing)
        /// </summary>
        public const string LOGFILE_TITLE_DATETIME = "Date and time of writing";
        /// <summary>
        /// Environment title(UserID)
        /// </summary>
        public const string LOGFILE_TITLE_USERID = "User ID";
        /// <summary>
        /// Environment title(Unsafe address)
        /// </summary>
        public const string LOGFILE_TITLE_UNSAFE_ADDRESS = "Non-safety Address";
        /// <summary>
        /// Environment title(Sub title of Unsafe address for the case of writing)
        /// </summary>
        public const string LOGFILE_TITLE_SETTING_TARGET_UNSAFE_ADDRESS = "Setting Target Non-safety Address";
        /// <summary>
        /// Environment title(Comment)
        /// </summary>
        public const string LOGFILE_TITLE_COMMENT = "Comment";
        /// <summary>
        /// Environment title(Motor)
        /// </summary>
        public const string LOGFILE_TITLE_MOTOR = "Motor";
        /// <summary>
        /// Environment title(Model)
        /// </summary>
        public const string LOGFILE_TITLE_MODEL = "Model";
        /// <summary>
        /// Environment title(Number)
        /// </summary>
        public const string LOGFILE_TITLE_NUMBER = "Number";
        /// <summary>
        /// Environment title(Software Version)
        /// </summary>
        public const string LOGFILE_TITLE_SOFTWARE_VERSION = "SoftVer";
        /// <summary>
        /// Environment title(Encoder)
        /// </summary>
        public const string LOGFILE_TITLE_ENCODER = "Encoder";
        /// <summary>
        /// Environment title(Parameter)
        /// </summary>
        public const string LOGFILE_TITLE_PARAMETER = "Information of Parameter Data";
        /// <summary>
        /// Environment title(Sub title of Parameter No for the case of writing)
        /// </summary>
        public const string LOGFILE_TITLE_PARAMETER_LABEL_NO = "No";
        /// <summary>
        /// Environment title(Sub title of Parameter Name for the case of writing)
        /// </summary>
        public const string LOGFILE_TITLE_PARAMETER_LABEL_NAME = "Name";
        /// <summary>
        /// Environment title(Sub title of value for the case of writing)
        /// </summary>
        public const string LOGFILE_TITLE_PARAMETER_LABEL_VALUE = "Value";
        /// <summary>
        /// Environment title(Writing mode parameters)
        /// </summary>
        public const string LOGFILE_TITLE_WRITING_RESOLUTION_MODE_PARAMETERS = "Writing mode parameters to SafetyEncoder";
        /// <summary>
        /// Environment title(Write result)
        /// </summary>
        public const string LOGFILE_TITLE_WRITE_RESULT = "State";
        /// <summary>
        /// Environment title(Safety Function Application Selection)
        /// </summary>
        public const string LOGFILE_TITLE_SAFETY_FUNCTION_APPLICATION_SELECTION = "Safety Function Application Selection";
        /// <summary>
        /// Environment title(Encoder usage selection)
        /// </summary>
        public const string LOGFILE_TITLE_ENCODER_USAGE_SELECTION = "Encoder Usage Selection";
        /// <summary>
        /// Environment title(Safety encoder software version)
        /// </summary>
        public const string LOGFILE_TITLE_SAFETY_ENCODER_SOFTWARE_VERSION = "Software Version";
        #endregion


        #region fields
        /// <summary>
        /// Unity Container
        /// </summary>
        private readonly IUnityContainer _Container;

        /// <summary>
        /// Component ID
        /// </summary>
        private readonly uint _ComponentId;

        /// <summary>
        /// Environment parameters of the output log
        /// </summary>
        private readonly EncoderOutputLogSetting _OutputLogSetting;

        /// <summary>
        /// Component Information Provide Class
        /// </summary>
        private readonly IComponentService _ComponentService;

        /// <summary>
        /// SigmaFunction
        /// </summary>
        private readonly IFunctionServo _FunctionServo;

        /// <summary>
        /// Component Information Provide Class
        /// </summary>
        private readonly IResourceService _ResourceService;

        #endregion


        #region constructor
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="container">Unity Container</param>
        /// <param name="componentId">Component ID</param>
        /// <param name="outputLogSetting">Environment data of the output log file</param>
        public EncoderOutputLogModel(IUnityContainer container, uint componentId, EncoderOutputLogSetting outputLogSetting)
        {
            // The container must already hold the component, servo function and resource services;
            // each is resolved once here and kept for the life of the model.
            this._Container = container;
            this._ComponentId = componentId;
            this._OutputLogSetting = outputLogSetting;
            this._ComponentService = container.Resolve<IComponentService>();
            this._FunctionServo = _Container.Resolve<IFunctionServo>();
            this._ResourceService = container.Resolve<IResourceService>();
        }
        #endregion


        #region method
        /// <summary>
        /// Get output log file name
        /// </summary>
        /// <returns>Output log file name</returns>
        public string GetLogFileName()
        {
            // The name comes from the write time to the second, for example a write at 14:05:09 on
            // a given day gives "yyyyMMdd140509.log"; two logs with the same write time share one
            // name.
            return string.Format("{0:yyyyMMddHHmmss}.log", _OutputLogSetting.WriteTime);
        }

        /// <summary>
        /// Save log file with write environment
        /// </summary>
        /// <param name="filePath">Output log file</param>
        /// <param name="comment">Environment of comment</param>
        /// <returns>Result of output log file</returns>
        public OutputLogModel.OutputLogResult SaveLogFile(string filePath, string comment)
        {
            // Any failure while building or writing the text is turned into a result below, so the
            // caller must check for NG instead of relying on an exception for file problems.
            try
            {
                // The log is a series of "[Title]" blocks, each closed by a blank line; readers of
                // the file depend on this order and layout.
                StringBuilder envString = new StringBuilder();

                // Date and time of writing
                envString.AppendLine(string.Format("[{0}]", LOGFILE_TITLE_DATETIME));
                // The time is written in the current culture's default format, while the file name
                // uses a fixed pattern, so the two can look different.
                envString.AppendLine(string.Format("{0}", _OutputLogSetting.WriteTime));
                envString.AppendLine(string.Empty);

                // User ID
                envString.AppendLine(string.Format("[{0}]", LOGFILE_TITLE_USERID));
                // A null user ID is written as an empty line rather than failing.
                envString.AppendLine(string.Format("{0}", _OutputLogSetting.UserID));
                envString.AppendLine(string.Empty);

                // Non-safety Address
                envString.AppendLine(string.Format("[{0}]", LOGFILE_TITLE_UNSAFE_ADDRESS));
                // This reads through ParameterSetting, which the setting class fills in with an
                // empty object, so the property can only be null if a caller sets it to null.
                envString.AppendLine(string.Format("{0}: {1}", LOGFILE_TITLE_SETTING_TARGET_UNSAFE_ADDRESS, _OutputLogSetting.ParameterSetting.UnsafeAddress));
                envString.AppendLine(string.Empty);

                // Comment
                envString.AppendLine(string.Format("[{0}]", LOGFILE_TITLE_COMMENT));
                // The comment is written as given; a comment with line breaks spreads over several
                // lines of this block.
                envString.AppendLine(string.Format("{0}", comment));
                envString.AppendLine(string.Empty);

                // Motor Model/Number
                envString.AppendLine(string.Format("[{0}]", LOGFILE_TITLE_MOTOR));
                // Motor and encoder blocks share the Model and Number labels; only the block title
                // tells them apart.
                envString.AppendLine(string.Format("{0}: {1}", LOGFILE_TITLE_MODEL, _OutputLogSetting.MotorSetting.Model));
                envString.AppendLine(string.Format("{0}: {1}", LOGFILE_TITLE_NUMBER, _OutputLogSetting.MotorSetting.Number));
                envString.AppendLine(string.Empty);

                // Encoder Model/Number/SW-Version
                envString.AppendLine(string.Format("[{0}]", LOGFILE_TITLE_ENCODER));
                envString.AppendLine(string.Format("{0}: {1}", LOGFILE_TITLE_MODEL, _OutputLogSetting.EncoderSetting.Model));
                envString.AppendLine(string.Format("{0}: {1}", LOGFILE_TITLE_NUMBER, _OutputLogSetting.EncoderSetting.Number));
                // Both the encoder software version and the safety encoder software version go
                // into the encoder block, one after the other.
                envString.AppendLine(string.Format("{0}: {1}", LOGFILE_TITLE_SOFTWARE_VERSION, _OutputLogSetting.EncoderSetting.SoftwareVersion));
                envString.AppendLine(string.Format("{0}: {1}", LOGFILE_TITLE_SAFETY_ENCODER_SOFTWARE_VERSION, _OutputLogSetting.EncoderSetting.SafetyEncoderSoftwareVersion));
                envString.AppendLine(string.Empty);

                // Parameter
                envString.AppendLine(string.Format("[{0}]", LOGFILE_TITLE_PARAMETER));
                // Parameter number, name and value are strings, so they appear exactly as the
                // caller formatted them.
                envString.AppendLine(string.Format("{0}: {1}", LOGFILE_TITLE_PARAMETER_LABEL_NO, _OutputLogSetting.ParameterSetting.ParameterNumber));
                envString.AppendLine(string.Format("{0}: {1}", LOGFILE_TITLE_PARAMETER_LABEL_NAME, _OutputLogSetting.ParameterSetting.ParameterName));
                envString.AppendLine(string.Format("{0}: {1}", LOGFILE_TITLE_PARAMETER_LABEL_VALUE, _OutputLogSetting.ParameterSetting.WriteValue));
                envString.AppendLine(string.Empty);

                // Writing to SafetyEncoder parameters of resolution mode
                envString.AppendLine(string.Format("[{0}]", LOGFILE_TITLE_WRITING_RESOLUTION_MODE_PARAMETERS));
                // The write result line always comes first; the two selection lines after it
                // depend on this value.
                envString.AppendLine(string.Format("{0}: {1}", LOGFILE_TITLE_WRITE_RESULT, _OutputLogSetting.ResolutionModeParametersWriteResult));
                // This match is exact and case-sensitive, and a null result throws
                // NullReferenceException, which the catch below does not handle and rethrows.
                if (_OutputLogSetting.ResolutionModeParametersWriteResult.Equals("No writing"))
                {
                    // Since mode parameters were not written, output the write result as the content of the safety function application selection and encoder use selection.
                    envString.AppendLine(string.Format("{0}: {1}", LOGFILE_TITLE_SAFETY_FUNCTION_APPLICATION_SELECTION, _OutputLogSetting.ResolutionModeParametersWriteResult));
                    // Both selection lines repeat the write result text, so the selection values
                    // are ignored in this case.
                    envString.AppendLine(string.Format("{0}: {1}", LOGFILE_TITLE_ENCODER_USAGE_SELECTION, _OutputLogSetting.ResolutionModeParametersWriteResult));
                }
                else
                {
                    // The selection values are only written when the mode parameters were written.
                    envString.AppendLine(string.Format("{0}: {1}", LOGFILE_TITLE_SAFETY_FUNCTION_APPLICATION_SELECTION, _OutputLogSetting.SafetyFunctionApplicationSelection));
                    envString.AppendLine(string.Format("{0}: {1}", LOGFILE_TITLE_ENCODER_USAGE_SELECTION, _OutputLogSetting.EncoderUsageSelection));
                }
                // The final blank line ends the last block in the same way as the others.
                envString.AppendLine(string.Empty);

                // WriteAllText replaces any file of the same name; if an earlier log at this path
                // is read-only, the write fails with UnauthorizedAccessException and the result is
                // NG.
                System.IO.File.WriteAllText(filePath, envString.ToString());

                // File is set to read-only.
                System.IO.File.SetAttributes(filePath, System.IO.File.GetAttributes(filePath) | System.IO.FileAttributes.ReadOnly);

                // OK is returned only after both the write and the read-only flag have succeeded.
                return OutputLogModel.OutputLogResult.OK;
            }
            catch (Exception ex)
            {
                // Only file, path, argument and access failures become NG; every other exception
                // is rethrown with its original stack trace.
                if (ex is ArgumentException ||
                    ex is ArgumentNullException ||
                    ex is ArgumentOutOfRangeException ||
                    ex is System.IO.DirectoryNotFoundException ||
                    ex is System.IO.FileNotFoundException ||
                    ex is System.IO.IOException ||
                    ex is NotSupportedException ||
                    ex is System.IO.PathTooLongException ||
                    ex is System.Security.SecurityException ||
                    ex is UnauthorizedAccessException)
                    return OutputLogModel.OutputLogResult.NG;
                // A bare throw keeps the original stack trace.
                throw;
            }
        }

        #endregion

        #region type
        /// <summary>
        /// Process result of output log file
        /// </summary>
        public enum EncoderOutputLogResult
        {
            /// <summary>
            /// Normal
            /// </summary>
            OK,

            /// <summary>
            /// Failure
            /// </summary>
            NG
        }

        /// <summary>
        /// Created environment of output log file
        /// </summary>
        public class EncoderOutputLogSetting
        {
            /// <summary>
            /// Write time
            /// </summary>
            public DateTime WriteTime { get; set; }

            /// <summary>
            /// User name
            /// </summary>
            public string UserID { get; set; }

            /// <summary>
            /// Processing result of encoder resolution mode parameter writing
            /// </summary>
            public string ResolutionModeParametersWriteResult { get; set; }

            /// <summary>
            /// Safety Function Application Selection
            /// </summary>
            public string SafetyFunctionApplicationSelection { get; set; }

            /// <summary>
            /// Encoder use selection
            /// </summary>
            public string EncoderUsageSelection { get; set; }

            /// <summary>
            /// Parameter environment
            /// </summary>
            public EncoderParameterSetting ParameterSetting { get; set; } = new EncoderParameterSetting();

            /// <summary>
            /// Motor information
            /// </summary>
            public EncoderProductSetting MotorSetting { get; set; } = new EncoderProductSetting();

            /// <summary>
            /// Encoder information
            /// </summary>
            public EncoderProductSetting EncoderSetting { get; set; } = new EncoderProductSetting();
        }

        /// <summary>
        /// Environment of the parameters created
        /// </summary>
        public class EncoderParameterSetting
        {
            /// <summary>
            /// Unsafe address
            /// </summary>
            public string UnsafeAddress { get; set; }

            /// <summary>
            /// Parameter number
            /// </summary>
            public string ParameterNumber { get; set; }

            /// <summary>
            /// Parameter name
            /// </summary>
            public string ParameterName { get; set; }

            /// <summary>
            /// Written value
            /// </summary>
            public string WriteValue { get; set; }
        }

        /// <summary>
        /// Information of the product which are motor and encoder created environment
        /// </summary>
        public class EncoderProductSetting
        {
            /// <summary>
            /// Model
            /// </summary>
            public string Model { get; set; }

            /// <summary>
            /// Number
            /// </summary>
            public string Number { get; set; }

            /// <summary>
            /// Software version
            /// </summary>
            public string SoftwareVersion { get; set; }

            /// <summary>
            /// Safety Encoder software version
            /// </summary>
            public string SafetyEncoderSoftwareVersion { get; set; }
        }
        #endregion
    }
}
