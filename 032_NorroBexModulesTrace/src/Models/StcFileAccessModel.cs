/*
 * Loads and saves trace-condition files, which are Shift_JIS text lines each holding a key
 * followed by comma-separated values. Loading runs in two stages: ReadFileData(path, out list)
 * opens the file, ReadFile turns each line into a FileData entry, and CheckFileSpec checks that
 * the keys required by the File-Spec number are present, appending defaults for a few.
 * ReadFileData(list, out info) then maps those entries onto an StcFileInfo through GetValue,
 * GetServoInfo and ScanAsTraceData. SaveFileData and WriteFile write an StcFileInfo back in the
 * same key-per-line layout. Each public read or save reports success as a bool and turns any
 * exception into false.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Media;

using NorroBex.Infrastructure;
using NorroBex.Modules.Trace.HardCode;
using NorroBex.Modules.Trace.DataItem;
using NorroBex.Modules.Trace.Interface;

namespace NorroBex.Modules.Trace.Models
{
    /// <summary>
    /// Has no fields; each method works only on the arguments and streams it is given.
    /// </summary>
    public class StcFileAccessModel : IStcFileAccessModel
    {
        public StcFileAccessModel()
            : base()
        {
        }

        /// <summary>
        /// Classifies a path by its extension alone, without opening the file. The comparison with
        /// ".stc" is exact and case-sensitive, so "trace.stc" gives STC while "trace.STC" or a name
        /// with no extension gives Other.
        /// </summary>
        public TraceFileType CheckFileType(string filePath)
        {
            TraceFileType ret = TraceFileType.Other;
            string exten = string.Empty;
            exten = Path.GetExtension(filePath);
            // Path.GetExtension returns the extension with its dot, an empty string when there is
            // none, or null for a null path; the last two fall through to Other.
            if (!string.IsNullOrEmpty(exten))
                if (exten == ".stc")
                    ret = TraceFileType.STC;

            return ret;
        }

        /// <summary>
        /// First loading stage. The file is opened for reading with FileShare.None, so the open
        /// fails while another handle has the file open, and it is decoded as Shift_JIS. Returns
        /// true only when ReadFile parsed every line and CheckFileSpec accepted the result. On
        /// false, dataList is null if the file could not be opened; otherwise it may hold the
        /// entries parsed so far.
        /// </summary>
        public bool ReadFileData(string filePath, out List<FileData> dataList)
        {
            bool ret = false;
            FileStream fsr = null;
            StreamReader sr = null;
            // Assigned first so the out parameter is set even when opening the file throws before
            // ReadFile runs.
            dataList = null;
            try
            {
                fsr = new FileStream(filePath, FileMode.Open, FileAccess.Read, FileShare.None);
                if (fsr != null)
                {
                    // If the Shift_JIS encoding cannot be obtained, the exception is caught below
                    // and the read returns false.
                    sr = new StreamReader(fsr, System.Text.Encoding.GetEncoding("Shift_JIS"));
                    if (sr != null)
                        ret = this.ReadFile(sr, out dataList);
                }
            }
            catch (Exception)
            {
            }
            finally
            {
                // Closing the FileStream releases the exclusive share whether parsing succeeded or
                // threw.
                if (fsr != null)
                    fsr.Close();
            }

            return ret;
        }

        /// <summary>
        /// Reads lines until the reader reports end of stream, turns each line into a FileData
        /// built from its comma-separated fields, then validates the collected list. The list is
        /// created before the loop, so the caller always receives a list object, possibly partial
        /// when a later line throws.
        /// </summary>
        private bool ReadFile(StreamReader reader, out List<FileData> dataList)
        {
            bool ret = false;
            dataList = new List<FileData>();
            try
            {
                string[] separator = { "," };
                // Peek returns -1 at end of stream, which ends the loop; a last line without a
                // line break is still read.
                while (0 <= reader.Peek())
                {
                    string line = reader.ReadLine();
                    // Only truly empty lines are skipped; a line holding only spaces is still
                    // split and stored.
                    if (line == string.Empty)
                        continue;

                    // StringSplitOptions.None keeps empty fields, so "EdgeType," yields two fields
                    // with an empty second one, and field positions stay fixed for the indexed
                    // reads done later.
                    string[] nums = line.Split(separator, StringSplitOptions.None);

                    FileData data;
                    // A '[' in the first field splits it into key and first value. For
                    // "Key[abc,1,2" the fields ["Key[abc","1","2"] become ["Key","abc","1","2"];
                    // if the first field has a second '[', only the text between the two brackets
                    // is kept as that value.
                    string[] firstVals = nums[0].Split(new char[] { '[' });
                    if (firstVals.Length <= 1)
                    {
                        // With no bracket, the split fields go to FileData unchanged, key first.
                        data = new FileData(nums);
                    }
                    else
                    {
                        List<string> list = new List<string>(nums);
                        list[0] = firstVals[0];
                        list.Insert(1, firstVals[1]);
                        data = new FileData(list.ToArray());
                    }

                    dataList.Add(data);
                }

                // dataList keeps every parsed entry whether or not the spec check passes; only the
                // return value reports the check. CheckFileSpec may append default entries to this
                // same list, and later lookups see them.
                if (this.CheckFileSpec(dataList))
                    ret = true;
            }
            catch (Exception)
            {
            }

            return ret;
        }

        /// <summary>
        /// Checks that every key whose minimum spec in the table below is at or below the file's
        /// File-Spec is present. A few keys missing from older specs get default entries appended
        /// to dataList instead of failing, so later lookups find them. Returns false when the list
        /// is null or empty, when File-Spec itself is absent, or when any other required key
        /// without a default is missing.
        /// </summary>
        private bool CheckFileSpec(List<FileData> dataList)
        {
            bool ret = false;
            uint file_spec = 0;
            try
            {
                if (dataList != null && dataList.Count > 0)
                {
                    string[] vals = null;
                    vals = this.GetValue("File-Spec", dataList);
                    if (vals != null)
                    {
                        // A File-Spec that does not parse as uint becomes 0; because every minimum
                        // in the table is at least 1, a spec of 0 requires no further keys and the
                        // check passes.
                        uint.TryParse(vals[0], out file_spec);

                        //ファイルスペックとスペックごとに必要な情報の最小数
                        List<KeyValuePair<string, int>> bxL = new List<KeyValuePair<string, int>>()
                        {
                            new KeyValuePair<string, int>("File-Spec", 1),
                            new KeyValuePair<string, int>("FileType", 1),
                            new KeyValuePair<string, int>("Made-by", 1),
                            new KeyValuePair<string, int>("DateTime", 1),
                            new KeyValuePair<string, int>("SERVO-TYPE", 1),//spec=0~
                            new KeyValuePair<string, int>("SERVO-ID", 1),
                            new KeyValuePair<string, int>("SERVO-YMOD", 1),
                            new KeyValuePair<string, int>("SERVO-SPEC", 14),
                            new KeyValuePair<string, int>("SERVO-SOFT", 1),
                            new KeyValuePair<string, int>("SERVO-CAPACITY", 1),
                            new KeyValuePair<string, int>("OP-TYPE", 1),
                            new KeyValuePair<string, int>("OP-ID", 1),
                            new KeyValuePair<string, int>("OP-YMOD", 1),
                            new KeyValuePair<string, int>("OP-SOFT", 1),
                            new KeyValuePair<string, int>(string.Format("OP{0}-TYPE", 1), 11),
                            new KeyValuePair<string, int>(string.Format("OP{0}-TYPEID", 1), 11),
                            new KeyValuePair<string, int>(string.Format("OP{0}-ID", 1), 11),
                            new KeyValuePair<string, int>(string.Format("OP{0}-YMOD", 1), 11),
                            new KeyValuePair<string, int>(string.Format("OP{0}-YMODTYPE", 1), 14),
                            new KeyValuePair<string, int>(string.Format("OP{0}-SOFT", 1), 11),
                            new KeyValuePair<string, int>(string.Format("OP{0}-TYPE", 2), 11),
                            new KeyValuePair<string, int>(string.Format("OP{0}-TYPEID", 2), 11),
                            new KeyValuePair<string, int>(string.Format("OP{0}-ID", 2), 11),
                            new KeyValuePair<string, int>(string.Format("OP{0}-YMOD", 2), 11),
                            new KeyValuePair<string, int>(string.Format("OP{0}-YMODTYPE", 2), 14),
                            new KeyValuePair<string, int>(string.Format("OP{0}-SOFT", 2), 11),
                            new KeyValuePair<string, int>(string.Format("OP{0}-TYPE", 3), 11),
                            new KeyValuePair<string, int>(string.Format("OP{0}-TYPEID", 3), 11),
                            new KeyValuePair<string, int>(string.Format("OP{0}-ID", 3), 11),
                            new KeyValuePair<string, int>(string.Format("OP{0}-YMOD", 3), 11),
                            new KeyValuePair<string, int>(string.Format("OP{0}-YMODTYPE", 3), 14),
                            new KeyValuePair<string, int>(string.Format("OP{0}-SOFT", 3), 11),
                            new KeyValuePair<string, int>("MOTOR-TYPE", 11),
                            new KeyValuePair<string, int>("MOTOR-ID", 1),
                            new KeyValuePair<string, int>("ENCODER-ID", 1),
                            new KeyValuePair<string, int>("ENCODER-SOFT", 1),
                            new KeyValuePair<string, int>("SpecVersion", 5),
                            new KeyValuePair<string, int>("ServoControlType", 5),
                            new KeyValuePair<string, int>("DataLength", 10),
                            new KeyValuePair<string, int>("MeasureAxisNum", 13),
                            new KeyValuePair<string, int>("MeasureAxis", 13),
                            new KeyValuePair<string, int>("MeasureAxisData", 13),
                            new KeyValuePair<string, int>(string.Format("DataTrace{0}", 1), 1),
                            new KeyValuePair<string, int>(string.Format("DataTrace{0}", 2), 1),
                            new KeyValuePair<string, int>(string.Format("DataTrace{0}", 3), 5),
                            new KeyValuePair<string, int>(string.Format("I/Otrace{0}", 1), 1),
                            new KeyValuePair<string, int>(string.Format("I/Otrace{0}", 2), 1),
                            new KeyValuePair<string, int>(string.Format("I/Otrace{0}", 3), 5),
                            new KeyValuePair<string, int>("SamplingCycle", 1),
                            new KeyValuePair<string, int>("MinCycle", 1),
                            new KeyValuePair<string, int>("MaxCycle", 1),
                            new KeyValuePair<string, int>("SettingCycle", 1),
                            new KeyValuePair<string, int>("DataSize", 1),
                            new KeyValuePair<string, int>("TriggerCondition", 10),
                            new KeyValuePair<string, int>("TriggerAxis", 13),
                            new KeyValuePair<string, int>("TriggerObject", 1),
                            new KeyValuePair<string, int>("TriggerLevel", 1),
                            new KeyValuePair<string, int>("EdgeType", 1),
                            new KeyValuePair<string, int>("TriggerAxis2", 13),
                            new KeyValuePair<string, int>("TriggerObject2", 10),
                            new KeyValuePair<string, int>("TriggerLevel2", 10),
                            new KeyValuePair<string, int>("EdgeType2", 10),
                            new KeyValuePair<string, int>("PriTrigger", 1),
                            new KeyValuePair<string, int>("UserParmRead", 5),
                            new KeyValuePair<string, int>("Option" ,10) ,
                            new KeyValuePair<string, int>(string.Format("Option{0}", 2) ,13) ,
                            new KeyValuePair<string, int>(string.Format("Option{0}", 3) ,13) ,
                            new KeyValuePair<string, int>(string.Format("Option{0}", 4) ,13) ,
                            new KeyValuePair<string, int>(string.Format("Option{0}", 5) ,13) ,
                            new KeyValuePair<string, int>(string.Format("Option{0}", 6) ,13) ,
                            new KeyValuePair<string, int>(string.Format("Option{0}", 7) ,13) ,
                            new KeyValuePair<string, int>(string.Format("Option{0}", 8) ,13) ,
                            new KeyValuePair<string, int>(string.Format("Option{0}", 9) ,15) ,
                            new KeyValuePair<string, int>(string.Format("Option{0}", 10) ,15) ,
                            new KeyValuePair<string, int>(string.Format("Option{0}", 11) ,15) ,
                            new KeyValuePair<string, int>(string.Format("Option{0}", 12) ,15) ,
                            new KeyValuePair<string, int>(string.Format("Option{0}", 13) ,15) ,
                            new KeyValuePair<string, int>(string.Format("Option{0}", 14) ,15) ,
                            new KeyValuePair<string, int>(string.Format("Option{0}", 15) ,15) ,
                            new KeyValuePair<string, int>(string.Format("Option{0}", 16) ,15)
                        };

                        // Starts true and is cleared by the first missing key that has no default,
                        // which also ends the loop, so keys after it are not examined.
                        bool checkResult = true;
                        // Worked example: with File-Spec 12, SERVO-TYPE (minimum 1), SpecVersion
                        // (5) and DataLength (10) must exist, while SERVO-SPEC (14) and Option9
                        // (15) are not checked at all.
                        foreach (KeyValuePair<string, int> bx in bxL)
                        {
                            //最小バージョンが指定されていて
                            if (bx.Value != -1)
                            {
                                //ファイルスペックが最小バージョン以上の場合
                                if (bx.Value <= file_spec)
                                {
                                    //指定のタグがない場合
                                    vals = GetValue(bx.Key, dataList);
                                    // A null result from GetValue marks the key as missing from
                                    // the list so far.
                                    if (vals == null)
                                    {
                                        checkResult = false;

                                        // DataSize is required from spec 1 but may be absent below
                                        // spec 13, in which case a "DataSize,1000" entry is
                                        // appended so ReadFileData later reads 1000. For File-Spec
                                        // 12 with no DataSize line the check passes with that
                                        // default; for File-Spec 13 the same file fails.
                                        if (file_spec < 13 && bx.Key == "DataSize")
                                        {
                                            checkResult = true;
                                            FileData d = new FileData(new string[] { "DataSize", "1000" });
                                            dataList.Add(d);
                                        }
                                        else if (file_spec < 15 && (bx.Key == "SERVO-SPEC" || bx.Key == string.Format("OP{0}-YMODTYPE", 1) || bx.Key == string.Format("OP{0}-YMODTYPE", 2) || bx.Key == string.Format("OP{0}-YMODTYPE", 3)))
                                        {
                                            // SERVO-SPEC and each OPn-YMODTYPE have minimum 14, so
                                            // this branch only runs for File-Spec 14, the one
                                            // value that both requires these keys and is below 15.
                                            if (bx.Key == "SERVO-SPEC")
                                            {
                                                // SERVO-SPEC defaults to 0, the same value
                                                // ReadFileData assigns to y_mod_type for specs below
                                                // 14.
                                                FileData d = new FileData(new string[] { "SERVO-SPEC", "0" });
                                                dataList.Add(d);
                                            }
                                            else
                                            {
                                                // Matches the key against OP1 to OP3 so that only
                                                // the missing one gets an entry; its value 65535
                                                // equals the op_ymod_type default that ReadFileData
                                                // sets below spec 14.
                                                for (int i = 1; i <= 3; i++)
                                                {
                                                    if (bx.Key == string.Format("OP{0}-YMODTYPE", i))
                                                    {
                                                        FileData d = new FileData(new string[] { bx.Key, "65535" });
                                                        dataList.Add(d);
                                                    }
                                                }
                                            }
                                            checkResult = true;
                                        }
                                        else
                                        {
                                            // A required key without a default ends the scan with
                                            // checkResult false.
                                            break;
                                        }
                                    }
                                }
                            }
                        }

                        if (checkResult)
                            ret = true;
                    }
                }
            }
            catch (Exception)
            {
            }

            return ret;
        }

        /// <summary>
        /// Chains both loading stages: the file is parsed and spec-checked, then mapped onto an
        /// StcFileInfo. When parsing fails dataInfo stays null; when mapping fails dataInfo may
        /// still hold a partly filled object, so callers need to test the return value rather than
        /// the out value.
        /// </summary>
        public bool ReadFileData(string filePath, out StcFileInfo dataInfo)
        {
            bool ret = false;
            dataInfo = null;
            try
            {
                List<FileData> dataList;
                ret = this.ReadFileData(filePath, out dataList);
                if (ret)
                    ret = this.ReadFileData(dataList, out dataInfo);
            }
            catch (Exception)
            {
            }
            return ret;
        }

        /// <summary>
        /// Second loading stage. Defaults chosen by File-Spec are applied first, then each key
        /// found in the list overwrites its field, so an absent key keeps either the spec default
        /// or the StcFileInfo default. Lookups use the first entry per key, so the defaults
        /// appended by CheckFileSpec only matter when the file lacks the key. dataInfo is created
        /// as soon as the list is non-null and is left in place, partly filled, when the method
        /// returns false.
        /// </summary>
        public bool ReadFileData(List<FileData> fileData, out StcFileInfo dataInfo)
        {
            bool ret = false;
            dataInfo = null;
            try
            {
                if (fileData != null)
                {
                    dataInfo = new StcFileInfo();

                    string[] vals = null;
                    ushort fileSpec = 0;
                    vals = this.GetValue("File-Spec", fileData);
                    if (vals != null)
                    {
                        // Parsed as ushort here, while CheckFileSpec parses uint: a File-Spec such
                        // as 70000 passes that check but fails this parse and leaves FileSpec at
                        // 0.
                        ushort.TryParse(vals[0], out fileSpec);
                        // The spec thresholds below are independent ifs, so an older file collects
                        // every default whose threshold it is under: File-Spec 2 gets all five
                        // groups, while File-Spec 12 gets only the spec<13 and spec<14 groups.
                        dataInfo.FileSpec = fileSpec;

                        //機種対象でないspec=0,1,2
                        if (fileSpec < 3)
                        {
                            // Every ServoInfo entry gets spec_ver 18 and control type 0 here; a
                            // SpecVersion or ServoControlType line that is present is still read
                            // later by GetServoInfo and replaces these values.
                            foreach (var item in dataInfo.ServoInfo)
                            {
                                item.spec_ver = 18;  //先行(spec=0,1,2)の場合は5pだからDefault値,//SC行が対象外なので＝追加機能１なしでSpe1.8.0.0対応対象
                                item.sv_control_type = 0;
                            }
                        }

                        //spec<4の場合
                        if (fileSpec < 4)
                            dataInfo.IsUserPrmRead = true;//トレースファイルを読込んだ場合はチェック状態にする

                        //spec<10の場合
                        if (fileSpec < 10)
                        {
                            // DataLength, TriggerCondition and the second trigger's object, level
                            // and edge have table minimum 10, so older files get a data length of
                            // 1, a single trigger, an empty B object and level, and edge type
                            // "UP".
                            dataInfo.DataLength = 1;
                            dataInfo.TrigCond = TriggerCond.DEF_TRG_SINGLE;
                            dataInfo.TriggerObjectB = 0;// DEF_TRGS_NONE
                            dataInfo.TriggerLevelB = 0;
                            dataInfo.EddgeTypeB = "UP";
                        }

                        //spec<13の場合
                        if (fileSpec < 13)
                        {
                            // Below spec 13 DataSize is set to 1000 and both trigger axes to 0,
                            // matching the DataSize entry CheckFileSpec appends for such files.
                            dataInfo.DataSize = 1000;
                            dataInfo.TriggerAxisA = 0;// DEF_TRGA_NONE;
                            dataInfo.TriggerAxisB = 0;// DEF_TRGA_NONE;
                        }

                        //spec<14の場合
                        if (fileSpec < 14)
                        {
                            // y_mod_type 0 and op_ymod_type 65535 for the three option slots match
                            // the values CheckFileSpec appends for a spec-14 file missing these
                            // keys. clsOption is indexed 0 to 2 here, so each ServoInfo entry must
                            // have at least three option slots.
                            foreach (var item in dataInfo.ServoInfo)
                            {
                                item.y_mod_type = 0;
                                item.clsOption[0].op_ymod_type = 65535;
                                item.clsOption[1].op_ymod_type = 65535;
                                item.clsOption[2].op_ymod_type = 65535;
                            }
                        }

                        // FileType, Made-by and DateTime are copied as raw strings; they have
                        // table minimum 1, so a list that passed CheckFileSpec with File-Spec 1 or
                        // more contains all three.
                        vals = GetValue("FileType", fileData);
                        if (vals != null)
                            dataInfo.FileType = vals[0];

                        vals = GetValue("Made-by", fileData);
                        if (vals != null)
                            dataInfo.MadeBy = vals[0];

                        vals = GetValue("DateTime", fileData);
                        if (vals != null)
                            dataInfo.DateTime = vals[0];

                        // GetServoInfo fills the servo, option, motor and encoder fields on every
                        // ServoInfo entry. The trace, sampling, trigger and option settings below
                        // are read only when it succeeds; otherwise the method returns false with
                        // only the header and spec-default fields set.
                        ret = GetServoInfo(fileData, dataInfo);
                        if (ret)
                        {
                            vals = GetValue("DataLength", fileData);
                            if (vals != null)
                            {
                                ushort DataLength;
                                // TryParse writes 0 on failure, so a non-numeric DataLength
                                // replaces the spec<10 default of 1 with 0.
                                ushort.TryParse(vals[0], out DataLength);
                                dataInfo.DataLength = DataLength;
                            }

                            //チャネル有効状態とチャネルデータ
                            for (int i = 0; i < 4; i++)
                            {
                                // Reads DataTrace1 to DataTrace4 into slots 0 to 3. A line that
                                // fails ScanAsTraceData leaves its slot untouched rather than
                                // partly updated, because the values are only copied after a
                                // successful scan.
                                vals = GetValue(string.Format("DataTrace{0}", (i + 1)), fileData);
                                if (vals != null)
                                {
                                    ushort id;
                                    Brush clr;
                                    ushort status;
                                    string name;
                                    string unit;
                                    if (this.ScanAsTraceData(fileSpec, vals, out id, out clr, out status, out name, out unit))
                                    {
                                        dataInfo.DataTrace[i].Id = id;
                                        dataInfo.DataTrace[i].ItemColor = clr;
                                        dataInfo.DataTrace[i].Status = status;
                                        dataInfo.DataTrace[i].Name = name;
                                        dataInfo.DataTrace[i].Unit = unit;
                                    }
                                }
                            }

                            //I/Oチャネル有効状態とチャネルデータ
                            for (int i = 0; i < 4; i++)
                            {
                                // Same handling for I/Otrace1 to I/Otrace4; the I/O lines written
                                // by WriteFile carry no unit field, so for spec 5 and above Unit
                                // comes back empty.
                                vals = GetValue(string.Format("I/Otrace{0}", (i + 1)), fileData);
                                if (vals != null)
                                {
                                    ushort id;
                                    Brush clr;
                                    ushort status;
                                    string name;
                                    string unit;
                                    if (this.ScanAsTraceData(fileSpec, vals, out id, out clr, out status, out name, out unit))
                                    {
                                        dataInfo.IOTrace[i].Id = id;
                                        dataInfo.IOTrace[i].ItemColor = clr;
                                        dataInfo.IOTrace[i].Status = status;
                                        dataInfo.IOTrace[i].Name = name;
                                        dataInfo.IOTrace[i].Unit = unit;
                                    }
                                }
                            }

                            //サンプリング周期
                            vals = GetValue("SamplingCycle", fileData);
                            // Each numeric setting from here on follows the same pattern: a
                            // present key replaces the field, and a value that does not parse
                            // stores 0 because TryParse resets its out argument.
                            if (vals != null)
                            {
                                ushort value = 0;
                                ushort.TryParse(vals[0], out value);
                                dataInfo.SamplingCycle = value;
                            }

                            //可変最小サンプリング周期
                            vals = GetValue("MinCycle", fileData);
                            if (vals != null)
                            {
                                ushort value = 0;
                                ushort.TryParse(vals[0], out value);
                                dataInfo.MinCycle = value;
                            }

                            //可変最大サンプリング周期
                            vals = GetValue("MaxCycle", fileData);
                            if (vals != null)
                            {
                                ushort value = 0;
                                ushort.TryParse(vals[0], out value);
                                dataInfo.MaxCycle = value;
                            }

                            //サンプル数
                            vals = GetValue("SettingCycle", fileData);
                            if (vals != null)
                            {
                                ushort samplingCount = 0;
                                ushort.TryParse(vals[0], out samplingCount);
                                dataInfo.SamplingCount = samplingCount;
                            }

                            //データサイズ
                            vals = GetValue("DataSize", fileData);
                            if (vals != null)
                            {
                                ushort value = 0;
                                ushort.TryParse(vals[0], out value);
                                dataInfo.DataSize = value;
                            }

                            //トリガ条件
                            vals = GetValue("TriggerCondition", fileData);
                            // The number is cast to TriggerCond without a range check, so a value
                            // with no named member is kept as that number.
                            if (vals != null)
                            {
                                ushort value = 0;
                                ushort.TryParse(vals[0], out value);
                                dataInfo.TrigCond = (TriggerCond)value;
                            }

                            //トリガ軸A
                            vals = GetValue("TriggerAxis", fileData);
                            if (vals != null)
                            {
                                ushort value = 0;
                                ushort.TryParse(vals[0], out value);
                                dataInfo.TriggerAxisA = value;
                            }

                            //トリガオブジェクトA
                            vals = GetValue("TriggerObject", fileData);
                            if (vals != null)
                            {
                                ushort value = 0;
                                ushort.TryParse(vals[0], out value);
                                dataInfo.TriggerObjectA = value;
                            }

                            //トリガレベルA
                            vals = GetValue("TriggerLevel", fileData);
                            if (vals != null)
                            {
                                // Trigger levels are parsed as int, unlike the ushort fields
                                // around them, so a negative level such as -500 is kept.
                                int value = 0;
                                int.TryParse(vals[0], out value);
                                dataInfo.TriggerLevelA = value;
                            }

                            //エッジタイプA
                            vals = GetValue("EdgeType", fileData);
                            // Edge type is kept as text; WriteFile writes an empty field when
                            // EddgeTypeAValue is 0, so this value may be empty.
                            if (vals != null)
                                dataInfo.EddgeTypeA = vals[0];

                            //トリガ軸B
                            vals = GetValue("TriggerAxis2", fileData);
                            if (vals != null)
                            {
                                ushort value = 0;
                                ushort.TryParse(vals[0], out value);
                                dataInfo.TriggerAxisB = value;
                            }

                            //トリガオブジェクトB
                            vals = GetValue("TriggerObject2", fileData);
                            if (vals != null)
                            {
                                ushort value = 0;
                                ushort.TryParse(vals[0], out value);
                                dataInfo.TriggerObjectB = value;
                            }

                            //トリガレベルB
                            vals = GetValue("TriggerLevel2", fileData);
                            if (vals != null)
                            {
                                int value = 0;
                                int.TryParse(vals[0], out value);
                                dataInfo.TriggerLevelB = value;
                            }

                            //エッジタイプB
                            vals = GetValue("EdgeType2", fileData);
                            if (vals != null)
                                dataInfo.EddgeTypeB = vals[0];

                            //プライオリティトリガ
                            vals = GetValue("PriTrigger", fileData);
                            if (vals != null)
                            {
                                ushort value = 0;
                                ushort.TryParse(vals[0], out value);
                                dataInfo.PriTrigger = value;
                            }

                            //オプション
                            for (int i = 0; i < 16; i++)
                            {
                                // Index 0 maps to the unsuffixed key "Option" and indexes 1 to 15
                                // to Option2 to Option16, the same names WriteFile uses.
                                string key = string.Format("Option{0}", (i + 1));
                                if (i == 0) key = "Option";

                                vals = GetValue(key, fileData);
                                if (vals != null)
                                {
                                    ushort value = 0;
                                    ushort.TryParse(vals[0], out value);
                                    // Cast to TraceOption without a range check, as with
                                    // TriggerCond.
                                    dataInfo.Options[i].Option = (TraceOption)value;
                                }
                            }

                            // One MeasureAxisItem is added per MeasureAxis value, so the item
                            // count comes from that line rather than from MeasureAxisNum. DataNo
                            // is taken from the same position in MeasureAxisData when that line
                            // exists and is long enough; otherwise it keeps its initial value.
                            // Example: MeasureAxis 3,5 with MeasureAxisData 7 gives an item with
                            // No 3 and DataNo 7, and one with No 5 and the initial DataNo.
                            vals = GetValue("MeasureAxis", fileData);
                            if (vals != null)
                            {
                                string[] vals2 = GetValue("MeasureAxisData", fileData);
                                for (int i = 0; i < vals.Length; i++)
                                {
                                    MeasureAxisItem mai = new MeasureAxisItem();
                                    dataInfo.MeasureAxes.Add(mai);
                                    ushort value;
                                    ushort.TryParse(vals[i], out value);
                                    mai.No = value;
                                    if (vals2 != null)
                                    {
                                        if (i < vals2.Length)
                                        {
                                            ushort.TryParse(vals2[i], out value);
                                            mai.DataNo = value;
                                        }
                                    }
                                }
                            }

                            //正常終了
                            ret = true;
                        }
                    }
                }
            }
            catch (Exception)
            {
            }
            return ret;
        }

        /// <summary>
        /// Creates or truncates the file (FileMode.Create) and writes the settings as Shift_JIS
        /// lines through WriteFile. Returns false on any exception, including a failed open; a
        /// failure partway through writing leaves the lines written so far in the file.
        /// </summary>
        public bool SaveFileData(string filePath, StcFileInfo data)
        {
            bool ret = false;
            FileStream fsw = null;
            StreamWriter sw = null;
            try
            {
                fsw = new FileStream(filePath, FileMode.Create, FileAccess.Write, FileShare.None);
                if (fsw == null)
                    return ret;

                sw = new StreamWriter(fsw, System.Text.Encoding.GetEncoding("Shift_JIS"));
                if (sw == null)
                    return ret;

                ret = this.WriteFile(sw, data);
            }
            catch (Exception)
            {
            }
            finally
            {
                // StreamWriter has AutoFlush on, so its text has already reached the FileStream
                // when the stream is closed here.
                if (fsw != null)
                    fsw.Close();
            }

            return ret;
        }

        /// <summary>
        /// Writes one line per key in a fixed order, mostly from ServoInfo[0], using the key names
        /// the reader looks up. Lines are built by concatenation, so numbers appear in their
        /// default text form and strings are written as they are, without quoting, except trace
        /// names and units.
        /// </summary>
        private bool WriteFile(StreamWriter writer, StcFileInfo data)
        {
            bool ret = false;
            string text = string.Empty;
            int number = 1;
            SolidColorBrush color = null;

            // AutoFlush pushes each WriteLine to the FileStream at once, so text written before a
            // later step throws is not left in the writer's buffer.
            writer.AutoFlush = true;

            try
            {
                //ファイルスペック
                text = "File-Spec";
                text += ",";
                // Written as stored in data.FileSpec; on load, CheckFileSpec uses this number to
                // decide which keys must be present.
                text += data.FileSpec;
                writer.WriteLine(text);
                //データの説明
                text = "FileType";
                text += ",";
                text += "Trace Condition File";
                writer.WriteLine(text);
                //データ作成者
                text = "Made-by";
                text += ",";
                text += data.MadeBy;
                writer.WriteLine(text);
                //データ保存時刻
                text = "DateTime";
                text += ",";
                text += data.DateTime;
                writer.WriteLine(text);
                //親機の機種
                text = "SERVO-TYPE";
                text += ",";
                text += data.ServoInfo[0].servo_str;
                writer.WriteLine(text);
                //親機のモデル
                text = "SERVO-ID";
                text += ",";
                text += data.ServoInfo[0].servo;
                writer.WriteLine(text);
                //親機のシリアル番号
                text = "SERVO-SERIAL";
                text += ",";
                text += data.ServoInfo[0].cSerialNo;
                writer.WriteLine(text);
                //親機のY仕様
                text = "SERVO-YMOD";
                text += ",";
                text += data.ServoInfo[0].y_mod;
                writer.WriteLine(text);
                //親機Y仕様コード
                text = "SERVO-SPEC";
                text += ",";
                // Written with at least two digits, so y_mod_type 5 becomes "05"; the reader
                // parses it back as 5.
                text += data.ServoInfo[0].y_mod_type.ToString("00");
                writer.WriteLine(text);
                //親機のソフトウェア
                text = "SERVO-SOFT";
                text += ",";
                text += data.ServoInfo[0].version;
                writer.WriteLine(text);
                //親機のキャパシティ情報
                text = "SERVO-CAPACITY";
                text += ",";
                text += data.ServoInfo[0].capacity;
                writer.WriteLine(text);
                //子機の機種
                text = "OP-TYPE";
                text += ",";
                text += data.ServoInfo[0].option_str;
                writer.WriteLine(text);
                //子機のモデル
                text = "OP-ID";
                text += ",";
                text += data.ServoInfo[0].option;
                writer.WriteLine(text);
                //子機のY仕様
                text = "OP-YMOD";
                text += ",";
                text += data.ServoInfo[0].op_y_mod;
                writer.WriteLine(text);
                //子機のソフトウェア
                text = "OP-SOFT";
                text += ",";
                text += data.ServoInfo[0].op_version;
                writer.WriteLine(text);

                // 子機情報３つ分
                for (int i = 0; i < data.ServoInfo[0].clsOption.Length; i++)
                {
                    //子機の機種
                    text = string.Format("OP{0}-TYPE", (i + 1));
                    text += ",";
                    text += data.ServoInfo[0].option_str;
                    writer.WriteLine(text);
                    //子機の機種ID
                    text = string.Format("OP{0}-TYPEID", (i + 1));
                    text += ",";
                    text += data.ServoInfo[0].clsOption[i].nType;
                    writer.WriteLine(text);
                    //子機のモデル
                    text = string.Format("OP{0}-ID", (i + 1));
                    text += ",";
                    text += data.ServoInfo[0].clsOption[i].option;
                    writer.WriteLine(text);
                    //子機のY仕様
                    uint opId = data.ServoInfo[0].clsOption[i].option;
                    uint opYmodel = data.ServoInfo[0].clsOption[i].op_y_mod;
                    text = string.Format("OP{0}-YMOD", (i + 1));
                    // オプションが無い場合は、data.ServoInfo[0].clsOption[i].op_y_mod == 65535 となっている
                    // ファイルへ保存する際もそのまま保存かもしれないが、オプションがない状態をデータに残すより、
                    // Y仕様を０で保存する（読み込み時に 65535 変換を行う）
                    text += ",";
                    // Inverse of the conversion in GetServoInfo: an option slot with an ID from 1
                    // to 65532 whose Y-spec is 65535 is written as 0, and on load a 0 with such an
                    // ID becomes 65535 again. Example: option 120 with op_y_mod 65535 writes
                    // OP1-YMOD,0; an ID of 0, or 65533 and above, writes the stored value.
                    if (opId > 0 && opId < 65533 && opYmodel == 65535)
                        text += "0";
                    else
                        text += opYmodel;
                    writer.WriteLine(text);
                    //子機のY仕様コード
                    text = string.Format("OP{0}-YMODTYPE", (i + 1));
                    text += ",";
                    text += data.ServoInfo[0].clsOption[i].op_ymod_type;
                    writer.WriteLine(text);
                    //子機のソフトウェア
                    text = string.Format("OP{0}-SOFT", (i + 1));
                    text += ",";
                    text += data.ServoInfo[0].clsOption[i].op_ymod_version;
                    writer.WriteLine(text);
                }

                //モータ機種
                text = "MOTOR-TYPE";
                text += ",";
                text += data.ServoInfo[0].motor_str;
                writer.WriteLine(text);
                //モータモデル
                text = "MOTOR-ID";
                text += ",";
                text += data.ServoInfo[0].motor;
                writer.WriteLine(text);
                //エンコーダモデル
                text = "ENCODER-ID";
                text += ",";
                text += data.ServoInfo[0].encoder;
                writer.WriteLine(text);
                //エンコーダソフトウェア
                text = "ENCODER-SOFT";
                text += ",";
                text += data.ServoInfo[0].en_version;
                writer.WriteLine(text);

                //スペック書き込みバージョン
                if (data.FileSpec >= 3)
                {
                    // Written only for File-Spec 3 and above; below 3 the reader supplies spec_ver
                    // 18 and control type 0 instead.
                    text = "SpecVersion";
                    text += ",";
                    text += data.ServoInfo[0].spec_ver;
                    writer.WriteLine(text);
                }

                //サーボ制御種別
                if (data.FileSpec >= 3)
                {
                    for (int i = 0; i < data.ServoInfo.Length; i++)
                    {
                        // The first ServoInfo entry uses the bare key and later ones get a
                        // numbered suffix, so entry index 1 is written as ServoControlType-2.
                        text = i == 0 ? "ServoControlType" : string.Format("{0}-{1}", "ServoControlType", (i + 1));
                        text += ",";
                        text += data.ServoInfo[i].sv_control_type;
                        writer.WriteLine(text);
                    }
                }

                //データ長さ(データチャンネル書込みの時)
                text = "DataLength";
                text += ",";
                text += data.DataLength;
                writer.WriteLine(text);

                //測定軸数
                text = "MeasureAxisNum";
                text += ",";
                // The count goes under MeasureAxisNum; the next two lines list No and DataNo of
                // each item in the same order, so position i in both lines describes the same
                // axis, which is how the reader pairs them.
                text += data.MeasureAxes.Count();
                writer.WriteLine(text);

                //測定軸
                text = "MeasureAxis";
                // With no measure axes the line is the key alone, with no comma.
                foreach (MeasureAxisItem e in data.MeasureAxes)
                {
                    text += ",";
                    text += e.No;
                }
                writer.WriteLine(text);

                //測定軸データ番号
                text = "MeasureAxisData";
                foreach (MeasureAxisItem mai in data.MeasureAxes)
                {
                    text += ",";
                    text += mai.DataNo;
                }
                writer.WriteLine(text);

                //チャネル有効状態とチャネルデータ
                number = 1;
                // Each trace line has the layout key,id,R<r>,G<g>,B<b>,status,"name","unit", for
                // example DataTrace1,12,R255,G0,B0,1,"Speed","rpm"; once the key is removed these
                // are the seven fields ScanAsTraceData reads for spec 5 and above. The number in
                // the key counts from 1 in collection order.
                foreach (TraceItem item in data.DataTrace)
                {
                    //ブラシを色に変換
                    color = item.ItemColor as SolidColorBrush;

                    text = string.Format("DataTrace{0}", number++);
                    text += ",";
                    text += item.Id;
                    text += ",";
                    // color is the brush cast to SolidColorBrush; any other brush type gives null,
                    // this access throws, and the method returns false with the earlier lines
                    // already written.
                    text += "R" + color.Color.R + ",G" + color.Color.G + ",B" + color.Color.B;
                    text += ",";
                    // Only the lowest status bit is saved, as 0 or 1; for spec 5 and above the
                    // reader maps 1 back to STATUS_ITEM_ENABLE and anything else to
                    // STATUS_ITEM_NONE.
                    text += (item.Status & 1) == 0 ? 0 : 1;
                    text += ",";
                    // The quotes are stripped again on load; the name itself is written unchanged.
                    text += "\"" + item.Name + "\"";
                    text += ",";
                    text += "\"" + item.Unit + "\"";
                    writer.WriteLine(text);
                }

                //チャネル有効状態とチャネルデータ
                number = 1;
                foreach (TraceItem item in data.IOTrace)
                {
                    //ブラシを色に変換
                    color = item.ItemColor as SolidColorBrush;

                    // I/O trace lines use the same layout as data trace lines but end after the
                    // quoted name, with no unit field.
                    text = string.Format("I/Otrace{0}", number++);
                    text += ",";
                    text += item.Id;
                    text += ",";
                    text += "R" + color.Color.R + ",G" + color.Color.G + ",B" + color.Color.B;
                    text += ",";
                    text += (item.Status & 1) == 0 ? 0 : 1;
                    text += ",";
                    text += "\"" + item.Name + "\"";
                    writer.WriteLine(text);
                }

                //サンプリング周期
                text = "SamplingCycle";
                text += ",";
                text += data.SamplingCycle;
                writer.WriteLine(text);

                //可変最小サンプリング周期
                text = "MinCycle";
                text += ",";
                text += data.MinCycle;
                writer.WriteLine(text);

                //可変最大サンプリング周期
                text = "MaxCycle";
                text += ",";
                text += data.MaxCycle;
                writer.WriteLine(text);

                //サンプル数
                text = "SettingCycle";
                text += ",";
                // Written as SamplingCount divided by DataSize; for example 5000 and 1000 give
                // SettingCycle,5.
                text += (data.SamplingCount / data.DataSize);
                writer.WriteLine(text);

                //データサイズ
                text = "DataSize";
                text += ",";
                text += data.DataSize;
                writer.WriteLine(text);

                //トリガ条件
                text = "TriggerCondition";
                text += ",";
                // The enum is written as its ushort number, which the reader casts back to
                // TriggerCond.
                text += (ushort)data.TrigCond;
                writer.WriteLine(text);

                //トリガ軸A
                text = "TriggerAxis";
                text += ",";
                text += data.TriggerAxisA;
                writer.WriteLine(text);

                //トリガオブジェクトA
                text = "TriggerObject";
                text += ",";
                text += data.TriggerObjectA;
                writer.WriteLine(text);

                //トリガレベルA
                text = "TriggerLevel";
                text += ",";
                text += data.TriggerLevelA;
                writer.WriteLine(text);

                //エッジタイプA
                text = "EdgeType";
                text += ",";
                // An edge type whose numeric value is 0 is written as an empty field; any other
                // value writes the EddgeTypeA text.
                text += (data.EddgeTypeAValue == 0 ? string.Empty : data.EddgeTypeA);// DEF_TRGE_NONE == 0
                writer.WriteLine(text);

                //トリガ軸B
                text = "TriggerAxis2";
                text += ",";
                text += data.TriggerAxisB;
                writer.WriteLine(text);

                //トリガオブジェクトB
                text = "TriggerObject2";
                text += ",";
                text += data.TriggerObjectB;
                writer.WriteLine(text);

                //トリガレベルB
                text = "TriggerLevel2";
                text += ",";
                text += data.TriggerLevelB;
                writer.WriteLine(text);

                //エッジタイプB
                text = "EdgeType2";
                text += ",";
                text += (data.EddgeTypeBValue == 0 ? string.Empty : data.EddgeTypeB); //DEF_TRGE_NONE == 0
                writer.WriteLine(text);

                //プライオリティトリガ
                text = "PriTrigger";
                text += ",";
                text += data.PriTrigger;
                writer.WriteLine(text);

                //ユーザパラ読込み
                text = "UserParmRead";
                text += ",";
                // The flag is written as 1 or 0.
                text += data.IsUserPrmRead ? "1" : "0";
                writer.WriteLine(text);

                //オプション
                for (int i = 0; i < 16; i++)
                {
                    // Key names mirror the reader: index 0 is "Option", index 1 is "Option2" and
                    // so on up to "Option16", so data.Options needs at least 16 entries.
                    if (i == 0)
                        text = "Option";
                    else
                        text = string.Format("Option{0}", (i + 1));

                    text += ",";
                    text += (ushort)data.Options[i].Option;
                    writer.WriteLine(text);
                }

                // Reached only when every line was written; any exception skips it and the method
                // returns false.
                ret = true;
            }
            catch
            {
            }

            return ret;
        }

        /// <summary>
        /// Copies the hardware-description keys onto every ServoInfo entry, so all entries end up
        /// with the same servo, option, motor and encoder data. Each key is optional here: an
        /// absent key leaves the current value, except SERVO-ID and OP-ID, which fall back to
        /// 65535, and OPn-TYPE, which falls back to an empty string. Returns false only when an
        /// exception occurs.
        /// </summary>
        private bool GetServoInfo(List<FileData> dataList, StcFileInfo dataInfo)
        {
            bool ret = false;
            try
            {
                string[] vals = null;
                //親機の機種
                vals = GetValue("SERVO-TYPE", dataList);
                if (vals != null)
                {
                    foreach (var item in dataInfo.ServoInfo)
                        item.servo_str = vals[0];
                }

                //親機のモデル
                uint servo_id = 0xffff;
                // servo_id starts at 0xffff (65535) and keeps it when the key is missing, but a
                // present value that does not parse sets it to 0, because TryParse clears its out
                // argument on failure.
                vals = GetValue("SERVO-ID", dataList);
                if (vals != null)
                    uint.TryParse(vals[0], out servo_id);
                foreach (var item in dataInfo.ServoInfo)
                    item.servo = servo_id;

                //親機のY仕様
                vals = GetValue("SERVO-YMOD", dataList);
                if (vals != null)
                {
                    uint value;
                    uint.TryParse(vals[0], out value);
                    foreach (var item in dataInfo.ServoInfo)
                        item.y_mod = value;
                }

                //親機Y仕様コード
                vals = GetValue("SERVO-SPEC", dataList);
                if (vals != null)
                {
                    uint value;
                    uint.TryParse(vals[0], out value);
                    foreach (var item in dataInfo.ServoInfo)
                        item.y_mod_type = value;
                }

                //親機のソフトウェア
                vals = GetValue("SERVO-SOFT", dataList);
                if (vals != null)
                {
                    uint value;
                    uint.TryParse(vals[0], out value);
                    // A software version of 0, including one that does not parse, is stored as
                    // 65535.
                    foreach (var item in dataInfo.ServoInfo)
                        item.version = (value == 0) ? 65535 : value;
                }

                //親機のキャパシティ
                vals = GetValue("SERVO-CAPACITY", dataList);
                if (vals != null)
                {
                    uint value;
                    uint.TryParse(vals[0], out value);
                    foreach (var item in dataInfo.ServoInfo)
                        item.capacity = value;
                }

                //子機の機種
                vals = GetValue("OP-TYPE", dataList);
                if (vals != null)
                {
                    foreach (var item in dataInfo.ServoInfo)
                        item.option_str = vals[0];
                }

                //子機のモデル
                uint option_id = 0xffff;
                // Same fallback as SERVO-ID: an absent key gives 65535, an unparsable value gives
                // 0.
                vals = GetValue("OP-ID", dataList);
                if (vals != null)
                    uint.TryParse(vals[0], out option_id);
                foreach (var item in dataInfo.ServoInfo)
                    item.option = option_id;

                //子機のY仕様
                vals = GetValue("OP-YMOD", dataList);
                if (vals != null)
                {
                    uint value;
                    uint.TryParse(vals[0], out value);
                    foreach (var item in dataInfo.ServoInfo)
                        item.op_y_mod = value;
                }

                //子機のソフトウェア
                vals = GetValue("OP-SOFT", dataList);
                if (vals != null)
                {
                    uint value;
                    uint.TryParse(vals[0], out value);
                    foreach (var item in dataInfo.ServoInfo)
                        item.op_version = value;
                }

                //子機情報３つ分
                for (int i = 0; i < 3; i++)
                {
                    //子機の機種
                    string text = "";
                    // Option type text is cut to its first 40 characters; a missing key assigns an
                    // empty string, replacing any earlier value.
                    vals = GetValue(string.Format("OP{0}-TYPE", (i + 1)), dataList);
                    if (vals != null)
                    {
                        if (40 < vals[0].Length)
                            text = vals[0].Substring(0, 40);
                        else
                            text = vals[0];
                    }
                    foreach (var item in dataInfo.ServoInfo)
                        item.clsOption[i].option_str = text;

                    //子機の機種ID
                    vals = GetValue(string.Format("OP{0}-TYPEID", (i + 1)), dataList);
                    if (vals != null)
                    {
                        ushort value;
                        ushort.TryParse(vals[0], out value);
                        foreach (var item in dataInfo.ServoInfo)
                            item.clsOption[i].nType = value;
                    }

                    //子機のモデルID
                    uint opId = 0;
                    // opId restarts at 0 for each slot and stays 0 when OPn-ID is absent, which
                    // turns off the Y-spec and software conversions and the op_support flag below
                    // for that slot.
                    vals = GetValue(string.Format("OP{0}-ID", (i + 1)), dataList);
                    if (vals != null)
                    {
                        uint.TryParse(vals[0], out opId);
                        // CheckOptionId turns 65535 into 65533, which lies outside the 1 to 65532
                        // range tested in the steps below.
                        this.CheckOptionId(ref opId);// 子機の機種ID調整
                        foreach (var item in dataInfo.ServoInfo)
                            item.clsOption[i].option = opId;
                    }

                    //子機のY仕様
                    vals = GetValue(string.Format("OP{0}-YMOD", (i + 1)), dataList);
                    if (vals != null)
                    {
                        uint value;
                        // For an option ID from 1 to 65532 a Y-spec of 0 becomes 65535, reversing
                        // what WriteFile does. Example: OP2-ID 120 with OP2-YMOD 0 stores 65535,
                        // while OP2-ID 0 with OP2-YMOD 0 stores 0.
                        uint.TryParse(vals[0], out value);

                        // 子機の機種IDが有効で、Y仕様が0の時は、下記処理のための 65535を設定しておく
                        if (opId > 0 && opId < 65533 && value == 0)
                            value = 65535;

                        // 子機の機種IDが無ければ Y仕様は 65535 が入る
                        // 子機の機種IDが有効であれば Y仕様は基本有効値（０はありえない＝無効値もありえない）
                        foreach (var item in dataInfo.ServoInfo)
                            item.clsOption[i].op_y_mod = value;
                    }

                    //子機のY仕様コード
                    vals = GetValue(string.Format("OP{0}-YMODTYPE", (i + 1)), dataList);
                    if (vals != null)
                    {
                        uint val;
                        uint.TryParse(vals[0], out val);
                        foreach (var item in dataInfo.ServoInfo)
                            item.clsOption[i].op_ymod_type = val;
                    }

                    //子機のソフトウェア
                    vals = GetValue(string.Format("OP{0}-SOFT", (i + 1)), dataList);
                    if (vals != null)
                    {
                        uint value;
                        // Same 0-to-65535 conversion as the Y-spec, tied to the same option ID
                        // range.
                        uint.TryParse(vals[0], out value);

                        // 子機の機種IDが有効で、子機のソフトウェアが0の時は、下記処理のための 65535を設定しておく
                        if (opId > 0 && opId < 65533 && value == 0)
                            value = 65535;

                        // 上記のY仕様と同様

                        foreach (var item in dataInfo.ServoInfo)
                            item.clsOption[i].op_version = value;
                    }

                    // op_support is set to 1 for a slot whose ID is in range and is not cleared
                    // here, so a value already on the entry stays when the ID is absent or out of
                    // range.
                    if (opId > 0 && opId < 65533)
                        foreach (var item in dataInfo.ServoInfo)
                            item.clsOption[i].op_support = 1;
                }

                //スペック書込みバージョン
                vals = GetValue("SpecVersion", dataList);
                // A SpecVersion line overrides the spec_ver of 18 set for File-Spec below 3.
                if (vals != null)
                {
                    ushort value;
                    ushort.TryParse(vals[0], out value);
                    foreach (var item in dataInfo.ServoInfo)
                        item.spec_ver = value;
                }

                //モータ機種
                vals = GetValue("MOTOR-TYPE", dataList);
                if (vals != null)
                {
                    foreach (var item in dataInfo.ServoInfo)
                        item.motor_str = vals[0];
                }

                //モータモデル
                vals = GetValue("MOTOR-ID", dataList);
                if (vals != null)
                {
                    uint value;
                    uint.TryParse(vals[0], out value);
                    foreach (var item in dataInfo.ServoInfo)
                        item.motor = value;
                }

                //エンコーダモデル
                vals = GetValue("ENCODER-ID", dataList);
                if (vals != null)
                {
                    uint value;
                    uint.TryParse(vals[0], out value);
                    foreach (var item in dataInfo.ServoInfo)
                        item.encoder = value;
                }
                //エンコーダソフトウェア
                vals = GetValue("ENCODER-SOFT", dataList);
                if (vals != null)
                {
                    uint value;
                    uint.TryParse(vals[0], out value);
                    foreach (var item in dataInfo.ServoInfo)
                        item.en_version = value;
                }

                //サーボ制御種別
                vals = GetValue("ServoControlType", dataList);
                // The unsuffixed ServoControlType value goes to every entry, overriding the 0 set
                // for File-Spec below 3.
                if (vals != null)
                {
                    uint value;
                    uint.TryParse(vals[0], out value);
                    foreach (var item in dataInfo.ServoInfo)
                        item.sv_control_type = value;
                }

                //正常終了
                ret = true;
            }
            catch (Exception)
            {
            }
            return ret;
        }


        /// <summary>
        /// Parses the fields of one DataTrace or I/Otrace line, key already removed, into id,
        /// color, status, name and unit. Below spec 5 the fields are id, R, G, B, name, unit with
        /// no status; from spec 5 a 0/1 status sits before the name. Returns false, and the caller
        /// leaves the channel unchanged, when the field count, R/G/B prefixes or 0 to 255 range
        /// checks fail; an exception, such as from an empty color field, also gives false.
        /// </summary>
        private bool ScanAsTraceData(ushort spec, string[] vals, out ushort id, out Brush clr, out ushort status, out string name, out string unit)
        {
            bool ret = false;
            id = 0;
            // Every out value gets a default first because C# requires them assigned on each
            // return path, including the early false returns.
            clr = new SolidColorBrush();
            status = 0;
            name = "";
            unit = "";
            try
            {
                // A non-numeric id becomes 0.
                ushort.TryParse(vals[0], out id);

                //チャネル有効状態とチャネルデータ
                if (spec < 5)
                {
                    if (vals.Length < 4)
                        return ret;

                    // Lines from specs below 5 have no status field, so each such channel is
                    // marked displayed and enabled.
                    status = (ushort)(TraceItemStatus.STATUS_ITEM_DISP | TraceItemStatus.STATUS_ITEM_ENABLE);
                    // For id 32767 the name and unit are not read and stay empty.
                    if (id != 32767)
                    {
                        name = vals[4].Replace("\"", "");
                        if (vals.Length >= 6)
                            unit = vals[5].Replace("\"", "");

                    }
                }
                else
                {
                    // Example for spec 5 and above: the fields 12,R255,G0,B0,1,"Speed","rpm" give
                    // id 12, status 1 mapped to STATUS_ITEM_ENABLE, name Speed and unit rpm.
                    if (vals.Length < 5)
                        return ret;

                    ushort.TryParse(vals[4], out status);
                    // Any status other than 1, including 0 and unparsable text, maps to
                    // STATUS_ITEM_NONE.
                    status = (status == 1) ? (ushort)TraceItemStatus.STATUS_ITEM_ENABLE : (ushort)TraceItemStatus.STATUS_ITEM_NONE;

                    if (id != 32767)
                    {
                        // Only double quotes are removed; a name without quotes is used as it
                        // stands.
                        name = vals[5].Replace("\"", "");
                        if (vals.Length >= 7)
                            unit = vals[6].Replace("\"", "");
                    }
                }

                //チャネル色
                if (vals[1].Substring(0, 1) != "R" || vals[2].Substring(0, 1) != "G" || vals[3].Substring(0, 1) != "B") return false;
                // Each color field must start with its letter and carry a number after it; a
                // number that does not parse counts as 0 and passes, while a value outside 0 to
                // 255, such as R300, makes the scan fail.
                int r;
                int g;
                int b;
                int.TryParse(vals[1].Substring(1), out r);
                int.TryParse(vals[2].Substring(1), out g);
                int.TryParse(vals[3].Substring(1), out b);
                if (r < 0 || r > 255 || g < 0 || g > 255 || b < 0 || b > 255) return false;
                // Files below spec 2 are read with red and blue swapped: "R10,G20,B30" gives red
                // 30, green 20, blue 10, while spec 2 and above gives red 10, green 20, blue 30.
                // Alpha is always 255.
                if (spec < 2)
                    clr = new SolidColorBrush(Color.FromArgb(255, (byte)b, (byte)g, (byte)r));
                else
                    clr = new SolidColorBrush(Color.FromArgb(255, (byte)r, (byte)g, (byte)b));

                ret = true;

            }
            catch (Exception)
            {
            }
            return ret;
        }

        /// <summary>
        /// Same R, G, B parsing, range check and spec&lt;2 channel swap as in ScanAsTraceData, but
        /// for three fields starting at index 0, such as R0, G128, B255.
        /// </summary>
        private bool ScanAsColor(ushort spec, string[] vals, out Brush clr)
        {
            bool ret = false;
            clr = new SolidColorBrush();
            try
            {
                if (vals[0].Substring(0, 1) != "R" || vals[1].Substring(0, 1) != "G" || vals[2].Substring(0, 1) != "B") return false;
                int r;
                int g;
                int b;
                int.TryParse(vals[0].Substring(1), out r);
                int.TryParse(vals[1].Substring(1), out g);
                int.TryParse(vals[2].Substring(1), out b);
                if (r < 0 || r > 255 || g < 0 || g > 255 || b < 0 || b > 255) return false;
                if (spec < 2)
                    clr = new SolidColorBrush(Color.FromArgb(255, (byte)b, (byte)g, (byte)r));
                else
                    clr = new SolidColorBrush(Color.FromArgb(255, (byte)r, (byte)g, (byte)b));

                ret = true;
            }
            catch (Exception)
            {
            }
            return ret;
        }

        /// <summary>
        /// Returns the value array of the first entry whose key matches exactly and
        /// case-sensitively, or null when nothing matches, the key is empty or the list is null; a
        /// null key throws inside the try and also gives null. Because only the first match counts,
        /// entries appended later, such as CheckFileSpec's defaults, are seen only when no earlier
        /// entry has the key.
        /// </summary>
        public string[] GetValue(string key, List<FileData> fileData)
        {
            string[] ret = null;
            try
            {
                if (key.Length > 0 && fileData != null)
                {
                    // Exists and Find each scan the list, so a successful lookup walks it up to
                    // twice.
                    if (fileData.Exists(x => x.Key == key))
                    {
                        ret = fileData.Find(x => x.Key == key).Value;
                    }
                }
            }
            catch (Exception)
            {
            }
            return ret;
        }

        /// <summary>
        /// Like GetValue but returns every entry with the key, in list order, as a new list; null
        /// rather than an empty list when nothing matches.
        /// </summary>
        public List<FileData> GetValueList(string key, List<FileData> fileData)
        {
            List<FileData> ret = null;
            try
            {
                if (key.Length > 0 && fileData != null)
                {
                    if (fileData.Exists(x => x.Key == key))
                    {
                        ret = new List<FileData>(fileData.FindAll(x => x.Key == key));
                    }
                }
            }
            catch (Exception)
            {
            }
            return ret;
        }

        /// <summary>
        /// Maps the option ID 65535 to 65533 in place; every other value passes through unchanged.
        /// </summary>
        public void CheckOptionId(ref uint optionId)
        {
            if (optionId == 65535)
                optionId = 65533;
        }


    }
}
