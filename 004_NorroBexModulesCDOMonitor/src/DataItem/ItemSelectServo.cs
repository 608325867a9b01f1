using NorroBex.Infrastructure;
using NorroBex.Infrastructure.Interfaces;

namespace NorroBex.Modules.CDOMonitor.DataItem
{
    /// <summary>
    /// リストボックスコンテンツ（サーボセレクト用）
    /// </summary>
    public class ItemSelectServo
    {
        #region コンストラクタ
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public ItemSelectServo()
        {
        }
        #endregion

        #region プロパティー（パブリック）
        /// <summary>
        /// サーボID
        /// </summary>
        public uint ServoId { get; set; }
        /// <summary>
        /// SVU名称
        /// </summary>
        public string ServoNm { get; set; }
        #endregion
    }
}
