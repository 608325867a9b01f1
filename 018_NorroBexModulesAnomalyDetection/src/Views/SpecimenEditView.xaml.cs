/*
 * Edit page view for specimen data. The constructor creates a SpecimenEditViewModel from the
 * container, both component IDs and the shared data model, sets it as data context and then loads
 * the XAML. VM exposes that view model to page hosts, and disposing the view disposes it exactly
 * once.
 */
using Microsoft.Practices.Unity;
using NorroBex.Modules.AnomalyDetection.Interface;
using NorroBex.Modules.AnomalyDetection.ViewModels;
using NorroBex.Modules.AnomalyDetection.Models;
using NorroBex.Infrastructure.Events;
using NorroBex.Infrastructure.Interfaces;
using System;
using System.Windows.Controls;

namespace NorroBex.Modules.AnomalyDetection.Views
{
    /// <summary>
    /// SpecimenEditView.xaml の相互作用ロジック
    /// </summary>
    public partial class SpecimenEditView : UserControl, IContentPage, IDisposable
    {
        #region メンバ変数

        private SpecimenEditViewModel m_VM;
        /// <summary>
        /// Defaults to false; Dispose sets it after the first call so later calls do nothing.
        /// </summary>
        private bool disposedValue;

        #endregion

        #region 公開プロパティ

        /// <summary>
        /// ServoVM取得
        /// </summary>
        public IContentPageViewModel VM
        {
            get { return m_VM; }
        }
        #endregion

        #region コンストラクタ

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public SpecimenEditView(IUnityContainer container, uint servoCompID, uint axisCompID, AnomalyDetectionModel dataModel)
        {

            //メインVM作成
            m_VM = new SpecimenEditViewModel(container, servoCompID, axisCompID, dataModel);
            // Set before InitializeComponent so bindings built while loading the XAML resolve
            // against this view model.
            this.DataContext = m_VM;

            InitializeComponent();
        }
        #endregion

        #region 廃棄処理
        #region IDisposable Support

        /// <summary>
        /// リソースの廃棄処理
        /// </summary>
        /// <param name="disposing">IDispose Inteface disposing code</param>
        protected virtual void Dispose(bool disposing)
        {
            if (!disposedValue)
            {
                if (disposing)
                {
                    m_VM?.Dispose();
                    // Clearing the reference makes VM return null after disposal.
                    m_VM = null;
                }
                disposedValue = true;
            }
        }

        /// <summary>
        /// リソース開放
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
        }
        #endregion
        #endregion
    }

}
