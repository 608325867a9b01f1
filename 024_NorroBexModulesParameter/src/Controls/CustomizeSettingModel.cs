/*
 * Holds the editable state for custom parameter grouping: a parameter key list filtered and sorted
 * for display, and one Ucs7FileDataInfo whose group names and per-group parameter lists are edited
 * through the methods below. GroupName and ParameterList work as parallel lists, where index n in
 * each describes the same group. CustomGroupNum is rewritten from the GroupName count on every add
 * or remove made here. The file object comes either from the constructor or from
 * SetFileDataInfoDeepCopy, and the group methods then address groups by that shared index. Every
 * property setter goes through SetProperty, so replacing a list or the file object raises a change
 * notification.
 */
using NorroBex.Infrastructure.Interfaces;
using NorroBex.Modules.Parameter.DataItem;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

namespace NorroBex.Modules.Parameter.Controls
{
    class CustomizeSettingModel : Microsoft.Practices.Prism.Mvvm.BindableBase
    {
        /// <summary>
        /// Backing field for FileDataInfo. All group and parameter-list methods read and modify the
        /// object stored here, so replacing it through SetFileDataInfoDeepCopy discards any edits
        /// made through them.
        /// </summary>
        private Ucs7FileDataInfo _ucs7FileDataInfo;

        /// <summary>
        /// UCS-7取込みデータ
        /// </summary>
        private Ucs7FileDataInfo FileDataInfo
        {
            get { return _ucs7FileDataInfo; }
            set { this.SetProperty(ref _ucs7FileDataInfo, value); }
        }

        private System.Collections.ObjectModel.ObservableCollection<ItemParameterEditValue> _keyList;

        /// <summary>
        /// パラメータ一覧
        /// </summary>
        public System.Collections.ObjectModel.ObservableCollection<ItemParameterEditValue> KeyList
        {
            get { return _keyList; }
            set { this.SetProperty(ref _keyList, value); }
        }

        /// <summary>
        /// Left null by the constructor and never filled inside this class, like
        /// CustomizeConstSrcList below, so it holds only what a caller assigns.
        /// </summary>
        private System.Collections.ObjectModel.ObservableCollection<ItemParameterEditValue> _paramSrcList;

        /// <summary>
        /// TKIN機能用 パラメータ一覧
        /// </summary>
        public System.Collections.ObjectModel.ObservableCollection<ItemParameterEditValue> ParamSrcList
        {
            get { return _paramSrcList; }
            set { this.SetProperty(ref _paramSrcList, value); }
        }

        private System.Collections.ObjectModel.ObservableCollection<ItemParameterEditValue> _customizeConstSrcList;

        /// <summary>
        /// カスタマイズ定数連携用 パラメータ一覧
        /// </summary>
        public System.Collections.ObjectModel.ObservableCollection<ItemParameterEditValue> CustomizeConstSrcList
        {
            get { return _customizeConstSrcList; }
            set { this.SetProperty(ref _customizeConstSrcList, value); }
        }

        /// <summary>
        /// Only KeyList and FileDataInfo get initial values; ParamSrcList and CustomizeConstSrcList
        /// start as null.
        /// </summary>
        public CustomizeSettingModel()
        {
            KeyList = new ObservableCollection<ItemParameterEditValue>();
            FileDataInfo = new Ucs7FileDataInfo();
        }

        /// <summary>
        /// パラメータ一覧設定（Set）
        /// </summary>
        /// <param name="axisList"></param>
        public void SetKeyList(List<ItemParameterEditValue> axisList)
        {
            // Keeps only entries with ClassNo 0 and orders them by ParameterId. For example,
            // ParameterIds 9, 2, 5 with ClassNo 0, 1, 0 become the list 5, 9. A new collection
            // replaces the old one instead of being edited item by item, and a null axisList
            // throws.
            KeyList = new ObservableCollection<ItemParameterEditValue>
                        (
                            from x in axisList where x.ClassNo == 0 orderby x.ParameterId select x
                        );
        }

        /// <summary>
        /// パラメータ一覧取得（Get）
        /// </summary>
        /// <returns></returns>
        public List<ItemParameterEditValue> GetKeyList()
        {
            // Returns a new List built from the current items, so adding to or removing from the
            // result leaves KeyList unchanged.
            return KeyList.ToList();
        }

        /// <summary>
        /// Ucs7FileDataInfo設定（Set）
        /// </summary>
        /// <param name="srcDataInfo"></param>
        public void SetFileDataInfoDeepCopy(Ucs7FileDataInfo srcDataInfo)
        {
            // Stores whatever CopyHelper.DeepCopy returns for the source, not the source argument
            // itself, and raises a change notification for FileDataInfo.
            FileDataInfo = CopyHelper.DeepCopy(srcDataInfo);
        }

        /// <summary>
        /// Ucs7FileDataInfo取得（Get Deep copy）
        /// </summary>
        /// <returns></returns>
        public Ucs7FileDataInfo GetFileDataInfoDeepCopy()
        {
            // Hands out the result of CopyHelper.DeepCopy, whereas GetFileDataInfo below returns
            // the stored object as it is.
            return CopyHelper.DeepCopy(FileDataInfo);
        }

        /// <summary>
        /// Ucs7FileDataInfo取得（Get）
        /// </summary>
        /// <returns></returns>
        public Ucs7FileDataInfo GetFileDataInfo()
        {
            return FileDataInfo;
        }

        /// <summary>
        /// グループ数取得(Get)
        /// </summary>
        /// <returns></returns>
        public ushort GetCustomGroupNum()
        {
            // Reports 0 whenever ParameterList is null or empty, even if CustomGroupNum holds
            // another value; otherwise the stored number is returned unchanged.
            if ((FileDataInfo.ParameterList?.Count ?? 0) == 0)
            {
                return 0;
            }

            return FileDataInfo.CustomGroupNum;
        }

        /// <summary>
        /// グループ名設定(Set)
        /// </summary>
        /// <param name="index"></param>
        /// <param name="groupName"></param>
        public void SetGroupName(int index, string groupName)
        {
            // index must already exist in GroupName. List indexing does not grow the list, so an
            // index equal to Count throws ArgumentOutOfRangeException; new groups go through
            // AddCustomGroup instead.
            FileDataInfo.GroupName[index] = groupName;
        }

        /// <summary>
        /// グループ名取得(Get)
        /// </summary>
        /// <param name="index"></param>
        /// <returns></returns>
        public string GetGroupName(int index)
        {
            // A null or empty GroupName yields an empty string for any index, but a non-empty list
            // still needs index below its Count.
            if ((FileDataInfo.GroupName?.Count ?? 0) == 0)
            {
                return string.Empty;
            }

            return FileDataInfo.GroupName[index];
        }

        /// <summary>
        /// グループ名リスト取得
        /// </summary>
        /// <returns></returns>
        public List<string> GetGroupNameList()
        {
            // Returns the same List instance that FileDataInfo holds. Callers who change it change
            // the group names here without updating CustomGroupNum or ParameterList.
            var ret = FileDataInfo.GroupName;
            return ret;
        }

        /// <summary>
        /// グループ追加(Add)
        /// </summary>
        /// <param name="groupName"></param>
        public void AddCustomGroup(string groupName)
        {
            // Appends the name, sets CustomGroupNum from the new count, then appends an empty
            // parameter list, so the new group's name and parameters share the last index.
            // Example: with groups A and B, adding C gives a count of 3 and an empty
            // ParameterList[2].
            FileDataInfo.GroupName.Add(groupName);

            // グループ数取得
            int cnt = FileDataInfo.GroupName.Count;
            FileDataInfo.SetCustomGroupNum((ushort)cnt);

            // パラメータリストを初期化する
            var temParamList = new List<Ucs7ParameterInfoData>();
            FileDataInfo.ParameterList.Add(temParamList);
        }

        /// <summary>
        /// グループ削除(Delete)
        /// </summary>
        /// <param name="removeIndex"></param>
        public void RemoveAtCustomGroup(int removeIndex)
        {
            // Removes the same index from ParameterList and GroupName so the two lists stay
            // aligned, then recounts. An out-of-range removeIndex throws at the first RemoveAt,
            // before anything has changed.
            FileDataInfo.ParameterList.RemoveAt(removeIndex);
            FileDataInfo.GroupName.RemoveAt(removeIndex);
            FileDataInfo.SetCustomGroupNum((ushort)FileDataInfo.GroupName.Count);
        }

        /// <summary>
        ///  パラメータNo.リスト取得(Get)
        /// </summary>
        /// <param name="paramIndex"></param>
        /// <returns></returns>
        public List<Ucs7ParameterInfoData> GetParameterList(int paramIndex)
        {
            // Returns the stored list itself, so changes made by the caller land directly in
            // FileDataInfo.
            return FileDataInfo.ParameterList[paramIndex];
        }

        /// <summary>
        /// パラメータNo.追加(Add)
        /// </summary>
        /// <param name="paramIndex"></param>
        /// <param name="addParamInfoData"></param>
        public void AddParameterList(int paramIndex, Ucs7ParameterInfoData addParamInfoData)
        {
            // Entries are matched by No only. If that No is already in the group the call does
            // nothing, which keeps each No at most once per group.
            var paramInfo = FileDataInfo.ParameterList[paramIndex].Where(x => x.No == addParamInfoData.No);
            if (!paramInfo.Any())
            {
                // Only No is taken from the argument. SortBy is the count before the add plus one,
                // because the initializer runs before Add; a group with 2 entries gives the new
                // one SortBy "3".
                FileDataInfo.ParameterList[paramIndex].Add(new Ucs7ParameterInfoData
                {
                    No = addParamInfoData.No,
                    SortBy = (FileDataInfo.ParameterList[paramIndex].Count + 1).ToString(),
                });
            }
        }

        /// <summary>
        /// パラメータNo.削除(Delete)
        /// </summary>
        /// <param name="paramIndex"></param>
        /// <param name="deleteParamInfoData"></param>
        public void RemoveParameterList(int paramIndex, Ucs7ParameterInfoData deleteParamInfoData)
        {
            // Looks up the first stored entry with the same No, so the argument need not be the
            // stored instance itself.
            var paramInfo = FileDataInfo.ParameterList[paramIndex].Where(x => x.No == deleteParamInfoData.No).FirstOrDefault();
            FileDataInfo.ParameterList[paramIndex].Remove(paramInfo);
        }
    }
}
