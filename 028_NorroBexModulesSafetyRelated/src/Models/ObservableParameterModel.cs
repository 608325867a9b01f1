/*
 * Holds the editing state for a set of servo components behind a view. It resolves three services
 * from a Unity container, builds a ParameterDataModel, and forwards most parameter reads, checks,
 * copies and imports to that model. Its own state is the display rows in ParameterData, a category
 * dictionary, and a table that maps up to 16 binding slots to component IDs. The axis header
 * dictionary lives inside the data model and is reached through DictAxisInfo. ParameterBegin locks
 * the parent function and records the function ID, and ParameterEnd or DeleteServoList later
 * unlock and exit with that recorded ID.
 */
using Microsoft.Practices.Unity;
using Microsoft.Practices.Prism.Mvvm;
using NorroBex.Modules.SafetyRelated.DataItem;
using NorroBex.Modules.SafetyRelated.Interfaces;
using NorroBex.Infrastructure.Interfaces;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System;
using NorroBex.Infrastructure.Events;


namespace NorroBex.Modules.SafetyRelated.Models
{
	/// <summary>
	/// FuncServoCommonパラメータ編集Model
	/// スコープ内オブジェクトはDispose()で明示的手動解放する
	/// </summary>
	public class ObservableParameterModel : BindableBase, IObservableParameterModel, IDisposable
	{
		#region メンバー
		/// <summary>
		/// FuncServoインターフェース
		/// </summary>
		private readonly IFunctionServo _functionServo;
		/// <summary>
		/// ComponentServoインターフェース
		/// </summary>
		private readonly IComponentService _componentService;
		/// <summary>
		/// FunctionServoインターフェース
		/// </summary>
		private readonly IFunctionService _functionService;
		/// <summary>
		/// データモデル
		/// </summary>
		private IParameterDataModel _parameterDataModel;
		/// <summary>
		/// パラメータ情報
		/// </summary>
		public Dictionary<uint, ItemParameterHeader> DictAxisInfo
		{
			// The header dictionary is stored in the data model, not in this class, so after
			// Dispose has nulled the model this getter yields null.
			get
			{
				if(_parameterDataModel == null)
				{
					return null;
				}
				return _parameterDataModel.AxisInfoDict;
			}
			// When the data model is null the assignment is silently dropped.
			private set
			{
				if(_parameterDataModel != null)
				{
					_parameterDataModel.AxisInfoDict = value;
				}
			}
		}
		/// <summary>
		/// カテゴリ名情報
		/// </summary>
		private Dictionary<ushort, ItemParameterCategory> _dictCategoryInfo;
		public Dictionary<ushort, ItemParameterCategory> DictCategoryInfo
		{
			get
			{
				return _dictCategoryInfo;
			}
			private set
			{
				_dictCategoryInfo = value;
			}
		}
		/// <summary>
		/// FunctionRoot先頭のFunctionID
		/// </summary>
		private SigmaFuncExecuteID _beginFuncID;
		#endregion

		#region プロパティ
		/// <summary>
		/// パラメータ情報
		/// </summary>
		private ObservableCollection<ItemParameterDisp> _parameterData =
			new ObservableCollection<ItemParameterDisp>();
		public ObservableCollection<ItemParameterDisp> ParameterData
		{
			get
			{
				return _parameterData;
			}
			// Only replacing the whole collection raises PropertyChanged here. Adds and clears on
			// the existing collection notify through ObservableCollection itself.
			set
			{
				_parameterData = value;
				OnPropertyChanged(() => ParameterData);
			}
		}
		/// <summary>
		///　軸のバインディングデータ（KEY：バインディング値、VAL：軸GUID）
		/// </summary>
		private Dictionary<short, uint> _dictAxisBindingKey = new Dictionary<short, uint>();
		#endregion

		#region コンストラクタ
		/// <summary>
		/// コンストラクタ
		/// </summary>
		/// <param name="container">DIコンテナ</param>
		public ObservableParameterModel(IUnityContainer container)
		{
			// Each of these interfaces must be registered in the container, or Resolve fails
			// before the model is built.
			_functionServo = container.Resolve<IFunctionServo>();
			_componentService = container.Resolve<IComponentService>();
			_functionService = container.Resolve<IFunctionService>();
			// The data model is created before SetInit because SetInit assigns DictAxisInfo
			// through it, and that setter skips the assignment while the model is null.
			_parameterDataModel = new ParameterDataModel(container);
			SetInit();
		}
		#endregion

		#region メソッド
		/// <summary>
		/// 初期化
		/// </summary>
		private void SetInit()
		{
			DictAxisInfo = new Dictionary<uint, ItemParameterHeader>();
			_dictCategoryInfo = new Dictionary<ushort, ItemParameterCategory>();
		}
		/// <summary>
		/// カテゴリ情報リスト取得
		/// </summary>
		/// <returns>カテゴリ情報リスト</returns>
		public ObservableCollection<ItemParameterCategory> GetCategoryList()
		{
			// A new collection is built on each call, so callers can change it without touching
			// _dictCategoryInfo.
			ObservableCollection<ItemParameterCategory> retList = new ObservableCollection<ItemParameterCategory>();
			foreach(var category in _dictCategoryInfo)
			{
				retList.Add(category.Value);
			}
			return retList;
		}
		/// <summary>
		/// 表示用情報を軸（Motion）情報に変換
		/// </summary>
		/// <param name="itemHeader">パラメータヘッダ</param>
		/// <param name="projectReadFlag">true:プロジェクト情報参照 false:サーボデータ参照</param>
		/// <returns>表示用情報の軸（Motion）情報</returns>
		public IList<ItemParameterEditValue> GetAxisParameterEditlist(
			ItemParameterHeader itemHeader, bool projectReadFlag)
		{
			return _parameterDataModel.GetAxisParameterEditlist(itemHeader, projectReadFlag);
		}
		/// <summary>
		/// 編集用パラメータリストから適用用リストを作成する
		/// </summary>
		/// <param name="itemHeader">アイテムヘッダ</param>
		/// <returns>適用用リスト</returns>
		public IList<ItemParameterEditValue> GetAxisParameterEditedlist(ItemParameterHeader itemHeader)
		{
			return _parameterDataModel.GetAxisParameterEditedlist(itemHeader);
		}
		/// <summary>
		/// パラメータ情報作成
		/// </summary>
		/// <param name="list">componentIdのリスト</param>
		public void ParameterEditInit(List<uint> list)
		{
			foreach(uint componentId in list)
			{
				// Components that already have a header are skipped, so repeated calls with
				// overlapping lists fetch each header only once.
				if(!DictAxisInfo.ContainsKey(componentId))
				{
					ItemParameterHeader item = _parameterDataModel.GetParameterHeader(componentId, string.Empty);
					DictAxisInfo.Add(componentId, item);
					// Runs once for each newly added component. CreateFixedItems adds only rows
					// for which ParameterData.Contains returns false.
					CreateFixedItems();
				}
			}
		}
		/// <summary>
		/// カテゴリ情報作成
		/// </summary>
		/// <param name="list">componentIdのリスト</param>
		public void CategoryInit(List<uint> list)
		{
			foreach(uint componentId in list)
			{
				IList<ItemParameterCategory> listCategory = _parameterDataModel.GetCategorylist(componentId);
				foreach(var item in listCategory)
				{
					// When several components report the same CategoryId, the first one seen is
					// kept.
					if(!(_dictCategoryInfo.ContainsKey(item.CategoryId)))
					{
						_dictCategoryInfo.Add(item.CategoryId, item);
					}
				}
			}
		}
		/// <summary>
		/// カテゴリの再読込
		/// </summary>
		public void ReloadCategory()
		{
			// Unlike CategoryInit, this path uses Dictionary.Add with no ContainsKey check, so a
			// duplicate CategoryId in the returned list throws ArgumentException after the
			// dictionary has already been cleared.
			_dictCategoryInfo.Clear();
			foreach(var item in _parameterDataModel.GetCategoryList())
			{
				_dictCategoryInfo.Add(item.CategoryId, item);
			}
		}
		/// <summary>
		/// 固定部表示用データ生成
		/// </summary>
		private void CreateFixedItems()
		{
			IList<ItemParameterDispFixed> listDispFixed = _parameterDataModel.GetParameterDispFixedlist();
			foreach(var item in listDispFixed)
			{
				ItemParameterDisp itemDisp = new ItemParameterDisp(item);
				if(!(_parameterData.Contains(itemDisp)))
				{
					_parameterData.Add(itemDisp);
					// A class parameter with nibble data gets one detail row per nibble, placed
					// right after its own row. Name, position, number and size come from the
					// nibble, while category, parameter ID, user constant, unit and edit type are
					// copied from the parent row.
					if(item.ClassFlg && item.NibbleDataId > 0)
					{
						IList<ItemParameterNibble> listNibble =
							_parameterDataModel.GetParameterNibblelist(item.ParameterId);
						foreach(var nibble in listNibble)
						{
							ItemParameterDisp itemClassDetail = new ItemParameterDisp();
							// Detail rows carry ClassFlg false, so they are never expanded
							// further.
							itemClassDetail.ClassFlg = false;
							itemClassDetail.ClassNo = nibble.NibbleDataId;
							itemClassDetail.ClassPos = nibble.Pos;
							itemClassDetail.ClassPosNm = nibble.NibbleName;
							itemClassDetail.CategoryNameId = item.CategoryNameId;
							itemClassDetail.DispCategoryName = item.CategoryName;
							itemClassDetail.UserConstant = item.UserConstant;
							itemClassDetail.ParameterId = item.ParameterId;
							itemClassDetail.ParameterName = nibble.NibbleName;
							itemClassDetail.NibbleDataId = nibble.NibbleDataId;
							itemClassDetail.Size = nibble.Size;
							itemClassDetail.Unit = item.Unit;
							// クラス詳細項目は固定部の編集タイプから値をセット
							itemClassDetail.BaseEditType = item.BaseEditType;
							_parameterData.Add(itemClassDetail);
						}
					}
				}
			}
		}
		/// <summary>
		/// パラメータ編集開始処理
		/// </summary>
		/// <param name="list">id(Component)リスト</param>
		/// <param name="nFuncID">FunctionID</param>
		/// <returns>0：戻り値OK,0以外：エラー</returns>
		public uint ParameterBegin(List<uint> list, SigmaFuncExecuteID nFuncID)
		{
			uint ret = 0;
			// The ID is kept for ParameterEnd, which unlocks and exits using it rather than taking
			// an ID of its own.
			_beginFuncID = nFuncID;
			// リストの一番上の親コンポーネントID（Function）を配下の子コンポーネントごとロック
			uint parentCmpId = _componentService.GetComponentParentID(list[0]);
			_functionService.FunctionLock(_beginFuncID, parentCmpId);
			foreach(var item in list)
			{
				// The loop stops at the first component whose begin call returns 0, and later
				// components are not called. For example, codes 5 then 0 for a three-item list
				// return 0 after two calls. If every call is non-zero, the last component's code
				// is returned.
				ret = _functionServo.YeUserPrmBeginIF(item);
				if(ret == 0)
				{
					break;
				}
			}
			return ret;
		}
		/// <summary>
		/// パラメータ編集終了処理
		/// </summary>
		/// <param name="list">id(Component)リスト</param>
		/// <returns>0：戻り値OK,0以外：エラー</returns>
		public uint ParameterEnd(List<uint> list)
		{
			uint ret = 0;
			// This records the parents already unlocked, so a parent shared by several components
			// is unlocked only once.
			List<uint> unlockCompIdList = new List<uint>();
			foreach(var item in list)
			{
				if(!DictAxisInfo.ContainsKey(item))
				{
					// A component with no header in DictAxisInfo gets code 1 and is passed over
					// without an end call, unlock or exit.
					ret = 1;
				}
				else
				{
					ret = _functionServo.YeUserPrmEndIF(item);
					uint parentCmpId = _componentService.GetComponentParentID(item);
					if(!unlockCompIdList.Contains(parentCmpId))
					{
						_functionService.FunctionUnlock(_beginFuncID, parentCmpId);
						unlockCompIdList.Add(parentCmpId);
					}
					_functionService.FuncExit(_beginFuncID, item);
					// Like ParameterBegin, the loop stops at the first 0. The result is the code
					// of the last component handled, and an empty list returns 0.
					if(ret == 0)
					{
						break;
					}
				}
			}
			return ret;
		}
		/// <summary>
		/// BindingKey削除
		/// </summary>
		/// <param name="list">ID(Component)リスト</param>
		/// <returns>0：戻り値OK,0以外：エラー</returns>
		public long DeleteServoList(List<uint> list)
		{
			long ret = 0;
			// ParameterEnd must run before the headers are removed below, since it skips with code
			// 1 any component missing from DictAxisInfo. Its result is overwritten, so the method
			// returns the data model's delete result.
			ret = ParameterEnd(list);
			ret = _parameterDataModel.DeleteServoList(list);
			foreach(var item in list)
			{
				// Dictionary.Remove returns false for a missing key instead of throwing.
				DictAxisInfo.Remove(item);
			}
			return ret;
		}
		/// <summary>
		/// ProjectSave機能に渡すためのデータの整合性をチェック
		/// </summary>
		/// <param name="componentId"></param>
		/// <returns></returns>
		public bool CheckProjectSaveData(uint componentId)
		{
			return _parameterDataModel.CheckProjectSaveData(componentId);
		}
		/// <summary>
		/// サーボバインディングデータ追加
		/// </summary>
		/// <param name="componentId">コンポーネントID</param>
		/// <returns>バインディング値(-1の場合は追加失敗)</returns>
		public short AddAxisBindingKey(uint componentId)
		{
			short retKey = -1;
			// Slots run 0 to 15, and a component already bound is refused. For example, with keys
			// 0, 1 and 3 in use, a new component gets 2. With all 16 in use, or for a repeat ID,
			// the result is -1.
			if(_dictAxisBindingKey.Count < 16 && !_dictAxisBindingKey.ContainsValue(componentId))
			{
				for(short i = 0; i < 16; i++)
				{
					if(!_dictAxisBindingKey.ContainsKey(i))
					{
						_dictAxisBindingKey.Add(i, componentId);
						retKey = i;
						break;
					}
				}
			}

			return retKey;
		}
		/// <summary>
		/// サーボバインディングデータ削除
		/// </summary>
		/// <param name="componentId">コンポーネントID</param>
		public void DeleteAxisBindingKey(uint componentId)
		{
			if(_dictAxisBindingKey.ContainsValue(componentId))
			{
				foreach(var item in _dictAxisBindingKey)
				{
					if(item.Value == componentId)
					{
						// The break is required because removing during enumeration makes the next
						// MoveNext throw InvalidOperationException. Only the first match is
						// removed, and AddAxisBindingKey never binds one ID twice.
						_dictAxisBindingKey.Remove(item.Key);
						break;
					}
				}
			}
		}
		/// <summary>
		/// サーボバインディング値取得
		/// </summary>
		/// <param name="componentId">コンポーネントID</param>
		/// <returns>バインディング値(-1の場合はバインディング値情報なし)</returns>
		public short GetAxisBindingIndex(uint componentId)
		{
			short ret = -1;
			if(_dictAxisBindingKey.ContainsValue(componentId))
			{
				// An unbound component keeps the default -1, which matches the failure value of
				// AddAxisBindingKey.
				foreach(var item in _dictAxisBindingKey)
				{
					if(item.Value == componentId)
					{
						ret = item.Key;
						break;
					}
				}
			}

			return ret;
		}
		/// <summary>
		/// バインディング値から軸（サーボ）コンポーネントID取得
		/// </summary>
		/// <param name="bindingName">バインディング値</param>
		/// <param name="cmpId">コンポーネントID</param>
		/// <returns>True：変換成功、False：変換失敗</returns>
		public bool GetAxisComponentId(string bindingName, out uint cmpId)
		{
			bool bRet = false;
			short shoBinding = -1;
			string strCut = string.Empty;
			cmpId = 0;

			// "Axis3" becomes "3" and "Controller5" becomes "5". Replace removes every occurrence,
			// and a null name throws at IndexOf.
			if(bindingName.IndexOf("Axis") > -1)
			{
				strCut = bindingName.Replace("Axis", string.Empty);
			}
			else
			{
				strCut = bindingName.Replace("Controller", string.Empty);
			}
			// If parsing fails or the slot is unbound, cmpId stays 0 and the method returns false.
			if(short.TryParse(strCut, out shoBinding))
			{
				if(_dictAxisBindingKey.ContainsKey(shoBinding))
				{
					cmpId = _dictAxisBindingKey[shoBinding];
					bRet = true;
				}
			}
			return bRet;
		}
		/// <summary>
		/// コンポーネントIDからバインディング値取得
		/// </summary>
		/// <param name="componentId">サーボのコンポーネントID</param>
		/// <returns>バインディング値(string)"Axis"+2桁の数字</returns>
		public string GetAxisBindingName(uint componentId)
		{
			string retName = string.Empty;
			short bindValue = GetAxisBindingIndex(componentId);
			if(bindValue != -1)
			{
				// short.ToString adds no leading zero, so slot 3 yields "Axis3", which
				// GetAxisComponentId parses back to 3.
				retName = "Axis" + bindValue.ToString();
			}
			return retName;
		}
		/// <summary>
		/// RefUnit情報変更
		/// </summary>
		/// <param name="e"></param>
		public void UpdateRefUnitInfo(UpdateRefUnitInfoEventArgs e)
		{
			_parameterDataModel.UpdateRefUnitInfo(e);
		}
		/// <summary>
		/// 指定したコンポーネントIDのパラメータ情報Dict取得する
		/// </summary>
		/// <param name="componentId"></param>
		/// <returns></returns>
		public IList<ItemParameterEditValue> GetDataModelAxisEditDict(uint componentId)
		{
			return _parameterDataModel.GetAxisEditDict(componentId);
		}
		/// <summary>
		/// 値変換呼び出し
		/// </summary>
		/// <param name="target"></param>
		/// <param name="uAxisVal"></param>
		/// <param name="bRefUnitSelectedFlg"></param>
		/// <returns></returns>
		public string GetConvertPasteVal(ItemParameterEditValue target,
			uint uAxisVal, bool bRefUnitSelectedFlg)
		{
			return _parameterDataModel.GetConvertPasteVal(
									target, uAxisVal,
									bRefUnitSelectedFlg);
		}
		/// <summary>
		/// 軸間コピー処理
		/// </summary>
		/// <param name="iDataSizeSkipMode"></param>
		/// <param name="iOutofRangeSkipMode"></param>
		/// <param name="iCompMode"></param>
		/// <param name="listEditVal"></param>
		/// <param name="listTargetCompId"></param>
		/// <param name="retListCheck"></param>
		/// <param name="bRefUnitSelectedFlg"></param>
		/// <param name="bReadOnlyChangedFlg"></param>
		/// <returns>true or false</returns>
		public bool CopyCompAxisData(int iDataSizeSkipMode, int iOutofRangeSkipMode, int iCompMode,
										List<ItemParameterEditValue> listEditVal, List<uint> listTargetCompId,
										ref List<ItemAxisCopyCheckInfo> retListCheck, bool bRefUnitSelectedFlg,
										bool bReadOnlyChangedFlg=false)
		{
			return _parameterDataModel.CopyCompAxisData(iDataSizeSkipMode,
												iOutofRangeSkipMode,
												iCompMode,
												listEditVal,
												listTargetCompId,
												ref retListCheck,
												bRefUnitSelectedFlg,
												bReadOnlyChangedFlg);
		}
		#region サーボ接続関連メソッド
		/// <summary>
		/// サーボ接続確認処理呼び出し
		/// </summary>
		/// <param name="servoCmpId">サーボの ComponentID</param>
		/// <returns>返り値エラーコード(0は正常)</returns>
		public uint CheckConnectServo(uint servoCmpId)
		{
			return _parameterDataModel.CheckConnectServo(servoCmpId);
		}
		/// <summary>
		/// 接続処理開始設定呼び出し
		/// </summary>
		/// <param name="axisCmpId">サーボの ComponentID</param>
		/// <param name="errorCode">エラーコード</param>
		public void SetConnectServoBegin(uint axisCmpId, uint errorCode)
		{
			_parameterDataModel.SetConnectServoBegin(axisCmpId, errorCode);
		}
		/// <summary>
		/// 接続処理開始設定終了呼び出し
		/// </summary>
		/// <param name="axisCmpId">サーボの ComponentID</param>
		public void SetConnectServoEnd(uint axisCmpId)
		{
			_parameterDataModel.SetConnectServoEnd(axisCmpId);
		}
		#endregion
		/// <summary>
		/// 編集値の検証
		/// </summary>
		public bool CheckEditData(string sCheckVal, ItemParameterEditValue info, bool bRefUnitSelectedFlg, out int iErr)
		{
			// The data model reports only through iErr, and success means an error code of exactly
			// 0.
			_parameterDataModel.CheckEditData(sCheckVal, info, bRefUnitSelectedFlg, out iErr);
			return iErr == 0;
		}

		/// <summary>
		/// ファイルインポート適用処理
		/// </summary>
		/// <param name="parameterData">データリスト</param>
		/// <param name="axisIndex">バインディングインデックス</param>
		/// <param name="componentId">axisのコンポーネントID</param>
		/// <param name="editFlag">編集フラグ</param>
		/// <param name="changeIdList">変更されたIDが格納されるリスト</param>
		/// <returns>適用処理の成否</returns>
		public bool ParameterFileImport(List<ParameterInfomationDataItem> parameterData, ushort axisIndex,
										uint componentId, bool editFlag, ref List<uint> changeIdList)
		{
			return _parameterDataModel.SetParameterData(parameterData, axisIndex, componentId,
																		editFlag, ref changeIdList);
		}
		#endregion

		#region デストラクタ
		/// <summary>
		/// Dispose判定
		/// </summary>
		private bool _disposed = false;
		/// <summary>
		/// デストラクタ
		/// </summary>
		/// <param name="disposing">明示呼出判定フラグ</param>
		protected virtual void Dispose(bool disposing)
		{
			// A second call returns at once. The flag is set before cleanup, so a throw partway
			// through is not retried by a later call.
			if(_disposed)
			{
				return;
			}
			_disposed = true;

			// The finalizer passes false, so on that path only the flag is set and no managed
			// objects are touched.
			if(disposing)
			{
				if(DictAxisInfo != null)
				{
					DictAxisInfo.Clear();
					// The setter writes null into the data model's AxisInfoDict. This works only
					// because the model is disposed and nulled further down.
					DictAxisInfo = null;
				}
				if(ParameterData != null)
				{
					ParameterData.Clear();
					// Assigning through the property raises PropertyChanged with a null
					// collection.
					ParameterData = null;
				}
				if(_dictAxisBindingKey != null)
				{
					_dictAxisBindingKey.Clear();
					_dictAxisBindingKey = null;
				}
				_parameterDataModel.Dispose();
				// From here on the DictAxisInfo getter returns null and its setter does nothing.
				_parameterDataModel = null;
				if(_dictCategoryInfo != null)
				{
					_dictCategoryInfo.Clear();
					_dictCategoryInfo = null;
				}
			}
		}
		/// <summary>
		/// デストラクタ
		/// </summary>
		~ObservableParameterModel()
		{
			// Reached only when Dispose() was never called, since that call suppresses
			// finalization.
			Dispose(false);
		}
		/// <summary>
		/// デストラクタ呼び出し
		/// </summary>
		public void Dispose()
		{
			// マネージリソース及びアンマネージリソースを解放
			Dispose(true);
			// This stops the finalizer from running again after the explicit cleanup.
			GC.SuppressFinalize(this);
		}
		#endregion
	}
}
