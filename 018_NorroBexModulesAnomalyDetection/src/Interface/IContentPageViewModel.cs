/*
 * Declares a disposable page view model contract: reading and setting the specimen number,
 * refreshing the display, two apply checks, and switching axis.
 */
using System;

namespace NorroBex.Modules.AnomalyDetection.Interface
{
    public interface IContentPageViewModel : IDisposable
    {
        /// <summary>
        /// 供試体№を取り出します
        /// </summary>
        /// <returns>供試体№</returns>
        int GetSpecimenNo();

        /// <summary>
        /// 供試体№を設定します
        /// </summary>
        /// <param name="iNo">供試体№</param>
        /// <returns>設定成功なら true</returns>
        bool SetSpecimenNo(int iNo);

        void SetDisp();

        bool CheckApplyAnomalyDetectionPonit();

        bool CheckApplySpecimenData();

        /// <summary>
        /// The axis is selected by an unsigned component ID.
        /// </summary>
        void ChangeAxis(uint axisCompID);
    }
}
