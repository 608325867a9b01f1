// Stand-in for the QRmakerAd ActiveX control (the OCX behind Interop.QRMAKERADLib._DQRmakerAd).
// There is no COM here: AxQRmakerAd creates this object in place of the ActiveX instance. It keeps
// the settings it is given and draws the code with the QRCoder package.
using System;
using System.Drawing;
using QRCoder;
using QRMAKERADLib;

namespace QRmakerAd
{
    public class QRmakerAdCtrl : _DQRmakerAd
    {
        private string inputData = string.Empty;
        private short cellUnit;
        private short cellPitch;
        private short quietZone = 4;
        private Bitmap picture;

        public string InputData { get { return inputData; } set { inputData = value ?? string.Empty; picture = null; } }

        /// <summary>
        /// Cell (module) size. The stand-in draws each cell CellUnit / CellPitch pixels wide.
        /// </summary>
        public short CellUnit { get { return cellUnit; } set { cellUnit = value; picture = null; } }

        public short CellPitch { get { return cellPitch; } set { cellPitch = value; picture = null; } }

        /// <summary>
        /// Kept only: the stand-in draws plain square cells.
        /// </summary>
        public short CellAdjust { get; set; }

        /// <summary>
        /// White margin around the code, in cells.
        /// </summary>
        public short QuietZone { get { return quietZone; } set { quietZone = value; picture = null; } }

        /// <summary>
        /// The code of InputData as a Bitmap, drawn again after any setting changed.
        /// </summary>
        public object Picture
        {
            get
            {
                if (picture == null)
                {
                    picture = Draw();
                }
                return picture;
            }
        }

        public void Refresh()
        {
            picture = null;
        }

        private Bitmap Draw()
        {
            int cell = cellPitch > 0 ? Math.Max(1, cellUnit / cellPitch) : 1;
            int margin = Math.Max(0, (int)quietZone) * cell;
            using (QRCodeGenerator generator = new QRCodeGenerator())
            using (QRCodeData data = generator.CreateQrCode(inputData, QRCodeGenerator.ECCLevel.M))
            using (QRCode code = new QRCode(data))
            using (Bitmap modules = code.GetGraphic(cell, Color.Black, Color.White, false))
            {
                Bitmap image = new Bitmap(modules.Width + margin * 2, modules.Height + margin * 2);
                using (Graphics g = Graphics.FromImage(image))
                {
                    g.Clear(Color.White);
                    g.DrawImage(modules, margin, margin, modules.Width, modules.Height);
                }
                return image;
            }
        }

        // Not called by the program: the picture is taken through Picture only.
        public short CreateQrMetaFile(int hDC, object fileName, short enhancedSw) { throw new NotSupportedException(); }

        public short DrawQrImage(int hDC, int x, int y) { throw new NotSupportedException(); }

        public short QrImageCopy(short enhancedSw) { throw new NotSupportedException(); }

        public void AboutBox() { throw new NotSupportedException(); }
    }
}
