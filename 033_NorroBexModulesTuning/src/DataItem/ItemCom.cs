/*
 * Provides two plain data holders for the tuning module. ItemCom is a set of public fields used
 * together across the tuning wizard: a backup of the move distance, motor type and travel range,
 * advanced-tuning condition and move structures, parameter lists for the current set and for the
 * set taken when adjustment starts, progress and execution status codes, flags for which functions
 * were started, cancelled or closed, and integer tab-selection indicators. It has no logic, so
 * every link between its fields, such as an array and its count, is kept by the code that writes
 * them. ItemDengerNote carries the text, title color and head visibility of one caution note.
 */
using NorroBex.Infrastructure.Interfaces;

namespace NorroBex.Modules.Tuning.DataItem
{
    public class ItemCom
    {
        public int     m_MoveDistanceBk    = 0;                                                                    //移動量待避(100[%]のデータ)
        public string  m_delDescrptId      = string.Empty;                                                         //メッセージダイアログボックスが開いたときに押されたボタン
        public bool    m_bFCUsage          = false;                                                                //FriCan=ON or OFF
        public uint    m_inertiaId         = 0;                                                                    // モータの負荷慣性(荷重バランス)
        public ushort  m_intMotorType      = 0;                                                                    //モータ種別(ビット0(回転型)かビット1(リニアタイプ))
        /// <summary>
        /// Both range bounds start at 0, so an unfilled instance describes a range whose minimum
        /// equals its maximum.
        /// </summary>
        public int     m_intRangeMax       = 0;                                                                    // 移動範囲(最大位置)
        public int     m_intRangeMin       = 0;                                                                    // 移動範囲(最小位置)
        public EvlavanServoADVTUNE2_CONDITION m_condition;                                                       //ADV Type2 Condition
        public EvlavanServoADVTUNE2_MOVEINFO m_MoveInfo;                                                         //ADV Type2 Move Information
        public EvlavanServoAATEX_CONDITION m_conditionAatex;                                                     //Advanced Autotuning (AATEX)
        public EvlavanServoPRMINFO m_prmInfo;                                                                    //パラメータ情報(パラメータ名称など)
        public EvlavanServoPRMINFO m_prmInertiaInfo;                                                             //慣性パラメータ情報

        /// <summary>
        /// Both condition records start null. Whoever reads them must assign one first, for example
        /// built with the int constructor of ItemAdvTuneSetteingData so that Condition and Move
        /// exist.
        /// </summary>
        public ItemAdvTuneSetteingData m_SvSettingCondition = null;                     //設定変更画面(Condition)
        public ItemAdvTuneSetteingData m_SvRegisterCondition = null;                    //登録更新画面(Condition)

        #region
        //SigmaWizardPlus.cs
        public int m_progressStatus = 0;                                                //現在の処理ステータス。プログレスバーの制御にも使用
        /// <summary>
        /// These are independent ints next to m_progressStatus, and nothing in this class links
        /// their values, so setting one leaves the others unchanged.
        /// </summary>
        public int m_execStatus = 0;                                                    //現在の処理ステータス(ローカルのみで使用)
        public int m_execPrgJogStatus = 0;                                              //現在の処理ステータス(ローカルのみで使用)
        #endregion

        /// <summary>
        /// The m_Old fields form a second set beside m_SvPacPrmList, m_PrmIdList and m_prmNum. This
        /// class does not keep any array in step with its count, so whoever fills an array must
        /// also set the matching count.
        /// </summary>
        public ItemSvPackPrm[] m_SvPacPrmList = null;                                   //サーボパラメータ取得データ
        public ItemSvPackPrm[] m_OldSvPacPrmList = null;                                //調整開始時点の取得データ
        public uint[] m_OldPrmIdList = null;                                            //調整開始時点の取得パラメータ
        public uint m_prmNum = 0;                                                       //取得したパラメータ数
        public uint m_OldprmNum = 0;                                                    //調整開始時点の取得したパラメータ数
        public uint[] m_PrmIdList = null;                                               //調整開始時点の取得パラメータ

        #region
        //SigmaWizardPlus.xaml.cs
        public bool m_BeginAdv2Flg = false;                                             //Wizard起動有りフラグ(パラメータ読み取りと併用)
        /// <summary>
        /// The start flags for the wizard, auto-tuning and program jog are separate bools, and all
        /// are false at construction.
        /// </summary>
        public bool m_BeginAatexFlg = false;                                            //自動チューニング有りフラグ(パラメータ読み取りと併用)
        public bool m_BeginPrgJogFlg = false;                                           //プログラムJOG有りフラグ(パラメータ読み取りと併用)
        public bool m_bNctV = false;                                                    //2,3,4,6未満(ソフト1.002以前)フラグ
        /// <summary>
        /// The cancel and close flags start false and are not cleared by anything in this class
        /// once set.
        /// </summary>
        public bool m_CancelFlg = false;                                                //キャンセル時の動作フラグ
        public bool m_CloseFlg = false;                                                 //閉じる時の動作フラグ
        public bool m_AutoAjustInitSetting = false;                                     //自動調整変更点保持
        #endregion

        #region
        //モード切り替え制御(見え方切り替え)
        //自動調整関連変数
        public int m_EstimateView = 0;                                                  //「ゲイン切り替え」タブが選択しているか
        /// <summary>
        /// These tab indicators are ints starting at 0, not bools, so a caller may store more than
        /// two states in them.
        /// </summary>
        public int m_RealEstimateView = 0;                                              //「変更点取得」タブが選択しているか
        public int m_OneParaView = 0;                                                   //「単発機能」タブが選択しているか
        public int m_GainSWView = 0;                                                    //「中高域ゲイン見積」タブが選択しているか
        #endregion
    }

    /// <summary>
    /// Holds the display data for one caution note: a head line whose visibility can be switched, a
    /// title with its own font brush, and the note text.
    /// </summary>
    public class ItemDengerNote
    {
        public string DNGTitleHead { get; set; }                                        // 注意事項ヘッド
        public System.Windows.Visibility VisibilityTitleHead { get; set; }              // タイトルヘッドの表示制御
        public string DNGTitle { get; set; }                                            // 注意事項タイトル
        public System.Windows.Media.Brush DNGTitleForeground { get; set; }              //注意事項タイトルフォントカラー
        public string DNGNote { get; set; }                                             // 注意事項

        public ItemDengerNote()
        {
            DNGTitleHead = string.Empty;
            // Collapsed removes the head from layout entirely, so the title moves up until
            // VisibilityTitleHead is set to Visible.
            VisibilityTitleHead = System.Windows.Visibility.Collapsed;
            DNGTitleHead = string.Empty;
            // Brushes.Red is a shared frozen brush, so changing the title color means assigning a
            // new brush, not modifying this one.
            DNGTitleForeground = System.Windows.Media.Brushes.Red;
            DNGNote = string.Empty;
        }
    }
}
