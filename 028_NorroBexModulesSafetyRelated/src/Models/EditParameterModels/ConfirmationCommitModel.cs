/*
 * Declares an internal model class whose only member is an empty constructor.
 */
namespace NorroBex.Modules.SafetyRelated.Models.EditParameterModels
{
    class ConfirmationCommitModel
    {
        public ConfirmationCommitModel() { }
    }
}
