using Microsoft.Practices.Prism.Mvvm;
using System;

namespace NorroBex.Modules.Parameter.DataItem
{
    /// <summary>アイテム</summary>
    public class ItemCustomize : BindableBase, IEquatable<ItemCustomize>
    {
        /// <summary>最適画面Id.</summary>
        private uint _customizeId;

        /// <summary>最適画面名称.</summary>
        private string _customizeName;

        /// <summary>Initializes a new instance of the <see cref="ItemCustomize" /> class.</summary>
        /// <param name="customId">ID最適画面Id.</param>
        /// <param name="customName">The name最適画面名称.</param>
        public ItemCustomize(uint customId, string customName)
        {
            // The values are assigned through the properties, so they go through SetProperty, but
            // no listener is attached yet while the constructor runs.
            this.CustomizeId = customId;
            this.CustomizeName = customName;
        }

        /// <summary>[パラメータ編集画面アイテム]最適画面Id.</summary>
        public uint CustomizeId
        {
            get
            {
                return this._customizeId;
            }

            set
            {
                this.SetProperty(ref this._customizeId, value);
            }
        }

        /// <summary>[パラメータ編集画面アイテム]最適画面名称.</summary>
        public string CustomizeName
        {
            get
            {
                return this._customizeName;
            }

            set
            {
                this.SetProperty(ref this._customizeName, value);
            }
        }

        /// <summary>Returns true if the other item has the same customize id as this instance.</summary>
        /// <param name="other">The other <see cref="ItemCustomize" />.</param>
        /// <returns>
        ///   <c>true</c> if the specified <see cref="ItemCustomize" /> is equal to this instance; otherwise, <c>false</c>.
        /// </returns>
        public bool Equals(ItemCustomize other)
        {
            // A null other is never equal to this instance.
            if (other == null)
            {
                return false;
            }

            // Only the id is compared, so two items with the same id and different names count as
            // equal. Equals(object) and GetHashCode are not overridden here, so hash based
            // collections do not use this rule.
            return this.CustomizeId.Equals(other.CustomizeId);
        }
    }
}
