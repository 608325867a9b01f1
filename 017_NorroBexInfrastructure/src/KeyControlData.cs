/*
 * Bundles help file and help ID names with the WPF KeyEventArgs of one key event.
 */
namespace NorroBex.Infrastructure
{
    using System.Windows.Input;

    public struct KeyControlData
    {
        public string HelpFileName;
        public string HelpIdName;
        public KeyEventArgs arg;
    }
}
