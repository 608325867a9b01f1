using NorroBex.Modules.SystemTuning.DataItem;
using System.Collections.Generic;
namespace NorroBex.Modules.SystemTuning.Interfaces
{
    /// <summary>
    /// 「SERVO_SYS_CTRL_CLASS_ID」のデータアクセス処理を定義するインターフェースです。
    /// </summary>
    public interface ISystemTuningDataModel
    {
        /// <summary>
        /// SystemTuning軸情報取得要求処理を行います。
        /// </summary>
        /// <param name="compId">SERVO_COMPを指定します。</param>
        /// <returns >SystemTuning軸情報</returns>
        ItemSystemTuningAxis GetSystemTuningAxis(uint compId);
        /// <summary>
        /// ゲイン自動更新設定確認要求処理を行います。
        /// </summary>
        /// <param name="compId">SERVO_COMPを指定します。</param>
        /// <param name="bDisp">False: 白、True: 赤</param>
        /// <param name="setError">メッセージダイアログを表示するフラグ</param>
        /// <returns>True：成功、 False：失敗</returns>
        bool CheckSettingAutoGain(uint compId ,ref bool bDisp,bool setError = true);

        /// <summary>
        /// 共振抑制実行設定確認要求処理を行います。
        /// </summary>
        /// <param name="compId">SERVO_COMPを指定します。</param>
        /// <param name="bDisp">False: 白、True: 赤</param>
        /// <param name="setError">メッセージダイアログを表示するフラグ</param>
        /// <returns>True：成功、 False：失敗</returns>
        bool CheckSettingTuningress(uint compId, ref bool bDisp, bool setError = true);

        /// <summary>
        /// 共振抑制情報取得要求処理を行います。
        /// </summary>
        /// <param name="compId">SERVO_COMPを指定します。</param>
        ///<param name="icaw">共振要因対策策定結果構造体</param>
        /// <param name="setError">メッセージダイアログを表示するフラグ</param>
        /// <returns>True：成功、 False：失敗</returns>
        bool GetSettingTuningress(uint compId, ItemCauseAndWorkaround icaw, bool setError = true);

        /// <summary>
        /// 偏差カウンタ値低減機能設定情報取得要求(通常用)処理を行います。
        /// </summary>
        /// <param name="axisInfo">SystemTuning軸情報</param>
        /// <param name="setError">メッセージダイアログを表示するフラグ</param>
        /// <returns>True：成功、 False：失敗</returns>
        bool GetSettingDeviationLess(ItemSystemTuningAxis axisInfo, bool setError = true);

        /// <summary>
        /// 偏差カウンタ値低減機能設定（OFF時）処理を行います。
        /// </summary>
        /// <param name="axisInfo">SystemTuning軸情報</param>
        /// <param name="setError">メッセージダイアログを表示するフラグ</param>
        /// <returns>True：成功、 False：失敗</returns>
        bool SetSettingDeviationLessOFF(ItemSystemTuningAxis axisInfo, bool setError = true);

        /// <summary>
        /// 偏差カウンタ値低減機能設定（ON時）処理を行います。
        /// </summary>
        /// <param name="axisInfo">SystemTuning軸情報</param>
        /// <param name="setError">メッセージダイアログを表示するフラグ</param>
        /// <returns>True：成功、 False：失敗</returns>
        bool SetSettingDeviationLessON(ItemSystemTuningAxis axisInfo,bool setError = true);

        /// <summary>
        /// 補償機能切り替え情報(通常モード用)取得要求処理を行います。
        /// </summary>
        /// <param name="axisInfo">SystemTuning軸情報</param>
        /// <param name="setError">メッセージダイアログを表示するフラグ</param>
        /// <returns>True：成功、 False：失敗</returns>
        bool GetCompensationSwitchInfo(ItemSystemTuningAxis axisInfo, bool setError = true);

        /// <summary>
        /// 補償機能切り替え(通常モード用)項目設定要求処理を行います。
        /// </summary>
        /// <param name="axisInfo">SystemTuning軸情報</param>
        /// <param name="setError">メッセージダイアログを表示するフラグ</param>
        /// <returns>True：成功、 False：失敗</returns>
        bool SetCompensationSwitchSetting(ItemSystemTuningAxis axisInfo, bool setError = true);

        /// <summary>
        /// ゲイン変更機能情報、ゲル抜け補正機能取得要求処理を行います。
        /// </summary>
        /// <param name="axisInfo">SystemTuning軸情報</param>
        /// <param name="setError">メッセージダイアログを表示するフラグ</param>
        /// <returns>True：成功、 False：失敗</returns>
        bool GetAutoGainChangeInfo(ItemSystemTuningAxis axisInfo, bool setError = true);

        /// <summary>
        /// ゲイン変更機能情報、ゲル抜け補正機能設定要求処理を行います。
        /// </summary>
        /// <param name="axisInfo">SystemTuning軸情報</param>
        /// <param name="setError">メッセージダイアログを表示するフラグ</param>
        /// <returns>True：成功、 False：失敗</returns>
        bool SetAutoGainChangeSetting(ItemSystemTuningAxis axisInfo, bool setError = true);

        /// <summary>
        /// フィードフォワードフィルタ情報取得要求処理を行います。
        /// </summary>
        /// <param name="axisInfo">SystemTuning軸情報</param>
        /// <returns>True：成功、 False：失敗</returns>
        bool GetFeedFowordInfo(ItemSystemTuningAxis axisInfo);

        /// <summary>
        /// 外部フィードフォワードローパスフィルタ(ON時)設定要求処理を行います。
        /// </summary>
        /// <param name="axisInfo">SystemTuning軸情報</param>
        /// <param name="setError">メッセージダイアログを表示するフラグ</param>
        /// <returns>True：成功、 False：失敗</returns>
        bool SetFeedFowordSetting(ItemSystemTuningAxis axisInfo, bool setError = true);

        /// <summary>
        /// モータ共振条件変更実行設定確認要求処理を行います。
        /// </summary>
        /// <param name="compId">SERVO_COMPを指定します。</param>
        /// <param name="bDisp">False: 白、True: 赤</param>
        /// <returns>True：成功、 False：失敗</returns>
        bool CheckSettingMotorress(uint compId, ref bool bDisp);


        /// <summary>
        /// 1パラ開始要求処理を行います。
        /// </summary>
        /// <param name="compId">SERVO_COMPを指定します。</param>
        /// <param name="setError">メッセージダイアログを表示するかどうか</param>
        /// <returns>True：成功、 False：失敗</returns>
        bool OneParaBegin(uint compId, bool setError = true);

        /// <summary>
        /// 1パラ実行終了要求処理を行います。
        /// </summary>
        /// <param name="compId">SERVO_COMPを指定します。</param>
        /// <param name="setError">メッセージダイアログを表示するかどうか</param>
        /// <returns>True：成功、 False：失敗</returns>
        bool OneParaEnd(uint compId, bool setError = true);

        /// <summary>
        /// チューニングモード情報取得要求処理を行います。
        /// </summary>
        /// <param name="axisInfo">SystemTuning軸情報</param>
        /// <param name="setError">メッセージダイアログを表示するかどうか</param>
        /// <returns>True：成功、 False：失敗</returns>
        bool GetTuningMode(ItemSystemTuningAxis axisInfo, bool setError = true);

        /// <summary>
        /// フィルタタイプ情報取得要求処理を行います。
        /// </summary>
        /// <param name="axisInfo">SystemTuning軸情報</param>
        /// <param name="setError">メッセージダイアログを表示するかどうか</param>
        /// <returns>True：成功、 False：失敗</returns>
        bool GetFilterType(ItemSystemTuningAxis axisInfo, bool setError = true);

        /// <summary>
        /// 共振抑制実行設定(トルク制御時)確認要求処理を行います。
        /// </summary>
        /// <param name="compId">SERVO_COMPを指定します。</param>
        /// <param name="bTrqCtrl">False: 白、True: 灰色</param>
        /// <param name="setError">メッセージダイアログを表示するフラグ</param>
        /// <returns>True：成功、 False：失敗</returns>
        bool CheckSettingTRQ(uint compId, ref bool bTrqCtrl, bool setError = true);

        /// <summary>
        /// 共振抑制実行設定(位置制御以外)確認要求処理を行います。
        /// </summary>
        /// <param name="compId">SERVO_COMPを指定します。</param>
        /// <param name="bPosiCtrl">False: 白、True: 灰色</param>
        /// <returns>True：成功、 False：失敗</returns>
        bool CheckSettingPOSI(uint compId, ref bool bPosiCtrl);

        /// <summary>
        /// 摩擦の状態取得要求処理を行います。
        /// </summary>
        /// <param name="axisInfo">SystemTuning軸情報</param>
        /// <param name="setError">メッセージダイアログを表示するフラグ</param>
        /// <returns>True：成功、 False：失敗</returns>
        bool GetFriction(ItemSystemTuningAxis axisInfo, bool setError = true);

        /// <summary>
        /// 慣性モーメント比情報取得要求処理を行います。
        /// </summary>
        /// <param name="axisInfo">SystemTuning軸情報</param>
        /// <returns>True：成功、 False：失敗</returns>
        bool GetInertia(ItemSystemTuningAxis axisInfo);

        /// <summary>
        /// 速度制御補正情報取得要求処理を行います。
        /// </summary>
        /// <param name="axisInfo">SystemTuning軸情報</param>
        /// <param name="setError">メッセージダイアログを表示するフラグ</param>
        /// <returns>True：成功、 False：失敗</returns>
        bool GetNctV(ItemSystemTuningAxis axisInfo, bool setError = true);

        /// <summary>
        /// 機械モデル追従情報取得要求処理を行います。
        /// </summary>
        /// <param name="axisInfo">SystemTuning軸情報</param>
        /// <param name="setError">メッセージダイアログを表示するフラグ</param>
        /// <returns>True：成功、 False：失敗</returns>
        bool GetModelFollow(ItemSystemTuningAxis axisInfo,bool setError = true);

        /// <summary>
        /// 共振抑制切り替え情報(レベル数指定)取得要求処理を行います。
        /// </summary>
        /// <param name="axisInfo">SystemTuning軸情報</param>
        /// <param name="setError">メッセージダイアログを表示するフラグ</param>
        /// <returns>True：成功、 False：失敗</returns>
        bool GetTuningRessNibbleSwitchInfo(ItemSystemTuningAxis axisInfo, bool setError = true);

        /// <summary>
        /// 負荷イナーシャ大変動補正無効(OFF時)情報取得要求処理を行います。
        /// </summary>
        /// <param name="axisInfo">SystemTuning軸情報</param>
        /// <returns>True：成功、 False：失敗</returns>
        bool GetDmp1PrmOFF(ItemSystemTuningAxis axisInfo);

        /// <summary>
        /// 1パラ制御値情報取得要求処理を行います。
        /// </summary>
        /// <param name="axisInfo">SystemTuning軸情報</param>
        /// <param name="setError">メッセージダイアログを表示するフラグ</param>
        /// <returns>True：成功、 False：失敗</returns>
        bool GetOneParaValue(ItemSystemTuningAxis axisInfo, bool setError = true);

        /// <summary>
        ///  選択設定(共振抑制実行設定)設定要求処理を行います。
        /// </summary>
        /// <param name="axisInfo">SystemTuning軸情報</param>
        /// <param name="dataErr">警告情報</param>
        /// <param name="setError">メッセージダイアログを表示するフラグ</param>
        /// <returns>True：成功、 False：失敗</returns>
        bool StartTuningSetting(ItemSystemTuningAxis axisInfo, ref uint dataErr, bool setError = true);

        /// <summary>
        /// 選択設定(モード)設定（共振抑制用）要求処理を行います。
        /// </summary>
        /// <param name="axisInfo">SystemTuning軸情報</param>
        /// <param name="setError">メッセージダイアログを表示するフラグ</param>
        /// <returns>True：成功、 False：失敗</returns>
        bool StartTuningModeSetting(ItemSystemTuningAxis axisInfo, bool setError = true);

        /// <summary>
        /// 選択設定(MODE_OFF)設定（共振抑制用）要求処理を行います。
        /// </summary>
        /// <param name="axisInfo">SystemTuning軸情報</param>
        /// <param name="setError">メッセージダイアログを表示するフラグ</param>
        /// <returns>True：成功、 False：失敗</returns>
        bool ReSetOneParaMode(ItemSystemTuningAxis axisInfo, bool setError = true);

        /// <summary>
        /// 選択設定(共振抑制実行設定)設定（終了）要求処理を行います。
        /// </summary>
        /// <param name="axisInfo">SystemTuning軸情報</param>
        /// <param name="setError">メッセージダイアログを表示するフラグ</param>
        /// <returns>True：成功、 False：失敗</returns>
        bool StopTuningSetting(ItemSystemTuningAxis axisInfo, bool setError = true);

        /// <summary>
        /// 選択設定(共振抑制実行設定)設定（終了）2要求処理を行います。
        /// </summary>
        /// <param name="axisInfo">SystemTuning軸情報</param>
        /// <param name="setError">メッセージダイアログを表示するフラグ</param>
        /// <returns>True：成功、 False：失敗</returns>
        bool StopTuningSetting2(ItemSystemTuningAxis axisInfo, bool setError = true);

        /// <summary>
        /// 手動ノッチレベル設定・補正切り替え(スピードバイアスとスピードフィードバック専用手動ノッチ)要求処理を行います。
        /// </summary>
        /// <param name="compId">SERVO_COMPを指定します。</param>
        /// <param name="ulLevel_FF">レベル数の指定(FF方向)</param>
        /// <param name="ulLevel_FB">レベル数の指定(FB方向)</param>
        /// <param name="usRedrawFlg">画面リフレッシュを行うフラグ</param>
        /// <param name="setError">メッセージダイアログを表示するフラグ</param>
        /// <returns>True：成功、 False：失敗</returns>
        bool SetLevelNctV(uint compId, uint ulLevel_FF, uint ulLevel_FB, ushort usRedrawFlg, bool setError = true);

        /// <summary>
        /// 手動ノッチレベル設定・補正切り替え(スピードバイアスとスピードフィードバック専用手動ノッチ以外)要求処理を行います。
        /// </summary>
        /// <param name="compId">SERVO_COMPを指定します。</param>
        /// <param name="ulLevel">レベル数の指定</param>
        /// <param name="usRedrawFlg">画面リフレッシュを行うフラグ</param>
        /// <param name="setError">メッセージダイアログを表示するフラグ</param>
        /// <returns>True：成功、 False：失敗</returns>
        bool SetLevel(uint compId, uint ulLevel, ushort usRedrawFlg, bool setError = true);

        /// <summary>
        /// レベル数の指定要求処理を行います。
        /// </summary>
        /// <param name="compId">SERVO_COMPを指定します。</param>
        /// <param name="ulLevel_FF">レベル数の指定(FF方向)</param>
        /// <param name="ulLevel_FB">レベル数の指定(FB方向)</param>
        /// <param name="usRedrawFlg">画面リフレッシュを行うフラグ</param>
        /// <param name="setError">メッセージダイアログを表示するフラグ</param>
        /// <returns>True：成功、 False：失敗</returns>
        bool SetLevel2(uint compId, uint ulLevel_FF, uint ulLevel_FB, ushort usRedrawFlg, bool setError = true);
        
        /// <summary>
        /// レベル数(速度制御補正)の指定要求処理を行います。
        /// </summary>
        /// <param name="axisInfo">SystemTuning軸情報</param>
        /// <param name="setError">メッセージダイアログを表示するフラグ</param>
        /// <returns>True：成功、 False：失敗</returns>
        bool SetTuningRessSetting(ItemSystemTuningAxis axisInfo, bool setError = true);

        /// <summary>
        /// 1パラ制御値の保存と終了処理を行います。
        /// </summary>
        /// <param name="compId">SERVO_COMPを指定します。</param>
        /// <param name="setError">メッセージダイアログを表示するフラグ</param>
        /// <returns>True：成功、 False：失敗</returns>
        bool OneParaSaveAndComplete(uint compId, bool setError = true);

        /// <summary>
        /// 1パラ制御値のノッチ取消処理を行います。
        /// </summary>
        /// <param name="compId">SERVO_COMPを指定します。</param>
        /// <param name="setError">メッセージダイアログを表示するフラグ</param>
        /// <returns>True：成功、 False：失敗</returns>
        bool OneParaNotchCancel(uint compId, bool setError = true);

        /// <summary>
        /// 1パラ制御値の変更を取り消す要求処理を行います。
        /// </summary>
        /// <param name="axisInfo">SystemTuning軸情報</param>
        /// <param name="setError">メッセージダイアログを表示するフラグ</param>
        /// <returns>True：成功、 False：失敗</returns>
        bool OneParaDmp1PrmOFFCancel(ItemSystemTuningAxis axisInfo, bool setError = true);

        /// <summary>
        ///フィルタパラメータIDを取得処理を行います。
        /// </summary>
        /// <param name="axisInfo">SystemTuning軸情報</param>
        /// <param name="setError">メッセージダイアログを表示するフラグ</param>
        /// <returns>True：成功、 False：失敗</returns>
        bool GetPrmNotchFrequencyID(ItemSystemTuningAxis axisInfo, bool setError = true);

        /// <summary>
        /// 制御値ノッチチェック処理を行います。
        /// </summary>
        /// <param name="compId">SERVO_COMPを指定します。</param>
        /// <param name="status">共振点の有無</param>
        /// <param name="setError">メッセージダイアログを表示するフラグ</param>
        /// <returns>True：成功、 False：失敗</returns>
        bool OneParaCheckNotch(uint compId, ref ushort[] status, bool setError = true);

        /// <summary>
        /// 残留振動周波数ID取得要求処理を行います。
        /// </summary>
        /// <param name="compId">SERVO_COMPを指定します。</param>
        /// <param name="lFreqID">残留振動周波数ID</param>
        /// <param name="setError">メッセージダイアログを表示するフラグ</param>
        /// <returns>True：成功、 False：失敗</returns>
        bool GetResidualVibrationFrequencyMonId(uint compId, ref uint lFreqID, bool setError = true);

        /// <summary>
        /// ノッチ作成完了確認要求処理を行います。
        /// </summary>
        /// <param name="compId">SERVO_COMPを指定します。</param>
        /// <param name="lstatus">実行状態</param>
        /// <param name="ldata">最終的な状態</param>
        /// <param name="setError">メッセージダイアログを表示するフラグ</param>
        /// <returns>True：成功、 False：失敗</returns>
        bool GetNotchCompleteStatus(uint compId, ref uint lstatus, ref uint ldata, bool setError = true);

        /// <summary>
        /// 取得ノッチレベル数範囲(速度制御補正)を取得要求処理を行います。
        /// </summary>
        /// <param name="compId">SERVO_COMPを指定します。</param>
        /// <param name="levelFF">レベル数(FF方向)</param>
        /// <param name="levelFB">レベル数(FB方向)</param>
        /// <param name="setError">メッセージダイアログを表示するフラグ</param>
        /// <returns>True：成功、 False：失敗</returns>
        bool GetLevelRangeValueNctV(uint compId, ref ItemLevelRangeValue levelFF, ref ItemLevelRangeValue levelFB, bool setError = true);

        /// <summary>
        /// 取得ノッチレベル数取得要求(速度制御補正以外)処理を行います。
        /// </summary>
        /// <param name="compId">SERVO_COMPを指定します。</param>
        /// <param name="levelFF">レベル数(FF方向)</param>
        /// <param name="levelFB">レベル数(FB方向)</param>
        /// <param name="setError">メッセージダイアログを表示するフラグ</param>
        /// <returns>True：成功、 False：失敗</returns>
        bool GetLevelRangeValue2(uint compId, ref ItemLevelRangeValue levelFF, ref ItemLevelRangeValue levelFB, bool setError = true);

        /// <summary>
        /// 取得ノッチレベル数取得要求(プルダウンに表示する値) 処理を行います。
        /// </summary>
        /// <param name="compId">SERVO_COMPを指定します。</param>
        /// <param name="levelItem">プルダウンに表示させるノッチレベル数の値のリスト</param>
        /// <param name="setError">メッセージダイアログを表示するフラグ</param>
        /// <returns>True：成功、 False：失敗</returns>
        bool GetLevelRangeValue(uint compId, ref ItemLevelRangeValue levelItem,bool setError = true);

        /// <summary>
        /// 共振抑制切り替え情報(通常モード用)を作成
        /// </summary>
        /// <param name="axisInfo">SystemTuning軸情報</param>
        ///  <returns>共振抑制切り替え情報(通常モード用)</returns>
        List<ItemComboInfo> GetTuningModeItems(ItemSystemTuningAxis axisInfo);

        /// <summary>
        /// Builds the combo box entries for mechanism selection on the given servo component. It
        /// takes only a component ID, while GetTuningModeItems takes the full axis info. It returns
        /// the list directly, with no success flag and no setError switch, so a caller cannot tell
        /// a failed read from an empty result through this signature. Check the list contents
        /// before binding or indexing into it.
        /// </summary>
        List<ItemComboInfo> GetMechanismSelectionItems(uint compId);

        /// <summary>
        /// 1パラ制御値ノッチ作成完了の確認を取得
        /// </summary>
        /// <param name="compId">COMPONENT ID</param>
        /// <param name="status">1パラ制御値ノッチ作成状態</param>
        /// <param name="setError">メッセージダイアログを表示するフラグ</param>
        /// <returns>ErrorCode</returns>
        uint OneParaGetFFComplete(uint compId, ref uint status, bool setError = true);

        /// <summary>
        /// 切り替え情報(通常モード用)存在チェック
        /// </summary>
        /// <param name="compId">COMPONENT ID</param>
        /// <param name="tuningMode">CONTROL MODE</param>
        ///  <returns>存在フラグ</returns>
        bool ExistTuningModeParam(uint compId, uint tuningMode);


        /// <summary>
        /// サーボコンポーネントのステータスを取得して、サーボがつながっているかどうかをチェック
        /// </summary>
        /// <param name="compId">SERVO_COMPを指定します。</param>
        /// <returns>接続状態
        /// SERVO_CONNECT_NO
        /// SERVO_CONNECT_PROCESSING
        /// SERVO_CONNECT_OK
        /// SERVO_CONNECT_RESET_NECESSARY
        /// </returns>
        uint CheckConnectServo(uint compId);

        /// <summary>
        ///  制御ブロック図（速度制御）情報取得要求処理を行います。
        /// </summary>
        /// <param name="axisInfo">SystemTuning軸情報</param>
        /// <param name="setError">メッセージダイアログを表示するフラグ</param>
        /// <returns>True：成功、 False：失敗</returns>
        bool GetSpeedControl(ItemSystemTuningAxis axisInfo,  bool setError = true);

        /// <summary>
        ///  制御ブロック図（速度制御）設定要求処理を行います。
        /// </summary>
        /// <param name="axisInfo">SystemTuning軸情報</param>
        /// <param name="value">切換（0=切換なし、1=切換）</param>
        /// <param name="setError">メッセージダイアログを表示するフラグ</param>
        /// <returns>True：成功、 False：失敗</returns>
        bool WriteSpeedControl(ItemSystemTuningAxis axisInfo, uint value, bool setError = true);

        /// <summary>
        /// Connect接続中の機器かどうかをチェック
        /// </summary>
        ///  <returns>状態</returns>
        uint UpdateConnectUSBDevice();

        /// <summary>
        /// サーボコンポーネントのステータスを取得して、MPに対するソフトウェアリセットが必要になったかどうかを検出する。
        /// </summary>
        bool CheckMpMlinkResetNecessary(uint ServoCompId);

        /// <summary>
        /// サーボコンポーネントがMPに接続中に、
        /// servoのパラメータをMPにWriteAutoParam処理を行うための必要性をチェックする
        /// </summary>
        /// <param name="ServoCompId"></param>
        /// <returns></returns>
        bool CheckMPWriteAutoParamNecessary(uint ServoCompId);

        #region 電動用
        /// <summary>
        /// サーボステータスの取得要求処理を行います。(ソフトウェアリセット要求開始処理)
        /// </summary>
        /// <param name="compId">SERVO_COMPを指定します。</param>
        /// <returns>True：成功、 False：失敗</returns>
        bool SResetBegin(uint compId, bool setError = true);

        /// <summary>
        /// サーボ停止保持処理を行います。(ソフトウェアリセット要求処理)
        /// </summary>
        /// <param name="compId">SERVO_COMPを指定します。</param>
        /// <param name="setError">メッセージダイアログを表示するフラグ</param>
        /// <returns>True：成功、 False：失敗</returns>
        bool SResetEnd(uint compId, bool setError = true);

        /// <summary>
        /// ソフトウェアリセット実行要求処理を行います。
        /// </summary>
        /// <param name="compId">SERVO_COMPを指定します。</param>
        /// <param name="setError">メッセージダイアログを表示するフラグ</param>
        /// <returns>True：成功、 False：失敗</returns>
        bool SResetExecute(uint compId, bool setError = true);

        /// <summary>
        /// ソフトウェアリセット実行終了要求処理を行います。
        /// </summary>
        /// <param name="compId">SERVO_COMPを指定します。</param>
        /// <param name="lstatus">実行状態</param>
        /// <param name="ldata">最終的な状態</param>
        /// <param name="setError">メッセージダイアログを表示するフラグ</param>
        /// <returns>True：成功、 False：失敗</returns>
        bool SResetExecuteComplete(uint compId, ref uint lstatus, ref uint ldata, bool setError = true);
        #endregion
        
        /// <summary>
        /// サーボパラメータWrite要求を発行
        /// </summary>
        /// <param name="compId"></param>
        /// <returns>実行結果</returns>
        bool MPWriteAutoParam(uint compId, bool setError = true);

        /// <summary>
        /// サーボのエラー、ワーニング解除実行
        /// SFC_RESET_ERR_AND_WARN_EXECUTE
        /// </summary>
        /// <param name="compId"></param>
        /// <param name="setError"></param>
        /// <returns></returns>
        bool MPMechatroLinkReset(uint compId, bool setError = true);

        /// <summary>
        /// サーボステータスの取得要求を発行して、常にServo ON状態かどうかをチェックする。
        /// </summary>
        /// <param name="compId"></param>
        /// <param name="setError"></param>
        /// <returns>true: サーボオン状態</returns>
        bool GetServoOn(uint compId, bool setError = true);

        /// <summary>
        /// サーボがソフトウェアリセットの機能に対応しているかどうかをチェック
        /// </summary>
        /// <returns></returns>
        bool IsFunctionSupportSoftwareReset(uint servoCompId);
    }
}
