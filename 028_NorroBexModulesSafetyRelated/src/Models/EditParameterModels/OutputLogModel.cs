/*
 * Builds a plain-text record of a parameter write and saves it as a read-only file. An
 * OutputLogModel is created with an OutputLogSetting snapshot. GetLogFileName derives a file name
 * from the snapshot's WriteTime. SaveLogFile renders the snapshot and a caller comment into
 * bracketed sections, writes them to the given path and marks the file read-only. Expected I/O,
 * path and argument failures come back as OutputLogResult.NG instead of being thrown, and the
 * IsError extension turns that result into a boolean for callers.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Security;
using NorroBex.Infrastructure.Interfaces;
using Microsoft.Practices.Unity;
using NorroBex.Modules.SafetyRelated.Interfaces.EditParameterInterfaces.ModelInterfaces;

namespace NorroBex.Modules.SafetyRelated.Models.EditParameterModels
{
    /// <summary>
    /// ログファイル出力用モデル
    /// </summary>
    public class OutputLogModel : IOutputLogModel
    {
        /// <summary>
        /// 項目名_書き込み日時
        /// </summary>
        public const string LOGFILE_TITLE_DATETIME = "Date and time of writing";

        /// <summary>
        /// 項目名_ユーザIDログイン
        /// </summary>
        public const string LOGFILE_TITLE_USERID = "User ID";

        /// <summary>
        /// 項目名_パラメータ種類バージョン
        /// </summary>
        public const string LOGFILE_TITLE_PARAMETER_VERSION = "Parameter Version";

        /// <summary>
        /// 項目名_開発用情報
        /// </summary>
        public const string LOGFILE_TITLE_ENGINEERING_INFORMATION = "Engineering Information";

        /// <summary>
        /// 項目名_パラメータ格納コンテナバージョン
        /// </summary>
        public const string LOGFILE_TITLE_CONTAINER_FILE_VERSION = "Container File Version";

        /// <summary>
        /// 項目名_パラメータ格納コンテナファイル名
        /// </summary>
        public const string LOGFILE_TITLE_CONTAINER_FILE_NAME = "Container File Name";

        /// <summary>
        /// 項目名_変換元パラメータ格納コンテナバージョン
        /// </summary>
        public const string LOGFILE_TITLE_ORIGINAL_CONTAINER_FILE_VERSION = "Source Container File Version";

        /// <summary>
        /// 項目名_変換元パラメータ格納コンテナファイル名
        /// </summary>
        public const string LOGFILE_TITLE_ORIGINAL_CONTAINER_FILE_NAME = "Source Container File Name";

        /// <summary>
        /// 項目名_コメント
        /// </summary>
        public const string LOGFILE_TITLE_COMMENT = "Comment";

        /// <summary>
        /// 項目名_形式
        /// </summary>
        public const string LOGFILE_TITLE_ASMX_MODEL_NAME = "Model";

        /// <summary>
        /// 項目名_シリアル番号
        /// </summary>
        public const string LOGFILE_TITLE_ASMX_SERIAL_NUMBER = "Serial Number";

        /// <summary>
        /// 項目名_ソフトウェアバージョン
        /// </summary>
        public const string LOGFILE_TITLE_ASMX_SOFTWARE_VERSION = "SW Ver";

        /// <summary>
        /// 項目名_分解能モードパラメータ書き込み
        /// </summary>
        public const string LOGFILE_TITLE_WRITING_RESOLUTION_MODE_PARAMETERS = "Writing resolution mode parameters";

        /// <summary>
        /// 項目_書き込み結果
        /// </summary>
        public const string LOGFILE_TITLE_WRITE_RESULT = "State";

        /// <summary>
        /// 項目名_安全機能適用選択
        /// </summary>
        public const string LOGFILE_TITLE_SAFETY_FUNCTION_APPLICATION_SELECTION = "Safety Function Application Selection";

        /// <summary>
        /// 項目名_エンコーダ搭載選択
        /// </summary>
        public const string LOGFILE_TITLE_ENCODER_USAGE_SELECTION = "Encoder Usage Selection";

        /// <summary>
        /// パラメータデータ情報
        /// </summary>
        public const string LOGFILE_TITLE_PARAMETER_DATA = "Information of Parameter Data";

        /// <summary>
        /// DIコンテナ
        /// </summary>
        private readonly IUnityContainer _Container;

        /// <summary>
        /// コンポーネントID
        /// </summary>
        private readonly uint _ComponentId;

        /// <summary>
        /// ログファイル出力初期化情報
        /// </summary>
        private readonly OutputLogSetting _OutputLogSetting;

        /// <summary>
        /// コンポーネントサービス
        /// </summary>
        private readonly IComponentService _ComponentService;

        /// <summary>
        /// サーボドライバーサービス
        /// </summary>
        private readonly IFunctionServo _FunctionServo;

        /// <summary>
        /// リソース管理サービス
        /// </summary>
        private readonly IResourceService _ResourceService;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="container">DIコンテナ</param>
        /// <param name="componentId">コンポーネントID</param>
        /// <param name="outputLogSetting">ログファイル出力初期化情報</param>
        public OutputLogModel(IUnityContainer container, uint componentId, OutputLogSetting outputLogSetting)
        {
            // The container is kept along with the other arguments. The settings object is stored
            // by reference, not copied, so any change a caller makes to it before SaveLogFile runs
            // shows up in the written log.
            _Container = container;
            _ComponentId = componentId;
            _OutputLogSetting = outputLogSetting;
            // The three services are resolved eagerly here. If the container cannot resolve one of
            // them, construction fails instead of a later save.
            _ComponentService = container.Resolve<IComponentService>();
            _FunctionServo = _Container.Resolve<IFunctionServo>();
            _ResourceService = container.Resolve<IResourceService>();
        }

        /// <summary>
        /// ログファイル名取得
        /// </summary>
        /// <returns>ログファイル名</returns>
        public string GetLogFileName()
        {
            // The name is the WriteTime stamp as fourteen digits (four-digit year, month, day,
            // then 24-hour hours, minutes and seconds) followed by ".log". It has no user or
            // device part, so two settings with the same WriteTime second produce the same name.
            return string.Format("{0:yyyyMMddHHmmss}.log",
                _OutputLogSetting.WriteTime
            );
        }

        /// <summary>
        /// ログファイル保存
        /// </summary>
        /// <param name="filePath">ファイルパス</param>
        /// <param name="comment">コメント</param>
        /// <returns>処理結果</returns>
        public OutputLogResult SaveLogFile(string filePath, string comment)
        {
            // Building the text, writing the file and setting its attribute all sit in one try, so
            // a failure at either disk step gives NG. The whole text is assembled in memory first
            // and nothing touches the disk until WriteAllText.
            try
            {
                // Every section has the same shape: a "[Title]" header line, its value lines, then
                // one blank line. A new section should follow this shape so it matches the rest of
                // the file.
                StringBuilder log = new StringBuilder();

                log.AppendLine(string.Format("[{0}]", LOGFILE_TITLE_DATETIME));
                // The time is written with DateTime's default ToString, so this text follows the
                // current culture, unlike the fixed pattern used for the file name.
                log.AppendLine(string.Format("{0}", _OutputLogSetting.WriteTime));
                log.AppendLine(string.Empty);

                log.AppendLine(string.Format("[{0}]", LOGFILE_TITLE_USERID));
                log.AppendLine(string.Format("{0}", _OutputLogSetting.UserID));
                log.AppendLine(string.Empty);

                log.AppendLine(string.Format("[{0}]", LOGFILE_TITLE_PARAMETER_VERSION));
                log.AppendLine(string.Format("{0}", _OutputLogSetting.ParameterVersion));
                log.AppendLine(string.Empty);

                log.AppendLine(string.Format("[{0}]", LOGFILE_TITLE_ENGINEERING_INFORMATION));
                // The engineering section differs from the others: it writes several "Name: value"
                // lines under one header. The container versions are ints and print in plain
                // decimal.
                log.AppendLine(string.Format("{0}: {1}", LOGFILE_TITLE_CONTAINER_FILE_VERSION, _OutputLogSetting.ConatinerFileVersion));
                log.AppendLine(string.Format("{0}: {1}", LOGFILE_TITLE_CONTAINER_FILE_NAME, _OutputLogSetting.ConatinerFileName));
                log.AppendLine(string.Format("{0}: {1}", LOGFILE_TITLE_ORIGINAL_CONTAINER_FILE_VERSION, _OutputLogSetting.OriginalConatinerFileVersion));
                log.AppendLine(string.Format("{0}: {1}", LOGFILE_TITLE_ORIGINAL_CONTAINER_FILE_NAME, _OutputLogSetting.OriginalConatinerFileName));
                log.AppendLine(string.Empty);

                log.AppendLine(string.Format("[{0}]", LOGFILE_TITLE_COMMENT));
                // A null comment gives an empty value line, because string.Format renders a null
                // argument as empty text.
                log.AppendLine(string.Format("{0}", comment));
                log.AppendLine(string.Empty);

                log.AppendLine(string.Format("[{0}]", LOGFILE_TITLE_ASMX_MODEL_NAME));
                log.AppendLine(string.Format("{0}", _OutputLogSetting.AsmxModelName));
                log.AppendLine(string.Empty);

                log.AppendLine(string.Format("[{0}]", LOGFILE_TITLE_ASMX_SERIAL_NUMBER));
                log.AppendLine(string.Format("{0}", _OutputLogSetting.AsmxSerialNumber));
                log.AppendLine(string.Empty);

                log.AppendLine(string.Format("[{0}]", LOGFILE_TITLE_ASMX_SOFTWARE_VERSION));
                log.AppendLine(string.Format("{0:X8}", _OutputLogSetting.AsmxSoftwareVersion));
                log.AppendLine(string.Empty);

                log.AppendLine(string.Format("[{0}]", LOGFILE_TITLE_WRITING_RESOLUTION_MODE_PARAMETERS));
                // The write result is printed as given, and the next line's comparison then
                // decides where the two selection values come from.
                log.AppendLine(string.Format("{0}: {1}", LOGFILE_TITLE_WRITE_RESULT, _OutputLogSetting.ResolutionModeParametersWriteResult));
                // Equals is called on the property itself, so a null write result throws
                // NullReferenceException. That type is not in the catch filter, so it reaches the
                // caller. The match against "No writing" is an exact, case-sensitive ordinal
                // comparison. When it matches, both selection lines repeat that same text instead
                // of the stored selections.
                if (_OutputLogSetting.ResolutionModeParametersWriteResult.Equals("No writing"))
                {
                    // In this branch, for example, the section reads "State: No writing", "Safety
                    // Function Application Selection: No writing" and "Encoder Usage Selection: No
                    // writing".
                    log.AppendLine(string.Format("{0}: {1}", LOGFILE_TITLE_SAFETY_FUNCTION_APPLICATION_SELECTION, _OutputLogSetting.ResolutionModeParametersWriteResult));
                    log.AppendLine(string.Format("{0}: {1}", LOGFILE_TITLE_ENCODER_USAGE_SELECTION, _OutputLogSetting.ResolutionModeParametersWriteResult));
                }
                else
                {
                    // In this branch the stored selection strings are written as they are, and a
                    // null selection prints as an empty value after the colon.
                    log.AppendLine(string.Format("{0}: {1}", LOGFILE_TITLE_SAFETY_FUNCTION_APPLICATION_SELECTION, _OutputLogSetting.SafetyFunctionApplicationSelection));
                    log.AppendLine(string.Format("{0}: {1}", LOGFILE_TITLE_ENCODER_USAGE_SELECTION, _OutputLogSetting.EncoderUsageSelection));
                }
                log.AppendLine(string.Empty);

                log.AppendLine(string.Format("[{0}]", LOGFILE_TITLE_PARAMETER_DATA));
                // Each DataSettings entry becomes one line of four fields separated by single
                // spaces, and the lines are joined with the platform newline. For example, an
                // entry with category "A", constant "B", name "C" and value 5 gives "A B C 5". An
                // empty array yields one blank line before the section's own blank line. A null
                // array makes Select throw ArgumentNullException, which the filter turns into NG.
                log.AppendLine(string.Format("{0}",
                    string.Join(System.Environment.NewLine,
                        _OutputLogSetting.DataSettings.Select(
                            x => string.Format("{0} {1} {2} {3}",
                                x.DispCategoryName,
                                x.DispUserConstant,
                                x.DispParameterName,
                                x.ServoVal
                            )
                        )
                    )
                ));
                // This trailing blank line ends the last section, so the file ends with an empty
                // line.
                log.AppendLine(string.Empty);

                // WriteAllText creates the file or overwrites an existing one, using UTF-8 without
                // a byte order mark. If an earlier save left a read-only file at the same path,
                // this throws UnauthorizedAccessException and the method returns NG. A second
                // SaveLogFile to the same path with the same model therefore fails.
                File.WriteAllText(filePath, log.ToString());
                // ReadOnly is combined with the file's existing attributes, so flags such as
                // Archive are kept. It is applied only after the write has succeeded.
                File.SetAttributes(filePath, File.GetAttributes(filePath) | FileAttributes.ReadOnly);
                // OK means the text was written and the attribute set; nothing is read back to
                // confirm the file's contents.
                return OutputLogResult.OK;
            }
            catch (Exception ex) when (ex is ArgumentException
                                    || ex is ArgumentNullException
                                    || ex is ArgumentOutOfRangeException
                                    || ex is DirectoryNotFoundException
                                    || ex is FileNotFoundException
                                    || ex is IOException
                                    || ex is NotSupportedException
                                    || ex is PathTooLongException
                                    || ex is SecurityException
                                    || ex is UnauthorizedAccessException
            )
            {
                // Only the exception types listed in the filter become NG. Any other exception
                // type propagates out of SaveLogFile, and a file written just before such a
                // failure stays on disk.
                return OutputLogResult.NG;
            }
        }

        #region 初期化情報

        /// <summary>
        /// ログファイル出力初期化情報
        /// </summary>
        public class OutputLogSetting
        {
            /// <summary>
            /// 書き込み時刻
            /// </summary>
            public DateTime WriteTime { get; set; }
            /// <summary>
            /// SafetyサーボドライバーログインユーザID
            /// </summary>
            public string UserID { get; set; }

            /// <summary>
            /// パラメータ種類バージョン
            /// </summary>
            public string ParameterVersion { get; set; }

            /// <summary>
            /// パラメータ格納コンテナバージョン
            /// </summary>
            public int ConatinerFileVersion { get; set; }

            /// <summary>
            /// パラメータ格納コンテナのファイル名
            /// </summary>
            public string ConatinerFileName { get; set; }

            /// <summary>
            /// 変換元パラメータ格納コンテナバージョン
            /// </summary>
            public int OriginalConatinerFileVersion { get; set; }

            /// <summary>
            /// 変換元パラメータ格納コンテナのファイル名
            /// </summary>
            public string OriginalConatinerFileName { get; set; }

            /// <summary>
            /// パラメータデータ情報
            /// </summary>
            public CheckParameterValueModel.CheckParameterDataSetting[] DataSettings { get; set; }

            /// <summary>
            /// 形式
            /// </summary>
            public string AsmxModelName { get; set; }

            /// <summary>
            /// シリアル番号
            /// </summary>
            public string AsmxSerialNumber { get; set; }

            /// <summary>
            /// ソフトウェアバージョン
            /// </summary>
            public string AsmxSoftwareVersion { get; set; }

            /// <summary>
            /// 分解能モードパラメータ書き込み
            /// </summary>
            public string ResolutionModeParametersWriteResult { get; set; }

            /// <summary>
            /// 安全機能適用選択
            /// </summary>
            public string SafetyFunctionApplicationSelection { get; set; }

            /// <summary>
            /// エンコーダ搭載選択
            /// </summary>
            public string EncoderUsageSelection { get; set; }
        }
        #endregion
        #region 処理結果

        /// <summary>
        /// ログファイル出力処理結果
        /// </summary>
        public enum OutputLogResult
        {
            /// <summary>
            /// 正常
            /// </summary>
            OK,

            /// <summary>
            /// 異常
            /// </summary>
            NG,
        }

        #endregion
    }
    #region 拡張メソッド

    /// <summary>
    /// ログファイル出力処理結果拡張メソッドクラス
    /// </summary>
    public static class OutputLogResultExtension
    {
        /// <summary>
        /// ログファイル出力エラーチェックメソッド
        /// </summary>
        /// <param name="result">チェック対象の処理結果</param>
        /// <returns>比較結果</returns>
        public static bool IsError(this OutputLogModel.OutputLogResult result)
        {
            // Any value other than OK counts as an error. That includes NG and any integer cast to
            // the enum outside its defined members.
            return result != OutputLogModel.OutputLogResult.OK;
        }
    }
    #endregion
}
