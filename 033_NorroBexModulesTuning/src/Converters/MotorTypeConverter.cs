/*
 * Turns a MotorType value into one of four display labels, which are set through write-only
 * properties, typically from markup. Convert picks the label with a switch and falls back to the
 * unset label for any other value. It returns an empty string when the value cannot be unboxed as
 * a MotorType. ConvertBack hands the value back unchanged.
 */
using static NorroBex.Infrastructure.Service.ProductInfoService;
using System;
using System.Windows.Data;

namespace NorroBex.Modules.Tuning.Converters
{
    /// <summary>
    /// モータ種別を文言に変換する
    /// </summary>
    [ValueConversion(typeof(MotorType), typeof(string))]
    public class MotorTypeConverter : IValueConverter
    {
        /// <summary>
        /// Getters are private, so callers can only set this label; each label starts as an empty
        /// string.
        /// </summary>
        public string RotationText
        {
            private get { return this._rotationText; }
            set { this._rotationText = value; }
        }
        protected string _rotationText = string.Empty;

        public string DDText
        {
            private get { return this._ddText; }
            set { this._ddText = value; }
        }
        protected string _ddText = string.Empty;

        public string LinearText
        {
            private get { return this._linearText; }
            set { this._linearText = value; }
        }
        protected string _linearText = string.Empty;

        public string NonText
        {
            private get { return this._nonText; }
            set { this._nonText = value; }
        }
        protected string _nonText = string.Empty;


        /// <summary>
        /// モータ種別を文言に変換する
        /// </summary>
        /// <param name="value">変換元データ</param>
        /// <param name="targetType">変換先タイプ</param>
        /// <param name="parameter">project</param>
        /// <param name="culture">culture</param>
        /// <returns>変換後オブジェクト</returns>
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            try
            {
                // A null or non-MotorType value throws here and lands in the catch, which gives an
                // empty string.
                MotorType motorType = (MotorType)value;

                string ret = string.Empty;
                switch (motorType)
                {
                    // 回転
                    case MotorType.Rotation:
                        ret = this.RotationText;
                        break;
                    // DD
                    case MotorType.DD:
                        ret = this.DDText;
                        break;
                    // リニア
                    case MotorType.Linear:
                        ret = this.LinearText;
                        break;
                    // 未設定
                    default:
                        // This covers every value outside the three named cases, including numeric
                        // values that the enum does not name.
                        ret = this.NonText;
                        break;
                }

                return ret;
            }
            catch
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// There is no reverse mapping: the label text is returned as given, not turned back into a
        /// MotorType.
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        { return value; }
    }
}
