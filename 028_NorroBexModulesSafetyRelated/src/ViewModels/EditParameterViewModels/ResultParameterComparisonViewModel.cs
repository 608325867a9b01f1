/*
 * Implements IResultParameterComparisonViewModel with only a constructor that takes a Unity
 * container and stores nothing, so instances hold no state.
 */
using NorroBex.Modules.SafetyRelated.Interfaces.EditParameterInterfaces;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Unity;

namespace NorroBex.Modules.SafetyRelated.ViewModels.EditParameterViewModels
{
    /// <summary>
    /// コンテナ差異比較 オブジェクトを提供します
    /// </summary>
    public class ResultParameterComparisonViewModel : IResultParameterComparisonViewModel
    {
        public ResultParameterComparisonViewModel(IUnityContainer container)
        {
        }
    }
}
