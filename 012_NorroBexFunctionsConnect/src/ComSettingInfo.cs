/*
 * XML root named ComSettingInfo that holds a list of component entries, each written as a
 * ComponentInfo element.
 */
using System.Collections.Generic;

using System.Xml.Serialization;

using NorroBex.Infrastructure;
using NorroBex.Infrastructure.Interfaces;

namespace NorroBex.Functions.Connect
{
    [XmlRoot("ComSettingInfo")]
    public class ComSettingInfo
    {
        [XmlElement("ComponentInfo")] public List<ComponentInfo> Component;

        public ComSettingInfo()
        {
        }
    }
}
