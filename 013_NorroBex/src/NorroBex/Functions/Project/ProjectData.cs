using System;
using System.Collections.Generic;
using NorroBex.Infrastructure.Interfaces;
using System.Xml.Serialization;
using System.IO.Compression;
using static NorroBex.Infrastructure.Events.ApplicationEvents;

namespace NorroBex.Functions.Project
{
    /// <summary>プロジェクトファイルのヘッダー部分
    /// </summary>
    [XmlRoot("Project")]
    public class ProjectHeader
    {
        /// <summary>アプリケーション名
        /// </summary>
        [XmlElement("Application")]
        public string Application;

        /// <summary>バージョン名
        /// </summary>
        [XmlElement("Version")]
        public string Version;

        /// <summary>作成日時
        /// </summary>
        [XmlElement("CreateDate")]
        public string CreateDate;

        /// <summary>更新日時
        /// </summary>
        [XmlElement("UpdateDate")]
        public string UpdateDate;
    }

    /// <summary>プロジェクトファイルのXML化用クラス
    /// </summary>
    [XmlRoot("Config")]
    public class ConfigInfoData
    {
        /// <summary>コンポーネントフォルダ名リスト
        /// </summary>
        [XmlElement("Folder")]
        public List<string> Folder;

    }

    /// <summary>コンポーネントフォルダ内のXML化用クラス
    /// </summary>
    [XmlRoot("Info")]
    public class ComponentInfoData
    {
        /// <summary>コンポーネントフォルダ名
        /// </summary>
        [XmlElement("Name")]
        public string Name;

        /// <summary>コンポーネント情報リスト
        /// </summary>
        [XmlElement("ComponentInfo")]
        public List<ComponentInfo> Component;
    }
}
