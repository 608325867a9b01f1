/*
 * Four safety notice categories numbered 1 to 4, each also reachable under a SAFETY_NOTES_n alias.
 */
namespace NorroBex.Infrastructure
{
    public enum SAFETY_NOTES : uint//安全関連操作通知制御の区分
    {
        Safety1     = 1,
        Safety2     = 2,
        Safety3     = 3,
        Safety4     = 4,
        SAFETY_NOTES_1 = Safety1, SAFETY_NOTES_2 = Safety2, SAFETY_NOTES_3 = Safety3, SAFETY_NOTES_4 = Safety4,
    }
}
