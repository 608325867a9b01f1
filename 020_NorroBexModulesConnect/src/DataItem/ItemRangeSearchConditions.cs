/*
 * Holds the conditions for a MECHATROLINK axis range search and the text shown for them: whether
 * the search is on, the line number, the link type and the start and end axes. The setters assign
 * fields directly and call OnPropertyChanged with property expressions, so each assignment
 * notifies even when the value is unchanged. Setting MechatroLinkType applies per-type axis limits
 * and clamps the range the same way the PLC screen class does. LineNumberString and the Disp*
 * properties format values as text and raise no notifications of their own, so a view sees new
 * text only when it reads them again.
 */
using System.Linq.Expressions;
using Microsoft.Practices.Prism.Mvvm;
using NorroBex.Modules.Connect.Interfaces;

namespace NorroBex.Modules.Connect.DataItem
{
    /// <summary>
    /// 範囲探索条件のコンテキスト
    /// </summary>
    public class ItemRangeSearchConditions : BindableBase
    {
        #region ■非公開変数

        /// <summary>
        /// 範囲探索するかどうか
        /// </summary>
        private bool _searchOn = false;

        /// <summary>
        /// ラインナンバー
        /// </summary>
        private ushort _lineNumber = 0;

        /// <summary>
        /// MECHATROLINKのタイプ
        /// </summary>
        private int _mechatroLinkType = 0;

        /// <summary>
        /// 探索範囲開始軸
        /// </summary>
        private int _axisRangeStart = 3;

        /// <summary>
        /// 探索範囲終了軸
        /// </summary>
        private int _axisRangeEnd = 3;

        /// <summary>
        /// 探索範囲最小軸
        /// </summary>
        private int _minAxisNo = 3;

        /// <summary>
        /// 探索範囲最小軸表示文字
        /// </summary>
        private string _minimumAxisRange = string.Empty;

        /// <summary>
        /// 探索範囲最大軸
        /// </summary>
        private int _maxAxisNo = 3;

        /// <summary>
        /// 探索範囲最大軸表示文字
        /// </summary>
        private string _maximumAxisRange = string.Empty;

        #endregion

        #region ■公開プロパティ

        /// <summary>
        /// 範囲探索するかどうか
        /// </summary>
        public bool SearchOn
        {
            get
            {
                return this._searchOn;
            }
            set
            {
                this._searchOn = value;
                // Prism takes the property name from the lambda expression.
                this.OnPropertyChanged(() => this.SearchOn);
            }
        }

        /// <summary>
        /// ラインナンバー
        /// </summary>
        public ushort LineNumber
        {
            get
            {
                return this._lineNumber;
            }
            set
            {
                this._lineNumber = value;
                this.OnPropertyChanged(() => this.LineNumber);
            }
        }

        /// <summary>
        /// ラインナンバー表示文字
        /// </summary>
        public string LineNumberString
        {
            get
            {
                string ret = string.Empty;
                // Zero means no line number and shows as empty. Any other value is hexadecimal, so
                // 10 shows as A.
                if (this._lineNumber != 0)
                {
                    ret = this._lineNumber.ToString("X");
                }
                return ret;
            }
        }

        /// <summary>
        /// MECHATROLINKのタイプ
        /// </summary>
        public int MechatroLinkType
        {
            get
            {
                return this._mechatroLinkType;
            }
            set
            {
                this._mechatroLinkType = value;
                this.OnPropertyChanged(() => this.MechatroLinkType);
                // Starting from type 0, the limits stay 3 and 3 with empty texts until this setter
                // runs. A type other than the two compared here keeps the current limits.
                if (this._mechatroLinkType == (int)MECHATROLINKTypes.M3)
                {
                    this.MinAxisNo = 3;
                    this.MaxAxisNo = 239;
                }
                else if (this._mechatroLinkType == (int)MECHATROLINKTypes.M2)
                {
                    this.MinAxisNo = 65;
                    this.MaxAxisNo = 95;
                }
                // Only the violated side is clamped. For example, a range of 3 to 239 under limits
                // 65 to 95 becomes 65 to 95.
                if (this.AxisRangeEnd > this.MaxAxisNo)
                {
                    this.AxisRangeEnd = this.MaxAxisNo;
                }
                if (this.AxisRangeStart < this.MinAxisNo)
                {
                    this.AxisRangeStart = this.MinAxisNo;
                }
            }
        }

        /// <summary>
        /// 探索範囲開始軸
        /// </summary>
        public int AxisRangeStart
        {
            get
            {
                return this._axisRangeStart;
            }
            set
            {
                this._axisRangeStart = value;
                this.OnPropertyChanged(() => this.AxisRangeStart);
            }
        }

        /// <summary>
        /// 探索範囲終了軸
        /// </summary>
        public int AxisRangeEnd
        {
            get
            {
                return this._axisRangeEnd;
            }
            set
            {
                this._axisRangeEnd = value;
                this.OnPropertyChanged(() => this.AxisRangeEnd);
            }
        }

        /// <summary>
        /// 探索範囲最小軸
        /// </summary>
        public int MinAxisNo
        {
            get
            {
                return _minAxisNo;
            }
            private set
            {
                this._minAxisNo = value;
                this.OnPropertyChanged(() => this.MinAxisNo);
                // The display text is hexadecimal, so 65 gives 41.
                this.MinimumAxisRange = this._minAxisNo.ToString("X");
            }
        }

        /// <summary>
        /// 探索範囲最小軸表示文字
        /// </summary>
        public string MinimumAxisRange
        {
            get
            {
                return _minimumAxisRange;
            }
            private set
            {
                this._minimumAxisRange = value;
                this.OnPropertyChanged(() => this.MinimumAxisRange);
            }
        }

        /// <summary>
        /// 探索範囲最大軸
        /// </summary>
        public int MaxAxisNo
        {
            get
            {
                return this._maxAxisNo;
            }
            private set
            {
                this._maxAxisNo = value;
                this.OnPropertyChanged(() => this.MaxAxisNo);
                // The display text is hexadecimal, so 239 gives EF.
                this.MaximumAxisRange = this._maxAxisNo.ToString("X");
            }
        }

        /// <summary>
        /// 探索範囲最大軸表示文字
        /// </summary>
        public string MaximumAxisRange
        {
            get
            {
                return this._maximumAxisRange;
            }
            private set
            {
                this._maximumAxisRange = value;
                this.OnPropertyChanged(() => this.MaximumAxisRange);
            }
        }

        /// <summary>
        /// 探索範囲MECHATROLINKタイプ表示文字
        /// </summary>
        public string DispMechatroLinkType
        {
            get
            {
                string mecatroLink = " - ";
                // Uses the literals 0 and 1 for M2 and M3, and shows any other value as [ - ].
                if (this.MechatroLinkType == 0)
                {
                    mecatroLink = MECHATROLINKTypes.M2.ToString();
                }
                else if (this.MechatroLinkType == 1)
                {
                    mecatroLink = MECHATROLINKTypes.M3.ToString();
                }
                return "[" + mecatroLink + "]";
            }
        }

        /// <summary>
        /// 探索範囲軸表示文字
        /// </summary>
        public string DispAxisRange
        {
            get
            {
                string axisRange = string.Empty;
                // Only the exact span 3 to 255 shows as (Full). Any other span is hexadecimal, so
                // 65 to 95 shows as (41-5F).
                if (this.AxisRangeStart == 3 && this.AxisRangeEnd == 255)
                {
                    axisRange = "(Full)";
                }
                else
                {
                    axisRange = "(" + this.AxisRangeStart.ToString("X") + "-" + this.AxisRangeEnd.ToString("X") + ")";
                }
                return axisRange;
            }
        }

        #endregion
    }
}
