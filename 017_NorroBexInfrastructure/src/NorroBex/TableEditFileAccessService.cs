/*
 * Reads and writes comma-separated key/value text in Shift_JIS that describes a servo, its option
 * cards, per-axis motor and comment data, and flash-dump lines, either as a disk file or through
 * the project's temporary-file store. On reading, ReadFileData or ReadProjectData hands a
 * StreamReader to ReadFile, which turns each non-empty line into a TableEditFileData record.
 * GetFileDataInfo then builds a TableEditFileDataInfo from those records by looking up keys with
 * GetValue, GetValueList and GetAxisKey. On writing, WriteFile emits the same keys, and
 * WriteProjectData stages that text in a temporary file before passing its bytes to the project.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO;

using NorroBex.Infrastructure;
using NorroBex.Infrastructure.Interfaces;
using Microsoft.Practices.Unity;

namespace NorroBex
{
    /// <summary>
    /// Besides the three services resolved in the constructor and the two settable properties, an
    /// instance keeps no state between calls, so each read, write or conversion works only from its
    /// arguments.
    /// </summary>
    public class TableEditFileAccessService : ITableEditFileService
    {
        #region プロパティ
        public string FILEEXTENSION { get; set; }
        public string FILEEXTENSION_FILTER { get; set; }
        #endregion


        #region インスタンス変数
        /// <summary>
        /// Used only by ReadProjectData and WriteProjectData to size, read and store temporary
        /// files, addressed by component ID and path.
        /// </summary>
        private readonly IFunctionProject _functionProject;      //プロジェクト
        /// <summary>
        /// Supplies the value written on the "Made-by" line.
        /// </summary>
        private readonly IApplicationInfoService _appService;    //アプリケーション情報サービス
        /// <summary>
        /// Used only in CreateServoInfo to look up a series ID from the servo ID; that series ID
        /// then decides whether the option values in the file are used or replaced.
        /// </summary>
        private IFunctionServo _functionServo;       //サーボ
        #endregion

        #region 定数
        /// <summary>
        /// In-memory marker for an option slot with nothing connected: CheckOptionId maps
        /// DEF_OPTIONCARD_NONE onto it, the option-card count skips it, and the "option &lt;
        /// DEF_OPTIONID" range tests leave it out.
        /// </summary>
        private const uint DEF_OPTIONID        = 0xfffd; //オプション未接続    
        /// <summary>
        /// Sentinel for "no value" in version and Y-model fields; WriteFile writes it as 0 in
        /// several places and CreateServoInfo turns a read 0 back into it, so it survives a save
        /// and reload.
        /// </summary>
        private const uint DEF_OPTIONCARD_NONE = 0xffff; //オプションなし
        /// <summary>
        /// Compared with the parsed servo ID in CreateServoInfo; on a match, the option fields from
        /// the file are replaced by the sentinels.
        /// </summary>
        private const uint SERVOID_SGD7C       = 0x78;   // SGD7C
        /// <summary>
        /// Written unchanged for every axis, as a count line and a value line; CreateAxisInfo does
        /// not read either line back.
        /// </summary>
        private static short[] CompatibleMAP = { 0, 3, 3, 6, 6, 10 };
        #endregion

        #region メソッド

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="container">Containerインスタンス</param>
        public TableEditFileAccessService(IUnityContainer container)
        {
            // Each service is resolved once, here, and kept for the life of the instance.
            _functionProject = container.Resolve<IFunctionProject>();
            _appService = container.Resolve<IApplicationInfoService>();
            _functionServo = container.Resolve<IFunctionServo>();
        }

        /// <summary>
        /// ファイル種別判断
        /// </summary>
        /// <param name="filePath">ファイル名</param>
        /// <returns>ファイル種別</returns>
        public TableEditFileType CheckFileType(string filePath)
        {
            TableEditFileType ret = TableEditFileType.Other; ;
            string extension = string.Empty;

            // GetExtension returns the extension with its leading dot, an empty string when there
            // is none, and null for a null path, which the check below covers. The == test is
            // ordinal and case-sensitive: "a.swfm0" gives Default, while "a.SWFM0" and "a" give
            // Other.
            extension = Path.GetExtension(filePath);
            if (!string.IsNullOrEmpty(extension))
            {
                if (".swfm0" == extension)
                {
                    ret = TableEditFileType.Default;
                }
            }

            return ret;
        }

        /// <summary>
        /// ファイルデータ取得
        /// </summary>
        /// <param name="filePath">ファイル名</param>
        /// <param name="fileData">出力データ</param>
        /// <returns>True=正常終了、False=失敗</returns>
        public bool ReadFileData(string filePath, out List<TableEditFileData> fileData)
        {
            bool ret = false;
            FileStream rwStream = null;
            StreamReader reader = null;

            fileData = null;
            try
            {
                // FileShare.None makes the open fail while any other handle has the file open.
                // That exception lands in the empty catch, so the method returns false with
                // fileData still null.
                rwStream = new FileStream(filePath, FileMode.Open, FileAccess.Read, FileShare.None);

                if (rwStream != null)
                {
                    // The encoding must match the one WriteFile's callers use, or non-ASCII
                    // comments would not read back the same.
                    reader = new StreamReader(rwStream, Encoding.GetEncoding("Shift_JIS"));
                    if (reader != null)
                    {
                        ret = this.ReadFile(reader, out fileData);
                    }
                }
            }
            catch
            {

            }
            finally
            {
                //リソースの解放
                if(rwStream != null)
                {
                    // Closing the FileStream releases the file handle. The StreamReader is never
                    // closed itself, which is harmless for a read-only stream.
                    rwStream.Close();
                }
            }
            return ret;
        }

        /// <summary>
        /// プロジェクトデータ取得
        /// </summary>
        /// <param name="compornentId">コンポーネントID</param>
        /// <param name="filePath">ファイルパス</param>
        /// <param name="fileData">出力データ</param>
        /// <returns>True=正常終了、False=失敗</returns>
        public bool ReadProjectData(uint compornentId, string filePath, out List<TableEditFileData> fileData)
        {
            bool ret = false;
            int size = 0;
            byte[] getData = null;

            StreamReader reader = null;

            fileData = null;


            //データ長取得
            size = _functionProject.GetSizeTmpFile((int)compornentId, filePath);

            if (0 != size)
            {
                //データ取得
                getData = new byte[size];
                // The buffer is allocated to exactly the reported size, and ReadTmpFile fills it
                // through the ref parameter. When ReadTmpFile returns false, nothing is parsed and
                // the result stays false.
                if (_functionProject.ReadTmpFile((int)compornentId, filePath, ref getData))
                {
                    //リーダー作成
                    reader = new StreamReader(new MemoryStream(getData), Encoding.GetEncoding("Shift_JIS"));
                    if (reader != null)
                    {
                        // Only the parsing step is guarded. A failure while parsing leaves ret
                        // false, although fileData may already point to the partly filled list
                        // that ReadFile created.
                        try
                        {
                            //ファイル読込
                            ret = this.ReadFile(reader, out fileData);
                        }
                        catch
                        {

                        }
                    }
                }
            }

            // reader stays null when the size was 0 or ReadTmpFile failed. Otherwise, closing it
            // also closes the MemoryStream it wraps.
            if (reader != null)
            {
                reader.Close();
            }

            return ret;
        }

        /// <summary>
        /// ファイルデータ保存
        /// </summary>
        /// <param name="filePath">ファイル名</param>
        /// <param name="data">入力データ</param>
        /// <returns>True=正常終了、False=失敗</returns>
        public bool WriteFileData(string filePath, TableEditFileDataInfo data)
        {
            bool ret = false;
            FileStream rwStream = null;
            StreamWriter writer = null;
            try
            {
                // FileMode.Create truncates an existing file or creates a new one, so a failure
                // partway through WriteFile leaves a shortened file behind.
                rwStream = new FileStream(filePath, FileMode.Create, FileAccess.Write, FileShare.None);

                if (rwStream != null)
                {
                    writer = new StreamWriter(rwStream, Encoding.GetEncoding("Shift_JIS"));
                    if (writer != null)
                    {
                        // An exception inside WriteFile, such as an axis index past the end of
                        // AxisInfoList, lands in the empty catch and leaves ret false.
                        ret = this.WriteFile(writer, data);
                    }
                }
            }
            catch
            {

            }
            finally
            {
                //リソースの解放
                if(rwStream!=null)
                {
                    // The StreamWriter is not closed; the lines already reached the stream because
                    // WriteFile turns on AutoFlush.
                    rwStream.Close();
                }
            }
            return ret;
        }

        /// <summary>
        /// プロジェクトデータ保存
        /// </summary>
        /// <param name="compornentId">コンポーネントID</param>
        /// <param name="filePath">ファイルパス</param>
        /// <param name="data">入力データ</param>
        /// <returns>True=正常終了、False=失敗</returns>
        public bool WriteProjectData(uint compornentId, string filePath, TableEditFileDataInfo data)
        {
            bool ret = false;
            string tmpPath = string.Empty;
            FileStream rwStream = null;
            StreamWriter writer = null;
            byte[] getData = null;

            try
            {
                // do/while(false) gives a single pass in which each break jumps straight to
                // finally, carrying the result of the step that stopped.
                do
                {
                    // 作業フォルダ上にファイル作成
                    tmpPath = Path.GetTempFileName();
                    rwStream = new FileStream(tmpPath, FileMode.Create, FileAccess.Write, FileShare.None);
                    if (rwStream == null)
                    {
                        break;
                    }
                    writer = new StreamWriter(rwStream, Encoding.GetEncoding("Shift_JIS"));
                    if (writer == null)
                    {
                        break;
                    }
                    ret = this.WriteFile(writer, data);
                    if (!ret)
                    {
                        break;
                    }

                    // 作業フォルダ上のファイル読み込み
                    rwStream.Close();
                    rwStream = new FileStream(tmpPath, FileMode.Open, FileAccess.Read, FileShare.None);
                    if (rwStream == null)
                    {
                        break;
                    }
                    // The buffer is sized to the whole file, so the bytes passed on are the exact
                    // Shift_JIS text that WriteFile produced.
                    getData = new byte[rwStream.Length];
                    rwStream.Read(getData, 0, getData.Length);

                    // プロジェクト側にファイル保存依頼
                    ret = _functionProject.WriteTmpFile((int)compornentId, filePath, getData, getData.Length);
                } while (false);
            }
            catch
            {

            }
            finally
            {
                //リソースの解放
                if (rwStream != null)
                {
                    rwStream.Close();
                }

                // 作業フォルダ上のファイル削除
                if (!String.IsNullOrEmpty(tmpPath))
                {
                    // The temporary file is removed whether or not the project accepted the data.
                    File.Delete(tmpPath);
                }
            }

            return ret;
        }

        /// <summary>
        /// ファイルデータ情報データ変換
        /// </summary>
        /// <param name="fileData">入力データ</param>
        /// <param name="dataInfo">出力データ</param>
        /// <returns>True=正常終了、False=失敗</returns>
        public bool GetFileDataInfo(List<TableEditFileData> fileData, out TableEditFileDataInfo dataInfo)
        {
            bool ret = false;
            dataInfo = null;
            if (fileData != null)
            {
                // A null record list returns false with dataInfo null. Otherwise, the result and
                // the object both come from CreateFileDataInfo.
                ret = this.CreateFileDataInfo(fileData, out dataInfo);
            }

            return ret;
        }

        /// <summary>
        /// キー検索
        /// </summary>
        /// <param name="key">キー</param>
        /// <param name="fileData">ファイルデータ</param>
        /// <returns>ファイルデータ</returns>
        public string[] GetValue(string key, List<TableEditFileData> fileData)
        {
            string[] ret = null;
            if (fileData != null)
            {
                // The list is scanned twice, once by Exists and once by Find. With duplicate keys,
                // the first record in file order wins: of two "SERVO-ID" lines, only the first is
                // used. Keys that may repeat, such as "FLASH-DUMP", go through GetValueList
                // instead.
                if (fileData.Exists(x => x.Key == key))
                {
                    ret = fileData.Find(x => x.Key == key).Value;
                }
            }
            return ret;
        }

        /// <summary>
        /// キー検索
        /// </summary>
        /// <param name="key">キー</param>
        /// <param name="fileData">ファイルデータ</param>
        /// <returns>ファイルデータ</returns>
        public IList<TableEditFileData> GetValueList(string key, List<TableEditFileData> fileData)
        {
            List<TableEditFileData> ret = null;
            if (fileData != null)
            {
                if (fileData.Exists(x => x.Key == key))
                {
                    // The result is a new list holding every match in file order. A missing key
                    // yields null rather than an empty list, and callers test for null.
                    ret = new List<TableEditFileData>(fileData.FindAll(x => x.Key == key));
                }
            }
            return ret;
        }

        /// <summary>
        /// サーボ軸キー結合
        /// </summary>
        /// <param name="index">サーボ軸</param>
        /// <param name="key">キー</param>
        /// <returns>キー</returns>
        public string GetAxisKey(ushort index, string key)
        {
            string ret = string.Empty;

            // Axis 0 uses the bare key, and later axes get a 1-based suffix: index 1 gives
            // "MOTOR-ID-2" and index 2 gives "MOTOR-ID-3". WriteFile and the Create*Info methods
            // both build keys here, which keeps saved and read keys matched.
            if (index == 0)
            {
                ret = key;
            }
            else
            {
                ret = string.Format("{0}-{1}", key, index + 1);
            }

            return ret;
        }

        #endregion

        #region プライベートメソッド
        /// <summary>
        /// オプションIDチェック
        /// </summary>
        /// <param name="optionId">オプションID</param>
        public void CheckOptionId(ref uint optionId)
        {
            // Only DEF_OPTIONCARD_NONE is changed; for example, 65535 becomes 65533, while any
            // other value, including 0, passes through unchanged.
            if(optionId == DEF_OPTIONCARD_NONE)
            {
                optionId = DEF_OPTIONID;
            }
        }

        /// <summary>
        /// ユーザファイルの１行データをパースして、配列で返します
        /// </summary>
        /// <param name="lineData">値</param>
        /// <returns>parse result</returns>
        private string[] GetUsrsFileLineDataList(string lineData)
        {
            // This is a plain split with no quoting or trimming, so empty fields stay: "X," gives
            // "X" and "", and "Comment,a,b" gives three parts.
            return lineData.Split(',');
        }

        /// <summary>
        /// ファイル読込
        /// </summary>
        /// <param name="reader">入力ストリーム</param>
        /// <param name="dataList">出力データ</param>
        /// <returns>True=正常終了、False=失敗</returns>
        private bool ReadFile(StreamReader reader, out List<TableEditFileData> dataList)
        {
            bool ret = false;
            dataList = new List<TableEditFileData>();
            // Peek returns -1 at the end of the stream, so lines are read until the text is
            // exhausted.
            while (0 <= reader.Peek())
            {
                //一行づつ処理
                string fileDataString = reader.ReadLine();
                // Only lines of zero length are skipped; a line of spaces still becomes a record.
                if (fileDataString != string.Empty)
                {
                    //ファイルの一行分データ情報
                    string[] lineData = GetUsrsFileLineDataList(fileDataString);
                    //ユーザ数値データ
                    TableEditFileData fileData = new TableEditFileData(lineData);

                    dataList.Add(fileData);
                }
            }

            // ReadFile never reports failure itself; only an exception from reading or from
            // building a record stops it.
            ret = true;

            return ret;
        }

        /// <summary>
        /// ファイル作成
        /// </summary>
        /// <param name="writer">出力ストリーム</param>
        /// <param name="data">入力データ</param>
        /// <returns>True=正常終了、False=失敗</returns>
        private bool WriteFile(StreamWriter writer, TableEditFileDataInfo data)
        {
            string setData = string.Empty;
            short i = 0;

            // Callers close only the underlying stream and never this writer, so every WriteLine
            // must be pushed through at once, or the buffered tail would be lost.
            writer.AutoFlush = true;

            //ファイル情報
            setData = "File-Spec";                  //項目名
            setData += ",";                         //セパレータ
            // The short is concatenated as its decimal text, giving the line "File-Spec,1".
            setData += (System.Int16)1;             //ファイル仕様　固定値1
            writer.WriteLine(setData);
            //
            setData = "FileType";                   //項目名
            setData += ",";                         //セパレータ
            setData += "Table Edit Data File";      //ファイル種別
            writer.WriteLine(setData);
            //
            setData = "Made-by";                    //項目名
            setData += ",";                         //セパレータ
            setData += _appService.GetApplicationTitle();  //作成者
            writer.WriteLine(setData);
            //
            setData = "DateTime";                   //項目名
            setData += ",";                         //セパレータ
            // The timestamp uses the current culture's format. On reading, it is kept as a string
            // in FileHederData.DateTime and is not parsed.
            setData += DateTime.Now.ToString();     //作成日
            writer.WriteLine(setData);

            //サーボ情報
            setData = "SERVO-TYPE";                 //項目名
            setData += ",";                         //セパレータ
            // Concatenating a null string adds nothing, so a missing name still produces the line
            // "SERVO-TYPE,".
            setData += data.ServoInfo.servo_str; //サーボ形名
            writer.WriteLine(setData);
            //
            setData = "SERVO-ID";                   //項目名
            setData += ",";                         //セパレータ
            setData += data.ServoInfo.servo;     //サーボID
            writer.WriteLine(setData);
            //
            setData = "SERVO-YMOD";                 //項目名
            setData += ",";                         //セパレータ
            setData += data.ServoInfo.y_mod;     //サーボＹモデル
            writer.WriteLine(setData);
            //
            setData = "SERVO-SPEC";                 //項目名
            setData += ",";                         //セパレータ
            // Padding keeps at least two digits: 5 becomes "05", 12 stays "12" and 123 stays
            // "123". CreateServoInfo parses "05" back to 5.
            setData += (data.ServoInfo.y_mod_type).ToString().PadLeft(2, '0');    //サーボＹモデル
            writer.WriteLine(setData);
            //
            setData = "SERVO-SOFT";                 //項目名
            setData += ",";                         //セパレータ
            // オプションやモータを接続せずにサーボのみ使用時、indexには65535が格納されているが、スマートジェスチャには0で通知する必要がある。
            if (data.ServoInfo.version == DEF_OPTIONCARD_NONE)
                setData += (System.UInt32)0;                                   //サーボソフトバージョン
            else
                setData += (data.ServoInfo.version);                          //サーボソフトバージョン
            // CreateServoInfo maps a read 0 back to DEF_OPTIONCARD_NONE, so 65535 is saved as
            // "SERVO-SOFT,0" and reloads as 65535. A true version of 0 also reloads as 65535.
            writer.WriteLine(setData);
            //
            setData = "SERVO-CAPACITY";             //項目名
            setData += ",";                         //セパレータ
            setData += data.ServoInfo.capacity;     //サーボ容量
            writer.WriteLine(setData);
            //
            // BTO
            setData = "SerialNo";                   //項目名
            setData += ",";                         //セパレータ
            setData += data.BTOInfo.szServoSerialNo;  //シリアル番号
            writer.WriteLine(setData);
            //
            setData = "BTOFlag";                   //項目名
            setData += ",";                         //セパレータ
            setData += data.BTOInfo.nBtoFlag;  //BTOフラグ
            writer.WriteLine(setData);
            //
            setData = "BTO-ID";                   //項目名
            setData += ",";                         //セパレータ
            setData += data.BTOInfo.szServoBtoNo;  //BTO形式名
            writer.WriteLine(setData);
            //
            setData = "IS-SUPPORTED";               //項目名
            setData += ",";                         //セパレータ
            // The IS-SUPPORTED, IS-EDITED and MachineName lines are not read back by
            // CreateServoInfo, and MachineName always has an empty value.
            setData += data.IsSupported;            //編器対応仕様区別　0：すべて　1：SGDS非対応　2：SGDS対応
            writer.WriteLine(setData);
            //
            setData = "IS-EDITED";                  //項目名
            setData += ",";                         //セパレータ
            setData += data.IsEdited;               //編器対応仕様区別　0：未　1：済
            writer.WriteLine(setData);
            //
            setData = "MachineName";                //項目名
            setData += ",";                         //セパレータ
            setData += string.Empty;                //マシン名 reserve
            writer.WriteLine(setData);
            //
            setData = "OP-TYPE";                    //項目名
            setData += ",";                         //セパレータ
            setData += data.ServoInfo.option_str; //オプション形名
            writer.WriteLine(setData);
            //
            setData = "OP-ID";                      //項目名
            setData += ",";                         //セパレータ
            setData += (data.ServoInfo.option);   //オプションID
            writer.WriteLine(setData);
            //
            setData = "OP-YMOD";                    //項目名
            setData += ",";                         //セパレータ
            setData += data.ServoInfo.op_y_mod;   //オプションＹモデル
            writer.WriteLine(setData);
            //
            setData = "OP-SOFT";                    //項目名
            setData += ",";                         //セパレータ
            setData += data.ServoInfo.op_version; //オプションソフトバージョン
            writer.WriteLine(setData);

            // The writer emits every slot in clsOption, but CreateServoInfo reads back only OP1 to
            // OP3.
            for (i = 0; i < data.ServoInfo.clsOption.Length; i++)
            {
                //
                setData = string.Format("OP{0}-TYPE", i + 1);   //項目名
                setData += ",";                                 //セパレータ
                setData += data.ServoInfo.clsOption[i].option_str; //オプション形名
                writer.WriteLine(setData);
                //
                setData = string.Format("OP{0}-TYPEID", i + 1); //項目名
                setData += ",";                                 //セパレータ
                setData += data.ServoInfo.clsOption[i].nType;    //オプション形名
                writer.WriteLine(setData);
                //
                setData = string.Format("OP{0}-ID", i + 1);     //項目名
                setData += ",";                                 //セパレータ
                setData += (data.ServoInfo.clsOption[i].option);  //オプションID
                writer.WriteLine(setData);
                //
                setData = string.Format("OP{0}-YMOD", i + 1);   //項目名
                setData += ",";                                 //セパレータ
                // This branch writes 0 only for a slot whose option ID lies in 1..0xfffc and whose
                // Y model is 65535. For example, option 3 with Y model 65535 gives "OP1-YMOD,0",
                // which the reader turns back into 65535 for the same option range. A slot with
                // option 65533 writes its 65535 as is.
                if (data.ServoInfo.clsOption[i].option > 0 &&
                    data.ServoInfo.clsOption[i].option < DEF_OPTIONID &&
                    data.ServoInfo.clsOption[i].op_y_mod == DEF_OPTIONCARD_NONE)
                    setData += (System.UInt32)0;                                                      //オプションＹモデル
                else
                    setData += (data.ServoInfo.clsOption[i].op_y_mod);                              //オプションＹモデル
                writer.WriteLine(setData);
                //
                setData = string.Format("OP{0}-YMODTYPE", i + 1);   //項目名
                setData += ",";                                 //セパレータ
                // Padded to two digits, like SERVO-SPEC: a type of 7 is written as "07".
                setData += (data.ServoInfo.clsOption[i].op_ymod_type).ToString().PadLeft(2, '0');                     //オプションＹモデル
                writer.WriteLine(setData);
                //
                setData = string.Format("OP{0}-SOFT", i + 1);   //項目名
                setData += ",";                                 //セパレータ
                // This follows the same rule as the Y model above: inside the option range, a
                // version of 65535 is saved as 0, and the reader restores it.
                if (data.ServoInfo.clsOption[i].option > 0 &&
                    data.ServoInfo.clsOption[i].option < DEF_OPTIONID &&
                    data.ServoInfo.clsOption[i].op_version == DEF_OPTIONCARD_NONE)
                    setData += (System.UInt32)0;                                                      //オプションソフトバージョン
                else
                    setData += (data.ServoInfo.clsOption[i].op_version);                            //オプションソフトバージョン
                writer.WriteLine(setData);
            }

            setData = "ACCESS-LEVEL";                       //項目名
            setData += ",";                                 //セパレータ
            // The reader looks for this key first and falls back to "AccessLevel" only when this
            // line is missing.
            setData += data.AccessLevel;                    //アクセスレベル
            writer.WriteLine(setData);

            setData = "SpecVersion";                        //項目名
            setData += ",";                                 //セパレータ
            setData += data.ServoInfo.spec_ver;//RSISPEC
            writer.WriteLine(setData);

            setData = "AXIS-NUM";                    //項目名
            setData += ",";                                 //セパレータ
            // The reader uses this count to decide how many per-axis key sets to look for; without
            // the line, it assumes one axis.
            setData += data.AxisCount;  //軸数
            writer.WriteLine(setData);

            // AxisInfoList and CommentList must each hold at least AxisCount entries; a shorter
            // list throws out of WriteFile and the caller reports false.
            for (ushort j = 0; j < data.AxisCount; j++)
            {
                //項目名
                EvlavanServoAXIS_INFO axisInfo = data.AxisInfoList[j];
                CommentInfoData commentInfo = data.CommentList[j];

                // For two axes, this writes "MOTOR-TYPE" and then "MOTOR-TYPE-2", matching what
                // CreateAxisInfo looks up.
                setData = this.GetAxisKey(j, "MOTOR-TYPE");     //項目名
                setData += ",";                                 //セパレータ
                setData += axisInfo.motor_str;                 //モータ形式名
                writer.WriteLine(setData);
                //
                setData = this.GetAxisKey(j, "MOTOR-ID");       //項目名
                setData += ",";                                 //セパレータ
                setData += (axisInfo.motor);                    //モータID
                writer.WriteLine(setData);
                //
                setData = this.GetAxisKey(j, "ENCODER-ID");     //項目名
                setData += ",";                                 //セパレータ
                setData += (axisInfo.encoder);                  //エンコーダID
                writer.WriteLine(setData);
                //
                setData = this.GetAxisKey(j, "ENCODER-SOFT");   //項目名
                setData += ",";                                 //セパレータ
                setData += (axisInfo.en_version);               //エンコーダソフトバージョン
                writer.WriteLine(setData);
                //
                setData = this.GetAxisKey(j, "ServoControlType");   //項目名
                setData += ",";                                 //セパレータ
                setData += (axisInfo.sv_control_type);          //サーボ制御タイプ
                writer.WriteLine(setData);

                // compatibleMap出力
                setData = this.GetAxisKey(j, "CompatibleMapNum");      //項目名
                setData += ",";                                 //セパレータ
                // Written as "CompatibleMapNum,6" for the six-entry table.
                setData += ((short)CompatibleMAP.Length);       //CompatibleMap対応数
                writer.WriteLine(setData);

                setData = this.GetAxisKey(j, "CompatibleMap");      //項目名
                // Each entry gets its own separator, so the line is the key followed by six
                // fields: "CompatibleMap,0,3,3,6,6,10".
                for (short n = 0; n < CompatibleMAP.Length; n++)
                {
                    setData += ",";                              //セパレータ
                    setData += CompatibleMAP[n].ToString();      //CompatibleMAPをセット。
                }
                writer.WriteLine(setData);

                // コメント
                setData = this.GetAxisKey(j, "CommentCnt");     //項目名
                setData += ",";                                 //セパレータ
                // The value is a Shift_JIS byte count rather than a character count: "ab" counts
                // 2, and each full-width character counts 2. CreateCommentInfo does not read this
                // line back.
                setData += (System.Text.Encoding.GetEncoding("Shift_JIS").GetByteCount(commentInfo.Comment)).ToString();  //コメント内文字数をセット。
                writer.WriteLine(setData);

                setData = this.GetAxisKey(j, "Comment");        //項目名
                setData += ",";                                 //セパレータ
                // Comments are written raw. A comma in a comment splits the line when read back,
                // and the reader joins the parts back together.
                setData += commentInfo.Comment;                 //入力されたコメントをセット。
                writer.WriteLine(setData);

                // サーボ軸名コメント
                setData = this.GetAxisKey(j, "ServoNameComment");  //項目名
                setData += ",";                                 //セパレータ
                setData += commentInfo.AxisComment;             //入力されたサーボ軸別コメントをセット。
                writer.WriteLine(setData);
            }

            // Only the first flash-dump list and the first slot register are written, under axis-0
            // keys with no suffix. An empty FlashDumpList or SlotRegisterList throws, and the
            // caller reports false.
            List<FlashDumpData> flshDump = data.FlashDumpList[0];
            SlotRegisterData slotReg = data.SlotRegisterList[0];

            setData = this.GetAxisKey(0, "FUNCTION-NO");                                        //項目名
            setData += ",";                                                                     //セパレータ
            // The parsing methods do not read the FUNCTION-NO line back.
            setData += slotReg.func_no;                                                         //変換回路スロット番号
            writer.WriteLine(setData);

            // Each flash-dump entry becomes its own "FLASH-DUMP" line with the same key. On
            // reading, every line with that key is restored in file order.
            for (int offset = 0; offset < flshDump.Count; offset++)                             // フラッシュオフセット登録番号数分ループ
            {
                setData = this.GetAxisKey(0, "FLASH-DUMP");                                     //項目名
                setData += ",";                                                                 //セパレータ
                setData += flshDump[offset].Dump;                                               //フラッシュダンプ
                writer.WriteLine(setData);
            }


            // Any failure shows up only as an exception, caught by the caller, because every path
            // that finishes returns true.
            return true;
        }

        /// <summary>
        /// ファイルデータ情報作成
        /// </summary>
        /// <param name="dataList">入力データ</param>
        /// <param name="info">出力データ</param>
        /// <returns>True=正常終了、False=失敗</returns>
        private bool CreateFileDataInfo(List<TableEditFileData> dataList, out TableEditFileDataInfo info)
        {
            bool ret = false;
            // The result object is created before any parsing, so callers receive an object even
            // when the method returns false.
            info = new TableEditFileDataInfo();
            FileHederData fileInfo;

            //ファイル情報取得
            if (this.CreateFileInfo(dataList, out fileInfo))
            {
                info.SetFileInfo(fileInfo);

                //サーボ情報取得
                EvlavanServoAXIS_INFO servoInfo;
                EvlavanServoBTO_AXIS_INFO btoInfo;
                ushort accessLevel;
                ushort axisCount;

                if (this.CreateServoInfo(dataList, out servoInfo, out btoInfo, out accessLevel, out axisCount))
                {
                    info.SetServoInfo(servoInfo);
                    info.SetBTOInfo(btoInfo);
                    info.SetAccessLevel(accessLevel);
                    info.SetAxisCount(axisCount);
                    // ret becomes true before the axis loop and can only be cleared after it. An
                    // axis count of 0 skips the loop, leaving no axis or comment entries.
                    ret = true;

                    //軸別サーボ情報取得
                    EvlavanServoAXIS_INFO axisInfo;
                    CommentInfoData comment;
                    for (ushort i = 0; i < axisCount; i++)
                    {
                        if (!this.CreateAxisInfo(dataList, i, out axisInfo))
                        {
                            ret = false;
                            break;
                        }
                        if (!this.CreateCommentInfo(dataList, i, out comment))
                        {
                            ret = false;
                            break;
                        }

                        // Axis data and comments are added once per axis in ascending index order,
                        // and always as a pair.
                        info.SetAxisInfo(axisInfo);
                        info.SetAxisComment(comment);
                    }
                    List<FlashDumpData> flashDump;
                    // Flash-dump data is read even after the axis loop broke off, and it is stored
                    // even when the lookup failed, which stores an empty list.
                    if (!this.CreateFashDumpInfo(dataList, 0, out flashDump))
                    {
                        ret = false;
                    }
                    info.SetAxisFlashDump(flashDump);
                }
            }

            return ret;
        }

        /// <summary>
        /// ファイル情報作成
        /// </summary>
        /// <param name="dataList">入力データ</param>
        /// <param name="info">出力データ</param>
        /// <returns>True=正常終了、False=失敗</returns>
        private bool CreateFileInfo(List<TableEditFileData> dataList, out FileHederData info)
        {
            bool ret = false;
            string[] value = null;

            // Keys that are missing leave the matching FileHederData fields at their defaults, and
            // only the first field of each line is used.
            info = new FileHederData();

            //Bulk情報を取得
            value = this.GetValue("File-Spec", dataList);
            if (value != null)
            {
                info.FileSpec = value[0];
            }
            value = this.GetValue("FileType", dataList);
            if (value != null)
            {
                info.FileType = value[0];
            }
            value = this.GetValue("Made-by", dataList);
            if (value != null)
            {
                info.MadeBy = value[0];
            }
            value = this.GetValue("DateTime", dataList);
            if (value != null)
            {
                info.DateTime = value[0];
            }

            ret = true;

            return ret;
        }
        /// <summary>
        /// サーボ情報作成
        /// </summary>
        /// <param name="dataList">入力データ</param>
        /// <param name="servoInfo">出力データ</param>
        /// <param name="btoInfo">BTO情報</param>
        /// <param name="accessLevel">アクセスレベル</param>
        /// <param name="axisCount">軸数</param>
        /// <returns>True=正常終了、False=失敗</returns>
        private bool CreateServoInfo(List<TableEditFileData> dataList, out EvlavanServoAXIS_INFO servoInfo, out EvlavanServoBTO_AXIS_INFO btoInfo, out ushort accessLevel, out ushort axisCount)
        {
            bool ret = false;
            string[] value = null;

            // Each value keeps its default until a key is found. A value that fails TryParse
            // becomes 0, because TryParse writes 0 on failure.
            servoInfo = new EvlavanServoAXIS_INFO();
            btoInfo = new EvlavanServoBTO_AXIS_INFO();
            accessLevel = 0;
            axisCount = 0;

            //サーボ情報取得
            value = this.GetValue("SERVO-TYPE", dataList);
            if (value != null)
            {
                servoInfo.servo_str = value[0]; //サーボ形名
            }
            value = this.GetValue("SERVO-ID", dataList);
            if (value != null)
            {
                // The series ID is looked up right after the servo ID is parsed. It must be set
                // before the OP-ID, OP-YMOD and OP-SOFT lookups below, which test both lSeriesID
                // and servo.
                uint.TryParse(value[0], out servoInfo.servo);          //サーボID
                _functionServo.YeGetSeriesIDIF(servoInfo.servo, ref servoInfo.lSeriesID);     //シリーズ番号
            }
            value = this.GetValue("SERVO-YMOD", dataList);
            if (value != null)
            {
                uint.TryParse(value[0], out servoInfo.y_mod);          //サーボＹモデル
            }
            value = this.GetValue("SERVO-SPEC", dataList);
            if (value != null)
            {
                // The SERVO-SPEC value fills two fields: with "05" and no BTO-ID line,
                // szServoBtoNo is "05" and y_mod_type is 5. A BTO-ID line further down overwrites
                // szServoBtoNo.
                btoInfo.szServoBtoNo = value[0];                 //BTO形式名
                uint.TryParse(value[0], out servoInfo.y_mod_type);          //サーボＹモデル
            }
            value = this.GetValue("SERVO-SOFT", dataList);
            if (value != null)
            {
                uint.TryParse(value[0], out servoInfo.version);        //サーボソフトバージョン
                // This reverses WriteFile's mapping: "SERVO-SOFT,0" comes back as 65535.
                if (servoInfo.version == 0)
                    servoInfo.version = DEF_OPTIONCARD_NONE;
            }
            value = this.GetValue("SERVO-CAPACITY", dataList);
            if (value != null)
            {
                uint.TryParse(value[0], out servoInfo.capacity);       //サーボ容量
            }
            // BTO
            value = this.GetValue("SerialNo", dataList);
            if (value != null)
            {
                btoInfo.szServoSerialNo = value[0];
            }
            value = this.GetValue("BTOFlag", dataList);
            if (value != null)
            {
                ushort.TryParse(value[0], out btoInfo.nBtoFlag);
            }
            value = this.GetValue("BTO-ID", dataList);
            if (value != null)
            {
                btoInfo.szServoBtoNo = value[0];                 //BTO形式名
            }
            // オプション
            value = this.GetValue("OP-TYPE", dataList);
            if (value != null)
            {
                servoInfo.option_str = value[0];                 //オプション形名
            }
            value = this.GetValue("OP-ID", dataList);
            if (value != null)
            {
                // For series ID 6 or a servo ID equal to SERVOID_SGD7C, the file's option values
                // are ignored and replaced by sentinels. This happens only when the key is
                // present, so a missing OP-ID leaves option at its default.
                if (6 == servoInfo.lSeriesID || SERVOID_SGD7C == servoInfo.servo)
                    servoInfo.option = DEF_OPTIONID;
                else
                    uint.TryParse(value[0], out servoInfo.option);          //オプションID
            }
            value = this.GetValue("OP-YMOD", dataList);
            if (value != null)
            {
                if (6 == servoInfo.lSeriesID || SERVOID_SGD7C == servoInfo.servo)
                    servoInfo.op_y_mod = DEF_OPTIONCARD_NONE;                                                   //オプションＹモデル
                else
                    uint.TryParse(value[0], out servoInfo.op_y_mod);                                            //オプションＹモデル
            }
            value = this.GetValue("OP-SOFT", dataList);
            if (value != null)
            {
                if (6 == servoInfo.lSeriesID || SERVOID_SGD7C == servoInfo.servo)
                    servoInfo.op_version = DEF_OPTIONCARD_NONE;                                                 //オプションソフトバージョン
                else
                    uint.TryParse(value[0], out servoInfo.op_version);                                          //オプションソフトバージョン
            }

            // Exactly three slots are read, so clsOption must have at least three entries; the
            // writer may emit more.
            for (short i = 0; i < 3; i++)
            {

                value = this.GetValue(string.Format("OP{0}-TYPE", i + 1), dataList);
                if (value != null)
                {
                    // Names longer than 40 characters are cut, so a 45-character name keeps only
                    // its first 40.
                    if (40 < value[0].Length)
                    {
                        servoInfo.clsOption[i].option_str = value[0].Substring(0, 40);  //オプション形名
                    }
                    else
                    {
                        servoInfo.clsOption[i].option_str = value[0];                   //オプション形名
                    }
                }
                value = this.GetValue(string.Format("OP{0}-TYPEID", i + 1), dataList);
                if (value != null)
                {
                    ushort.TryParse(value[0], out servoInfo.clsOption[i].nType);                       //オプション形名
                }
                value = this.GetValue(string.Format("OP{0}-ID", i + 1), dataList);
                if (value != null)
                {
                    uint.TryParse(value[0], out servoInfo.clsOption[i].option);                       //オプションID
                    // 65535 is first converted to 65533. Every other value, including 0 from a
                    // failed parse, counts as a fitted card. For example, OP1-ID 65535, OP2-ID 3
                    // and OP3-ID 65533 raise the count once.
                    CheckOptionId(ref servoInfo.clsOption[i].option);
                    // 取り付けられたオプションカードの枚数を数える
                    if (DEF_OPTIONID != servoInfo.clsOption[i].option)
                        servoInfo.nOptionNum++;
                }
                value = this.GetValue(string.Format("OP{0}-YMOD", i + 1), dataList);
                if (value != null)
                {
                    uint.TryParse(value[0], out servoInfo.clsOption[i].op_y_mod);                     //オプションＹモデル
                }
                value = this.GetValue(string.Format("OP{0}-YMODTYPE", i + 1), dataList);
                if (value != null)
                {
                    uint.TryParse(value[0], out servoInfo.clsOption[i].op_ymod_type);                     //オプションＹモデル
                }
                value = this.GetValue(string.Format("OP{0}-SOFT", i + 1), dataList);
                if (value != null)
                {
                    uint.TryParse(value[0], out servoInfo.clsOption[i].op_version);                   //オプションソフトバージョン
                }

                // オプションありの場合
                if (servoInfo.clsOption[i].option > 0 &&
                    servoInfo.clsOption[i].option < DEF_OPTIONID)
                {
                    // For an option ID in 1..0xfffc, a Y model or version of 0 is restored to
                    // 65535, reversing the writer's mapping, and op_support is set to 1. A slot
                    // with option 65533 or 0 keeps the values it read.
                    if (servoInfo.clsOption[i].op_y_mod == 0)
                        servoInfo.clsOption[i].op_y_mod = DEF_OPTIONCARD_NONE;
                    if (servoInfo.clsOption[i].op_version == 0)
                        servoInfo.clsOption[i].op_version = DEF_OPTIONCARD_NONE;
                    servoInfo.clsOption[i].op_support = 1;
                }
            }

            // The fallback runs only when "ACCESS-LEVEL" is missing; a present but unparsable
            // value gives 0 without trying "AccessLevel".
            value = this.GetValue("ACCESS-LEVEL", dataList);
            if (value != null)
            {
                ushort.TryParse(value[0], out accessLevel);                       //アクセスレベル
            }
            // ACCESS-LEVELが無い場合はAccessLevelを読む
            else
            {
                value = this.GetValue("AccessLevel", dataList);
                if (value != null)
                {
                    ushort.TryParse(value[0], out accessLevel);                       //アクセスレベル
                }
            }

            value = this.GetValue("SpecVersion", dataList);
            if (value != null)
            {
                ushort.TryParse(value[0], out servoInfo.spec_ver);                        // サーボRSISPEC
            }
            // 軸数
            value = this.GetValue("AXIS-NUM", dataList);
            // A missing line means one axis, but a present line that is not a number gives 0, so
            // no per-axis data is read.
            if (value != null)
            {
                ushort.TryParse(value[0], out axisCount);                       //軸数
            }
            else
            {
                axisCount = 1;
            }
            ret = true;

            return ret;
        }

        /// <summary>
        /// 軸別サーボ情報作成
        /// </summary>
        /// <param name="dataList">入力データ</param>
        /// <param name="index">軸番号</param>
        /// <param name="info">出力データ</param>
        /// <returns>True=正常終了、False=失敗</returns>
        private bool CreateAxisInfo(List<TableEditFileData> dataList, ushort index, out EvlavanServoAXIS_INFO info)
        {
            bool ret = false;
            string[] value = null;

            // Each axis gets a fresh object. Axis 0 reads "MOTOR-TYPE", axis 1 reads
            // "MOTOR-TYPE-2" and so on, and missing keys leave fields at their defaults.
            info = new EvlavanServoAXIS_INFO();

            //サーボ情報取得
            value = this.GetValue(this.GetAxisKey(index, "MOTOR-TYPE"), dataList);
            if (value != null)
            {
                info.motor_str = value[0];	   //モータ形式名
            }
            value = this.GetValue(this.GetAxisKey(index, "MOTOR-ID"), dataList);
            if (value != null)
            {
                uint.TryParse(value[0], out info.motor);       //モータID
            }
            value = this.GetValue(this.GetAxisKey(index, "ENCODER-ID"), dataList);
            if (value != null)
            {
                uint.TryParse(value[0], out info.encoder);     //エンコーダID
            }
            value = this.GetValue(this.GetAxisKey(index, "ENCODER-SOFT"), dataList);
            if (value != null)
            {
                uint.TryParse(value[0], out info.en_version);  //エンコーダソフトバージョン
            }
            value = this.GetValue(this.GetAxisKey(index, "ServoControlType"), dataList);
            if (value != null)
            {
                uint.TryParse(value[0], out info.sv_control_type);  //ServoControlType
            }

            ret = true;

            return ret;
        }


        /// <summary>
        /// コメント文作成
        /// </summary>
        /// <param name="dataList">入力データ</param>
        /// <param name="index">軸番号</param>
        /// <param name="info">出力データ</param>
        /// <returns>True=正常終了、False=失敗</returns>
        private bool CreateCommentInfo(List<TableEditFileData> dataList, ushort index, out CommentInfoData info)
        {
            bool ret = false;
            string[] value = null;

            info = new CommentInfoData();

            //svファイルから入力コメント取得
            value = this.GetValue(this.GetAxisKey(index, "Comment"), dataList);
            if (value != null)
            {
                // All fields after the key are joined again with commas, so a comment saved as
                // "Comment,a,b" reads back as "a,b".
                info.Comment = string.Join(",", value);
            }

            value = this.GetValue(this.GetAxisKey(index, "ServoNameComment"), dataList);
            if (value != null)
            {
                // The axis-name comment is rejoined in the same way, so commas inside it survive
                // the round trip.
                info.AxisComment = string.Join(",", value);
            }

            ret = true;

            return ret;
        }

        /// <summary>
        /// フラッシュダンプ情報作成
        /// </summary>
        /// <param name="dataList">入力データ</param>
        /// <param name="index">軸番号</param>
        /// <param name="infoList">出力データ</param>
        /// <returns>True=正常終了、False=失敗</returns>
        private bool CreateFashDumpInfo(List<TableEditFileData> dataList, ushort index, out List<FlashDumpData> infoList)
        {
            bool ret = false;
            string[] value = null;

            infoList = new List<FlashDumpData>();

            // Every "FLASH-DUMP" line is taken, in file order. If the key is absent, the method returns
            // false with an empty list, and CreateFileDataInfo then reports failure even though
            // every other section was parsed.
            IList<TableEditFileData> dumpLines = this.GetValueList(this.GetAxisKey(index, "FLASH-DUMP"), dataList);
            // When no line matches, the list is null, so the method returns false with an empty
            // list. Otherwise, only the first field of each line becomes a dump entry.
            if (dumpLines != null)
            {
                foreach (TableEditFileData line in dumpLines)
                {
                    value = line.Value;
                    FlashDumpData dump = new FlashDumpData();
                    dump.Dump = value[0];
                    infoList.Add(dump);
                }
                // Success means at least one matching line was found.
                ret = true;
            }

            return ret;
        }

        #endregion

    }
}
