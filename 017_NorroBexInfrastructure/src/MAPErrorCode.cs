/*
 * Builds application error codes by ORing a base from MAPErrorCodeID with a small index. Every
 * ERR_ member therefore falls in the 0xE0000000 application-error range, while the five success
 * names are aliases of OK. For example, ERR_FAIL_CONNECT is 0xE0000000 | 0x0008 = 0xE0000008.
 */
namespace NorroBex.Infrastructure
{
    /// <summary>
    /// エラーコード(ミドルアプリ用)
    /// </summary>
    public enum MAPErrorCode : ulong
    {
        OK	                        = 0x00000000,
        // The parts name the success value also so:
        NONE = OK, NoError = OK, Success = OK, MP_SUCCESS = OK, MAP_SUCCESS = OK,
        ERR_INVALID_PRM	            = (MAPErrorCodeID.ERR_BASE_APPE | 0x0001),
        ERR_NOTCONNECT_MA	        = (MAPErrorCodeID.ERR_BASE_APPE | 0x0002),
        ERR_NOTHING_NETWORKADPTER	= (MAPErrorCodeID.ERR_BASE_APPE | 0x0003),
        ERR_INVALID_NETWORKADPTER	= (MAPErrorCodeID.ERR_BASE_APPE | 0x0004),
        ERR_INVALID_PORTINFODAT	    = (MAPErrorCodeID.ERR_BASE_APPE | 0x0005),
        ERR_INVALID_ETHNETPORT	    = (MAPErrorCodeID.ERR_BASE_APPE | 0x0006),
        ERR_NOTFIND_MA	            = (MAPErrorCodeID.ERR_BASE_APPE | 0x0007),
        ERR_FAIL_CONNECT	        = (MAPErrorCodeID.ERR_BASE_APPE | 0x0008),
        ERR_FAIL_DISCONNECT	        = (MAPErrorCodeID.ERR_BASE_APPE | 0x0009),
        ERR_FAIL_REGISTER_READ	    = (MAPErrorCodeID.ERR_BASE_APPE | 0x000A),
        ERR_FAIL_REGISTER_WRITE	    = (MAPErrorCodeID.ERR_BASE_APPE | 0x000B),
        ERR_FAIL_LOADCTL	        = (MAPErrorCodeID.ERR_BASE_APPE | 0x000C),
        ERR_FAIL_CPUCTL	            = (MAPErrorCodeID.ERR_BASE_APPE | 0x000D),
        ERR_CANCEL_SETADPTERIP      = (MAPErrorCodeID.ERR_BASE_APPE | 0x000E),
	    /// <summary>
	    /// This is the highest index, so the defined codes run without gaps from 0xE0000001 through
	    /// 0xE000000F.
	    /// </summary>
	    ERR_TMOT_STARTUP_CMSVR	    = (MAPErrorCodeID.ERR_BASE_APPE | 0x000F)
    }

    /// <summary>
    /// エラーコード基準値
    /// </summary>
    enum MAPErrorCodeID : ulong
    {
        /// <summary>
        /// Only ERR_BASE_APPE is used by MAPErrorCode; the other bases put E1, EE or EF in the top
        /// byte instead of E0.
        /// </summary>
        ERR_BASE = 0xE0000000,
        ERR_BASE_APPE = ERR_BASE, //アプリケーションドメイン エラー
        ERR_BASE_APPW = 0xE1000000, //アプリケーションドメイン ワーニング
        ERR_BASE_PBUG = 0xEE000000,//プログラムドメイン デバック
        ERR_BASE_SYSE = 0xEF000000, //サーバドメイン エラー
    }
}
