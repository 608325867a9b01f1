using System;

namespace NorroBex.Infrastructure.Interfaces
{
    /// <summary>
    /// データダウンロード要求外部機器応答
    /// </summary>
    public class YeRequestParameterDownloadResponse
    {
        public byte   SlaveAddress;         /*!< 機器最粗アドレス                                         */
        public byte   FunctionCode;         /*!< 外部機器応答コード 固定値= 64                           */
        public byte   ExtendedAddress;      /*!< 予備 0 固定                                              */
        public byte   ResponseStatus;       /*!< 外部機器応答ステータス                                   */
        public byte   SubFunctionCode;      /*!< ｻﾌﾞﾌｧﾝｸｼｮﾝｺｰﾄﾞ    固定値= 0E                                  */
        public byte   ModeDataType;         /*!< ﾓｰﾄﾞ ﾃﾞｰﾀﾀｲﾌﾟ   固定値= 02                                  */
        public UInt16 DataSize;             /*!< 後続ﾃﾞｰﾀ Byte数 固定値= 8                                */
        /// <summary>
        /// Largest parameter file, in bytes, that the device can accept. Data sent during the
        /// transfer must not go beyond it.
        /// </summary>
        public UInt32 FileSize;             /*!< 受信可能ﾊﾟﾗﾒｰﾀﾌｧｲﾙ最大ｻｲｽﾞ(Byte単位)                      */
        public string FileName;             /*!< ﾌｧｲﾙ名称                                       固定値= "PPARAM.nVV"*/
        public UInt16 Password;             /*!< 予備 0 固定                                              */
        /// <summary>
        /// Only meaningful when the reply reports an error.
        /// </summary>
        public byte   ErrorCode;            /*!< 異常ｺｰﾄﾞ  異常時のみ必要                                */
        public UInt16 Reserved;             /*!< 予備 0 固定                                              */

        /*! コンストラクタ
        */
        public YeRequestParameterDownloadResponse()
        {
            SlaveAddress        = 0;            /*!< 機器最粗アドレス                                         */
            FunctionCode        = 0;            /*!< 外部機器応答コード 固定値= 64                           */
            ExtendedAddress     = 0;            /*!< 予備 0 固定                                              */
            ResponseStatus      = 0;            /*!< 外部機器応答ステータス                                   */
            SubFunctionCode     = 0;            /*!< ｻﾌﾞﾌｧﾝｸｼｮﾝｺｰﾄﾞ    固定値= 0E                                  */
            ModeDataType        = 0;            /*!< ﾓｰﾄﾞ ﾃﾞｰﾀﾀｲﾌﾟ   固定値= 02                                  */
            DataSize            = 0;            /*!< 後続ﾃﾞｰﾀ Byte数 固定値= 8                                */
            FileSize            = 0;            /*!< 受信可能ﾊﾟﾗﾒｰﾀﾌｧｲﾙ最大ｻｲｽﾞ(Byte単位)                      */
            FileName            = "";           /*!< ﾌｧｲﾙ名称                                       固定値= "PPARAM.nVV"*/
            Password            = 0;            /*!< 予備 0 固定                                              */
            ErrorCode           = 0;            /*!< 異常ｺｰﾄﾞ  異常時のみ必要                                */
            Reserved            = 0;            /*!< 予備 0 固定                                              */
        }
    }

    /// <summary>
    /// ﾊﾟﾗﾒｰﾀﾀﾞｳﾝﾛｰﾄﾞﾃﾞｰﾀ要求外部機器応答
    /// </summary>
    public class YeParameterDownloadDataResponse
    {
        public byte   SlaveAddress;         /*!< 機器最粗アドレス                                         */
        public byte   FunctionCode;         /*!< 外部機器応答ｺｰﾄﾞ  固定値= 64                            */
        public byte   ExtendedAddress;      /*!< 拡張ｱﾄﾞﾚｽ         固定値= 0                             */
        public byte   ResponseStatus;       /*!< 外部機器応答ｽﾃｰﾀｽ                                       */
        public byte   SubFunctionCode;      /*!< ｻﾌﾞﾌｧﾝｸｼｮﾝｺｰﾄﾞ    固定値= 0E                                  */
        public byte   ModeDataType;         /*!< ﾓｰﾄﾞ/ﾃﾞｰﾀﾀｲﾌﾟ     固定値= 04                                  */
        /// <summary>
        /// The 8 fixed bytes plus n bytes of data. For example, a block carrying 100 data bytes
        /// gives DataSize 108.
        /// </summary>
        public UInt16 DataSize;             /*!< 後続ﾃﾞｰﾀByte数     固定値= 8 + n                             */
        /// <summary>
        /// Where the next block starts in the file. It is read only on an error reply; otherwise
        /// the zero is ignored.
        /// </summary>
        public UInt32 FileOffset;           /*!< 送信する最初のﾃﾞｰﾀﾌｧｲﾙﾃﾞｰﾀの位置( 異常時以外の 0 を無視 ) */
        public byte   ErrorCode;            /*!< 異常ｺｰﾄﾞ           異常時のみ必要                        */
        public UInt16 Reserved;             /*!< 予備                固定値= 0                             */

        public YeParameterDownloadDataResponse()
        {
            SlaveAddress    = 0;            /*!< 機器最粗アドレス                                         */
            FunctionCode    = 0;            /*!< 外部機器応答ｺｰﾄﾞ  固定値= 64                            */
            ExtendedAddress = 0;            /*!< 拡張ｱﾄﾞﾚｽ         固定値= 0                             */
            ResponseStatus  = 0;            /*!< 外部機器応答ｽﾃｰﾀｽ                                       */
            SubFunctionCode = 0;            /*!< ｻﾌﾞﾌｧﾝｸｼｮﾝｺｰﾄﾞ    固定値= 0E                                  */
            ModeDataType    = 0;            /*!< ﾓｰﾄﾞ/ﾃﾞｰﾀﾀｲﾌﾟ     固定値= 04                                  */
            DataSize        = 0;            /*!< 後続ﾃﾞｰﾀByte数     固定値= 8 + n                             */
            FileOffset      = 0;            /*!< 送信する最初のﾃﾞｰﾀﾌｧｲﾙﾃﾞｰﾀの位置( 異常時以外の 0 を無視 ) */
            ErrorCode       = 0;            /*!< 異常ｺｰﾄﾞ           異常時のみ必要                        */
            Reserved        = 0;            /*!< 予備                固定値= 0                             */
        }
    }

    /// <summary>
    /// ﾊﾟﾗﾒｰﾀﾀﾞｳﾝﾛｰﾄﾞ完了要求外部機器応答
    /// </summary>
    public class YeCompleteParameterDownloadResponse
    {
        public byte   SlaveAddress;         /*!< 機器最粗アドレス                                         */
        public byte   FunctionCode;         /*!< 外部機器応答ｺｰﾄﾞ  固定値= 64                            */
        public byte   ExtendedAddress;      /*!< 拡張ｱﾄﾞﾚｽ         固定値= 0                             */
        public byte   ResponseStatus;       /*!< 外部機器応答ｽﾃｰﾀｽ                                       */
        public byte   SubFunctionCode;      /*!< ｻﾌﾞﾌｧﾝｸｼｮﾝｺｰﾄﾞ    固定値= 0E                                  */
        public byte   ModeDataType;         /*!< ﾓｰﾄﾞ/ﾃﾞｰﾀﾀｲﾌﾟ     固定値= 03                                  */
        public UInt16 DataSize;             /*!< 後続ﾃﾞｰﾀByte数     固定値= 8                                 */
        /// <summary>
        /// Total bytes the device received. It is read only on an error reply and can be checked
        /// against the size that was sent.
        /// </summary>
        public UInt32 SizeOfReceivedFile;   /*!< 外部機器が受信したﾃﾞｰﾀﾌｧｲﾙの総量(byte) 異常時以外 0 を無視  */
        public byte   ErrorCode;            /*!< 異常ｺｰﾄﾞ           異常時のみ必要                        */
        public UInt16 Reserved;             /*!< 予備                固定値= 0                             */

        public YeCompleteParameterDownloadResponse()
        {
            SlaveAddress        = 0;        /*!< 機器最粗アドレス                                         */
            FunctionCode        = 0;        /*!< 外部機器応答ｺｰﾄﾞ  固定値= 64                            */
            ExtendedAddress     = 0;        /*!< 拡張ｱﾄﾞﾚｽ         固定値= 0                             */
            ResponseStatus      = 0;        /*!< 外部機器応答ｽﾃｰﾀｽ                                       */
            SubFunctionCode     = 0;        /*!< ｻﾌﾞﾌｧﾝｸｼｮﾝｺｰﾄﾞ    固定値= 0E                                  */
            ModeDataType        = 0;        /*!< ﾓｰﾄﾞ/ﾃﾞｰﾀﾀｲﾌﾟ     固定値= 03                                  */
            DataSize            = 0;        /*!< 後続ﾃﾞｰﾀByte数     固定値= 8                                 */
            SizeOfReceivedFile  = 0;        /*!< 外部機器が受信したﾃﾞｰﾀﾌｧｲﾙの総量(byte) 異常時以外 0 を無視  */
            ErrorCode           = 0;        /*!< 異常ｺｰﾄﾞ           異常時のみ必要                        */
            Reserved            = 0;        /*!< 予備                固定値= 0                             */
        }
    }

    /// <summary>
    /// データアップロード要求外部機器応答
    /// </summary>
    public class YeRequestParameterUploadResponse
    {
        public byte   SlaveAddress;         /*!< 機器最粗アドレス                                                               */
        public byte   FunctionCode;         /*!< 外部機器応答コード 固定値= 64                                                 */
        public byte   ExtendedAddress;      /*!< 拡張ｱﾄﾞﾚｽ         固定値= 0                                                   */
        public byte   ResponseStatus;       /*!< 外部機器応答ステータス                                                         */
        public byte   SubFunctionCode;      /*!< ｻﾌﾞﾌｧﾝｸｼｮﾝｺｰﾄﾞ    固定値= 0E                                                        */
        public byte   ModeDataType;         /*!< ﾓｰﾄﾞ ﾃﾞｰﾀﾀｲﾌﾟ   固定値 01固定                                                  */
        public UInt16 DataSize;             /*!< 後続ﾃﾞｰﾀ Byte数                                                                */
        /// <summary>
        /// The size is 0 in an error reply, so a zero here must not be read as an empty file.
        /// </summary>
        public UInt32 FileSize;             /*!< 外部機器のﾊﾟﾗﾒｰﾀﾌｧｲﾙｻｲｽﾞ Byte単位（異常応答時は0）                              */
        public string FileName;             /*!< ﾌｧｲﾙ名称 固定値 = パラメータﾌｧｲﾙ.nVV                                                          */
        public UInt16 Password;             /*!< 予備 0 固定                                                                      */
        public byte   ErrorCode;            /*!< 異常ｺｰﾄﾞ                                                                       */
        public UInt16 Reserved;             /*!< 予備 0 固定                                                                      */

        public YeRequestParameterUploadResponse()
        {
            SlaveAddress        =0;
            FunctionCode        =0;
            ExtendedAddress     =0;
            ResponseStatus      =0;
            SubFunctionCode     =0;
            ModeDataType        =0;
            DataSize            =0;
            FileSize            =0;
            FileName            ="";
            Password            =0;
            ErrorCode           =0;
            Reserved            =0;
        }
    }

    /// <summary>
    /// ﾊﾟﾗﾒｰﾀｱｯﾌﾟﾛｰﾄﾞﾃﾞｰﾀ要求外部機器応答
    /// </summary>
    public class YeParameterUploadDataResponse
    {
        public byte    SlaveAddress;      /*!< 機器最粗アドレス                                                               */
        public byte    FunctionCode;      /*!< 外部機器応答ｺｰﾄﾞ         固定値 64                                                */
        public byte    ExtendedAddress;   /*!< 拡張アドレス             固定値 0                                                */
        public byte    ResponseStatus;    /*!< 外部機器応答ステータス                                                              */
        public byte    SubFunctionCode;   /*!< ｻﾌﾞﾌｧﾝｸｼｮﾝｺｰﾄﾞ         固定値 0E                                                */
        public byte    ModeDataType;      /*!< ﾓｰﾄﾞ･ﾃﾞｰﾀﾀｲﾌﾟ           固定値 05                                                */
        /// <summary>
        /// The 8 fixed bytes plus n data bytes, where n should equal SizeOfFileData.
        /// </summary>
        public UInt16  DataSize;          /*!< 後続ﾃﾞｰﾀByte数         固定値 8+n                                              */
        public UInt32  FileOffset;        /*!< 送信する最初のﾃﾞｰﾀﾌｧｲﾙﾃﾞｰﾀの位置( 異常応答時以外 0 を無視 )                   */
        public UInt32  SizeOfFileData;    /*!< 送信するﾌｧｲﾙ分割データのサイズ(byte) 異常応答時以外 0 を無視                    */
        /// <summary>
        /// Data block taken from the reply.
        /// </summary>
        public byte[]  FileDataDivision;  /*!< 外部機器からｺﾝ機に送信するﾃﾞｰﾀﾌｧｲﾙの分割したﾃﾞｰﾀ 異常応答時以外 0 を無視      */
        public byte    ErrorCode;         /*!< 異常ｺｰﾄﾞ               異常時のみ必要                                           */
        public UInt16  Reserved;          /*!< 予備                    固定値 0                                                */

        public YeParameterUploadDataResponse()
        {
            SlaveAddress        =0;     /*!< 機器最粗アドレス                                                               */
            FunctionCode        =0;     /*!< 外部機器応答ｺｰﾄﾞ         固定値 64                                                */
            ExtendedAddress     =0;     /*!< 拡張アドレス             固定値 0                                                */
            ResponseStatus      =0;     /*!< 外部機器応答ステータス                                                              */
            SubFunctionCode     =0;     /*!< ｻﾌﾞﾌｧﾝｸｼｮﾝｺｰﾄﾞ         固定値 0E                                                */
            ModeDataType        =0;     /*!< ﾓｰﾄﾞ･ﾃﾞｰﾀﾀｲﾌﾟ           固定値 05                                                */
            DataSize            =0;     /*!< 後続ﾃﾞｰﾀByte数         固定値 8+n                                              */
            FileOffset          =0;     /*!< 送信する最初のﾃﾞｰﾀﾌｧｲﾙﾃﾞｰﾀの位置( 異常応答時以外 0 を無視 )                   */
            SizeOfFileData      =0;     /*!< 送信するﾌｧｲﾙ分割データのサイズ(byte) 異常応答時以外 0 を無視                    */
            // Starts as an empty array, not null, so reading Length is always possible before any
            // data is parsed.
            FileDataDivision    =new byte[0];  /*!< 外部機器からｺﾝ機に送信するﾃﾞｰﾀﾌｧｲﾙの分割したﾃﾞｰﾀ 異常応答時以外 0 を無視      */
            ErrorCode           =0;     /*!< 異常ｺｰﾄﾞ               異常時のみ必要                                           */
            Reserved            =0;     /*!< 予備                    固定値 0                                                */
        }
    }

    /// <summary>
    /// ﾊﾟﾗﾒｰﾀｱｯﾌﾟﾛｰﾄﾞ完了要求外部機器応答
    /// </summary>
    public class YeCompleteParameterUploadResponse
    {
        public byte    SlaveAddress;        /*!< 機器最粗アドレス                                           */
        public byte    FunctionCode;        /*!< 外部機器応答ｺｰﾄﾞ          固定値 64                         */
        public byte    ExtendedAddress;     /*!< 拡張アドレス              固定値 0                         */
        public byte    ResponseStatus;      /*!< 外部機器応答ステータス                                      */
        public byte    SubFunctionCode;     /*!< ｻﾌﾞﾌｧﾝｸｼｮﾝｺｰﾄﾞ          固定値 0E                         */
        public byte    ModeDataType;        /*!< ﾓｰﾄﾞ･ﾃﾞｰﾀﾀｲﾌﾟ            固定値 03                         */
        public UInt16  DataSize;            /*!< 後続ﾃﾞｰﾀByte数          固定値 0008                      */
        public UInt32  FileSize;            /*!< 外部機器が受信したﾃﾞｰﾀﾌｧｲﾙの総量  異常応答時以外 0 を無視  */
        public byte    ErrorCode;           /*!< 異常ｺｰﾄﾞ                異常時のみ必要                    */
        public UInt16  Reserved;            /*!< 予備                     固定値 0                         */
        
        public YeCompleteParameterUploadResponse()
        {
            SlaveAddress        =0;        /*!< 機器最粗アドレス                                           */
            FunctionCode        =0;        /*!< 外部機器応答ｺｰﾄﾞ          固定値 64                         */
            ExtendedAddress     =0;        /*!< 拡張アドレス              固定値 0                         */
            ResponseStatus      =0;        /*!< 外部機器応答ステータス                                      */
            SubFunctionCode     =0;        /*!< ｻﾌﾞﾌｧﾝｸｼｮﾝｺｰﾄﾞ          固定値 0E                         */
            ModeDataType        =0;        /*!< ﾓｰﾄﾞ･ﾃﾞｰﾀﾀｲﾌﾟ            固定値 03                         */
            DataSize            =0;        /*!< 後続ﾃﾞｰﾀByte数          固定値 0008                      */
            FileSize            =0;        /*!< 外部機器が受信したﾃﾞｰﾀﾌｧｲﾙの総量  異常応答時以外 0 を無視  */
            ErrorCode           =0;        /*!< 異常ｺｰﾄﾞ                異常時のみ必要                    */
            Reserved            =0;        /*!< 予備                     固定値 0                         */
        }
    }
}
