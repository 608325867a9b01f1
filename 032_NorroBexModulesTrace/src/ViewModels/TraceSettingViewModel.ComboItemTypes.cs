/*
 * Adds two ID lookups to TraceSettingViewModel, each searching one of its servo info lists by
 * parameter type and ID. It also declares two combo-box item types derived from ItemComboBase: one
 * carries an extended servo trace condition, the other an image.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Media;

using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Mvvm;
using Microsoft.Practices.Prism.PubSubEvents;

using C1.WPF;
using C1.WPF.C1Chart;

using NorroBex.Infrastructure.Events;
using NorroBex.Modules.Trace.DataItem;
using NorroBex.Modules.Trace.Views;

using Keys = System.Windows.Forms.Keys;

namespace NorroBex.Modules.Trace.ViewModels
{
	//==========================================================
	//
	// 波形トレース設定画面用
	//
	//==========================================================
	public partial class TraceSettingViewModel : BindableBase,IDisposable
	{
		/// <summary>
		/// サーボ　PRM情報のIDからサーボ情報を取得する
		/// </summary>
		/// <param name="ptype">サーボ情報のパラメータタイプ</param>
		/// <param name="id">サーボ情報のID</param>
		/// <returns>サーボ情報（サーボ依存）</returns>
		public NorroBex.Modules.Trace.DataItem.ItemTraceSetInfoE GetServoTraceSetInfoFromId(TracePrmType ptype, uint id)
		{
			// FirstOrDefault scans in list order, so when two entries share PrmType and Id_Normal
			// the earlier one wins. When nothing matches it returns the default value, and a null
			// list throws ArgumentNullException.
			return this.ServoTraceSetInfoEList.FirstOrDefault(x => x.PrmType.Equals(ptype) && x.Id_Normal == id);
		}

		/// <summary>
		/// サーボ　状態信号のIDからサーボ情報を取得する
		/// </summary>
		/// <param name="ptype">サーボ情報のパラメータタイプ</param>
		/// <param name="id">サーボ情報のID</param>
		/// <returns>サーボ情報（サーボ依存）</returns>
		public NorroBex.Modules.Trace.DataItem.ItemTraceSetInfoE GetServoMonitorTraceSetInfoFromId(TracePrmType ptype, uint id)
		{
			// Same search as GetServoTraceSetInfoFromId, but over ServoMonitorTraceSetInfoEList,
			// so the two lists are looked up separately.
			return this.ServoMonitorTraceSetInfoEList.FirstOrDefault(x => x.PrmType.Equals(ptype) && x.Id_Normal == id);
		}
	}
	/// <summary>
	/// トレース設定画面　自動設定コンボボックスアイテム
	/// </summary>
	public class AutoSettingComboItem : ItemComboBase
	{
		/// <summary>
		/// サーボの拡張トレース条件
		/// </summary>
		public NorroBex.Infrastructure.Interfaces.EvlavanServoTRACE_CONDITION_EX ConditionEx { get; set; }
	}
	/// <summary>
	/// Combo-box item that adds only a TypeImage to what ItemComboBase provides.
	/// </summary>
	public class TriTypeComboItem : ItemComboBase
	{
		/// <summary>
		/// 簡易設定の立上下イメージ
		/// </summary>
		public ImageSource TypeImage { get; set; }
	}
}
