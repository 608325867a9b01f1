/*
 * Decides whether two ItemParameterEditValue entries refer to the same table cell. It matches on
 * ParameterId plus frame, table, column and row numbers and ignores every other field. An instance
 * can be passed to LINQ methods or collections that accept an IEqualityComparer.
 */
using System.Collections.Generic;

namespace NorroBex.Modules.TableEdit.DataItem
{
    /// <summary>
    /// ItemParameterEditValueのオブジェクト比較用クラス。
    /// </summary>
    public class ItemParameterEditValueComparer : EqualityComparer<ItemParameterEditValue>
    {
        /// <summary>
        /// 比較メソッド。
        /// </summary>
        /// <param name="x">比較元ItemParameterEditValue</param>
        /// <param name="y">比較先ItemParameterEditValue</param>
        /// <returns>比較結果</returns>
        public override bool Equals(ItemParameterEditValue x, ItemParameterEditValue y)
        {
            bool result = false;
            // If either argument is null, including when both are, the result is false.
            if (x != null && y != null)
            {
                // All five keys must match. Entries that agree on these but differ in any other
                // field still compare equal.
                if (x.ParameterId == y.ParameterId
                    && x.FrameNumber == y.FrameNumber
                    && x.TableNumber == y.TableNumber
                    && x.ColumnNumber == y.ColumnNumber
                    && x.RowNumber == y.RowNumber)
                {
                    result = true;
                }
            }
            return result;
        }

        /// <summary>
        /// GetHashCodeメソッド。
        /// </summary>
        /// <param name="obj">対象ItemParameterEditValue</param>
        /// <returns>ハッシュコード</returns>
        public override int GetHashCode(ItemParameterEditValue obj)
        {
            // This returns the comparer object's own hash without reading obj, so every item gets
            // the same code and hashed lookups rely entirely on Equals.
            return base.GetHashCode();
        }
    }    
}
