/*
 * Describes one bit field inside a parameter: its logical ID, bit position, bit width, initial
 * value and name. Equality and hashing cover all six properties, so two instances match only when
 * every field matches.
 */
using System;

namespace NorroBex.Modules.CDOMonitor.DataItem
{
    public class ItemParameterNibble : IEquatable<ItemParameterNibble>
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public ItemParameterNibble() { }
        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="parameter_id">パラメータID</param>
        /// <param name="nibble_data_id">ニブルパラメータ論理ID</param>
        /// <param name="pos">ビット位置</param>
        /// <param name="size">ビット幅</param>
        /// <param name="initial_value">初期値</param>
        /// <param name="nibble_name">ニブルパラメータ名称</param>
        public ItemParameterNibble(long parameter_id, long nibble_data_id, int pos, int size, long initial_value, string nibble_name)
        {
            ParameterId = parameter_id;
            NibbleDataId = nibble_data_id;
            Pos = pos;
            Size = size;
            InitialValue = initial_value;
            NibbleName = nibble_name;
        }

        /// <summary>
        /// パラメータID
        /// </summary>
        public long ParameterId { get; set; }
        /// <summary>
        /// ニブルパラメータ論理ID
        /// </summary>
        public long NibbleDataId { get; set; }
        /// <summary>
        /// ビット位置
        /// </summary>
        public int Pos { get; set; }
        /// <summary>
        /// ビット幅
        /// </summary>
        public int Size { get; set; }
        /// <summary>
        /// 初期値
        /// </summary>
        public long InitialValue { get; set; }
        /// <summary>
        /// ニブルパラメータ名称
        /// </summary>
        public string NibbleName { get; set; }

        #region インターフェースの実装
        public override bool Equals(object obj)
        {
            // objがクラスや０でないか検査
            ItemParameterNibble box = obj as ItemParameterNibble;
            // A null argument or any other type gives false without reaching the typed comparison.
            if (box == null)
            {
                return (false);
            }
            else
            {
                return Equals(box);
            }
        }
        public override int GetHashCode()
        {
            unchecked
            {
                // Starts at 17 and folds in each field multiplied by 31, over the same six fields
                // Equals compares. Unchecked lets the sum wrap, and a null name adds 0.
                int hash = 17;
                hash = hash * 31 + ParameterId.GetHashCode();
                hash = hash * 31 + NibbleDataId.GetHashCode();
                hash = hash * 31 + Pos;
                hash = hash * 31 + Size;
                hash = hash * 31 + InitialValue.GetHashCode();
                hash = hash * 31 + (NibbleName == null ? 0 : NibbleName.GetHashCode());
                return hash;
            }
        }
        public bool Equals(ItemParameterNibble other)
        {
            if (other == null)
            {
                return (false);
            }
            // Ends at the first differing field, because && stops evaluating once a comparison is
            // false.
            return (this.ParameterId == other.ParameterId &&
                this.NibbleDataId == other.NibbleDataId &&
                this.Pos == other.Pos &&
                this.Size == other.Size &&
                this.InitialValue == other.InitialValue &&
                this.NibbleName.Equals(other.NibbleName));
        }
        #endregion
    }
}
