/*
 * Turns one supported-model record into display strings for a model list row, plus a name/value
 * pair type for detail rows. The constructor copies raw ids from the record and resolves them
 * through the resource service: kind and status become resource strings, locale ids become culture
 * display names, and combination ids become model names from the supplied dictionary. Field
 * assignment order matters, because the display-language helper reads Country_Def_id and the other
 * helpers read the injected service and name dictionary.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using NorroBex.Functions.Jaltavia;
using NorroBex.Infrastructure.Interfaces;

namespace NorroBex.ViewModels
{
    /// <summary>
    /// モデルリストの項目データ
    /// </summary>
    public class ModelItemRowData
    {

        /// <summary>
        /// 種別
        /// </summary>
        public string Kind { get; private set; }

        /// <summary>
        /// 対応言語
        /// </summary>
        public string Lang { get; private set; }

        /// <summary>
        /// ソフト表示言語
        /// </summary>
        public string DispLang { get; private set; }

        /// <summary>
        /// ソフト表示言語対応
        /// </summary>
        public bool DispLangSupport { get; private set; }

        /// <summary>
        /// リリース日付
        /// </summary>
        public string Db_date { get; private set; }

        /// <summary>
        /// 名称
        /// </summary>
        public string Disp_str { get; private set; }

        /// <summary>
        /// ステータス
        /// </summary>
        public string Status { get; private set; }

        /// <summary>
        /// ツールバージョン
        /// </summary>
        public string Tool_ver { get; private set; }


        /// <summary>
        /// サポート状況ステータス
        /// </summary>
        public SupportModelStatus Status_id { get; private set; }

        /// <summary>
        /// コンビサーボ名称
        /// </summary>
        public string CombiModelNames { get; private set; }

        /// <summary>
        /// ログ
        /// </summary>
        /// <returns></returns>
        public string GetLogOutputMessage()
        {
            // Joins five fields with tabs, so any tab inside a field value adds extra columns to
            // the log line.
            return $"{this.Kind}\t{this.Disp_str}\t{this.Lang}\t{this.Db_date}\t{this.Status}";
        }


        #region Control Support Data

        /// <summary>
        /// 生成名
        /// </summary>
        public int Db_type { get; private set; }

        /// <summary>
        /// updateKey
        /// </summary>
        public string UpdateKey { get; private set; }

        /// <summary>
        /// servo_id
        /// </summary>
        public int servo_id { get; private set;}
        /// <summary>
        /// option_id
        /// </summary>
        public int Option_id { get; private set; }
        /// <summary>
        /// option_type
        /// </summary>
        public int Option_type { get; private set; }
        /// <summary>
        /// ymod_id
        /// </summary>
        public int Ymod_id { get; private set; }
        /// <summary>
        /// ymod_type
        /// </summary>
        public int Ymod_type { get; private set; }
        /// <summary>
        /// コンビ数
        /// </summary>
        public uint Combi_num { get; private set; }
        /// <summary>
        /// コンビリスト
        /// </summary>
        public List<int> Combi_ver { get; private set; }
        /// <summary>
        /// 国別規格デフォルトID
        /// </summary>
        public int Country_Def_id { get; set; }

        #endregion

        #region Support Support Confirmation

        /// <summary>
        /// Resolves resource strings and the current UI language; used by every lookup helper
        /// called from the constructor.
        /// </summary>
        private readonly IResourceService resourceService;
        #endregion

        private readonly string resxName = "NorroBex.Properties.Resources";
        /// <summary>
        /// Maps model id to display name; combination ids absent from it are skipped when building
        /// CombiModelNames.
        /// </summary>
        private readonly Dictionary<int, string> _modelNameList;

        /// <summary>
        /// コンストラクター
        /// </summary>
        /// <param name="resourceService"></param>
        /// <param name="modelNameList"></param>
        /// <param name="data"></param>
        public ModelItemRowData(IResourceService resourceService, Dictionary<int, string> modelNameList, ItemIncDB data)
        {
            // Both dependencies are stored before any Get* helper runs, since the helpers read
            // these fields.
            this.resourceService = resourceService;
            this._modelNameList = modelNameList;

            Kind = GetKind(data.Db_type);
            // Flattens CRLF line breaks so the name fits on one list row, e.g. "A\r\nB" becomes "A
            // B".
            Disp_str = data.Disp_str.Replace("\r\n", " ");
            // Throws if any id in the list is not a locale the platform's CultureInfo recognises.
            Lang = GetLang(data.Lang_idList);
            // Must be set before GetDispLang, which uses Country_Def_id as its fallback culture;
            // with the order reversed the fallback would read 0.
            Country_Def_id = data.Country_Def_id;

            DispLang = GetDispLang(data.Lang_idList);
            Db_date = data.Db_date;
            Status = GetStatus(data.Status_id);
            CombiModelNames = GetCombiServoName(data.Combi_idList);
            Tool_ver = $"Ver.{data.Tool_ver}";
            UpdateKey = data.UpdateKey;
            servo_id = data.Servo_id;
            Db_type = data.Db_type;
            Option_id = data.Option_id;
            Option_type = data.Option_type;
            Ymod_id = data.Ymod_id;
            Ymod_type = data.Ymod_type;

            Status_id = data.Status_id;
            Db_date = data.Db_date;
            Combi_num = data.Combination_num;
            // ToList gives this row its own list, so later changes to the source record's list do
            // not show here.
            Combi_ver = data.Combi_verList.ToList();
        }


        /// <summary>
        /// 種別
        /// </summary>
        /// <returns>リソース名称</returns>
        private string GetKind(int Db_type)
        {
            // Db_type values other than 3 to 6 fall through the switch and leave Kind as an empty
            // string.
            string kind = "";

            switch (Db_type)
            {
                case 3:
                    kind = resourceService.GetResourceString(resxName, "SupportKindDb_Type3");
                    break;
                case 4:
                    kind = resourceService.GetResourceString(resxName, "SupportKindDb_Type4");
                    break;
                case 5:
                    kind = resourceService.GetResourceString(resxName, "SupportKindDb_Type5");
                    break;
                case 6:
                    kind = resourceService.GetResourceString(resxName, "SupportKindDb_Type6");
                    break;
            }
            return kind;
        }

        /// <summary>
        /// 対応言語
        /// </summary>
        private string GetLang(List<int> list)
        {
            string lang = "";
            // Builds a comma-separated list of culture display names in list order, e.g. two ids
            // give "Name1,Name2"; an empty list gives "".
            foreach (int localeId in list)
            {
                // The comma is added only once something has been written, so there is never a
                // leading comma.
                if (!string.IsNullOrEmpty(lang))
                {
                    lang += ",";
                }

                CultureInfo info = new CultureInfo(localeId, false);

                lang += info.DisplayName;
            }
            return lang;
        }

        /// <summary>
        /// ソフト表示言語
        /// </summary>
        /// <param name="list"></param>
        /// <returns></returns>
        private string GetDispLang(List<int> list)
        {
            CultureInfo info;
            // A selected language of 0 means none is chosen explicitly, so the current culture is
            // used instead.
            var localeId = resourceService.GetSelectLanguage();

            if (localeId == 0)
            {
                // Masking keeps only the low byte of the LCID, e.g. 0x0409 & 0xff = 0x09, so the
                // list must hold that masked id, not the full regional one, to count as supported.
                localeId = resourceService.GetSelectCultureInfo().LCID & 0xff;
            }

            if (list.Contains(localeId))
            {
                info = new CultureInfo(localeId, false);
                DispLangSupport = true;
            }
            else
            {
                // When the UI language is unsupported, the country default culture is shown and
                // DispLangSupport is cleared so callers can tell the row is using the fallback.
                info = new CultureInfo(Country_Def_id, false);
                DispLangSupport = false;
            }

            return info.DisplayName;
        }

        /// <summary>
        /// ステータス
        /// </summary>
        /// <returns></returns>
        private string GetStatus(SupportModelStatus Status_id)
        {
            // Status values without a case, including any enum member other than these three, give
            // an empty string.
            string status = "";

            switch (Status_id)
            {
                case SupportModelStatus.Rule:
                    status = resourceService.GetResourceString(resxName, "SupportStatusRule");
                    break;
                case SupportModelStatus.BeenApplied:
                    status = resourceService.GetResourceString(resxName, "SupportStatusBeenApplied");
                    break;
                case SupportModelStatus.RebootEequired:
                    status = resourceService.GetResourceString(resxName, "SupportStatusRebootEequired");
                    break;
            }
            return status;
        }

        /// <summary>
        /// コンビサーボ名称
        /// </summary>
        /// <returns></returns>
        private string GetCombiServoName(List<int> list)
        {
            string combiModelNames = "";
            foreach (int modelId in list)
            {
                // Ids missing from the dictionary are skipped without error, so CombiModelNames
                // can be shorter than the id list or empty.
                if (_modelNameList.ContainsKey(modelId))
                {
                    if (!string.IsNullOrEmpty(combiModelNames))
                    {
                        // Names are separated by newlines, one model per line, with no trailing
                        // newline.
                        combiModelNames += "\n";
                    }
                    combiModelNames += _modelNameList[modelId];
                }
            }
            return combiModelNames;
        }
    }

    /// <summary>
    /// モデルリストの項目データ
    /// </summary>
    public class DetailItemRowData
    {
        /// <summary>
        /// 関連項目名称
        /// </summary>
        public string ItemName { get; private set; }

        /// <summary>
        /// アイテムの値
        /// </summary>
        public string ItemValue { get; private set; }

        /// <summary>
        /// コンストラクター
        /// </summary>
        /// <param name="name"></param>
        /// <param name="value"></param>
        public DetailItemRowData(string name, string value)
        {
            // Values are stored as given; null is not checked.
            ItemName = name;
            ItemValue = value;
        }
    }
}
