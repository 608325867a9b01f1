/*
 * Checks TableEditCommon's static value rules without a drive or container. It covers which edit
 * type codes count as number, hex or read-only, how cell text parses by display type and size, and
 * how a value is cut into nibble and bit fields.
 */
using NorroBex.Modules.TableEdit;
using Xunit;

namespace NorroBex.Tests
{
    /// <summary>
    /// Table editor (031): the value rules of TableEditCommon its cells rest on.
    /// </summary>
    public class TableEditRuleTests
    {
        [Fact]
        public void EditTypesTellNumberHexReadOnlyAndCommonCells()
        {
            Assert.True(TableEditCommon.CHECK_NumberType(TableEditCommon.EDIT_TYPE_SIGN));
            Assert.True(TableEditCommon.CHECK_NumberType(20002));
            Assert.True(TableEditCommon.CHECK_HexType(TableEditCommon.EDIT_TYPE_HEX_READONLY));
            Assert.True(TableEditCommon.CHECK_ReadOnlyType(TableEditCommon.EDIT_TYPE_TEXT_READONLY));
            Assert.False(TableEditCommon.CHECK_ReadOnlyType(20002));
            Assert.Equal(1, TableEditCommon.GET_Common_Digit(20002));
        }

        [Fact]
        public void ValuesParseBySignAndSizeAndSplitIntoNibblesAndBits()
        {
            uint value;
            // Parsed as signed with size 2, "-1" comes back sign-extended to all 32 bits. As
            // unsigned, "70000" is refused because it is above 65535.
            Assert.True(TableEditCommon.TryParse_ParamVal("-1", TableEditCommon.DISP_TYPE_SIGN, 2, out value));
            Assert.Equal(0xFFFFFFFFu, value);
            Assert.False(TableEditCommon.TryParse_ParamVal("70000", TableEditCommon.DISP_TYPE_UNSIGN, 2, out value));
            Assert.Equal(26u, TableEditCommon.Convert_AxisVal("1A", TableEditCommon.DISP_TYPE_HEX));

            // 0x1234 holds the nibbles 4, 3, 2, 1 from the lowest. The expected values match the
            // two nibbles from position 1 (0x23), and setting the one nibble at position 2 to A
            // (0x1A34).
            Assert.Equal(0x23u, TableEditCommon.GET_nibbleValue(0x1234, 2, 1));
            Assert.Equal(0x1A34u, TableEditCommon.SET_nibbleValue(0x1234, 1, 2, 0xA));
            // 0x2C is 101100 in binary, so its bits 2 to 4 read 011, which is 3.
            Assert.Equal(3u, TableEditCommon.GET_bitValue(0x2C, 3, 2));
            Assert.Equal(0xDFu, TableEditCommon.SET_bitValue(0xFF, 2, 4, 1));
        }
    }
}
