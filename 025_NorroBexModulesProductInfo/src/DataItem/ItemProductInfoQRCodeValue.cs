/*
 * Holds one device's QR code entry: a device kind, the string to encode, a serial number and a
 * display name. The DEVICE_ constants at the end of the class give kind values 1, 3, 4 and 5; no
 * kind 2 is declared.
 */
using System;

namespace NorroBex.Modules.ProductInfo.DataItem
{
    /// <summary>
    /// QRコードの値保存クラス
    /// </summary>
    public class ItemProductInfoQRCodeValue
    {
        public ItemProductInfoQRCodeValue()
        {
        }

        /// <summary>
        /// Fills all four properties in parameter order; the parameterless constructor leaves the
        /// strings null and Kind at 0.
        /// </summary>
        public ItemProductInfoQRCodeValue(Int64 kind_id, string qrcode_string, string serial_no, string disp_name)
        {
            Kind = kind_id;
            QRCodeString = qrcode_string;
            SerialNo = serial_no;
            DispName = disp_name;
        }

        /// <summary>
        /// 機器種別
        /// </summary>
        public Int64 Kind { get; set; }

        /// <summary>
        /// QRコード表示文字列
        /// </summary>
        public string QRCodeString { get; set; }

        /// <summary>
        /// シリアル№
        /// </summary>
        public string SerialNo { get; set; }

        /// <summary>
        /// 表示名称
        /// </summary>
        public string DispName { get; set; }

        /// <summary>
        /// 機器種別
        /// </summary>
        public const Int64 DEVICE_SEVOPACK = 1;
        public const Int64 DEVICE_MOTER = 3;
        public const Int64 DEVICE_CONVERTER = 4;
        public const Int64 DEVICE_SERVOMOTOR = 5;
    }
}
