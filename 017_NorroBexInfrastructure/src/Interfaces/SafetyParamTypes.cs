using System;

namespace NorroBex.Infrastructure.Interfaces
{
    /// <summary>
    /// 安全リモート操作が完了を通知するコールバック
    /// </summary>
    public delegate void Safety_Callback();

    /// <summary>
    /// 安全パラメータ通信エラー(専用)
    /// </summary>
    public enum SafetyParameterCommunicationError
    {
        /// <summary>
        ///エラーなし
        /// </summary>
        ERR_PRM_FILE_DOWNLOAD_NOERROR = 0x0000, 

        /// <summary>
        /// 引数のエラー
        /// </summary>
        ERR_PRM_FILE_DOWNLOAD_ARG = 0x0001, 

        /// <summary>
        /// グローバルスレッドが生成できない
        /// </summary>
        ERR_PRM_FILE_DOWNLOAD_THREAD=0x0002, 	

        /// <summary>
        /// リクエストの追加に失敗
        /// </summary>
        ERR_PRM_FILE_DOWNLOAD_ADD_QUE=0x0003,    

        /// <summary>
        /// レスポンスの取得に失敗
        /// </summary>
        ERR_PRM_FILE_DOWNLOAD_GET_RESP=0x0004,  

        /// <summary>
        /// レスポンスがタイムアウトした
        /// </summary>
        ERR_PRM_FILE_DOWNLOAD_TIMEOUT=0x0005,  

        /// <summary>
        /// ダウンロード進捗情報取得　安全通信が割り当てられていない
        /// </summary>
        ERR_PRM_FILE_DOWNLOAD_UNACQUIRED=0x0006, 

        /// <summary>
        /// ダウンロード進捗情報取得　進捗情報の取得に失敗
        /// </summary>
        ERR_PRM_FILE_DOWNLOAD_GET_PROGRESS=0x0007, 

        /// <summary>
        /// ゼロ除算
        /// </summary>
        ERR_PRM_FILE_DOWNLOAD_0DIVISION=0x0008, 

        /// <summary>
        ///  データが大きすぎて転送できない
        /// </summary>
        ERR_PRM_FILE_DOWNLOAD_MAXSIZE=0x0009, 

        /// <summary>
        /// サーボからのレスポンスエラー
        /// </summary>
        ERR_PRM_FILE_DOWNLOAD_GET_ERROR=0x0010, 

        /// <summary>
        /// 通信開始コマンド失敗　通信ルートが作成できない
        /// </summary>
        ERR_PRM_FILE_DOWNLOAD_SET_ROUTE=0x0011, 

        /// <summary>
        /// サーボからのレスポンスエラー
        /// </summary>
        ERR_PRM_FILE_DOWNLOAD_RESPONSE=0x0012, 

        /// <summary>
        /// サーボ側のバッファ不足
        /// </summary>
        ERR_PRM_FILE_DOWNLOAD_NOT_ENOUGH=0x0013,

        /// <summary>
        /// シーケンス番号エラー
        /// </summary>
        ERR_PRM_FILE_DOWNLOAD_BAD_SEQUENCE=0x0014,

        /// <summary>
        /// 指令タイムアウトエラー（サーボパック）
        /// </summary>
        ERR_PRM_FILE_DOWNLOAD_SERVO_ERROR=0x0015,

        /// <summary>
        /// 不明な例外
        /// </summary>
        ERR_PRM_FILE_UNKNOWN_EXEPTION=4096, 
    }


    #region パラメータ通信のDLL仕様定義

    #region Enum
    
    /// <summary>
    /// 指令情報
    /// </summary>
    public enum SetCommandInfo : uint
    {
        /// <summary>
        /// キャンセル
        /// </summary>
        Cancel = 0x00,

        /// <summary>
        /// 完了
        /// </summary>
        Complete = 0x01

    }
    #endregion Enum

    #endregion パラメータ通信のDLL仕様定義
}
