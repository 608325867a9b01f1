/*
 * Display page view for specimen data. The constructor builds a SpecimenDispViewModel from the
 * container, both component IDs and the shared data model. It sets the view model as data context
 * before InitializeComponent so bindings resolve against it, and VM exposes it to page hosts.
 * Unlike the monitor view, no chart setup follows InitializeComponent.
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
    /// SpecimenDispView.xaml の相互作用ロジック
    /// </summary>
    public partial class SpecimenDispView : UserControl, IContentPage, IDisposable
    {
        #region メンバ変数

        private SpecimenDispViewModel m_VM;

        #endregion

        #region 公開プロパティ

        /// <summary>
        /// ServoVM取得
        /// </summary>
        public IContentPageViewModel VM
        {
            // Returns the view model through its IContentPageViewModel interface; after Dispose
            // this is null.
            get { return m_VM; }
        }
        #endregion

        #region コンストラクタ

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public SpecimenDispView(IUnityContainer container, UInt32 servoCompID, uint axisCompID, AnomalyDetectionModel dataModel)
        {

            //メインVM作成
            m_VM = new SpecimenDispViewModel(container, servoCompID, axisCompID, dataModel);
            this.DataContext = m_VM;

            InitializeComponent();
        }
        #endregion

        #region 廃棄処理
        #region IDisposable Support
        private bool disposedValue = false; // 重複する呼び出しを検出するには

        /// <summary>
        /// リソースの廃棄処理
        /// </summary>
        /// <param name="disposing">IDispose Inteface disposing code</param>
        protected virtual void Dispose(bool disposing)
        {
            // The first call disposes and clears the view model; later calls find disposedValue
            // set and do nothing.
            if (!disposedValue)
            {
                if (disposing)
                {
                    m_VM?.Dispose();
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
