using Microsoft.Practices.Prism.PubSubEvents;
using Microsoft.Practices.Unity;
using Microsoft.Win32;
using static NorroBex.Infrastructure.Events.ApplicationEvents;
using NorroBex.Infrastructure.Extensions;
using NorroBex.Infrastructure.Interfaces;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
namespace NorroBex.Infrastructure.Service
{
    /// <summary>
    /// Serves localized texts, icons and bitmaps and keeps the user's UI culture and language id in
    /// the per-user registry subkey that the application info service provides.
    /// </summary>
    public class ResourceService : IResourceService
    {
        private readonly IEventAggregator _eventAggregator;
        private readonly IApplicationInfoService _applicationInfoService;
        /// <summary>
        /// Both services come from the container once, here, so they must be registered before this
        /// class is resolved.
        /// </summary>
        public ResourceService(IUnityContainer container)
        {
            this._eventAggregator = container.Resolve<IEventAggregator>();
            this._applicationInfoService = container.Resolve<IApplicationInfoService>();
        }
        /// <summary>
        /// Get the cultureinfos which are supported by resourceservice.
        /// </summary>
        /// <returns>List of CultureInfo</returns>
        public List<CultureInfo> GetSupportCultureInfo()
        {
            // These neutral names become specific cultures, and the set should match the three
            // names that GetSelectCultureInfo accepts.
            return new List<CultureInfo> {
                CultureInfo.CreateSpecificCulture("en"),
                CultureInfo.CreateSpecificCulture("ja"),
                CultureInfo.CreateSpecificCulture("zh-Hans"),
            };
        }
        /// <summary>
        /// Get the cultureinfo that user selected.
        /// </summary>
        /// <returns></returns>
        public CultureInfo GetSelectCultureInfo()
        {
            string culture = null;

            // Registry.GetValue returns null when the key does not exist and the default when only
            // the value is missing, so both cases are covered with the current UI culture.
            culture = Registry.GetValue(this._applicationInfoService.GetRegistryUserSubkey(), "Culture",
                                            LocalizeExtension.UICulture.Name) as string;

            // A stored value that is not a string also ends up null after the "as" cast.
            if (culture == null)
                culture = LocalizeExtension.UICulture.Name;

            // Any culture outside the three supported ones, such as "de-DE" or one left over from
            // another tool, falls back to English.
            if (culture != "ja-JP" &&
                culture != "en-US" &&
                culture != "zh-CN")
                culture = "en-US";

            // The result is always one of ja-JP, en-US or zh-CN.
            return CultureInfo.CreateSpecificCulture(culture);

        }



        /// <summary>
        /// Set the specified culture to all applications.
        /// </summary>
        /// <param name="culture">CultureInfo</param>
        /// <param name="autoReflection">AutoReflection</param>
        public void ChangeUICulture(string culture, bool autoReflection)
        {
            //Change to the culture in registry whether autoreflection is true or not.
            Registry.SetValue(this._applicationInfoService.GetRegistryUserSubkey(), "Culture", culture);

            // Reflection to all applications when autoreflection is true
            if (autoReflection)
            {
                //Refect the new culture
                LocalizeExtension.UICulture = CultureInfo.GetCultureInfo(culture);


                //Sent the new culture to other modules via event
                this._eventAggregator.GetEvent<LocaleChangedEvent>().Publish(culture);
            }
        }

        /// <summary>
        /// Get the resoucestring from the specified key.
        /// </summary>
        /// <param name="key">the specified key</param>
        /// <returns></returns>
        public string GetResourceString(string resxName, string key)
        {
            string valueString = string.Empty;
            // A fresh extension is built on every call, so the lookup uses whatever
            // LocalizeExtension.UICulture holds at that moment.
            LocalizeExtension localizeObject = new LocalizeExtension(key)
            {
                ResxName = resxName
            };
            valueString = localizeObject.GetValue() as string;

            // Callers get an empty string instead of null when the key is missing or does not hold
            // a string.
            if (string.IsNullOrEmpty(valueString)) valueString = string.Empty;

            return valueString;

        }

        /// <summary>
        /// Get the icon from the specified key.
        /// </summary>
        /// <param name="key">the specified key</param>
        /// <returns></returns>
        public Icon GetResourceIcon(string resxName, string key)
        {
            LocalizeExtension localizeObject = new LocalizeExtension(key)
            {
                ResxName = resxName
            };
            // Returns null when the key is missing or does not hold an Icon.
            return localizeObject.GetValue() as Icon;
        }

        /// <summary>
        /// Get the bitmap from the specified key.
        /// </summary>
        /// <param name="key">the specified key</param>
        /// <returns></returns>
        public Bitmap GetResourceBitmap(string resxName, string key)
        {
            LocalizeExtension localizeObject = new LocalizeExtension(key)
            {
                ResxName = resxName
            };
            // The cast yields null when the resource is missing or is not a Bitmap, and the next
            // line would then throw.
            Bitmap result = localizeObject.GetValue() as Bitmap;
            // Magenta pixels become transparent, so the source images must use magenta as their
            // background key.
            result.MakeTransparent(System.Drawing.Color.Magenta);
            return result;
        }

        /// <summary>
        /// Get the folder name of the selected culture.
        /// </summary>
        /// <returns></returns>
        public string GetCultureFolderName()
        {
            // The match is made on specific-culture names, so "zh-Hans" is compared in the same
            // form that GetSelectCultureInfo returns.
            CultureInfo culture = this.GetSelectCultureInfo();
            CultureInfo cn = CultureInfo.CreateSpecificCulture("zh-Hans");
            if (culture.Name == cn.Name)
            {
                return "zh-Hans";
            }
            else
            {
                CultureInfo ja = CultureInfo.CreateSpecificCulture("ja");
                if (culture.Name == ja.Name)
                {
                    return "ja";
                }
                else
                    return "";
            }
        }

        /// <summary>
        /// Reads the stored language id and returns 0 when the value is missing or is not a DWORD.
        /// </summary>
        public int GetSelectLanguage()
        {

            // A value written as a string type in the registry comes back as a string, not an int,
            // and so reads as 0.
            object value = Registry.GetValue(this._applicationInfoService.GetRegistryUserSubkey(), "Language", 0);
            int langId = value is int ? (int)value : 0;

            return langId;
        }

        public void SetSelectLanguage(int lcid)
        {
            //Change to the language in registry.
            Registry.SetValue(this._applicationInfoService.GetRegistryUserSubkey(), "Language", lcid);
        }
    }
}
