/*
 * Safety function adjustment view contract: text-change handlers for the download and upload paths
 * and the parameter file names, plus the output box lines as an observable string collection.
 */
using System;
using System.Collections.ObjectModel;

namespace NorroBex.Modules.SafetyRelated.Interfaces
{
    /// <summary>
    /// 安全機能調整画面インターフェイス
    /// </summary>
    public interface ISafetyRelatedViewModel : IDisposable
    {
 
        void DownloadFilePath_TextChanged(object sender);
        
        void UploadFolderPath_TextChanged(object sender);

        void DownloadParameterFileName_TextChanged(object sender);

        void UploadParameterFileName_TextChanged(object sender);


        ObservableCollection<string> GetOutputBoxText();

    }
}
