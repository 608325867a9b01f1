/*
 * Reads and writes a custom-setting text file of comma-separated key/value lines in UTF-8.
 * ReadFileData splits each non-empty line into a Ucs7FileData entry. GetFileDataInfo then turns
 * that flat list into a Ucs7FileDataInfo by looking up the header keys, the group count and, for
 * each group, keys suffixed by GetMultipleKey. WriteFileData produces the same layout from a
 * Ucs7FileDataInfo, so the key names and suffix scheme in WriteFile and in the Create methods have
 * to stay in step. The initial directory is separate per-instance state that the file methods do
 * not touch.
 */
using System.Collections.Generic;
using System.IO;
using System.Text;
using Microsoft.Practices.Unity;
using NorroBex.Infrastructure;
using NorroBex.Infrastructure.Interfaces;
namespace NorroBex
{
    public class Ucs7FileAccessService : IUcs7FileService
    {
        #region プロパティ
        #endregion

        #region メンバ変数

        /// <summary>
        /// Supplies the application title that WriteFile puts on the Made-by line.
        /// </summary>
        private readonly IApplicationInfoService _appService;

        //初期表示ディレクトリ
        private string _initDirectoryPath;

        #endregion
        #region メソッド

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="container">unityコンテナー</param>
        public Ucs7FileAccessService(IUnityContainer container)
        {
            // Resolved once per instance and kept for every later write.
            _appService = container.Resolve<IApplicationInfoService>();
            //初期表示ディレクトリ取得
            _initDirectoryPath = System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal);
        }


        public ParameterFileType CheckFileType(string filePath)
        {
            return ParameterFileType.Other;
        }

        /// <summary>
        /// Opens the file read-only and exclusively. Any exception, such as a missing file, a
        /// sharing conflict or a bad path, is swallowed and the method returns false. Only the
        /// FileStream is closed in finally, which also releases the reader built on it.
        /// </summary>
        public bool ReadFileData(string filePath, out List<Ucs7FileData> fileData)
        {
            bool retValue = false;
            FileStream fileStream = null;
            StreamReader streamReader = null;
            fileData = null;

            try
            {
                fileStream = new FileStream(filePath, FileMode.Open, FileAccess.Read, FileShare.None);
                if (fileStream == null)
                {
                    return retValue;
                }
                streamReader = new StreamReader(fileStream, Encoding.GetEncoding("UTF-8"));
                if (streamReader == null)
                {
                    return retValue;
                }

                // Success here only means the whole file was read. The result is the raw line
                // list, which GetFileDataInfo interprets later.
                retValue = (ReadFile(streamReader, out fileData));
            }
            catch
            {
            }
            finally
            {
                if (fileStream != null)
                {
                    fileStream.Close();
                }
            }

            return retValue;
        }

        /// <summary>
        /// FileMode.Create discards any existing content as soon as the stream opens, even if
        /// writing then fails. Both exception branches report false.
        /// </summary>
        public bool WriteFileData(string filePath, Ucs7FileDataInfo data)
        {
            bool retValue = false;
            FileStream fileStream = null;
            StreamWriter streamWriter = null;

            try
            {
                fileStream = new FileStream(filePath, FileMode.Create, FileAccess.Write, FileShare.None);
                if (fileStream == null)
                {
                    return retValue;
                }
                streamWriter = new StreamWriter(fileStream, Encoding.GetEncoding("UTF-8"));
                if (streamWriter == null)
                {
                    return retValue;
                }

                retValue = WriteFile(streamWriter, data);
            }
            catch (System.ArgumentException)
            {
                return retValue;
            }
            catch (System.Exception)
            {
            }
            finally
            {
                if (fileStream != null)
                {
                    fileStream.Close();
                }
            }

            return retValue;
        }

        /// <summary>
        /// Returns false with dataInfo null only when fileData is null. Otherwise the result comes
        /// from CreateFileDataInfo, which returns true unless it throws.
        /// </summary>
        public bool GetFileDataInfo(List<Ucs7FileData> fileData, out Ucs7FileDataInfo dataInfo)
        {
            bool retValue = false;          //戻り値

            dataInfo = null;

            if (fileData != null)
            {
                retValue = CreateFileDataInfo(fileData, out dataInfo);
            }

            return retValue;
        }
        
        /// <summary>
        /// Returns the Value of the keyIndex-th entry (zero-based) among all entries with that key,
        /// e.g. keyIndex 2 gives the third UserPrm line. keyIndex must be below the number of
        /// matches or the list indexer throws. Returns null when fileData is null or no entry
        /// matches.
        /// </summary>
        public string[] GetValueParam(string key, int keyIndex, List<Ucs7FileData> fileData)
        {
            string[] retValue = null;
            if (fileData != null)
            {
                if (fileData.Exists(x => x.Key == key))
                {
                    retValue = fileData.FindAll(x => x.Key == key)[keyIndex].Value;
                }
            }
            return retValue;
        }

        /// <summary>
        /// Only the first matching entry counts, so a duplicated key yields its earliest
        /// occurrence. Returns null when the key is absent or fileData is null.
        /// </summary>
        public string[] GetValue(string key, List<Ucs7FileData> fileData)
        {
            string[] retValue = null;
            if (fileData != null)
            {
                if (fileData.Exists(x => x.Key == key))
                {
                    retValue = fileData.Find(x => x.Key == key).Value;
                }
            }
            return retValue;
        }

        public IList<Ucs7FileData> GetValueList(string key, List<Ucs7FileData> fileData)
        {
            return null;
        }

        /// <summary>
        /// Builds the per-group key. Group 0 uses the bare key and later groups append a 1-based
        /// suffix, e.g. index 0 gives "Num" and index 2 gives "Num-3". Reading and writing both
        /// rely on this naming.
        /// </summary>
        public string GetMultipleKey(ushort index, string key)
        {
            string retKey = string.Empty;             //戻り値
            if (index == 0)
            {
                retKey = key;
            }
            else
            {
                retKey = string.Format("{0}-{1}", key, index + 1);
            }

            return retKey;
        }

        /// <summary>
        /// The path is only stored and returned; none of the file methods here read it.
        /// </summary>
        public void SetInitialDirectory(string newPath)
        {
            _initDirectoryPath = newPath;
        }

        public string GetInitialDirectory()
        {
            return _initDirectoryPath;
        }
        #endregion
        #region メソッド
        /// <summary>
        /// Splits on every comma with no quoting, so a value that itself contains a comma becomes
        /// several fields.
        /// </summary>
        private string[] GetUcs7FileLineDataList(string lineData)
        {
            return lineData.Split(',');
        }

        /// <summary>
        /// Reads until Peek reports the end of the stream and skips empty lines. Every other line,
        /// including section lines such as "[CommonData]", becomes one entry in file order.
        /// </summary>
        private bool ReadFile(StreamReader reader, out List<Ucs7FileData> dataList)
        {
            bool retValue = false;
            string line;
            dataList = new List<Ucs7FileData>();

            while (0 <= reader.Peek())
            {
                line = reader.ReadLine();
                if (line != string.Empty)
                {
                    string[] datas = GetUcs7FileLineDataList(line);
                    Ucs7FileData fileData = new Ucs7FileData(datas);
                    dataList.Add(fileData);
                }
            }

            retValue = true;
            return retValue;
        }

        /// <summary>
        /// Writes the header section, then CustomGroupNum. For each group it then writes the name,
        /// the parameter count, and one UserPrm line per parameter carrying the parameter number
        /// and its 1-based position, which CreateCustomInfo reads back as SortBy.
        /// </summary>
        private bool WriteFile(StreamWriter writer, Ucs7FileDataInfo data)
        {
            // The caller closes only the FileStream, so flushing after each WriteLine makes sure
            // the text reaches the stream before it is closed.
            writer.AutoFlush = true;

            string lie = "[CommonData]";
            writer.WriteLine(lie);
            lie = "File-Spec";
            lie += ",";
            lie += (1).ToString();
            writer.WriteLine(lie);
            lie = "FileType";
            lie += ",";
            lie += "Custom Setting File";
            writer.WriteLine(lie);
            lie = "Made-by";
            lie += ",";
            lie += _appService.GetApplicationTitle();
            writer.WriteLine(lie);
            lie = "DateTime";
            lie += ",";
            // Uses the current culture's default DateTime format. CreateFileInfo reads it back as
            // an unparsed string.
            lie += System.DateTime.Now;
            writer.WriteLine(lie);
            lie = "Custom";
            writer.WriteLine(lie);
            lie = "CustomGroupNum";
            lie += ",";
            lie += data.CustomGroupNum;
            writer.WriteLine(lie);

            // GroupName and ParameterList must hold at least CustomGroupNum entries, or indexing
            // throws and WriteFileData returns false.
            for (short index = 0; index < data.CustomGroupNum; index++)
            {
                lie = GetMultipleKey((ushort)index, "GroupName");
                lie += ",";
                lie += data.GroupName[index];
                writer.WriteLine(lie);

                List<Ucs7ParameterInfoData> infolist = data.ParameterList[index];
                lie = GetMultipleKey((ushort)index, "Num");
                lie += ",";
                lie += infolist.Count;
                writer.WriteLine(lie);

                for (int i = 0; i < infolist.Count; i++)
                {
                    lie = GetMultipleKey((ushort)index, "UserPrm");
                    lie += ",";
                    lie += infolist[i].No;
                    lie += ",";
                    lie += (i + 1).ToString();
                    writer.WriteLine(lie);
                }
            }

            return true;
        }

        /// <summary>
        /// Header fields are filled first. CustomGroupNum then decides how many groups are read; if
        /// that key is missing or not a valid ushort, customMax stays 0 and no groups are added.
        /// </summary>
        private bool CreateFileDataInfo(List<Ucs7FileData> dataList, out Ucs7FileDataInfo info)
        {
            bool retValue = false;

            Ucs7FileHeaderData fileInfo;
            List<Ucs7ParameterInfoData> customInfo;
            string[] datas = null;
            //オブジェクト作成
            info = new Ucs7FileDataInfo();
            if (CreateFileInfo(dataList, out fileInfo))
            {
                info.SetFileInfo(fileInfo);

                ushort customMax = 0;

                datas = GetValue("CustomGroupNum", dataList);
                if (datas != null)
                {
                    ushort.TryParse(datas[0], out customMax);
                    info.SetCustomGroupNum(customMax);
                }

                // index is fixed at customMax while cnt runs from 0 to customMax-1. With
                // CustomGroupNum 2, the first pass reads GroupName, Num and UserPrm, and the
                // second reads GroupName-2, Num-2 and UserPrm-2.
                for (ushort index = customMax, cnt = 0; cnt < index; cnt++)
                {
                    //グループ名
                    datas = GetValue(GetMultipleKey(cnt, "GroupName"), dataList);
                    if (datas != null)
                    {
                        info.SetGroupName(datas[0]);
                    }

                    //カスタム
                    CreateCustomInfo(dataList, cnt, out customInfo);
                    // A parameter list is added for every group even when its GroupName line is
                    // missing; in that case no name is added for that group.
                    info.SetCustomParamList(customInfo);
                }

                retValue = true;
            }
            
            return retValue;
        }

        /// <summary>
        /// Always returns true. A header key that is absent leaves the matching property at its
        /// default.
        /// </summary>
        private bool CreateFileInfo(List<Ucs7FileData> dataList, out Ucs7FileHeaderData info)
        {
            bool retValue = false;

            string[] datas = null;

            info = new Ucs7FileHeaderData();

            datas = GetValue("File-Spec", dataList);
            if (datas != null)
            {
                info.FileSpec = datas[0];
            }
            datas = GetValue("FileType", dataList);
            if (datas != null)
            {
                info.FileType = datas[0];
            }
            datas = GetValue("Made-by", dataList);
            if (datas != null)
            {
                info.MadeBy = datas[0];
            }
            datas = GetValue("DateTime", dataList);
            if (datas != null)
            {
                info.DateTime = datas[0];
            }

            retValue = true;

            return retValue;
        }

        /// <summary>
        /// Takes the group's Num value as the count, then reads that many same-keyed UserPrm lines
        /// in file order. A missing or non-numeric Num gives an empty list.
        /// </summary>
        private bool CreateCustomInfo(List<Ucs7FileData> dataList, ushort index, out List<Ucs7ParameterInfoData> infoList)
        {
            bool retValue = false;          //戻り値
            string[] datas = null;

            //オブジェクト作成
            infoList = new List<Ucs7ParameterInfoData>();

            //パラメータ数の取得
            int paraNum = 0;
            datas = GetValue(GetMultipleKey(index, "Num"), dataList);
            if (datas != null)
            {
                int.TryParse(datas[0], out paraNum);
            }

            for (int cntI = 0; cntI < paraNum; cntI++)
            {
                // If there are fewer UserPrm lines than Num states, the indexer in GetValueParam
                // throws, and the exception propagates out of GetFileDataInfo.
                datas = GetValueParam(GetMultipleKey(index, "UserPrm"), cntI, dataList);
                if (datas != null)
                {
                    Ucs7ParameterInfoData custom = new Ucs7ParameterInfoData();
                    custom.No = datas[0];
                    // The second value field is the 1-based position that WriteFile wrote; it is
                    // kept as text.
                    custom.SortBy = datas[1];
                    infoList.Add(custom);
                }
            }

            retValue = true;
            return retValue;
        }

        #endregion
    }
}
