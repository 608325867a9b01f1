/*
 * Cleans the text typed into one IP address field by keeping only ASCII digits and capping the
 * number at 255.
 */
using System;
using System.Linq;
using System.Text;
using Microsoft.Practices.Prism.Mvvm;
namespace NorroBex.Modules.Connect.ViewModels
{
    /// <summary>
    /// IPAddressControl用クラス。
    /// </summary>
    internal class IPAddressControlViewModel : BindableBase
    {
        #region コンストラクタ。
        /// <summary>
        /// コンストラクタ。
        /// </summary>
        public IPAddressControlViewModel()
        {
        }
        #endregion コンストラクタ。
        #region 変更不可文字列ならその文言を切り取るように。
        /// <summary>
        /// 変更不可文字列ならその文言を切り取るように。
        /// </summary>
        /// <param name="strIP"></param>
        /// <returns></returns>
        public static string TextboxTextCheck(string strIP)
        {
            string strNew = "";

            // Non-digits are dropped first, so "1a2" becomes "12". An empty result, for example
            // from "abc", is returned as "".
            strNew = GetNumberFromString(strIP);
            if (0 < strNew.Length)
            {
                int value;
                // TryParse fails on digit strings too long for int, so both "99999999999" and
                // "256" become "255".
                if (!int.TryParse(strNew, out value) || value > 255)
                {
                    strNew = "255";
                }
                else if (value < 0)
                {
                    strNew = "0";
                }
            }
            return strNew;
        }
        #endregion 変更不可文字列ならその文言を切り取るように。
        #region 数字だけを連結して戻してあげる
        /// <summary>
        /// 数字だけを連結して戻してあげる
        /// </summary>
        /// <param name="str"></param>
        /// <returns></returns>
        private static String GetNumberFromString(string str)
        {
            //StringBuilderクラスに移し替えるのが有効。
            StringBuilder builder = new StringBuilder();

            foreach (char c in str)
            {
                //charが数字かどうか
                if (('0' <= c) && (c <= '9'))
                {
                    builder.Append(c);
                }
            }
            return builder.ToString();
        }
        #endregion
    }
}
