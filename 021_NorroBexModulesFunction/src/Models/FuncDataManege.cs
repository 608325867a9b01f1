/*
 * Loads a catalogue of display types, display items and menus from an XML file into a single
 * shared instance, then builds working copies that add entries supplied at run time. ReadFile must
 * run first. Each of its ReadFile_ steps fills its list only while that list is still null, so
 * later calls keep the first data. AddSpecificFunction rebuilds the two "Add" lists from the
 * loaded data: a deep copy of the display items with the new menu references attached, and a copy
 * of the menu list with new menus appended. The item and menu getters read only the Add lists, so
 * they return false until AddSpecificFunction has run.
 */
using System.Collections.Generic;
using System.Xml.Linq;
using System.Linq;
using NorroBex.Infrastructure.Interfaces;
using System.IO;
using System;

namespace NorroBex.Modules.Function.Models
{
    /// <summary>
    /// One DispType element from the XML; absent attributes arrive as empty strings because
    /// GetAttributeValue never returns null.
    /// </summary>
    public class FuncDataDispType
    {
        public string dispTypeId { get; set; }
        public string dispTypeKey { get; set; }
        public string dispTypeName { get; set; }

        public FuncDataDispType()
        {
        }
    }    
       
    /// <summary>
    /// Groups the item tree under one dispTypeId. AddSpecificFunction_DispItem reaches these by
    /// position (index 0 and index 1), not by id.
    /// </summary>
    public class FuncDataDispItem
    {
        public string dispTypeId;
        public List<FuncDataItem> dataItemList;
        public FuncDataDispItem()
        {
        }
    }

    /// <summary>
    /// One first-level Item element under a DispItem, holding its nested Item elements as
    /// contentList.
    /// </summary>
    public class FuncDataItem
    {
        public FuncDataItem()
        {
            // Starts as empty rather than null, since AddSpecificFunction_DispItem calls Equals on
            // itemCategoryId for every item it searches.
            itemCategoryId = string.Empty;
        }
        public string itemName { get; set; }
        public string itemImage { get; set; }
        public string itemCategoryId { get; set; }
        public List<FuncDataContent> contentList {  get; set; }
    }
    /// <summary>
    /// One second-level Item element; name comes from that element's itemName attribute.
    /// </summary>
    public class FuncDataContent  
    {
        public string name { get; set; }
        public List<FuncDataUseMenu> useMenuList { get; set; }
        public FuncDataContent()
        {
        }
    }
    /// <summary>
    /// One Menu element inside a second-level Item, linking that content entry to a menu id.
    /// </summary>
    public class FuncDataUseMenu 
    {
        public string menuId { get; set; }
        public string description { get; set; }
        public FuncDataUseMenu()
        {
        }
    }
    
    /// <summary>
    /// One Menu element under MenuItems. Both flags are true only when the attribute text is
    /// exactly "true".
    /// </summary>
    public class FuncDataDispMenu 
    {
        public string menuId { get; set; }
        public string menuName { get; set; }
        public bool multiControl { get; set; } 
        public bool newControl { get; set; }
        public FuncDataDispMenu()
        {
        }
    }

    /// <summary>
    /// 機能(ドメイン)データ管理
    /// </summary>
    public class FuncDataManege
    {
        /// <summary>
        /// Filled once by ReadFile_DispType and null until then; GetDispTypeList hands it out
        /// directly.
        /// </summary>
        public List<FuncDataDispType> m_dispTypeList;
        /// <summary>
        /// Items as read from the file. AddSpecificFunction_DispItem copies from this list and
        /// never modifies it.
        /// </summary>
        public List<FuncDataDispItem> m_dispItemsList;
        public List<FuncDataDispMenu> m_dispMenusList;
        /// <summary>
        /// Working copy rebuilt on every AddSpecificFunction call; GetDataItemListByDispTypeId
        /// reads only this list.
        /// </summary>
        public List<FuncDataDispItem> m_dispItemsListAdd;
        /// <summary>
        /// Working menu list rebuilt on every AddSpecificFunction call; all menu getters read only
        /// this list.
        /// </summary>
        public List<FuncDataDispMenu> m_dispMenusListAdd;
        private string m_dataFolderPath = "";
        private string m_xmlFilePath = "";
        /// <summary>
        /// Created on the first read of Instance and reused after that.
        /// </summary>
        private static FuncDataManege mInstance = null;

        private FuncDataManege()
        {
        }
        public static FuncDataManege Instance
        {
            get
            {
                if (mInstance == null)
                {
                    mInstance = new FuncDataManege();
                }
                return mInstance;
            }
        }

        /// <summary>
        /// データフォルダ読み込み
        /// </summary>
        /// <param name="dataFolderPath"></param>
        public void ReadFile(string dataFolderPath)
        {
            m_dataFolderPath = dataFolderPath;
            // The path is joined with backslashes, so a folder "D:\Data" gives
            // "D:\Data\Function\ModuleFunctions.xml". When the file is missing the method returns
            // and every list stays null.
            m_xmlFilePath = m_dataFolderPath + "\\Function\\ModuleFunctions.xml";
            if (File.Exists(m_xmlFilePath) == false)
            {
                return;
            }
            XDocument xml = XDocument.Load(m_xmlFilePath);
            if (xml == null)
            {
                return;
            }
            // The three readers work on separate parts of the document. Each one skips if its list
            // is already set, so a second ReadFile with another folder does not replace loaded
            // data.
            ReadFile_DispType(xml);
            ReadFile_DispItem(xml);
            ReadFile_DispMenu(xml);
            xml = null;
        }

        public void ReadFile_DispType(System.Xml.Linq.XDocument xDocument)
        {
            // Load-once guard: an existing list, even an empty one, is kept.
            if(m_dispTypeList != null)
            {
                return;
            }
            // If the root ModuleFunctions or the DispTypes element is absent, Element returns null
            // and the chained call throws NullReferenceException.
            var TopElements = from infoElement in xDocument.Element("ModuleFunctions").Element("DispTypes").Elements("DispType")
                              select infoElement;
            List<FuncDataDispType> DispTypeList = new List<FuncDataDispType>();
            foreach(var infoElement in TopElements)
            {
                FuncDataDispType data = new FuncDataDispType();
                data.dispTypeId = GetAttributeValue(infoElement, "dispTypeId");
                data.dispTypeKey = GetAttributeValue(infoElement, "dispTypeKey");
                data.dispTypeName = GetAttributeValue(infoElement, "dispTypeName");
                DispTypeList.Add(data);
            }
            // The list is assigned only after every element is read, so an exception in the loop
            // leaves the field null.
            m_dispTypeList = DispTypeList;
        }
        /// <summary>
        /// Reads each DispItem with its nested items. It expects the nesting
        /// DispItem/Item/Item/Menu.
        /// </summary>
        public void ReadFile_DispItem(System.Xml.Linq.XDocument xDocument)
        {
            if (m_dispItemsList != null)
            {
                return;
            }
            var TopElements = from infoElement in xDocument.Element("ModuleFunctions").Element("DispItems").Elements("DispItem")
                              select infoElement;
            List<FuncDataDispItem> DataItemList = new List<FuncDataDispItem>();
            foreach (var infoElement in TopElements)
            {
                FuncDataDispItem data = new FuncDataDispItem();
                data.dispTypeId = GetAttributeValue(infoElement, "dispTypeId");
                // Builds the whole subtree of this DispItem before it is added.
                data.dataItemList = ReadFile_DataItem(infoElement);
                DataItemList.Add(data);
            }
            m_dispItemsList = DataItemList;
        }
        /// <summary>
        /// Reads the direct Item children of one DispItem. Deeper Item elements are handled by
        /// ReadFile_DataContent.
        /// </summary>
        public List<FuncDataItem> ReadFile_DataItem(System.Xml.Linq.XElement InfoElement)
        {
            var TopElements = from infoElement in InfoElement.Elements("Item")
                              select infoElement;
            List<FuncDataItem> DataItemList = new List<FuncDataItem>();
            foreach (var infoElement in TopElements)
            {
                FuncDataItem dataItem = new FuncDataItem();
                dataItem.itemName = GetAttributeValue(infoElement, "itemName");
                dataItem.itemImage = GetAttributeValue(infoElement, "itemImage");
                // An Item without itemCategoryId gets an empty string, so the category search in
                // AddSpecificFunction_DispItem never matches it.
                dataItem.itemCategoryId = GetAttributeValue(infoElement, "itemCategoryId");
                dataItem.contentList = ReadFile_DataContent(infoElement);
                DataItemList.Add(dataItem);
            }
            return DataItemList;
        }

        /// <summary>
        /// Reads Item elements nested one level inside a first-level Item. The content name is
        /// taken from their itemName attribute.
        /// </summary>
        public List<FuncDataContent> ReadFile_DataContent(System.Xml.Linq.XElement InfoElement)
        {
            var TopElements = from infoElement in InfoElement.Elements("Item")
                              select infoElement;
            List<FuncDataContent> dataContentList = new List<FuncDataContent>();
            foreach (var infoElement in TopElements)
            {
                FuncDataContent content = new FuncDataContent();
                content.name = GetAttributeValue(infoElement, "itemName");
                content.useMenuList = ReadFile_UseMenu(infoElement);
                dataContentList.Add(content);
            }
            return dataContentList;
        }
        /// <summary>
        /// Collects the Menu children of a second-level Item. The result is empty when there are
        /// none.
        /// </summary>
        public List<FuncDataUseMenu> ReadFile_UseMenu(System.Xml.Linq.XElement InfoElement)
        {
            var TopElements = from infoElement in InfoElement.Elements("Menu")
                              select infoElement;
            List<FuncDataUseMenu> useMenuList = new List<FuncDataUseMenu>();
            foreach (var infoElement in TopElements)
            {
                FuncDataUseMenu useMenu = new FuncDataUseMenu();
                useMenu.menuId = GetAttributeValue(infoElement, "menuId");
                useMenu.description = GetAttributeValue(infoElement, "description");
                useMenuList.Add(useMenu);
            }
            return useMenuList;
        }

        /// <summary>
        /// Reads MenuItems/Menu into the menu list. This list is later copied into
        /// m_dispMenusListAdd.
        /// </summary>
        public void ReadFile_DispMenu(System.Xml.Linq.XDocument xDocument)
        {
            if (m_dispMenusList != null)
            {
                return;
            }
            var TopElements = from infoElement in xDocument.Element("ModuleFunctions").Element("MenuItems").Elements("Menu")
                              select infoElement;
            List<FuncDataDispMenu> DataMenuList = new List<FuncDataDispMenu>();
            foreach (var infoElement in TopElements)
            {
                FuncDataDispMenu data = new FuncDataDispMenu();
                data.menuId = GetAttributeValue(infoElement, "menuId");
                data.menuName = GetAttributeValue(infoElement, "menuName");
                // The comparison is exact and case-sensitive, so "True" or "1" gives false.
                if (GetAttributeValue(infoElement, "multiControl") == "true")
                {
                    data.multiControl = true;
                }
                else
                {
                    data.multiControl = false;
                }
                if (GetAttributeValue(infoElement, "newControl") == "true")
                {
                    data.newControl = true;
                }
                else
                {
                    data.newControl = false;
                }
                DataMenuList.Add(data);
            }
            m_dispMenusList = DataMenuList;
        }
        /// <summary>
        /// Needs ReadFile to have loaded m_dispItemsList and m_dispMenusList. Otherwise the copy
        /// loops throw on null.
        /// </summary>
        public void AddSpecificFunction(EvlavanServoDynamicMenuInfo[] functionInfo)
        {
            AddSpecificFunction_DispItem(functionInfo);
            AddSpecificFunction_DispMenu(functionInfo);
        }
        public void AddSpecificFunction_DispItem(EvlavanServoDynamicMenuInfo[] functionInfo)
        {
            // Clears the previous working list before it is replaced. A caller still holding that
            // list from an earlier getter sees it emptied.
            if (m_dispItemsListAdd != null)
            {
                m_dispItemsListAdd.Clear();
            }
            // Deep copy down to each FuncDataUseMenu, so adding or renaming entries below never
            // changes the file data, and each call starts again from it.
            List<FuncDataDispItem> tempDataItemList = new List<FuncDataDispItem>(); 
            foreach(var dispItem in m_dispItemsList)
            {
                FuncDataDispItem tempDispItem = new FuncDataDispItem();
                tempDispItem.dispTypeId = dispItem.dispTypeId;
                tempDispItem.dataItemList = new List<FuncDataItem>();
                tempDataItemList.Add(tempDispItem);
                for (int j = 0;j < dispItem.dataItemList.Count; j++)
                {
                    FuncDataItem item = dispItem.dataItemList[j];
                    FuncDataItem tempItem = new FuncDataItem();
                    tempItem.itemImage = item.itemImage;
                    tempItem.itemName = item.itemName;
                    tempItem.itemCategoryId = item.itemCategoryId;
                    tempItem.contentList = new List<FuncDataContent>();
                    tempDispItem.dataItemList.Add(tempItem);
                    for (int i = 0; i < item.contentList.Count; i++)
                    {
                        FuncDataContent content = item.contentList[i];
                        FuncDataContent tempContent = new FuncDataContent();
                        tempContent.name = content.name;
                        tempContent.useMenuList = new List<FuncDataUseMenu>();
                        tempItem.contentList.Add(tempContent);
                        for (int n = 0; n < content.useMenuList.Count; n++)
                        {
                            FuncDataUseMenu useMenu = content.useMenuList[n];
                            FuncDataUseMenu tempUseMenu = new FuncDataUseMenu();
                            tempUseMenu.description = useMenu.description;
                            tempUseMenu.menuId = useMenu.menuId;
                            tempContent.useMenuList.Add(tempUseMenu);
                        }
                    }
                }
            }
            m_dispItemsListAdd = tempDataItemList;
            // Each entry is placed twice: in the tree of display item 0 at the given parent/child
            // position, and in the category item of display item 1.
            for (int n = 0; n < functionInfo.Length; n++)
            {
                // The menu id is the enum's ToString plus func_no. For example, a value named
                // TableEdit with func_no 5 gives "TableEdit5", which FunctionMenuModel later
                // splits again. A value with no enum name turns into its number in ToString.
                var FuncExecuteID = (SigmaFuncExecuteID)Enum.ToObject(typeof(SigmaFuncExecuteID), functionInfo[n].sfunction_id);
                FuncDataUseMenu tempUseMenu = new FuncDataUseMenu();
                tempUseMenu.description = functionInfo[n].func_name_detail;
                tempUseMenu.menuId = FuncExecuteID + functionInfo[n].func_no.ToString();
                // tree_parent_no and tree_child_no are used directly as indexes. A position
                // outside the loaded tree throws ArgumentOutOfRangeException, and display item 0
                // must exist.
                m_dispItemsListAdd[0].dataItemList[functionInfo[n].tree_parent_no].contentList[functionInfo[n].tree_child_no].useMenuList.Add(tempUseMenu);

                // Second copy for the category view, with an empty description and the same menu
                // id.
                FuncDataUseMenu tempUseMenuNew = new FuncDataUseMenu();
                int categID = (int)functionInfo[n].category_no;
                tempUseMenuNew.description = string.Empty;
                tempUseMenuNew.menuId = FuncExecuteID + functionInfo[n].func_no.ToString();
                // Matches category_no against itemCategoryId as a decimal string, for example 4
                // gives "4". With no matching item, the category copy is dropped.
                FuncDataItem tempItemNew = m_dispItemsListAdd[1].dataItemList.FirstOrDefault(x => x.itemCategoryId.Equals(categID.ToString()));
                if (tempItemNew != null)
                {
                    // For these three function ids, an existing default entry in the first
                    // content's menu list is renamed to the new id. If no default is found, the
                    // new entry is put at the front. The default is found by plain enum name, with
                    // no number suffix.
                    if (functionInfo[n].sfunction_id == (uint)SigmaFuncExecuteID.GAINL_FILTNotchmNCA8)
                    {
                        FuncDataUseMenu tempMenDefault = tempItemNew.contentList[0].useMenuList.FirstOrDefault(x => x.menuId.Equals(SigmaFuncExecuteID.GAINL_FILTNotchmNNA8.ToString()));
                        if(tempMenDefault != null)
                        {
                            tempMenDefault.menuId = tempUseMenuNew.menuId;
                        }
                        else
                        {
                            tempItemNew.contentList[0].useMenuList.Insert(0, tempUseMenuNew);
                        }
                    }
                    else if (functionInfo[n].sfunction_id == (uint)SigmaFuncExecuteID.GAINL_FILTNotchmNCA9)
                    {
                        FuncDataUseMenu tempMenDefault = tempItemNew.contentList[0].useMenuList.FirstOrDefault(x => x.menuId.Equals(SigmaFuncExecuteID.GAINL_FILTNotchmNNA9.ToString()));
                        if (tempMenDefault != null)
                        {
                            tempMenDefault.menuId = tempUseMenuNew.menuId;
                        }
                        else
                        {
                            tempItemNew.contentList[0].useMenuList.Insert(0, tempUseMenuNew);
                        }
                    }
                    else if (functionInfo[n].sfunction_id == (uint)SigmaFuncExecuteID.GAINL_LOAD_DTCAA)
                    {
                        FuncDataUseMenu tempMenDefault = tempItemNew.contentList[0].useMenuList.FirstOrDefault(x => x.menuId.Equals(SigmaFuncExecuteID.GAINL_LOAD_DTCBA.ToString()));
                        if (tempMenDefault != null)
                        {
                            tempMenDefault.menuId = tempUseMenuNew.menuId;
                        }
                        else
                        {
                            tempItemNew.contentList[0].useMenuList.Insert(0, tempUseMenuNew);
                        }
                    }
                    else
                    {
                        // Every other function is appended to the end of the category item's first
                        // content list. The item needs at least one content entry.
                        tempItemNew.contentList[0].useMenuList.Add(tempUseMenuNew);
                    }
                }
            }
            return;
        }
        /// <summary>
        /// The new list holds the same FuncDataDispMenu objects as m_dispMenusList, so only the
        /// list itself is copied. The added menus keep newControl false.
        /// </summary>
        public void AddSpecificFunction_DispMenu(EvlavanServoDynamicMenuInfo[] functionInfo)
        {
            if (m_dispMenusListAdd != null)
            {
                m_dispMenusListAdd.Clear();
            }
            // Needs m_dispMenusList loaded: the List constructor throws on a null collection.
            m_dispMenusListAdd = new List<FuncDataDispMenu>(m_dispMenusList);
            for (int i = 0; i < functionInfo.Length; i++)
            {
                FuncDataDispMenu tempMenu = new FuncDataDispMenu();
                var FuncExecuteID = (SigmaFuncExecuteID)Enum.ToObject(typeof(SigmaFuncExecuteID), functionInfo[i].sfunction_id);
                tempMenu.menuId = FuncExecuteID + functionInfo[i].func_no.ToString();
                tempMenu.menuName = functionInfo[i].func_name;
                // Only the value 1 enables multi control; any other value gives false.
                if (functionInfo[i].is_multi_control == 1)
                {
                    tempMenu.multiControl = true;
                }
                else
                {
                    tempMenu.multiControl = false;
                }
                m_dispMenusListAdd.Add(tempMenu);
            }
        }
        private string GetAttributeValue(System.Xml.Linq.XElement xElement, string AttributeName)
        {
            // Returns "" for an element with no attributes or without the named one, never null.
            string value = "";
            if (xElement.HasAttributes)
            {
                XAttribute Attribute = xElement.Attribute(AttributeName);
                if (Attribute != null)
                {
                    value = Attribute.Value;
                }
            }
            return value;
        }

        /// <summary>
        /// 機能番号リストを取得
        /// </summary>
        /// <returns></returns>
        public bool GetDispTypeList(ref List<FuncDataDispType> dispTypeList)
        {
            // Returns false until ReadFile_DispType has run. Otherwise it passes out the stored
            // list itself, so changes made by the caller alter the shared data.
            if (m_dispTypeList == null)
            {
                return false;
            }
            dispTypeList = m_dispTypeList;
            return true;
        }

        /// <summary>
        /// Returns the first display item whose dispTypeId is exactly equal. It gives false before
        /// AddSpecificFunction and when no id matches, leaving dataItemList unchanged.
        /// </summary>
        public bool GetDataItemListByDispTypeId(ref List<FuncDataItem> dataItemList, string dispTypeId)
        {
            if (m_dispItemsListAdd == null)
            {
                return false;
            }
            for (int i = 0; i < m_dispItemsListAdd.Count; i++)
            {
                if (dispTypeId == m_dispItemsListAdd[i].dispTypeId)
                {
                    dataItemList = m_dispItemsListAdd[i].dataItemList;
                    return true;
                }
            }
            return false;
        }

        public bool GetDispMenuList(ref List<FuncDataDispMenu> dispMenusList)
        {
            if (m_dispMenusListAdd == null)
            {
                return false;
            }
            // Passes out the live working list; the next AddSpecificFunction call clears it.
            dispMenusList = m_dispMenusListAdd;
            return true;
        }
        /// <summary>
        /// Finds the first menu with an exactly equal id. The returned object is shared with the
        /// working list and with m_dispMenusList.
        /// </summary>
        public bool GetDispMenuById(string menuId, ref FuncDataDispMenu dispMenu)
        {
            if (m_dispMenusListAdd == null)
            {
                return false;
            }
            for (int i = 0; i < m_dispMenusListAdd.Count; i++)
            {
                if(menuId == m_dispMenusListAdd[i].menuId)
                {
                    dispMenu = m_dispMenusListAdd[i];
                    return true;
                }
            }
            return false;
        }
        /// <summary>
        /// Gives false both when the id is unknown or nothing is loaded and when the menu has
        /// multiControl false; callers cannot tell these apart.
        /// </summary>
        public bool GetMultiControlByMenuId(string menuId)
        {
            if (m_dispMenusListAdd == null)
            {
                return false;
            }
            for (int i = 0; i < m_dispMenusListAdd.Count; i++)
            {
                if (menuId == m_dispMenusListAdd[i].menuId)
                {
                    return m_dispMenusListAdd[i].multiControl;
                }
            }
            return false;
        }
    }
}
