/*
 * Builds error codes by ORing a BaseType category with an index, so the top byte names the class:
 * F0 error, F1 warning, F2 information, FE parameter error, FF system failure. BaseType is cast to
 * long before the OR so the value fits this long-based enum. Because BaseType is a uint, the cast
 * zero-extends and each code stays positive. For example, ERR_CONNECT_FAIL is 0xF0000000 | 0x0400
 * = 0xF0000400.
 */
namespace NorroBex.Infrastructure
{
    /// <summary>
    /// エラーコード
    /// </summary>
    public enum MAWErrorCode : long
    {
        OK                              = 0x00000000,
        // The parts name the success value also so:
        NOERROR = OK, SUCCESS = OK,
        /// <summary>
        /// As a long this is 4294967295, not -1; it shares the FF top byte with SYSTEM_FAIL but
        /// differs in the low bits.
        /// </summary>
        NG                              = 0xffffffff,
        ERR_SPEED_CORRECT_FAIL	        = ((long)BaseType.ERROR        | 0x0001),
        ERR_INVALID_PRJFILE	            = ((long)BaseType.ERROR        | 0x0002),
        ERR_NOTEXPT_DATA	            = ((long)BaseType.ERROR        | 0x0003),
        ERR_EXPORT_FAIL	                = ((long)BaseType.ERROR        | 0x0004),
        ERR_CHECK_FAIL	                = ((long)BaseType.ERROR        | 0x0005),
        ERR_VERIFY_FAIL	                = ((long)BaseType.ERROR        | 0x0006),
        ERR_NTSAVEPJ	                = ((long)BaseType.ERROR        | 0x0007),
        ERR_TMOUT_CMSVR_STUP	        = ((long)BaseType.ERROR        | 0x0008),	
        /// <summary>
        /// Connection and register codes use the second byte, 0x0100 to 0x0400, and 0x0401 to
        /// 0x0406 share ERR_CONNECT_FAIL's 0x04 byte.
        /// </summary>
        ERR_NOT_CONNECTED	            = ((long)BaseType.ERROR        | 0x0100),
        ERR_REGREAD_FAIL	            = ((long)BaseType.ERROR        | 0x0200),
        ERR_REGWRITE_FAIL	            = ((long)BaseType.ERROR        | 0x0300),	
        ERR_CONNECT_FAIL	            = ((long)BaseType.ERROR        | 0x0400),
        ERR_CONNECT_FAIL_SETPORT        = ((long)BaseType.ERROR        | 0x0401),
        ERR_CONNECT_FAIL_SETADPIP       = ((long)BaseType.ERROR        | 0x0402),//これは使用しない
        ERR_CONNECT_FAIL_PORTOPEN       = ((long)BaseType.ERROR        | 0x0403),
        ERR_CONNECT_FAIL_ALREADY        = ((long)BaseType.ERROR        | 0x0404),
        ERR_CONNECT_FAIL_NTSAVEPJ       = ((long)BaseType.ERROR        | 0x0405),
        ERR_CONNECT_FAIL_NTSPFMMV       = ((long)BaseType.ERROR        | 0x0406),
	    /// <summary>
	    /// Each category restarts its index at 0x0001, so only the top-byte category keeps codes
	    /// such as WAN_ALREADY_REGIST_MAXEVENT and INF_SPEED_CORRECT_COMP apart.
	    /// </summary>
	    WAN_ALREADY_REGIST_MAXEVENT	    = ((long)BaseType.WARNING      | 0x0001),
	    INF_SPEED_CORRECT_COMP	        = ((long)BaseType.INFORMATION  | 0x0001),
        INF_VERIFY_DISCORD	            = ((long)BaseType.INFORMATION  | 0x0002),	
	    PARAM_ERR	                    = ((long)BaseType.PARAM_ERR    | 0x0001),
	    SYSTEM_FAIL_NOTFIND_WKDATAPATH  = ((long)BaseType.SYSTEM_FAIL  | 0x0001),
        SYSTEM_FAIL_NOTFIND_SIGMAWIN    = ((long)BaseType.SYSTEM_FAIL  | 0x0002),
        SYSTEM_FAIL_NOTFIND_MANUAL      = ((long)BaseType.SYSTEM_FAIL  | 0x0003),
        SYSTEM_FAIL_NOTSUPT_MODEL       = ((long)BaseType.SYSTEM_FAIL  | 0x0004)
    }
    /// <summary>
    /// Declared without an access modifier, so it is internal to the assembly while MAWErrorCode is
    /// public.
    /// </summary>
    enum BaseType : uint
    {
        ERROR           = 0xF0000000,
        SYSTEM_FAIL     = 0xFF000000,
        WARNING         = 0xF1000000,
        INFORMATION     = 0xF2000000,
        PARAM_ERR       = 0xFE000000
    }
}
