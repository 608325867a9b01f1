/*
 * Reads an XML file from the application's data folder once, during construction. Its InfoItem
 * entries become a dictionary keyed by monitor_id and bit_position, holding the control_mode,
 * if_val and visible_type attributes as the value.
 */
using NorroBex.Infrastructure.Interfaces;
using System;
using System.Collections.Generic;
using System.Xml.Linq;

namespace NorroBex.Modules.Monitor.Models
{
    public class MonAddedInfoModel
    {
        private string addedInfoPath;
        /// <summary>
        /// Tuples compare by value, so a key built later from the same id and bit position finds
        /// the entry.
        /// </summary>
        private Dictionary<Tuple<uint, ushort>, Tuple<ushort, ushort, ushort>> _monAddInfoList;

        public Dictionary<Tuple<uint, ushort>, Tuple<ushort, ushort, ushort>> MonAddInfoList
        {
            get { return _monAddInfoList; }
        }

        public MonAddedInfoModel(IApplicationInfoService applicationInfoService)
        {
            _monAddInfoList = new Dictionary<Tuple<uint, ushort>, Tuple<ushort, ushort, ushort>>();

            addedInfoPath = applicationInfoService.GetDataFolderRootPath();
            addedInfoPath += @"\MonitorAddedInformation.xml";
            // The file is loaded inside the constructor, so a missing file or malformed XML throws
            // from construction.
            CreateAddedInfoList();
        }

        private void CreateAddedInfoList()
        {
            XDocument monaddinfo = XDocument.Load(addedInfoPath);

            if (monaddinfo == null)
            {
                return;
            }

            foreach (var info in monaddinfo.Element("MonitorAddedInfo").Elements("InfoItem"))
            {
                // A missing attribute throws on .Value. Text that is not a number, or is too large
                // for the type, throws from Convert; for example, bit_position 70000 is above
                // ushort's 65535.
                var key = Tuple.Create<uint, ushort>(Convert.ToUInt32(info.Attribute("monitor_id").Value), Convert.ToUInt16(info.Attribute("bit_position").Value));
                var item = Tuple.Create<ushort, ushort, ushort>(Convert.ToUInt16(info.Attribute("control_mode").Value), Convert.ToUInt16(info.Attribute("if_val").Value), Convert.ToUInt16(info.Attribute("visible_type").Value));

                // For duplicate keys the first InfoItem wins and later ones are skipped.
                if(!_monAddInfoList.ContainsKey(key))
                {
                    _monAddInfoList.Add(key, item);
                }
            }

            monaddinfo = null;
        }

    }
}
