/*
 * Declares two view-model contracts. The panel view model receives its observable model through a
 * write-only setter and holds the view plus a close handler and flag. It reacts to lists of
 * component IDs being disconnected or deleted, and CanDelete lets it refuse a deletion. The second
 * interface only exposes a title.
 */
using System;
using System.Collections.Generic;

using NorroBex.Modules.LifeAssessment.Views;

namespace NorroBex.Modules.LifeAssessment.Interface
{
    public interface ILifeAssessmentPanelViewModel : IDisposable
    {
        /// <summary>
        /// The model can only be assigned, never read back, through this interface.
        /// </summary>
        IObservableLifeAssessmentModel ObservableModel { set; }
        LifeAssessmentView LifeAssessmentView { get; set; }
        EventHandler ViewCloseHandler { get; set; }
        bool ViewCloseFlg { get; set; }

        void Disconnected(List<uint> compIdList);
        bool CanDelete(List<uint> compIdList);
        void Deleted(List<uint> compIdList);
        void Close();
        void Prepare();
    }

    public interface ILifeAssessmentViewModel : IDisposable
    {
        String Title { get; }
    }
}
