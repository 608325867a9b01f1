/*
 * Monitor page view. It creates its ResultMonitorViewModel from the container, both component IDs
 * and the shared data model, binds it as data context, and loads the XAML. Finally it hands itself
 * to the view model's SetChart. VM exposes that view model to page hosts, and disposing the view
 * disposes it once.
 */
using Microsoft.Practices.Unity;
using NorroBex.Modules.AnomalyDetection.Interface;
using NorroBex.Modules.AnomalyDetection.ViewModels;
using NorroBex.Modules.AnomalyDetection.Models;
using NorroBex.Infrastructure.Events;
using NorroBex.Infrastructure.Interfaces;
using System;
using System.Windows;
using System.Windows.Controls;

namespace NorroBex.Modules.AnomalyDetection.Views
{
    /// <summary>
    /// ResultMonitorView.xaml の相互作用ロジック
    /// </summary>
    public partial class ResultMonitorView : UserControl, IContentPage, IDisposable
    {
        #region メンバ変数

        private ResultMonitorViewModel m_VM;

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
        public ResultMonitorView(IUnityContainer container, UInt32 servoCompID, uint axisCompID, AnomalyDetectionModel dataModel)
        {
            //メインVM作成
            m_VM = new ResultMonitorViewModel(container, servoCompID, axisCompID, dataModel);
            this.DataContext = m_VM;

            InitializeComponent();

            // SetChart runs after InitializeComponent, so the elements declared in the XAML
            // already exist when the view model receives this view.
            m_VM.SetChart(this);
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
            // Calls after the first do nothing, and m_VM is set to null, so VM returns null
            // afterwards.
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
