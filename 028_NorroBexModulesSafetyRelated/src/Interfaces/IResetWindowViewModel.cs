/*
 * Reset window contract exposing only the target component ID.
 */
namespace NorroBex.Modules.SafetyRelated.Interfaces
{
    public interface IResetWindowViewModel
    {
        uint ComponentId { get; set; }

    }
}
