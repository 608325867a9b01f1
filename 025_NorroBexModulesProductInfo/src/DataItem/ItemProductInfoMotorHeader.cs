/*
 * Identifies one motor under a servo for the product information view by a component id, an axis
 * index and an axis name. Only AxisNm notifies bound views through BindableBase. Instances are
 * held in ItemProductInfoServoHeader.MotorHeader.
 */
using System;
using Microsoft.Practices.Prism.Mvvm;


namespace NorroBex.Modules.ProductInfo.DataItem
{
    /// <summary>
    /// サーボモータを一意に決定
    /// </summary>
    public class ItemProductInfoMotorHeader : BindableBase
    {
        #region "定数・列挙定義"
        #endregion

        #region "メンバ変数"
        string _axisNm;      // 軸名称
        #endregion

        #region "メンバ関数"
        public ItemProductInfoMotorHeader()
        {
        }

        /// <summary>
        /// サーボモータのコンポーネントID
        /// </summary>
        public uint MotorComponentId { get; set; }

        /// <summary>
        /// モータ軸名(a～z)
        /// </summary>
        public int AxisIndex { get; set; }

        /// <summary>
        /// 軸名
        /// </summary>
        public String AxisNm
        {
            get { return _axisNm; }
            set
            {
                // Raises the change on each assignment, even when the name is unchanged.
                _axisNm = value;OnPropertyChanged(() => AxisNm);
            }
        }
        #endregion
    }
}
