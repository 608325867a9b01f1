/*
 * Profinet is 0, so an unset OptionType reads as Profinet.
 */
namespace NorroBex.Infrastructure
{
    public enum OptionType

    {
        Profinet = 0,       // Profinet
        Non = 1             // なし
    }
}
