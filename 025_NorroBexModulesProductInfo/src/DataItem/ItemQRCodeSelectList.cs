namespace NorroBex.Modules.ProductInfo.DataItem
{
    /// <summary>
    /// One selectable entry in the QR code list: an ID with display name, type name, serial number
    /// and QR text.
    /// </summary>
    public class ItemQRCodeSelectList
    {
        /// <summary>
        /// Empty instance for callers that set the properties afterwards.
        /// </summary>
        public ItemQRCodeSelectList(){}

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="id">ID</param>
        /// <param name="dispname">表示名称</param>
        /// <param name="typename">ボディ名称</param>
        /// <param name="serialno">シリアル番号</param>
        /// <param name="qrcode">QRCODE用表示文言</param>
        public ItemQRCodeSelectList(int id, string dispname, string typename, string serialno, string qrcode)
        {
            // Stored as given, with no check for null or empty values.
            Id = id;
            DispName = dispname;
            TypeName = typename;
            SerialNo = serialno;
            QRCode = qrcode;
        }

        /// <summary>
        /// ID
        /// </summary>
        public int Id { get; set; }

        /// <summary>
        /// 表示名称
        /// </summary>
        public string DispName { get; set; }

        /// <summary>
        /// ボディ名称
        /// </summary>
        public string TypeName { get; set; }

        /// <summary>
        /// シリアル番号
        /// </summary>
        public string SerialNo { get; set; }

        /// <summary>
        /// QRコードに記載する内容
        /// </summary>
        public string QRCode { get; set; }
    }
}
