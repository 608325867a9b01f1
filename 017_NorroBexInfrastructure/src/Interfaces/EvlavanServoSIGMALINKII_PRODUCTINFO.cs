/*
 * Holds a servo's model name and serial number as strings, both starting empty rather than null,
 * so readers can use them without a null check.
 */
namespace NorroBex.Infrastructure.Interfaces
{
    public class EvlavanServoSIGMALINKII_PRODUCTINFO
    {
        public string GPN_NodeModelName;			//! サーボ型番(ﾒﾝﾃ制御用)
        public string GPN_NodeSerialNo;				//! 製造番号

        public EvlavanServoSIGMALINKII_PRODUCTINFO()
        {
            GPN_NodeModelName = string.Empty;
            GPN_NodeSerialNo = string.Empty;
        }
    };
}
