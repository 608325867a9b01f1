/*
 * Collects the contents of a ucs file: a header struct, a custom group count, a list of group
 * names and a list of parameter lists. The Set methods for names and parameters append to the
 * lists rather than replace them, and nothing ties CustomGroupNum to either list's count. Both
 * types are marked Serializable, so DeepCopy can clone an instance when the parameter element type
 * is serializable too.
 */
using System;
using System.Collections.Generic;

namespace NorroBex.Infrastructure.Interfaces
{
    /// <summary>
    /// Ucs File Header Data
    /// </summary>
    [Serializable]
    public struct Ucs7FileHeaderData
    {
        public string FileSpec { get; set; }
        public string FileType { get; set; }
        public string MadeBy { get; set; }
        public string DateTime { get; set; }
    }

    /// <summary>
    /// ucs File Data Info
    /// </summary>
    [Serializable]
    public class Ucs7FileDataInfo
    {
        /// <summary>
        /// FileInfo is a struct behind a property, so its fields cannot be changed in place from
        /// outside; SetFileInfo replaces the whole header.
        /// </summary>
        public Ucs7FileHeaderData FileInfo { get; private set; }
        public UInt16 CustomGroupNum { get; private set; }
        public List<String> GroupName { get; private set; }
        public List<List<Ucs7ParameterInfoData>> ParameterList { get; private set; }
        

        /// <summary>
        /// Constructor
        /// </summary>
        public Ucs7FileDataInfo()
        {
            FileInfo = new Ucs7FileHeaderData();

            ParameterList = new List<List<Ucs7ParameterInfoData>>();
            CustomGroupNum = 0;
            GroupName = new List<string>();
        }

        /// <summary>
        /// Constructor
        /// </summary>
        public Ucs7FileDataInfo(Ucs7FileDataInfo init)
        {
            // The header is copied by value, but both lists are shared with init, so later
            // additions through either object show in the other.
            FileInfo = init.FileInfo;

            ParameterList = init.ParameterList;
            CustomGroupNum = init.CustomGroupNum;
            GroupName = init.GroupName;
        }

        /// <summary>
        /// Set File Info
        /// </summary>
        public void SetFileInfo(Ucs7FileHeaderData value)
        {
            FileInfo = value;
        }
        /// <summary>
        /// Set Param List
        /// </summary>
        public void SetCustomParamList(List<Ucs7ParameterInfoData> value)
        {
            ParameterList.Add(value);
        }
        /// <summary>
        /// Set Custom Group Num
        /// </summary>
        public void SetCustomGroupNum(UInt16 value)
        {
            CustomGroupNum = value;
        }

        /// <summary>
        /// Set Group Name
        /// </summary>
        public void SetGroupName(string value)
        {
            GroupName.Add(value);
        }
    }
}
