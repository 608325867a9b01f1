/*
 * Holds the component id, parameter id, class flag, class number and a replacement unit for one
 * parameter. The class overrides no equality, so two keys with equal fields are still different
 * objects under default comparison.
 */
namespace NorroBex.Modules.CDOMonitor.DataItem
{
    public class ItemParameterKey
    {
        #region プロパティ
        /// <summary>
        /// コンポーネントIDプロパティ
        /// </summary>
        public uint CompornentId { get; set; }

        /// <summary>
        /// パラメータIDプロパティ
        /// </summary>
        public long ParameterId { get; set; }

        /// <summary>
        /// 定数クラスフラグプロパティ
        /// </summary>
        public bool ClassFlg { get; set; }

        /// <summary>
        /// 定数クラス番号プロパティ
        /// </summary>
        public long ClassNo { get; set; }

        /// <summary>
        /// 変更時上書きする単位プロパティ
        /// </summary>
        public string Unit { get; set; }

        #endregion プロパティ

        #region メソッド

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public ItemParameterKey() { }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public ItemParameterKey(uint compornentId, long parameter_id, bool class_flg, long class_no, string unit)
        {
            // The arguments are copied as given, without validation. A null unit stays null.
            this.CompornentId = compornentId;
            this.ParameterId = parameter_id;
            this.ClassFlg = class_flg;
            this.ClassNo = class_no;
            this.Unit = unit;
        }

        #endregion メソッド
    }
}
