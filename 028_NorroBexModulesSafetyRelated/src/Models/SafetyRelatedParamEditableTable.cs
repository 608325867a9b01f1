/*
 * Supplies editability data for a fixed set of parameter IDs, plus helpers used while editing
 * them. GetParamEditableTable fills a dictionary keyed by (parameter ID, flag) on its first call
 * and then hands back that same instance, so every caller of one object shares it and can change
 * it. SetEditTypeReadOnly marks or unmarks an edit value as read-only by moving its EditType
 * across the 1000 threshold. When a value is unmarked and differs from its initial value, it also
 * sets EditFlg. CheckExceptEditData and GetEditableKeyParamIdList both work from one ten-entry
 * list of key IDs, and those IDs are the first IDs of the table's parameter groups.
 */
using NorroBex.Modules.SafetyRelated.DataItem;
using System.Collections.Generic;
using System.Linq;

namespace NorroBex.Modules.SafetyRelated.Models
{
    /* 編集可否属性管理テーブル*/
    class SafetyRelatedParamEditableTable
    {
        /// <summary>
        /// PC068 のクラスポジション
        /// </summary>
        public enum PC068_classpos
        {
            // PC08B～PC094（CPU異常時安全機能）の設定桁
            PC08B_CPU_ErrorSafety = 1,
        }

        /// <summary>
        /// Dividing line used by SetEditTypeReadOnly. Marking adds it to any EditType at or below
        /// it, and unmarking subtracts it from any EditType above it. A mark followed by an unmark
        /// gives back the starting value for starting values 1 to 1000: 105 becomes 1105 and then
        /// 105 again, and 1000 becomes 2000 and then 1000. A starting value of 0 is marked to
        /// exactly 1000, which the unmark test does not treat as read-only, so it stays 1000.
        /// Marking it again would then take it to 2000.
        /// </summary>
        private const int EDIT_TYPE_READ_ONLY_THRESHOULD = 1000;    // ReadOnly判定閾値
        /// <summary>
        /// Class position that CheckExceptEditData requires for each key ID except 8344. It starts
        /// at 0 and the methods here only read it, so with this value a key ID matches only when
        /// its ClassPos is 0. It is an instance field rather than a const, so each object carries
        /// its own copy.
        /// </summary>
        private int EXCEPT_CLASS_POS_PC300_TO_PC500 = 0;        // 安全設定補正除外対象クラスポジション(PC200間外)
        /// <summary>
        /// Class position required in the 8344 branch of CheckExceptEditData, where ClassFlg must
        /// also be false. Both class-position fields hold 0, so the two branches accept the same
        /// ClassPos. They differ only in whether ClassFlg is tested.
        /// </summary>
        private int EXCEPT_CLASS_POS_PC540 = 0;                 // 安全設定補正除外対象クラスポジション(PC540*のみ)

        // 編集データを保持するリスト
        private List<long> EDITABLE_KEY_PARAM_ID_LIST = new List<long>()
        {
            7768, // SCR傾斜方向検知時パターン
            7832,// Pattern Definition 2
            7896,// Pattern Definition 3
            7960,// Pattern Definition 4
            8024,// Pattern Definition 5
            8088,// Pattern Definition 6
            8152,// Pattern Definition 7
            8216,// Pattern Definition 8
            8280,// Pattern Definition 9
            8344 // Pattern Definition 10
        };

        // パラメータ編集可否属性 管理Dictionary
        // key:双方クラスID, value:編集可否属性(true:編集可能, false:編集不可能)
        // 各クラスのパラメータ長と同じ項目数の情報を持つ
        private Dictionary<System.Tuple<uint, uint>, bool> ParamEditableTable = new Dictionary<System.Tuple<uint, uint>, bool>();

        /// <summary>
        /// Adds 1850 fixed entries: 115 under flag 0, 7 under flag 1, and 108 under each of flags 2
        /// to 14 and 17 to 19. Dictionary.Add throws ArgumentException for a key already present,
        /// so this may only run on an empty table. GetParamEditableTable ensures that by calling it
        /// only when the count is 0. A repeated key added to this list would make the very first
        /// fill throw. Tuple&lt;uint, uint&gt; compares both items by value, so a lookup with a
        /// newly built tuple finds these keys. A missing pair makes the indexer throw
        /// KeyNotFoundException, while TryGetValue returns false.
        /// </summary>
        private void SetParamEditableTable()
        {
            // PC300~500、PC200用パラメータ編集可否属性 Dictionary 
            // key:(パラメータID(クラスポジション0 ~ 38), 補正フラグ), value:編集可否属性(true:編集可能, false:編集不可能)
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7768, 0), true);
            // Every flag 0 entry is true. The IDs fall into ten groups whose first IDs are 7768
            // plus multiples of 64, up to 8344, which are the same values as
            // EDITABLE_KEY_PARAM_ID_LIST. In this group and the next eight, the twelve IDs sit at
            // offsets 0, 1, 2, 3, 16, 17, 18, 20, 22, 24, 26 and 28 from the first ID. Here that
            // is 7768 to 7771, 7784 to 7786, 7788, and 7790 to 7796 in steps of two.
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7769, 0), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7770, 0), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7771, 0), true);
            // Offsets 16 to 18 of the 7768 group. Offset 19 (7787) has no key under any flag, and
            // neither do the odd offsets after 20 (7789, 7791 and so on). So (7787, 0) is simply
            // absent: the indexer throws for it, and TryGetValue returns false.
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7784, 0), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7785, 0), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7786, 0), true);
            // Offset 20 starts the even-only run, which steps by two up to offset 28 (7796).
            // Nothing more is listed until the next group at 7832, so IDs 7797 to 7831 have no
            // entries.
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7788, 0), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7790, 0), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7792, 0), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7794, 0), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7796, 0), true);
            // Second group, 7768 + 64 = 7832, with the same twelve offsets: 7832 to 7835, 7848 to
            // 7850, 7852, and 7854 to 7860 by twos. Every later flag block repeats this spacing
            // for groups one to nine. So a given offset appears under the same set of flags in
            // each of those nine groups.
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7832, 0), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7833, 0), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7834, 0), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7835, 0), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7848, 0), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7849, 0), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7850, 0), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7852, 0), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7854, 0), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7856, 0), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7858, 0), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7860, 0), true);
            // Third group, 7896 = 7768 + 2 × 64. 7896 is the third value in
            // EDITABLE_KEY_PARAM_ID_LIST, so CheckExceptEditData can accept 7896 itself but none
            // of 7897 to 7924 listed with it here.
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7896, 0), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7897, 0), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7898, 0), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7899, 0), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7912, 0), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7913, 0), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7914, 0), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7916, 0), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7918, 0), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7920, 0), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7922, 0), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7924, 0), true);
            // Fourth group, 7960 = 7768 + 3 × 64, ending at 7988 = 7960 + 28. IDs in the gaps
            // between groups, such as 7989 to 8023, have no entries under any flag.
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7960, 0), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7961, 0), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7962, 0), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7963, 0), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7976, 0), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7977, 0), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7978, 0), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7980, 0), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7982, 0), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7984, 0), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7986, 0), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7988, 0), true);
            // Fifth group from 8024. Its offsets give 8024 to 8027, 8040 to 8042, 8044, and 8046
            // to 8052 in steps of two.
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8024, 0), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8025, 0), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8026, 0), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8027, 0), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8040, 0), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8041, 0), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8042, 0), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8044, 0), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8046, 0), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8048, 0), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8050, 0), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8052, 0), true);
            // Sixth group from 8088. The first ID of each of groups one to nine is true under
            // every one of the seventeen flags (0, 2 to 14, 17 to 19) that list it. No other
            // offset in those groups is true under all of them.
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8088, 0), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8089, 0), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8090, 0), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8091, 0), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8104, 0), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8105, 0), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8106, 0), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8108, 0), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8110, 0), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8112, 0), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8114, 0), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8116, 0), true);
            // Seventh group from 8152. Offsets 1 and 2 (8153, 8154) are true only under flag 0.
            // Every other flag that lists offsets 1 and 2 in any group maps them to false.
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8152, 0), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8153, 0), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8154, 0), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8155, 0), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8168, 0), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8169, 0), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8170, 0), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8172, 0), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8174, 0), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8176, 0), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8178, 0), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8180, 0), true);
            // Eighth group from 8216, ending at 8244. 8216 is the eighth key ID and goes through
            // the ordinary branch of CheckExceptEditData, not the 8344 branch.
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8216, 0), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8217, 0), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8218, 0), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8219, 0), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8232, 0), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8233, 0), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8234, 0), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8236, 0), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8238, 0), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8240, 0), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8242, 0), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8244, 0), true);
            // Ninth group from 8280, the last one with the twelve-offset layout. It ends at 8308,
            // and IDs 8309 to 8343 have no entries.
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8280, 0), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8281, 0), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8282, 0), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8283, 0), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8296, 0), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8297, 0), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8298, 0), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8300, 0), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8302, 0), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8304, 0), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8306, 0), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8308, 0), true);
            // Tenth group from 8344 uses a different layout: offsets 0, 1, 2, 16, 17, 18 and 19,
            // that is 8344 to 8346 and 8360 to 8363. It has no offset 3 and nothing from offset 20
            // up. Its seven entries bring the flag 0 block to 9 × 12 + 7 = 115.
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8344, 0), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8345, 0), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8346, 0), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8360, 0), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8361, 0), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8362, 0), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8363, 0), true);
            // The flag 1 block holds only the seven IDs of the 8344 group, each false. It is the
            // only block where a group's first ID is not editable. No other group has a flag 1
            // key, so (7768, 1) is missing rather than false. The 8344 group in turn has no keys
            // for flags 2 and above, so (8344, 2) is missing too.
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8344, 1), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8345, 1), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8346, 1), false);
            // 8360 to 8363 sit at offsets 16 to 19 of the 8344 group. Each of the group's seven
            // IDs is true under flag 0 and false here, and these are the only two flags that list
            // it.
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8360, 1), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8361, 1), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8362, 1), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8363, 1), false);
            // The flag 2 block covers groups one to nine only: 108 entries with the twelve offsets
            // of flag 0. In each group, offsets 1 and 2 are false and the other ten are true, so
            // 90 of the 108 entries are true. This flag differs from flag 0 only at those two
            // positions. For example, (7769, 2) and (7770, 2) are false while (7771, 2) is true.
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7768, 2), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7769, 2), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7770, 2), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7771, 2), true);
            // Offsets 16 to 28 are all true under flag 2. Flags 0 and 2 are the only ones with
            // that state; every higher flag makes at least one of these eight offsets false.
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7784, 2), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7785, 2), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7786, 2), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7788, 2), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7790, 2), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7792, 2), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7794, 2), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7796, 2), true);
            // Second group under flag 2. (7832, 2) is true, (7833, 2) and (7834, 2) are false,
            // (7835, 2) is true, and then come eight trues, matching the first group offset for
            // offset.
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7832, 2), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7833, 2), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7834, 2), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7835, 2), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7848, 2), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7849, 2), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7850, 2), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7852, 2), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7854, 2), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7856, 2), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7858, 2), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7860, 2), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7896, 2), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7897, 2), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7898, 2), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7899, 2), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7912, 2), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7913, 2), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7914, 2), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7916, 2), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7918, 2), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7920, 2), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7922, 2), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7924, 2), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7960, 2), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7961, 2), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7962, 2), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7963, 2), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7976, 2), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7977, 2), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7978, 2), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7980, 2), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7982, 2), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7984, 2), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7986, 2), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7988, 2), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8024, 2), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8025, 2), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8026, 2), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8027, 2), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8040, 2), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8041, 2), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8042, 2), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8044, 2), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8046, 2), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8048, 2), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8050, 2), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8052, 2), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8088, 2), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8089, 2), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8090, 2), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8091, 2), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8104, 2), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8105, 2), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8106, 2), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8108, 2), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8110, 2), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8112, 2), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8114, 2), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8116, 2), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8152, 2), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8153, 2), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8154, 2), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8155, 2), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8168, 2), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8169, 2), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8170, 2), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8172, 2), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8174, 2), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8176, 2), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8178, 2), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8180, 2), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8216, 2), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8217, 2), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8218, 2), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8219, 2), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8232, 2), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8233, 2), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8234, 2), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8236, 2), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8238, 2), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8240, 2), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8242, 2), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8244, 2), true);
            // Ninth and last group under flag 2. The block stops at 8308, so no ID of the 8344
            // group has a flag 2 key.
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8280, 2), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8281, 2), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8282, 2), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8283, 2), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8296, 2), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8297, 2), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8298, 2), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8300, 2), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8302, 2), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8304, 2), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8306, 2), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8308, 2), true);
            // Flag 3 keeps offsets 0 and 3 true and 1 and 2 false. It also makes offsets 16, 17,
            // 18 and 20 false, while offsets 22 to 28 stay true. That leaves six editable IDs in
            // each group, 54 of 108 in the block. Flag 8 has exactly the same values.
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7768, 3), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7769, 3), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7770, 3), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7771, 3), true);
            // For example, (7784, 3), (7785, 3), (7786, 3) and (7788, 3) are false, and (7790, 3)
            // to (7796, 3) are true. Compared with flag 2, only these four middle offsets change.
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7784, 3), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7785, 3), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7786, 3), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7788, 3), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7790, 3), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7792, 3), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7794, 3), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7796, 3), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7832, 3), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7833, 3), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7834, 3), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7835, 3), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7848, 3), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7849, 3), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7850, 3), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7852, 3), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7854, 3), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7856, 3), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7858, 3), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7860, 3), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7896, 3), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7897, 3), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7898, 3), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7899, 3), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7912, 3), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7913, 3), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7914, 3), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7916, 3), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7918, 3), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7920, 3), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7922, 3), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7924, 3), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7960, 3), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7961, 3), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7962, 3), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7963, 3), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7976, 3), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7977, 3), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7978, 3), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7980, 3), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7982, 3), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7984, 3), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7986, 3), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7988, 3), true);
            // Fifth group under flag 3. (8040, 3) to (8044, 3) are false and (8046, 3) to (8052,
            // 3) are true, at the same offsets as in the first group.
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8024, 3), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8025, 3), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8026, 3), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8027, 3), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8040, 3), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8041, 3), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8042, 3), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8044, 3), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8046, 3), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8048, 3), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8050, 3), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8052, 3), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8088, 3), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8089, 3), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8090, 3), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8091, 3), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8104, 3), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8105, 3), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8106, 3), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8108, 3), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8110, 3), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8112, 3), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8114, 3), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8116, 3), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8152, 3), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8153, 3), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8154, 3), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8155, 3), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8168, 3), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8169, 3), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8170, 3), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8172, 3), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8174, 3), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8176, 3), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8178, 3), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8180, 3), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8216, 3), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8217, 3), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8218, 3), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8219, 3), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8232, 3), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8233, 3), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8234, 3), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8236, 3), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8238, 3), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8240, 3), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8242, 3), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8244, 3), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8280, 3), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8281, 3), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8282, 3), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8283, 3), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8296, 3), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8297, 3), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8298, 3), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8300, 3), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8302, 3), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8304, 3), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8306, 3), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8308, 3), true);
            // Flag 4 differs from flag 2 only at offset 17, which is false here. So in each group,
            // offsets 1, 2 and 17 are false and the other nine are true, 81 trues in the block.
            // Flags 4, 6 and 14 are the only ones where offset 17 is locked.
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7768, 4), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7769, 4), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7770, 4), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7771, 4), true);
            // For example, (7785, 4) is false while its neighbours (7784, 4) and (7786, 4) are
            // true. (7788, 4) and the whole even run from 7790 to 7796 are true as well.
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7784, 4), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7785, 4), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7786, 4), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7788, 4), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7790, 4), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7792, 4), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7794, 4), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7796, 4), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7832, 4), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7833, 4), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7834, 4), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7835, 4), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7848, 4), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7849, 4), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7850, 4), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7852, 4), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7854, 4), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7856, 4), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7858, 4), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7860, 4), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7896, 4), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7897, 4), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7898, 4), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7899, 4), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7912, 4), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7913, 4), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7914, 4), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7916, 4), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7918, 4), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7920, 4), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7922, 4), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7924, 4), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7960, 4), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7961, 4), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7962, 4), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7963, 4), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7976, 4), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7977, 4), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7978, 4), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7980, 4), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7982, 4), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7984, 4), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7986, 4), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7988, 4), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8024, 4), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8025, 4), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8026, 4), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8027, 4), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8040, 4), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8041, 4), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8042, 4), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8044, 4), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8046, 4), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8048, 4), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8050, 4), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8052, 4), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8088, 4), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8089, 4), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8090, 4), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8091, 4), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8104, 4), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8105, 4), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8106, 4), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8108, 4), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8110, 4), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8112, 4), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8114, 4), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8116, 4), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8152, 4), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8153, 4), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8154, 4), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8155, 4), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8168, 4), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8169, 4), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8170, 4), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8172, 4), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8174, 4), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8176, 4), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8178, 4), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8180, 4), true);
            // Eighth group under flag 4. 8216 is true, 8217 and 8218 are false, 8219 is true, 8232
            // is true, 8233 is false, and 8234 to 8244 are true.
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8216, 4), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8217, 4), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8218, 4), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8219, 4), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8232, 4), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8233, 4), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8234, 4), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8236, 4), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8238, 4), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8240, 4), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8242, 4), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8244, 4), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8280, 4), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8281, 4), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8282, 4), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8283, 4), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8296, 4), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8297, 4), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8298, 4), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8300, 4), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8302, 4), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8304, 4), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8306, 4), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8308, 4), true);
            // Flag 5 equals flag 3 except that offset 24 is false as well. That leaves five true
            // IDs per group, at offsets 0, 3, 22, 26 and 28, and 45 trues in the block. In the
            // first group the editable IDs are 7768, 7771, 7790, 7794 and 7796.
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7768, 5), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7769, 5), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7770, 5), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7771, 5), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7784, 5), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7785, 5), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7786, 5), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7788, 5), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7790, 5), true);
            // Offset 24 (7792) is false under flag 5. The same offset is also false under flags 6,
            // 7, 11, 12, 13, 14 and 17, the most of any offset from 22 to 28. Offset 22 is locked
            // only under flag 9, and offset 28 only under flag 17.
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7792, 5), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7794, 5), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7796, 5), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7832, 5), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7833, 5), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7834, 5), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7835, 5), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7848, 5), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7849, 5), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7850, 5), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7852, 5), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7854, 5), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7856, 5), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7858, 5), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7860, 5), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7896, 5), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7897, 5), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7898, 5), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7899, 5), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7912, 5), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7913, 5), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7914, 5), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7916, 5), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7918, 5), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7920, 5), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7922, 5), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7924, 5), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7960, 5), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7961, 5), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7962, 5), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7963, 5), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7976, 5), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7977, 5), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7978, 5), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7980, 5), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7982, 5), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7984, 5), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7986, 5), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7988, 5), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8024, 5), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8025, 5), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8026, 5), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8027, 5), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8040, 5), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8041, 5), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8042, 5), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8044, 5), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8046, 5), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8048, 5), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8050, 5), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8052, 5), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8088, 5), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8089, 5), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8090, 5), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8091, 5), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8104, 5), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8105, 5), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8106, 5), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8108, 5), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8110, 5), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8112, 5), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8114, 5), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8116, 5), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8152, 5), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8153, 5), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8154, 5), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8155, 5), true);
            // Seventh group under flag 5. (8168, 5) to (8172, 5) are false, (8174, 5) is true,
            // (8176, 5) is false, and (8178, 5) and (8180, 5) are true.
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8168, 5), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8169, 5), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8170, 5), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8172, 5), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8174, 5), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8176, 5), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8178, 5), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8180, 5), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8216, 5), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8217, 5), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8218, 5), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8219, 5), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8232, 5), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8233, 5), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8234, 5), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8236, 5), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8238, 5), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8240, 5), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8242, 5), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8244, 5), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8280, 5), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8281, 5), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8282, 5), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8283, 5), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8296, 5), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8297, 5), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8298, 5), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8300, 5), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8302, 5), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8304, 5), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8306, 5), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8308, 5), true);
            // Flag 6 combines the middle four of flag 4 (only offset 17 false) with the last four
            // of flag 5 (only offset 24 false). So in each group, offsets 1, 2, 17 and 24 are
            // false and the other eight are true, 72 trues in the block.
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7768, 6), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7769, 6), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7770, 6), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7771, 6), true);
            // For example, (7784, 6), (7786, 6) and (7788, 6) are true and (7785, 6) is false.
            // Among the even run, (7792, 6) is false and (7790, 6), (7794, 6) and (7796, 6) are
            // true.
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7784, 6), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7785, 6), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7786, 6), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7788, 6), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7790, 6), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7792, 6), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7794, 6), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7796, 6), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7832, 6), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7833, 6), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7834, 6), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7835, 6), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7848, 6), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7849, 6), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7850, 6), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7852, 6), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7854, 6), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7856, 6), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7858, 6), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7860, 6), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7896, 6), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7897, 6), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7898, 6), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7899, 6), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7912, 6), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7913, 6), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7914, 6), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7916, 6), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7918, 6), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7920, 6), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7922, 6), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7924, 6), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7960, 6), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7961, 6), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7962, 6), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7963, 6), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7976, 6), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7977, 6), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7978, 6), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7980, 6), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7982, 6), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7984, 6), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7986, 6), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7988, 6), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8024, 6), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8025, 6), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8026, 6), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8027, 6), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8040, 6), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8041, 6), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8042, 6), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8044, 6), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8046, 6), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8048, 6), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8050, 6), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8052, 6), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8088, 6), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8089, 6), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8090, 6), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8091, 6), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8104, 6), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8105, 6), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8106, 6), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8108, 6), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8110, 6), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8112, 6), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8114, 6), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8116, 6), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8152, 6), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8153, 6), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8154, 6), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8155, 6), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8168, 6), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8169, 6), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8170, 6), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8172, 6), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8174, 6), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8176, 6), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8178, 6), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8180, 6), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8216, 6), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8217, 6), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8218, 6), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8219, 6), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8232, 6), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8233, 6), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8234, 6), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8236, 6), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8238, 6), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8240, 6), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8242, 6), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8244, 6), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8280, 6), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8281, 6), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8282, 6), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8283, 6), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8296, 6), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8297, 6), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8298, 6), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8300, 6), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8302, 6), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8304, 6), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8306, 6), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8308, 6), true);
            // Flag 7 is flag 2 with offset 24 also false. Offsets 1, 2 and 24 are locked and nine
            // IDs per group are editable, including all four middle offsets, 81 trues in the
            // block.
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7768, 7), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7769, 7), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7770, 7), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7771, 7), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7784, 7), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7785, 7), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7786, 7), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7788, 7), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7790, 7), true);
            // (7792, 7) is false, and the same offset in the next group, (7856, 7), is false as
            // well. (7784, 7) to (7788, 7) stay true, which separates this flag from flag 5.
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7792, 7), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7794, 7), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7796, 7), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7832, 7), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7833, 7), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7834, 7), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7835, 7), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7848, 7), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7849, 7), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7850, 7), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7852, 7), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7854, 7), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7856, 7), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7858, 7), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7860, 7), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7896, 7), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7897, 7), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7898, 7), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7899, 7), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7912, 7), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7913, 7), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7914, 7), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7916, 7), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7918, 7), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7920, 7), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7922, 7), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7924, 7), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7960, 7), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7961, 7), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7962, 7), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7963, 7), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7976, 7), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7977, 7), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7978, 7), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7980, 7), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7982, 7), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7984, 7), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7986, 7), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7988, 7), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8024, 7), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8025, 7), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8026, 7), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8027, 7), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8040, 7), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8041, 7), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8042, 7), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8044, 7), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8046, 7), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8048, 7), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8050, 7), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8052, 7), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8088, 7), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8089, 7), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8090, 7), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8091, 7), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8104, 7), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8105, 7), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8106, 7), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8108, 7), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8110, 7), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8112, 7), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8114, 7), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8116, 7), true);
            // Seventh group under flag 7. 8152 is true, 8153 and 8154 are false, 8155 is true,
            // 8168 to 8174 are true, 8176 is false, and 8178 and 8180 are true.
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8152, 7), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8153, 7), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8154, 7), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8155, 7), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8168, 7), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8169, 7), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8170, 7), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8172, 7), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8174, 7), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8176, 7), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8178, 7), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8180, 7), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8216, 7), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8217, 7), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8218, 7), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8219, 7), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8232, 7), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8233, 7), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8234, 7), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8236, 7), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8238, 7), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8240, 7), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8242, 7), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8244, 7), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8280, 7), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8281, 7), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8282, 7), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8283, 7), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8296, 7), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8297, 7), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8298, 7), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8300, 7), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8302, 7), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8304, 7), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8306, 7), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8308, 7), true);
            // Flag 8 repeats flag 3 value for value. Offsets 0, 3 and 22 to 28 are true, and
            // offsets 1, 2 and 16 to 20 are false. The two blocks are separate keys, so a change
            // made to one does not carry over to the other.
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7768, 8), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7769, 8), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7770, 8), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7771, 8), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7784, 8), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7785, 8), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7786, 8), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7788, 8), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7790, 8), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7792, 8), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7794, 8), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7796, 8), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7832, 8), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7833, 8), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7834, 8), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7835, 8), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7848, 8), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7849, 8), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7850, 8), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7852, 8), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7854, 8), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7856, 8), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7858, 8), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7860, 8), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7896, 8), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7897, 8), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7898, 8), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7899, 8), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7912, 8), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7913, 8), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7914, 8), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7916, 8), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7918, 8), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7920, 8), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7922, 8), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7924, 8), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7960, 8), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7961, 8), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7962, 8), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7963, 8), true);
            // For example, (7976, 8), (7977, 8), (7978, 8) and (7980, 8) are false, and (7982, 8)
            // to (7988, 8) are true, as under flag 3.
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7976, 8), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7977, 8), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7978, 8), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7980, 8), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7982, 8), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7984, 8), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7986, 8), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7988, 8), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8024, 8), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8025, 8), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8026, 8), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8027, 8), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8040, 8), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8041, 8), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8042, 8), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8044, 8), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8046, 8), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8048, 8), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8050, 8), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8052, 8), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8088, 8), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8089, 8), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8090, 8), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8091, 8), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8104, 8), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8105, 8), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8106, 8), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8108, 8), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8110, 8), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8112, 8), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8114, 8), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8116, 8), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8152, 8), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8153, 8), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8154, 8), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8155, 8), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8168, 8), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8169, 8), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8170, 8), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8172, 8), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8174, 8), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8176, 8), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8178, 8), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8180, 8), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8216, 8), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8217, 8), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8218, 8), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8219, 8), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8232, 8), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8233, 8), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8234, 8), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8236, 8), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8238, 8), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8240, 8), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8242, 8), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8244, 8), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8280, 8), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8281, 8), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8282, 8), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8283, 8), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8296, 8), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8297, 8), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8298, 8), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8300, 8), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8302, 8), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8304, 8), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8306, 8), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8308, 8), true);
            // Flag 9 locks offsets 16 and 22 in addition to 1 and 2, and everything else is true.
            // That gives eight editable IDs per group, 72 trues in the block. It is the only flag
            // in which offset 22 is false.
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7768, 9), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7769, 9), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7770, 9), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7771, 9), true);
            // For example, (7784, 9) is false while (7785, 9), (7786, 9) and (7788, 9) are true.
            // (7790, 9) is false while (7792, 9) to (7796, 9) are true.
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7784, 9), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7785, 9), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7786, 9), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7788, 9), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7790, 9), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7792, 9), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7794, 9), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7796, 9), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7832, 9), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7833, 9), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7834, 9), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7835, 9), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7848, 9), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7849, 9), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7850, 9), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7852, 9), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7854, 9), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7856, 9), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7858, 9), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7860, 9), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7896, 9), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7897, 9), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7898, 9), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7899, 9), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7912, 9), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7913, 9), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7914, 9), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7916, 9), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7918, 9), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7920, 9), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7922, 9), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7924, 9), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7960, 9), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7961, 9), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7962, 9), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7963, 9), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7976, 9), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7977, 9), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7978, 9), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7980, 9), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7982, 9), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7984, 9), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7986, 9), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7988, 9), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8024, 9), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8025, 9), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8026, 9), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8027, 9), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8040, 9), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8041, 9), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8042, 9), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8044, 9), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8046, 9), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8048, 9), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8050, 9), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8052, 9), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8088, 9), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8089, 9), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8090, 9), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8091, 9), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8104, 9), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8105, 9), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8106, 9), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8108, 9), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8110, 9), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8112, 9), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8114, 9), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8116, 9), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8152, 9), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8153, 9), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8154, 9), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8155, 9), true);
            // Seventh group under flag 9. 8168 and 8174 are false, and 8169 to 8172 and 8176 to
            // 8180 are true.
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8168, 9), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8169, 9), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8170, 9), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8172, 9), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8174, 9), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8176, 9), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8178, 9), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8180, 9), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8216, 9), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8217, 9), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8218, 9), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8219, 9), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8232, 9), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8233, 9), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8234, 9), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8236, 9), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8238, 9), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8240, 9), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8242, 9), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8244, 9), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8280, 9), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8281, 9), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8282, 9), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8283, 9), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8296, 9), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8297, 9), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8298, 9), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8300, 9), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8302, 9), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8304, 9), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8306, 9), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8308, 9), true);
            // Flag 10 keeps offset 17 true but makes offsets 16, 18 and 20 false, and offsets 22
            // to 28 are all true. Per group, offsets 0, 3, 17, 22, 24, 26 and 28 are editable,
            // seven of twelve, 63 in the block.
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7768, 10), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7769, 10), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7770, 10), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7771, 10), true);
            // For example, (7785, 10) is true and (7784, 10), (7786, 10) and (7788, 10) are false.
            // This is the reverse of flag 4, where offset 17 is the only false one among these
            // four.
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7784, 10), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7785, 10), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7786, 10), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7788, 10), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7790, 10), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7792, 10), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7794, 10), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7796, 10), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7832, 10), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7833, 10), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7834, 10), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7835, 10), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7848, 10), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7849, 10), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7850, 10), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7852, 10), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7854, 10), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7856, 10), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7858, 10), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7860, 10), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7896, 10), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7897, 10), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7898, 10), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7899, 10), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7912, 10), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7913, 10), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7914, 10), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7916, 10), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7918, 10), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7920, 10), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7922, 10), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7924, 10), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7960, 10), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7961, 10), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7962, 10), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7963, 10), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7976, 10), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7977, 10), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7978, 10), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7980, 10), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7982, 10), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7984, 10), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7986, 10), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7988, 10), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8024, 10), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8025, 10), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8026, 10), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8027, 10), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8040, 10), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8041, 10), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8042, 10), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8044, 10), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8046, 10), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8048, 10), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8050, 10), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8052, 10), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8088, 10), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8089, 10), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8090, 10), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8091, 10), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8104, 10), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8105, 10), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8106, 10), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8108, 10), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8110, 10), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8112, 10), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8114, 10), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8116, 10), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8152, 10), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8153, 10), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8154, 10), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8155, 10), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8168, 10), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8169, 10), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8170, 10), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8172, 10), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8174, 10), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8176, 10), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8178, 10), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8180, 10), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8216, 10), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8217, 10), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8218, 10), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8219, 10), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8232, 10), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8233, 10), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8234, 10), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8236, 10), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8238, 10), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8240, 10), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8242, 10), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8244, 10), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8280, 10), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8281, 10), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8282, 10), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8283, 10), true);
            // Ninth group under flag 10. 8296, 8298 and 8300 are false, 8297 is true, and 8302 to
            // 8308 are true.
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8296, 10), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8297, 10), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8298, 10), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8300, 10), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8302, 10), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8304, 10), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8306, 10), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8308, 10), true);
            // Under flag 11, the middle four alternate false, true, false, true across offsets 16,
            // 17, 18 and 20. In the last four, only offset 24 is false. The editable offsets per
            // group are 0, 3, 17, 20, 22, 26 and 28, seven of twelve.
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7768, 11), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7769, 11), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7770, 11), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7771, 11), true);
            // For example, (7784, 11) is false, (7785, 11) is true, (7786, 11) is false and (7788,
            // 11) is true. In the even run, (7792, 11) is the only false entry.
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7784, 11), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7785, 11), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7786, 11), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7788, 11), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7790, 11), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7792, 11), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7794, 11), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7796, 11), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7832, 11), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7833, 11), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7834, 11), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7835, 11), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7848, 11), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7849, 11), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7850, 11), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7852, 11), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7854, 11), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7856, 11), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7858, 11), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7860, 11), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7896, 11), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7897, 11), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7898, 11), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7899, 11), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7912, 11), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7913, 11), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7914, 11), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7916, 11), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7918, 11), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7920, 11), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7922, 11), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7924, 11), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7960, 11), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7961, 11), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7962, 11), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7963, 11), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7976, 11), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7977, 11), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7978, 11), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7980, 11), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7982, 11), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7984, 11), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7986, 11), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7988, 11), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8024, 11), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8025, 11), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8026, 11), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8027, 11), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8040, 11), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8041, 11), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8042, 11), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8044, 11), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8046, 11), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8048, 11), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8050, 11), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8052, 11), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8088, 11), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8089, 11), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8090, 11), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8091, 11), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8104, 11), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8105, 11), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8106, 11), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8108, 11), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8110, 11), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8112, 11), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8114, 11), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8116, 11), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8152, 11), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8153, 11), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8154, 11), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8155, 11), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8168, 11), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8169, 11), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8170, 11), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8172, 11), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8174, 11), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8176, 11), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8178, 11), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8180, 11), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8216, 11), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8217, 11), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8218, 11), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8219, 11), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8232, 11), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8233, 11), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8234, 11), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8236, 11), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8238, 11), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8240, 11), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8242, 11), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8244, 11), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8280, 11), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8281, 11), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8282, 11), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8283, 11), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8296, 11), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8297, 11), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8298, 11), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8300, 11), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8302, 11), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8304, 11), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8306, 11), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8308, 11), true);
            // The 108 entries of flag 12 carry the same values as those of flag 11, group for
            // group and offset for offset. For example, (7788, 12) is true and (7786, 12) is
            // false, exactly as under flag 11.
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7768, 12), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7769, 12), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7770, 12), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7771, 12), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7784, 12), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7785, 12), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7786, 12), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7788, 12), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7790, 12), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7792, 12), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7794, 12), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7796, 12), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7832, 12), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7833, 12), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7834, 12), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7835, 12), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7848, 12), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7849, 12), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7850, 12), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7852, 12), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7854, 12), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7856, 12), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7858, 12), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7860, 12), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7896, 12), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7897, 12), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7898, 12), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7899, 12), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7912, 12), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7913, 12), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7914, 12), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7916, 12), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7918, 12), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7920, 12), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7922, 12), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7924, 12), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7960, 12), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7961, 12), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7962, 12), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7963, 12), true);
            // Fourth group under flag 12. 7976 is false, 7977 is true, 7978 is false, 7980 and
            // 7982 are true, 7984 is false, and 7986 and 7988 are true.
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7976, 12), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7977, 12), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7978, 12), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7980, 12), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7982, 12), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7984, 12), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7986, 12), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7988, 12), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8024, 12), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8025, 12), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8026, 12), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8027, 12), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8040, 12), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8041, 12), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8042, 12), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8044, 12), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8046, 12), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8048, 12), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8050, 12), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8052, 12), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8088, 12), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8089, 12), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8090, 12), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8091, 12), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8104, 12), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8105, 12), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8106, 12), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8108, 12), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8110, 12), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8112, 12), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8114, 12), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8116, 12), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8152, 12), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8153, 12), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8154, 12), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8155, 12), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8168, 12), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8169, 12), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8170, 12), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8172, 12), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8174, 12), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8176, 12), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8178, 12), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8180, 12), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8216, 12), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8217, 12), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8218, 12), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8219, 12), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8232, 12), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8233, 12), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8234, 12), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8236, 12), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8238, 12), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8240, 12), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8242, 12), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8244, 12), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8280, 12), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8281, 12), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8282, 12), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8283, 12), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8296, 12), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8297, 12), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8298, 12), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8300, 12), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8302, 12), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8304, 12), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8306, 12), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8308, 12), true);
            // Under flag 13, offset 16 is false and offsets 17 to 20 are true. Offsets 24 and 26
            // are false while 22 and 28 are true. Offsets 1 and 2 are false, as in every flag
            // above 1. The editable offsets per group are 0, 3, 17, 18, 20, 22 and 28.
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7768, 13), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7769, 13), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7770, 13), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7771, 13), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7784, 13), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7785, 13), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7786, 13), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7788, 13), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7790, 13), true);
            // For example, (7792, 13) and (7794, 13) are false, and (7790, 13) and (7796, 13) are
            // true. Offset 26 is locked only under flags 13, 14 and 17.
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7792, 13), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7794, 13), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7796, 13), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7832, 13), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7833, 13), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7834, 13), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7835, 13), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7848, 13), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7849, 13), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7850, 13), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7852, 13), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7854, 13), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7856, 13), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7858, 13), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7860, 13), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7896, 13), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7897, 13), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7898, 13), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7899, 13), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7912, 13), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7913, 13), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7914, 13), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7916, 13), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7918, 13), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7920, 13), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7922, 13), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7924, 13), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7960, 13), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7961, 13), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7962, 13), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7963, 13), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7976, 13), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7977, 13), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7978, 13), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7980, 13), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7982, 13), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7984, 13), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7986, 13), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7988, 13), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8024, 13), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8025, 13), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8026, 13), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8027, 13), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8040, 13), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8041, 13), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8042, 13), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8044, 13), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8046, 13), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8048, 13), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8050, 13), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8052, 13), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8088, 13), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8089, 13), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8090, 13), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8091, 13), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8104, 13), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8105, 13), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8106, 13), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8108, 13), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8110, 13), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8112, 13), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8114, 13), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8116, 13), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8152, 13), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8153, 13), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8154, 13), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8155, 13), true);
            // Seventh group under flag 13. 8168 is false, 8169 to 8174 are true, 8176 and 8178 are
            // false, and 8180 is true.
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8168, 13), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8169, 13), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8170, 13), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8172, 13), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8174, 13), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8176, 13), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8178, 13), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8180, 13), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8216, 13), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8217, 13), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8218, 13), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8219, 13), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8232, 13), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8233, 13), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8234, 13), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8236, 13), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8238, 13), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8240, 13), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8242, 13), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8244, 13), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8280, 13), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8281, 13), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8282, 13), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8283, 13), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8296, 13), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8297, 13), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8298, 13), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8300, 13), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8302, 13), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8304, 13), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8306, 13), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8308, 13), true);
            // Flag 14 equals flag 13 except that offset 17 is false too. So the middle four read
            // false, false, true, true, and the editable IDs drop to six per group, 54 in the
            // block.
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7768, 14), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7769, 14), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7770, 14), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7771, 14), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7784, 14), false);
            // (7785, 14) is false where (7785, 13) was true, while (7786, 14) and (7788, 14) stay
            // true.
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7785, 14), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7786, 14), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7788, 14), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7790, 14), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7792, 14), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7794, 14), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7796, 14), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7832, 14), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7833, 14), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7834, 14), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7835, 14), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7848, 14), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7849, 14), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7850, 14), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7852, 14), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7854, 14), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7856, 14), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7858, 14), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7860, 14), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7896, 14), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7897, 14), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7898, 14), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7899, 14), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7912, 14), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7913, 14), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7914, 14), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7916, 14), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7918, 14), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7920, 14), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7922, 14), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7924, 14), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7960, 14), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7961, 14), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7962, 14), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7963, 14), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7976, 14), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7977, 14), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7978, 14), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7980, 14), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7982, 14), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7984, 14), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7986, 14), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7988, 14), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8024, 14), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8025, 14), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8026, 14), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8027, 14), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8040, 14), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8041, 14), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8042, 14), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8044, 14), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8046, 14), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8048, 14), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8050, 14), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8052, 14), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8088, 14), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8089, 14), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8090, 14), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8091, 14), true);
            // Sixth group under flag 14. 8104 and 8105 are false, 8106 and 8108 are true, 8110 is
            // true, 8112 and 8114 are false, and 8116 is true.
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8104, 14), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8105, 14), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8106, 14), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8108, 14), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8110, 14), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8112, 14), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8114, 14), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8116, 14), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8152, 14), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8153, 14), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8154, 14), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8155, 14), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8168, 14), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8169, 14), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8170, 14), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8172, 14), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8174, 14), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8176, 14), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8178, 14), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8180, 14), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8216, 14), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8217, 14), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8218, 14), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8219, 14), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8232, 14), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8233, 14), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8234, 14), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8236, 14), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8238, 14), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8240, 14), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8242, 14), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8244, 14), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8280, 14), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8281, 14), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8282, 14), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8283, 14), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8296, 14), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8297, 14), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8298, 14), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8300, 14), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8302, 14), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8304, 14), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8306, 14), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8308, 14), true);
            // The keys jump from flag 14 to flag 17. Flags 15 and 16 have no entries for any ID,
            // so (7768, 15) is missing. Flag 17 is the first block where offset 3 is false. Only
            // offsets 0, 17, 18, 20 and 22 are editable, five per group, 45 in the block.
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7768, 17), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7769, 17), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7770, 17), false);
            // (7771, 17) is false, unlike every flag from 0 to 14, where offset 3 is true. Flag 18
            // locks it as well, and flag 19 makes it true again.
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7771, 17), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7784, 17), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7785, 17), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7786, 17), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7788, 17), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7790, 17), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7792, 17), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7794, 17), false);
            // Offsets 24, 26 and 28 are all false here. This is the only flag that locks offset
            // 28, for example (7796, 17) and (8308, 17).
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7796, 17), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7832, 17), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7833, 17), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7834, 17), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7835, 17), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7848, 17), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7849, 17), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7850, 17), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7852, 17), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7854, 17), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7856, 17), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7858, 17), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7860, 17), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7896, 17), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7897, 17), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7898, 17), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7899, 17), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7912, 17), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7913, 17), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7914, 17), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7916, 17), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7918, 17), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7920, 17), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7922, 17), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7924, 17), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7960, 17), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7961, 17), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7962, 17), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7963, 17), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7976, 17), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7977, 17), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7978, 17), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7980, 17), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7982, 17), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7984, 17), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7986, 17), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7988, 17), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8024, 17), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8025, 17), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8026, 17), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8027, 17), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8040, 17), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8041, 17), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8042, 17), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8044, 17), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8046, 17), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8048, 17), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8050, 17), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8052, 17), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8088, 17), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8089, 17), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8090, 17), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8091, 17), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8104, 17), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8105, 17), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8106, 17), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8108, 17), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8110, 17), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8112, 17), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8114, 17), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8116, 17), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8152, 17), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8153, 17), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8154, 17), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8155, 17), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8168, 17), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8169, 17), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8170, 17), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8172, 17), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8174, 17), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8176, 17), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8178, 17), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8180, 17), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8216, 17), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8217, 17), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8218, 17), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8219, 17), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8232, 17), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8233, 17), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8234, 17), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8236, 17), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8238, 17), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8240, 17), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8242, 17), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8244, 17), false);
            // Ninth group under flag 17. 8280 is true, 8281 to 8283 are false, 8296 is false, 8297
            // to 8300 are true, 8302 is true, and 8304 to 8308 are false.
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8280, 17), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8281, 17), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8282, 17), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8283, 17), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8296, 17), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8297, 17), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8298, 17), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8300, 17), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8302, 17), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8304, 17), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8306, 17), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8308, 17), false);
            // Flag 18 matches flag 10 in offsets 16 to 28: only 17 is true in the middle four, and
            // all of 22 to 28 are true. Like flag 17, it makes offset 3 false. The editable
            // offsets per group are 0, 17, 22, 24, 26 and 28, six of twelve.
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7768, 18), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7769, 18), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7770, 18), false);
            // (7771, 18) is false where (7771, 10) is true. That single offset is the only
            // difference between the two flags.
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7771, 18), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7784, 18), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7785, 18), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7786, 18), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7788, 18), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7790, 18), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7792, 18), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7794, 18), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7796, 18), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7832, 18), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7833, 18), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7834, 18), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7835, 18), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7848, 18), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7849, 18), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7850, 18), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7852, 18), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7854, 18), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7856, 18), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7858, 18), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7860, 18), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7896, 18), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7897, 18), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7898, 18), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7899, 18), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7912, 18), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7913, 18), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7914, 18), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7916, 18), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7918, 18), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7920, 18), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7922, 18), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7924, 18), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7960, 18), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7961, 18), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7962, 18), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7963, 18), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7976, 18), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7977, 18), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7978, 18), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7980, 18), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7982, 18), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7984, 18), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7986, 18), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7988, 18), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8024, 18), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8025, 18), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8026, 18), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8027, 18), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8040, 18), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8041, 18), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8042, 18), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8044, 18), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8046, 18), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8048, 18), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8050, 18), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8052, 18), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8088, 18), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8089, 18), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8090, 18), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8091, 18), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8104, 18), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8105, 18), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8106, 18), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8108, 18), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8110, 18), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8112, 18), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8114, 18), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8116, 18), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8152, 18), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8153, 18), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8154, 18), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8155, 18), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8168, 18), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8169, 18), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8170, 18), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8172, 18), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8174, 18), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8176, 18), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8178, 18), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8180, 18), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8216, 18), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8217, 18), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8218, 18), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8219, 18), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8232, 18), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8233, 18), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8234, 18), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8236, 18), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8238, 18), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8240, 18), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8242, 18), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8244, 18), true);
            // Ninth group under flag 18. 8280 is true, 8281 to 8283 are false, 8296 is false, 8297
            // is true, 8298 and 8300 are false, and 8302 to 8308 are true.
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8280, 18), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8281, 18), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8282, 18), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8283, 18), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8296, 18), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8297, 18), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8298, 18), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8300, 18), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8302, 18), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8304, 18), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8306, 18), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8308, 18), true);
            // Flag 19 is the highest flag with keys. It makes offset 3 true again and leaves
            // offset 16 as the only false offset from 16 to 28. So nine of twelve IDs per group
            // are editable, 81 in the block.
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7768, 19), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7769, 19), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7770, 19), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7771, 19), true);
            // (7784, 19) is false, and (7785, 19) to (7796, 19) are all true. Flag 9 differs from
            // this flag only by also locking offset 22 (7790).
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7784, 19), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7785, 19), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7786, 19), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7788, 19), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7790, 19), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7792, 19), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7794, 19), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7796, 19), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7832, 19), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7833, 19), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7834, 19), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7835, 19), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7848, 19), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7849, 19), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7850, 19), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7852, 19), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7854, 19), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7856, 19), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7858, 19), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7860, 19), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7896, 19), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7897, 19), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7898, 19), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7899, 19), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7912, 19), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7913, 19), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7914, 19), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7916, 19), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7918, 19), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7920, 19), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7922, 19), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7924, 19), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7960, 19), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7961, 19), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7962, 19), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7963, 19), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7976, 19), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7977, 19), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7978, 19), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7980, 19), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7982, 19), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7984, 19), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7986, 19), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(7988, 19), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8024, 19), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8025, 19), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8026, 19), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8027, 19), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8040, 19), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8041, 19), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8042, 19), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8044, 19), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8046, 19), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8048, 19), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8050, 19), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8052, 19), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8088, 19), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8089, 19), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8090, 19), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8091, 19), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8104, 19), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8105, 19), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8106, 19), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8108, 19), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8110, 19), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8112, 19), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8114, 19), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8116, 19), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8152, 19), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8153, 19), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8154, 19), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8155, 19), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8168, 19), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8169, 19), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8170, 19), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8172, 19), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8174, 19), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8176, 19), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8178, 19), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8180, 19), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8216, 19), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8217, 19), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8218, 19), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8219, 19), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8232, 19), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8233, 19), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8234, 19), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8236, 19), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8238, 19), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8240, 19), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8242, 19), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8244, 19), true);
            // Last group of the last block. 8280, 8283 and 8297 to 8308 are true, and 8281, 8282
            // and 8296 are false. Flags above 19 have no keys at all, so any such lookup misses.
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8280, 19), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8281, 19), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8282, 19), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8283, 19), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8296, 19), false);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8297, 19), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8298, 19), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8300, 19), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8302, 19), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8304, 19), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8306, 19), true);
            ParamEditableTable.Add(new System.Tuple<uint, uint>(8308, 19), true);
        }

        // パラメータ編集属性取得処理
        public Dictionary<System.Tuple<uint, uint>, bool> GetParamEditableTable()
        {
            // Count() is the LINQ extension method, which on a Dictionary returns the stored count
            // without walking the entries. An empty table is taken to mean not yet filled, so the
            // first call on each instance builds it. If a caller clears the returned dictionary,
            // the next call rebuilds it from scratch.
            if(ParamEditableTable.Count() == 0)
            {
                // パラメータ編集属性が0オブジェクトの場合、ここで初期化する
                SetParamEditableTable();
            }
            // Returns the instance's own dictionary, not a copy. Entries a caller adds, removes or
            // changes are seen by every later caller of this method on the same object.
            return ParamEditableTable;
        }

        // パラメータ編集属性項目[編集タイプ]更新処理
        // Grid更新時などに、編集属性情報の編集タイプを+1000にする or 元に戻す。
        public void SetEditTypeReadOnly(bool readOnlyFlg, ref ItemParameterEditValue targetEditVal)
        {
            // true marks the value read-only and false unmarks it. In both directions, EditType is
            // left alone when it is already on the requested side of the threshold, so repeated
            // calls with the same flag do not keep adding or subtracting. Passing by ref makes the
            // changes reach the caller's variable even if ItemParameterEditValue is a struct.
            if (readOnlyFlg)
            {
                // ReadOnlyでないもの | EditFlgがTrue ⇒ ReadOnlyに
                if (targetEditVal.EditType <= SafetyRelatedParamEditableTable.EDIT_TYPE_READ_ONLY_THRESHOULD)
                {
                    // For example, EditType 5 becomes 1005, and a second mark leaves 1005
                    // unchanged because it is already above 1000. Marking does not touch EditFlg,
                    // so a value's edited state is the same before and after.
                    targetEditVal.EditType = targetEditVal.EditType + SafetyRelatedParamEditableTable.EDIT_TYPE_READ_ONLY_THRESHOULD;
                }
            }
            else
            {
                // ReadOnlyのもの ⇒ ④歩行パラメータ編集タイプ(1105)など、編集タイプ:1001~のもの
                if (targetEditVal.EditType > SafetyRelatedParamEditableTable.EDIT_TYPE_READ_ONLY_THRESHOULD)
                {
                    // 編集データをReadOnlyから戻した際は編集データは変更した状態にしておく
                    targetEditVal.EditType = targetEditVal.EditType - SafetyRelatedParamEditableTable.EDIT_TYPE_READ_ONLY_THRESHOULD;
                    // AxisVal is compared with InitialValue only after a value leaves read-only.
                    // Example: EditType 1105 is restored to 105, and if AxisVal differs from
                    // InitialValue, EditFlg becomes true. When the two match, EditFlg keeps
                    // whatever value it had, because this method never sets it to false.
                    if (targetEditVal.AxisVal != targetEditVal.InitialValue)
                    {
                        // Marks the restored value as changed. Values that were not above the
                        // threshold skip this branch, so unmarking them never sets EditFlg.
                        targetEditVal.EditFlg = true;
                    }
                }
            }

        }

        // 編集データストック除外対象判定(キーパラメータに含まれるデータ以外はfalse)
        public bool CheckExceptEditData(ItemParameterEditValue checkData)
        {
            // Starts false and can only be set to true inside the loop, so the method reports
            // whether any key ID matched. An ID not in the list, or an empty list, leaves it
            // false.
            bool result = false;

            // The loop does not stop at the first match. Because the list values are distinct, at
            // most one pass can set result, and the remaining passes only repeat comparisons; with
            // ten entries, every call makes ten passes.
            foreach (long editableKeyParamId in EDITABLE_KEY_PARAM_ID_LIST)
            {
                // This test depends only on checkData, not on the loop variable, so every pass of
                // one call takes the same branch. 8344 is the only key ID that gets the ClassFlg
                // condition and its own class-position field.
                if(checkData.ParameterId == 8344)
                {
                    // PC540のみのパラメータ〇〇		
                    if ((editableKeyParamId == checkData.ParameterId) &&
                         (EXCEPT_CLASS_POS_PC540 == checkData.ClassPos) &&
                         (checkData.ClassFlg == false)
                       )
                    {
                        // Example: ParameterId 8344 with ClassPos 0 and ClassFlg false gives true.
                        // The same input with ClassFlg true gives false, since the other branch is
                        // never reached for 8344.
                        result = true;
                    }
                }
                else
                {
                    // Each of the other nine key IDs matches on ID and ClassPos alone, and
                    // ClassFlg is ignored. Example: ParameterId 7832 with ClassPos 0 gives true.
                    // 7833 gives false because it is not in the list, even though the dictionary
                    // holds entries for it.
                    if((editableKeyParamId == checkData.ParameterId) &&
                       (EXCEPT_CLASS_POS_PC300_TO_PC500 == checkData.ClassPos))
                    {
                        // Once set, result stays true for the rest of the loop, because no branch
                        // resets it.
                        result = true;
                    }
                }

            }

            // With both class-position fields at 0, a true result requires ClassPos 0 and a
            // ParameterId equal to one of the ten key IDs, plus ClassFlg false when that ID is
            // 8344.
            return result;
        }

        /// <summary>
        /// Returns the same list object that CheckExceptEditData iterates, not a copy. Adding or
        /// removing IDs through it changes which parameters that method matches for this instance.
        /// </summary>
        public List<long> GetEditableKeyParamIdList()
        {
            return EDITABLE_KEY_PARAM_ID_LIST;
        }
    }
}
