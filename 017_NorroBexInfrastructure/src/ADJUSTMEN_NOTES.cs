/*
 * Declares a uint-backed enum whose sole member has value 1.
 */
namespace NorroBex.Infrastructure
{
    public enum ADJUSTMEN_NOTES : uint//調整操作通知制御の区分
    {
        ADJUSTMEN_NOTES_1_1 = 1
    }
}
