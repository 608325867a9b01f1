namespace NorroBex.Infrastructure
{
    /// <summary>
    /// 初期化異常時のステータスを格納する
    /// </summary>
    public enum InitializeERRStatus : uint
    {
        /// <summary>
        /// 正常
        /// </summary>
        Initialize_OK = 0x00000000,
        /// <summary>
        /// DBFilesInit　 既に定義ファイルあり
        /// </summary>
        DBFilesInit_AddExist = 0x00000001,
        /// <summary>
        /// DBFilesInit　 定義ファイル追加エラー 
        /// </summary>
        DBFilesInit_AddErr=0x00000002,
        /// <summary>
        /// DBFilesInit　 定義ファイルバックアップ
        /// </summary>
        DBFilesInit_AddBK=0x00000004,
        /// <summary>
        /// DBFilesInit　 定義ファイル異常
        /// </summary>
        DBFilesInit_Err=0x00000008,
        /// <summary>
        /// C1SwInitialize_F7代替　IF  
        /// </summary>
        SwInitializeF7IF = 0x00000010
    };
}
