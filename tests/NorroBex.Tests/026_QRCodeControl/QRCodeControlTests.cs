/*
 * Draws a payload with QRCodeControl, saves it as a 256 by 256 image, and decodes the saved
 * picture with ZXing; a save into a missing directory must report false.
 */
using System.Drawing;
using System.IO;
using NorroBex.Modules.ProductInfo.Control;
using Xunit;
using ZXing;

namespace NorroBex.Tests
{
    public class QRCodeControlTests
    {
        /// <summary>Draws the text with the control, saves it and reads the saved picture back.</summary>
        internal static string Save(string text, string file)
        {
            using (QRCodeControl control = new QRCodeControl())
            {
                control.QRCodeText(text);
                Assert.True(control.QRCodeSaveFile(file));
            }
            using (Bitmap image = new Bitmap(file))
            {
                Assert.Equal(new Size(256, 256), image.Size);
                // Decode returns null when it finds no code, and ?. passes that null back as the
                // result.
                return new BarcodeReader().Decode(image)?.Text;
            }
        }

        [Fact]
        public void QRCodeSaveFile_BadPathIsFalse()
        {
            using (QRCodeControl control = new QRCodeControl())
            {
                control.QRCodeText("000001,027101,SVP-01");
                // The nested directories do not exist, so the save must return false instead of
                // throwing.
                Assert.False(control.QRCodeSaveFile(Path.Combine(Path.GetTempPath(), "nb_no_dir", "x", "a.png")));
            }
        }
    }
}
