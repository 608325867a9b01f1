/*
 * Declares a bool CanSaveProject query and a void SavedProject call.
 */
namespace NorroBex.Infrastructure.Interfaces
{
    public interface ISaveProjectService
    {
        bool CanSaveProject();
        void SavedProject();
    }
}
