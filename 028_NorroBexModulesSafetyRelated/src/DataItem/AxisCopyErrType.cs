namespace NorroBex.Modules.SafetyRelated.DataItem
{
    /// <summary>
    /// 軸編集コピー機能　エラータイプ -> サーボ、安全機能の編集シーンでコピーのみ使用する
    /// </summary>
    public enum AxisCopyErrType
    {
        /// <summary>
        /// Stored data size does not fit the target axis.
        /// </summary>
        Err_DataSize,
        /// <summary>
        /// Value is outside the target axis's allowed range.
        /// </summary>
        Err_OutofRange,
    };

    /// <summary>
    /// データサイズエラー時の処理方法
    /// ・詳細
    /// 　事前確認　＝＞　貼り付けを行う前に切替画面を挟んで、スキップするかどうかをユーザーに確認
    /// 　事後確認　＝＞　貼り付けを行った後に一覧にスキップした軸を表示して、いつ確認してもいいという状態
    /// 　無視　＝＞　貼り付けを行う前に切替画面を挟んで、スキップするかどうかをユーザーに確認し選択した結果を継続して使用（切替画面は出さない）
    /// </summary>
    public enum DataSizeErrOptType
    {
        /// <summary>
        /// 事前確認
        /// </summary>
        PriorConf,

        /// <summary>
        /// 事後確認
        /// </summary>
        PostConf,

        /// <summary>
        /// 無視
        /// </summary>
        NotConf,
    };

    /// <summary>
    /// レンジ外エラー時の処理
    /// ・詳細：
    ///　 事前確認　＝＞　貼り付けを行う前に切替画面を挟んで、スキップするかどうかをユーザーに確認
    ///　 上書き確認　＝＞　貼り付けを行った後に一覧に上書きした軸を表示して、いつ確認してもいいという状態
    ///　 スキップ　＝＞　貼り付けを行った後に一覧にスキップした軸を表示して、いつ確認してもいいという状態
    ///　 無視　＝＞　貼り付けを行う前に切替画面を挟んで、上書きもしくはスキップするかどうかをユーザーに確認し選択した結果を継続して使用（切替画面は出さない）
    /// </summary>
    public enum OutOfRengeErrOptType
    {
        /// <summary>
        /// 事前確認
        /// </summary>
        PriorConf,

        /// <summary>
        /// 上書き
        /// </summary>
        Overwrite,

        /// <summary>
        /// スキップ
        /// </summary>
        Skip,

        /// <summary>
        /// 無視
        /// </summary>
        Whenever,
    };

    /// <summary>
    ///	メニュー項目ＩＤ定義
    /// </summary>
    public enum MenuItemID
    {
        /// <summary>
        /// コピー
        /// </summary>
        CellMenu_Copy,

        /// <summary>
        /// 貼り付け
        /// </summary>
        CellMenu_Paste
    };
}
