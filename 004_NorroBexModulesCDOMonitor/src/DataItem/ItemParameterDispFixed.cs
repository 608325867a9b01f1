/*
 * Holds one parameter row's fixed display attributes, set through the constructor or the setters.
 * Two rows count as equal when ParameterId, Unit and BaseEditType match. BaseEditType reduces a
 * derived edit type to its base, so rows that differ only in edit-type variant still match. The
 * Class fields and the other attributes play no part in equality or hashing.
 */
using System;

namespace NorroBex.Modules.CDOMonitor.DataItem
{
    public class ItemParameterDispFixed : IEquatable<ItemParameterDispFixed>
    {
        public ItemParameterDispFixed()
        {
        }

        /// <summary>
        /// edit_type arrives as a ushort and is widened into the int EditType, so a value set here
        /// is between 0 and 65535.
        /// </summary>
        public ItemParameterDispFixed(long parameter_id, string user_constant,
                                        uint category_name_id, string category_name, string parameter_name,
                                        long nibble_data_id, long dec_data_id, long decdata_num, int size,
                                        string unit, ushort edit_type, int disp_type)
        {
            ParameterId = parameter_id;
            UserConstant = user_constant;
            CategoryNameId = category_name_id;
            CategoryName = category_name;
            ParameterName = parameter_name;
            NibbleDataId = nibble_data_id;
            DecDataId = dec_data_id;
            DecdataNum = decdata_num;
            Size = size;
            Unit = unit;
            EditType = edit_type;
            DispType = disp_type;
        }

        public bool ClassFlg { get; set; }
        public long ClassNo { get; set; }
        public int ClassPos { get; set; }
        public string ClassPosNm { get; set; }

        public long ParameterId { get; set; }
        public string UserConstant { get; set; }
        public uint CategoryNameId { get; set; }
        public string CategoryName { get; set; }
        public string ParameterName { get; set; }
        public long NibbleDataId { get; set; }
        public long DecDataId { get; set; }
        public long DecdataNum { get; set; }
        public int Size { get; set; }
        public string Unit { get; set; }
        public int EditType { get; set; }
        public int DispType { get; set; }

        /// <summary>
        /// Worked out again on every read from the current EditType; no result is stored.
        /// </summary>
        public int BaseEditType { get { return ConvBaseEdit(this.EditType); } }
        /// <summary>
        /// 派生した編集エディットからベースの編集エディットを算出
        /// </summary>
        /// <param name="editType"></param>
        /// <returns></returns>
        private int ConvBaseEdit(int editType)
        {
            // Values of 100 or less are returned unchanged.
            int ret = editType;
            if (editType > 100)
            {
                // Four-digit values, 1000 through 9999, lose 1000; for example 1012 gives 12.
                if (editType.ToString().Length == 4)
                {
                    ret = editType - 1000;
                }
                else if (CDOMonitorCommon.CHECK_Common(editType))
                {
                    // Applies to values that CDOMonitorCommon.CHECK_Common accepts; for example
                    // 10012 would give 12. Values from 101 to 999 come back unchanged either way,
                    // because modulo 10000 leaves them as they are.
                    ret = editType % 10000;
                }
            }
            return (ret);
        }

        // 同じとみなす条件
        // パラメータID
        // 単位
        // 編集エディットのベース番号
        #region InterfaceEquals
        public override bool Equals(object obj)
        {
            // objがクラスや０でないか検査
            ItemParameterDispFixed box = obj as ItemParameterDispFixed;
            // A null argument or any other type gives false before the typed comparison runs.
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
                // Hashes the same three values that Equals compares, so equal rows share a hash;
                // changing ParameterId, Unit or EditType while the row is in a hashed collection
                // changes its hash. Overflow wraps because of unchecked.
                int hash = ParameterId.GetHashCode();
                hash = hash * 31 + (Unit == null ? 0 : Unit.GetHashCode());
                hash = hash * 31 + BaseEditType;
                return hash;
            }
        }
        public bool Equals(ItemParameterDispFixed other)
        {
            if (other == null)
            {
                return (false);
            }
            // Unit uses string ==, so two null units compare equal.
            return (this.ParameterId == other.ParameterId &&
                this.Unit == other.Unit &&
                this.BaseEditType == other.BaseEditType);
        }
        #endregion
    }
}
