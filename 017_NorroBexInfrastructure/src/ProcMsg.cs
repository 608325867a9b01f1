namespace NorroBex.Infrastructure
{
    /// <summary>
    /// SigmaのWindowsメッセージ
    /// </summary>
    public static class ProcMsg
    {
        //--- 共通メッセージ
        /// <summary>Signaベースメッセージ</summary>
        public const uint SWMSG_BASE = 0x00001000;
        /// <summary>Signaブロードキャスト</summary>
        public const uint SWMSG_BROADCAST = 0x00001001;
        /// <summary>Signaアプリケーション終了</summary>
        public const uint SWMSG_APPLICATION_END = 0x00001002;

        //--- Signa* Win⇒Motion Programmerへの送信メッセージ
        /// <summary>機能終了送信</summary>
        public const uint SWMSG_SWFUNCTION_END = 0x00001003;
        /// <summary>Signa*win+⇒プログラマ SVPファイル書込み要求</summary>
        public const uint SWMSG_SVPFILE_WRITE_REQ = 0x00001004;
        /// <summary>Signa*win+⇒プログラマ 取消時、SVPファイル戻し要求</summary>
        public const uint SWMSG_SVPFILE_SAVE_REQ = 0x00001005;
        /// <summary>Signa*Win+⇒プログラマ SVP詳細情報設置終了</summary>
        public const uint SWMSG_SVPDETAILINFO_SET_END = 0x00001006;
        /// <summary>Signa*Win⇒プログラマ SVPから設定情報取得要求</summary>
        public const uint SWMSG_GETREFUNITINFO_REQ = 0x00001007;
        /// <summary>Signa*Win⇒プログラマ SVPから自動再設定情報取得要求</summary>
        public const uint SWMSG_GETAUTOREFPRMINFO_REQ = 0x00001008;
        /// <summary>Signa*Win⇒プログラマ 自動再設定値の更新要求</summary>
        public const uint SWMSG_AUTOREFPRM_UPDATE_REQ = 0x00001009;
        /// <summary>Signa*Win⇒プログラマ CTRLファイル定数の保存要求</summary>
        public const uint SWMSG_CTRLSAVEVALUE_REQ = 0x0000100A;
        /// <summary> Signa*win ⇒ MPE プログラマ パラメータ変換要求</summary>
        public const uint SWMSG_CONVERTSVPTOUSERS_REQ = 0x0000100B;
        /// <summary>プロジェクトオープン要求</summary>
        public const uint SWMSG_OPENMPEPROJECT_REQ = 0x0000100C;
        /// <summary>軸追加要求</summary>
        public const uint SWMSG_ADDAXIS_REQ = 0x0000100D;
        /// <summary> Signa*win ⇒ MPE プログラマ パラメータ変換完了</summary>
        public const uint SWMSG_CONVERTSVPTOUSERS_END = 0x0000100E;
        /// <summary>プロジェクトファイルを開けるかチェック要求</summary>
        public const uint SWMSG_CHECKPROJECTFILE_REQ = 0x0000100F;

        //--- Motion ProgrammerからSigma*Winへの送信メッセージ
        /// <summary>MPEベースメッセージ</summary>
        public const uint MCMSG_BASE = 0x00002000;
        /// <summary>MPEブロードキャスト</summary>
        public const uint MCMSG_BROADCAST = 0x00002001;
        /// <summary>MPEアプリケーション終了</summary>
        public const uint MCMSG_APPLICATION_END = 0x00002002;
        /// <summary>Signa*win接続要求</summary>
        public const uint MCMSG_CONNECT_REQ = 0x00002003;
        /// <summary>速度加速度設定依頼</summary>
        public const uint MCMSG_SWFUNCTION_REQ = 0x00002004;
        /// <summary>Signa*Win機能状認識確認</summary>
        public const uint MCMSG_SWPROCSTATE_CHK = 0x00002005;
        /// <summary>軸表示状態確認</summary>
        public const uint MCMSG_AXISDISP_CHK = 0x00002006;
        /// <summary>Signa*Win⇒Manual SVP詳細情報表示要求</summary>
        public const uint MCMSG_SVPDETAILINFO_SHOW_REQ = 0x00002007;
        /// <summary>Signa*Win⇒プログラマ 軸番号情報からコンポーネントIDを取得</summary>
        public const uint MCMSG_AXISCOMPID_REQ = 0x00002008;
        /// <summary>プロセス間通信開始要求</summary>
        public const uint MCMSG_PROCESSCOM_START_REQ = 0x00002009;
        /// <summary>速度加速度設定依頼</summary>
        public const uint MCMSG_REFUNITINFO_NOTICE = 0x0000200A;
        /// <summary>速度加速度設定依頼</summary>
        public const uint MCMSG_AUTOREFPRMINFO_NOTICE = 0x0000200B;
        /// <summary>固定定数の変更通知</summary>
        public const uint MCMSG_FIXPARAM_CHANGE_NOTICE = 0x0000200C;
        /// <summary>ServoPackの削除要求</summary>
        public const uint MCMSG_DELETESERVOPACK_REQ = 0x0000200D;
        /// <summary>機能実行確認</summary>
        public const uint MCMSG_ISFUNCEXECUTE_REQ = 0x0000200E;
        /// <summary>論理軸のパラメータ画面表示依頼</summary>
        public const uint MCMSG_LOGICALNAMEUPDATE_NOTICE = 0x0000200F;
        /// <summary>セキュリティチェック要求</summary>
        public const uint MCMSG_SECURITYCHECK_REQ = 0x00002014;
    }
}
