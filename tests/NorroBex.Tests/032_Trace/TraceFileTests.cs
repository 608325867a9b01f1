using System.Collections.Generic;
using System.IO;
using System.Linq;
using NorroBex.Modules.Trace.DataItem;
using NorroBex.Modules.Trace.Models;
using Xunit;

namespace NorroBex.Tests
{
    /// <summary>
    /// Trace (032) files: the raw layer of the .std and .stc readers on files the test writes.
    /// Turning the raw lines into trace data (StdFileInfo, StcFileInfo) holds WPF colours and
    /// brushes, and so does TraceModel.OpenParamView, which declares a StdFileInfo: neither runs
    /// under Mono.
    /// </summary>
    public class TraceFileTests
    {
        // The keys of a spec 1 file, without DataSize (older specs may lack it).
        private const string Spec1Keys = "File-Spec FileType Made-by DateTime SERVO-TYPE SERVO-ID SERVO-YMOD SERVO-SOFT SERVO-CAPACITY " +
            "OP-TYPE OP-ID OP-YMOD OP-SOFT MOTOR-ID ENCODER-ID ENCODER-SOFT DataTrace1 DataTrace2 I/Otrace1 I/Otrace2 SamplingCycle " +
            "MinCycle MaxCycle SettingCycle TriggerObject TriggerLevel EdgeType PriTrigger CursorA_Color CursorB_Color HeightSize1 " +
            "ScaleRange1 HeightSize2 ScaleRange2 WidthSize UserParmCnt UserParmList CommentCnt Comment DataTrace1-TraceSize " +
            "DataTrace2-TraceSize I/Otrace1-TraceSize I/Otrace2-TraceSize SliderLeftPos SliderRightPos ScrollbarPos I/OSelect " +
            "CursolSelect ButtonState CursolPos";

        /// <summary>Writes a file of the given spec with the spec 1 keys but those left out, and two blocks of trace data.</summary>
        private static string Write(string name, string spec, params string[] leftOut)
        {
            IEnumerable<string> dummies = new[] { "Int", "Long", "Double", "Str" }.SelectMany(t => Enumerable.Range(1, 5).Select(i => t + "Dummy" + i));
            string path = Path.Combine(Path.GetTempPath(), name);
            File.WriteAllLines(path, Spec1Keys.Split(' ').Concat(dummies).Except(leftOut)
                .Select(k => k + "," + (k == "File-Spec" ? spec : k == "Made-by" ? "NorroBex" : "1"))
                .Concat(new[] { "", "DataTrace1-TraceData[000],1,2", "DataTrace1-TraceData[001],3,4" }));
            return path;
        }

        [Fact]
        public void RawLinesOfAStdOrStcFileAreReadWithTheDefaultsOfItsSpec()
        {
            var std = new StdFileAccessModel();
            var stc = new StcFileAccessModel();
            List<FileData> lines;
            Assert.Equal(TraceFileType.STD, std.CheckFileType("Trace.std"));
            Assert.Equal(TraceFileType.Other, std.CheckFileType("Trace.stc"));
            Assert.Equal(TraceFileType.STC, stc.CheckFileType("Trace.stc"));

            Assert.True(std.ReadFileData(Write("nb_trace.std", "1"), out lines));
            Assert.Equal(new[] { "NorroBex" }, std.GetValue("Made-by", lines));
            Assert.Equal(new[] { "1000" }, std.GetValue("DataSize", lines));
            List<FileData> blocks = std.GetValueList("DataTrace1-TraceData", lines);
            Assert.Equal(new[] { 0, 1 }, blocks.Select(b => b.Index));
            Assert.Equal(new[] { "3", "4" }, blocks[1].Value);

            Assert.True(stc.ReadFileData(Write("nb_trace.stc", "1"), out lines));
            Assert.Equal(new[] { "1000" }, stc.GetValue("DataSize", lines));
            Assert.Equal(2, stc.GetValueList("DataTrace1-TraceData", lines).Count);
        }

        [Fact]
        public void AFileWithoutAKeyItsSpecNeedsIsRefused()
        {
            List<FileData> lines;
            Assert.False(new StdFileAccessModel().ReadFileData(Write("nb_trace.std", "1", "CursorA_Color"), out lines));
            Assert.False(new StdFileAccessModel().ReadFileData(Write("nb_trace.std", "11"), out lines));
            Assert.False(new StdFileAccessModel().ReadFileData(Write("nb_trace.std", "1", "File-Spec"), out lines));
            // The .stc has no cursors, but needs the servo.
            Assert.True(new StcFileAccessModel().ReadFileData(Write("nb_trace.stc", "1", "CursorA_Color"), out lines));
            Assert.False(new StcFileAccessModel().ReadFileData(Write("nb_trace.stc", "1", "SERVO-ID"), out lines));
        }
    }
}
