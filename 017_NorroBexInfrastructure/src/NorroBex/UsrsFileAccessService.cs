/*
 * Reads and writes user parameter files as comma-separated Shift_JIS text, either on disk or
 * through the project's per-component temp-file store. On the read path, ReadFileData or
 * ReadProjectData hands a StreamReader to ReadFile, which turns each non-empty line into a
 * UsrsFileData entry. GetFileDataInfo then builds a UsrsFileDataInfo from those entries through
 * key lookups (GetValue, GetValueList and GetAxisKey for per-axis keys). On the write path,
 * WriteFileData or WriteProjectData hands a StreamWriter to WriteFile, which emits header, servo,
 * option, axis, parameter and custom-group lines. Option values use 65535 as a "none" marker, and
 * reader and writer convert it to and from 0 so values survive a round trip.
 */
using Microsoft.Practices.Unity;
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using NorroBex.Infrastructure;
using NorroBex.Infrastructure.Interfaces;

namespace NorroBex
{
    /// <summary>
    ///  User Pram File.（*.usr、*.usrs）
    /// </summary>
    public class UsrsFileAccessService : IUsrsFileService
    {
        /// <summary>
        /// Supplies the size, read and write calls for per-component temp files; ReadProjectData
        /// and WriteProjectData go through it instead of the file system.
        /// </summary>
        private readonly NorroBex.Infrastructure.Interfaces.IFunctionProject _functionProject;
        /// <summary>
        /// Used only to fill the Made-by header line with the application title.
        /// </summary>
        private readonly NorroBex.Infrastructure.Interfaces.IApplicationInfoService _appService;
        /// <summary>
        /// Used while reading SERVO-ID to look up the series ID, which then decides how OP-ID,
        /// OP-YMOD and OP-SOFT are read.
        /// </summary>
        private NorroBex.Infrastructure.Interfaces.IFunctionServo  _functionServo;

        /// <summary>
        /// OPTION CARD ID （65533 : B_NONE1）
        /// </summary>
        private const UInt32 DEF_OPTIONID = 65533;
        /// <summary>
        /// OPTION CARD ID （65535 : B_NONE）
        /// </summary>
        private const UInt32 DEF_OPTIONCARD_NONE = 65535;
        /// <summary>
        /// SVA_SGD7建設中対応（SGD7C )
        /// </summary>
        private const UInt32 SERVOID_SGD7C = 120;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="container">IUnityContainer</param>
        public UsrsFileAccessService(IUnityContainer container)
        {
            // All three dependencies are resolved once when the service is built, so later calls
            // never go back to the container.
            _functionProject = container.Resolve<NorroBex.Infrastructure.Interfaces.IFunctionProject>();
            _appService = container.Resolve<NorroBex.Infrastructure.Interfaces.IApplicationInfoService>();
            _functionServo = container.Resolve<NorroBex.Infrastructure.Interfaces.IFunctionServo>();
        }

        #region Implementation of IUsrsFileService

        /// <summary>
        /// ファイル形式判定
        /// </summary>
        /// <param name="filePath">パラメータ格納ファイル・フルパス</param>
        /// <returns>パラメータファイル種別</returns>
        public ParameterFileType CheckFileType(string filePath)
        {
            // Anything not matched below, including a path with no extension, stays Other.
            ParameterFileType type = ParameterFileType.Other;
            string extend = string.Empty;

            // ファイル拡張子
            extend = Path.GetExtension(filePath);

            // Path.GetExtension keeps the leading dot and the original case, and the switch
            // compares exactly: "a.usrs" gives ".usrs" and Usrs, while "a.USRS" matches neither
            // case and returns Other.
            if (!string.IsNullOrEmpty(extend))
            {
                switch (extend)
                {
                    // USRS形式
                    case ".usrs":
                        type = ParameterFileType.Usrs;
                        break;
                    // USR形式
                    case ".usr":
                        type = ParameterFileType.Usr;
                        break;
                }
            }

            return type;
        }

        /// <summary>
        /// パラメータ格納ファイル（ファイルから読込み）
        /// </summary>
        /// <param name="filePath">パラメータ格納ファイル・フルパス</param>
        /// <param name="fileData">ファイルデータリスト.</param>
        /// <returns>true: 成功, false: 失敗</returns>
        public bool ReadFileData(string filePath, out List<UsrsFileData> fileData)
        {
            // Stays false unless ReadFile completes; any exception from opening, decoding or
            // parsing is caught below, so callers only see false.
            bool ret = false;
            FileStream fs = null;
            StreamReader reader = null;

            fileData = null;

            try
            {
                // ファイルOpen
                fs = new FileStream(filePath, FileMode.Open, FileAccess.Read, FileShare.None);
                if (fs != null)
                {
                    // Shift_JIS is used for every read and write in this class, so text written by
                    // WriteFile decodes back to the same characters here.
                    reader = new StreamReader(fs, Encoding.GetEncoding("Shift_JIS"));
                    if (reader != null)
                    {
                        ret = ReadFile(reader, out fileData);
                    }
                }
            }
            catch
            {
                // After an exception ret is still false; fileData may already hold the list
                // ReadFile created, because an out parameter is written through to the caller's
                // variable directly.
                ;
            }

            //  close処理
            if (fs != null) fs.Close();

            return ret;
        }

        /// <summary>
        /// パラメータ格納ファイル（プロジェクトから読込み）
        /// </summary>
        /// <param name="compornentId">コンポーネントID</param>
        /// <param name="filePath">パラメータ格納ファイル・フルパス</param>
        /// <param name="fileData">ファイルデータリスト.</param>
        public bool ReadProjectData(UInt32 compornentId, string filePath, out List<UsrsFileData> fileData)
        {
            // Returns false with fileData null when the project reports size 0 for this component
            // and path, or when ReadTmpFile fails. The buffer is sized exactly from GetSizeTmpFile
            // before the read.
            bool ret = false;
            int iSize =0;
            byte[] bBuf = null;
            MemoryStream ms = null;
            StreamReader reader = null;

            fileData = null;

            // サイズ取得
            iSize = _functionProject.GetSizeTmpFile((int)compornentId, filePath);
            // A size of zero is treated as no file, so no buffer is allocated and nothing is
            // parsed.
            if (0 != iSize)
            {
                // サイズ分の領域を確保
                bBuf = new byte[iSize];

                // プロジェクトからパラメータ格納ファイルを取得
                if (_functionProject.ReadTmpFile((int)compornentId, filePath, ref bBuf))
                {
                    // ストリーム読込み
                    ms = new MemoryStream(bBuf);
                    if (ms != null)
                    {
                        // バイトの配列から、ストリームリーダーを新しくインスタンス化
                        reader = new StreamReader(ms, Encoding.GetEncoding("Shift_JIS"));
                        if (reader != null)
                        {
                            // Only the parsing step is inside this try; an exception from
                            // GetSizeTmpFile or ReadTmpFile reaches the caller.
                            try
                            {
                                // 行データから、ファイルデータ読込み
                                ret = ReadFile(reader, out fileData);
                            }
                            catch
                            {
                                ;
                            }
                        }
                    }
                }
            }

            //  close処理
            if (reader != null) reader.Close();

            return ret;
        }

        /// <summary>
        /// パラメータ格納ファイル（ファイルへ書込み）
        /// </summary>
        /// <param name="filePath">パラメータ格納ファイル・フルパス</param>
        /// <param name="data">パラメータ格納ファイル情報</param>
        public bool WriteFileData(string filePath, UsrsFileDataInfo data)
        {
            // FileMode.Create below truncates any existing file at filePath before WriteFile
            // starts, and FileShare.None keeps other opens out while it is written.
            bool ret = false;
            FileStream fs = null;
            StreamWriter writer = null;

            try
            {
                // ファイルOpen
                fs = new FileStream(filePath, FileMode.Create, FileAccess.Write, FileShare.None);
                if (fs != null)
                {
                    writer = new StreamWriter(fs, Encoding.GetEncoding("Shift_JIS"));
                    if (writer != null)
                    {
                        // WriteFile returns true once every line is written; an exception from it
                        // is caught below and leaves ret false.
                        ret = WriteFile(writer, data);
                    }
                }
            }
            catch
            {
                ;
            }

            //  close処理
            if (fs != null) fs.Close();

            return ret;
        }

        /// <summary>
        /// パラメータ格納ファイル（プロジェクトへ書込み）
        /// </summary>
        /// <param name="compornentId">コンポーネントID</param>
        /// <param name="filePath">パラメータ格納ファイル・フルパス</param>
        /// <param name="data">パラメータ格納ファイル情報</param>
        public bool WriteProjectData(UInt32 compornentId, string filePath, UsrsFileDataInfo data)
        {
            // The project store takes a byte array, so the text is first written to a temporary
            // file with the same Shift_JIS writer and then read back as raw bytes for
            // WriteTmpFile.
            bool ret = false;
            string path = string.Empty;
            FileStream fs = null;
            StreamWriter writer = null;
            byte[] bBuff = null;

            try
            {
                // テンポラリファイル名取得
                path = Path.GetTempFileName();

                // ファイルOpen
                fs = new FileStream(path, FileMode.Create, FileAccess.Write, FileShare.None);
                if (fs != null)
                {
                    writer = new StreamWriter(fs, Encoding.GetEncoding("Shift_JIS"));
                    if (writer != null)
                    {
                        // テンポラリファイルにデータ設定
                        ret = WriteFile(writer, data);
                        if (ret)
                        {
                            // テンポラリファイルからプロジェクトに設定
                            fs.Close();
                            // fs is closed first because it was opened with FileShare.None, and
                            // opening the same path again while it is open would throw. The
                            // AutoFlush set in WriteFile has already pushed every line to the
                            // file, so closing the stream under the writer loses nothing.
                            fs = new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.None);
                            if (fs != null)
                            {
                                // The whole file is read in one call sized from fs.Length, and
                                // WriteTmpFile gets that buffer with its length; its result
                                // replaces the true from WriteFile.
                                bBuff = new byte[fs.Length];
                                fs.Read(bBuff, 0, bBuff.Length);
                                ret = _functionProject.WriteTmpFile((int)compornentId, filePath, bBuff, bBuff.Length);
                            }
                        }
                    }
                }
            }
            catch
            {
                ;
            }

            //  close処理
            if (fs != null) fs.Close();

            // テンポラリファイルの削除
            if (!string.IsNullOrEmpty(path)) File.Delete(path);

            return ret;
        }

        /// <summary>
        /// ファイルデータ情報
        /// </summary>
        /// <param name="fileData">ファイルデータ</param>
        /// <param name="dataInfo">ファイルデータ情報</param>
        /// <returns>true: 成功, false: 失敗</returns>
        public bool GetFileDataInfo(List<UsrsFileData> fileData, out UsrsFileDataInfo dataInfo)
        {
            // A null list returns false with dataInfo null. Otherwise the result of
            // CreateFileDataInfo is passed through, and dataInfo is then a new object even when
            // building fails.
            bool ret = false;
            dataInfo = null;

            if (fileData != null)
            {
                // ファイル情報作成
                ret = CreateFileDataInfo(fileData, out dataInfo);
            }
            return ret;
        }

        /// <summary>
        /// ファイルデータ取得
        /// </summary>
        /// <param name="key">検索キー</param>
        /// <param name="fileData">ファイルデータ</param>
        /// <returns>検索値</returns>
        public string[] GetValue(string key, List<UsrsFileData> fileData)
        {
            // Only the first entry with a matching key is used, and later duplicates are ignored.
            // The result is null when the list is null or the key is absent, and every Create*
            // reader checks for null before indexing it.
            string[] vaule = null;
            if (fileData != null)
            {
                // Keys are compared with string ==, which is ordinal and case-sensitive, so
                // "Access-Level" would not match "ACCESS-LEVEL".
                if (fileData.Exists((x) => x.Key == key))
                {
                    vaule = fileData.Find((x) => x.Key == key).Value;
                }
            }
            return vaule;
        }

        /// <summary>
        /// ファイルデータ取得
        /// </summary>
        /// <param name="key">検索キー</param>
        /// <param name="fileData">ファイルデータ</param>
        /// <returns>検索値</returns>
        public IList<UsrsFileData> GetValueList(string key, List<UsrsFileData> fileData)
        {
            // Returns every matching entry in file order, or null rather than an empty list when
            // nothing matches. CreateParameterInfo relies on that order to pair the i-th UserPrm
            // line with parameter i.
            List<UsrsFileData> ret = null;
            if (fileData != null)
            {
                if (fileData.Exists((x) => x.Key == key))
                {
                    ret = new List<UsrsFileData>(fileData.FindAll((x) => x.Key == key));
                }
            }
            return ret;
        }

        /// <summary>
        /// Axis 0 uses the bare key and later axes get a one-based suffix: index 0 with "MOTOR-ID"
        /// gives "MOTOR-ID", and index 2 gives "MOTOR-ID-3". WriteFile and the per-axis readers
        /// both build their keys here, so written and read names stay in step.
        /// </summary>
        public string GetAxisKey(ushort index, string key)
        {
            string ret = string.Empty;
            if (index == 0)
            {
                ret = key;
            }
            else
            {
                ret = string.Format("{0}-{1}", key, (index + 1));
            }

            return ret;
        }

        /// <summary>
        /// 特別対応：オプションIDチェック
        ///   OP N-ID と OPTIONカード情報はオプションなしは異なるため編集
        /// </summary>
        /// <param name="optionId"></param>
        public void CheckOptionId(ref UInt32 optionId)
        {
            // オプションRackの初期化情報
            if (optionId == DEF_OPTIONCARD_NONE)
            {
                // 65535 becomes 65533, and every other value, including 0, passes through
                // unchanged. CreateServoInfo applies this to each OPn-ID after parsing it.
                optionId = DEF_OPTIONID;
            }
        }

        #endregion

        #region function
        /// <summary>
        /// ファイル出力行から該当データを取得する
        /// </summary>
        /// <param name="lineData">ファイルデータ文字列</param>
        private string[] GetUsrsFileLineDataList(string lineData)
        {
            // The split is on plain commas with no quoting. A comma inside a comment or name
            // becomes extra fields, which the comment reader joins back together.
            return lineData.Split(',');
        }
        /// <summary>
        /// ファイル出力行から該当データを取得する
        /// </summary>
        /// <param name="reader">ファイル読み込みデータ</param>
        private bool ReadFile(StreamReader reader, out List<UsrsFileData> dataList)
        {
            // Returns true whenever it finishes; problems surface only as exceptions, which the
            // public readers catch.
            bool ret = false;
            dataList = new List<UsrsFileData>();

            // Peek returns -1 at the end of the stream, so ReadLine inside the loop never returns
            // null.
            while (0 <= reader.Peek())
            {
                string lineData = reader.ReadLine();
                // Only truly empty lines are skipped; a line of spaces is still split and added as
                // an entry. Entries keep file order, which GetValue and GetValueList depend on.
                if (lineData != string.Empty)
                {
                    string[] arrLine = GetUsrsFileLineDataList(lineData);
                    UsrsFileData data = new UsrsFileData(arrLine);
                    dataList.Add(data);
                }
            }
            ret = true;
            return ret;
        }
        /// <summary>
        /// ファイルデータを書き込む
        /// </summary>
        /// <param name="writer">ファイル書き込み先</param>
        private bool WriteFile(StreamWriter writer, UsrsFileDataInfo data)
        {
            // Each WriteLine reaches the stream at once. The callers close only the FileStream and
            // never the writer, so without AutoFlush the lines still buffered in the writer would
            // not reach the file.
            writer.AutoFlush = true;
            // Each line is a key, a comma and a value. The header records format version 3, the
            // fixed file-type text, the application title and the time; CreateFileInfo reads these
            // back only as strings.
            string buff = "File-Spec";
            buff += ",";
            buff += 3;
            writer.WriteLine(buff);

            buff = "FileType";
            buff += ",";
            buff += "User Parameters Data File";
            writer.WriteLine(buff);

            buff = "Made-by";
            buff += ",";
            buff += _appService.GetApplicationTitle();
            writer.WriteLine(buff);

            buff = "DateTime";
            buff += ",";
            // DateTime.Now.ToString() uses the current culture's format; the reader keeps this
            // value as text and never parses it back.
            buff += DateTime.Now.ToString();
            writer.WriteLine(buff);

            buff = "SERVO-TYPE";
            buff += ",";
            buff += data.ServoInfo.servo_str;
            writer.WriteLine(buff);

            buff = "SERVO-ID";
            buff += ",";
            buff += data.ServoInfo.servo;
            writer.WriteLine(buff);

            buff = "SERVO-YMOD";
            buff += ",";
            buff += data.ServoInfo.y_mod;
            writer.WriteLine(buff);

            buff = "SERVO-SPEC";
            buff += ",";
            // The model type is padded to at least two digits: 5 becomes "05", and 12 stays "12".
            // On read, SERVO-SPEC is parsed back to the number, and its raw text is also stored in
            // szServoBtoNo.
            buff += data.ServoInfo.y_mod_type.ToString().PadLeft(2, '0');
            writer.WriteLine(buff);
                
            buff = "SERVO-SOFT";
            buff += ",";
            // A version of 65535 (no value) is written as 0. CreateServoInfo turns 0 back into
            // 65535, so the value survives a round trip.
            if (data.ServoInfo.version == DEF_OPTIONCARD_NONE)
            {
                buff += 0;
            }
            else
            {
                buff += data.ServoInfo.version;
            }
            writer.WriteLine(buff);

            buff = "SERVO-CAPACITY";
            buff += ",";
            buff += data.ServoInfo.capacity;
            writer.WriteLine(buff);

            buff = "SerialNo";
            buff += ",";
            buff += data.BTOInfo.szServoSerialNo;
            writer.WriteLine(buff);

            buff = "BTOFlag";
            buff += ",";
            buff += data.BTOInfo.nBtoFlag;
            writer.WriteLine(buff);

            buff = "BTO-ID";
            buff += ",";
            buff += data.BTOInfo.szServoBtoNo;
            writer.WriteLine(buff);

            buff = "IS-SUPPORTED";
            buff += ",";
            buff += data.IsSupported;
            writer.WriteLine(buff);

            buff = "IS-EDITED";
            buff += ",";
            buff += data.IsEdited;
            writer.WriteLine(buff);

            buff = "MachineName";
            buff += ",";
            // MachineName is always written with an empty value.
            buff += string.Empty;
            writer.WriteLine(buff);

            buff = "OP-TYPE";
            buff += ",";
            buff += data.ServoInfo.option_str;
            writer.WriteLine(buff);

            buff = "OP-ID";
            buff += ",";
            buff += data.ServoInfo.option;
            writer.WriteLine(buff);

            buff = "OP-YMOD";
            buff += ",";
            buff += data.ServoInfo.op_y_mod;
            writer.WriteLine(buff);
                
            buff = "OP-SOFT";
            buff += ",";
            buff += data.ServoInfo.op_version;
            writer.WriteLine(buff);

            // A block of six lines is written for each element of clsOption, numbered from OP1;
            // the reader looks only for OP1 to OP3.
            for ( short i = 0; i < data.ServoInfo.clsOption.Length ; i++  )
            {
                buff = string.Format("OP{0}-TYPE", (i + 1));
                buff += ",";
                buff += data.ServoInfo.clsOption[i].option_str;
                writer.WriteLine(buff);

                buff = string.Format("OP{0}-TYPEID", (i + 1));
                buff += ",";
                buff += data.ServoInfo.clsOption[i].nType;
                writer.WriteLine(buff);

                buff = string.Format("OP{0}-ID", (i + 1));
                buff += ",";
                buff += data.ServoInfo.clsOption[i].option;
                writer.WriteLine(buff);

                buff = string.Format("OP{0}-YMOD", (i + 1));
                buff += ",";
                // For a present option (ID above 0 and below 65533), a model of 65535 is written
                // as 0. This reverses the correction in CreateServoInfo: for example, option 12
                // with op_y_mod 65535 writes "OP1-YMOD,0". An absent option writes its model
                // unchanged.
                if (data.ServoInfo.clsOption[i].option > 0 && data.ServoInfo.clsOption[i].option < DEF_OPTIONID && data.ServoInfo.clsOption[i].op_y_mod == DEF_OPTIONCARD_NONE)
                {
                    buff += 0;
                }
                else
                {
                    buff += data.ServoInfo.clsOption[i].op_y_mod;
                }
                writer.WriteLine(buff);

                buff = string.Format("OP{0}-YMODTYPE", (i + 1));
                buff += ",";
                buff += data.ServoInfo.clsOption[i].op_ymod_type.ToString().PadLeft(2, '0');
                writer.WriteLine(buff);
            
                buff = string.Format("OP{0}-SOFT", (i + 1));
                buff += ",";
                // The soft version follows the same rule: a present option with op_version 65535
                // is written as 0.
                if (data.ServoInfo.clsOption[i].option > 0 && data.ServoInfo.clsOption[i].option < DEF_OPTIONID && data.ServoInfo.clsOption[i].op_version == DEF_OPTIONCARD_NONE)
                {
                    buff += 0;
                }
                else
                {
                    buff += data.ServoInfo.clsOption[i].op_version;
                }
                writer.WriteLine(buff);
            }

            buff = "ACCESS-LEVEL";
            buff += ",";
            buff += data.AccessLevel;
            writer.WriteLine(buff);

            buff = "SpecVersion";
            buff += ",";
            buff += data.ServoInfo.spec_ver;
            writer.WriteLine(buff);

            buff = "AXIS-NUM";
            buff += ",";
            // AXIS-NUM sets how many axis blocks follow. AxisInfoList, CommentList and
            // ParameterList must each hold at least AxisCount entries, since the loop indexes all
            // three by axis.
            buff += data.AxisCount;
            writer.WriteLine(buff);

            for ( ushort i = 0; i < data.AxisCount ; i++  )
            {
                EvlavanServoAXIS_INFO axisInfo = data.AxisInfoList[i];
                CommentInfoData comment = data.CommentList[i];
                List<ParameterInfoData> paramList = data.ParameterList[i];

                // The first axis writes bare keys and later axes a suffix from GetAxisKey, so the
                // second axis writes "MOTOR-TYPE-2".
                buff = GetAxisKey(i, "MOTOR-TYPE");
                buff += ",";
                buff += axisInfo.motor_str;
                writer.WriteLine(buff);

                buff = GetAxisKey(i, "MOTOR-ID");
                buff += ",";
                buff += axisInfo.motor;
                writer.WriteLine(buff);

                buff = GetAxisKey(i, "MOTOR-SERIAL-NO");
                buff += ",";
                buff += axisInfo.motor_serial_no;
                writer.WriteLine(buff);
            
                buff = GetAxisKey(i, "ENCODER-ID");
                buff += ",";
                buff += axisInfo.encoder;
                writer.WriteLine(buff);
            
                buff = GetAxisKey(i, "ENCODER-SOFT");
                buff += ",";
                buff += axisInfo.en_version;
                writer.WriteLine(buff);
            
                buff = GetAxisKey(i, "ServoControlType");
                buff += ",";
                buff += axisInfo.sv_control_type;
                writer.WriteLine(buff);
            
                buff = GetAxisKey(i, "CompatibleMapNum");
                buff += ",";
                // CompatibleMapNum is the table length, 6, and the next line lists the table after
                // its key, "CompatibleMap,0,3,3,6,6,10" for the first axis. The same table is
                // written for every axis, and CreateAxisInfo does not read it back.
                buff += CompatibleMAP.Length;
                writer.WriteLine(buff);

                buff = GetAxisKey(i, "CompatibleMap");
                for (short j = 0; j < CompatibleMAP.Length; j++)
                {
                    buff += ",";
                    buff += CompatibleMAP[j].ToString();
                }
                writer.WriteLine(buff);

                buff = GetAxisKey(i, "CommentCnt");
                buff += ",";
                // CommentCnt is the comment's length in Shift_JIS bytes, not characters: "ab"
                // gives 2, and a single full-width kana also gives 2.
                buff += Encoding.GetEncoding("Shift_JIS").GetByteCount(comment.Comment).ToString();
                writer.WriteLine(buff);

                buff = GetAxisKey(i, "Comment"); ;
                buff += ",";
                // The text goes out as is, with no quoting; CreateCommentInfo reads this line back
                // with string.Join over the stored fields.
                buff += comment.Comment;
                writer.WriteLine(buff);

                buff = GetAxisKey(i, "ServoNameComment"); ;
                buff += ",";
                buff += comment.AxisComment;
                writer.WriteLine(buff);
            
                buff = GetAxisKey(i, "UserPrmCnt");
                buff += ",";
                buff += paramList.Count;
                // UserPrmCnt comes before the UserPrm lines, and CreateParameterInfo uses it to
                // decide how many of them to read.
                writer.WriteLine(buff);

                for ( int j = 0; j < paramList.Count ; j++  )
                {
                    // Each parameter line repeats the axis key and then four fields in the order
                    // number, value, size and BTO flag, as in "UserPrm,No,Value,Size,BTOFlag" for
                    // the first axis.
                    buff = GetAxisKey(i, "UserPrm");
                    buff += ",";
                    buff += paramList[j].No;
                    buff += ",";
                    buff += paramList[j].Value;
                    buff += ",";
                    buff += paramList[j].Size;
                    buff += ",";
                    buff += paramList[j].BTOFlag;
                    writer.WriteLine(buff);
                }
            }

            // After the axes comes a fixed custom section: a bare "Custom" line, a group count of
            // 1 and one empty group.
            buff = "Custom";
            writer.WriteLine(buff);


            buff = "CustomGroupNum";
            buff += ",";
            buff += 1;
            writer.WriteLine(buff);

            // gp_Boで、gp_Nを１つ固定で用意する。
            for (short i = 0; i < 1; i++)
            {
                // Writes "Gp1_Begin", then an empty GroupName and Num 0, then "Gp1_End".
                buff = string.Format("Gp{0}_Begin", (i+1));
                writer.WriteLine(buff);

                buff = "GroupName";
                buff += ",";
                buff += string.Empty;
                writer.WriteLine(buff);

                buff = "Num";
                buff += ",";
                buff += 0;
                writer.WriteLine(buff);

                buff = string.Format("Gp{0}_End", (i+1));
                writer.WriteLine(buff);
            }

            // Returns true in every case; a failure shows up only as an exception.
            return true;
        }

        /// <summary>
        /// 軸モーターシリーズ対応情報表 "CompatibleMap" 
        /// </summary>
        private static short[] CompatibleMAP = { 0, 3, 3, 6, 6, 10 };

        /// <summary>
        /// ファイルデータ情報作成
        /// </summary>
        /// <param name="dataList">ファイルデータ</param>
        /// <param name="info">ファイルデータ情報</param>
        /// <returns>true: 成功, false: 失敗</returns>
        private bool CreateFileDataInfo(List<UsrsFileData> dataList, out UsrsFileDataInfo info)
        {
            // Builds the info in order: header, then servo data, then one axis, comment and
            // parameter set per axis. ret becomes true after the servo data and goes back to false
            // if any axis step fails, stopping at that axis.
            bool ret = false;
            info = new UsrsFileDataInfo();
            FileHederData headerInfo;

            // ファイルヘッダ情報作成
            if (CreateFileInfo(dataList, out headerInfo))
            {
                info.SetFileInfo(headerInfo);

                // サーボ情報作成
                EvlavanServoAXIS_INFO servoInfo;
                EvlavanServoBTO_AXIS_INFO btoInfo;
                ushort accessLevel, axisCount;
                // The axisCount from CreateServoInfo drives the loop below. With AXIS-NUM missing
                // it is 1; with an unparseable value it is 0, which leaves no axes but still
                // returns true.
                if (CreateServoInfo(dataList, out servoInfo, out btoInfo, out accessLevel, out axisCount))
                {
                    info.SetServoInfo(servoInfo);
                    info.SetBTOInfo(btoInfo);
                    info.SetAccessLevel(accessLevel);
                    info.SetAxisCount(axisCount);
                    ret = true;

                    EvlavanServoAXIS_INFO axisInfo;
                    CommentInfoData commentInfo;
                    List<ParameterInfoData> paramInfo;

                    // 軸数分の情報作成
                    for (ushort i = 0; i < axisCount; i++)
                    {
                        if (!CreateAxisInfo(dataList, i, out axisInfo))
                        {
                            ret = false;
                            break;
                        }
                        if (!CreateCommentInfo(dataList, i, out commentInfo))
                        {
                            ret = false;
                            break;
                        }
                        if (!CreateParameterInfo(dataList, i, out paramInfo))
                        {
                            ret = false;
                            break;
                        }

                        // The three per-axis parts are set together, only after all three succeed,
                        // in axis order. This matches the index WriteFile uses for AxisInfoList,
                        // CommentList and ParameterList.
                        info.SetAxisInfo(axisInfo);
                        info.SetAxisComment(commentInfo);
                        info.SetAxisParam(paramInfo);
                    }
                }
            }

            return ret;
        }


        /// <summary>
        /// ファイルヘッダ情報作成
        /// </summary>
        /// <param name="dataList">ファイルデータ</param>
        /// <param name="info">ファイルヘッダ情報</param>
        /// <returns>true: 成功, false: 失敗</returns>
        private bool CreateFileInfo(List<UsrsFileData> dataList, out FileHederData info)
        {
            // Header values are kept as raw strings taken from the first field of each matching
            // entry, and each keeps its default when its key is absent. The method returns true in
            // every case.
            bool ret = false;
            string[] buff = null;
            info = new FileHederData();

            // ファイル仕様
            buff = GetValue("File-Spec", dataList);
            if (buff != null)
            {
                info.FileSpec = buff[0];
            }
            // ファイル種別
            buff = GetValue("FileType", dataList);
            if (buff != null)
            {
                info.FileType = buff[0];
            }
            // 作成元
            buff = GetValue("Made-by", dataList);
            if (buff != null)
            {
                info.MadeBy = buff[0];
            }
            // 作成日
            buff = GetValue("DateTime", dataList);
            if (buff != null)
            {
                info.DateTime = buff[0];
            }

            ret = true;

            return ret;
        }

        /// <summary>
        /// サーボ情報作成
        /// </summary>
        /// <param name="dataList">ファイルデータ</param>
        /// <param name="info">ファイルヘッダ情報</param>
        /// <returns>true: 成功, false: 失敗</returns>
        private bool CreateServoInfo(List<UsrsFileData> dataList, out EvlavanServoAXIS_INFO servoInfo, out EvlavanServoBTO_AXIS_INFO btoInfo, out ushort accessLevel, out ushort axisCount)
        {
            // Missing keys leave fields at the defaults of the new structures, and unparseable
            // numbers become 0. The method returns true in every case.
            bool ret = false;
            string[] buff = null;
            servoInfo = new EvlavanServoAXIS_INFO();
            btoInfo = new EvlavanServoBTO_AXIS_INFO();
            accessLevel = 0;
            axisCount = 0;

            // サーボタイプ
            buff = GetValue("SERVO-TYPE", dataList);
            if (buff != null)
            {
                servoInfo.servo_str = buff[0];
            }
            // サーボID
            buff = GetValue("SERVO-ID", dataList);
            if (buff != null)
            {
                if (!uint.TryParse(buff[0], out servoInfo.servo))
                {
                    servoInfo.servo = 0;
                }
                // lSeriesID is filled here and read by the OP-ID, OP-YMOD and OP-SOFT branches
                // below, so SERVO-ID must be handled before them. When SERVO-ID is absent,
                // lSeriesID keeps its default.
                _functionServo.YeGetSeriesIDIF(servoInfo.servo, ref servoInfo.lSeriesID);
            }
            // Model
            buff = GetValue("SERVO-YMOD", dataList);
            if (buff != null)
            {
                if (!uint.TryParse(buff[0], out servoInfo.y_mod))
                {
                    servoInfo.y_mod = 0;
                }
            }
            // MODEL TYPE
            buff = GetValue("SERVO-SPEC", dataList);
            if (buff != null)
            {
                // If a BTO-ID line is present, it replaces this text, because BTO-ID is read later
                // into the same field.
                btoInfo.szServoBtoNo = buff[0];    // S3はszServoBtoNoに格納。最終的に、szServoBtoNoを分割して、MODEL TYPEを取得する
                if (!uint.TryParse(buff[0], out servoInfo.y_mod_type))
                {
                    servoInfo.y_mod_type = 0;
                }
            }
            // ソフトバージョン
            buff = GetValue("SERVO-SOFT", dataList);
            if (buff != null)
            {
                // Unlike the other fields, the parse result is ignored. A failed parse yields 0,
                // and 0 is then mapped to 65535, the no-value marker that WriteFile turns back
                // into 0.
                uint.TryParse(buff[0], out servoInfo.version);
                if (servoInfo.version == 0)
                {
                    servoInfo.version = DEF_OPTIONCARD_NONE;
                }
            }
            // サーボ容量
            buff = GetValue("SERVO-CAPACITY", dataList);
            if (buff != null)
            {
                if (!uint.TryParse(buff[0], out servoInfo.capacity))
                {
                    servoInfo.capacity = 0;
                }
            }
            // システム製造番号
            buff = GetValue("SerialNo", dataList);
            if (buff != null)
            {
                btoInfo.szServoSerialNo = buff[0];
            }
            // BTOFlag
            buff = GetValue("BTOFlag", dataList);
            if (buff != null)
            {
                if (!ushort.TryParse(buff[0], out btoInfo.nBtoFlag))
                {
                    btoInfo.nBtoFlag = 0;
                }
            }
            // SpecNo
            buff = GetValue("BTO-ID", dataList);
            if (buff != null)
            {
                btoInfo.szServoBtoNo = buff[0];
            }
            // オプション種別
            buff = GetValue("OP-TYPE", dataList);
            if (buff != null)
            {
                servoInfo.option_str = buff[0];
            }
            // オプションID
            buff = GetValue("OP-ID", dataList);
            if (buff != null)
            {
                // For series ID 6 or servo ID SERVOID_SGD7C, the file value is ignored and the
                // option is forced to 65533. The same two conditions force OP-YMOD and OP-SOFT to
                // 65535 below.
                if (6 == servoInfo.lSeriesID || SERVOID_SGD7C == servoInfo.servo)
                {
                    // SGD7 or SGD7C=ALLWAYS NULL
                    servoInfo.option = DEF_OPTIONID;
                }
                else if (!uint.TryParse(buff[0], out servoInfo.option))
                {
                    servoInfo.option = 0;
                }
            }
            // オプションモデル
            buff = GetValue("OP-YMOD", dataList);
            if (buff != null)
            {
                if (6 == servoInfo.lSeriesID || SERVOID_SGD7C == servoInfo.servo)
                {
                    // SGD7 or SGD7C = ALLWAYS NONE
                    servoInfo.op_y_mod = DEF_OPTIONCARD_NONE;
                }
                else if (!uint.TryParse(buff[0], out servoInfo.op_y_mod))
                {
                    servoInfo.op_y_mod = 0;
                }
            }
            // オプションソフトバージョン
            buff = GetValue("OP-SOFT", dataList);
            if (buff != null)
            {
                if (6 == servoInfo.lSeriesID || SERVOID_SGD7C == servoInfo.servo)
                {
                    // SGD7 or SGD7C = ALLWAYS NONE
                    servoInfo.op_version = DEF_OPTIONCARD_NONE;
                }
                else if (!uint.TryParse(buff[0], out servoInfo.op_version))
                {
                    servoInfo.op_version = 0;
                }
            }
            // Exactly three option slots, OP1 to OP3, are read into clsOption[0] to clsOption[2].
            for (short i = 0; i < 3; i++)
            {
                // オプション種別
                buff = GetValue(string.Format("OP{0}-TYPE", (i + 1)), dataList);
                if (buff != null)
                {
                    // Type text longer than 40 characters is cut to its first 40.
                    if (40 < buff[0].Length)
                    {
                        servoInfo.clsOption[i].option_str = buff[0].Substring(0, 40);
                    }
                    else
                    {
                        servoInfo.clsOption[i].option_str = buff[0];
                    }
                }
                // オプションタイプ
                buff = GetValue(string.Format("OP{0}-TYPEID", (i + 1)), dataList);
                if (buff != null)
                {
                    if (!ushort.TryParse(buff[0], out servoInfo.clsOption[i].nType))
                    {
                        servoInfo.clsOption[i].nType = 0;
                    }
                }
                // オプションID
                buff = GetValue(string.Format("OP{0}-ID", (i + 1)), dataList);
                if (buff != null)
                {
                    if (!uint.TryParse(buff[0], out servoInfo.clsOption[i].option))
                    {
                        servoInfo.clsOption[i].option = 0;
                    }
                    // 特別対応：オプションIDチェック
                    // OP N-ID と OPTIONカード情報はオプションなしは異なるため編集
                    CheckOptionId(ref servoInfo.clsOption[i].option);
                }
                // オプションモデル
                buff = GetValue(string.Format("OP{0}-YMOD", (i + 1)), dataList);
                if (buff != null)
                {
                    if (!uint.TryParse(buff[0], out servoInfo.clsOption[i].op_y_mod))
                    {
                        servoInfo.clsOption[i].op_y_mod = 0;
                    }
                }
                // SGD-7 , SGD7Cモデル-SPEC対応 & SGD7C-OPN対応
                buff = GetValue(string.Format("OP{0}-YMODTYPE", (i + 1)), dataList);
                if (buff != null)
                {
                    if (!uint.TryParse(buff[0], out servoInfo.clsOption[i].op_ymod_type))
                    {
                        servoInfo.clsOption[i].op_ymod_type = 0;
                    }
                }
                // オプションソフトバージョン
                buff = GetValue(string.Format("OP{0}-SOFT", (i + 1)), dataList);
                if (buff != null)
                {
                    if (!uint.TryParse(buff[0], out servoInfo.clsOption[i].op_version))
                    {
                        servoInfo.clsOption[i].op_version = 0;
                    }
                }

                // オプションタイプ、オプションID、オプションモデル、オプションソフトバージョンの補正判定
                // バージョンなしでの補正対応
                if (servoInfo.clsOption[i].option > 0 && servoInfo.clsOption[i].option < DEF_OPTIONID) 			// オプションIDが存在している
                {
                    // For a present option (ID 1 to 65532), a model or version of 0 means none and
                    // becomes 65535, and op_support is set to 1. For example, OP1-ID 12 with
                    // OP1-SOFT 0 ends with op_version 65535. An ID of 0 or 65533, including a
                    // 65535 mapped by CheckOptionId, skips this step.
                    if (servoInfo.clsOption[i].op_y_mod == 0)
                    {
                        servoInfo.clsOption[i].op_y_mod = DEF_OPTIONCARD_NONE;	// NONEをセット
                    }
                    if (servoInfo.clsOption[i].op_version == 0)
                    {
                        servoInfo.clsOption[i].op_version = DEF_OPTIONCARD_NONE;	// NONEをセット
                    }

                    servoInfo.clsOption[i].op_support = 1;		// 1で固定
                }
            }
            // アクセスレベル
            buff = GetValue("ACCESS-LEVEL", dataList);
            // ACCESS-LEVEL is preferred, and the AccessLevel spelling is read only when
            // ACCESS-LEVEL is absent; WriteFile writes ACCESS-LEVEL.
            if (buff != null)
            {
                if (!ushort.TryParse(buff[0], out accessLevel))
                {
                    accessLevel = 0;
                }
            }
            else
            {
                buff = GetValue("AccessLevel", dataList);
                if (buff != null)
                {
                    if (!ushort.TryParse(buff[0], out accessLevel))
                    {
                        accessLevel = 0;
                    }
                }
            }
            // 仕様バージョン
            buff = GetValue("SpecVersion", dataList);
            if (buff != null)
            {
                if (!ushort.TryParse(buff[0], out servoInfo.spec_ver))
                {
                    servoInfo.spec_ver = 0;
                }
            }
            // 軸数,
            buff = GetValue("AXIS-NUM", dataList);
            // A missing AXIS-NUM means a single axis, while a present but unparseable value means
            // zero axes.
            if (buff != null)
            {
                if (!ushort.TryParse(buff[0], out axisCount))
                {
                    axisCount = 0;
                }
            }
            else
            {
                axisCount = 1;
            }
            
            ret = true;

            return ret;
        }
        /// <summary>
        /// 軸情報作成
        /// </summary>
        /// <param name="dataList">ファイルデータ</param>
        /// <param name="index">軸インデックス</param>
        /// <param name="info">ファイルヘッダ情報</param>
        /// <returns>true: 成功, false: 失敗</returns>
        private bool CreateAxisInfo(List<UsrsFileData> dataList, ushort index, out EvlavanServoAXIS_INFO info)
        {
            // Reads the per-axis keys built by GetAxisKey into a fresh structure; MOTOR-SERIAL-NO,
            // which WriteFile writes, is not read here. Missing keys leave defaults, bad numbers
            // give 0, and the result is true in every case.
            bool ret = false;
            string[] buff = null;
            info = new EvlavanServoAXIS_INFO();

            // モータ種別
            buff = GetValue(GetAxisKey(index, "MOTOR-TYPE"), dataList);
            if (buff != null)
            {
                info.motor_str = buff[0];
            }
            // モータID
            buff = GetValue(GetAxisKey(index, "MOTOR-ID"), dataList);
            if (buff != null)
            {
                if (!uint.TryParse(buff[0], out info.motor))
                {
                    info.motor = 0;
                }
            }
            // エンコーダーID
            buff = GetValue(GetAxisKey(index, "ENCODER-ID"), dataList);
            if (buff != null)
            {
                if (!uint.TryParse(buff[0], out info.encoder))
                {
                    info.encoder = 0;
                }
            }
            // エンコーダーソフトバージョン
            buff = GetValue(GetAxisKey(index, "ENCODER-SOFT"), dataList);
            if (buff != null)
            {
                if (!uint.TryParse(buff[0], out info.en_version))
                {
                    info.en_version = 0;
                }
            }
            // サーボ制御タイプ
            buff = GetValue(GetAxisKey(index, "ServoControlType"), dataList);
            if (buff != null)
            {
                if (!uint.TryParse(buff[0], out info.sv_control_type))
                {
                    info.sv_control_type = 0;
                }
            }

            ret = true;

            return ret;
        }

        /// <summary>
        /// コメント情報作成
        /// </summary>
        /// <param name="dataList">ファイルデータ</param>
        /// <param name="index">軸インデックス</param>
        /// <param name="info">ファイルヘッダ情報</param>
        /// <returns>true: 成功, false: 失敗</returns>
        private bool CreateCommentInfo(List<UsrsFileData> dataList, ushort index, out CommentInfoData info)
        {
            // Joins every stored field of the matching entry with commas instead of taking only
            // the first, so a comment that the split broke apart comes back as one string.
            // CommentCnt is not read here.
            bool ret = false;
            string[] buff = null;
            info = new CommentInfoData();

            
            // コメント
            buff = GetValue(GetAxisKey(index, "Comment"), dataList);
            if (buff != null)
            {
                info.Comment = string.Join(",", buff);
            }
            // サーボ名称コメント
            buff = GetValue(GetAxisKey(index, "ServoNameComment"), dataList);
            if (buff != null)
            {
                info.AxisComment = string.Join(",", buff);
            }

            ret = true;

            return ret;
        }

        /// <summary>
        /// パラメータ情報作成
        /// </summary>
        /// <param name="dataList">ファイルデータ</param>
        /// <param name="index">軸インデックス</param>
        /// <param name="info">ファイルヘッダ情報</param>
        /// <returns>true: 成功, false: 失敗</returns>
        private bool CreateParameterInfo(List<UsrsFileData> dataList, ushort index, out List<ParameterInfoData> infoList)
        {
            // The count comes from UserPrmCnt, not from how many UserPrm lines exist. With a count
            // of 3 and only two lines, two parameters are built; with a count of 2 and five lines,
            // only the first two are used. A missing or unparseable count gives an empty list.
            bool ret = false;
            string[] buff = null;
            int num = 0;
            infoList = new List<ParameterInfoData>();

            // ユーザ変更可能個数
            buff = GetValue(GetAxisKey(index, "UserPrmCnt"), dataList);
            if (buff != null)
            {
                if (!int.TryParse(buff[0], out num))
                {
                    num = 0;
                }
            }

            // ユーザ変更可能パラメータ情報
            IList<UsrsFileData> prmDataList = GetValueList(GetAxisKey(index, "UserPrm"), dataList);
            for (int i = 0; i < num; i++)
            {
                buff = null;
                if (prmDataList != null && i < prmDataList.Count)
                {
                    // The i-th UserPrm entry in file order becomes parameter i.
                    buff = prmDataList[i].Value;
                }
                if (buff != null)
                {
                    ParameterInfoData prmInfo = new ParameterInfoData();
                    prmInfo.No = buff[0];
                    prmInfo.Value = buff[1];
                    // Number and value come from the first two fields. Size and BTOFlag are
                    // optional, so a line with only number and value leaves them unset.
                    if (2 < buff.Length)
                    {
                        prmInfo.Size = buff[2];
                    }
                    if (3 < buff.Length)
                    {
                        prmInfo.BTOFlag = buff[3];
                    }
                    infoList.Add(prmInfo);
                }
            }

            ret = true;

            return ret;
        }
        #endregion
    }
}
