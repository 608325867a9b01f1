using System;

namespace NorroBex.Modules.SafetyRelated.DataItem
{
    /// <summary>
    /// Information of manual copy check error
    /// </summary>
    public partial class ItemAxisCopyCheckInfo : IEquatable<ItemAxisCopyCheckInfo>
    {
        /// <summary>
        /// Component ID
        /// </summary>
        public uint ComponentId { get; set; }
        /// <summary>
        /// Error type
        /// </summary>
        public AxisCopyErrType ErrType { get; set; }
        /// <summary>
        /// User constant
        /// </summary>
        public string UserConstant { get; set; }
        /// <summary>
        /// Parameter name
        /// </summary>
        public string ParameterName { get; set; }

        /// <summary>
        /// Equal comparison
        /// </summary>
        /// <param name="other">comparison items</param>
        /// <returns>true:Matched, false:Not matched</returns>
        public bool Equals(ItemAxisCopyCheckInfo other)
        {
            // A null argument never matches, so comparing with null gives false instead of
            // throwing.
            if (other == null) return false;

            if (this.ComponentId == other.ComponentId)
            {
                // Error type, user constant and parameter name must all match as well; a null
                // UserConstant or ParameterName on this side throws NullReferenceException.
                if (this.ErrType.Equals(other.ErrType)
                    && this.UserConstant.Equals(other.UserConstant)
                    && this.ParameterName.Equals(other.ParameterName))
                {
                    return true;
                }
            }
            return false;
        }
    }

    /// <summary>
    /// Optional individual replication combo item
    /// </summary>
    public class ItemAxisCopyOptComboInfo
    {

        /// <summary>
        /// An empty constructor so the item can be built with object initializers.
        /// </summary>
        public ItemAxisCopyOptComboInfo() { }

        /// <summary>
        /// Optional individual replication combo id
        /// </summary>
        public int Id { get; set; }

        /// <summary>
        /// Optional individual replication combo name
        /// </summary>
        public string Name { get; set; }

    }

}
