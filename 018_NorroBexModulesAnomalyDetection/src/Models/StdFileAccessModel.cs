/*
 * Reads a comma-separated, Shift_JIS-encoded .std trace file into a StdFileInfo. The text is first
 * split into keyed FileData rows. CheckFileSpec then reads the File-Spec number and requires every
 * header key whose minimum spec is at or below it, appending default rows for a few keys that some
 * files may lack. A second pass looks keys up by name with GetValue or GetValueList, applies
 * version-dependent defaults first, then copies servo, trace header, trigger, user parameter,
 * option, sample and display values into the result. Each stage returns a bool that gates the
 * next, and each method catches its own exceptions, so failure shows up only as false.
 */
namespace NorroBex.Modules.AnomalyDetection.Models
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using System.Text;
    using System.Windows.Media;

    using NorroBex.Infrastructure.Interfaces;
    using NorroBex.Modules.AnomalyDetection.DataItem;
    using NorroBex.Modules.AnomalyDetection.Interface;

    /// <summary>
    /// 共通 .std file access model.
    /// </summary>
    public class StdFileAccessModel : IStdFileAccessModel
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="StdFileAccessModel"/> class.
        /// </summary>
        public StdFileAccessModel()
        {
        }

        /// <summary>
        /// 拡張子判定.
        /// </summary>
        /// <param name="filePath">filePath</param>
        /// <returns>TraceFileType</returns>
        public TraceFileType CheckFileType(string filePath)
        {
            // Only an exact, case-sensitive ".std" extension is recognised. "trace.std" gives STD,
            // while "trace.STD", "trace.txt" or a path without an extension all give Other.
            TraceFileType retFileType = TraceFileType.Other;
            string ext = string.Empty;
            ext = Path.GetExtension(filePath);
            if (!string.IsNullOrEmpty(ext) && ext == ".std")
            {
                retFileType = TraceFileType.STD;
            }

            return retFileType;
        }

        /// <summary>
        /// データ取得.
        /// </summary>
        /// <param name="filePath">ファイルパス.</param>
        /// <param name="dataInfo">std file data.</param>
        /// <returns>bool.</returns>
        public bool ReadFileData(string filePath, out StdFileInfo dataInfo)
        {
            // Reading and interpreting are two stages, and the second runs only when the first
            // returned true. The out value can be a partly filled StdFileInfo even when false is
            // returned, because the interpreting stage creates it before it finishes. Callers
            // should test the returned bool rather than checking dataInfo for null.
            bool retBool = false;
            dataInfo = null;

            try
            {
                // The list created here is replaced by the out argument of the call below; it only
                // gives the variable an initial value.
                List<FileData> fileData = new List<FileData>();
                retBool = this.ReadFileData(filePath, out fileData);
                if (retBool)
                {
                    // Runs only after a successful read of the rows; its own result becomes the
                    // result of this method.
                    retBool = this.ReadFileData(fileData, out dataInfo);
                }
            }
            catch (Exception)
            {
            }

            // retBool stays false when the exception handler runs, so any unexpected exception
            // becomes a plain failed read.
            return retBool;
        }

        /// <summary>
        /// Read std file.
        /// </summary>
        /// <param name="filePath">ファイルパス.</param>
        /// <param name="dataList">fileData.</param>
        /// <returns>bool.</returns>
        private bool ReadFileData(string filePath, out List<FileData> dataList)
        {
            // Opens the file read-only with FileShare.None, so no other handle can open it while
            // it is being parsed. It decodes the text as Shift_JIS before handing the reader to
            // ReadFile.
            bool retBool = false;
            FileStream fs = null;
            StreamReader sr = null;

            dataList = null;

            try
            {
                fs = new FileStream(filePath, FileMode.Open, FileAccess.Read, FileShare.None);
                if (fs != null)
                {
                    // Shift_JIS decoding applies to every line, keys included. A file saved in
                    // another encoding still reads, but non-ASCII names, units and comments come
                    // out garbled.
                    sr = new StreamReader(fs, Encoding.GetEncoding("Shift_JIS"));
                    if (sr != null)
                    {
                        retBool = this.ReadFile(sr, out dataList);
                    }
                }
            }
            catch (Exception)
            {
            }
            finally
            {
                // Closing the FileStream in finally releases the file on every path, including
                // when ReadFile or the encoding lookup throws.
                if (fs != null)
                {
                    fs.Close();
                }
            }

            // True only when the file opened, every line became a FileData row and CheckFileSpec
            // accepted the header set.
            return retBool;
        }

        /// <summary>
        /// Read std file.
        /// </summary>
        /// <param name="fileData">FileData.</param>
        /// <param name="dataInfo">std file data.</param>
        /// <returns>bool.</returns>
        private bool ReadFileData(List<FileData> fileData, out StdFileInfo dataInfo)
        {
            // Steps run in a fixed order: version defaults, simple header strings, servo info,
            // trace headers and trigger settings, user parameters, options, trace samples, then
            // display state and cursor colours. Each later group runs only when the preceding bool
            // step returned true. A false result therefore means dataInfo holds only what was
            // filled before the failing stage.
            bool retBool = false;

            dataInfo = null;

            try
            {
                // A null list leaves dataInfo null and returns false.
                if (fileData != null)
                {
                    dataInfo = new StdFileInfo();

                    string[] vals = null;
                    // spec is a ushort here, while CheckFileSpec parses the same text as a uint. A
                    // File-Spec above 65535 passes the header check but fails this parse and
                    // becomes 0, which selects every old-version default below.
                    ushort spec = 0;
                    vals = this.GetValue("File-Spec", fileData);
                    if (vals != null)
                    {
                        // A non-numeric File-Spec also parses to 0, so every spec-threshold block
                        // below applies to it.
                        ushort.TryParse(vals[0], out spec);
                        dataInfo.FileSpec = spec;

                        // 03以前
                        if (spec < 3)
                        {
                            // For files below spec 3, each entry already present in the new
                            // StdFileInfo's ServoInfo array gets spec_ver 18 and control type 0.
                            // GetServoInfo overwrites these only when the file carries SpecVersion
                            // or ServoControlType, and CheckFileSpec requires those keys only from
                            // spec 5.
                            foreach (EvlavanServoAXIS_INFO servoInfo in dataInfo.ServoInfo)
                            {
                                servoInfo.spec_ver = 18;
                                servoInfo.sv_control_type = 0;
                            }
                        }

                        // 04以前
                        if (spec < 4)
                        {
                            // Files below spec 4 get IsUserPrmRead set to true; nothing else in
                            // this reader assigns it.
                            dataInfo.IsUserPrmRead = true;
                        }

                        // 05以前
                        if (spec < 10)
                        {
                            // データ取得はとりあえず保持シナリオで定義
                            dataInfo.DataLength = 1;
                            // Below spec 10 the data length and the second trigger get fixed
                            // defaults. DataLength, TriggerObject2, TriggerLevel2 and EdgeType2
                            // are required only from spec 10. When an older file does contain
                            // them, the reads further down overwrite these values.
                            dataInfo.TrigCond = TriggerCond.DEF_TRG_SINGLE;
                            dataInfo.TriggerObjectB = 0;
                            dataInfo.TriggerLevelB = 0;
                            dataInfo.EddgeTypeB = "UP";
                        }

                        // 08以前
                        if (spec < 13)
                        {
                            // Below spec 13, DataSize starts at 1000 and both trigger axes at 0.
                            // CheckFileSpec also appends a DataSize row of 1000 when such a file
                            // lacks the key, so the later DataSize read yields the same 1000.
                            dataInfo.DataSize = 1000;

                            // case 09で追加された背定軸の設定の初期を0
                            dataInfo.TriggerAxisA = 0;
                            dataInfo.TriggerAxisB = 0;
                        }

                        // 13以前
                        if (spec < 14)
                        {
                            // Below spec 14, each servo entry's y_mod_type becomes 0 and the
                            // op_ymod_type of its first three clsOption entries becomes 65535.
                            // GetServoInfo replaces these only if the file carries SERVO-SPEC or
                            // OPn-YMODTYPE, which are required only from spec 14.
                            foreach (var servoInfo in dataInfo.ServoInfo)
                            {
                                servoInfo.y_mod_type = 0;
                                servoInfo.clsOption[0].op_ymod_type = 65535;
                                servoInfo.clsOption[1].op_ymod_type = 65535;
                                servoInfo.clsOption[2].op_ymod_type = 65535;
                            }
                        }

                        // The four header strings take the first field after the key. A missing
                        // key leaves the StdFileInfo default in place.
                        vals = this.GetValue("FileType", fileData);
                        if (vals != null)
                        {
                            dataInfo.FileType = vals[0];
                        }

                        vals = this.GetValue("Made-by", fileData);
                        if (vals != null)
                        {
                            dataInfo.MadeBy = vals[0];
                        }

                        // DateTime is kept as raw text and no date parsing is done, so any format
                        // in the file is accepted.
                        vals = this.GetValue("DateTime", fileData);
                        if (vals != null)
                        {
                            dataInfo.DateTime = vals[0];
                        }

                        vals = this.GetValue("Comment", fileData);
                        if (vals != null)
                        {
                            dataInfo.Comment = vals[0];
                        }

                        // servo
                        retBool = this.GetServoInfo(fileData, dataInfo);

                        // GetServoInfo fails only on an exception. In that case nothing after this
                        // point is read, and the method returns false with only version defaults
                        // and header strings filled.
                        if (retBool)
                        {
                            // データ取得
                            vals = this.GetValue("DataLength", fileData);
                            if (vals != null)
                            {
                                ushort data = 0;
                                ushort.TryParse(vals[0], out data);
                                dataInfo.DataLength = data;
                            }

                            // DataTrace1 to DataTrace4 are read into DataTrace[0..3].
                            // CheckFileSpec requires only the first three (the third from spec 5),
                            // so DataTrace4 is used only when present. A header's fields are
                            // stored only when ScanAsTraceData succeeds; on failure the slot keeps
                            // its previous Id, colour and names.
                            for (int i = 0; i < 4; i++)
                            {
                                vals = this.GetValue(string.Format("DataTrace{0}", i + 1), fileData);
                                ushort id = 0;
                                Brush brush = null;
                                ushort status = 0;
                                string name = string.Empty;
                                string unit = string.Empty;

                                if (vals != null)
                                {
                                    // The locals are reset on each pass, but the out parameters
                                    // overwrite them anyway; only a successful result is copied
                                    // into the trace.
                                    if (this.ScanAsTraceData(spec, vals, out id, out brush, out status, out name, out unit))
                                    {
                                        dataInfo.DataTrace[i].Id = id;
                                        dataInfo.DataTrace[i].ItemColor = brush;
                                        dataInfo.DataTrace[i].Status = status;
                                        dataInfo.DataTrace[i].Name = name;
                                        dataInfo.DataTrace[i].Unit = unit;
                                    }
                                }
                            }

                            // I/Otrace1 to I/Otrace4 use the same layout and rules as the data
                            // traces and fill IOTrace.
                            for (int i = 0; i < 4; i++)
                            {
                                vals = this.GetValue(string.Format("I/Otrace{0}", i + 1), fileData);
                                ushort id = 0;
                                Brush brush = null;
                                ushort status = 0;
                                string name = string.Empty;
                                string unit = string.Empty;

                                if (vals != null)
                                {
                                    if (this.ScanAsTraceData(spec, vals, out id, out brush, out status, out name, out unit))
                                    {
                                        dataInfo.IOTrace[i].Id = id;
                                        dataInfo.IOTrace[i].ItemColor = brush;
                                        dataInfo.IOTrace[i].Status = status;
                                        dataInfo.IOTrace[i].Name = name;
                                        dataInfo.IOTrace[i].Unit = unit;
                                    }
                                }
                            }

                            // Each numeric setting follows one pattern. A missing key leaves the
                            // current value, while a present value that fails to parse becomes 0,
                            // because TryParse writes 0 on failure. For example
                            // "SamplingCycle,abc" stores 0, and so does "SamplingCycle,70000"
                            // because it exceeds the ushort range.
                            vals = this.GetValue("SamplingCycle", fileData);
                            if (vals != null)
                            {
                                ushort value = 0;
                                ushort.TryParse(vals[0], out value);
                                dataInfo.SamplingCycle = value;
                            }

                            vals = this.GetValue("MinCycle", fileData);
                            if (vals != null)
                            {
                                ushort value = 0;
                                ushort.TryParse(vals[0], out value);
                                dataInfo.MinCycle = value;
                            }

                            vals = this.GetValue("MaxCycle", fileData);
                            if (vals != null)
                            {
                                ushort value = 0;
                                ushort.TryParse(vals[0], out value);
                                dataInfo.MaxCycle = value;
                            }

                            // The SettingCycle key is stored in SamplingCount, not in a property
                            // of the same name.
                            vals = this.GetValue("SettingCycle", fileData);
                            if (vals != null)
                            {
                                ushort value = 0;
                                ushort.TryParse(vals[0], out value);
                                dataInfo.SamplingCount = value;
                            }

                            // From spec 13 on, DataSize must be present. For older files
                            // CheckFileSpec has appended a DataSize of 1000 when it was missing,
                            // so this branch runs either way.
                            vals = this.GetValue("DataSize", fileData);
                            if (vals != null)
                            {
                                ushort value = 0;
                                ushort.TryParse(vals[0], out value);
                                dataInfo.DataSize = value;
                            }

                            // The parsed number is cast straight to TriggerCond. C# allows any
                            // underlying value in an enum, so a number such as 7 is stored even if
                            // no member has it.
                            vals = this.GetValue("TriggerCondition", fileData);
                            if (vals != null)
                            {
                                ushort value = 0;
                                ushort.TryParse(vals[0], out value);
                                dataInfo.TrigCond = (TriggerCond)value;
                            }

                            // TriggerAxis and TriggerAxis2 fill the A and B axes and are required
                            // from spec 13. Older files keep the 0 set above unless they happen to
                            // contain the keys.
                            vals = this.GetValue("TriggerAxis", fileData);
                            if (vals != null)
                            {
                                ushort value = 0;
                                ushort.TryParse(vals[0], out value);
                                dataInfo.TriggerAxisA = value;
                            }

                            vals = this.GetValue("TriggerObject", fileData);
                            if (vals != null)
                            {
                                ushort value = 0;
                                ushort.TryParse(vals[0], out value);
                                dataInfo.TriggerObjectA = value;
                            }

                            // Trigger levels are parsed as signed 32-bit values, so a negative
                            // level such as -150 is kept, unlike the ushort fields around it.
                            vals = this.GetValue("TriggerLevel", fileData);
                            if (vals != null)
                            {
                                Int32 value = 0;
                                Int32.TryParse(vals[0], out value);
                                dataInfo.TriggerLevelA = value;
                            }

                            // Edge types are stored as raw text. Below spec 10 the B edge already
                            // defaults to "UP" and keeps it when EdgeType2 is absent.
                            vals = this.GetValue("EdgeType", fileData);
                            if (vals != null)
                            {
                                dataInfo.EddgeTypeA = vals[0];
                            }

                            vals = this.GetValue("TriggerAxis2", fileData);
                            if (vals != null)
                            {
                                ushort value = 0;
                                ushort.TryParse(vals[0], out value);
                                dataInfo.TriggerAxisB = value;
                            }

                            vals = this.GetValue("TriggerObject2", fileData);
                            if (vals != null)
                            {
                                ushort value = 0;
                                ushort.TryParse(vals[0], out value);
                                dataInfo.TriggerObjectB = value;
                            }

                            vals = this.GetValue("TriggerLevel2", fileData);
                            if (vals != null)
                            {
                                Int32 value = 0;
                                Int32.TryParse(vals[0], out value);
                                dataInfo.TriggerLevelB = value;
                            }

                            vals = this.GetValue("EdgeType2", fileData);
                            if (vals != null)
                            {
                                dataInfo.EddgeTypeB = vals[0];
                            }

                            vals = this.GetValue("PriTrigger", fileData);
                            if (vals != null)
                            {
                                ushort value = 0;
                                ushort.TryParse(vals[0], out value);
                                dataInfo.PriTrigger = value;
                            }

                            // HeightSize1 and ScaleRange1 fill the first combo slot, and below
                            // spec 13 they are also copied into slot 3. HeightSize3 and
                            // ScaleRange3 are read afterwards and overwrite that copy when
                            // present. Example: a spec 11 file with HeightSize1 2.5 and no
                            // HeightSize3 ends with both ComboLeftVal1 and ComboLeftVal3 at 2.5.
                            vals = this.GetValue(string.Format("HeightSize{0}", 1), fileData);
                            if (vals != null)
                            {
                                double value = 0;
                                double.TryParse(vals[0], out value);
                                dataInfo.ComboLeftVal1 = value;
                                if (spec < 13)
                                {
                                    dataInfo.ComboLeftVal3 = value;
                                }
                            }

                            vals = this.GetValue(string.Format("ScaleRange{0}", 1), fileData);
                            if (vals != null)
                            {
                                ushort value = 0;
                                ushort.TryParse(vals[0], out value);
                                dataInfo.ComboLeftCycle1 = value;
                                if (spec < 13)
                                {
                                    dataInfo.ComboLeftCycle3 = value;
                                }
                            }

                            // Slot 2 has no version copy; it comes only from HeightSize2 and
                            // ScaleRange2.
                            vals = this.GetValue(string.Format("HeightSize{0}", 2), fileData);
                            if (vals != null)
                            {
                                double value = 0;
                                double.TryParse(vals[0], out value);
                                dataInfo.ComboLeftVal2 = value;
                            }

                            vals = this.GetValue(string.Format("ScaleRange{0}", 2), fileData);
                            if (vals != null)
                            {
                                ushort value = 0;
                                ushort.TryParse(vals[0], out value);
                                dataInfo.ComboLeftCycle2 = value;
                            }

                            // This read comes after the slot 1 copy, so it takes precedence. A
                            // spec 12 file with HeightSize1 2.5 and HeightSize3 4.0 ends with
                            // ComboLeftVal3 at 4.0; moving this read above the copy would reverse
                            // that.
                            vals = this.GetValue(string.Format("HeightSize{0}", 3), fileData);
                            if (vals != null)
                            {
                                double value = 0;
                                double.TryParse(vals[0], out value);
                                dataInfo.ComboLeftVal3 = value;
                            }

                            vals = this.GetValue(string.Format("ScaleRange{0}", 3), fileData);
                            if (vals != null)
                            {
                                ushort value = 0;
                                ushort.TryParse(vals[0], out value);
                                dataInfo.ComboLeftCycle3 = value;
                            }

                            // WidthSize is parsed as a double with the current culture's number
                            // format. "WidthSize,1.5" gives 1.5 where the culture uses a dot, and
                            // text that fails to parse gives 0.
                            vals = this.GetValue("WidthSize", fileData);
                            if (vals != null)
                            {
                                double value = 0;
                                double.TryParse(vals[0], out value);
                                dataInfo.ComboBaseVal = value;
                            }

                            // ユーザパラメータ
                            retBool = this.GetUserPrmInfo(fileData, dataInfo);

                            // GetUserPrmInfo returns false when the first UserParmList row is
                            // missing or parsing throws. In that case options, trace samples and
                            // display state are all skipped.
                            if (retBool)
                            {
                                // Sixteen option slots are read. Slot 0 uses the bare keys Option
                                // and OptionValue, while slots 1 to 15 use Option2..Option16 and
                                // OptionValue2..OptionValue16. For example, i = 3 reads Option4
                                // and OptionValue4 into Options[3].
                                for (int i = 0; i < 16; i++)
                                {
                                    string keyOption = string.Format("Option{0}", i + 1);
                                    string keyOptionValue = string.Format("OptionValue{0}", i + 1);
                                    if (i == 0)
                                    {
                                        keyOption = "Option";
                                        keyOptionValue = "OptionValue";
                                    }

                                    vals = this.GetValue(keyOption, fileData);
                                    if (vals != null)
                                    {
                                        ushort value = 0;
                                        ushort.TryParse(vals[0], out value);
                                        // The option number is cast directly to TraceOption, with
                                        // no check that the enum defines it.
                                        dataInfo.Options[i].Option = (TraceOption)value;

                                        // An OptionValue is looked up only when its Option row
                                        // exists, so a value row without its Option row is
                                        // ignored.
                                        string[] valsOption = this.GetValue(keyOptionValue, fileData);
                                        if (valsOption != null)
                                        {
                                            uint valueOption = 0;
                                            uint.TryParse(valsOption[0], out valueOption);
                                            dataInfo.Options[i].Value = valueOption;
                                        }
                                    }
                                }

                                // Samples are loaded only for traces whose header gave a non-zero
                                // Id. If this step fails, all display state below is skipped.
                                retBool = this.GetTraceDataInfo(fileData, dataInfo);
                                if (retBool)
                                {
                                    // MeasureAxis and MeasureAxisData are parallel lists. Each
                                    // MeasureAxis field creates one MeasureAxisItem, and DataNo
                                    // comes from the same position of MeasureAxisData when that
                                    // list is long enough. Example: MeasureAxis 1,3 with
                                    // MeasureAxisData 10 gives No 1 with DataNo 10, and No 3 with
                                    // DataNo left at its default.
                                    vals = this.GetValue("MeasureAxis", fileData);
                                    if (vals != null)
                                    {
                                        string[] measureAxisData = this.GetValue("MeasureAxisData", fileData);

                                        for (int i = 0; i < vals.Length; i++)
                                        {
                                            MeasureAxisItem measureAxes = new MeasureAxisItem();
                                            // The item is added before its fields are set. The
                                            // list holds the same object, so the later assignments
                                            // still show in it.
                                            dataInfo.MeasureAxes.Add(measureAxes);
                                            ushort value = 0;
                                            ushort.TryParse(vals[i], out value);
                                            measureAxes.No = value;

                                            if (measureAxisData != null && i < measureAxisData.Length)
                                            {
                                                // A non-numeric MeasureAxisData entry sets DataNo to
                                                // 0, because TryParse overwrites value on failure.
                                                ushort.TryParse(measureAxisData[i], out value);
                                                measureAxes.DataNo = value;
                                            }
                                        }
                                    }

                                    // The unnumbered slider keys only take effect below spec 13:
                                    // SliderLeftPos fills slots 0 and 2, and SliderRightPos fills
                                    // slot 1. Newer files have them read and discarded.
                                    vals = this.GetValue("SliderLeftPos", fileData);
                                    if (vals != null)
                                    {
                                        Int32 value = 0;
                                        Int32.TryParse(vals[0], out value);
                                        if (spec < 13)
                                        {
                                            dataInfo.GDataSliderLeftPos[0] = value;
                                            dataInfo.GDataSliderLeftPos[2] = value;
                                        }
                                    }

                                    vals = this.GetValue("SliderRightPos", fileData);
                                    if (vals != null)
                                    {
                                        Int32 value = 0;
                                        Int32.TryParse(vals[0], out value);
                                        if (spec < 13)
                                        {
                                            dataInfo.GDataSliderLeftPos[1] = value;
                                        }
                                    }

                                    // The numbered keys SliderLeftPos1..SliderLeftPos4 then
                                    // overwrite slots 0..3 one by one, so they win over the
                                    // unnumbered keys. Each is parsed as a double and truncated
                                    // toward zero: "12.9" becomes 12 and "-3.7" becomes -3. Unlike
                                    // most fields here, a value that fails to parse leaves the
                                    // slot unchanged.
                                    for (int i = 0; i < 4; i++)
                                    {
                                        vals = this.GetValue(string.Format("SliderLeftPos{0}", i + 1), fileData);
                                        double value = 0;
                                        if (vals != null)
                                        {
                                            if (double.TryParse(vals[0], out value))
                                            {
                                                dataInfo.GDataSliderLeftPos[i] = (Int32)value;
                                            }
                                        }
                                    }

                                    // Scrollbar position and button state are unsigned 32-bit
                                    // values, so negative text such as "-1" yields 0.
                                    vals = this.GetValue("ScrollbarPos", fileData);
                                    if (vals != null)
                                    {
                                        uint value = 0;
                                        uint.TryParse(vals[0], out value);
                                        dataInfo.GDataScrollBarPos = value;
                                    }

                                    vals = this.GetValue("I/OSelect", fileData);
                                    if (vals != null)
                                    {
                                        ushort value = 0;
                                        ushort.TryParse(vals[0], out value);
                                        dataInfo.GDataIOSelect = value;
                                    }

                                    vals = this.GetValue("CursolSelect", fileData);
                                    if (vals != null)
                                    {
                                        ushort value = 0;
                                        ushort.TryParse(vals[0], out value);
                                        dataInfo.GDataCursolSelect = value;
                                    }

                                    vals = this.GetValue("ButtonState", fileData);
                                    if (vals != null)
                                    {
                                        uint value = 0;
                                        uint.TryParse(vals[0], out value);
                                        dataInfo.GDataButton = value;
                                    }

                                    // CursolPos holds nine numbers, filled row by row into a 3 by
                                    // 3 array. i / 3 picks the row and i % 3 the column, so i = 5
                                    // lands at [1, 2] and i = 7 at [2, 1].
                                    vals = this.GetValue("CursolPos", fileData);
                                    if (vals != null)
                                    {
                                        for (int i = 0; i < 9; i++)
                                        {
                                            double value = 0;
                                            double.TryParse(vals[i], out value);
                                            dataInfo.GDataCursolPos[i / 3, i % 3] = value;
                                        }
                                    }

                                    // For files below spec 12, IntDummy1 to IntDummy3 are reduced
                                    // by i + 2, that is by 2, 3 and 4. Example: "IntDummy2,10"
                                    // stores 7 in GDataintDummy[1] for a spec 11 file and 10 for a
                                    // spec 12 file.
                                    for (int i = 0; i < 3; i++)
                                    {
                                        vals = this.GetValue(string.Format("IntDummy{0}", i + 1), fileData);
                                        if (vals != null)
                                        {
                                            Int32 value = 0;
                                            Int32.TryParse(vals[0], out value);
                                            if (spec < 12)
                                            {
                                                value -= (i + 2);
                                            }

                                            dataInfo.GDataintDummy[i] = value;
                                        }
                                    }

                                    // IntDummy4 and IntDummy5 are stored with no version
                                    // adjustment.
                                    vals = this.GetValue(string.Format("IntDummy{0}", 4), fileData);
                                    if (vals != null)
                                    {
                                        Int32 value = 0;
                                        Int32.TryParse(vals[0], out value);
                                        dataInfo.GDataintDummy[3] = value;
                                    }

                                    vals = this.GetValue(string.Format("IntDummy{0}", 5), fileData);
                                    if (vals != null)
                                    {
                                        Int32 value = 0;
                                        Int32.TryParse(vals[0], out value);
                                        dataInfo.GDataintDummy[4] = value;
                                    }

                                    // The LongDummy, DoubleDummy and StrDummy groups each fill
                                    // five slots from keys numbered 1 to 5. A missing key leaves
                                    // its slot as it was.
                                    for (int i = 0; i < 5; i++)
                                    {
                                        vals = this.GetValue(string.Format("LongDummy{0}", i + 1), fileData);
                                        if (vals != null)
                                        {
                                            uint value = 0;
                                            uint.TryParse(vals[0], out value);
                                            dataInfo.GDatalongDummy[i] = value;
                                        }
                                    }

                                    for (int i = 0; i < 5; i++)
                                    {
                                        vals = this.GetValue(string.Format("DoubleDummy{0}", i + 1), fileData);
                                        if (vals != null)
                                        {
                                            double value = 0;
                                            double.TryParse(vals[0], out value);
                                            dataInfo.GDatadoubleDummy[i] = value;
                                        }
                                    }

                                    for (int i = 0; i < 5; i++)
                                    {
                                        vals = this.GetValue(string.Format("StrDummy{0}", i + 1), fileData);
                                        if (vals != null)
                                        {
                                            dataInfo.GDatastringDummy[i] = vals[0];
                                        }
                                    }

                                    // ver-14 高精細対応版にカーソル色を追加
                                    vals = this.GetValue("CursorA_Color", fileData);
                                    // The cursor colours reuse retBool. A present but invalid
                                    // CursorA_Color makes the whole read return false and skips
                                    // CursorB_Color. When CursorA_Color is absent, retBool stays
                                    // true from GetTraceDataInfo and CursorB_Color is still read.
                                    if (vals != null)
                                    {
                                        Brush value = null;
                                        retBool = this.ScanAsColor(spec, vals, out value);
                                        if (retBool)
                                        {
                                            dataInfo.CursorA_Color = value;
                                        }
                                    }

                                    // An invalid CursorB_Color likewise turns the final result
                                    // false, while the CursorA colour already stored stays in
                                    // dataInfo.
                                    if (retBool)
                                    {
                                        vals = this.GetValue("CursorB_Color", fileData);
                                        if (vals != null)
                                        {
                                            Brush value = null;
                                            retBool = this.ScanAsColor(spec, vals, out value);
                                            if (retBool)
                                            {
                                                dataInfo.CursorB_Color = value;
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception)
            {
            }

            // The result is the last gate reached: false from any failed stage, otherwise the
            // outcome of the cursor colour checks. If a step throws, retBool keeps whatever the
            // last completed step set.
            return retBool;
        }

        /// <summary>
        /// Read file.
        /// </summary>
        /// <param name="reader">reader.</param>
        /// <param name="dataList">fileData.</param>
        /// <returns>ok.</returns>
        private bool ReadFile(StreamReader reader, out List<FileData> dataList)
        {
            // Turns every non-empty line into one FileData row in file order, then checks the
            // header set. Lines are split on commas only and quotes get no special treatment, so a
            // comma inside a quoted name splits that name into two fields.
            bool retBool = false;
            string buf;
            string[] fileValues;
            FileData fileData;
            char[] separator = { ',' };

            // The list is created before the try, so even when reading throws, the caller gets the
            // rows collected so far together with a false result.
            dataList = new List<FileData>();

            try
            {
                // Peek returning -1 marks the end of the stream. Only exactly empty lines are
                // skipped, so a line of spaces still becomes a row.
                while (reader.Peek() >= 0)
                {
                    buf = reader.ReadLine();
                    if (buf == string.Empty)
                    {
                        continue;
                    }

                    fileValues = buf.Split(separator);

                    // [] removed at ver-12.
                    string[] tmp_key = fileValues[0].Split('[');

                    // A first field containing '[' is split there: the text before it becomes the
                    // key, and the rest is inserted as a new second field. Example:
                    // "DataTrace1-TraceData[2],0.1,0.2" becomes "DataTrace1-TraceData", "2]",
                    // "0.1", "0.2" before the row is built. A first field without '[' is passed on
                    // as split.
                    if (tmp_key.Length <= 1)
                    {
                        fileData = new FileData(fileValues);
                    }
                    else
                    {
                        List<string> fileValList = new List<string>(fileValues);
                        fileValList[0] = tmp_key[0];
                        fileValList.Insert(1, tmp_key[1]);

                        fileData = new FileData(fileValList.ToArray());
                    }

                    dataList.Add(fileData);
                }

                // CheckFileSpec may append default rows to dataList, so the list the caller
                // receives can be longer than the file. The result here is true only when
                // CheckFileSpec accepts the rows.
                retBool = this.CheckFileSpec(dataList);
                if (retBool)
                {
                    retBool = true;
                }
            }
            catch (Exception)
            {
            }

            return retBool;
        }

        /// <summary>
        /// Version Check.
        /// </summary>
        /// <param name="dataList">fileData.</param>
        /// <returns>ok.</returns>
        private bool CheckFileSpec(List<FileData> dataList)
        {
            // Checks that the rows contain every header key the file's own File-Spec requires. An
            // empty list or a missing File-Spec returns false. Keys whose minimum spec is above
            // the file's spec are skipped, and rows marked -1 are never required. A few keys may
            // be missing from certain files, and for those a default row is appended so later
            // reads find a value.
            bool retBool = false;
            uint spec = 0;

            try
            {
                if (dataList != null && dataList.Count > 0)
                {
                    string[] vals = null;
                    vals = this.GetValue("File-Spec", dataList);
                    if (vals != null)
                    {
                        // A non-numeric File-Spec parses to 0. Every table entry has a minimum of
                        // at least 1 or is -1, so such a file passes with only File-Spec present.
                        uint.TryParse(vals[0], out spec);

                        // Each entry pairs a key with the lowest File-Spec at which it must be
                        // present, and -1 marks keys that are never required. Example:
                        // "HeightSize3" has 12, so a spec 11 file may omit it, but a spec 12 file
                        // without it is rejected. The sample segment keys use the same names that
                        // GetTraceDataInfo builds.
                        var headList = new[]
                        {
                            new { _key = "File-Spec", _spec = 1 },
                            new { _key = "FileType", _spec = 1 },
                            new { _key = "Made-by", _spec = 1 },
                            new { _key = "DateTime", _spec = 1 },
                            new { _key = "SERVO-TYPE", _spec = 1 },
                            new { _key = "SERVO-ID", _spec = 1 },
                            new { _key = "SERVO-SERIAL", _spec = 16 },
                            new { _key = "SERVO-YMOD", _spec = 1 },
                            new { _key = "SERVO-SPEC", _spec = 14 },
                            new { _key = "SERVO-SOFT", _spec = 1 },
                            new { _key = "SERVO-CAPACITY", _spec = 1 },
                            new { _key = "OP-TYPE", _spec = 1 },
                            new { _key = "OP-ID", _spec = 1 },
                            new { _key = "OP-YMOD", _spec = 1 },
                            new { _key = "OP-SOFT", _spec = 1 },
                            new { _key = string.Format("OP{0}-TYPE", 1), _spec = 11 },
                            new { _key = string.Format("OP{0}-TYPEID", 1), _spec = 11 },
                            new { _key = string.Format("OP{0}-ID", 1), _spec = 11 },
                            new { _key = string.Format("OP{0}-YMOD", 1), _spec = 11 },
                            new { _key = string.Format("OP{0}-YMODTYPE", 1), _spec = 14 },
                            new { _key = string.Format("OP{0}-SOFT", 1), _spec = 11 },
                            new { _key = string.Format("OP{0}-TYPE", 2), _spec = 11 },
                            new { _key = string.Format("OP{0}-TYPEID", 2), _spec = 11 },
                            new { _key = string.Format("OP{0}-ID", 2), _spec = 11 },
                            new { _key = string.Format("OP{0}-YMOD", 2), _spec = 11 },
                            new { _key = string.Format("OP{0}-YMODTYPE", 2), _spec = 14 },
                            new { _key = string.Format("OP{0}-SOFT", 2), _spec = 11 },
                            new { _key = string.Format("OP{0}-TYPE", 3), _spec = 11 },
                            new { _key = string.Format("OP{0}-TYPEID", 3), _spec = 11 },
                            new { _key = string.Format("OP{0}-ID", 3), _spec = 11 },
                            new { _key = string.Format("OP{0}-YMOD", 3), _spec = 11 },
                            new { _key = string.Format("OP{0}-YMODTYPE", 3), _spec = 14 },
                            new { _key = string.Format("OP{0}-SOFT", 3), _spec = 11 },
                            new { _key = "MOTOR-TYPE", _spec = 11 },
                            new { _key = "MOTOR-ID", _spec = 1 },
                            new { _key = "ENCODER-ID", _spec = 1 },
                            new { _key = "ENCODER-SOFT", _spec = 1 },
                            new { _key = "SpecVersion", _spec = 5 },
                            new { _key = "ServoControlType", _spec = 5 },
                            new { _key = "DataLength", _spec = 10 },
                            new { _key = "MeasureAxisNum", _spec = 13 },
                            new { _key = "MeasureAxis", _spec = 13 },
                            new { _key = "MeasureAxisData", _spec = 13 },
                            new { _key = string.Format("DataTrace{0}", 1), _spec = 1 },
                            new { _key = string.Format("DataTrace{0}", 2), _spec = 1 },
                            new { _key = string.Format("DataTrace{0}", 3), _spec = 5 },
                            new { _key = string.Format("I/Otrace{0}", 1), _spec = 1 },
                            new { _key = string.Format("I/Otrace{0}", 2), _spec = 1 },
                            new { _key = string.Format("I/Otrace{0}", 3), _spec = 5 },
                            new { _key = "SamplingCycle", _spec = 1 },
                            new { _key = "MinCycle", _spec = 1 },
                            new { _key = "MaxCycle", _spec = 1 },
                            new { _key = "SettingCycle", _spec = 1 },
                            new { _key = "DataSize", _spec = 1 },
                            new { _key = "TriggerCondition", _spec = 10 },
                            new { _key = "TriggerAxis", _spec = 13 },
                            new { _key = "TriggerObject", _spec = 1 },
                            new { _key = "TriggerLevel", _spec = 1 },
                            new { _key = "EdgeType", _spec = 1 },
                            new { _key = "TriggerAxis2", _spec = 13 },
                            new { _key = "TriggerObject2", _spec = 10 },
                            new { _key = "TriggerLevel2", _spec = 10 },
                            new { _key = "EdgeType2", _spec = 10 },
                            new { _key = "PriTrigger", _spec = 1 },
                            new { _key = "CursorA_Color", _spec = 1 },
                            new { _key = "CursorB_Color", _spec = 1 },
                            new { _key = string.Format("HeightSize{0}", 1), _spec = 1 },
                            new { _key = string.Format("ScaleRange{0}", 1), _spec = 1 },
                            new { _key = string.Format("HeightSize{0}", 2), _spec = 1 },
                            new { _key = string.Format("ScaleRange{0}", 2), _spec = 1 },
                            new { _key = string.Format("HeightSize{0}", 3), _spec = 12 },
                            new { _key = string.Format("ScaleRange{0}", 3), _spec = 12 },
                            new { _key = "WidthSize", _spec = 1 },
                            new { _key = "UserParmCnt", _spec = 1 },
                            new { _key = "UserParmList", _spec = 1 },
                            new { _key = "CommentCnt", _spec = 1 },
                            new { _key = "Comment", _spec = 1 },
                            new { _key = string.Format("DataTrace{0}-TraceSize", 1), _spec = 1 },
                            new { _key = string.Format("DataTrace{0}-TraceData", 1), _spec = -1 },
                            new { _key = string.Format("DataTrace{0}-TraceSize", 2), _spec = 1 },
                            new { _key = string.Format("DataTrace{0}-TraceData", 2), _spec = -1 },
                            new { _key = string.Format("DataTrace{0}-TraceSize", 3), _spec = 5 },
                            new { _key = string.Format("DataTrace{0}-TraceData", 3), _spec = -1 },
                            new { _key = string.Format("DataTrace{0}-TraceSize{1}", 1, 2), _spec = 13 },
                            new { _key = string.Format("DataTrace{0}-TraceData{1}", 1, 2), _spec = -1 },
                            new { _key = string.Format("DataTrace{0}-TraceSize{1}", 2, 2), _spec = 13 },
                            new { _key = string.Format("DataTrace{0}-TraceData{1}", 2, 2), _spec = -1 },
                            new { _key = string.Format("DataTrace{0}-TraceSize{1}", 3, 2), _spec = 13 },
                            new { _key = string.Format("DataTrace{0}-TraceData{1}", 3, 2), _spec = -1 },
                            new { _key = string.Format("DataTrace{0}-TraceSize{1}", 1, 3), _spec = 13 },
                            new { _key = string.Format("DataTrace{0}-TraceData{1}", 1, 3), _spec = -1 },
                            new { _key = string.Format("DataTrace{0}-TraceSize{1}", 2, 3), _spec = 13 },
                            new { _key = string.Format("DataTrace{0}-TraceData{1}", 2, 3), _spec = -1 },
                            new { _key = string.Format("DataTrace{0}-TraceSize{1}", 3, 3), _spec = 13 },
                            new { _key = string.Format("DataTrace{0}-TraceData{1}", 3, 3), _spec = -1 },
                            new { _key = string.Format("DataTrace{0}-TraceSize{1}", 1, 4), _spec = 13 },
                            new { _key = string.Format("DataTrace{0}-TraceData{1}", 1, 4), _spec = -1 },
                            new { _key = string.Format("DataTrace{0}-TraceSize{1}", 2, 4), _spec = 13 },
                            new { _key = string.Format("DataTrace{0}-TraceData{1}", 2, 4), _spec = -1 },
                            new { _key = string.Format("DataTrace{0}-TraceSize{1}", 3, 4), _spec = 13 },
                            new { _key = string.Format("DataTrace{0}-TraceData{1}", 3, 4), _spec = -1 },
                            new { _key = string.Format("DataTrace{0}-TraceSize{1}", 1, 5), _spec = 13 },
                            new { _key = string.Format("DataTrace{0}-TraceData{1}", 1, 5), _spec = -1 },
                            new { _key = string.Format("DataTrace{0}-TraceSize{1}", 2, 5), _spec = 13 },
                            new { _key = string.Format("DataTrace{0}-TraceData{1}", 2, 5), _spec = -1 },
                            new { _key = string.Format("DataTrace{0}-TraceSize{1}", 3, 5), _spec = 13 },
                            new { _key = string.Format("DataTrace{0}-TraceData{1}", 3, 5), _spec = -1 },
                            new { _key = string.Format("DataTrace{0}-TraceSize{1}", 1, 6), _spec = 13 },
                            new { _key = string.Format("DataTrace{0}-TraceData{1}", 1, 6), _spec = -1 },
                            new { _key = string.Format("DataTrace{0}-TraceSize{1}", 2, 6), _spec = 13 },
                            new { _key = string.Format("DataTrace{0}-TraceData{1}", 2, 6), _spec = -1 },
                            new { _key = string.Format("DataTrace{0}-TraceSize{1}", 3, 6), _spec = 13 },
                            new { _key = string.Format("DataTrace{0}-TraceData{1}", 3, 6), _spec = -1 },
                            new { _key = string.Format("DataTrace{0}-TraceSize{1}", 1, 7), _spec = 13 },
                            new { _key = string.Format("DataTrace{0}-TraceData{1}", 1, 7), _spec = -1 },
                            new { _key = string.Format("DataTrace{0}-TraceSize{1}", 2, 7), _spec = 13 },
                            new { _key = string.Format("DataTrace{0}-TraceData{1}", 2, 7), _spec = -1 },
                            new { _key = string.Format("DataTrace{0}-TraceSize{1}", 3, 7), _spec = 13 },
                            new { _key = string.Format("DataTrace{0}-TraceData{1}", 3, 7), _spec = -1 },
                            new { _key = string.Format("DataTrace{0}-TraceSize{1}", 1, 8), _spec = 13 },
                            new { _key = string.Format("DataTrace{0}-TraceData{1}", 1, 8), _spec = -1 },
                            new { _key = string.Format("DataTrace{0}-TraceSize{1}", 2, 8), _spec = 13 },
                            new { _key = string.Format("DataTrace{0}-TraceData{1}", 2, 8), _spec = -1 },
                            new { _key = string.Format("DataTrace{0}-TraceSize{1}", 3, 8), _spec = 13 },
                            new { _key = string.Format("DataTrace{0}-TraceData{1}", 3, 8), _spec = -1 },
                            new { _key = string.Format("DataTrace{0}-TraceSize{1}", 1, 9), _spec = 15 },
                            new { _key = string.Format("DataTrace{0}-TraceData{1}", 1, 9), _spec = -1 },
                            new { _key = string.Format("DataTrace{0}-TraceSize{1}", 2, 9), _spec = 15 },
                            new { _key = string.Format("DataTrace{0}-TraceData{1}", 2, 9), _spec = -1 },
                            new { _key = string.Format("DataTrace{0}-TraceSize{1}", 3, 9), _spec = 15 },
                            new { _key = string.Format("DataTrace{0}-TraceData{1}", 3, 9), _spec = -1 },
                            new { _key = string.Format("DataTrace{0}-TraceSize{1}", 1, 10), _spec = 15 },
                            new { _key = string.Format("DataTrace{0}-TraceData{1}", 1, 10), _spec = -1 },
                            new { _key = string.Format("DataTrace{0}-TraceSize{1}", 2, 10), _spec = 15 },
                            new { _key = string.Format("DataTrace{0}-TraceData{1}", 2, 10), _spec = -1 },
                            new { _key = string.Format("DataTrace{0}-TraceSize{1}", 3, 10), _spec = 15 },
                            new { _key = string.Format("DataTrace{0}-TraceData{1}", 3, 10), _spec = -1 },
                            new { _key = string.Format("DataTrace{0}-TraceSize{1}", 1, 11), _spec = 15 },
                            new { _key = string.Format("DataTrace{0}-TraceData{1}", 1, 11), _spec = -1 },
                            new { _key = string.Format("DataTrace{0}-TraceSize{1}", 2, 11), _spec = 15 },
                            new { _key = string.Format("DataTrace{0}-TraceData{1}", 2, 11), _spec = -1 },
                            new { _key = string.Format("DataTrace{0}-TraceSize{1}", 3, 11), _spec = 15 },
                            new { _key = string.Format("DataTrace{0}-TraceData{1}", 3, 11), _spec = -1 },
                            new { _key = string.Format("DataTrace{0}-TraceSize{1}", 1, 12), _spec = 15 },
                            new { _key = string.Format("DataTrace{0}-TraceData{1}", 1, 12), _spec = -1 },
                            new { _key = string.Format("DataTrace{0}-TraceSize{1}", 2, 12), _spec = 15 },
                            new { _key = string.Format("DataTrace{0}-TraceData{1}", 2, 12), _spec = -1 },
                            new { _key = string.Format("DataTrace{0}-TraceSize{1}", 3, 12), _spec = 15 },
                            new { _key = string.Format("DataTrace{0}-TraceData{1}", 3, 12), _spec = -1 },
                            new { _key = string.Format("DataTrace{0}-TraceSize{1}", 1, 13), _spec = 15 },
                            new { _key = string.Format("DataTrace{0}-TraceData{1}", 1, 13), _spec = -1 },
                            new { _key = string.Format("DataTrace{0}-TraceSize{1}", 2, 13), _spec = 15 },
                            new { _key = string.Format("DataTrace{0}-TraceData{1}", 2, 13), _spec = -1 },
                            new { _key = string.Format("DataTrace{0}-TraceSize{1}", 3, 13), _spec = 15 },
                            new { _key = string.Format("DataTrace{0}-TraceData{1}", 3, 13), _spec = -1 },
                            new { _key = string.Format("DataTrace{0}-TraceSize{1}", 1, 14), _spec = 15 },
                            new { _key = string.Format("DataTrace{0}-TraceData{1}", 1, 14), _spec = -1 },
                            new { _key = string.Format("DataTrace{0}-TraceSize{1}", 2, 14), _spec = 15 },
                            new { _key = string.Format("DataTrace{0}-TraceData{1}", 2, 14), _spec = -1 },
                            new { _key = string.Format("DataTrace{0}-TraceSize{1}", 3, 14), _spec = 15 },
                            new { _key = string.Format("DataTrace{0}-TraceData{1}", 3, 14), _spec = -1 },
                            new { _key = string.Format("DataTrace{0}-TraceSize{1}", 1, 15), _spec = 15 },
                            new { _key = string.Format("DataTrace{0}-TraceData{1}", 1, 15), _spec = -1 },
                            new { _key = string.Format("DataTrace{0}-TraceSize{1}", 2, 15), _spec = 15 },
                            new { _key = string.Format("DataTrace{0}-TraceData{1}", 2, 15), _spec = -1 },
                            new { _key = string.Format("DataTrace{0}-TraceSize{1}", 3, 15), _spec = 15 },
                            new { _key = string.Format("DataTrace{0}-TraceData{1}", 3, 15), _spec = -1 },
                            new { _key = string.Format("DataTrace{0}-TraceSize{1}", 1, 16), _spec = 15 },
                            new { _key = string.Format("DataTrace{0}-TraceData{1}", 1, 16), _spec = -1 },
                            new { _key = string.Format("DataTrace{0}-TraceSize{1}", 2, 16), _spec = 15 },
                            new { _key = string.Format("DataTrace{0}-TraceData{1}", 2, 16), _spec = -1 },
                            new { _key = string.Format("DataTrace{0}-TraceSize{1}", 3, 16), _spec = 15 },
                            new { _key = string.Format("DataTrace{0}-TraceData{1}", 3, 16), _spec = -1 },
                            new { _key = string.Format("I/Otrace{0}-TraceSize", 1), _spec = 1 },
                            new { _key = string.Format("I/Otrace{0}-TraceData", 1), _spec = -1 },
                            new { _key = string.Format("I/Otrace{0}-TraceSize", 2), _spec = 1 },
                            new { _key = string.Format("I/Otrace{0}-TraceData", 2), _spec = -1 },
                            new { _key = string.Format("I/Otrace{0}-TraceSize", 3), _spec = 5 },
                            new { _key = string.Format("I/Otrace{0}-TraceData", 3), _spec = -1 },
                            new { _key = string.Format("I/Otrace{0}-TraceSize{1}", 1, 2), _spec = 13 },
                            new { _key = string.Format("I/Otrace{0}-TraceData{1}", 1, 2), _spec = -1 },
                            new { _key = string.Format("I/Otrace{0}-TraceSize{1}", 2, 2), _spec = 13 },
                            new { _key = string.Format("I/Otrace{0}-TraceData{1}", 2, 2), _spec = -1 },
                            new { _key = string.Format("I/Otrace{0}-TraceSize{1}", 3, 2), _spec = 13 },
                            new { _key = string.Format("I/Otrace{0}-TraceData{1}", 3, 2), _spec = -1 },
                            new { _key = string.Format("I/Otrace{0}-TraceSize{1}", 1, 3), _spec = 13 },
                            new { _key = string.Format("I/Otrace{0}-TraceData{1}", 1, 3), _spec = -1 },
                            new { _key = string.Format("I/Otrace{0}-TraceSize{1}", 2, 3), _spec = 13 },
                            new { _key = string.Format("I/Otrace{0}-TraceData{1}", 2, 3), _spec = -1 },
                            new { _key = string.Format("I/Otrace{0}-TraceSize{1}", 3, 3), _spec = 13 },
                            new { _key = string.Format("I/Otrace{0}-TraceData{1}", 3, 3), _spec = -1 },
                            new { _key = string.Format("I/Otrace{0}-TraceSize{1}", 1, 4), _spec = 13 },
                            new { _key = string.Format("I/Otrace{0}-TraceData{1}", 1, 4), _spec = -1 },
                            new { _key = string.Format("I/Otrace{0}-TraceSize{1}", 2, 4), _spec = 13 },
                            new { _key = string.Format("I/Otrace{0}-TraceData{1}", 2, 4), _spec = -1 },
                            new { _key = string.Format("I/Otrace{0}-TraceSize{1}", 3, 4), _spec = 13 },
                            new { _key = string.Format("I/Otrace{0}-TraceData{1}", 3, 4), _spec = -1 },
                            new { _key = string.Format("I/Otrace{0}-TraceSize{1}", 1, 5), _spec = 13 },
                            new { _key = string.Format("I/Otrace{0}-TraceData{1}", 1, 5), _spec = -1 },
                            new { _key = string.Format("I/Otrace{0}-TraceSize{1}", 2, 5), _spec = 13 },
                            new { _key = string.Format("I/Otrace{0}-TraceData{1}", 2, 5), _spec = -1 },
                            new { _key = string.Format("I/Otrace{0}-TraceSize{1}", 3, 5), _spec = 13 },
                            new { _key = string.Format("I/Otrace{0}-TraceData{1}", 3, 5), _spec = -1 },
                            new { _key = string.Format("I/Otrace{0}-TraceSize{1}", 1, 6), _spec = 13 },
                            new { _key = string.Format("I/Otrace{0}-TraceData{1}", 1, 6), _spec = -1 },
                            new { _key = string.Format("I/Otrace{0}-TraceSize{1}", 2, 6), _spec = 13 },
                            new { _key = string.Format("I/Otrace{0}-TraceData{1}", 2, 6), _spec = -1 },
                            new { _key = string.Format("I/Otrace{0}-TraceSize{1}", 3, 6), _spec = 13 },
                            new { _key = string.Format("I/Otrace{0}-TraceData{1}", 3, 6), _spec = -1 },
                            new { _key = string.Format("I/Otrace{0}-TraceSize{1}", 1, 7), _spec = 13 },
                            new { _key = string.Format("I/Otrace{0}-TraceData{1}", 1, 7), _spec = -1 },
                            new { _key = string.Format("I/Otrace{0}-TraceSize{1}", 2, 7), _spec = 13 },
                            new { _key = string.Format("I/Otrace{0}-TraceData{1}", 2, 7), _spec = -1 },
                            new { _key = string.Format("I/Otrace{0}-TraceSize{1}", 3, 7), _spec = 13 },
                            new { _key = string.Format("I/Otrace{0}-TraceData{1}", 3, 7), _spec = -1 },
                            new { _key = string.Format("I/Otrace{0}-TraceSize{1}", 1, 8), _spec = 13 },
                            new { _key = string.Format("I/Otrace{0}-TraceData{1}", 1, 8), _spec = -1 },
                            new { _key = string.Format("I/Otrace{0}-TraceSize{1}", 2, 8), _spec = 13 },
                            new { _key = string.Format("I/Otrace{0}-TraceData{1}", 2, 8), _spec = -1 },
                            new { _key = string.Format("I/Otrace{0}-TraceSize{1}", 3, 8), _spec = 13 },
                            new { _key = string.Format("I/Otrace{0}-TraceData{1}", 3, 8), _spec = -1 },
                            new { _key = string.Format("I/Otrace{0}-TraceSize{1}", 1, 9), _spec = 15 },
                            new { _key = string.Format("I/Otrace{0}-TraceData{1}", 1, 9), _spec = -1 },
                            new { _key = string.Format("I/Otrace{0}-TraceSize{1}", 2, 9), _spec = 15 },
                            new { _key = string.Format("I/Otrace{0}-TraceData{1}", 2, 9), _spec = -1 },
                            new { _key = string.Format("I/Otrace{0}-TraceSize{1}", 3, 9), _spec = 15 },
                            new { _key = string.Format("I/Otrace{0}-TraceData{1}", 3, 9), _spec = -1 },
                            new { _key = string.Format("I/Otrace{0}-TraceSize{1}", 1, 10), _spec = 15 },
                            new { _key = string.Format("I/Otrace{0}-TraceData{1}", 1, 10), _spec = -1 },
                            new { _key = string.Format("I/Otrace{0}-TraceSize{1}", 2, 10), _spec = 15 },
                            new { _key = string.Format("I/Otrace{0}-TraceData{1}", 2, 10), _spec = -1 },
                            new { _key = string.Format("I/Otrace{0}-TraceSize{1}", 3, 10), _spec = 15 },
                            new { _key = string.Format("I/Otrace{0}-TraceData{1}", 3, 10), _spec = -1 },
                            new { _key = string.Format("I/Otrace{0}-TraceSize{1}", 1, 11), _spec = 15 },
                            new { _key = string.Format("I/Otrace{0}-TraceData{1}", 1, 11), _spec = -1 },
                            new { _key = string.Format("I/Otrace{0}-TraceSize{1}", 2, 11), _spec = 15 },
                            new { _key = string.Format("I/Otrace{0}-TraceData{1}", 2, 11), _spec = -1 },
                            new { _key = string.Format("I/Otrace{0}-TraceSize{1}", 3, 11), _spec = 15 },
                            new { _key = string.Format("I/Otrace{0}-TraceData{1}", 3, 11), _spec = -1 },
                            new { _key = string.Format("I/Otrace{0}-TraceSize{1}", 1, 12), _spec = 15 },
                            new { _key = string.Format("I/Otrace{0}-TraceData{1}", 1, 12), _spec = -1 },
                            new { _key = string.Format("I/Otrace{0}-TraceSize{1}", 2, 12), _spec = 15 },
                            new { _key = string.Format("I/Otrace{0}-TraceData{1}", 2, 12), _spec = -1 },
                            new { _key = string.Format("I/Otrace{0}-TraceSize{1}", 3, 12), _spec = 15 },
                            new { _key = string.Format("I/Otrace{0}-TraceData{1}", 3, 12), _spec = -1 },
                            new { _key = string.Format("I/Otrace{0}-TraceSize{1}", 1, 13), _spec = 15 },
                            new { _key = string.Format("I/Otrace{0}-TraceData{1}", 1, 13), _spec = -1 },
                            new { _key = string.Format("I/Otrace{0}-TraceSize{1}", 2, 13), _spec = 15 },
                            new { _key = string.Format("I/Otrace{0}-TraceData{1}", 2, 13), _spec = -1 },
                            new { _key = string.Format("I/Otrace{0}-TraceSize{1}", 3, 13), _spec = 15 },
                            new { _key = string.Format("I/Otrace{0}-TraceData{1}", 3, 13), _spec = -1 },
                            new { _key = string.Format("I/Otrace{0}-TraceSize{1}", 1, 14), _spec = 15 },
                            new { _key = string.Format("I/Otrace{0}-TraceData{1}", 1, 14), _spec = -1 },
                            new { _key = string.Format("I/Otrace{0}-TraceSize{1}", 2, 14), _spec = 15 },
                            new { _key = string.Format("I/Otrace{0}-TraceData{1}", 2, 14), _spec = -1 },
                            new { _key = string.Format("I/Otrace{0}-TraceSize{1}", 3, 14), _spec = 15 },
                            new { _key = string.Format("I/Otrace{0}-TraceData{1}", 3, 14), _spec = -1 },
                            new { _key = string.Format("I/Otrace{0}-TraceSize{1}", 1, 15), _spec = 15 },
                            new { _key = string.Format("I/Otrace{0}-TraceData{1}", 1, 15), _spec = -1 },
                            new { _key = string.Format("I/Otrace{0}-TraceSize{1}", 2, 15), _spec = 15 },
                            new { _key = string.Format("I/Otrace{0}-TraceData{1}", 2, 15), _spec = -1 },
                            new { _key = string.Format("I/Otrace{0}-TraceSize{1}", 3, 15), _spec = 15 },
                            new { _key = string.Format("I/Otrace{0}-TraceData{1}", 3, 15), _spec = -1 },
                            new { _key = string.Format("I/Otrace{0}-TraceSize{1}", 1, 16), _spec = 15 },
                            new { _key = string.Format("I/Otrace{0}-TraceData{1}", 1, 16), _spec = -1 },
                            new { _key = string.Format("I/Otrace{0}-TraceSize{1}", 2, 16), _spec = 15 },
                            new { _key = string.Format("I/Otrace{0}-TraceData{1}", 2, 16), _spec = -1 },
                            new { _key = string.Format("I/Otrace{0}-TraceSize{1}", 3, 16), _spec = 15 },
                            new { _key = string.Format("I/Otrace{0}-TraceData{1}", 3, 16), _spec = -1 },
                            new { _key = "UserParmRead", _spec = 5 },
                            new { _key = "Option", _spec = 10 },
                            new { _key = "OptionValue", _spec = 10 },
                            new { _key = string.Format("Option{0}", 2), _spec = 13 },
                            new { _key = string.Format("OptionValue{0}", 2), _spec = 13 },
                            new { _key = string.Format("Option{0}", 3), _spec = 13 },
                            new { _key = string.Format("OptionValue{0}", 3), _spec = 13 },
                            new { _key = string.Format("Option{0}", 4), _spec = 13 },
                            new { _key = string.Format("OptionValue{0}", 4), _spec = 13 },
                            new { _key = string.Format("Option{0}", 5), _spec = 13 },
                            new { _key = string.Format("OptionValue{0}", 5), _spec = 13 },
                            new { _key = string.Format("Option{0}", 6), _spec = 13 },
                            new { _key = string.Format("OptionValue{0}", 6), _spec = 13 },
                            new { _key = string.Format("Option{0}", 7), _spec = 13 },
                            new { _key = string.Format("OptionValue{0}", 7), _spec = 13 },
                            new { _key = string.Format("Option{0}", 8), _spec = 13 },
                            new { _key = string.Format("OptionValue{0}", 8), _spec = 13 },
                            new { _key = string.Format("Option{0}", 9), _spec = 15 },
                            new { _key = string.Format("OptionValue{0}", 9), _spec = 15 },
                            new { _key = string.Format("Option{0}", 10), _spec = 15 },
                            new { _key = string.Format("OptionValue{0}", 10), _spec = 15 },
                            new { _key = string.Format("Option{0}", 11), _spec = 15 },
                            new { _key = string.Format("OptionValue{0}", 11), _spec = 15 },
                            new { _key = string.Format("Option{0}", 12), _spec = 15 },
                            new { _key = string.Format("OptionValue{0}", 12), _spec = 15 },
                            new { _key = string.Format("Option{0}", 13), _spec = 15 },
                            new { _key = string.Format("OptionValue{0}", 13), _spec = 15 },
                            new { _key = string.Format("Option{0}", 14), _spec = 15 },
                            new { _key = string.Format("OptionValue{0}", 14), _spec = 15 },
                            new { _key = string.Format("Option{0}", 15), _spec = 15 },
                            new { _key = string.Format("OptionValue{0}", 15), _spec = 15 },
                            new { _key = string.Format("Option{0}", 16), _spec = 15 },
                            new { _key = string.Format("OptionValue{0}", 16), _spec = 15 },
                            new { _key = "SliderLeftPos", _spec = 1 },
                            new { _key = "SliderRightPos", _spec = 1 },
                            new { _key = string.Format("SliderLeftPos{0}", 1), _spec = 12 },
                            new { _key = string.Format("SliderLeftPos{0}", 2), _spec = 12 },
                            new { _key = string.Format("SliderLeftPos{0}", 3), _spec = 12 },
                            new { _key = "ScrollbarPos", _spec = 1 },
                            new { _key = "I/OSelect", _spec = 1 },
                            new { _key = "CursolSelect", _spec = 1 },
                            new { _key = "ButtonState", _spec = 1 },
                            new { _key = "CursolPos", _spec = 1 },
                            new { _key = string.Format("IntDummy{0}", 1), _spec = 1 },
                            new { _key = string.Format("IntDummy{0}", 2), _spec = 1 },
                            new { _key = string.Format("IntDummy{0}", 3), _spec = 1 },
                            new { _key = string.Format("IntDummy{0}", 4), _spec = 1 },
                            new { _key = string.Format("IntDummy{0}", 5), _spec = 1 },
                            new { _key = string.Format("LongDummy{0}", 1), _spec = 1 },
                            new { _key = string.Format("LongDummy{0}", 2), _spec = 1 },
                            new { _key = string.Format("LongDummy{0}", 3), _spec = 1 },
                            new { _key = string.Format("LongDummy{0}", 4), _spec = 1 },
                            new { _key = string.Format("LongDummy{0}", 5), _spec = 1 },
                            new { _key = string.Format("DoubleDummy{0}", 1), _spec = 1 },
                            new { _key = string.Format("DoubleDummy{0}", 2), _spec = 1 },
                            new { _key = string.Format("DoubleDummy{0}", 3), _spec = 1 },
                            new { _key = string.Format("DoubleDummy{0}", 4), _spec = 1 },
                            new { _key = string.Format("DoubleDummy{0}", 5), _spec = 1 },
                            new { _key = string.Format("StrDummy{0}", 1), _spec = 1 },
                            new { _key = string.Format("StrDummy{0}", 2), _spec = 1 },
                            new { _key = string.Format("StrDummy{0}", 3), _spec = 1 },
                            new { _key = string.Format("StrDummy{0}", 4), _spec = 1 },
                            new { _key = string.Format("StrDummy{0}", 5), _spec = 1 }
                        };

                        // allFind starts true and is cleared only by a missing required key with
                        // no default. The loop then breaks, so later keys are not checked.
                        bool allFind = true;

                        foreach (var head in headList)
                        {
                            // For example, a spec 13 file skips SERVO-SPEC (minimum 14) and all -1
                            // rows, but it must contain TriggerAxis (minimum 13).
                            if (head._spec == -1 || spec < head._spec)
                            {
                                continue;
                            }

                            vals = this.GetValue(head._key, dataList);
                            if (vals == null)
                            {
                                // Any missing required key counts as a failure unless one of the
                                // cases below restores allFind.
                                allFind = false;

                                // serv-spec
                                if (spec < 13 && head._key == "DataSize")
                                {
                                    // For files below spec 13, a missing DataSize is accepted and
                                    // a row of 1000 is appended, matching the default ReadFileData
                                    // sets for such files.
                                    allFind = true;
                                    FileData fName = new FileData(new[] { "DataSize", "1000" });
                                    dataList.Add(fName);
                                }
                                else if (spec < 15 && head._key == "SERVO-SPEC")
                                {
                                    // SERVO-SPEC is required only from spec 14, so only spec 14
                                    // files reach this branch. They get an appended SERVO-SPEC of
                                    // 0.
                                    FileData fName = new FileData(new[] { "SERVO-SPEC", "0" });
                                    dataList.Add(fName);
                                    allFind = true;
                                }
                                else if (spec < 15 && (head._key == string.Format("OP{0}-YMODTYPE", 1) || head._key == string.Format("OP{0}-YMODTYPE", 2) || head._key == string.Format("OP{0}-YMODTYPE", 3)))
                                {
                                    // The same holds for OP1-YMODTYPE to OP3-YMODTYPE: only spec
                                    // 14 files reach this branch. head._key equals exactly one of
                                    // the three names, so the loop appends a row of 65535 for just
                                    // the key now missing.
                                    for (Int32 i = 1; i <= 3; i++)
                                    {
                                        if (head._key == string.Format("OP{0}-YMODTYPE", i))
                                        {
                                            FileData fName = new FileData(new[] { head._key, "65535" });
                                            dataList.Add(fName);
                                        }
                                    }

                                    allFind = true;
                                }
                                else
                                {
                                    // Any other missing required key stops the scan with allFind
                                    // still false, so the file is rejected.
                                    break;
                                }
                            }
                        }

                        // Appended default rows stay in dataList even when a later key makes the
                        // check fail. ReadFile then returns false, and the public reader never
                        // interprets them.
                        if (allFind)
                        {
                            retBool = true;
                        }
                    }
                }
            }
            catch (Exception)
            {
            }

            return retBool;
        }

        /// <summary>
        /// サーボ情報の取得.
        /// </summary>
        /// <param name="dataList">fileData.</param>
        /// <param name="dataInfo">std file data.</param>
        /// <returns>bool.</returns>
        private bool GetServoInfo(List<FileData> dataList, StdFileInfo dataInfo)
        {
            // Copies servo, option, motor and encoder values into every entry of
            // dataInfo.ServoInfo, so all entries share the one set of values in the file. The
            // control type is the one exception and is read per index. Returns true unless
            // something throws; missing keys alone never make it fail.
            bool retBool = false;

            try
            {
                string[] vals = null;

                vals = this.GetValue("SERVO-TYPE", dataList);
                if (vals != null)
                {
                    foreach (EvlavanServoAXIS_INFO servoInfo in dataInfo.ServoInfo)
                    {
                        servoInfo.servo_str = vals[0];
                    }
                }

                // SERVO-ID defaults to 65535 when the key is missing. A present but non-numeric
                // value becomes 0, because TryParse overwrites servo on failure.
                uint servo = 65535;
                vals = this.GetValue("SERVO-ID", dataList);
                if (vals != null)
                {
                    uint.TryParse(vals[0], out servo);
                }

                // servo is written to each entry even when SERVO-ID is missing, so every entry
                // then holds 65535.
                foreach (EvlavanServoAXIS_INFO servoInfo in dataInfo.ServoInfo)
                {
                    servoInfo.servo = servo;
                }

                vals = this.GetValue("SERVO-YMOD", dataList);
                if (vals != null)
                {
                    uint servoY = 0;
                    uint.TryParse(vals[0], out servoY);
                    foreach (EvlavanServoAXIS_INFO servoInfo in dataInfo.ServoInfo)
                    {
                        servoInfo.y_mod = servoY;
                    }
                }

                // SERVO-SPEC fills y_mod_type and replaces the 0 given to files below spec 14.
                // Spec 14 files that lack the key got an appended 0 from CheckFileSpec.
                vals = this.GetValue("SERVO-SPEC", dataList);
                if (vals != null)
                {
                    uint servoYType = 0;
                    uint.TryParse(vals[0], out servoYType);
                    foreach (EvlavanServoAXIS_INFO servoInfo in dataInfo.ServoInfo)
                    {
                        servoInfo.y_mod_type = servoYType;
                    }
                }

                // A SERVO-SOFT of 0, whether written as 0 or unparsable, is stored as 65535. Any
                // other number is kept, so 512 stays 512.
                vals = this.GetValue("SERVO-SOFT", dataList);
                if (vals != null)
                {
                    uint ver = 0;
                    uint.TryParse(vals[0], out ver);
                    foreach (EvlavanServoAXIS_INFO servoInfo in dataInfo.ServoInfo)
                    {
                        servoInfo.version = ver == 0 ? 65535 : ver;
                    }
                }

                vals = this.GetValue("SERVO-CAPACITY", dataList);
                if (vals != null)
                {
                    uint cap = 0;
                    uint.TryParse(vals[0], out cap);
                    foreach (EvlavanServoAXIS_INFO servoInfo in dataInfo.ServoInfo)
                    {
                        servoInfo.capacity = cap;
                    }
                }

                vals = this.GetValue("OP-TYPE", dataList);
                if (vals != null)
                {
                    foreach (EvlavanServoAXIS_INFO servoInfo in dataInfo.ServoInfo)
                    {
                        servoInfo.option_str = vals[0];
                    }
                }

                // OP-ID uses the same rule as SERVO-ID: 65535 when missing, 0 when present but
                // non-numeric. The value is written to every entry either way.
                uint op = 65535;
                vals = this.GetValue("OP-ID", dataList);
                if (vals != null)
                {
                    uint.TryParse(vals[0], out op);
                }

                foreach (EvlavanServoAXIS_INFO servoInfo in dataInfo.ServoInfo)
                {
                    servoInfo.option = op;
                }

                vals = this.GetValue("OP-YMOD", dataList);
                if (vals != null)
                {
                    uint opId = 0;
                    uint.TryParse(vals[0], out opId);
                    foreach (EvlavanServoAXIS_INFO servoInfo in dataInfo.ServoInfo)
                    {
                        servoInfo.op_y_mod = opId;
                    }
                }

                vals = this.GetValue("OP-SOFT", dataList);
                if (vals != null)
                {
                    uint opVer = 0;
                    uint.TryParse(vals[0], out opVer);
                    foreach (EvlavanServoAXIS_INFO servoInfo in dataInfo.ServoInfo)
                    {
                        servoInfo.op_version = opVer;
                    }
                }

                // Three option slots are filled from the OP1 to OP3 key groups into
                // clsOption[0..2] of every servo entry.
                for (Int32 i = 0; i < 3; i++)
                {
                    string opType = string.Empty;
                    vals = this.GetValue(string.Format("OP{0}-TYPE", i + 1), dataList);
                    if (vals != null)
                    {
                        // The option type text is cut to its first 40 characters. A missing
                        // OPn-TYPE writes an empty string, so this field is always overwritten.
                        if (40 < vals[0].Length)
                        {
                            opType = vals[0].Substring(0, 40);
                        }
                        else
                        {
                            opType = vals[0];
                        }
                    }

                    foreach (EvlavanServoAXIS_INFO servoInfo in dataInfo.ServoInfo)
                    {
                        servoInfo.clsOption[i].option_str = opType;
                    }

                    // A missing OPn-TYPEID leaves nType as it was.
                    vals = this.GetValue(string.Format("OP{0}-TYPEID", i + 1), dataList);
                    if (vals != null)
                    {
                        ushort nType = 0;
                        ushort.TryParse(vals[0], out nType);
                        foreach (EvlavanServoAXIS_INFO servoInfo in dataInfo.ServoInfo)
                        {
                            servoInfo.clsOption[i].nType = nType;
                        }
                    }

                    // #2576 オプションIDが0から65533の場合のみ取得
                    {
                        // opId stays 0 when OPn-ID is missing, which turns off the adjustments and
                        // the op_support flag below for that slot.
                        uint opId = 0;
                        vals = this.GetValue(string.Format("OP{0}-ID", i + 1), dataList);
                        if (vals != null)
                        {
                            uint.TryParse(vals[0], out opId);
                            // CheckOptionId turns 65535 into 65533, which lies outside the 1 to
                            // 65532 range the checks below test for. Such a slot therefore gets
                            // neither replaced versions nor op_support.
                            this.CheckOptionId(ref opId);

                            foreach (EvlavanServoAXIS_INFO servoInfo in dataInfo.ServoInfo)
                            {
                                servoInfo.clsOption[i].option = opId;
                            }
                        }

                        vals = this.GetValue(string.Format("OP{0}-YMOD", i + 1), dataList);
                        if (vals != null)
                        {
                            uint ByMod = 0;
                            uint.TryParse(vals[0], out ByMod);
                            // For an option id from 1 to 65532, a YMOD of 0 is stored as 65535.
                            // OP1-ID 12 with OP1-YMOD 0 gives op_y_mod 65535, while OP1-ID 0 with
                            // YMOD 0 keeps 0.
                            if (opId > 0 && opId < 65535 - 2 && ByMod == 0)
                            {
                                ByMod = 65535;
                            }

                            foreach (EvlavanServoAXIS_INFO servoInfo in dataInfo.ServoInfo)
                            {
                                servoInfo.clsOption[i].op_y_mod = ByMod;
                            }
                        }

                        // OPn-YMODTYPE is required from spec 14, and spec 14 files lacking it got
                        // an appended 65535 from CheckFileSpec. The value read here replaces the
                        // 65535 default set for files below spec 14.
                        vals = this.GetValue(string.Format("OP{0}-YMODTYPE", i + 1), dataList);
                        if (vals != null)
                        {
                            uint ByModType = 0;
                            uint.TryParse(vals[0], out ByModType);
                            foreach (EvlavanServoAXIS_INFO servoInfo in dataInfo.ServoInfo)
                            {
                                servoInfo.clsOption[i].op_ymod_type = ByModType;
                            }
                        }

                        vals = this.GetValue(string.Format("OP{0}-SOFT", i + 1), dataList);
                        if (vals != null)
                        {
                            uint opVer = 0;
                            uint.TryParse(vals[0], out opVer);
                            // OPn-SOFT follows the YMOD rule: 0 becomes 65535 when the option id
                            // lies from 1 to 65532.
                            if (opId > 0 && opId < 65535 - 2 && opVer == 0)
                            {
                                opVer = 65535;
                            }

                            foreach (EvlavanServoAXIS_INFO servoInfo in dataInfo.ServoInfo)
                            {
                                servoInfo.clsOption[i].op_version = opVer;
                            }
                        }

                        // op_support is only ever set to 1 here. A slot whose id falls outside the
                        // range keeps whatever value the entry already had.
                        if (opId > 0 && opId < 65535 - 2)
                        {
                            foreach (EvlavanServoAXIS_INFO servoInfo in dataInfo.ServoInfo)
                            {
                                servoInfo.clsOption[i].op_support = 1;
                            }
                        }
                    }
                }

                // SpecVersion replaces the spec_ver default of 18 given to files below spec 3.
                vals = this.GetValue("SpecVersion", dataList);
                if (vals != null)
                {
                    ushort version = 0;
                    ushort.TryParse(vals[0], out version);
                    foreach (EvlavanServoAXIS_INFO servoInfo in dataInfo.ServoInfo)
                    {
                        servoInfo.spec_ver = version;
                    }
                }

                // The motor and encoder keys are copied with no default handling; a missing key
                // leaves the existing value in every entry.
                vals = this.GetValue("MOTOR-TYPE", dataList);
                if (vals != null)
                {
                    foreach (EvlavanServoAXIS_INFO servoInfo in dataInfo.ServoInfo)
                    {
                        servoInfo.motor_str = vals[0];
                    }
                }

                vals = this.GetValue("MOTOR-ID", dataList);
                if (vals != null)
                {
                    uint motId = 0;
                    uint.TryParse(vals[0], out motId);
                    foreach (EvlavanServoAXIS_INFO servoInfo in dataInfo.ServoInfo)
                    {
                        servoInfo.motor = motId;
                    }
                }

                vals = this.GetValue("ENCODER-ID", dataList);
                if (vals != null)
                {
                    uint enId = 0;
                    uint.TryParse(vals[0], out enId);
                    foreach (EvlavanServoAXIS_INFO servoInfo in dataInfo.ServoInfo)
                    {
                        servoInfo.encoder = enId;
                    }
                }

                vals = this.GetValue("ENCODER-SOFT", dataList);
                if (vals != null)
                {
                    uint enVer = 0;
                    uint.TryParse(vals[0], out enVer);
                    foreach (EvlavanServoAXIS_INFO servoInfo in dataInfo.ServoInfo)
                    {
                        servoInfo.en_version = enVer;
                    }
                }

                // サーボタイプ取得
                for (Int32 i = 0; i < dataInfo.ServoInfo.Length; i++)
                {
                    // Control types are per entry. Index 0 reads ServoControlType, and index i
                    // reads "ServoControlType-" followed by i + 1, so index 2 reads
                    // ServoControlType-3. A missing key leaves that entry's value, which for files
                    // below spec 3 is the 0 set earlier.
                    if (i == 0)
                    {
                        vals = this.GetValue("ServoControlType", dataList);
                    }
                    else
                    {
                        vals = this.GetValue(string.Format("{0}-{1}", "ServoControlType", i + 1), dataList);
                    }

                    if (vals != null)
                    {
                        uint sType = 0;
                        uint.TryParse(vals[0], out sType);
                        dataInfo.ServoInfo[i].sv_control_type = sType;
                    }
                }

                retBool = true;
            }
            catch (Exception)
            {
            }

            return retBool;
        }

        /// <summary>
        /// トレースデータ情報判定.
        /// </summary>
        /// <param name="spec">spec.</param>
        /// <param name="vals">string[].</param>
        /// <param name="id">id.</param>
        /// <param name="clr">clr.</param>
        /// <param name="status">status.</param>
        /// <param name="name">name.</param>
        /// <param name="unit">unit.</param>
        /// <returns>bool.</returns>
        private bool ScanAsTraceData(ushort spec, string[] vals, out ushort id, out Brush clr, out ushort status, out string name, out string unit)
        {
            // Parses one trace header row. The fields after the key are positional: id, then
            // colour parts "R..", "G..", "B..". From spec 5 on, a status, name and unit follow.
            // Below spec 5 there is no status field, so name and unit follow the colour directly
            // and status is fixed at 3. Returns true only when the row is long enough and the
            // colour parts are well formed and within 0 to 255.
            bool retBool = false;
            bool lengthOk = false;

            id = 0;
            // clr starts as a new brush so the out parameter is always assigned. The caller
            // discards every output when false is returned.
            clr = new SolidColorBrush();
            status = 0;
            name = string.Empty;
            unit = string.Empty;

            try
            {
                // A non-numeric id becomes 0, and GetTraceDataInfo later skips traces whose Id is
                // 0.
                ushort.TryParse(vals[0], out id);

                // cace - 01以前
                if (spec < 5)
                {
                    if (vals.Length >= 4)
                    {
                        lengthOk = true;
                        status = 3;
                        // An id of 32767 leaves the name and unit empty, while the colour and
                        // status are still read.
                        if (id != 32767)
                        {
                            name = vals[4].Replace("\"", string.Empty);
                            // Double quotes are stripped from the name and unit. The unit is
                            // optional and stays empty when the row ends after the name.
                            if (vals.Length >= 6)
                            {
                                unit = vals[5].Replace("\"", string.Empty);
                            }
                        }
                    }
                }
                else
                {
                    if (vals.Length >= 5)
                    {
                        lengthOk = true;
                        // Any status other than 1 becomes 0: 1 stays 1, while 2, 3 or an
                        // unparsable value all become 0.
                        ushort.TryParse(vals[4], out status);

                        // データトレースの場合、コードにつられてステータスを1か0にしていたため補正
                        status = (status != 1) ? (ushort)0 : (ushort)1;

                        // Same id rule as the older layout, with name and unit shifted one field
                        // right to make room for the status.
                        if (id != 32767)
                        {
                            name = vals[5].Replace("\"", string.Empty);
                            if (vals.Length >= 7)
                            {
                                unit = vals[6].Replace("\"", string.Empty);
                            }
                        }
                    }
                }

                // Each colour part must start with its letter, and the rest is parsed with
                // TryParse, so "Rxx" counts as 0. An empty colour field makes Substring throw,
                // which the handler turns into false.
                if (lengthOk && vals[1].Substring(0, 1) == "R" && vals[2].Substring(0, 1) == "G" && vals[3].Substring(0, 1) == "B")
                {
                    int r = 0;
                    int g = 0;
                    int b = 0;
                    int.TryParse(vals[1].Substring(1), out r);
                    int.TryParse(vals[2].Substring(1), out g);
                    int.TryParse(vals[3].Substring(1), out b);
                    // A component outside 0 to 255 rejects the whole row, so "R300" returns false.
                    if (r >= 0 && r <= 255 && g >= 0 && g <= 255 && b >= 0 && b <= 255)
                    {
                        // Files below spec 2 hold the colour in the opposite channel order, so R
                        // and B are swapped. "R10","G20","B30" gives red 30, green 20, blue 10 for
                        // spec 1, and red 10, green 20, blue 30 for spec 2 or later.
                        if (spec < 2)
                        {
                            clr = new SolidColorBrush(Color.FromArgb(255, (byte)b, (byte)g, (byte)r));
                        }
                        else
                        {
                            clr = new SolidColorBrush(Color.FromArgb(255, (byte)r, (byte)g, (byte)b));
                        }

                        retBool = true;
                    }
                }
            }
            catch (Exception)
            {
            }

            return retBool;
        }

        /// <summary>
        /// トレースデータ取得.
        /// </summary>
        /// <param name="dataList">fileData.</param>
        /// <param name="dataInfo">std file data.</param>
        /// <returns>OK.</returns>
        private bool GetTraceDataInfo(List<FileData> dataList, StdFileInfo dataInfo)
        {
            // Loads sample values for every data and I/O trace with a non-zero Id into its sixteen
            // PlotY lists. Segment 0 uses the key "DataTrace{n}-TraceData", and the segment
            // numbered k (2 to 16) uses "DataTrace{n}-TraceData{k}". I/O traces use the same
            // scheme with "I/Otrace". Returns true unless something throws; missing rows are not
            // an error.
            bool retBool = false;

            // データトレース
            try
            {
                for (Int32 iIndex = 0; iIndex < 4; iIndex++)
                {
                    TraceItem retTrace = dataInfo.DataTrace[iIndex];
                    // Traces with Id 0 are left untouched, including anything their PlotY lists
                    // already hold.
                    if (retTrace.Id != 0)
                    {
                        for (Int32 i = 0; i < 16; i++)
                        {
                            string key = string.Format("DataTrace{0}-TraceData{1}", iIndex + 1, i + 1);
                            if (i == 0)
                            {
                                key = string.Format("DataTrace{0}-TraceData", iIndex + 1);
                            }

                            // Several rows may share one key. GetValueList returns them all, and
                            // they are sorted by Index, so samples are appended in Index order
                            // rather than file order. Each field of each row becomes one sample,
                            // and non-numeric text becomes 0.
                            List<FileData> fileDataList = this.GetValueList(key, dataList);
                            if (fileDataList != null && fileDataList.Count > 0)
                            {
                                fileDataList = fileDataList.OrderBy(x => x.Index).ToList();

                                foreach (FileData fData in fileDataList)
                                {
                                    foreach (string str in fData.Value)
                                    {
                                        double value;
                                        double.TryParse(str, out value);
                                        // Values are appended, so anything already in PlotY[i]
                                        // stays ahead of the new samples.
                                        retTrace.PlotY[i].Add(value);
                                    }
                                }
                            }
                            else
                            {
                                // A segment the file does not contain has its list cleared, so it
                                // never keeps stale samples.
                                retTrace.PlotY[i].Clear();
                            }
                        }
                    }
                }

                // I/Oデータ
                for (Int32 iIndex = 0; iIndex < 4; iIndex++)
                {
                    // I/O traces follow the same rules as the data traces above, using IOTrace and
                    // the "I/Otrace" keys.
                    TraceItem retTrace = dataInfo.IOTrace[iIndex];
                    if (retTrace.Id != 0)
                    {
                        for (Int32 i = 0; i < 16; i++)
                        {
                            string key = string.Format("I/Otrace{0}-TraceData{1}", iIndex + 1, i + 1);
                            if (i == 0)
                            {
                                key = string.Format("I/Otrace{0}-TraceData", iIndex + 1);
                            }

                            List<FileData> fileDataList = this.GetValueList(key, dataList);
                            if (fileDataList != null && fileDataList.Count > 0)
                            {
                                fileDataList = fileDataList.OrderBy(x => x.Index).ToList();

                                foreach (FileData fData in fileDataList)
                                {
                                    foreach (string str in fData.Value)
                                    {
                                        double value;
                                        double.TryParse(str, out value);
                                        retTrace.PlotY[i].Add(value);
                                    }
                                }
                            }
                            else
                            {
                                retTrace.PlotY[i].Clear();
                            }
                        }
                    }
                }

                retBool = true;
            }
            catch (Exception)
            {
            }

            return retBool;
        }

        /// <summary>
        /// ユーザパラメータ情報取得.
        /// </summary>
        /// <param name="dataList">fileData.</param>
        /// <param name="dataInfo">std file data.</param>
        /// <returns>OK.</returns>
        private bool GetUserPrmInfo(List<FileData> dataList, StdFileInfo dataInfo)
        {
            // Reads one user parameter list per servo entry, stopping at the first missing key.
            // Index 0 reads UserParmList, and index i reads "UserParmList" followed by i + 1.
            // Fields alternate between parameter number and value, so "A","10","B","20" gives the
            // items (A, 10) and (B, 20). Returns true once a list is added or an empty list is
            // met; a missing first list gives false.
            bool retBool = false;

            try
            {
                string[] vals = null;

                for (Int32 i = 0; i < dataInfo.ServoInfo.Length; i++)
                {
                    if (i == 0)
                    {
                        vals = this.GetValue("UserParmList", dataList);
                    }
                    else
                    {
                        vals = this.GetValue(string.Format("UserParmList{0}", i + 1), dataList);
                    }

                    if (vals == null)
                    {
                        break;
                    }

                    // A single empty field means the file lists no parameters. The method then
                    // succeeds at once, adds no list and reads no further indexes.
                    if (vals.Length == 1 && string.IsNullOrEmpty(vals[0]))
                    {
                        retBool = true;
                        break;
                    }

                    List<UserPrmItem> userPrm = new List<UserPrmItem>();
                    for (Int32 iLoop = 0; iLoop < vals.Length; iLoop++)
                    {
                        UserPrmItem prm = new UserPrmItem();
                        userPrm.Add(prm);
                        prm.No = vals[iLoop];
                        // The extra increment consumes the value field of the pair, so the loop
                        // advances two fields per item.
                        iLoop++;
                        uint value = 0;
                        // A non-numeric or negative value becomes 0.
                        uint.TryParse(vals[iLoop], out value);
                        prm.Value = value;
                    }

                    // Lists are appended to UserParm in index order, so UserParm[0] comes from
                    // UserParmList and UserParm[1] from UserParmList2.
                    dataInfo.UserParm.Add(userPrm);
                    retBool = true;
                }
            }
            catch (Exception)
            {
            }

            return retBool;
        }

        /// <summary>
        /// カラー情報生成.
        /// </summary>
        /// <param name="spec">spec.</param>
        /// <param name="vals">string[].</param>
        /// <param name="clr">clr.</param>
        /// <returns>bool.</returns>
        private bool ScanAsColor(ushort spec, string[] vals, out Brush clr)
        {
            // Parses a colour given as three fields "R..", "G..", "B.." with the same rules as the
            // trace header colour. The letter prefixes are required, each component must be within
            // 0 to 255, and R and B are swapped for files below spec 2. Otherwise it returns false
            // and leaves clr as an empty brush, which the caller ignores.
            bool retBool = false;
            clr = new SolidColorBrush();

            try
            {
                if (vals[0].Substring(0, 1) == "R" && vals[1].Substring(0, 1) == "G" && vals[2].Substring(0, 1) == "B")
                {
                    int r = 0;
                    int g = 0;
                    int b = 0;
                    int.TryParse(vals[0].Substring(1), out r);
                    int.TryParse(vals[1].Substring(1), out g);
                    int.TryParse(vals[2].Substring(1), out b);
                    if (r >= 0 && r <= 255 && g >= 0 && g <= 255 && b >= 0 && b <= 255)
                    {
                        if (spec < 2)
                        {
                            clr = new SolidColorBrush(Color.FromArgb(255, (byte)b, (byte)g, (byte)r));
                        }
                        else
                        {
                            clr = new SolidColorBrush(Color.FromArgb(255, (byte)r, (byte)g, (byte)b));
                        }

                        retBool = true;
                    }
                }
            }
            catch (Exception)
            {
            }

            return retBool;
        }

        /// <summary>
        /// OptionIdの補正判定.
        /// </summary>
        /// <param name="optionId">optionId.</param>
        public void CheckOptionId(ref uint optionId)
        {
            // Only 65535 is rewritten, to 65533; every other id, 0 included, comes back unchanged.
            // GetServoInfo applies this to each OPn-ID before its range checks.
            if (optionId == 65535)
            {
                optionId = 65533;
            }
        }

        /// <summary>
        /// 検索値取得.
        /// </summary>
        /// <param name="key">キー.</param>
        /// <param name="fileData">取得列情報集合.</param>
        /// <returns>string[]</returns>
        private string[] GetValue(string key, List<FileData> fileData)
        {
            // Returns the fields of the first row whose key matches exactly (case-sensitive).
            // Returns null when nothing matches, the key is empty or the list is null. Since only
            // the first match counts, default rows appended by CheckFileSpec would never hide a
            // row read from the file.
            string[] ret = null;
            try
            {
                if (key.Length > 0 && fileData != null)
                {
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
        /// 複数検索値取得.
        /// </summary>
        /// <param name="key">キー.</param>
        /// <param name="fileData">取得列情報集合.</param>
        /// <returns>List</returns>
        public List<FileData> GetValueList(string key, List<FileData> fileData)
        {
            // Returns a new list of every row with the key, in list order. When nothing matches it
            // returns null rather than an empty list, which is why callers check for both null and
            // Count.
            List<FileData> retData = null;
            try
            {
                if (key.Length > 0 && fileData != null)
                {
                    if (fileData.Exists(x => x.Key == key))
                    {
                        retData = new List<FileData>(fileData.FindAll(x => x.Key == key));
                    }
                }
            }
            catch (Exception)
            {
            }

            return retData;
        }
    }
}
