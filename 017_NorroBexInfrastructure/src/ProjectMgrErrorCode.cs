namespace NorroBex.Infrastructure {
    /// <summary>
    /// プロジェクトエラーコード
    /// </summary>
    public enum ProjectMgrErrorCode : uint {
        /// <summary>
        /// 正常終了
        /// </summary>
        OK = 0x00000000,
        /// <summary>
        /// プロジェクトが既に開かれている時新規作成を行った場合
        /// </summary>
        ERR_PROJECT_OPENED = 0x00000001,
        /// <summary>
        /// プロジェクト名が無い場合
        /// </summary>
        ERR_PROJECT_NONAME = 0x00000002,
        /// <summary>
        /// プロジェクトが存在しない
        /// </summary>
        ERR_PROJECT_NOTEXIST = 0x00000003,
        /// <summary>
        /// プロジェクトを開いていない
        /// </summary>
        ERR_PROJECT_NOTOPENED = 0x00000004,
        /// <summary>
        /// プロジェクト名が同一名である
        /// </summary>
        ERR_PROJECT_EXISTSAME = 0x00000005,
        /// <summary>
        /// プロジェクトが未保存
        /// </summary>
        ERR_PROJECT_NOTSAVED = 0x00000006,
        /// <summary>
        /// テンポラリフォルダを開いていない
        /// </summary>
        ERR_PROJECT_NOTEMPFOLDER = 0x00000007,
        /// <summary>
        /// 軸数が256軸を越えた場合
        /// </summary>
        ERR_PROJECT_TOTALAXISOVER = 0x00000008,
        /// <summary>
        /// プロジェクトが使用されている
        /// </summary>
        ERR_PROJECT_INUSE = 0x00000009,
        /// <summary>
        /// プロジェクト名が長すぎる
        /// </summary>
        ERR_PROJECT_TOOLONGNAME = 0x0000000A,
        /// <summary>
        /// その他エラー
        /// </summary>
        ERR_PROJECT_OTHER = 0x0000000B

    }

    /// <summary>
    /// プロジェクト管理情報
    /// </summary>
    public enum ProjectMgrStatus : uint {
        /// <summary>
        /// 未オープン状態
        /// </summary>
        NOT_OPEN = 0x0000,
        /// <summary>
        /// プロジェクトオープン－状態
        /// </summary>
        OPEN_SAVED = 0x0001,
        /// <summary>
        /// プロジェクトオープン－未保存状態
        /// </summary>
        OPEN_NOTSAVE = 0x0002
    }
}
