/*
 * Loads a two-level menu description from an XML file under a data folder into one process-wide
 * instance and hands it out to callers. ReadFile builds the file path, loads the document and
 * passes it to ReadFile_DataItem. ReadFile_DataItem turns each Item element into a HomeDataItem
 * and fills its menus through ReadFile_DataMenu. The resulting list is kept in m_dataItemList and
 * is built at most once, so later loads are ignored. The two Get methods read that list and return
 * false until a load has succeeded.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows;
using System.Xml.Linq;

namespace NorroBex.Models
{
    /// <summary>
    /// One Item element of the XML: its itemId and itemName attributes plus the Menu elements
    /// nested under it.
    /// </summary>
    public class HomeDataItem
    {
        public string itemId { get; set; }
        public string itemName { get; set; }
        public List<HomeDataMenu> dataMenuList { get; set; }
    }

    public class HomeDataMenu
    {
        public string menuId { get; set; }
        public string menuName { get; set; }
    }

    /// <summary>
    /// データを管理するクラス
    /// </summary>
    class HomeDataManegeModel
    {
        #region [static参照]
        /// <summary>
        /// Created on the first read of Instance and reused after that, so every caller shares one
        /// loaded list.
        /// </summary>
        private static HomeDataManegeModel mInstance;
        #endregion

        #region [public変数]
        /// <summary>
        /// Null until ReadFile_DataItem runs; while it is null, both Get methods return false.
        /// </summary>
        public List<HomeDataItem> m_dataItemList;
        #endregion

        #region [private変数]
        private string m_dataFolderPath = "";       // データフォルダパス
        private string m_xmlFilePath = "";          // xmlファイルのパス
        #endregion

        #region [コンストラクタ]
        /// <summary>
        /// ex)インスタンスを呼び出す場合
        /// HomeDataManegeModel dataManege = HomeDataManegeModel.Instance;
        /// </summary>
        private HomeDataManegeModel()
        {
        }
        #endregion

        #region [インスタンス]
        public static HomeDataManegeModel Instance
        {
            get
            {
                if (mInstance == null)
                {
                    mInstance = new HomeDataManegeModel();
                }
                return mInstance;
            }
        }
        #endregion

        #region  [ファイル取得]
        /// <summary>
        /// xmlデータを取得する
        /// </summary>
        public void ReadFile(string dataFolderPath)
        {
            m_dataFolderPath = dataFolderPath;
            // The fixed relative part is appended after a backslash, e.g. a folder of D:\Data
            // gives D:\Data\Home\HomeItems.xml.
            m_xmlFilePath = m_dataFolderPath + @"\Home\HomeItems.xml";

            // A missing file leaves m_dataItemList as it was, so after a first call with a wrong
            // folder, callers keep getting false.
            if(!File.Exists(m_xmlFilePath))
            {
                return;
            }
            
            XDocument xDoc = XDocument.Load(m_xmlFilePath);

            if (xDoc == null)
            {
                return;
            }
            ReadFile_DataItem(xDoc);

            xDoc = null;
        }

        /// <summary>
        /// データ項目ファイルのデータを読み込み取得する
        /// </summary>
        /// <param name="xDocument"></param>
        public void ReadFile_DataItem(XDocument xDocument)
        {

            // Only the first successful load is kept; once the list is set, later documents are
            // ignored, even ones from another folder.
            if (m_dataItemList != null)
            {
                return;
            }

            // Element returns null when the root is not HomeItemMenus, and calling Elements on
            // that null throws; a root with no Item children just gives an empty list.
            var items = from xElement in xDocument.Element("HomeItemMenus").Elements("Item")
                        select xElement;

            List<HomeDataItem> tempItemList = new List<HomeDataItem>();

            foreach (var item in items)
            {
                HomeDataItem temp = new HomeDataItem();
                // Attribute returns null for a missing attribute, so an Item without itemId or
                // itemName throws here.
                temp.itemId = item.Attribute("itemId").Value;
                temp.itemName = item.Attribute("itemName").Value;
                temp.dataMenuList = ReadFile_DataMenu(item);
                tempItemList.Add(temp);
            }

            // The field is assigned only after every Item has parsed, so a throw partway through
            // leaves it null rather than half filled.
            m_dataItemList = tempItemList;
        }

        /// <summary>
        /// メニューのデータを読み込み取得する
        /// </summary>
        /// <param name="InfoElement"></param>
        public List<HomeDataMenu> ReadFile_DataMenu(XElement InfoElement)
        {
            // Only direct Menu children are read, in document order; an Item with none gets an
            // empty list, never null.
            var menus = from xElement in InfoElement.Elements("Menu")
                        select xElement;

            List<HomeDataMenu> tempMenuList = new List<HomeDataMenu>();

            foreach (var menu in menus)
            {
                HomeDataMenu temp = new HomeDataMenu();
                temp.menuId = menu.Attribute("menuId").Value;
                temp.menuName = menu.Attribute("menuName").Value;
                tempMenuList.Add(temp);
            }

            return tempMenuList;
        }

        #endregion

        #region [モデル取得処理]
        /// <summary>
        /// データ項目リスト取得
        /// </summary>
        /// <param name="dataItemList">データ項目リスト</param>
        /// <returns>true:正常取得 / false:異常取得</returns>
        public bool GetDataItemList(ref List<HomeDataItem> dataItemList)
        {
            if (m_dataItemList == null)
            {
                return false;
            }
            // Hands over the shared list itself, so changes the caller makes are seen by every
            // later caller.
            dataItemList = m_dataItemList;

            return true;
        }

        /// <summary>
        /// メニューリスト取得
        /// </summary>
        /// <param name="dataMenuList">メニューリスト</param>
        /// <returns>true:正常取得 / false:異常取得</returns>
        public bool GetDataMenuListByItemId(ref List<HomeDataMenu> dataMenuList, string ItemId)
        {
            if (m_dataItemList == null)
            {
                return false;
            }

            foreach (var item in m_dataItemList)
            {
                // Uses ordinal string equality; the first item with a matching id wins, and a miss
                // leaves dataMenuList untouched.
                if (item.itemId == ItemId)
                {
                    dataMenuList = item.dataMenuList;
                    return true;
                }
            }

            return false;
        }

        #endregion
    }
}
