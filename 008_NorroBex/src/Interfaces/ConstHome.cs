namespace NorroBex.Interfaces
{
    /// <summary>
    /// Homeモジュール共通定数
    /// </summary>
    static internal class ConstHome
    {
        /// <summary> フォルダパスの区切り文字 </summary>
        public const string PathDelimiter = @"\";
        /// <summary>"Home"フォルダ</summary>
        public const string HomeFolder = "Home";
        /// <summary>homeItems定義ファイル名</summary>
        public const string XmlFileName = "HomeItems.xml";
        /// <summary>HTMLヘルプファイル名</summary>
        public const string HelpFileName = "SigmaWinV7Help.html";
    }
}
