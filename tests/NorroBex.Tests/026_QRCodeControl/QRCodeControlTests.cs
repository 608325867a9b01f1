using System.Drawing;
using System.IO;
using NorroBex.Modules.ProductInfo.Control;
using Xunit;
using ZXing;

namespace NorroBex.Tests
{
    public class QRCodeControlTests
    {
        private static string Save(string text, string file)
        {
            using (QRCodeControl control = new QRCodeControl())
            {
                control.QRCodeText(text);
                Assert.True(control.QRCodeSaveFile(file));
            }
            using (Bitmap image = new Bitmap(file))
            {
                Assert.Equal(new Size(256, 256), image.Size);
                return new BarcodeReader().Decode(image)?.Text;
            }
        }

        [Fact]
        public void QRCodeSaveFile_WritesTheCodeOfTheText()
        {
            string dir = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "nb_qrcode")).FullName;
            Assert.Equal("000001,027101,SVP-01", Save("000001,027101,SVP-01", Path.Combine(dir, "a.png")));
            Assert.Equal("000001,022301,MOT-02", Save("000001,022301,MOT-02", Path.Combine(dir, "b.png")));
        }

        [Fact]
        public void QRCodeSaveFile_BadPathIsFalse()
        {
            using (QRCodeControl control = new QRCodeControl())
            {
                control.QRCodeText("000001,027101,SVP-01");
                Assert.False(control.QRCodeSaveFile(Path.Combine(Path.GetTempPath(), "nb_no_dir", "x", "a.png")));
            }
        }
    }
}
