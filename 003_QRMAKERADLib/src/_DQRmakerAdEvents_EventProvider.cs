/*
 * Manages event subscriptions for the _DQRmakerAdEvents interface through a COM connection-point
 * container. The constructor only casts and stores the container, while Init finds the connection
 * point by its interface GUID and creates an empty sink-helper list. Dispose releases the
 * container, cancels each listed sink by its cookie when a connection point exists, then releases
 * that connection point.
 */
using System;
using System.Runtime.InteropServices;
using System.Collections;
namespace QRMAKERADLib {
	internal sealed class _DQRmakerAdEvents_EventProvider : _DQRmakerAdEvents_Event,
		IDisposable {
		private System.Runtime.InteropServices.ComTypes.IConnectionPointContainer m_ConnectionPointContainer;	// eventsource comtype
		private System.Collections.ArrayList	m_aEventSinkHelpers;	// _DQRmakerAdEvents
		private System.Runtime.InteropServices.ComTypes.IConnectionPoint		m_ConnectionPoint;	// _DQRmakerAdEvents
		#region Initialize and attach to ComSource
		private void Init() {
			{
				System.Runtime.InteropServices.ComTypes.IConnectionPoint pLocal = null;
				Guid local_guid = new Guid("D4EEA490-B2EB-4A39-8BB5-A241CC27A228");
				// Looks up the connection point for the GUID above.
				m_ConnectionPointContainer.FindConnectionPoint(ref local_guid, out pLocal);
				m_ConnectionPoint = pLocal;
			}
			m_aEventSinkHelpers = new System.Collections.ArrayList();
		}

		/// <summary>
		/// The cast throws InvalidCastException if the object does not implement
		/// IConnectionPointContainer.
		/// </summary>
		public _DQRmakerAdEvents_EventProvider(object container) {
			m_ConnectionPointContainer = (
				System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)container;
		}
		#endregion
		public void Dispose() {
			System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPointContainer);
			m_ConnectionPointContainer = null;
			if (m_aEventSinkHelpers != null && m_ConnectionPoint != null) {
				for(int i = 0; i < m_aEventSinkHelpers.Count; i++) {
					_DQRmakerAdEvents_SinkHelper tmp = (_DQRmakerAdEvents_SinkHelper) m_aEventSinkHelpers[i];
					// Each helper's m_dwCookie names the subscription that Unadvise cancels.
					m_ConnectionPoint.Unadvise(tmp.m_dwCookie);
					if (System.Runtime.InteropServices.Marshal.IsComObject(tmp))
						System.Runtime.InteropServices.Marshal.ReleaseComObject(tmp);
				}
			}
			if (m_ConnectionPoint != null) {
				System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
				m_ConnectionPoint = null;
				// The helper list is dropped only when a connection point was held.
				m_aEventSinkHelpers = null;
			}
			GC.SuppressFinalize(this);
		}
	}
}
