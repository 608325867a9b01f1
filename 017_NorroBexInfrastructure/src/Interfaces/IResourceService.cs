/*
 * Declares access to cultures and resources: the supported and selected cultures, switching the UI
 * culture, and lookups of strings, icons and bitmaps by resx name and key.
 */
using System.Collections.Generic;
using System.Globalization;
using System.Drawing;

namespace NorroBex.Infrastructure.Interfaces
{
    public interface IResourceService
    {
        List<CultureInfo> GetSupportCultureInfo();

        CultureInfo GetSelectCultureInfo();

        void ChangeUICulture(string culture, bool autoReflection);

        string GetResourceString(string resxName, string key);
        Icon GetResourceIcon(string resxName, string key);
        Bitmap GetResourceBitmap(string resxName, string key);
        /// <summary>
        /// 言語フォルダ名の取得
        /// </summary>
        /// <returns>ja-JPなど言語フォルダ名</returns>
        string GetCultureFolderName();
        int GetSelectLanguage();
        /// <summary>
        /// Takes an integer lcid, the same int type GetSelectLanguage returns.
        /// </summary>
        void SetSelectLanguage(int lcid);
    }
}
