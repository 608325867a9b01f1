/*
 * Chooses the UI culture at construction and reads localized strings through LocalizeExtension.
 * The culture name comes from a per-user registry value named Culture and defaults to the current
 * UI culture. Any name other than ja-JP, en-US or zh-CN becomes en-US before it is set as
 * LocalizeExtension.UICulture.
 */
using System;
using System.Globalization;

using Microsoft.Win32;

using SWDBJoin64.Extensions;
using SWDBJoin64.Interfaces;

namespace SWDBJoin64.Service
{
    /// <summary>
    /// Provides resource data.
    /// </summary>
    public class ResourceService : IResourceService
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public ResourceService()
        {
            // Registry.GetValue returns the default when the value is missing but null when the
            // key itself is missing, and a non-string value also becomes null through the cast,
            // hence the second fallback.
            var key = Registry.GetValue(Registry.CurrentUser.Name + "\\" + "Software\\IXBEZA Electric Corp.\\SigmaWinPlus7", "Culture", LocalizeExtension.UICulture.Name) as string;
            if( key == null )
            {
                key = LocalizeExtension.UICulture.Name;
            }

            switch( key )
            {
                case "ja-JP":
                case "en-US":
                case "zh-CN":
                    break;
                default:
                    key = "en-US";
                    break;
            }
            // Setting UICulture also changes the thread cultures and refreshes any registered
            // markup targets.
            LocalizeExtension.UICulture = CultureInfo.CreateSpecificCulture(key);
        }

        /// <summary>
        /// Gets string resource, that assigned to resx file.
        /// </summary>
        /// <param name="resxName"></param>
        /// <param name="key"></param>
        /// <returns></returns>
        public string GetResourceString(string resxName, string key)
        {
            String str = string.Empty;

            //LocalizeExtensionから取得
            LocalizeExtension localExe = new LocalizeExtension(key);
            // The temporary extension has no target, so GetValue returns the raw resource without
            // type conversion; a missing resource yields an empty string, not null.
            localExe.ResxName = resxName;

            //メッセージ文字列
            str = localExe.GetValue() as string;
            if (string.IsNullOrEmpty(str))
            {
                str = string.Empty;
            }

            return str;
        }
    }
}
