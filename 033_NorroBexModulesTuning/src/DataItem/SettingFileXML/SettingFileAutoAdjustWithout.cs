/*
 * Maps a settings-file section for XmlSerializer, with root element AutoAdjustWithoutSettingInfo
 * and four numeric elements named after the properties. The parameterless constructor, which
 * XmlSerializer needs, sets all four values to zero. Elements missing from a file therefore read
 * back as 0.
 */
using System.Xml.Serialization;

namespace NorroBex.Modules.Tuning.DataItem.SettingFileXML
{
    [XmlRoot("AutoAdjustWithoutSettingInfo")]
    public class SettingFileAutoAdjustWithout
    {
        /// <summary>
        /// 取得するモード
        /// </summary>
        public uint Mode { get; set; }

        /// <summary>
        /// 中高域ゲイン見積り機能の有無
        /// </summary>
        public uint Level { get; set; }

        /// <summary>
        /// 負荷慣性比
        /// </summary>
        public int Move { get; set; }

        /// <summary>
        /// 見積りフィルタ
        /// </summary>
        public uint Filtertype { get; set; }

        public SettingFileAutoAdjustWithout()
        {
            Mode = 0;
            Level = 0;
            Move = 0;
            Filtertype = 0;
        }
    }
}
