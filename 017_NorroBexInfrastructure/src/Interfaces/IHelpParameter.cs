/*
 * Holds a help file name, a help ID name and a NextFind flag, all settable.
 */
namespace NorroBex.Infrastructure.Interfaces
{
    public interface IHelpParameter
    {
        string HelpFileName { get; set; }
        string HelpIdName { get; set; }
        bool NextFind { get; set; }
    }
}
