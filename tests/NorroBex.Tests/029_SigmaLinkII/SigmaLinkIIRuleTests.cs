using Xunit;

namespace NorroBex.Tests
{
    /// <summary>
    /// The node rules of the SigmaLinkII data model that the node table, the encoder and sensor
    /// choices and the menu rest on: data format, its key, and the sensor hub type.
    /// </summary>
    [Collection("Drive")]
    public class SigmaLinkIIRuleTests
    {
        private readonly Modules.SigmaLinkII.Models.SigmaLinkIIDataModel _model = new SigmaLinkDrive().Model();

        private bool Format(ulong nodeFormat, ulong check)
        {
            bool result = true;
            Assert.True(_model.ChkNodeFormat(nodeFormat, check, ref result));
            return result;
        }

        private uint Key(uint before)
        {
            uint after = 0;
            Assert.True(_model.AdjustNodeFormat(before, ref after));
            return after;
        }

        private int Hub(uint vendor, uint product, bool read)
        {
            int hubType = -1;
            _model.ChkHubType(vendor, product, read, ref hubType);
            return hubType;
        }

        [Fact]
        public void TheFormatIsJudgedByItsSecondDigitAndTheSpecialFormatWhole()
        {
            Assert.True(Format(0x0023, 0x20));
            Assert.True(Format(0xFF10, 0x10));
            Assert.False(Format(0x0020, 0x10));
            Assert.True(Format(0xFFFF, 0xFFFF));
            Assert.False(Format(0x00FF, 0xFFFF));
        }

        [Fact]
        public void TheFormatKeyIsNoneEncoderIOOrSpecial()
        {
            Assert.Equal(0x0000u, Key(0x0001));
            Assert.Equal(0x0010u, Key(0x0015));
            Assert.Equal(0x0020u, Key(0x0023));
            Assert.Equal(0xFFFFu, Key(0xFFFF));
            // Another format keeps its value.
            Assert.Equal(0x0041u, Key(0x0041));
        }

        [Fact]
        public void TheHubTypeComesFromTheProductOfVendorZero()
        {
            Assert.Equal(1, Hub(0, 0x02410001, true));
            Assert.Equal(2, Hub(0, 0x02418000, true));
            Assert.Equal(0, Hub(0, 0x00000024, true));
            Assert.Equal(0, Hub(7, 0x02410000, true));
            // A node whose information could not be read counts as a digital hub.
            Assert.Equal(1, Hub(0, 0, false));
        }
    }
}
