/*
 * Exposes a commit confirmation view model's boolean answer to callers.
 */
namespace NorroBex.Modules.SafetyRelated.Interfaces.EditParameterInterfaces
{
    internal interface IConfirmationCommitViewModel
    {
        bool GetConfirmationCommit();
    }
}
