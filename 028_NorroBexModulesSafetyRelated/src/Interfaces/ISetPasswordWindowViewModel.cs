/*
 * Password-setting window contract exposing only the target component ID.
 */
namespace NorroBex.Modules.SafetyRelated.Interfaces
{
    public interface ISetPasswordWindowViewModel
    {
        uint ComponentId { get; set; }

    }
}
