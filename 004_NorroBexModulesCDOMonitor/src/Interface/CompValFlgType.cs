/*
 * Int-backed flag values. Values 2 through 6 are unassigned, so casting them yields unnamed
 * values.
 */
namespace NorroBex.Modules.CDOMonitor.Interface
{
    public enum CompValFlgType : int
    {
        Visible = 0,
        Hide = 1,
        Diff_NibbleParent = 7,
        NoDiff_NibbleParent = 8,
        NoDiff = 9,
    }
}
