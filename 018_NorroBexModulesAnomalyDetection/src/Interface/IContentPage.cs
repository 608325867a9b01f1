/*
 * Lets a content page expose its view model and be disposed.
 */
using System;

namespace NorroBex.Modules.AnomalyDetection.Interface
{
	/// <summary>
	/// コンテンツページで使用するインターフェイスです。
	/// </summary>
	interface IContentPage : IDisposable
	{
		IContentPageViewModel VM { get; }
	}
}
