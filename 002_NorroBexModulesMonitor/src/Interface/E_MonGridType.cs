/*
 * Gives each monitor grid kind a ushort category ID, and Define exposes the same numbers as plain
 * constants.
 */
namespace NorroBex.Modules.Monitor.Interface
{
    /// <summary>
    /// モニタグリッド種別（モニタカテゴリID）
    /// </summary>
    public enum E_MonGridType : ushort
    {
        Motion = 1,
        Status = 2,
        IO = 3,
    }

    /// <summary>
    /// モニタグリッド種別の定義値
    /// </summary>
    public static class Define
    {
        /// <summary>
        /// Casting an enum member yields a compile-time constant, so these can stand in case labels
        /// and always equal the enum values.
        /// </summary>
        public const ushort CATEGRY_MOTIONMON = (ushort)E_MonGridType.Motion;
        public const ushort CATEGRY_STATUSMON = (ushort)E_MonGridType.Status;
        public const ushort CATEGRY_IOMON = (ushort)E_MonGridType.IO;
    }
}
