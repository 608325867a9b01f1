/*
 * View model for one wizard step: the constructor resolves the resource, servo, message box and
 * error services from the Unity container and keeps the axis id, data model and shared ItemCom,
 * and SetInit writes a finished progress value and a reset execution status into that shared
 * ItemCom.
 */
using NorroBex.Modules.Tuning.DataItem;
using NorroBex.Modules.Tuning.Models.AutoAdjust;
using System;
using NorroBex.Infrastructure.Interfaces;
using Microsoft.Practices.Unity;
using System.Windows;

namespace NorroBex.Modules.Tuning.ViewModels.AutoAdjust
{
	public class ucAutoAdjustCondCommWithViewModel : AutoAdjustBaseViewModel, System.IDisposable
	{
		#region 内部変数
		private ItemCom IC;
		#endregion

		#region コンストラクタ
		public ucAutoAdjustCondCommWithViewModel(IUnityContainer container, uint axisCompID, AutoAdjustWizardModel dataM, ItemCom ic)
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

		/// <summary>
		/// λ
		/// </summary>
		public void SetInit()
		{
			IC.m_progressStatus = 100;	//λ:調整終了
			IC.m_execStatus = 0;		//λ:未実行に戻す
		}
		#endregion

		#region IDisposable Support
		private bool disposedValue = false;    // 重複する呼び出しを検出するには
		#endregion


		/// <summary>
		/// Only records that disposal happened; nothing is released, so a second call changes
		/// nothing.
		/// </summary>
		protected virtual void Dispose(bool disposing)
		{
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
