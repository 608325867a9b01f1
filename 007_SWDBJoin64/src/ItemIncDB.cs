using System.Collections.Generic;

#if NORROBEX
namespace NorroBex.Functions.Jaltavia {
#else
namespace SWDBJoin64 {
#endif

    /// <summary>
    /// EDBデータのデータベースに挿入用アイテム
    /// </summary>
    public class ItemIncDB {


        /// <summary>
        ///　更新キー
        /// </summary>
        public string UpdateKey { get; set; }

        /// <summary>
        /// サーボＩＤ
        /// </summary>
        public int Servo_id { get; set; }

        /// <summary>
        /// オプションＩＤ
        /// </summary>
        public int Option_id { get; set; }

        /// <summary>
        /// オプション種別
        /// </summary>
        public int Option_type { get; set; }

        /// <summary>
        /// YMODＩＤ
        /// </summary>
        public int Ymod_id { get; set; }

        /// <summary>
        /// YMOD種別
        /// </summary>
        public int Ymod_type { get; set; }

        /// <summary>
        /// DB種別
        /// </summary>
        public int Db_type { get; set; }

        /// <summary>
        /// 専用ＬＡＮＧＵＡＧＥＩＤリスト
        /// </summary>
        public List<int> Lang_idList { get; set; }

        /// <summary>
        /// データ作成日
        /// </summary>
        public string Db_date { get; set; }

        /// <summary>
        /// サポート対象機種
        /// </summary>
        public string Disp_str { get; set; }

        /// <summary>
        /// リリースツールバージョン
        /// </summary>
        public string Tool_ver { get; set; }

        /// <summary>
        /// コンビネーション数
        /// </summary>
        public uint Combination_num { get; set; }

        /// <summary>
        /// コンビネーションＩＤリスト
        /// </summary>
        public List<int> Combi_idList { get; set; }

        /// <summary>
        /// コンビネーションバージョンリスト
        /// </summary>
         public List<int> Combi_verList { get; set; }

        /// <summary>
        /// ステータス
        /// </summary>
        public SupportModelStatus Status_id { get; set; }

        /// <summary>
        /// 仕向地定義ＩＤ
        /// </summary>
        public int Country_Def_id { get; set; }


        /// <summary>
        /// コンストラクタ
        /// </summary>
        public ItemIncDB() {
            // Every string and list starts empty instead of null, so callers can append or compare
            // without null checks.
            this.UpdateKey = string.Empty;
            this.Db_date = string.Empty;
            this.Disp_str = string.Empty;
            this.Tool_ver = string.Empty;
            this.Servo_id = 0;
            this.Option_id = 0;
            this.Option_type = 0;
            this.Ymod_id = 0;
            this.Ymod_type = 0;
            this.Db_type = 0;
            this.Combination_num = 0;
            // The status starts at Rule, not at the enum's default value.
            this.Status_id = SupportModelStatus.Rule;
            // Lang_idList, Combi_idList and Combi_verList are separate lists. Nothing here ties
            // the length of the combination lists to Combination_num.
            this.Lang_idList = new List<int>();
            this.Combi_idList = new List<int>();
            this.Combi_verList = new List<int>();
            this.Country_Def_id = 0;
        }

    }
}
