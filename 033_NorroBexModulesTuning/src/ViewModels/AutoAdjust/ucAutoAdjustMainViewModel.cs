/*
 * Wizard view model that keeps the shared services, axis id, data model and shared ItemCom given
 * at construction. In SetInit it resets its two bindable flags to their defaults and loads the
 * parameter information returned by GetInertiaPrmInfo into the ItemCom, where other code holding
 * the same ItemCom can read it.
 */
using NorroBex.Modules.Tuning.DataItem;
using NorroBex.Modules.Tuning.Interface;
using System;
using Microsoft.Practices.Prism;
using Microsoft.Practices.Unity;
using NorroBex.Infrastructure.Interfaces;
using NorroBex.Modules.Tuning.Models.AutoAdjust;
using Microsoft.Practices.Prism.Commands;

namespace NorroBex.Modules.Tuning.ViewModels.AutoAdjust
{
	public class ucAutoAdjustMainViewModel : AutoAdjustBaseViewModel, System.IDisposable
	{
		#region 内部変数
		private ItemCom IC;
		#endregion

		#region プロパティ
		private bool _IsCheckedAri;
		/// <summary>
		/// 負荷イナーシャ比
		/// </summary>
		public bool IsCheckedAri
		{
			get { return _IsCheckedAri; }
			set { SetProperty(ref _IsCheckedAri, value); }
		} 

		private bool _IsCheckedNashi;
		/// <summary>
		/// 負荷イナーシャ比
		/// </summary>
		public bool IsCheckedNashi
		{
			get { return _IsCheckedNashi; }
			set { SetProperty(ref _IsCheckedNashi, value); }
		} 
		#endregion

		#region コンストラクタ
		/// <summary>
		/// DI使用によりUnityを使用
		/// </summary>
		public ucAutoAdjustMainViewModel(IUnityContainer container, uint axisCompID, AutoAdjustWizardModel dataM, ItemCom ic)
		{
			m_container = container;
			m_resourceService = m_container.Resolve<IResourceService>();
			m_functionServo = m_container.Resolve<IFunctionServo>();
			m_msgboxService = m_container.Resolve<IMessageBoxService>();
			m_errorService = m_container.Resolve<IErrorService>();

			m_AxisCompID = axisCompID;
			m_DataModel = dataM;

			IC = ic;
		}

		public void SetInit()
		{
			// The two flags are set as a pair, first false and second true, so the second choice
			// is the default each time SetInit runs.
			IsCheckedAri = false;
			IsCheckedNashi = true;
			//ロータイナーシャ推定オブザーバ情報を取得
			IC.m_prmInfo = new EvlavanServoPRMINFO();
			m_DataModel.GetInertiaPrmInfo(ref IC.m_prmInfo);		//τ
		}
		#endregion

		#region IDisposable Support
		private bool disposedValue = false;    // 重複する呼び出しを検出するには
		#endregion

		protected virtual void Dispose(bool disposing)
		{
			// Only marks disposal; nothing is released, so repeated calls change nothing.
			if (!disposedValue)
			{
				disposedValue = true;
			}
		}

		public void Dispose()
		{
			Dispose(true);
		}
	}
}
