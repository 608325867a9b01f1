/*
 * Saves trace data as a Shift_JIS text file of "key,value,..." lines, exports it as a CSV table,
 * and reads such files back into a StdFileInfo. On read, ReadFile turns each line into a FileData
 * record keyed by its first field, and CheckFileSpec checks that every key the file's File-Spec
 * number requires is present, adding a few default records for older specs. ReadFileData then
 * fills a StdFileInfo through GetServoInfo, the trace header parsing, GetUserPrmInfo,
 * GetTraceDataInfo and ScanAsColor, all of which find values through GetValue or GetValueList.
 * SaveFileData and SaveCSVData open the file and hand a StreamWriter to WriteFile or WriteCSVFile,
 * which emit lines in a fixed order. Most methods catch their exceptions and report failure by
 * returning false or null.
 */
using C1.WPF.C1Chart;
using NorroBex.Infrastructure;
using NorroBex.Infrastructure.Interfaces;
using NorroBex.Modules.Trace.DataItem;
using NorroBex.Modules.Trace.Interface;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Media;

namespace NorroBex.Modules.Trace.Models
{
    public partial class StdFileAccessModel
    {
        #region public (IStdFileAccessModel)
        /// <summary>
        /// ファイル種類チェック
        /// </summary>
        /// <param name="filePath"></param>
        /// <returns></returns>
        public TraceFileType CheckFileType(string filePath)
        {
            // The result starts as Other. Only an extension equal to ".std" under the ordinal,
            // case-sensitive string comparison yields STD, so ".STD" or ".Std" stay Other.
            TraceFileType result = TraceFileType.Other;
            string ext = string.Empty;

            // GetExtension includes the leading dot and gives an empty string for a name without
            // an extension, which is why the comparison below is against ".std" with its dot.
            ext = Path.GetExtension(filePath);

            // Guards against a null or empty extension, so a path without an extension falls
            // through to Other.
            if (!string.IsNullOrEmpty(ext))
            {
                if (ext == ".std")
                {
                    result = TraceFileType.STD;
                }
            }

            return result;
        }

        /// <summary>
        /// ファイルデータ読込(生データ)
        /// </summary>
        /// <returns></returns>
        public bool ReadFileData(string filePath, out List<FileData> dataList)
        {
            // Stays false, and the out list stays null, when the file cannot be opened. Any
            // exception from opening or reading is swallowed, so callers only see the boolean.
            bool result = false;
            FileStream stream = null;
            StreamReader reader = null;
            dataList = null;

            try
            {
                // FileShare.None opens the file exclusively. If another process holds it open, the
                // constructor throws, the catch swallows it, and the method returns false.
                stream = new FileStream(filePath, FileMode.Open, FileAccess.Read, FileShare.None);
                if (stream != null)
                {
                    // Decodes as Shift_JIS, the same encoding SaveFileData and SaveCSVData write
                    // with, so keys, names and comment text read back as they were written.
                    reader = new StreamReader(stream, Encoding.GetEncoding("Shift_JIS"));
                    if (reader != null)
                    {
                        // The result is ReadFile's verdict, which includes CheckFileSpec. When it
                        // is false, dataList can still hold the lines parsed so far, because
                        // ReadFile creates the list before it parses.
                        result = ReadFile(reader, out dataList);
                    }
                }
            }
            catch (Exception)
            {
            }
            finally
            {
                // Closing the stream in finally releases the exclusive handle on every path,
                // including after an exception in ReadFile.
                if (stream != null)
                {
                    stream.Close();
                }
            }

            return result;
        }


        /// <summary>
        /// ファイルデータ保存
        /// </summary>
        /// <param name="filePath"></param>
        /// <param name="data"></param>
        /// <returns></returns>
        public bool SaveFileData(string filePath, StdFileInfo data)
        {
            // Reports only whether WriteFile ran to the end. Any exception from opening or writing
            // leaves it false.
            bool result = false;
            FileStream stream = null;
            StreamWriter writer = null;

            try
            {
                // FileMode.Create truncates an existing file. If WriteFile fails partway, the file
                // keeps the lines already written, because WriteFile turns on AutoFlush.
                stream = new FileStream(filePath, FileMode.Create, FileAccess.Write, FileShare.None);
                if (stream == null)
                {
                    return result;
                }

                writer = new StreamWriter(stream, Encoding.GetEncoding("Shift_JIS"));
                if (writer == null)
                {
                    return result;
                }

                // The whole text layout comes from WriteFile. This method only supplies the
                // encoded writer and closes the stream.
                result = WriteFile(writer, data);

            }
            catch
            {
            }

            // Only the stream is closed. WriteFile sets AutoFlush, so every line has already
            // reached the stream by this point. If the FileStream constructor threw, stream is
            // null and nothing is closed.
            if (stream != null)
            {
                stream.Close();
            }

            return result;
        }

        /// <summary>
        /// CSVファイルデータ保存
        /// </summary>
        /// <param name="filePath"></param>
        /// <param name="data"></param>
        /// <returns></returns>
        public bool SaveCSVData(string filePath, string fileNm, StdFileInfo data, IResourceService resourceService)
        {
            // filePath is where the CSV goes. fileNm is only printed inside the file as the data
            // file name, and WriteCSVFile prints a resource text instead when it is empty.
            bool result = false;
            FileStream stream = null;
            StreamWriter writer = null;

            try
            {
                // Same exclusive create-and-truncate open as SaveFileData, so an unfinished export
                // leaves a shortened CSV behind.
                stream = new FileStream(filePath, FileMode.Create, FileAccess.Write, FileShare.None);
                if (stream == null)
                {
                    return result;
                }

                writer = new StreamWriter(stream, Encoding.GetEncoding("Shift_JIS"));
                if (writer == null)
                {
                    return result;
                }

                // The resource service provides the localized headings that WriteCSVFile places
                // before each section.
                result = WriteCSVFile(writer, fileNm, data, resourceService);

            }
            catch
            {
            }

            // WriteCSVFile also turns on AutoFlush, so closing only the stream loses no buffered
            // text.
            if (stream != null)
            {
                stream.Close();
            }

            return result;
        }
        #endregion

        #region private
        /// <summary>
        /// ファイルデータ読込
        /// </summary>
        /// <param name="reader"></param>
        /// <param name="dataList"></param>
        /// <returns></returns>
        private bool ReadFile(StreamReader reader, out List<FileData> dataList)
        {
            // Returns true only if every line splits without error and CheckFileSpec accepts the
            // collected records.
            bool result = false;
            string currLine;
            string[] fData;
            FileData data;
            // Only commas separate fields. Double quotes are not treated specially, so the quotes
            // around trace names stay in the field text and are stripped later by ScanAsTraceData.
            char[] arDelitemeter = { ',' };

            // The list is created before parsing, so the caller receives whatever was parsed even
            // when a later step fails.
            dataList = new List<FileData>();

            try
            {
                // Peek returns -1 at the end of the stream, so the loop reads until the last line.
                while (0 <= reader.Peek())
                {
                    currLine = reader.ReadLine();
                    // Only truly empty lines are skipped. A line holding only spaces becomes a
                    // record with that text as its key.
                    if (currLine == string.Empty)
                    {
                        continue;
                    }

                    // The first field becomes the record key and the rest its values. For example
                    // "SamplingCycle,125" gives {"SamplingCycle","125"}.
                    fData = currLine.Split(arDelitemeter);
                    // Detects the block index that WriteFile puts on trace data lines. For
                    // "DataTrace1-TraceData2[003]" this gives {"DataTrace1-TraceData2", "003]"},
                    // and for a plain key a single element.
                    string[] temp = fData[0].Split('[');

                    // A key without '[' is stored with its fields unchanged.
                    if (temp.Length <= 1)
                    {
                        data = new FileData(fData);
                    }
                    else
                    {
                        // DataTrace4-TraceData[000] のような形式の場合
                        List<string> temp2 = new List<string>(fData);
                        // The key loses its bracket suffix, so every block of one trace stage
                        // shares the same key and GetValueList finds them all.
                        temp2[0] = temp[0];
                        // The block number is inserted as the second element, closing bracket
                        // included. For "DataTrace1-TraceData[003],1.000000,2.000000" the array
                        // becomes {"DataTrace1-TraceData","003]","1.000000","2.000000"};
                        // GetTraceDataInfo later orders these records by FileData.Index.
                        temp2.Insert(1, temp[1]);
                        data = new FileData(temp2.ToArray());
                    }
                    // Records keep file order. GetValue returns the first match, so if a key
                    // appears twice, its first line wins.
                    dataList.Add(data);
                }

                // CheckFileSpec can append default records to dataList, so the list given to the
                // caller may be longer than the file.
                result = CheckFileSpec(dataList);

                if (result)
                {
                    result = true;
                }
            }
            catch (Exception)
            {
            }

            return result;
        }

        /// <summary>
        /// ファイルデータ書込
        /// </summary>
        /// <param name="writer"></param>
        /// <param name="data"></param>
        /// <returns></returns>
        private bool WriteFile(StreamWriter writer, StdFileInfo data)
        {
            // Stays false unless the method reaches its last statement, so any exception partway,
            // such as a missing array entry or a non-solid brush, gives false.
            bool result = false;
            string field = string.Empty;
            // Numbers the DataTrace and I/Otrace lines from 1. It is reset before each group that
            // uses it.
            int outCount = 1;
            SolidColorBrush brush = null;

            // Every WriteLine goes straight to the stream. SaveFileData closes only the stream and
            // depends on this.
            writer.AutoFlush = true;

            try
            {
                // Each line is "key,value". The key spellings must match the table in
                // CheckFileSpec and the lookups in ReadFileData exactly, because the reader finds
                // values only by key.
                field += "File-Spec";
                field += ",";
                // The reader uses this number to decide which keys are required and which defaults
                // apply to older files, and this method itself writes the SpecVersion and
                // ServoControlType lines only when it is 3 or more.
                field += data.FileSpec;

                writer.WriteLine(field);

                field = "FileType";
                field += ",";
                // Always writes this literal text, whatever data.FileType holds.
                field += "Trace Data File";

                writer.WriteLine(field);

                field = "Made-by";
                field += ",";
                field += data.MadeBy;

                writer.WriteLine(field);

                field = "DateTime";
                field += ",";
                field += data.DateTime;

                writer.WriteLine(field);

                field = "SERVO-TYPE";
                field += ",";
                // Header servo fields come only from the first ServoInfo entry. GetServoInfo
                // copies each header value read back into every entry.
                field += data.ServoInfo[0].servo_str;

                writer.WriteLine(field);

                field = "SERVO-ID";
                field += ",";
                field += data.ServoInfo[0].servo.ToString();

                writer.WriteLine(field);

                field = "SERVO-SERIAL";
                field += ",";
                field += data.ServoInfo[0].cSerialNo;
                writer.WriteLine(field);

                field = "SERVO-YMOD";
                field += ",";
                field += data.ServoInfo[0].y_mod.ToString();

                writer.WriteLine(field);

                field = "SERVO-SPEC";
                field += ",";
                // The "00" format pads to two digits, so 3 is written as "03". The reader's
                // UInt32.TryParse accepts the leading zero.
                field += data.ServoInfo[0].y_mod_type.ToString("00");

                writer.WriteLine(field);

                field = "SERVO-SOFT";
                field += ",";
                field += data.ServoInfo[0].version.ToString();

                writer.WriteLine(field);

                field = "SERVO-CAPACITY";
                field += ",";
                field += data.ServoInfo[0].capacity.ToString();

                writer.WriteLine(field);

                field = "OP-TYPE";
                field += ",";
                field += data.ServoInfo[0].option_str;

                writer.WriteLine(field);

                field = "OP-ID";
                field += ",";
                field += data.ServoInfo[0].option.ToString();

                writer.WriteLine(field);

                field = "OP-YMOD";
                field += ",";
                field += data.ServoInfo[0].op_y_mod.ToString();

                writer.WriteLine(field);

                field = "OP-SOFT";
                field += ",";
                field += data.ServoInfo[0].op_version.ToString();

                writer.WriteLine(field);

                // Writes six lines per option slot, numbered from 1. GetServoInfo reads back
                // exactly three slots, and CheckFileSpec requires OP1 to OP3 from File-Spec 11.
                for (int i = 0; i < data.ServoInfo[0].clsOption.Length; i++)
                {
                    field = string.Format("OP{0}-TYPE", (i + 1));
                    field += ",";
                    field += data.ServoInfo[0].clsOption[i].option_str;

                    writer.WriteLine(field);

                    field = string.Format("OP{0}-TYPEID", (i + 1));
                    field += ",";
                    field += data.ServoInfo[0].clsOption[i].nType.ToString();

                    writer.WriteLine(field);

                    field = string.Format("OP{0}-ID", (i + 1));
                    field += ",";
                    field += data.ServoInfo[0].clsOption[i].option.ToString();

                    writer.WriteLine(field);

                    // The option id and its raw value are kept apart because the written value
                    // depends on both.
                    uint optId = data.ServoInfo[0].clsOption[i].option;
                    uint optMod = data.ServoInfo[0].clsOption[i].op_y_mod;
                    field = string.Format("OP{0}-YMOD", (i + 1));
                    field += ",";
                    // For an id between 1 and 65532 whose value is 65535, "0" is written.
                    // GetServoInfo turns 0 back into 65535 for such an id, so id 100 with 65535
                    // makes the round trip. Any other combination is written unchanged.
                    if (0 < optId && 65533 > optId && 65535 == optMod)
                    {
                        field += 0.ToString();
                    }
                    else
                    {
                        field += optMod.ToString();
                    }
                    writer.WriteLine(field);

                    field = string.Format("OP{0}-YMODTYPE", (i + 1));
                    field += ",";
                    field += data.ServoInfo[0].clsOption[i].op_ymod_type.ToString();

                    writer.WriteLine(field);

                    field = string.Format("OP{0}-SOFT", (i + 1));
                    field += ",";
                    field += data.ServoInfo[0].clsOption[i].op_ymod_version.ToString();

                    writer.WriteLine(field);
                }


                // One line per axis: the first is "MOTOR-TYPE", later ones "MOTOR-TYPE-2",
                // "MOTOR-TYPE-3", the same pattern GetServoInfo reads.
                for (int i = 0; i < data.ServoInfo.Length; i++)
                {
                    if (i == 0)
                    {
                        field = "MOTOR-TYPE";
                    }
                    else
                    {
                        // For the second axis (i = 1) this gives "MOTOR-TYPE-2".
                        field = string.Format("{0}-{1}", "MOTOR-TYPE", (i + 1));
                    }

                    field += ",";
                    field += data.ServoInfo[i].motor_str;

                    writer.WriteLine(field);
                }

                // Motor id is stored once, from the first axis, and read back into every axis.
                field = "MOTOR-ID";
                field += ",";
                field += data.ServoInfo[0].motor.ToString();

                writer.WriteLine(field);

                // Per-axis serial numbers use the same unsuffixed-then-"-2" naming as MOTOR-TYPE.
                for (int i = 0; i < data.ServoInfo.Length; i++)
                {
                    if (i == 0)
                    {
                        field = "MOTOR-SERIAL-NO";
                    }
                    else
                    {
                        field = string.Format("{0}-{1}", "MOTOR-SERIAL-NO", (i + 1));
                    }

                    field += ",";
                    field += data.ServoInfo[i].motor_serial_no;

                    writer.WriteLine(field);
                }

                field = "ENCODER-ID";
                field += ",";
                field += data.ServoInfo[0].encoder.ToString();

                writer.WriteLine(field);

                field = "ENCODER-SOFT";
                field += ",";
                field += data.ServoInfo[0].en_version.ToString();

                writer.WriteLine(field);

                // SpecVersion is written only for File-Spec 3 or higher. For older specs
                // ReadFileData sets spec_ver to 18 on every axis instead.
                if (3 <= data.FileSpec)
                {
                    field = "SpecVersion";
                    field += ",";
                    field += data.ServoInfo[0].spec_ver.ToString();

                    writer.WriteLine(field);
                }

                // Per-axis control types are written only from File-Spec 3. Older files get 0 on
                // read.
                if (3 <= data.FileSpec)
                {
                    for (int i = 0; i < data.ServoInfo.Length; i++)
                    {
                        if (i == 0)
                        {
                            field = "ServoControlType";
                        }
                        else
                        {
                            field = string.Format("{0}-{1}", "ServoControlType", (i + 1));
                        }

                        field += ",";
                        field += data.ServoInfo[i].sv_control_type.ToString();

                        writer.WriteLine(field);
                    }
                }

                // DataLength is required by CheckFileSpec from File-Spec 10. Older files get 1 on
                // read.
                field = "DataLength";
                field += ",";
                field += data.DataLength;

                writer.WriteLine(field);

                field = "MeasureAxisNum";
                field += ",";
                // Count() is the LINQ count of the axis collection, written so the number of axes
                // can be seen without parsing the next line.
                field += data.MeasureAxes.Count();

                writer.WriteLine(field);

                // All axis numbers share one line, for example "MeasureAxis,0,2". The reader pairs
                // each with the DataNo at the same position on the MeasureAxisData line.
                field = "MeasureAxis";
                foreach (MeasureAxisItem axis in data.MeasureAxes)
                {
                    field += ",";
                    field += axis.No;
                }

                writer.WriteLine(field);

                field = "MeasureAxisData";
                foreach (MeasureAxisItem axis in data.MeasureAxes)
                {
                    field += ",";
                    field += axis.DataNo;
                }

                writer.WriteLine(field);

                outCount = 1;
                foreach (TraceItem traceItem in data.DataTrace)
                {
                    // ItemColor must be a SolidColorBrush. Any other brush makes brush null, the
                    // Color access throws, and WriteFile returns false with the file cut off here.
                    brush = traceItem.ItemColor as SolidColorBrush;

                    // The numbering follows collection order: the first trace is "DataTrace1", the
                    // second "DataTrace2". ReadFileData reads back up to four of them.
                    field = string.Format("DataTrace{0}", outCount++);
                    field += ",";
                    field += traceItem.Id;
                    field += ",";
                    // The color is three fields with letter prefixes, for example "R255,G128,B0".
                    // ScanAsTraceData checks each prefix letter and rejects the line when one does
                    // not match.
                    field += "R" + brush.Color.R.ToString() + ",G" + brush.Color.G.ToString() + ",B" + brush.Color.B.ToString();
                    field += ",";
                    // Only bit 0 of Status is written, as 0 or 1. For File-Spec 5 and later, the
                    // reader keeps 1 and turns any other number into 0.
                    field += ((traceItem.Status & 0x01) == 0) ? 0 : 1;
                    field += ",";
                    // The name is wrapped in double quotes. ScanAsTraceData strips every quote
                    // character when it reads the name back.
                    field += "\"" + traceItem.Name + "\"";
                    field += ",";
                    // Data trace lines end with the quoted unit. For File-Spec 5 and later the
                    // reader takes it as the seventh value.
                    field += "\"" + traceItem.Unit + "\"";

                    writer.WriteLine(field);
                }

                outCount = 1;
                foreach (TraceItem traceItem in data.IOTrace)
                {
                    brush = traceItem.ItemColor as SolidColorBrush;

                    // I/O trace lines have no unit field, so the unit read back for them stays
                    // empty.
                    field = string.Format("I/Otrace{0}", outCount++);
                    field += ",";
                    field += traceItem.Id;
                    field += ",";
                    field += "R" + brush.Color.R.ToString() + ",G" + brush.Color.G.ToString() + ",B" + brush.Color.B.ToString();
                    field += ",";
                    field += ((traceItem.Status & 0x01) == 0) ? 0 : 1;
                    field += ",";
                    field += "\"" + traceItem.Name + "\"";

                    writer.WriteLine(field);
                }

                // SamplingCycle, MinCycle and MaxCycle are each read back with UInt16.TryParse, so
                // they must fit in 0 to 65535.
                field = "SamplingCycle";
                field += ",";
                field += data.SamplingCycle;

                writer.WriteLine(field);

                field = "MinCycle";
                field += ",";
                field += data.MinCycle;

                writer.WriteLine(field);

                field = "MaxCycle";
                field += ",";
                field += data.MaxCycle;

                writer.WriteLine(field);

                field = "SettingCycle";
                field += ",";
                // The "SettingCycle" key holds SamplingCount. ReadFileData maps the same key back
                // to SamplingCount.
                field += data.SamplingCount;

                writer.WriteLine(field);

                field = "DataSize";
                field += ",";
                // From File-Spec 13 the reader requires DataSize. Below that, a missing DataSize
                // is filled with 1000.
                field += data.DataSize;

                writer.WriteLine(field);

                field = "TriggerCondition";
                field += ",";
                // The enum is written as its number. ReadFileData casts the number straight back
                // to TriggerCond.
                field += (ushort)data.TrigCond;

                writer.WriteLine(field);

                field = "TriggerAxis";
                field += ",";
                // The A trigger settings use unsuffixed keys and the B settings end in "2". The
                // reader requires TriggerAxis and TriggerAxis2 only from File-Spec 13.
                field += data.TriggerAxisA;

                writer.WriteLine(field);

                field = "TriggerObject";
                field += ",";
                field += data.TriggerObjectA;

                writer.WriteLine(field);

                field = "TriggerLevel";
                field += ",";
                field += data.TriggerLevelA;

                writer.WriteLine(field);

                field = "EdgeType";
                field += ",";
                // The edge type is written as free text. For files before File-Spec 10 the reader
                // sets the B edge to "UP".
                field += data.EddgeTypeA;

                writer.WriteLine(field);

                field = "TriggerAxis2";
                field += ",";
                field += data.TriggerAxisB;

                writer.WriteLine(field);

                field = "TriggerObject2";
                field += ",";
                field += data.TriggerObjectB;

                writer.WriteLine(field);

                field = "TriggerLevel2";
                field += ",";
                field += data.TriggerLevelB;

                writer.WriteLine(field);

                field = "EdgeType2";
                field += ",";
                field += data.EddgeTypeB;

                writer.WriteLine(field);

                // Written as is. The reader parses it as an unsigned 16-bit value.
                field = "PriTrigger";
                field += ",";
                field += data.PriTrigger;

                writer.WriteLine(field);

                // Cursor brushes also must be SolidColorBrush. On read, a malformed cursor color
                // fails the whole read, unlike a malformed trace header.
                brush = data.CursorA_Color as SolidColorBrush;

                field = "CursorA_Color";
                field += ",";
                field += "R" + brush.Color.R.ToString() + ",G" + brush.Color.G.ToString() + ",B" + brush.Color.B.ToString();

                writer.WriteLine(field);

                brush = data.CursorB_Color as SolidColorBrush;

                field = "CursorB_Color";
                field += ",";
                field += "R" + brush.Color.R.ToString() + ",G" + brush.Color.G.ToString() + ",B" + brush.Color.B.ToString();

                writer.WriteLine(field);

                brush = data.CursorC_Color as SolidColorBrush;

                field = "CursorC_Color";
                field += ",";
                field += "R" + brush.Color.R.ToString() + ",G" + brush.Color.G.ToString() + ",B" + brush.Color.B.ToString();

                writer.WriteLine(field);

                brush = data.CursorD_Color as SolidColorBrush;

                field = "CursorD_Color";
                field += ",";
                field += "R" + brush.Color.R.ToString() + ",G" + brush.Color.G.ToString() + ",B" + brush.Color.B.ToString();

                writer.WriteLine(field);

                // Four HeightSize/ScaleRange pairs follow, numbered 1 to 4 and written
                // interleaved.
                field = string.Format("HeightSize{0}", 1);
                field += ",";
                // The "0.000" format keeps three decimals, so 1.5 is written as "1.500" and 2.3456
                // as "2.346".
                field += data.ComboLeftVal1.ToString("0.000");

                writer.WriteLine(field);

                field = string.Format("ScaleRange{0}", 1);
                field += ",";
                // Read back as an unsigned 16-bit value. For files below File-Spec 13 the reader
                // also copies pair 1 into slot 3.
                field += data.ComboLeftCycle1;

                writer.WriteLine(field);

                field = string.Format("HeightSize{0}", 2);
                field += ",";
                field += data.ComboLeftVal2.ToString("0.000");

                writer.WriteLine(field);

                field = string.Format("ScaleRange{0}", 2);
                field += ",";
                field += data.ComboLeftCycle2;

                writer.WriteLine(field);

                field = string.Format("HeightSize{0}", 3);
                field += ",";
                field += data.ComboLeftVal3.ToString("0.000");

                writer.WriteLine(field);

                field = string.Format("ScaleRange{0}", 3);
                field += ",";
                field += data.ComboLeftCycle3;

                writer.WriteLine(field);

                field = string.Format("HeightSize{0}", 4);
                field += ",";
                field += data.ComboLeftVal4.ToString("0.000");

                writer.WriteLine(field);

                field = string.Format("ScaleRange{0}", 4);
                field += ",";
                field += data.ComboLeftCycle4;

                writer.WriteLine(field);

                field = string.Format("WidthSize");
                field += ",";
                // Three decimals, like the HeightSize values.
                field += data.ComboBaseVal.ToString("0.000");
                writer.WriteLine(field);

                // One Cnt/List pair per outer UserParm entry. The first has no suffix and the
                // second and later end in 2, 3 and so on, the names GetUserPrmInfo reads.
                for (int i = 0; i < data.UserParm.Count(); i++)
                {
                    if (i == 0)
                    {
                        field = "UserParmCnt";
                    }
                    else
                    {
                        field = string.Format("UserParmCnt{0}", (i + 1));
                    }

                    field += ",";
                    // The count is written so it can be seen in the file. GetUserPrmInfo takes the
                    // item count from the List line itself.
                    field += data.UserParm[i].Count();

                    writer.WriteLine(field);

                    if (i == 0)
                    {
                        field = "UserParmList";
                    }
                    else
                    {
                        field = string.Format("UserParmList{0}", (i + 1));
                    }

                    // Items are written as No,Value pairs. Two items (No "10", Value 5) and (No
                    // "11", Value 7) give "UserParmList,10,5,11,7".
                    for (int j = 0; j < data.UserParm[i].Count(); j++)
                    {
                        field += ",";
                        field += data.UserParm[i][j].No;
                        field += ",";
                        field += data.UserParm[i][j].Value.ToString();
                    }

                    writer.WriteLine(field);
                }

                field = "CommentCnt";
                field += ",";
                // The length of the comment text is written here. The line is split on commas
                // when read back, and the reader joins the parts again with commas.
                field += data.Comment.Length;

                writer.WriteLine(field);

                field = "Comment";
                field += ",";
                // The comment text follows unchanged. Any commas in it become extra fields on this
                // line.
                field += data.Comment;

                writer.WriteLine(field);

                // Writes 16 stages, i being the stage index. For each stage and each data trace it
                // writes a size line and then the values in blocks of up to ten.
                for (int i = 0; i < 16; i++)
                {
                    outCount = 1;
                    foreach (TraceItem traceItem in data.DataTrace)
                    {
                        if (i == 0)
                        {
                            // Stage 1 has no suffix ("DataTrace1-TraceSize") and stage 2 on adds
                            // one ("DataTrace1-TraceSize2"), matching the keys GetTraceDataInfo
                            // builds.
                            field = string.Format("DataTrace{0}-TraceSize", outCount);
                        }
                        else
                        {
                            field = string.Format("DataTrace{0}-TraceSize{1}", outCount, i + 1);
                        }

                        field += ",";
                        // A trace with Id 32767 reports size 0, and its PlotY is not read.
                        if (traceItem.Id == 32767)
                        {
                            field += "0";
                        }
                        else
                        {
                            field += traceItem.PlotY[i].Count;
                        }

                        writer.WriteLine(field);

                        // The block counter restarts for each trace and stage, so every stage
                        // starts at [000].
                        int outCount2 = 0;

                        // Traces with Id 32767 and empty stages get only the size line. outCount
                        // is still increased so the next trace keeps its number.
                        if (traceItem.Id == 32767 || traceItem.PlotY[i].Count <= 0)
                        {
                            outCount++;
                            continue;
                        }

                        for (int j = 0; j < traceItem.PlotY[i].Count; j++)
                        {
                            // Every tenth value (j = 0, 10, 20, …) starts a new line whose key
                            // carries the block number.
                            if (j % 10 == 0)
                            {
                                // i:段数
                                // j:データ数
                                // 行の先頭に[100]のように番号を付ける

                                if (i == 0)
                                {
                                    field = string.Format("DataTrace{0}-TraceData", outCount);
                                }
                                else
                                {
                                    field = string.Format("DataTrace{0}-TraceData{1}", outCount, i + 1);
                                }

                                // The "000" format pads to three digits, so block 3 becomes
                                // "[003]". ReadFile splits this suffix off the key again.
                                field += "[" + outCount2.ToString("000") + "]";

                                outCount2++;
                            }

                            field += ",";

                            // Each value is written with six decimals, so 1.5 becomes "1.500000".
                            field += traceItem.PlotY[i][j].ToString("0.000000");

                            // A line is written when it holds ten values or when the last value is
                            // reached. For 25 values, lines go out at j = 9, 19 and 24, as blocks
                            // [000], [001] and [002] with 10, 10 and 5 values.
                            if ((j + 1) % 10 == 0 || j + 1 >= traceItem.PlotY[i].Count)
                            {
                                writer.WriteLine(field);
                            }
                        }

                        // Numbering moves on after each written trace, matching the increment on
                        // the skip path.
                        outCount++;
                    }
                }

                // I/O traces use the same stage, size and block layout as the data traces, under
                // "I/Otrace" keys.
                for (int i = 0; i < 16; i++)
                {
                    outCount = 1;
                    foreach (TraceItem traceItem in data.IOTrace)
                    {
                        if (i == 0)
                        {
                            field = string.Format("I/Otrace{0}-TraceSize", outCount);
                        }
                        else
                        {
                            field = string.Format("I/Otrace{0}-TraceSize{1}", outCount, i + 1);
                        }

                        field += ",";
                        if (traceItem.Id == 32767)
                        {
                            field += "0";
                        }
                        else
                        {
                            field += traceItem.PlotY[i].Count;
                        }

                        writer.WriteLine(field);

                        int outCount2 = 0;

                        // Same skip rule as for data traces: only the size line for Id 32767 or an
                        // empty stage.
                        if (traceItem.Id == 32767 || traceItem.PlotY[i].Count <= 0)
                        {
                            outCount++;
                            continue;
                        }

                        for (int j = 0; j < traceItem.PlotY[i].Count; j++)
                        {
                            if (j % 10 == 0)
                            {
                                // i:段数
                                // j:データ数
                                // 行の先頭に[100]のように番号を付ける

                                if (i == 0)
                                {
                                    field = string.Format("I/Otrace{0}-TraceData", outCount);
                                }
                                else
                                {
                                    field = string.Format("I/Otrace{0}-TraceData{1}", outCount, i + 1);
                                }

                                field += "[" + outCount2.ToString("000") + "]";

                                outCount2++;
                            }

                            field += ",";

                            field += traceItem.PlotY[i][j].ToString("0.000000");

                            // Same ten-per-line rule as the data trace blocks.
                            if ((j + 1) % 10 == 0 || j + 1 >= traceItem.PlotY[i].Count)
                            {
                                writer.WriteLine(field);
                            }
                        }

                        outCount++;
                    }
                }

                field = "UserParmRead";
                field += ",";
                // The flag is written as "1" or "0".
                field += data.IsUserPrmRead ? "1" : "0";

                writer.WriteLine(field);

                // Writes exactly 16 option/value pairs, so data.Options must hold at least 16
                // entries or the index throws and the write returns false.
                for (int i = 0; i < 16; i++)
                {
                    if (i == 0)
                    {
                        field = "Option";
                    }
                    else
                    {
                        field = string.Format("Option{0}", (i + 1));
                    }
                    field += ",";
                    // The enum is written as its 16-bit number. ReadFileData casts that number
                    // back to TraceOption.
                    field += ((ushort)data.Options[i].Option).ToString();
                    writer.WriteLine(field);

                    if (i == 0)
                    {
                        field = "OptionValue";
                    }
                    else
                    {
                        field = string.Format("OptionValue{0}", (i + 1));
                    }
                    field += ",";
                    field += data.Options[i].Value.ToString();

                    writer.WriteLine(field);
                }

                field = "SliderLeftPos";
                field += ",";
                // The two unnumbered slider keys carry the first two slider positions.
                // ReadFileData uses them only for File-Spec below 13; newer files rely on the
                // numbered keys below.
                field += data.GDataSliderLeftPos[0];

                writer.WriteLine(field);

                field = "SliderRightPos";
                field += ",";
                field += data.GDataSliderLeftPos[1];

                writer.WriteLine(field);

                // Four numbered positions, each written as a double with six decimals. The reader
                // parses them as doubles and truncates to int, so "12.000000" reads back as 12.
                for (int i = 0; i < 4; i++)
                {
                    field = string.Format("SliderLeftPos{0}", (i + 1));
                    field += ",";
                    field += ((double)data.GDataSliderLeftPos[i]).ToString("0.000000");

                    writer.WriteLine(field);
                }

                field = "ScrollbarPos";
                field += ",";
                // A "0.000000" custom format on the value, so 12 is written "12.000000". The
                // reader parses a double and casts it to uint.
                field += data.GDataScrollBarPos.ToString("0.000000");

                writer.WriteLine(field);

                field = "I/OSelect";
                field += ",";
                field += data.GDataIOSelect;

                writer.WriteLine(field);

                field = "CursolSelect";
                field += ",";
                field += data.GDataCursolSelect;

                writer.WriteLine(field);

                field = "ButtonState";
                field += ",";
                // Written as hex ("0x" plus four digits). The reader parses this form as hex.
                field += "0x" + data.GDataButton.ToString("X4");

                writer.WriteLine(field);

                // All nine cursor positions go on one line in row-major order: [0,0], [0,1],
                // [0,2], [1,0] and so on. The reader maps value i back to [i / 3, i % 3], so the
                // sixth value (i = 5) goes to [1,2].
                field = "CursolPos";
                for (int j = 0; j < 3; j++)
                {
                    for (int k = 0; k < 3; k++)
                    {
                        field += ",";
                        field += data.GDataCursolPos[j, k].ToString("0.000000");
                    }
                }

                writer.WriteLine(field);

                // Five lines each for int, long, double and string values. For File-Spec below 12
                // the reader subtracts an offset from the first three int values.
                for (int i = 0; i < 5; i++)
                {
                    field = string.Format("IntDummy{0}", (i + 1));
                    field += ",";
                    field += data.GDataintDummy[i];

                    writer.WriteLine(field);
                }

                for (int i = 0; i < 5; i++)
                {
                    field = string.Format("LongDummy{0}", (i + 1));
                    field += ",";
                    field += data.GDatalongDummy[i];

                    writer.WriteLine(field);
                }

                for (int i = 0; i < 5; i++)
                {
                    field = string.Format("DoubleDummy{0}", (i + 1));
                    field += ",";
                    field += data.GDatadoubleDummy[i].ToString("0.000000");

                    writer.WriteLine(field);
                }

                for (int i = 0; i < 5; i++)
                {
                    field = string.Format("StrDummy{0}", (i + 1));
                    field += ",";
                    field += data.GDatastringDummy[i];

                    writer.WriteLine(field);
                }

                // Reached only when every line above was written without an exception.
                result = true;
            }
            catch
            {
            }

            return result;
        }

        private bool WriteCSVFile(StreamWriter writer, string sFileNm, StdFileInfo data, IResourceService resourceService)
        {
            // Returns true only after the last sample row is written. Missing resources, null
            // fields or short sample lists throw and give false.
            bool result = false;
            string field = string.Empty;

            // Flushes each line at once. SaveCSVData closes only the stream.
            writer.AutoFlush = true;

            try
            {
                // Each heading and its value go out in one WriteLine, with Environment.NewLine
                // between them, so they land on two lines, followed by an empty separator line.
                field = resourceService.GetResourceString("NorroBex.Modules.Trace.Properties.Resources", "CSVFILE_DAY") + System.Environment.NewLine;
                field += data.DateTime;

                writer.WriteLine(field);

                writer.WriteLine("");

                field = resourceService.GetResourceString("NorroBex.Modules.Trace.Properties.Resources", "CSVFILE_SERVO") + System.Environment.NewLine;
                // Only the first axis's servo name is exported.
                field += data.ServoInfo[0].servo_str;

                writer.WriteLine(field);

                writer.WriteLine("");

                // The motor section lists each axis's non-empty motor name on its own line under
                // one heading. Axes with no motor name are left out.
                field = resourceService.GetResourceString("NorroBex.Modules.Trace.Properties.Resources", "CSVFILE_MOTOR");
                for (int i = 0; i < data.ServoInfo.Length; i++)
                {
                    if (!string.IsNullOrEmpty(data.ServoInfo[i].motor_str))
                    {
                        field += System.Environment.NewLine + data.ServoInfo[i].motor_str;
                    }
                }
                writer.WriteLine(field);

                writer.WriteLine("");

                // When the header option name is set, it alone forms the app section. Otherwise
                // the three per-slot option names are gathered.
                if (!string.IsNullOrEmpty(data.ServoInfo[0].option_str))
                {
                    field = resourceService.GetResourceString("NorroBex.Modules.Trace.Properties.Resources", "CSVFILE_APP") + System.Environment.NewLine;
                    field += data.ServoInfo[0].option_str;

                    writer.WriteLine(field);

                    writer.WriteLine("");
                }
                else
                {
                    // Collects the non-empty slot names, each followed by a newline. The trailing
                    // newline plus WriteLine leaves an empty line, taking the place of the
                    // explicit empty line in the other branch.
                    string option = string.Empty;

                    for (int i = 0; i < data.ServoInfo[0].clsOption.Length; i++)
                    {
                        if (!string.IsNullOrEmpty(data.ServoInfo[0].clsOption[i].option_str))
                        {
                            option += data.ServoInfo[0].clsOption[i].option_str + System.Environment.NewLine;
                        }
                    }

                    // When neither the header option nor any slot has a name, the app section is
                    // left out entirely.
                    if (!string.IsNullOrEmpty(option))
                    {
                        field = resourceService.GetResourceString("NorroBex.Modules.Trace.Properties.Resources", "CSVFILE_APP") + System.Environment.NewLine;
                        field += option;

                        writer.WriteLine(field);
                    }
                }

                // The comment section appears only when the comment is non-empty.
                if (!string.IsNullOrEmpty(data.Comment))
                {
                    field = resourceService.GetResourceString("NorroBex.Modules.Trace.Properties.Resources", "CSVFILE_PROP_COMMENT") + System.Environment.NewLine;
                    field += data.Comment;

                    writer.WriteLine(field);

                    writer.WriteLine("");
                }

                field = resourceService.GetResourceString("NorroBex.Modules.Trace.Properties.Resources", "CSVFILE_DATA_FILE_NAME") + System.Environment.NewLine;
                // An empty or null fileNm prints the resource text for "no file" instead of a
                // name.
                if (!string.IsNullOrEmpty(sFileNm))
                {
                    field += sFileNm;
                }
                else
                {
                    field += resourceService.GetResourceString("NorroBex.Modules.Trace.Properties.Resources", "CSVFILE_NOFILE");
                }

                writer.WriteLine(field);

                writer.WriteLine("");

                field = resourceService.GetResourceString("NorroBex.Modules.Trace.Properties.Resources", "CSVFILE_TRACEDATA");

                writer.WriteLine(field);

                // The first header row starts with an empty cell for the time column. Then, for
                // each measured axis, come data trace columns followed by I/O columns. With axes
                // DataNo 1 and 3 and four traces of each kind: TRACE1(#1)…TRACE4(#1),
                // I/O1(#1)…I/O4(#1), then the same for #3.
                field = string.Empty;

                foreach (MeasureAxisItem axis in data.MeasureAxes)
                {
                    // Column labels count through the whole DataTrace array, including traces with
                    // Id 32767 or no data. This keeps the label row in step with the data rows,
                    // which also write a cell for every trace.
                    for (int j = 1; j <= data.DataTrace.Length; j++)
                    {
                        field += ",";
                        field += string.Format("TRACE{0}(#{1})", j, axis.DataNo);
                    }

                    for (int j = 1; j <= data.IOTrace.Length; j++)
                    {
                        field += ",";
                        field += string.Format("I/O{0}(#{1})", j, axis.DataNo);
                    }
                }

                writer.WriteLine(field);

                // The second header row repeats the column order with each trace's name and its
                // axis's DataNo, under the localized time heading.
                field = resourceService.GetResourceString("NorroBex.Modules.Trace.Properties.Resources", "CSVFILE_TIME");

                foreach (MeasureAxisItem axis in data.MeasureAxes)
                {
                    foreach (TraceItem traceItem in data.DataTrace)
                    {
                        field += ",";
                        field += string.Format("{0}(#{1})", traceItem.Name, axis.DataNo);
                    }

                    foreach (TraceItem traceItem in data.IOTrace)
                    {
                        field += ",";
                        field += string.Format("{0}(#{1})", traceItem.Name, axis.DataNo);
                    }
                }

                writer.WriteLine(field);

                // The third header row holds units: each data trace's unit, and "-" for every I/O
                // column, because I/O traces carry no unit.
                field = resourceService.GetResourceString("NorroBex.Modules.Trace.Properties.Resources", "SAMPLINGTIME_UNIT");

                foreach (MeasureAxisItem axis in data.MeasureAxes)
                {
                    foreach (TraceItem traceItem in data.DataTrace)
                    {
                        field += ",";
                        field += string.Format("{0}", traceItem.Unit);
                    }

                    foreach (TraceItem traceItem in data.IOTrace)
                    {
                        field += ",";
                        field += string.Format("{0}", "-");
                    }
                }

                writer.WriteLine(field);

                field = string.Empty;

                // One row per sample, DataSize rows in all. Each non-empty PlotY list used below
                // must hold at least DataSize values, or the indexing throws and the export
                // returns false.
                for (int i = 0; i < data.DataSize; i++)
                {
                    // The time column is i × SamplingCycle × SamplingCount / 1000, computed in
                    // double so the division is not an integer one. With i = 3, SamplingCycle 125
                    // and SamplingCount 2: 3 × 125 × 2 / 1000 = 0.75, written "0.75000".
                    field = ((double)i * data.SamplingCycle * data.SamplingCount / 1000).ToString("F5");

                    foreach (MeasureAxisItem axis in data.MeasureAxes)
                    {
                        foreach (TraceItem traceItem in data.DataTrace)
                        {
                            field += ",";
                            // A null trace, Id 32767, or a missing or empty stage list writes
                            // "0.000000", so every row keeps the same number of cells as the
                            // header rows.
                            if (traceItem == null ||
                                traceItem.Id == 32767 ||
                                traceItem.PlotY[axis.No] == null ||
                                traceItem.PlotY[axis.No].Count == 0)
                            {
                                field += "0.000000";
                            }
                            else
                            {
                                // PlotY is indexed by the axis's No, so each measured axis reads
                                // its own stage list. Values are written with six decimals.
                                field += traceItem.PlotY[axis.No][i].ToString("F6");
                            }
                        }

                        foreach (TraceItem traceItem in data.IOTrace)
                        {
                            field += ",";
                            if (traceItem == null ||
                                traceItem.Id == 32767 ||
                                traceItem.PlotY[axis.No] == null ||
                                traceItem.PlotY[axis.No].Count == 0)
                            {
                                field += "0.000000";
                            }
                            else
                            {
                                field += traceItem.PlotY[axis.No][i].ToString("F6");
                            }
                        }
                    }

                    writer.WriteLine(field);
                }

                // Reached only after every sample row has been written.
                result = true;
            }
            catch
            {
            }

            return result;
        }

        /// <summary>
        /// Specバージョンチェック
        /// </summary>
        /// <param name="dataList"></param>
        /// <returns></returns>
        private bool CheckFileSpec(List<FileData> dataList)
        {
            // Returns true only when every key required for the file's File-Spec is present, after
            // the defaults below are added.
            bool result = false;
            uint verSpec = 0;
            string[] item = null;

            // Each entry pairs a key with the lowest File-Spec that requires it. For example,
            // SpecVersion (5) is required only from File-Spec 5. An entry of -1 is never checked;
            // these are the trace data keys, whose blocks may legitimately be absent. SpecKeyList
            // keeps this order, so keys are checked top to bottom and the first missing required
            // key ends the check.
            SpecKeyList listAll = new SpecKeyList()
            {
                {"File-Spec", 1},
                {"FileType", 1},
                {"Made-by", 1},
                {"DateTime", 1},
                {"SERVO-TYPE", 1},
                {"SERVO-ID", 1},
                {"SERVO-SERIAL", 16},
                {"SERVO-YMOD", 1},
                {"SERVO-SPEC", 14},
                {"SERVO-SOFT", 1},
                {"SERVO-CAPACITY", 1},
                {"OP-TYPE", 1},
                {"OP-ID", 1},
                {"OP-YMOD", 1},
                {"OP-SOFT", 1},
                {string.Format("OP{0}-TYPE", 1), 11},
                {string.Format("OP{0}-TYPEID", 1), 11},
                {string.Format("OP{0}-ID", 1), 11},
                {string.Format("OP{0}-YMOD", 1), 11},
                {string.Format("OP{0}-YMODTYPE", 1), 14},
                {string.Format("OP{0}-SOFT", 1), 11},
                {string.Format("OP{0}-TYPE", 2), 11},
                {string.Format("OP{0}-TYPEID", 2), 11},
                {string.Format("OP{0}-ID", 2), 11},
                {string.Format("OP{0}-YMOD", 2), 11},
                {string.Format("OP{0}-YMODTYPE", 2), 14},
                {string.Format("OP{0}-SOFT", 2), 11},
                {string.Format("OP{0}-TYPE", 3), 11},
                {string.Format("OP{0}-TYPEID", 3), 11},
                {string.Format("OP{0}-ID", 3), 11},
                {string.Format("OP{0}-YMOD", 3), 11},
                {string.Format("OP{0}-YMODTYPE", 3), 14},
                {string.Format("OP{0}-SOFT", 3), 11},
                {"MOTOR-TYPE", 11},
                {"MOTOR-ID", 1},
                {"ENCODER-ID", 1},
                {"ENCODER-SOFT", 1},
                {"SpecVersion", 5},
                {"ServoControlType", 5},
                {"DataLength", 10},
                {"MeasureAxisNum", 13},
                {"MeasureAxis", 13},
                {"MeasureAxisData", 13},
                {string.Format("DataTrace{0}", 1), 1},
                {string.Format("DataTrace{0}", 2), 1},
                {string.Format("DataTrace{0}", 3), 5},
                {string.Format("I/Otrace{0}", 1), 1},
                {string.Format("I/Otrace{0}", 2), 1},
                {string.Format("I/Otrace{0}", 3), 5},
                {"SamplingCycle", 1},
                {"MinCycle", 1},
                {"MaxCycle", 1},
                {"SettingCycle", 1},
                {"DataSize", 1},
                {"TriggerCondition", 10},
                {"TriggerAxis", 13},
                {"TriggerObject", 1},
                {"TriggerLevel", 1},
                {"EdgeType", 1},
                {"TriggerAxis2", 13},
                {"TriggerObject2", 10},
                {"TriggerLevel2", 10},
                {"EdgeType2", 10},
                {"PriTrigger", 1},
                {"CursorA_Color", 1},
                {"CursorB_Color", 1},
                {"CursorC_Color", 17},
                {"CursorD_Color", 17},
                {string.Format("HeightSize{0}", 1), 1},
                {string.Format("ScaleRange{0}", 1), 1},
                {string.Format("HeightSize{0}", 2), 1},
                {string.Format("ScaleRange{0}", 2), 1},
                {string.Format("HeightSize{0}", 3), 12},
                {string.Format("ScaleRange{0}", 3), 12},
                {"WidthSize", 1},
                {"UserParmCnt", 1},
                {"UserParmList", 1},
                {"CommentCnt", 1},
                {"Comment", 1},
                {string.Format("DataTrace{0}-TraceSize", 1), 1},
                {string.Format("DataTrace{0}-TraceData", 1), -1},
                {string.Format("DataTrace{0}-TraceSize", 2), 1},
                {string.Format("DataTrace{0}-TraceData", 2), -1},
                {string.Format("DataTrace{0}-TraceSize", 3), 5},
                {string.Format("DataTrace{0}-TraceData", 3), -1},
                {string.Format("DataTrace{0}-TraceSize{1}", 1, 2), 13},
                {string.Format("DataTrace{0}-TraceData{1}", 1, 2), -1},
                {string.Format("DataTrace{0}-TraceSize{1}", 2, 2), 13},
                {string.Format("DataTrace{0}-TraceData{1}", 2, 2), -1},
                {string.Format("DataTrace{0}-TraceSize{1}", 3, 2), 13},
                {string.Format("DataTrace{0}-TraceData{1}", 3, 2), -1},
                {string.Format("DataTrace{0}-TraceSize{1}", 1, 3), 13},
                {string.Format("DataTrace{0}-TraceData{1}", 1, 3), -1},
                {string.Format("DataTrace{0}-TraceSize{1}", 2, 3), 13},
                {string.Format("DataTrace{0}-TraceData{1}", 2, 3), -1},
                {string.Format("DataTrace{0}-TraceSize{1}", 3, 3), 13},
                {string.Format("DataTrace{0}-TraceData{1}", 3, 3), -1},
                {string.Format("DataTrace{0}-TraceSize{1}", 1, 4), 13},
                {string.Format("DataTrace{0}-TraceData{1}", 1, 4), -1},
                {string.Format("DataTrace{0}-TraceSize{1}", 2, 4), 13},
                {string.Format("DataTrace{0}-TraceData{1}", 2, 4), -1},
                {string.Format("DataTrace{0}-TraceSize{1}", 3, 4), 13},
                {string.Format("DataTrace{0}-TraceData{1}", 3, 4), -1},
                {string.Format("DataTrace{0}-TraceSize{1}", 1, 5), 13},
                {string.Format("DataTrace{0}-TraceData{1}", 1, 5), -1},
                {string.Format("DataTrace{0}-TraceSize{1}", 2, 5), 13},
                {string.Format("DataTrace{0}-TraceData{1}", 2, 5), -1},
                {string.Format("DataTrace{0}-TraceSize{1}", 3, 5), 13},
                {string.Format("DataTrace{0}-TraceData{1}", 3, 5), -1},
                {string.Format("DataTrace{0}-TraceSize{1}", 1, 6), 13},
                {string.Format("DataTrace{0}-TraceData{1}", 1, 6), -1},
                {string.Format("DataTrace{0}-TraceSize{1}", 2, 6), 13},
                {string.Format("DataTrace{0}-TraceData{1}", 2, 6), -1},
                {string.Format("DataTrace{0}-TraceSize{1}", 3, 6), 13},
                {string.Format("DataTrace{0}-TraceData{1}", 3, 6), -1},
                {string.Format("DataTrace{0}-TraceSize{1}", 1, 7), 13},
                {string.Format("DataTrace{0}-TraceData{1}", 1, 7), -1},
                {string.Format("DataTrace{0}-TraceSize{1}", 2, 7), 13},
                {string.Format("DataTrace{0}-TraceData{1}", 2, 7), -1},
                {string.Format("DataTrace{0}-TraceSize{1}", 3, 7), 13},
                {string.Format("DataTrace{0}-TraceData{1}", 3, 7), -1},
                {string.Format("DataTrace{0}-TraceSize{1}", 1, 8), 13},
                {string.Format("DataTrace{0}-TraceData{1}", 1, 8), -1},
                {string.Format("DataTrace{0}-TraceSize{1}", 2, 8), 13},
                {string.Format("DataTrace{0}-TraceData{1}", 2, 8), -1},
                {string.Format("DataTrace{0}-TraceSize{1}", 3, 8), 13},
                {string.Format("DataTrace{0}-TraceData{1}", 3, 8), -1},
                {string.Format("DataTrace{0}-TraceSize{1}", 1, 9), 15},
                {string.Format("DataTrace{0}-TraceData{1}", 1, 9), -1},
                {string.Format("DataTrace{0}-TraceSize{1}", 2, 9), 15},
                {string.Format("DataTrace{0}-TraceData{1}", 2, 9), -1},
                {string.Format("DataTrace{0}-TraceSize{1}", 3, 9), 15},
                {string.Format("DataTrace{0}-TraceData{1}", 3, 9), -1},
                {string.Format("DataTrace{0}-TraceSize{1}", 1, 10), 15},
                {string.Format("DataTrace{0}-TraceData{1}", 1, 10), -1},
                {string.Format("DataTrace{0}-TraceSize{1}", 2, 10), 15},
                {string.Format("DataTrace{0}-TraceData{1}", 2, 10), -1},
                {string.Format("DataTrace{0}-TraceSize{1}", 3, 10), 15},
                {string.Format("DataTrace{0}-TraceData{1}", 3, 10), -1},
                {string.Format("DataTrace{0}-TraceSize{1}", 1, 11), 15},
                {string.Format("DataTrace{0}-TraceData{1}", 1, 11), -1},
                {string.Format("DataTrace{0}-TraceSize{1}", 2, 11), 15},
                {string.Format("DataTrace{0}-TraceData{1}", 2, 11), -1},
                {string.Format("DataTrace{0}-TraceSize{1}", 3, 11), 15},
                {string.Format("DataTrace{0}-TraceData{1}", 3, 11), -1},
                {string.Format("DataTrace{0}-TraceSize{1}", 1, 12), 15},
                {string.Format("DataTrace{0}-TraceData{1}", 1, 12), -1},
                {string.Format("DataTrace{0}-TraceSize{1}", 2, 12), 15},
                {string.Format("DataTrace{0}-TraceData{1}", 2, 12), -1},
                {string.Format("DataTrace{0}-TraceSize{1}", 3, 12), 15},
                {string.Format("DataTrace{0}-TraceData{1}", 3, 12), -1},
                {string.Format("DataTrace{0}-TraceSize{1}", 1, 13), 15},
                {string.Format("DataTrace{0}-TraceData{1}", 1, 13), -1},
                {string.Format("DataTrace{0}-TraceSize{1}", 2, 13), 15},
                {string.Format("DataTrace{0}-TraceData{1}", 2, 13), -1},
                {string.Format("DataTrace{0}-TraceSize{1}", 3, 13), 15},
                {string.Format("DataTrace{0}-TraceData{1}", 3, 13), -1},
                {string.Format("DataTrace{0}-TraceSize{1}", 1, 14), 15},
                {string.Format("DataTrace{0}-TraceData{1}", 1, 14), -1},
                {string.Format("DataTrace{0}-TraceSize{1}", 2, 14), 15},
                {string.Format("DataTrace{0}-TraceData{1}", 2, 14), -1},
                {string.Format("DataTrace{0}-TraceSize{1}", 3, 14), 15},
                {string.Format("DataTrace{0}-TraceData{1}", 3, 14), -1},
                {string.Format("DataTrace{0}-TraceSize{1}", 1, 15), 15},
                {string.Format("DataTrace{0}-TraceData{1}", 1, 15), -1},
                {string.Format("DataTrace{0}-TraceSize{1}", 2, 15), 15},
                {string.Format("DataTrace{0}-TraceData{1}", 2, 15), -1},
                {string.Format("DataTrace{0}-TraceSize{1}", 3, 15), 15},
                {string.Format("DataTrace{0}-TraceData{1}", 3, 15), -1},
                {string.Format("DataTrace{0}-TraceSize{1}", 1, 16), 15},
                {string.Format("DataTrace{0}-TraceData{1}", 1, 16), -1},
                {string.Format("DataTrace{0}-TraceSize{1}", 2, 16), 15},
                {string.Format("DataTrace{0}-TraceData{1}", 2, 16), -1},
                {string.Format("DataTrace{0}-TraceSize{1}", 3, 16), 15},
                {string.Format("DataTrace{0}-TraceData{1}", 3, 16), -1},
                {string.Format("I/Otrace{0}-TraceSize", 1), 1},
                {string.Format("I/Otrace{0}-TraceData", 1), -1},
                {string.Format("I/Otrace{0}-TraceSize", 2), 1},
                {string.Format("I/Otrace{0}-TraceData", 2), -1},
                {string.Format("I/Otrace{0}-TraceSize", 3), 5},
                {string.Format("I/Otrace{0}-TraceData", 3), -1},
                {string.Format("I/Otrace{0}-TraceSize{1}", 1, 2), 13},
                {string.Format("I/Otrace{0}-TraceData{1}", 1, 2), -1},
                {string.Format("I/Otrace{0}-TraceSize{1}", 2, 2), 13},
                {string.Format("I/Otrace{0}-TraceData{1}", 2, 2), -1},
                {string.Format("I/Otrace{0}-TraceSize{1}", 3, 2), 13},
                {string.Format("I/Otrace{0}-TraceData{1}", 3, 2), -1},
                {string.Format("I/Otrace{0}-TraceSize{1}", 1, 3), 13},
                {string.Format("I/Otrace{0}-TraceData{1}", 1, 3), -1},
                {string.Format("I/Otrace{0}-TraceSize{1}", 2, 3), 13},
                {string.Format("I/Otrace{0}-TraceData{1}", 2, 3), -1},
                {string.Format("I/Otrace{0}-TraceSize{1}", 3, 3), 13},
                {string.Format("I/Otrace{0}-TraceData{1}", 3, 3), -1},
                {string.Format("I/Otrace{0}-TraceSize{1}", 1, 4), 13},
                {string.Format("I/Otrace{0}-TraceData{1}", 1, 4), -1},
                {string.Format("I/Otrace{0}-TraceSize{1}", 2, 4), 13},
                {string.Format("I/Otrace{0}-TraceData{1}", 2, 4), -1},
                {string.Format("I/Otrace{0}-TraceSize{1}", 3, 4), 13},
                {string.Format("I/Otrace{0}-TraceData{1}", 3, 4), -1},
                {string.Format("I/Otrace{0}-TraceSize{1}", 1, 5), 13},
                {string.Format("I/Otrace{0}-TraceData{1}", 1, 5), -1},
                {string.Format("I/Otrace{0}-TraceSize{1}", 2, 5), 13},
                {string.Format("I/Otrace{0}-TraceData{1}", 2, 5), -1},
                {string.Format("I/Otrace{0}-TraceSize{1}", 3, 5), 13},
                {string.Format("I/Otrace{0}-TraceData{1}", 3, 5), -1},
                {string.Format("I/Otrace{0}-TraceSize{1}", 1, 6), 13},
                {string.Format("I/Otrace{0}-TraceData{1}", 1, 6), -1},
                {string.Format("I/Otrace{0}-TraceSize{1}", 2, 6), 13},
                {string.Format("I/Otrace{0}-TraceData{1}", 2, 6), -1},
                {string.Format("I/Otrace{0}-TraceSize{1}", 3, 6), 13},
                {string.Format("I/Otrace{0}-TraceData{1}", 3, 6), -1},
                {string.Format("I/Otrace{0}-TraceSize{1}", 1, 7), 13},
                {string.Format("I/Otrace{0}-TraceData{1}", 1, 7), -1},
                {string.Format("I/Otrace{0}-TraceSize{1}", 2, 7), 13},
                {string.Format("I/Otrace{0}-TraceData{1}", 2, 7), -1},
                {string.Format("I/Otrace{0}-TraceSize{1}", 3, 7), 13},
                {string.Format("I/Otrace{0}-TraceData{1}", 3, 7), -1},
                {string.Format("I/Otrace{0}-TraceSize{1}", 1, 8), 13},
                {string.Format("I/Otrace{0}-TraceData{1}", 1, 8), -1},
                {string.Format("I/Otrace{0}-TraceSize{1}", 2, 8), 13},
                {string.Format("I/Otrace{0}-TraceData{1}", 2, 8), -1},
                {string.Format("I/Otrace{0}-TraceSize{1}", 3, 8), 13},
                {string.Format("I/Otrace{0}-TraceData{1}", 3, 8), -1},
                {string.Format("I/Otrace{0}-TraceSize{1}", 1, 9), 15},
                {string.Format("I/Otrace{0}-TraceData{1}", 1, 9), -1},
                {string.Format("I/Otrace{0}-TraceSize{1}", 2, 9), 15},
                {string.Format("I/Otrace{0}-TraceData{1}", 2, 9), -1},
                {string.Format("I/Otrace{0}-TraceSize{1}", 3, 9), 15},
                {string.Format("I/Otrace{0}-TraceData{1}", 3, 9), -1},
                {string.Format("I/Otrace{0}-TraceSize{1}", 1, 10), 15},
                {string.Format("I/Otrace{0}-TraceData{1}", 1, 10), -1},
                {string.Format("I/Otrace{0}-TraceSize{1}", 2, 10), 15},
                {string.Format("I/Otrace{0}-TraceData{1}", 2, 10), -1},
                {string.Format("I/Otrace{0}-TraceSize{1}", 3, 10), 15},
                {string.Format("I/Otrace{0}-TraceData{1}", 3, 10), -1},
                {string.Format("I/Otrace{0}-TraceSize{1}", 1, 11), 15},
                {string.Format("I/Otrace{0}-TraceData{1}", 1, 11), -1},
                {string.Format("I/Otrace{0}-TraceSize{1}", 2, 11), 15},
                {string.Format("I/Otrace{0}-TraceData{1}", 2, 11), -1},
                {string.Format("I/Otrace{0}-TraceSize{1}", 3, 11), 15},
                {string.Format("I/Otrace{0}-TraceData{1}", 3, 11), -1},
                {string.Format("I/Otrace{0}-TraceSize{1}", 1, 12), 15},
                {string.Format("I/Otrace{0}-TraceData{1}", 1, 12), -1},
                {string.Format("I/Otrace{0}-TraceSize{1}", 2, 12), 15},
                {string.Format("I/Otrace{0}-TraceData{1}", 2, 12), -1},
                {string.Format("I/Otrace{0}-TraceSize{1}", 3, 12), 15},
                {string.Format("I/Otrace{0}-TraceData{1}", 3, 12), -1},
                {string.Format("I/Otrace{0}-TraceSize{1}", 1, 13), 15},
                {string.Format("I/Otrace{0}-TraceData{1}", 1, 13), -1},
                {string.Format("I/Otrace{0}-TraceSize{1}", 2, 13), 15},
                {string.Format("I/Otrace{0}-TraceData{1}", 2, 13), -1},
                {string.Format("I/Otrace{0}-TraceSize{1}", 3, 13), 15},
                {string.Format("I/Otrace{0}-TraceData{1}", 3, 13), -1},
                {string.Format("I/Otrace{0}-TraceSize{1}", 1, 14), 15},
                {string.Format("I/Otrace{0}-TraceData{1}", 1, 14), -1},
                {string.Format("I/Otrace{0}-TraceSize{1}", 2, 14), 15},
                {string.Format("I/Otrace{0}-TraceData{1}", 2, 14), -1},
                {string.Format("I/Otrace{0}-TraceSize{1}", 3, 14), 15},
                {string.Format("I/Otrace{0}-TraceData{1}", 3, 14), -1},
                {string.Format("I/Otrace{0}-TraceSize{1}", 1, 15), 15},
                {string.Format("I/Otrace{0}-TraceData{1}", 1, 15), -1},
                {string.Format("I/Otrace{0}-TraceSize{1}", 2, 15), 15},
                {string.Format("I/Otrace{0}-TraceData{1}", 2, 15), -1},
                {string.Format("I/Otrace{0}-TraceSize{1}", 3, 15), 15},
                {string.Format("I/Otrace{0}-TraceData{1}", 3, 15), -1},
                {string.Format("I/Otrace{0}-TraceSize{1}", 1, 16), 15},
                {string.Format("I/Otrace{0}-TraceData{1}", 1, 16), -1},
                {string.Format("I/Otrace{0}-TraceSize{1}", 2, 16), 15},
                {string.Format("I/Otrace{0}-TraceData{1}", 2, 16), -1},
                {string.Format("I/Otrace{0}-TraceSize{1}", 3, 16), 15},
                {string.Format("I/Otrace{0}-TraceData{1}", 3, 16), -1},
                {"UserParmRead", 5},
                {"Option", 10},
                {"OptionValue", 10},
                {string.Format("Option{0}", 2), 13},
                {string.Format("OptionValue{0}", 2), 13},
                {string.Format("Option{0}", 3), 13},
                {string.Format("OptionValue{0}", 3), 13},
                {string.Format("Option{0}", 4), 13},
                {string.Format("OptionValue{0}", 4), 13},
                {string.Format("Option{0}", 5), 13},
                {string.Format("OptionValue{0}", 5), 13},
                {string.Format("Option{0}", 6), 13},
                {string.Format("OptionValue{0}", 6), 13},
                {string.Format("Option{0}", 7), 13},
                {string.Format("OptionValue{0}", 7), 13},
                {string.Format("Option{0}", 8), 13},
                {string.Format("OptionValue{0}", 8), 13},
                {string.Format("Option{0}", 9), 15},
                {string.Format("OptionValue{0}", 9), 15},
                {string.Format("Option{0}", 10), 15},
                {string.Format("OptionValue{0}", 10), 15},
                {string.Format("Option{0}", 11), 15},
                {string.Format("OptionValue{0}", 11), 15},
                {string.Format("Option{0}", 12), 15},
                {string.Format("OptionValue{0}", 12), 15},
                {string.Format("Option{0}", 13), 15},
                {string.Format("OptionValue{0}", 13), 15},
                {string.Format("Option{0}", 14), 15},
                {string.Format("OptionValue{0}", 14), 15},
                {string.Format("Option{0}", 15), 15},
                {string.Format("OptionValue{0}", 15), 15},
                {string.Format("Option{0}", 16), 15},
                {string.Format("OptionValue{0}", 16), 15},
                {"SliderLeftPos", 1},
                {"SliderRightPos", 1},
                {string.Format("SliderLeftPos{0}", 1), 12},
                {string.Format("SliderLeftPos{0}", 2), 12},
                {string.Format("SliderLeftPos{0}", 3), 12},
                {"ScrollbarPos", 1},
                {"I/OSelect", 1},
                {"CursolSelect", 1},
                {"ButtonState", 1},
                {"CursolPos", 1},
                {string.Format("IntDummy{0}", 1), 1},
                {string.Format("IntDummy{0}", 2), 1},
                {string.Format("IntDummy{0}", 3), 1},
                {string.Format("IntDummy{0}", 4), 1},
                {string.Format("IntDummy{0}", 5), 1},
                {string.Format("LongDummy{0}", 1), 1},
                {string.Format("LongDummy{0}", 2), 1},
                {string.Format("LongDummy{0}", 3), 1},
                {string.Format("LongDummy{0}", 4), 1},
                {string.Format("LongDummy{0}", 5), 1},
                {string.Format("DoubleDummy{0}", 1), 1},
                {string.Format("DoubleDummy{0}", 2), 1},
                {string.Format("DoubleDummy{0}", 3), 1},
                {string.Format("DoubleDummy{0}", 4), 1},
                {string.Format("DoubleDummy{0}", 5), 1},
                {string.Format("StrDummy{0}", 1), 1},
                {string.Format("StrDummy{0}", 2), 1},
                {string.Format("StrDummy{0}", 3), 1},
                {string.Format("StrDummy{0}", 4), 1},
                {string.Format("StrDummy{0}", 5), 1},
            };

            try
            {

                // A null or empty record list is rejected at once.
                if (dataList == null || dataList.Count <= 0)
                {
                    return result;
                }

                // Without a File-Spec record there is no way to choose which keys are required, so
                // the file is rejected.
                item = GetValue("File-Spec", dataList);
                if (item == null)
                {
                    // ヘッダ情報取得でエラー
                    return result;
                }

                // A value that is not a number leaves verSpec at 0. Every table entry then exceeds
                // it, no key is checked, and the file passes. For example "File-Spec,abc" is
                // accepted here.
                UInt32.TryParse(item[0], out verSpec);

                // Assumed complete until a required key turns out missing without a default to
                // stand in for it.
                bool all = true;

                foreach (KeyValuePair<string, int> kv in listAll)
                {
                    // With verSpec 12, "DataSize" (1) is checked but "TriggerAxis" (13) is
                    // skipped. Keys marked -1 are always skipped.
                    if (kv.Value == -1 || kv.Value > verSpec)
                    {
                        continue;
                    }

                    // GetValue finds only the first record with this key, so a default appended
                    // earlier never hides a real line.
                    item = GetValue(kv.Key, dataList);

                    if (item == null)
                    {
                        // Starts as a failure. Only the default cases below turn it back to true.
                        all = false;

                        // DataSize is required from File-Spec 1, but files below 13 may lack it. A
                        // "DataSize,1000" record is appended so later lookups find a value.
                        if (13 > verSpec && "DataSize" == kv.Key)
                        {
                            all = true;
                            FileData fdata = new FileData(new string[2] { "DataSize", "1000" });
                            dataList.Add(fdata);
                            continue;
                        }

                        // SERVO-SPEC and OP1 to OP3-YMODTYPE are required only from File-Spec 14,
                        // so this case applies only to files of exactly File-Spec 14. For those, a
                        // missing entry gets a default record instead of failing the check.
                        if (15 > verSpec &&
                            ("SERVO-SPEC" == kv.Key ||
                             string.Format("OP{0}-YMODTYPE", 1) == kv.Key ||
                             string.Format("OP{0}-YMODTYPE", 2) == kv.Key ||
                             string.Format("OP{0}-YMODTYPE", 3) == kv.Key))
                        {
                            if ("SERVO-SPEC" == kv.Key)
                            {
                                // SERVO-SPEC defaults to "0", which GetServoInfo then stores as
                                // y_mod_type.
                                FileData fdata = new FileData(new string[2] { "SERVO-SPEC", "0" });
                                dataList.Add(fdata);
                            }
                            else
                            {
                                // Finds which of the three slot keys is missing and appends it
                                // with ushort.MaxValue, written "65535".
                                for (int i = 1; i <= 3; i++)
                                {
                                    if (string.Format("OP{0}-YMODTYPE", i) == kv.Key)
                                    {
                                        FileData fdata = new FileData(new string[2] { kv.Key, ushort.MaxValue.ToString() });
                                        dataList.Add(fdata);
                                    }
                                }
                            }
                            all = true;
                            continue;
                        }

                        // Any other missing required key stops the check, leaving all false and
                        // the file rejected.
                        break;
                    }
                }

                if (all)
                {
                    result = true;
                }
            }
            catch (Exception)
            {
            }

            return result;
        }

        /// <summary>
        /// ファイルデータ読込
        /// </summary>
        /// <param name="filePath"></param>
        /// <param name="dataInfo"></param>
        /// <returns></returns>
        public bool ReadFileData(string filePath, out StdFileInfo dataInfo)
        {
            // Runs two stages: the raw read with its spec check, then conversion into a
            // StdFileInfo. If the first stage fails, dataInfo stays null.
            bool result = false;
            dataInfo = null;

            try
            {
                List<FileData> dataList = null;

                result = ReadFileData(filePath, out dataList);

                if (result)
                {
                    // The record list may include defaults that CheckFileSpec appended.
                    result = ReadFileData(dataList, out dataInfo);
                }
            }
            catch (Exception)
            {
            }

            return result;
        }
        /// <summary>
        /// ファイルデータ読込
        /// </summary>
        /// <param name="fileData"></param>
        /// <param name="dataInfo"></param>
        /// <returns></returns>
        public bool ReadFileData(List<FileData> fileData, out StdFileInfo dataInfo)
        {
            // Builds a StdFileInfo from parsed records. dataInfo is null only for a null list. On
            // later failures it is returned partly filled while the result is false.
            bool result = false;
            string[] item = null;
            double temp;
            ushort usTemp;
            int iTemp;
            uint uiTemp;
            // Parsed as an unsigned 16-bit value. A value that is not a number gives 0, so every
            // legacy default below applies.
            ushort chkVer = 0;

            dataInfo = null;
            if (fileData == null)
            {
                return result;
            }

            try
            {
                // The code below indexes DataTrace and IOTrace up to [3], Options up to [15] and
                // each ServoInfo's clsOption up to [2], so a new StdFileInfo must already hold
                // those entries.
                dataInfo = new StdFileInfo();

                item = GetValue("File-Spec", fileData);

                if (item == null)
                {
                    // ヘッダ情報取得でエラー
                    return result;
                }

                // The spec number also decides, further down, how colors, trace headers, slider
                // positions and int values are read.
                UInt16.TryParse(item[0], out chkVer);

                dataInfo.FileSpec = chkVer;

                // Defaults for files before File-Spec 3, which carry no SpecVersion or
                // ServoControlType. These and the other defaults are set before any key is read,
                // so a value found in the file overrides them.
                if (3 > chkVer)
                {
                    // SpecVerなし
                    foreach (EvlavanServoAXIS_INFO servoInfo in dataInfo.ServoInfo)
                    {
                        servoInfo.spec_ver = 18;

                        servoInfo.sv_control_type = 0;
                    }
                }

                // Sets IsUserPrmRead to true for files before File-Spec 4. Newer files keep
                // whatever value StdFileInfo starts with, because the UserParmRead line is not
                // read back here.
                if (4 > chkVer)
                {
                    dataInfo.IsUserPrmRead = true;
                }

                // Defaults for fields first written at File-Spec 10: single data length, single
                // trigger, and an empty B trigger with a rising edge.
                if (10 > chkVer)
                {
                    // DataLength
                    dataInfo.DataLength = 1;

                    // TriggerCondition
                    dataInfo.TrigCond = TriggerCond.DEF_TRG_SINGLE;

                    // TriggerObjectB
                    dataInfo.TriggerObjectB = 0;

                    // TriggerLevelB
                    dataInfo.TriggerLevelB = 0;

                    // EddgeTypeB
                    dataInfo.EddgeTypeB = "UP";
                }
                // Defaults for fields first required at File-Spec 13, including the 1000-sample
                // DataSize that CheckFileSpec may also have added as a record.
                if (13 > chkVer)
                {
                    // DataSize
                    dataInfo.DataSize = 1000;

                    // TriggerAxisA
                    dataInfo.TriggerAxisA = 0;

                    // TriggerAxisB
                    dataInfo.TriggerAxisB = 0;
                }

                // Files before File-Spec 14 carry no SERVO-SPEC or OPn-YMODTYPE, so every axis
                // gets 0 and 65535 for the three option slots.
                if (14 > chkVer)
                {
                    // y_mod_type, op_ymod_type
                    foreach (EvlavanServoAXIS_INFO servoInfo in dataInfo.ServoInfo)
                    {
                        servoInfo.y_mod_type = 0;
                        servoInfo.clsOption[0].op_ymod_type = 65535;
                        servoInfo.clsOption[1].op_ymod_type = 65535;
                        servoInfo.clsOption[2].op_ymod_type = 65535;
                    }
                }

                // Free-text header fields are copied from the first value only. Missing keys leave
                // the StdFileInfo defaults.
                item = GetValue("FileType", fileData);
                if (item != null)
                {
                    dataInfo.FileType = item[0];
                }

                item = GetValue("Made-by", fileData);
                if (item != null)
                {
                    dataInfo.MadeBy = item[0];
                }

                item = GetValue("DateTime", fileData);
                if (item != null)
                {
                    dataInfo.DateTime = item[0];
                }

                item = GetValue("Comment", fileData);
                if (item != null)
                {
                    dataInfo.Comment = string.Join(",", item);
                }

                // A failure in the servo fields aborts the read with false before any trace data
                // is parsed.
                result = GetServoInfo(fileData, dataInfo);
                if (!result)
                {
                    return result;
                }
                // Overrides the default of 1 when present. A value that is not a number stores 0,
                // because TryParse writes 0 on failure.
                item = GetValue("DataLength", fileData);
                if (item != null)
                {
                    UInt16.TryParse(item[0], out usTemp);
                    dataInfo.DataLength = usTemp;
                }

                // Reads up to four data trace headers. A missing key or a malformed line leaves
                // that slot as it was and does not fail the read.
                for (int i = 0; i < 4; i++)
                {
                    item = GetValue(string.Format("DataTrace{0}", (i + 1)), fileData);
                    if (item != null)
                    {
                        ushort id, status;
                        Brush clr;
                        string name, unit;

                        // The spec number picks the field layout and the color channel order
                        // inside ScanAsTraceData.
                        if (ScanAsTraceData(chkVer, item, out id, out clr, out status, out name, out unit))
                        {
                            dataInfo.DataTrace[i].Id = id;
                            dataInfo.DataTrace[i].ItemColor = clr;
                            dataInfo.DataTrace[i].Status = status;
                            dataInfo.DataTrace[i].Name = name;
                            dataInfo.DataTrace[i].Unit = unit;
                        }
                    }
                }

                // I/O trace headers go through the same parser. Their lines carry no unit, so the
                // unit stays empty.
                for (int i = 0; i < 4; i++)
                {
                    item = GetValue(string.Format("I/Otrace{0}", (i + 1)), fileData);
                    if (item != null)
                    {
                        ushort id, status;
                        Brush clr;
                        string name, unit;

                        if (ScanAsTraceData(chkVer, item, out id, out clr, out status, out name, out unit))
                        {
                            dataInfo.IOTrace[i].Id = id;
                            dataInfo.IOTrace[i].ItemColor = clr;
                            dataInfo.IOTrace[i].Status = status;
                            dataInfo.IOTrace[i].Name = name;
                            dataInfo.IOTrace[i].Unit = unit;
                        }
                    }
                }

                item = GetValue("SamplingCycle", fileData);
                if (item != null)
                {
                    // TryParse sets usTemp to 0 on failure, so a malformed value stores 0 rather
                    // than keeping the earlier value. The same holds for each numeric key below.
                    UInt16.TryParse(item[0], out usTemp);
                    dataInfo.SamplingCycle = usTemp;
                }

                item = GetValue("MinCycle", fileData);
                if (item != null)
                {
                    UInt16.TryParse(item[0], out usTemp);
                    dataInfo.MinCycle = usTemp;
                }

                item = GetValue("MaxCycle", fileData);
                if (item != null)
                {
                    UInt16.TryParse(item[0], out usTemp);
                    dataInfo.MaxCycle = usTemp;
                }

                item = GetValue("SettingCycle", fileData);
                if (item != null)
                {
                    UInt16.TryParse(item[0], out usTemp);
                    // The "SettingCycle" key maps to SamplingCount, the field WriteFile writes
                    // under that key.
                    dataInfo.SamplingCount = usTemp;
                }

                item = GetValue("DataSize", fileData);
                if (item != null)
                {
                    UInt16.TryParse(item[0], out usTemp);
                    dataInfo.DataSize = usTemp;
                }

                item = GetValue("TriggerCondition", fileData);
                if (item != null)
                {
                    UInt16.TryParse(item[0], out usTemp);
                    // The number is cast straight to TriggerCond. A number with no matching enum
                    // member is still stored, since C# enums accept any value of their underlying
                    // type.
                    dataInfo.TrigCond = (TriggerCond)usTemp;
                }

                item = GetValue("TriggerAxis", fileData);
                if (item != null)
                {
                    UInt16.TryParse(item[0], out usTemp);
                    dataInfo.TriggerAxisA = usTemp;
                }

                item = GetValue("TriggerObject", fileData);
                if (item != null)
                {
                    UInt16.TryParse(item[0], out usTemp);
                    dataInfo.TriggerObjectA = usTemp;
                }

                item = GetValue("TriggerLevel", fileData);
                if (item != null)
                {
                    // Trigger levels are parsed as signed 32-bit values, so negative levels are
                    // kept.
                    Int32.TryParse(item[0], out iTemp);
                    dataInfo.TriggerLevelA = iTemp;
                }

                item = GetValue("EdgeType", fileData);
                if (item != null)
                {
                    dataInfo.EddgeTypeA = item[0];
                }

                item = GetValue("TriggerAxis2", fileData);
                if (item != null)
                {
                    UInt16.TryParse(item[0], out usTemp);
                    dataInfo.TriggerAxisB = usTemp;
                }

                item = GetValue("TriggerObject2", fileData);
                if (item != null)
                {
                    UInt16.TryParse(item[0], out usTemp);
                    dataInfo.TriggerObjectB = usTemp;
                }

                item = GetValue("TriggerLevel2", fileData);
                if (item != null)
                {
                    Int32.TryParse(item[0], out iTemp);
                    dataInfo.TriggerLevelB = iTemp;
                }

                item = GetValue("EdgeType2", fileData);
                if (item != null)
                {
                    dataInfo.EddgeTypeB = item[0];
                }

                item = GetValue("PriTrigger", fileData);
                if (item != null)
                {
                    UInt16.TryParse(item[0], out usTemp);
                    dataInfo.PriTrigger = usTemp;
                }

                item = GetValue(string.Format("HeightSize{0}", 1), fileData);
                if (item != null)
                {
                    // For files below File-Spec 13, size 1 is also copied into slot 3. The
                    // HeightSize3 key read further down overrides it when the file has one.
                    double.TryParse(item[0], out temp);
                    dataInfo.ComboLeftVal1 = temp;
                    if (13 > chkVer)
                    {
                        dataInfo.ComboLeftVal3 = temp;
                    }
                }

                item = GetValue(string.Format("ScaleRange{0}", 1), fileData);
                if (item != null)
                {
                    // Same copy into slot 3 for the scale range of older files. A ScaleRange3
                    // line, read later, wins.
                    UInt16.TryParse(item[0], out usTemp);
                    dataInfo.ComboLeftCycle1 = usTemp;
                    if (13 > chkVer)
                    {
                        dataInfo.ComboLeftCycle3 = usTemp;
                    }
                }

                item = GetValue(string.Format("HeightSize{0}", 2), fileData);
                if (item != null)
                {
                    double.TryParse(item[0], out temp);
                    dataInfo.ComboLeftVal2 = temp;
                }

                item = GetValue(string.Format("ScaleRange{0}", 2), fileData);
                if (item != null)
                {
                    UInt16.TryParse(item[0], out usTemp);
                    dataInfo.ComboLeftCycle2 = usTemp;
                }

                item = GetValue(string.Format("HeightSize{0}", 3), fileData);
                if (item != null)
                {
                    double.TryParse(item[0], out temp);
                    // Read after the slot-1 copy above, so a file value for slot 3 replaces the
                    // copy.
                    dataInfo.ComboLeftVal3 = temp;
                }

                item = GetValue(string.Format("ScaleRange{0}", 3), fileData);
                if (item != null)
                {
                    UInt16.TryParse(item[0], out usTemp);
                    dataInfo.ComboLeftCycle3 = usTemp;
                }

                item = GetValue(string.Format("HeightSize{0}", 4), fileData);
                if (item != null)
                {
                    double.TryParse(item[0], out temp);
                    dataInfo.ComboLeftVal4 = temp;
                }

                item = GetValue(string.Format("ScaleRange{0}", 4), fileData);
                if (item != null)
                {
                    UInt16.TryParse(item[0], out usTemp);
                    dataInfo.ComboLeftCycle4 = usTemp;
                }

                item = GetValue(string.Format("WidthSize"), fileData);
                if (item != null)
                {
                    double.TryParse(item[0], out temp);
                    dataInfo.ComboBaseVal = temp;
                }

                // GetUserPrmInfo returns false when the first UserParmList key is missing, which
                // aborts the whole read here.
                result = GetUserPrmInfo(fileData, dataInfo);
                if (!result)
                {
                    return result;
                }

                // Reads 16 option slots: the first uses the unsuffixed keys, later ones "Option2",
                // "OptionValue2" and so on.
                for (int i = 0; i < 16; i++)
                {
                    string strKey = string.Format("Option{0}", (i + 1));
                    string strKeyVal = string.Format("OptionValue{0}", (i + 1));
                    if (i == 0)
                    {
                        strKey = "Option";
                        strKeyVal = "OptionValue";
                    }

                    item = GetValue(strKey, fileData);

                    if (item != null)
                    {
                        UInt16.TryParse(item[0], out usTemp);
                        dataInfo.Options[i].Option = (TraceOption)usTemp;

                        // The value is read only when its Option key exists. An orphaned
                        // OptionValue line is ignored.
                        string[] valStr = GetValue(strKeyVal, fileData);

                        if (valStr != null)
                        {
                            UInt32.TryParse(valStr[0], out uiTemp);
                            dataInfo.Options[i].Value = uiTemp;
                        }
                    }
                }

                // Must run after the trace headers are read, because GetTraceDataInfo skips every
                // slot whose Id is still 0.
                result = GetTraceDataInfo(fileData, dataInfo);
                if (!result)
                {
                    return result;
                }

                // Each field on the MeasureAxis line adds an axis. "MeasureAxis,0,1" with
                // "MeasureAxisData,1,2" gives axes (No 0, DataNo 1) and (No 1, DataNo 2). New axes
                // are appended to whatever MeasureAxes already holds.
                item = GetValue("MeasureAxis", fileData);
                if (item != null)
                {
                    string[] dataNoList = GetValue("MeasureAxisData", fileData);

                    for (int i = 0; i < item.Length; i++)
                    {
                        MeasureAxisItem axis = new MeasureAxisItem();
                        dataInfo.MeasureAxes.Add(axis);

                        ushort temp2;
                        ushort.TryParse(item[i], out temp2);
                        axis.No = temp2;

                        // A missing MeasureAxisData line, or one shorter than the axis list,
                        // leaves DataNo at its default for the extra axes.
                        if (dataNoList == null || i >= dataNoList.Length)
                        {
                            continue;
                        }

                        ushort.TryParse(dataNoList[i], out temp2);
                        axis.DataNo = temp2;
                    }
                }
                // For files below File-Spec 13, the single left slider value goes to positions 0
                // and 2. Newer files ignore this key.
                item = GetValue("SliderLeftPos", fileData);
                if (item != null)
                {
                    Int32.TryParse(item[0], out iTemp);
                    if (13 > chkVer)
                    {
                        dataInfo.GDataSliderLeftPos[0] = iTemp;
                        dataInfo.GDataSliderLeftPos[2] = iTemp;
                    }
                }

                // The right slider of older files is stored in position 1 of the same array.
                item = GetValue("SliderRightPos", fileData);
                if (item != null)
                {
                    Int32.TryParse(item[0], out iTemp);
                    if (13 > chkVer)
                    {
                        dataInfo.GDataSliderLeftPos[1] = iTemp;
                    }
                }

                // Numbered positions, read after the legacy keys, override them. Each is parsed as
                // a double and truncated by the int cast, so "12.750000" stores 12.
                for (int i = 0; i < 4; i++)
                {
                    item = GetValue(string.Format("SliderLeftPos{0}", (i + 1)), fileData);
                    if (item != null && double.TryParse(item[0], out temp))
                    {
                        dataInfo.GDataSliderLeftPos[i] = (int)temp;
                    }
                }

                item = GetValue("ScrollbarPos", fileData);
                if (item != null)
                {
                    double.TryParse(item[0], out temp);
                    // Parsed as a double and cast to uint, so "37.000000" stores 37.
                    dataInfo.GDataScrollBarPos = (uint)temp;
                }

                item = GetValue("I/OSelect", fileData);
                if (item != null)
                {
                    UInt16.TryParse(item[0], out usTemp);
                    dataInfo.GDataIOSelect = usTemp;
                }

                item = GetValue("CursolSelect", fileData);
                if (item != null)
                {
                    UInt16.TryParse(item[0], out usTemp);
                    dataInfo.GDataCursolSelect = usTemp;
                }

                item = GetValue("ButtonState", fileData);
                if (item != null)
                {
                    // "0x00A1" is parsed as hex and gives 161. A value without "0x" is parsed as
                    // decimal. A "0x" value with bad hex digits also fails the decimal parse and
                    // stores 0.
                    if (!(item[0].StartsWith("0x") && UInt32.TryParse(item[0].Substring(2), System.Globalization.NumberStyles.HexNumber, null, out uiTemp)))
                    {
                        UInt32.TryParse(item[0], out uiTemp);
                    }
                    dataInfo.GDataButton = uiTemp;
                }

                item = GetValue("CursolPos", fileData);
                if (item != null)
                {
                    // CursolPos must hold at least nine values. Fewer makes item[i] throw, and the
                    // read returns false.
                    for (int i = 0; i < 9; i++)
                    {
                        double.TryParse(item[i], out temp);
                        dataInfo.GDataCursolPos[i / 3, i % 3] = temp;
                    }
                }

                // The first three int values are shifted for files below File-Spec 12 by
                // subtracting i + 2. An IntDummy2 of 10 in a File-Spec 11 file (i = 1) is stored
                // as 10 - 3 = 7.
                for (int i = 0; i < 3; i++)
                {
                    item = GetValue(string.Format("IntDummy{0}", (i + 1)), fileData);
                    if (item != null)
                    {
                        Int32.TryParse(item[0], out iTemp);
                        if (12 > chkVer)
                        {
                            iTemp -= (i + 2);
                        }
                        dataInfo.GDataintDummy[i] = iTemp;
                    }
                }

                // IntDummy4 and 5 are read without any spec adjustment.
                item = GetValue(string.Format("IntDummy{0}", 4), fileData);
                if (item != null)
                {
                    Int32.TryParse(item[0], out iTemp);
                    dataInfo.GDataintDummy[3] = iTemp;
                }

                item = GetValue(string.Format("IntDummy{0}", 5), fileData);
                if (item != null)
                {
                    Int32.TryParse(item[0], out iTemp);
                    dataInfo.GDataintDummy[4] = iTemp;
                }

                for (int i = 0; i < 5; i++)
                {
                    item = GetValue(string.Format("LongDummy{0}", (i + 1)), fileData);
                    if (item != null)
                    {
                        UInt32.TryParse(item[0], out uiTemp);
                        dataInfo.GDatalongDummy[i] = uiTemp;
                    }
                }

                for (int i = 0; i < 5; i++)
                {
                    item = GetValue(string.Format("DoubleDummy{0}", (i + 1)), fileData);
                    if (item != null)
                    {
                        double.TryParse(item[0], out temp);
                        dataInfo.GDatadoubleDummy[i] = temp;
                    }
                }

                for (int i = 0; i < 5; i++)
                {
                    item = GetValue(string.Format("StrDummy{0}", (i + 1)), fileData);
                    if (item != null)
                    {
                        dataInfo.GDatastringDummy[i] = item[0];
                    }
                }

                // Unlike trace headers, a cursor color that fails ScanAsColor ends the whole read
                // with false.
                item = GetValue("CursorA_Color", fileData);
                if (item != null)
                {
                    Brush color;
                    result = ScanAsColor(chkVer, item, out color);
                    if (!result)
                    {
                        result = false;
                        return result;
                    }
                    dataInfo.CursorA_Color = color;
                }

                item = GetValue("CursorB_Color", fileData);
                if (item != null)
                {
                    Brush color;
                    result = ScanAsColor(chkVer, item, out color);
                    if (!result)
                    {
                        result = false;
                        return result;
                    }
                    dataInfo.CursorB_Color = color;
                }

                item = GetValue("CursorC_Color", fileData);
                if (item != null)
                {
                    Brush color;
                    result = ScanAsColor(chkVer, item, out color);
                    if (!result)
                    {
                        result = false;
                        return result;
                    }
                    dataInfo.CursorC_Color = color;
                }

                item = GetValue("CursorD_Color", fileData);
                if (item != null)
                {
                    Brush color;
                    result = ScanAsColor(chkVer, item, out color);
                    if (!result)
                    {
                        result = false;
                        return result;
                    }
                    dataInfo.CursorD_Color = color;
                }

                // Reached only when every step above succeeded.
                result = true;
            }
            catch (Exception)
            {
            }

            return result;
        }

        /// <summary>
        /// サーボデータ情報取得
        /// </summary>
        /// <param name="dataInfo"></param>
        /// <returns></returns>
        private bool GetServoInfo(List<FileData> dataList, StdFileInfo dataInfo)
        {
            // Fills the servo, option, motor and encoder fields. Header values apply to every
            // axis, and the motor names and control types are read per axis.
            bool result = false;

            try
            {
                string[] item = null;
                // The single servo name is copied into every ServoInfo entry.
                item = GetValue("SERVO-TYPE", dataList);
                if (item != null)
                {
                    foreach (EvlavanServoAXIS_INFO servoInfo in dataInfo.ServoInfo)
                    {
                        servoInfo.servo_str = item[0];
                    }
                }

                // Defaults to 65535 when the key is missing. A key with a value that is not a
                // number stores 0, since TryParse overwrites temp.
                uint temp = UInt16.MaxValue;
                item = GetValue("SERVO-ID", dataList);
                if (item != null)
                {
                    UInt32.TryParse(item[0], out temp);
                }
                // Runs whether or not the key was found, so every axis always gets either the
                // parsed value or the 65535 default.
                foreach (EvlavanServoAXIS_INFO servoInfo in dataInfo.ServoInfo)
                {
                    servoInfo.servo = temp;
                }

                item = GetValue("SERVO-YMOD", dataList);
                if (item != null)
                {
                    uint temp2 = 0;
                    UInt32.TryParse(item[0], out temp2);
                    foreach (EvlavanServoAXIS_INFO servoInfo in dataInfo.ServoInfo)
                    {
                        servoInfo.y_mod = temp2;
                    }
                }

                item = GetValue("SERVO-SPEC", dataList);
                if (item != null)
                {
                    uint temp2 = 0;
                    UInt32.TryParse(item[0], out temp2);
                    foreach (EvlavanServoAXIS_INFO servoInfo in dataInfo.ServoInfo)
                    {
                        servoInfo.y_mod_type = temp2;
                    }
                }

                item = GetValue("SERVO-SOFT", dataList);
                if (item != null)
                {
                    uint temp2 = 0;
                    UInt32.TryParse(item[0], out temp2);
                    foreach (EvlavanServoAXIS_INFO servoInfo in dataInfo.ServoInfo)
                    {
                        // A stored version of 0 (or a value that is not a number) becomes 65535
                        // instead.
                        servoInfo.version = temp2 == 0 ? UInt16.MaxValue : temp2;
                    }
                }

                item = GetValue("SERVO-CAPACITY", dataList);
                if (item != null)
                {
                    uint temp2 = 0;
                    UInt32.TryParse(item[0], out temp2);
                    foreach (EvlavanServoAXIS_INFO servoInfo in dataInfo.ServoInfo)
                    {
                        servoInfo.capacity = temp2;
                    }
                }

                item = GetValue("OP-TYPE", dataList);
                if (item != null)
                {
                    foreach (EvlavanServoAXIS_INFO servoInfo in dataInfo.ServoInfo)
                    {
                        servoInfo.option_str = item[0];
                    }
                }

                // The option id follows the same rule as SERVO-ID: 65535 when missing, parsed
                // otherwise, applied to every axis.
                temp = UInt16.MaxValue;
                item = GetValue("OP-ID", dataList);
                if (item != null)
                {
                    UInt32.TryParse(item[0], out temp);
                }
                foreach (EvlavanServoAXIS_INFO servoInfo in dataInfo.ServoInfo)
                {
                    servoInfo.option = temp;
                }

                item = GetValue("OP-YMOD", dataList);
                if (item != null)
                {
                    uint temp2 = 0;
                    UInt32.TryParse(item[0], out temp2);
                    foreach (EvlavanServoAXIS_INFO servoInfo in dataInfo.ServoInfo)
                    {
                        servoInfo.op_y_mod = temp2;
                    }
                }

                item = GetValue("OP-SOFT", dataList);
                if (item != null)
                {
                    uint temp2 = 0;
                    UInt32.TryParse(item[0], out temp2);
                    foreach (EvlavanServoAXIS_INFO servoInfo in dataInfo.ServoInfo)
                    {
                        servoInfo.op_version = temp2;
                    }
                }

                // Reads exactly three option slots, with keys numbered 1 to 3.
                for (int i = 0; i < 3; i++)
                {
                    string opType = "";
                    item = GetValue(string.Format("OP{0}-TYPE", (i + 1)), dataList);
                    if (item != null)
                    {
                        // Option names longer than 40 characters are cut to the first 40. A
                        // missing key leaves an empty name, which is still assigned below.
                        if (40 < item[0].Length)
                        {
                            opType = item[0].Substring(0, 40);
                        }
                        else
                        {
                            opType = item[0];
                        }
                    }

                    foreach (EvlavanServoAXIS_INFO servoInfo in dataInfo.ServoInfo)
                    {
                        servoInfo.clsOption[i].option_str = opType;
                    }

                    item = GetValue(string.Format("OP{0}-TYPEID", (i + 1)), dataList);
                    if (item != null)
                    {
                        ushort temp2 = 0;
                        UInt16.TryParse(item[0], out temp2);
                        foreach (EvlavanServoAXIS_INFO servoInfo in dataInfo.ServoInfo)
                        {
                            servoInfo.clsOption[i].nType = temp2;
                        }
                    }

                    // Stays 0 when the OP-ID key is missing, which keeps the 65535 substitutions
                    // and the op_support flag below from applying.
                    uint optionId = 0;
                    item = GetValue(string.Format("OP{0}-ID", (i + 1)), dataList);
                    if (item != null)
                    {
                        UInt32.TryParse(item[0], out optionId);
                        // A stored id of 65535 becomes 65533 before any use below, so such an id
                        // counts as outside the 1 to 65532 range.
                        CheckOptionId(ref optionId);

                        foreach (EvlavanServoAXIS_INFO servoInfo in dataInfo.ServoInfo)
                        {
                            servoInfo.clsOption[i].option = optionId;
                        }
                    }

                    item = GetValue(string.Format("OP{0}-YMOD", (i + 1)), dataList);
                    if (item != null)
                    {
                        uint temp2 = 0;
                        UInt32.TryParse(item[0], out temp2);
                        // This is the reverse of WriteFile's mapping: id 100 with a stored 0
                        // becomes 65535, while id 0 or 65533 keeps 0.
                        if (0 < optionId && 65533 > optionId && 0 == temp2)
                        {
                            // 旧期ファイルはオプション有(AT165B以降か不明)でop-ymodなしの場合65535とする
                            temp2 = 65535;
                        }
                        foreach (EvlavanServoAXIS_INFO servoInfo in dataInfo.ServoInfo)
                        {
                            servoInfo.clsOption[i].op_y_mod = temp2;
                        }
                    }

                    item = GetValue(string.Format("OP{0}-YMODTYPE", (i + 1)), dataList);
                    if (item != null)
                    {
                        uint temp2 = 0;
                        UInt32.TryParse(item[0], out temp2);
                        foreach (EvlavanServoAXIS_INFO servoInfo in dataInfo.ServoInfo)
                        {
                            servoInfo.clsOption[i].op_ymod_type = temp2;
                        }
                    }

                    item = GetValue(string.Format("OP{0}-SOFT", (i + 1)), dataList);
                    if (item != null)
                    {
                        uint temp2 = 0;
                        UInt32.TryParse(item[0], out temp2);
                        // Same substitution for the option software version: id 1 to 65532 with a
                        // stored 0 gives 65535.
                        if (0 < optionId && 65533 > optionId && 0 == temp2)
                        {
                            // 旧期ファイルはオプション有(AT165B以降か不明)でop-softなしの場合65535とする
                            temp2 = 65535;
                        }
                        foreach (EvlavanServoAXIS_INFO servoInfo in dataInfo.ServoInfo)
                        {
                            servoInfo.clsOption[i].op_version = temp2;
                        }
                    }

                    // op_support is set to 1 only for ids 1 to 65532. Other ids leave the flag as
                    // StdFileInfo created it.
                    if (0 < optionId && 65533 > optionId)
                    {
                        foreach (EvlavanServoAXIS_INFO servoInfo in dataInfo.ServoInfo)
                        {
                            servoInfo.clsOption[i].op_support = 1;
                        }
                    }
                }

                // Overrides the default of 18 that ReadFileData set for files before File-Spec 3.
                item = GetValue("SpecVersion", dataList);

                if (item != null)
                {
                    ushort temp2 = 0;
                    UInt16.TryParse(item[0], out temp2);
                    foreach (EvlavanServoAXIS_INFO servoInfo in dataInfo.ServoInfo)
                    {
                        servoInfo.spec_ver = temp2;
                    }
                }

                // Per-axis motor names use "MOTOR-TYPE" and then "MOTOR-TYPE-2" and so on. An axis
                // without a line gets an empty name.
                for (int i = 0; i < dataInfo.ServoInfo.Length; i++)
                {
                    if (i == 0)
                    {
                        item = GetValue("MOTOR-TYPE", dataList);
                    }
                    else
                    {
                        item = GetValue(string.Format("{0}-{1}", "MOTOR-TYPE", (i + 1)), dataList);
                    }
                    if (item != null)
                    {
                        dataInfo.ServoInfo[i].motor_str = item[0];
                    }
                    else
                    {
                        // モータ情報がなくExユニットが古いとき
                        dataInfo.ServoInfo[i].motor_str = string.Empty;
                    }
                }

                // temp is reset to 0 before each of the motor and encoder keys, so an earlier
                // value cannot leak into a missing one. Missing keys leave the fields unchanged.
                temp = 0;
                item = GetValue("MOTOR-ID", dataList);
                if (item != null)
                {
                    UInt32.TryParse(item[0], out temp);
                    foreach (EvlavanServoAXIS_INFO servoInfo in dataInfo.ServoInfo)
                    {
                        servoInfo.motor = temp;
                    }
                }

                temp = 0;
                item = GetValue("ENCODER-ID", dataList);
                if (item != null)
                {
                    UInt32.TryParse(item[0], out temp);
                    foreach (EvlavanServoAXIS_INFO servoInfo in dataInfo.ServoInfo)
                    {
                        servoInfo.encoder = temp;
                    }
                }

                temp = 0;
                item = GetValue("ENCODER-SOFT", dataList);
                if (item != null)
                {
                    UInt32.TryParse(item[0], out temp);
                    foreach (EvlavanServoAXIS_INFO servoInfo in dataInfo.ServoInfo)
                    {
                        servoInfo.en_version = temp;
                    }
                }

                // Per-axis control types. A missing line keeps the value already set, which is 0
                // for files before File-Spec 3.
                for (int i = 0; i < dataInfo.ServoInfo.Length; i++)
                {
                    if (i == 0)
                    {
                        item = GetValue("ServoControlType", dataList);
                    }
                    else
                    {
                        item = GetValue(string.Format("{0}-{1}", "ServoControlType", (i + 1)), dataList);

                    }
                    if (item != null)
                    {
                        uint codeVal = 0;
                        UInt32.TryParse(item[0], out codeVal);
                        dataInfo.ServoInfo[i].sv_control_type = codeVal;
                    }
                }

                // Reached only if no lookup or parse above threw.
                result = true;
            }
            catch (Exception)
            {
            }

            return result;
        }


        /// <summary>
        /// トレースデータ取得
        /// </summary>
        /// <param name="spec">バージョン</param>
        /// <param name="vals"></param>
        /// <param name="id">id</param>
        /// <param name="clr">色</param>
        /// <param name="status">表示</param>
        /// <param name="name">機能名称</param>
        /// <param name="unit"></param>
        /// <returns></returns>
        private bool ScanAsTraceData(ushort spec, string[] vals, out ushort id, out Brush clr, out ushort status, out string name, out string unit)
        {
            // vals are the fields after the key: id, R, G, B, then for File-Spec 5 and later the
            // status, name and unit.
            const string strR = "R";
            const string strG = "G";
            const string strB = "B";
            bool result = false;
            id = 0;
            // Outputs get harmless defaults first, so callers receive defined values even when the
            // method returns false.
            clr = new SolidColorBrush();
            status = 0;
            name = "";
            unit = "";

            try
            {
                // A malformed id stores 0.
                UInt16.TryParse(vals[0], out id);

                // Files before File-Spec 5 have no status field: the name is the fifth value and
                // the unit the sixth.
                if (5 > spec)
                {
                    // STDファイルSpec1.1
                    if (4 > vals.Length)
                    {
                        // At least four values are needed. A named trace also needs a fifth, or
                        // reading vals[4] throws and the catch returns false.
                        return result;
                    }

                    // Older files carry no status, so 3 is used.
                    status = 3;
                    // An id of 32767 takes no name or unit.
                    if (32767 != id)
                    {
                        name = vals[4].Replace("\"", "");
                        if (6 <= vals.Length)
                        {
                            unit = vals[5].Replace("\"", "");
                        }
                    }
                }
                else
                {
                    // Newer files need at least five values, the fifth being the status.
                    if (5 > vals.Length)
                    {
                        return result;
                    }

                    UInt16.TryParse(vals[4], out status);

                    // Any status other than 1 becomes 0, matching the 0/1 that WriteFile writes.
                    status = ((status == 1) ? (ushort)1 : (ushort)0);

                    if (32767 != id)
                    {
                        // Name and unit are optional here. Quote characters are removed, undoing
                        // WriteFile's quoting.
                        if (6 <= vals.Length)
                        {
                            name = vals[5].Replace("\"", "");
                        }
                        if (7 <= vals.Length)
                        {
                            unit = vals[6].Replace("\"", "");
                        }
                    }
                }

                // Each color field must start with its letter, in R, G, B order. An empty field
                // makes Substring throw, which the catch turns into false.
                if (strR != vals[1].Substring(0, 1) ||
                    strG != vals[2].Substring(0, 1) ||
                    strB != vals[3].Substring(0, 1))
                {
                    return result;
                }

                int valR, valG, valB;

                // The text after the letter is parsed. "R255" gives 255, and a value that is not a
                // number gives 0.
                int.TryParse(vals[1].Substring(1), out valR);
                int.TryParse(vals[2].Substring(1), out valG);
                int.TryParse(vals[3].Substring(1), out valB);

                // Each channel must lie between 0 and 255 so the byte casts below keep the value.
                if (0 > valR || 255 < valR || 0 > valG || 255 < valG || 0 > valB || 255 < valB)
                {
                    return result;
                }

                // Files before File-Spec 2 store the channels in reverse order. "R10,G20,B30" in
                // such a file yields red 30, green 20, blue 10, fully opaque.
                if (spec < 2)
                {
                    clr = new SolidColorBrush(Color.FromArgb(0xFF, (byte)valB, (byte)valG, (byte)valR));
                }
                else
                {
                    // From File-Spec 2 on, channels are taken as written.
                    clr = new SolidColorBrush(Color.FromArgb(0xFF, (byte)valR, (byte)valG, (byte)valB));
                }

                result = true;
            }
            catch (Exception)
            {
                // Any exception counts as a malformed line, and the default outputs stay.
                result = false;
            }

            return result;
        }

        /// <summary>
        /// 色取得
        /// </summary>
        /// <param name="spec">Specバージョン</param>
        /// <param name="vals"></param>
        /// <param name="clr"></param>
        /// <returns></returns>
        private bool ScanAsColor(ushort spec, string[] vals, out Brush clr)
        {
            // Parses a standalone "R…,G…,B…" color with the same prefix, range and channel-order
            // rules as ScanAsTraceData, starting at the first value.
            const string strR = "R";
            const string strG = "G";
            const string strB = "B";
            bool result = false;
            clr = new SolidColorBrush();

            try
            {
                // Fewer than three values, or a wrong letter, fails. A short array throws inside
                // the try and also returns false.
                if (strR != vals[0].Substring(0, 1) ||
                    strG != vals[1].Substring(0, 1) ||
                    strB != vals[2].Substring(0, 1))
                {
                    return result;
                }

                int valR, valG, valB;

                int.TryParse(vals[0].Substring(1), out valR);
                int.TryParse(vals[1].Substring(1), out valG);
                int.TryParse(vals[2].Substring(1), out valB);

                if (0 > valR || 255 < valR || 0 > valG || 255 < valG || 0 > valB || 255 < valB)
                {
                    return result;
                }
                // Below File-Spec 2 the red and blue values are swapped, as for trace colors.
                if (spec < 2)
                {
                    clr = new SolidColorBrush(Color.FromArgb(0xFF, (byte)valB, (byte)valG, (byte)valR));
                }
                else
                {
                    clr = new SolidColorBrush(Color.FromArgb(0xFF, (byte)valR, (byte)valG, (byte)valB));
                }

                result = true;
            }
            catch (Exception)
            {
                result = false;
            }

            return result;
        }

        /// <summary>
        /// ユーザパラメータ情報取得
        /// </summary>
        /// <param name="fileData"></param>
        /// <param name="dataInfo"></param>
        /// <returns></returns>
        private bool GetUserPrmInfo(List<FileData> fileData, StdFileInfo dataInfo)
        {
            // Builds one list of parameter items per axis. Returns false when the first
            // UserParmList key is missing or a line cannot be parsed.
            bool result = false;

            try
            {
                string[] item = null;

                // Keys are "UserParmList", then "UserParmList2" and so on. The loop stops at the
                // first missing key, so later axes are only read when all earlier ones exist.
                for (int a = 0; a < dataInfo.ServoInfo.Length; a++)
                {
                    if (a == 0)
                    {
                        item = GetValue("UserParmList", fileData);
                    }
                    else
                    {
                        item = GetValue(string.Format("UserParmList{0}", (a + 1)), fileData);
                    }

                    if (item == null)
                    {
                        // Breaking here keeps any earlier result. For the first axis, that means
                        // false and a failed read.
                        break;
                    }

                    // ユーザパラメータ取得要求をした結果nodataだった場合
                    if (1 == item.Length && string.IsNullOrEmpty(item[0]))
                    {
                        // A list line with one empty value counts as success and ends the loop
                        // without adding a list for this axis or any later one.
                        result = true;
                        break;
                    }

                    List<UserPrmItem> dataUserPrmList = new List<UserPrmItem>();

                    // Values come in No,Value pairs, and the loop steps two at a time by the extra
                    // increment. "UserParmList,10,5,11,7" gives (10, 5) and (11, 7). An odd count
                    // makes the last item[i] throw, and the method returns false.
                    for (int i = 0; i < item.Length; i++)
                    {
                        UserPrmItem data = new UserPrmItem();
                        dataUserPrmList.Add(data);

                        data.No = item[i];

                        i++;

                        uint value;

                        // A value that is not a number stores 0.
                        UInt32.TryParse(item[i], out value);
                        data.Value = value;
                    }

                    // Each axis's list is appended to UserParm, so order follows the key suffixes.
                    dataInfo.UserParm.Add(dataUserPrmList);
                    result = true;
                }
            }
            catch (Exception)
            {
            }

            return result;
        }

        /// <summary>
        /// トレースデータ情報取得
        /// </summary>
        /// <param name="dataList"></param>
        /// <param name="dataInfo"></param>
        /// <returns></returns>
        private bool GetTraceDataInfo(List<FileData> dataList, StdFileInfo dataInfo)
        {
            // Loads stage values for the four data traces and four I/O traces from their TraceData
            // records. Returns false only on an exception.
            bool result = false;

            try
            {
                // データトレース
                for (int i = 0; i < 4; i++)
                {
                    TraceItem item = dataInfo.DataTrace[i];

                    // An Id of 0 means the header was not read, so no data is loaded for that
                    // slot.
                    if (item.Id == 0)
                    {
                        continue;
                    }

                    // Sixteen stages, keyed "DataTrace1-TraceData" for the first and
                    // "DataTrace1-TraceData2" onward, matching WriteFile.
                    for (int j = 0; j < 16; j++)
                    {
                        string strKey = string.Format("DataTrace{0}-TraceData{1}", (i + 1), (j + 1));
                        if (j == 0)
                        {
                            strKey = string.Format("DataTrace{0}-TraceData", (i + 1));
                        }

                        // Collects every block line of this stage, since ReadFile stored them all
                        // under the same key.
                        List<FileData> arVals = GetValueList(strKey, dataList);
                        if (arVals == null || arVals.Count <= 0)
                        {
                            // A stage with no lines is emptied, so it does not keep earlier
                            // values.
                            item.PlotY[j].Clear();
                            continue;
                        }

                        // Sorting by Index puts blocks in number order whatever their line order
                        // in the file. OrderBy is stable, so equal indexes keep file order.
                        arVals = arVals.OrderBy(x => x.Index).ToList<FileData>();

                        foreach (FileData index in arVals)
                        {
                            foreach (string strVal in index.Value)
                            {
                                double val;
                                // A value that is not a number is added as 0. Values are appended
                                // to the stage's existing list.
                                Double.TryParse(strVal, out val);

                                item.PlotY[j].Add(val);
                            }

                        }

                    }
                }

                // I/Oトレース
                for (int i = 0; i < 4; i++)
                {
                    // I/O traces follow the same rules as data traces.
                    TraceItem item = dataInfo.IOTrace[i];

                    if (item.Id == 0)
                    {
                        continue;
                    }

                    for (int j = 0; j < 16; j++)
                    {
                        string strKey = string.Format("I/Otrace{0}-TraceData{1}", (i + 1), (j + 1));
                        if (j == 0)
                        {
                            strKey = string.Format("I/Otrace{0}-TraceData", (i + 1));
                        }

                        // Same block lookup and ordering as for data traces.
                        List<FileData> arVals = GetValueList(strKey, dataList);
                        if (arVals == null || arVals.Count <= 0)
                        {
                            item.PlotY[j].Clear();
                            continue;
                        }

                        arVals = arVals.OrderBy(x => x.Index).ToList<FileData>();
                        foreach (FileData index in arVals)
                        {
                            foreach (string strVal in index.Value)
                            {
                                double val;
                                Double.TryParse(strVal, out val);

                                item.PlotY[j].Add(val);
                            }

                        }
                    }
                }

                result = true;
            }
            catch (Exception)
            {
            }

            return result;
        }

        /// <summary>
        /// 項目キー値に対応する値部を取得
        /// </summary>
        /// <param name="key">項目キー値</param>
        /// <returns></returns>
        public string[] GetValue(string key, List<FileData> fileData)
        {
            // Returns the values of the first record whose key matches exactly, or null when there
            // is none, so callers use null as "key absent".
            string[] result = null;

            try
            {
                // An empty key or null list gives null. A null key throws on .Length, and the
                // catch also returns null.
                if (key.Length <= 0 || fileData == null)
                {
                    return result;
                }

                // Find returns the first match, so defaults that CheckFileSpec appended to the end
                // are used only when the file lacks the key.
                if (fileData.Exists(x => x.Key == key))
                {
                    result = fileData.Find(x => x.Key == key).Value;
                }

            }
            catch (Exception)
            {
            }

            return result;
        }

        /// <summary>
        /// 連続する項目の情報取得
        /// </summary>
        /// <param name="key"></param>
        /// <returns></returns>
        public List<FileData> GetValueList(string key, List<FileData> fileData)
        {
            // Returns every record with the key in list order, or null rather than an empty list
            // when there is none.
            List<FileData> result = null;

            try
            {
                if (key.Length <= 0 || fileData == null)
                {
                    return result;
                }

                if (fileData.Exists(x => x.Key == key))
                {
                    // A new list, so sorting or changing it does not affect fileData.
                    result = new List<FileData>(fileData.FindAll(x => x.Key == key));
                }

            }
            catch (Exception)
            {
            }

            return result;
        }
        #endregion
       /// <summary>
       /// OptionIDをチェックを行う
       /// </summary>
       /// <param name="optionId"></param>
        public void CheckOptionId(ref uint optionId)
        {
            // Maps an option id of 65535 to 65533 and leaves every other id unchanged.
            if (65535 == optionId)
            {
                optionId = 65533;
            }
        }

        /// <summary>
        /// 項目キーと対象Specの一覧(定義順を保持)
        /// </summary>
        private sealed class SpecKeyList : List<KeyValuePair<string, int>>
        {
            /// <summary>
            /// This overload lets the collection initializer list entries as {key, spec}. Being a
            /// list, it keeps the declared order, which the check in CheckFileSpec follows.
            /// </summary>
            public void Add(string key, int spec)
            {
                Add(new KeyValuePair<string, int>(key, spec));
            }
        }
    }
}
