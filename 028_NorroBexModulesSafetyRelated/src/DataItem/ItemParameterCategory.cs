/*
 * Describes one parameter category by numeric id and name, together with the flags
 * CategoryEnabled, Servo_Enable, Ctrl_Enable, Both_Enable and Commit_State, all starting false.
 * Equality looks only at the id, and all flags except CategoryEnabled notify bindings when set.
 */
using System;
using Microsoft.Practices.Prism.Mvvm;

namespace NorroBex.Modules.SafetyRelated.DataItem
{
    /// <summary>
    /// Parameter data category information
    /// </summary>
    public class ItemParameterCategory : BindableBase, IEquatable<ItemParameterCategory>
    {
        /// <summary>
        /// Category identifier
        /// </summary>
        public ushort CategoryId { get; set; }

        /// <summary>
        /// Category name
        /// </summary>
        public string CategoryName { get; set; }

        /// <summary>
        /// Constructor
        /// </summary>
        public ItemParameterCategory()
        {
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="categoryId">Category identifier</param>
        /// <param name="categoryName">Category name</param>
        public ItemParameterCategory(ushort categoryId, string categoryName)
        {
            this.CategoryId = categoryId;
            // The name is stored as given; null is accepted, and Equals never reads it.
            this.CategoryName = categoryName;
        }

        /// <summary>
        /// Equal comparison
        /// </summary>
        /// <param name="other">comparison target data</param>
        /// <returns>Whether they match each other(true:match, false:mismatch)</returns>
        public bool Equals(ItemParameterCategory other)
        {
            if (other == null) return false;
            // Only CategoryId decides equality; for example items (3, "A") and (3, "B") are equal,
            // while (3, "A") and (4, "A") are not.
            return (this.CategoryId.Equals(other.CategoryId));
        }

        bool _categoryEnabled = false;
        /// <summary>
        /// This setter raises no change notification, unlike the four flags below, so a binding
        /// sees a new value only when it reads the property again.
        /// </summary>
        public bool CategoryEnabled
        {
            get
            {
                return this._categoryEnabled;
            }
            set
            {
                this._categoryEnabled = value;
            }
        }

        bool _servo_Enable = false;
        public bool Servo_Enable
        {
            get
            {
                return this._servo_Enable;
            }
            set
            {
                this._servo_Enable = value;
                // Notifies on every assignment, even when the value is unchanged.
                OnPropertyChanged(() => Servo_Enable);
            }
        }

        /// <summary>
        /// Ctrl_Enable, Both_Enable and Commit_State repeat the Servo_Enable pattern: store the
        /// value, then notify by property expression.
        /// </summary>
        bool _ctrl_Enable = false;
        public bool Ctrl_Enable
        {
            get
            {
                return this._ctrl_Enable;
            }
            set
            {
                this._ctrl_Enable = value;
                OnPropertyChanged(() => Ctrl_Enable);
            }
        }
        bool _both_Enable = false;
        public bool Both_Enable
        {
            get
            {
                return this._both_Enable;
            }
            set
            {
                this._both_Enable = value;
                OnPropertyChanged(() => Both_Enable);
            }
        }
        bool _commit_State = false;
        public bool Commit_State
        {
            get
            {
                return this._commit_State;
            }
            set
            {
                this._commit_State = value;
                OnPropertyChanged(() => Commit_State);
            }
        }
    }
}
