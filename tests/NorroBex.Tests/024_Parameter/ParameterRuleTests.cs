using NorroBex.Modules.CDOMonitor.DataItem;
using NorroBex.Modules.Parameter;
using NorroBex.Modules.Parameter.DataItem;
using Xunit;

namespace NorroBex.Tests
{
    /// <summary>
    /// Parameter editor (024): the rules its CSV copy/paste, CSV import/export and value checks
    /// rest on (ParameterCommon).
    /// </summary>
    public class ParameterRuleTests
    {
        [Fact]
        public void ACsvLineCarriesIdNameValueAndUnitAndReadsBack()
        {
            var csv = new ItemParameterCsv { ParameterId = 0x10A, ParameterName = "Speed Loop Gain", axisVal = "400", Unit = "0.1 Hz" };

            string line = ParameterCommon.ToCsvLine(csv);
            ItemParameterCsv read;

            Assert.Equal("010A,Speed Loop Gain,400,0.1 Hz", line);
            Assert.True(ParameterCommon.TryParseCsvLine(line, out read));
            Assert.Equal(0x10A, read.ParameterId);
            Assert.Equal("400", read.axisVal);
        }

        [Theory]
        [InlineData("")]
        [InlineData("Pn10A,Speed Loop Gain,400,0.1 Hz")]
        [InlineData("010A,Speed Loop Gain,400")]
        public void LinesWithoutAHexIdOrAllFourItemsAreSkipped(string line)
        {
            ItemParameterCsv read;
            Assert.False(ParameterCommon.TryParseCsvLine(line, out read));
        }

        [Fact]
        public void AValueIsCheckedAgainstItsLimitsSignedOrUnsigned()
        {
            var signed = new ItemParameterEditValue { EditType = ParameterCommon.EDIT_TYPE_SIGN, Min = -100, Max = 100, MinCheck = 1, MaxCheck = 1 };
            var unsigned = new ItemParameterEditValue { EditType = ParameterCommon.EDIT_TYPE_UNSIGN, Min = 10, Max = 100, MinCheck = 1, MaxCheck = 1 };
            var nibble = new ItemParameterEditValue { EditType = ParameterCommon.EDIT_TYPE_NIBBLE, Min = 0, Max = 1, MinCheck = 1, MaxCheck = 1 };

            Assert.True(ParameterCommon.CheckValueRange(signed, unchecked((uint)-50)));
            Assert.False(ParameterCommon.CheckValueRange(signed, unchecked((uint)-101)));
            Assert.False(ParameterCommon.CheckValueRange(unsigned, 9));
            Assert.True(ParameterCommon.CheckValueRange(unsigned, 100));
            Assert.True(ParameterCommon.CheckValueRange(nibble, 0x1234));
        }
    }
}
