/*
 * Position reset window contract exposing only the target component ID.
 */
namespace NorroBex.Modules.SafetyRelated.Interfaces
{
    public interface IResetPositionWindowViewModel
    {
        uint ComponentId { get; set; }
    }
}
