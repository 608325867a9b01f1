/*
 * Holds one parameter category's numeric id, display name, a show/hide flag and three enable flags
 * for servo, control and both. Two categories are equal when their CategoryId values match,
 * whatever their names or flags. The three enable flags raise change notifications through
 * BindableBase, while the show/hide flag and the id and name do not.
 */
using Microsoft.Practices.Prism.Mvvm;
using System;

namespace NorroBex.Modules.CDOMonitor.DataItem
{
    public class ItemParameterCategory : BindableBase, IEquatable<ItemParameterCategory>
    {
        #region プロパティ

        /// <summary>
        /// カテゴリIDプロパティ
        /// </summary>
        public ushort CategoryId { get; set; }

        /// <summary>
        /// カテゴリ名プロパティ
        /// </summary>
        public string CategoryName { get; set; }

        /// <summary>
        /// カテゴリー表示非表示プロパティ
        /// </summary>
        private bool _categoryEnabled = false;
        /// <summary>
        /// カテゴリー表示非表示プロパティ
        /// </summary>
        public bool CategoryEnabled
        {
            get 
            {
                return _categoryEnabled;
            }
            set
            {
                // Unlike the three enable flags below, this setter raises no PropertyChanged, so a
                // binding sees a new value only when it reads the property again.
                _categoryEnabled = value;
                
            }
        }

        private bool _servo_Enable = false;
        /// <summary>
        /// サーボ用有効フラグのプロパティ
        /// </summary>
        public bool Servo_Enable
        {
            get
            {
                return _servo_Enable;
            }
            set
            {
                _servo_Enable = value;
                // The expression form lets BindableBase take the property name from the lambda. It
                // raises the event on every assignment, even when the value is unchanged.
                OnPropertyChanged(() => Servo_Enable);              
            }
        }

        private bool _ctrl_Enable = false;
        /// <summary>
        /// 制御用有効フラグのプロパティ
        /// </summary>
        public bool Ctrl_Enable
        {
            get
            {
                return _ctrl_Enable;
            }
            set
            {
                _ctrl_Enable = value;
                OnPropertyChanged(() => Ctrl_Enable);                
            }
        }

        private bool _both_Enable = false;
        /// <summary>
        /// サーボと制御有効フラグのプロパティ
        /// </summary>
        public bool Both_Enable
        {
            get
            {
                return _both_Enable;
            }
            set
            {
                _both_Enable = value;
                OnPropertyChanged(() => Both_Enable);
            }
        }

        #endregion プロパティ

        #region メソッド

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public ItemParameterCategory() { }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="categoryId">カテゴリID</param>
        /// <param name="categoryName">表示カテゴリ名</param>
        public ItemParameterCategory(ushort categoryId, string categoryName)
        {
            this.CategoryId = categoryId;
            this.CategoryName = categoryName;
        }

        /// <summary>
        /// Equalメソッド
        /// </summary>
        public bool Equals(ItemParameterCategory other)
        {
            // A null argument is never equal, so comparing against null returns false instead of
            // throwing.
            if (other == null)
            {
                return false;
            }

            // Only CategoryId decides equality. List lookups that use IEquatable, such as Contains
            // or IndexOf, therefore find a category with the same id even if its name or flags
            // differ.
            return this.CategoryId.Equals(other.CategoryId);

        }

        #endregion メソッド
    }

}
