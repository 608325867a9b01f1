/*
 * Subclass of the FlexGrid CellFactory whose constructor is empty, so it behaves exactly like the
 * base factory.
 */
using C1.WPF.FlexGrid;



#pragma warning disable CS1634
#pragma warning disable CS1591
#pragma warning disable CS0219 // 已赋值变量未使用
#pragma warning disable CS0169 // 从不使用的字段
#pragma warning disable CS0649
namespace NorroBex.Modules.Connect.ViewModels
{
	/// <summary>
	/// サブクラス
	/// </summary>
	internal class ServoCellFactory : CellFactory
	{
		public ServoCellFactory()
		{
		}
	}
}
