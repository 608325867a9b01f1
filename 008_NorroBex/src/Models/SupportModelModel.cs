/*
 * Gathers support-model information and manages the temporary files used to exchange it. The
 * registered model list comes either from JaltaviaAddDatabase in process or, when the ADE32
 * configuration library is absent, from an external executable. That executable writes an XML list
 * to the temp folder, which is deserialized, appended to the caller's list and then deleted. Log
 * output and the last-log list go through a new Jaltaviacomm on each call. Adding a model is only
 * signalled through the event aggregator, and further methods count the support model list file
 * and delete the exchange files.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Text;
using System.Xml;
using System.Xml.Serialization;

using Microsoft.Practices.Prism.PubSubEvents;
using Microsoft.Practices.Unity;

using NorroBex.Functions.Jaltavia;
using static NorroBex.Infrastructure.Events.HomeModuleEvents;
using NorroBex.Infrastructure.Interfaces;

namespace NorroBex.Models
{
    /// <summary>
    /// 支援モデルのモデル
    /// </summary>
    internal class SupportModelModel
    {
        #region フィールド
        /// <summary>IoC コンテナ プロパティ</summary>
        private readonly IUnityContainer _container;
        /// <summary>言語切り替えサービス</summary>
        private readonly IResourceService _resourceService;
        /// <summary>イベントアグリゲーター プロパティ</summary>
        private readonly IEventAggregator _eventAggregator;
        /// <summary>アプリケーション情報</summary>
        private readonly IApplicationInfoService _applicationInfoService;
        #endregion // フィールド

        #region コンストラクター
        /// <summary>
        /// コンストラクター
        /// </summary>
        public SupportModelModel(IUnityContainer container)
        {
            // All three services are resolved once from the container here and reused by every
            // method.
            _container = container;
            _resourceService = _container.Resolve<IResourceService>();
            _eventAggregator = _container.Resolve<IEventAggregator>();
            _applicationInfoService = container.Resolve<IApplicationInfoService>();
        }
        #endregion // コンストラクター

        /// <summary>
        /// 支援モデル登録情報を取得します
        /// </summary>
        /// <param name="modelList">登録情報</param>
        /// <returns>0：正常, 0x000B0001：処理中にエラー発生, 0x000B0002：バージョンコードが正しくない,</returns>
        public int GetSupportModelList(List<ItemIncDB> modelList)
        {
            // Initial result; both branches below replace it.
            int ret = 739115263;
            // Without the ADE32 configuration library the list comes from an external process and
            // a temporary XML file; with it, JaltaviaAddDatabase fills the list in process.
            if (!_applicationInfoService.CheckADE32())
            {
                // ADE32構成ライブラリがインストールされていない場合には、
                // OutputModelList.exe を使用して支援モデル登録情報一式を取得する
                ret = GetOutputModelListInfo(modelList);
            }
            else
            {

                JaltaviaAddDatabase dbAdd = new JaltaviaAddDatabase();
                ret = dbAdd.YedbGetDBFileInfo(modelList);
            }

            return ret;
        }

        /// <summary>
        ///  最終処理ロファイル名一式を取得します。
        /// </summary>
        /// <param name="lastLogList">最終処理ロファイル名一式</param>
        /// <returns>0：正常, ResAnyResultCode.FuncError：JaltaVia専用処理呼出し失敗</returns>
        public int GetSupportModelLastLog(List<string> lastLogList)
        {
            // A new Jaltaviacomm is created for each call, and its result code is returned
            // unchanged.
            Jaltaviacomm jaltaviacomm = new Jaltaviacomm(_resourceService);
            int ret = jaltaviacomm.GetLastLog(lastLogList);
            return ret;
        }

        /// <summary>
        /// 新規支援モデルの追加ダイアログを開始するメッセージを投げます。
        /// </summary>
        public void AddSupootModel()
        {
            // Publishes AddInEvents with AddInType.None; subscribers to that event open the add
            // dialog.
            _eventAggregator.GetEvent<AddInEvents>().Publish(AddInType.None);
        }

        /// <summary>
        /// 支援モデルの追加処理を実行します。
        /// </summary>
        /// <param name="modelList">登録情報</param>
        /// <returns>0：正常, 0x000B0001：処理中にエラー発生, 0x000B0002：バージョンコードが正しくない,</returns>
        public int PutSupportModelLogOutput(List<string> modelList)
        {
            Jaltaviacomm jaltaviacomm = new Jaltaviacomm(_resourceService);
            int ret = jaltaviacomm.OutputLogFile(modelList);

            return ret;
        }

        /// <summary>
        /// ADE32構成ライブラリがインストールされていない環境で、支援モデル登録情報一式を取得する
        /// </summary>
        /// <param name="modelList">登録情報</param>
        /// <returns>0：正常, 0x000B0001：処理中にエラー発生, 0x000B0002：バージョンコードが正しくない,</returns>
        private int GetOutputModelListInfo(List<ItemIncDB> modelList)
        {
            // Returned as it is when the executable file is absent.
            int ret = 739115263;

            // The executable is looked for in the application's base directory, under the name
            // supplied by the application info service.
            string yedBGetModelListFileAbsPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, _applicationInfoService.GetDBJoin64ExeNm());
            if (File.Exists(yedBGetModelListFileAbsPath) == true)
            {
                ProcessStartInfo procInfo = new ProcessStartInfo();
                Process curProc = new Process();
                procInfo.FileName = yedBGetModelListFileAbsPath;
                procInfo.Arguments = "OutputDBFileInfo";
                curProc.StartInfo = procInfo;
                curProc.Start();
                // Blocks the calling thread, with no timeout, until the external process exits.
                curProc.WaitForExit();

                // A nonzero exit code becomes the result, and the XML file is not read.
                ret = curProc.ExitCode;
                if (ret == 0)
                {
                    XmlSerializer xs = new XmlSerializer(typeof(List<ItemIncDB>));
                    // The process is expected to have written its list to Database\Add under the
                    // temp folder, using the model list file name.
                    string src = Path.Combine(_applicationInfoService.GetTempFolderPath(), "Database",
                        "Add", _applicationInfoService.GetDBJoin64_ModelListNm());
                    try
                    {
                        List<ItemIncDB> lstResults = null;

                        //文字列読み取り設定作成
                        XmlReaderSettings xmlRedSettings = new XmlReaderSettings();
                        // Turning off character checks lets the reader accept characters that XML
                        // 1.0 would otherwise reject.
                        xmlRedSettings.CheckCharacters = false; //文字チェックを実施しない

                        using (StreamReader sr = new StreamReader(src, Encoding.UTF8))
                        using (XmlReader xr = XmlReader.Create(sr, xmlRedSettings))
                        {
                            lstResults = (List<ItemIncDB>)xs.Deserialize(xr);
                        }

                        if (lstResults != null)
                        {
                            foreach (var result in lstResults)
                            {
                                // Items are appended, so entries already in modelList are kept.
                                modelList.Add(result);
                            }
                        }

                        ret = 0;
                    }
                    catch
                    {
                        // 何もしない
                    }
                    finally
                    {
                        // The temporary file is deleted whether or not reading succeeded, so each
                        // list written by the process is read once.
                        if (File.Exists(src))
                        {
                            File.Delete(src);
                        }
                    }
                }
            }

            return ret;
        }

        /// <summary>
        /// Counts the entries in the support model list file in the same temp folder: 0 when the
        /// file is absent or deserializes to null. Reading errors are not caught here.
        /// </summary>
        public int GetSupportFileCount()
        {
            int ret = 0;
            string src = Path.Combine(_applicationInfoService.GetTempFolderPath(), "Database",
    "Add", _applicationInfoService.GetDBJoin64_SupportModelListNm());
            if (File.Exists(src))
            {
                XmlSerializer xs = new XmlSerializer(typeof(List<ItemIncDB>));
                List<ItemIncDB> lstResults = null;

                //文字列読み取り設定作成
                XmlReaderSettings xmlRedSettings = new XmlReaderSettings();
                xmlRedSettings.CheckCharacters = false; //文字チェックを実施しない

                using (StreamReader sr = new StreamReader(src, Encoding.UTF8))
                using (XmlReader xr = XmlReader.Create(sr, xmlRedSettings))
                {
                    lstResults = (List<ItemIncDB>)xs.Deserialize(xr);
                }
                if(lstResults != null)
                ret = lstResults.Count;
            }
            return ret;
        }

        /// <summary>
        /// Deletes the temporary files used to exchange data with the external process.
        /// </summary>
        public void DeleteCooperationFile()
        {
            // モデルリストファイル削除
            string yedBGetModelListBinFileAbsPath = Path.Combine(_applicationInfoService.GetTempFolderPath(), "Database",
                "Add", _applicationInfoService.GetDBJoin64_ModelListNm());
            if (File.Exists(yedBGetModelListBinFileAbsPath) == true)
            {
                File.Delete(yedBGetModelListBinFileAbsPath);
            }

            string yedBGetModelListAddResultsBinFileAbsPath = Path.Combine(_applicationInfoService.GetTempFolderPath(), "Database",
    "Add", _applicationInfoService.GetDBJoin64_AddRegistFileListNm());
            // 支援モデルリストファイル削除
            string yedBGetModelListBinFileAbsPath1 = Path.Combine(_applicationInfoService.GetTempFolderPath(), "Database",
            "Add", _applicationInfoService.GetDBJoin64_SupportModelListNm());
            // The support model list file is deleted only while no add-results file exists;
            // whenever that file is present, the list is kept.
            if (!File.Exists(yedBGetModelListAddResultsBinFileAbsPath) && File.Exists(yedBGetModelListBinFileAbsPath1) == true)
            {
                File.Delete(yedBGetModelListBinFileAbsPath1);
            }
        }
    }
}
