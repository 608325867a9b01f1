/*
 * Holds one servo's entry in the product information view: its component id, name, expand and
 * select state, a connect lock, and the motors under it in MotorHeader. ServoNm, OnFlg and
 * SelectFlg raise change notifications through BindableBase, so bound controls follow them.
 * LockFlg is stored without notifying. MotorHeader is a public field created empty for each
 * instance and keyed by a uint.
 */
using System;
using System.Collections.Generic;
using Microsoft.Practices.Prism.Mvvm;


namespace NorroBex.Modules.ProductInfo.DataItem
{
    /// <summary>
    /// サーボパック、サーボモータを一意に決定
    /// </summary>
    public class ItemProductInfoServoHeader : BindableBase
    {
        #region "定数・列挙定義"
        #endregion

        #region "メンバ変数"
        string _servoNm;						// サーボ名
        bool _onFlg;							// 開閉状態
        bool _selectFlg;                        // 選択
        bool _lockFlg;                          // コネクト中のロック
        /// <summary>
        /// Each instance starts with its own empty dictionary rather than a shared one.
        /// </summary>
        public Dictionary<uint, ItemProductInfoMotorHeader> MotorHeader = new Dictionary<uint,ItemProductInfoMotorHeader>();  // モータ名
        #endregion

        #region "メンバ関数"
        public ItemProductInfoServoHeader()
        {
        }

        /// <summary>
        /// サーボパックのコンポーネントID
        /// </summary>
        public uint ServoComponentId { get; set; }

        /// <summary>
        /// サーボ名
        /// </summary>
        public String ServoNm
        {
            get { return _servoNm; }
            set
            {
                _servoNm = value; OnPropertyChanged(() => ServoNm);
            }
        }

        /// <summary>
        /// 展開ボタンの開閉状態
        /// </summary>
        public bool OnFlg
        {
            get { return _onFlg; }
            set
            {
                _onFlg = value; OnPropertyChanged(() => OnFlg);
            }
        }

        /// <summary>
        /// 選択
        /// </summary>
        public bool SelectFlg
        {
            get { return _selectFlg; }
            set
            {
                _selectFlg = value; OnPropertyChanged(() => SelectFlg);
            }
        }

        /// <summary>
        /// コネクト中のロック
        /// </summary>
        public bool LockFlg
        {
            get { return _lockFlg; }
            set
            {
                // There is no OnPropertyChanged here, so a view bound to LockFlg is not told when
                // it changes.
                _lockFlg = value;
            }
        }        
        #endregion
    }
}
