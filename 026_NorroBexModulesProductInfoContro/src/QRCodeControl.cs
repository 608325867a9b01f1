using System;
using System.Drawing;
using System.Windows.Forms;

namespace NorroBex.Modules.ProductInfo.Control
{
    public partial class QRCodeControl : UserControl
    {
        // 전체 Image의 픽셀 크기를 결정합니다.

        private const int SAVE_PIXELSIZE = 256;

        // CellPitch는 QR 코드 무늬의 모듈의 명암 판단 영역입니다.
        private const short CELLPITCH = 40;

        // CellUnit은 QR 코드 무늬의 모듈 크기 입니다.
        private const short CELLUNIT = 600;

        private const short CELLADJUST = 1;

        // QR 코드의 바깥에 Margin으로 흰색이미지를 넣어주게 됩니다.
        private const short QUIETZONE = 3;

        public QRCodeControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 스트링을 QR 코드로 바꾸어 화면에 Display 합니다.
        /// </summary>
        /// <param name="value"> 문자열 </param>
        public void QRCodeText(string value)
        {
            axQRmakerAd.InputData = value;
            axQRmakerAd.CellUnit = CELLUNIT;
            axQRmakerAd.CellPitch = CELLPITCH;
            axQRmakerAd.CellAdjust = CELLADJUST;
            axQRmakerAd.QuietZone = QUIETZONE;
            // Redraw only after every setting is applied, so the display uses the new text and
            // layout together.
            axQRmakerAd.Refresh();
        }

        /// <summary>
        /// QR 코드 이미지를 파일로 저장합니다.
        /// </summary>
        /// <param name="saveFile"></param>
        public bool QRCodeSaveFile(string saveFile)
        {
            bool returnData = true;

            try
            {
                // The picture is rescaled to a fixed 256×256 pixels, whatever size the control
                // shows it at.
                Bitmap tempImage = new Bitmap(axQRmakerAd.Picture, SAVE_PIXELSIZE, SAVE_PIXELSIZE);
                tempImage.Save(saveFile);
            }
            catch (Exception)
            {
                // Any failure, such as an empty or invalid path, is reported as false rather than
                // thrown.
                returnData = false;
            }

            return returnData;
        }
    }
}
