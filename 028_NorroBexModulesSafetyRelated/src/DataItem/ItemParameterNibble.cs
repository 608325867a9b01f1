/*
 * Describes one bit field (nibble) inside a parameter: the owning parameter ID, its own ID, bit
 * position and width, initial value and name. Both constructors leave all six properties settable.
 * Equality compares these six properties by value, and the object Equals overload delegates to the
 * typed Equals. GetHashCode combines the same six properties, so equal instances hash alike and
 * can be used as set or dictionary keys.
 */
using System;

namespace NorroBex.Modules.SafetyRelated.DataItem
{
    /// <summary>
    /// ビット項目詳細
    /// </summary>
    public class ItemParameterNibble : IEquatable<ItemParameterNibble>
    {
        #region コンストラクタ

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public ItemParameterNibble()
        { }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public ItemParameterNibble(long parameter_id, long nibble_data_id, int pos, int size, long initial_value, string nibble_name)
        {
            this.ParameterId = parameter_id;
            this.NibbleDataId = nibble_data_id;
            this.Pos = pos;
            this.Size = size;
            this.InitialValue = initial_value;
            this.NibbleName = nibble_name;
        }

        #endregion

        #region プロパティ

        /// <summary>
        /// パラメータID
        /// </summary>
        public long ParameterId { get; set; }

        /// <summary>
        /// ニブルデータID
        /// </summary>
        public long NibbleDataId { get; set; }

        /// <summary>
        /// ビット位置 
        /// </summary>
        public int Pos { get; set; }

        /// <summary>
        /// ビットサイズ 
        /// </summary>
        public int Size { get; set; }

        /// <summary>
        /// 初期値 
        /// </summary>
        public long InitialValue { get; set; }

        /// <summary>
        /// ニブル名 
        /// </summary>
        public string NibbleName { get; set; }

        #endregion       
       #region メソッド

        /// <summary>
        /// 等値比較メソッド
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public override bool Equals(object obj)
        {
            // Any object that is not an ItemParameterNibble, including null, fails the cast and
            // compares unequal.
            var o = obj as ItemParameterNibble;

            if (o == null)
                return false;

            return this.Equals(o);
        }

        /// <summary>
        /// ハッシュ
        /// </summary>
        /// <returns></returns>
        public override int GetHashCode()
        {
            // Built from the same six fields that Equals compares.
            unchecked
            {
                // This uses the usual 17/31 combination. The unchecked block lets the multiply
                // wrap instead of throwing under overflow checking. Pos and Size are added
                // directly because an int is its own hash.
                int hash = 17;
                hash = hash * 31 + this.ParameterId.GetHashCode();
                hash = hash * 31 + this.NibbleDataId.GetHashCode();
                hash = hash * 31 + this.Pos;
                hash = hash * 31 + this.Size;
                hash = hash * 31 + this.InitialValue.GetHashCode();
                // A null name contributes 0, which matches Equals treating two null names as
                // equal.
                hash = hash * 31 + (this.NibbleName == null ? 0 : this.NibbleName.GetHashCode());
                return hash;
            }
        }

        /// <summary>
        /// 等値比較メソッド
        /// </summary>
        /// <param name="other"></param>
        /// <returns></returns>
        public bool Equals(ItemParameterNibble other)
        {
            if (other == null)
            {
                return false;
            }
            // The static string.Equals is ordinal and accepts null, so names that differ only in
            // case are unequal and two null names match.
            return ((this.ParameterId == other.ParameterId) &&
                (this.NibbleDataId == other.NibbleDataId) &&
                (this.Pos == other.Pos) &&
                (this.Size == other.Size) &&
                (this.InitialValue == other.InitialValue) &&
                (string.Equals(this.NibbleName, other.NibbleName))
                );
        }

        #endregion

    }

}
