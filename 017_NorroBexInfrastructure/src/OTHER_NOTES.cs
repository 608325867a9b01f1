/*
 * Values start at 1, so a default zero matches no member.
 */
namespace NorroBex.Infrastructure
{
    public enum OTHER_NOTES : uint//その他操作通知制御の区分
    {
        Other1      = 1,
        Other2      = 2,
        Other3      = 3
    }
}
