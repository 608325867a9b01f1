/*
 * Holds a component id, an error type and two strings, and counts two instances as equal only when
 * all four values match.
 */
using System;

namespace NorroBex.Modules.Parameter.DataItem
{
    public class ItemAxisCopyCheckInfo : IEquatable<ItemAxisCopyCheckInfo>
    {
        public uint CompornentId { get; set; }

        public AxisCopyErrType ErrType { get; set; }
        public string UserConstant { get; set; }
        public string ParameterName { get; set; }

        public bool Equals(ItemAxisCopyCheckInfo other)
        {
            if (other == null)
                return false;

            // The checks run in order, and the first mismatch returns false. UserConstant and
            // ParameterName on this instance must not be null, because Equals is called on them.
            if (this.CompornentId == other.CompornentId)
                if (this.ErrType.Equals(other.ErrType))
                    if (this.UserConstant.Equals(other.UserConstant))
                        return this.ParameterName.Equals(other.ParameterName);
            return false;
        }
    }
}
