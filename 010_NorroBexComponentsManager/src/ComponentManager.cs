/*
 * Keeps a registry of components in an in-memory DataTable with three columns. AccessID is the
 * primary key, ParentAccessID links a row to its parent, and Object holds the ComponentBase
 * created for that row. AddComponent hands out IDs from a rolling counter, and RemoveComponent
 * deletes a row together with its direct children. Nearly every other public method looks the ID
 * up through GetComponent and forwards to the matching IComponent getter or setter; when the ID is
 * not registered it returns a default such as 0, false, -1, an empty string or a new object. A
 * ParentAccessID of uint.MaxValue marks a row without a parent, and Dispose drops the table, so
 * the registry cannot be used afterwards.
 */
using Microsoft.Practices.Prism.PubSubEvents;
using NorroBex.Infrastructure.Interfaces;
using System;
using System.Collections.Generic;
using System.Data;

namespace NorroBex.Components.Manager
{
    public class ComponentManager : IComponentService, IDisposable
    {
        #region MEMBER
        /// <summary>
        /// Only SetComponentCapacity and GetComponentCapacity touch this value; AddComponent never
        /// compares the row count with it.
        /// </summary>
        private int ComponentCapacity;                  // コンポーネント生成可能数
        /// <summary>
        /// The ID that the next AddComponent hands out; it starts at
        /// ComponentAccessId.FIRST_AXIS_NUMBER and wraps to 0 after FLASTAXISACCESSID has been
        /// issued.
        /// </summary>
        private uint NextID;                            // 次回割当用コンポーネントＩＤ
        /// <summary>
        /// One row per component, holding AccessID, ParentAccessID and the component object;
        /// Dispose sets it to null.
        /// </summary>
        private DataTable ComponentTable;               // コンポーネントテーブル

        private IEventAggregator EventAggregator;

        #endregion

        #region 初期化
        //---------------------------------------------------------------------
        // コンストラクタ
        //---------------------------------------------------------------------
        public ComponentManager(IEventAggregator eventAggregator)
        {
            EventAggregator = eventAggregator;
            // A one-element array, because the primary key is the AccessID column alone.
            DataColumn[] pkArray = new DataColumn[1];

            ComponentTable = new DataTable();

            // Column AccessID のインスタンスを生成して、ComponentTable へ追加する
            DataColumn aidcol = new DataColumn("AccessID", Type.GetType("System.UInt32"));
            // The column is added before PrimaryKey is set, because a DataTable key may only name
            // columns that already belong to the table.
            ComponentTable.Columns.Add(aidcol);
            // AccessID becomes the key that Rows.Find uses in every lookup by component ID.
            pkArray[0] = aidcol;

            // Column ParentAccessID のインスタンスを生成して、ComponentTable へ追加する
            DataColumn pidcol = new DataColumn("ParentAccessID", Type.GetType("System.UInt32"));
            ComponentTable.Columns.Add(pidcol);

            // Column Object のインスタンスを生成して、ComponentTable へ追加する
            DataColumn objcol = new DataColumn("Object", typeof(object));
            // Typed as object, so GetComponent casts each stored value back to IComponent.
            ComponentTable.Columns.Add(objcol);

            //主キーの作成
            ComponentTable.PrimaryKey = pkArray;

            // The first ID handed out is this enum value converted to uint.
            NextID = Convert.ToUInt32(ComponentAccessId.FIRST_AXIS_NUMBER);
        }
        #region Dispose
        ///<summary>
        ///オブジェクトが使用中に確保した、すべてのリソースを解放します。
        ///</summary>
        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }

        ///<summary>
        ///オブジェクトが使用中に確保したアンマネージリソースを解放します。
        ///マネージリソースを解放する場合はoverrideしてください。
        ///</summary>
        ///<param name="disposing">
        /// このメソッドがDisposeメソッドから呼ばれる場合はtrue、
        /// ファイナライザから呼ばれる場合はfalse。
        ///</param>
        [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose(bool disposing)
        {
            // Both branches run the same cleanup, and that cleanup only drops the table reference.
            if (disposing)
            {
                dispose();
            }
            else
            {
                //ファイナライザでのマネージリソースの解放はオブジェクトがファイナライザキューから削除されている場合があるため、
                //例外発生の場合があります。
                //lockする場合もおなじ
                dispose();
            }
        }
        #endregion
        private void dispose()
        {
            // Dropping the reference lets the table and the component objects in it be collected;
            // no method that reads ComponentTable may be called after this.
            if (ComponentTable != null)
            {
                ComponentTable = null;
            }
        }
        #endregion

        #region 有効な操作
        //---------------------------------------------------------------------
        // コンポーネントアイテムの追加
        //---------------------------------------------------------------------
        public virtual uint AddComponent(uint componentParentID)
        {
            // 新規要求されたコンポーネントは横方向へ追加する
            uint AccessID = NextID;
            // NewRow builds a row with the table's schema; the row is not part of the table until
            // Rows.Add.
            DataRow newcol = ComponentTable.NewRow();

            // コンポーネントテーブルへの新規行に追加する
            newcol["AccessID"] = AccessID;

            // 親IDを付加する
            newcol["ParentAccessID"] = componentParentID;

            // オブジェクトの生成
            newcol["Object"] = new ComponentBase();

            // Rows.Add enforces the AccessID primary key and throws ConstraintException if that ID
            // is still registered, which can happen once the counter wraps and reaches an old ID
            // again.
            ComponentTable.Rows.Add(newcol);

            // 次回への割り当て ID
            uint nextComponentID = NextID;

            // After the last ID has been issued the counter restarts at 0; otherwise it advances
            // by one, e.g. issuing 7 sets NextID to 8.
            if (nextComponentID == Convert.ToUInt32(ComponentAccessId.FLASTAXISACCESSID))
            {
                // 次回割り当て ID をオーバーフローしたので、
                // 0 から割り当てなおす
                NextID = 0;
            }
            else
            {
                NextID = nextComponentID + 1;
            }

            return AccessID;
        }

        //---------------------------------------------------------------------
        // コンポーネントアイテムの抹消
        //---------------------------------------------------------------------
        public virtual bool RemoveComponent(uint componentID)
        {
            string sColName = string.Empty;

            // コンポーネント登録テーブルから delete する
            DataRow tmpRow = ComponentTable.Rows.Find(componentID);
            // Find looks the row up by primary key, and the result goes straight to Remove, so the
            // method expects componentID to be registered.
            ComponentTable.Rows.Remove(tmpRow);

            // 抹消する親子関係があれば抹消を行う
            // コンポーネント登録テーブルから選択する
            sColName = string.Format("{0} = {1}",                   // formatで記述する
                        "ParentAccessID", componentID);

            // A filter such as "ParentAccessID = 5" returns the direct children of the removed row
            // as an array, so removing them in the loop does not disturb the iteration;
            // grandchildren are not selected and keep their ParentAccessID.
            DataRow[] rowsRemoveChildren = ComponentTable.Select(sColName);

            // 該当するものをすべて消してゆく
            for (int ixRow = 0; ixRow < rowsRemoveChildren.Length; ixRow++)
            {
                DataRow row = rowsRemoveChildren[ixRow];
                ComponentTable.Rows.Remove(row);
            }

            // Returns true on every path that completes; failures surface as exceptions instead.
            return true;
        }

        //---------------------------------------------------------------------
        // コンポーネントアイテムの取得（基本データ）
        //---------------------------------------------------------------------
        public virtual IComponent GetComponent(uint componentID)
        {
            // Rows.Find on the primary key returns null for an unregistered ID, and each
            // forwarding method below turns that into its default result.
            DataRow tmpRow = ComponentTable.Rows.Find(componentID);
            if (tmpRow != null)
            {
                // AddComponent stores a ComponentBase, which implements IComponent, so the cast
                // succeeds for rows it created.
                return (IComponent)tmpRow["Object"];
            }
            else
            {
                return null;
            }
        }

        //---------------------------------------------------------------------
        // コンポーネントアイテムのリスト取得
        //---------------------------------------------------------------------
        public virtual List<uint> GetComponentList(uint componentParentID)
        {
            List<uint> idList = new List<uint>();

            string sColName = string.Empty;

            sColName = string.Format("{0} = {1}",                       // format で記述する
                        "ParentAccessID", componentParentID);

            // Matches rows by parent, e.g. "ParentAccessID = 5" yields the IDs of every component
            // added with parent 5, in the order Select returns them.
            DataRow[] row = ComponentTable.Select(sColName);

            for (int ieCnt = 0; ieCnt < row.Length; ieCnt++)
            {
                DataRow child = row[ieCnt];
                // Convert.ToUInt32 turns the boxed AccessID cell back into a uint.
                idList.Add(Convert.ToUInt32(child["AccessID"]));
            }

            return idList;
        }

        //---------------------------------------------------------------------
        // コンポーネントＩＤから親のコンポーネントＩＤを取得
        //---------------------------------------------------------------------
        public virtual uint GetComponentParentID(uint componentID)
        {
            // Unlike the forwarding methods, this one has no default for an unknown ID: the row
            // from Find is indexed directly, so the ID must be registered.
            return Convert.ToUInt32(ComponentTable.Rows.Find(componentID)["ParentAccessID"]);
        }

        //---------------------------------------------------------------------
        // コンポーネントの許容数を設定
        //---------------------------------------------------------------------
        public virtual void SetComponentCapacity(Int32 capacity)
        {
            // Stored as given, with no bounds check.
            ComponentCapacity = capacity;
        }

        //---------------------------------------------------------------------
        // コンポーネントの許容数を取得（ 定数 ）
        //---------------------------------------------------------------------
        public virtual Int32 GetComponentCapacity()
        {
            return ComponentCapacity;
        }

        //---------------------------------------------------------------------
        // コンポーネントの透過的な情報を取得
        //---------------------------------------------------------------------
        public virtual ComponentInfo GetComponentComponentInfo(uint componentID)
        {
            // An unknown ID yields this new, empty ComponentInfo; a registered one yields the
            // component's own detached copy.
            ComponentInfo info = new ComponentInfo();

            IComponent pBase = GetComponent(componentID);
            if (pBase != null)
            {
                info = pBase.GetComponentInfo();
            }
            return info;
        }

        //---------------------------------------------------------------------
        // コンポーネントの透過的な情報を設定
        //---------------------------------------------------------------------
        public virtual void SetComponentComponentInfo(uint componentID, ComponentInfo infos)
        {
            IComponent pBase = GetComponent(componentID);

            if (pBase != null)
            {
                // SetComponentInfo copies the values in, so later changes the caller makes to
                // infos do not affect the component.
                pBase.SetComponentInfo(infos);
            }
        }

        //---------------------------------------------------------------------
        // 対象コンポーネントのデバイスタイプを取得
        //---------------------------------------------------------------------
        public virtual ComponentInfo.DeviceTypeNum GetComponentDeviceType(uint componentID)
        {
            // Starts at 0, so an unknown ID yields the enum value 0; the round trip through int
            // keeps a registered member's numeric value.
            int res = 0;           // 返し値

            IComponent pBase = GetComponent(componentID);
            if (pBase != null)
            {
                res = (int)pBase.GetDeviceType();
            }
            return (ComponentInfo.DeviceTypeNum)res;
        }

        //---------------------------------------------------------------------
        // 対象コンポーネントの制御マネージャアクセスのデバイスタイプを取得
        //---------------------------------------------------------------------
        public virtual ComponentInfo.CMDeviceTypeNum GetComponentCMDeviceType(uint componentID)
        {
            // Same scheme as GetComponentDeviceType: an unknown ID yields CMDeviceTypeNum value 0.
            int res = 0;           // 返し値

            IComponent pBase = GetComponent(componentID);
            if (pBase != null)
            {
                res = (int)pBase.GetCMDeviceType();
            }
            return (ComponentInfo.CMDeviceTypeNum)res;
        }

        //---------------------------------------------------------------------
        // 対象コンポーネントの情報コンポーネント
        //---------------------------------------------------------------------
        public virtual EvlavanServoMP_OPEN_INFO GetComponentMpOpenInfo(uint componentID)
        {
            EvlavanServoMP_OPEN_INFO info = new EvlavanServoMP_OPEN_INFO();

            IComponent pBase = GetComponent(componentID);

            if (pBase != null)
            {
                // For a registered ID the stored MP object itself comes back rather than a copy,
                // so edits to it alter the component's data; an unknown ID yields a new detached
                // instance.
                info = pBase.GetMpOpenInfo();
            }
            return info;
        }

        //---------------------------------------------------------------------
        // 対象コンポーネントの情報コンポーネントを設定
        //---------------------------------------------------------------------
        public virtual void SetComponentMpOpenInfo(uint componentID, EvlavanServoMP_OPEN_INFO infos)
        {
            IComponent pBase = GetComponent(componentID);
            if (pBase != null)
            {
                // コンポーネントにインスタンスの代入
                pBase.SetMpOpenInfo(infos);
            }
        }

        //---------------------------------------------------------------------
        // 対象コンポーネントのcEvlavanServoAXIS_INFOを取得
        //---------------------------------------------------------------------
        public virtual EvlavanServoAXIS_INFO GetComponentAxisInfo(uint componentID)
        {
            ComponentInfo info = new ComponentInfo();

            IComponent pBase = GetComponent(componentID);
            if (pBase != null)
            {
                info = pBase.GetComponentInfo();
            }
            // For a registered ID this AxisInfo belongs to the copy made by GetComponentInfo, so
            // editing it does not change the component; SetComponentAxisInfo stores changes.
            return info.MDLConInfo.AxisInfo;
        }

        //---------------------------------------------------------------------
        // 対象コンポーネントのcEvlavanServoAXIS_INFOを設定
        //---------------------------------------------------------------------
        public virtual void SetComponentAxisInfo(uint componentID, EvlavanServoAXIS_INFO infos)
        {
            IComponent pBase = GetComponent(componentID);

            if (pBase != null)
            {
                // コンポーネントにインスタンスの代入
                pBase.SetAxisInfo(infos);

                // 親情報を取得する
                uint pidTmp = GetComponentParentID(componentID);                // 親情報を取得する

                // uint.MaxValue marks a row with no parent. When a parent exists and infos has
                // exaddr 0 or an lSeriesID equal to the MPE720 value, the info is also copied into
                // the parent; e.g. a child with exaddr 0 under parent 5 updates both rows, and any
                // other info updates the child alone. infos must be non-null and the parent
                // registered, because both are used without checks.
                if (pidTmp != uint.MaxValue)
                {                      // 親あり
                    // AXIS_INFO情報を保存
                    if ((infos.exaddr == 0) || (infos.lSeriesID == Convert.ToUInt32(lSeriesID.MPE720)))
                    {
                        // 軸以外（EXIO、FPGA）なら、親情報にも登録します
                        pBase = GetComponent(pidTmp);

                        // 親のコンポーネントにインスタンスの代入
                        pBase.SetAxisInfo(infos);
                    }
                }
            }
        }

        //---------------------------------------------------------------------
        // 対象コンポーネントのaxis_indexを取得する
        //---------------------------------------------------------------------
        public virtual Int32 GetComponentAxisIndex(uint componentID)
        {
            // -1 signals an unknown ID; the uint index is cast to int, so in the default unchecked
            // context a stored 4294967295 also reads back as -1.
            Int32 res = -1;

            IComponent pBase = GetComponent(componentID);
            if (pBase != null)
            {
                res = (int)pBase.GetAxisIndex();
            }
            return res;
        }

        //---------------------------------------------------------------------
        // コンポーネントのaxis_indexを設定する（制御マネージャ）
        //---------------------------------------------------------------------
        public virtual void SetComponentAxisIndex(uint componentID, Int32 axisIndex)
        {
            IComponent pBase = GetComponent(componentID);

            if (pBase != null)
            {
                // In the default unchecked context a negative axisIndex wraps on the cast to uint,
                // e.g. -1 is stored as 4294967295.
                pBase.SetAxisIndex((uint)axisIndex);
            }
        }

        //---------------------------------------------------------------------
        // コンポーネントのオンラインフラグを取得する
        //---------------------------------------------------------------------
        public virtual bool GetComponentIsOnline(uint componentID)
        {
            IComponent pBase;
            bool bRes = false;           // 返し値

            pBase = GetComponent(componentID);

            if (pBase != null)
            {
                bRes = pBase.GetIsOnline();
            }
            return bRes;
        }

        //---------------------------------------------------------------------
        // コンポーネントのオンラインフラグを設定する
        //---------------------------------------------------------------------
        public virtual void SetComponentIsOnline(uint componentID, bool isOnline)
        {
            IComponent pBase = GetComponent(componentID);

            if (pBase != null)
            {
                pBase.SetIsOnline(isOnline);
            }
        }

        //---------------------------------------------------------------------
        // コンポーネントのBTO番号を取得する
        //---------------------------------------------------------------------
        public virtual uint GetComponentBTONumber(uint componentID)
        {
            // The uint is cast to int and back, which keeps the same bits in the default unchecked
            // context, so large values return unchanged; an unknown ID gives 0.
            Int32 res = 0;           // 返し値

            IComponent pBase = GetComponent(componentID);
            if (pBase != null)
            {
                res = (int)pBase.GetBTONumber();
            }
            return (uint)res;
        }

        //---------------------------------------------------------------------
        // コンポーネントのBTO番号を設定する
        //---------------------------------------------------------------------
        public virtual void SetComponentBTONumber(uint componentID, uint btoNumber)
        {
            IComponent pBase = GetComponent(componentID);

            if (pBase != null)
            {
                pBase.SetBTONumber(btoNumber);
            }
        }

        //---------------------------------------------------------------------
        // コンポーネントの特注仕様タイプを取得する
        //---------------------------------------------------------------------
        public virtual uint GetComponentSpecialSpecType(uint componentID)
        {
            // Same int round trip and 0 default as GetComponentBTONumber.
            Int32 res = 0;           // 返し値

            IComponent pBase = GetComponent(componentID);
            if (pBase != null)
            {
                res = (int)pBase.GetSpecialSpecType();
            }
            return (uint)res;
        }

        //---------------------------------------------------------------------
        // コンポーネントの特注仕様タイプを設定する
        //---------------------------------------------------------------------
        public virtual void SetComponentSpecialSpecType(uint componentID, uint specType)
        {
            IComponent pBase = GetComponent(componentID);

            if (pBase != null)
            {
                pBase.SetSpecialSpecType(specType);
            }
        }

        //---------------------------------------------------------------------
        // フォルダ名を取得
        //---------------------------------------------------------------------
        public virtual string GetComponentFolderName(uint componentID)
        {
            // An unknown ID gives an empty string; a registered component returns its stored name,
            // which also starts empty.
            string res = "";

            IComponent pBase = GetComponent(componentID);

            if (pBase != null)
            {
                res = pBase.GetFolderName();
            }
            return res;
        }

        //---------------------------------------------------------------------
        // フォルダ名を設定
        //---------------------------------------------------------------------
        public virtual void SetComponentFolderName(uint componentID, string strFolderName)
        {
            IComponent pBase = GetComponent(componentID);

            if (pBase != null)
            {
                pBase.SetFolderName(strFolderName);
            }
        }

        //---------------------------------------------------------------------
        // 通信中切断継続ステータスを取得
        //---------------------------------------------------------------------
        public virtual bool GetComponentIsGoonConnect(uint componentID)
        {
            IComponent pBase;
            bool bGoon = false;          // 返し値

            pBase = GetComponent(componentID);

            if (pBase != null)
            {
                bGoon = pBase.GetIsGoonConnect();
            }
            return bGoon;
        }

        //---------------------------------------------------------------------
        // 通信中切断継続ステータスを設定
        //---------------------------------------------------------------------
        public virtual void SetComponentIsGoonConnect(uint componentID, bool isGoonConnect)
        {
            IComponent pBase = GetComponent(componentID);

            if (pBase != null)
            {
                pBase.SetIsGoonConnect(isGoonConnect);
            }
        }

        //---------------------------------------------------------------------
        // 親情報が有効な軸コンポーネントIDのリストを取得する
        //---------------------------------------------------------------------
        public virtual List<uint> GetAxisComponentIDList()
        {
            List<uint> idList = new List<uint>();

            string sColName = string.Empty;

            // コンポーネント登録テーブルから選択する
            sColName = string.Format("{0} <> {1}",                      // format で記述する
                        "ParentAccessID", uint.MaxValue);

            // The filter "ParentAccessID <> 4294967295" keeps every row that has a parent, so only
            // components registered with uint.MaxValue as their parent are left out; no device
            // type is checked.
            DataRow[] row = ComponentTable.Select(sColName);

            for (int ieCnt = 0; ieCnt < row.Length; ieCnt++)
            {
                DataRow child = row[ieCnt];
                idList.Add(Convert.ToUInt32(child["AccessID"]));
            }

            return idList;
        }


        //---------------------------------------------------------------------
        //  通信制御用フラグを取得
        //---------------------------------------------------------------------
        public virtual bool GetComponentIsPnlCommandFlag(uint componentID)
        {
            IComponent pBase;
            bool bValue = false;          // 返し値

            pBase = GetComponent(componentID);

            if (pBase != null)
            {
                bValue = pBase.GetIsPnlCommandFlag();
            }
            return bValue;
        }

        //---------------------------------------------------------------------
        //  通信制御用フラグを設定
        //---------------------------------------------------------------------
        public virtual void SetComponentIsPnlCommandFlag(uint componentID, bool isPnlCommandFlag)
        {
            IComponent pBase = GetComponent(componentID);

            if (pBase != null)
            {
                pBase.SetIsPnlCommandFlag(isPnlCommandFlag);
            }
        }

        //---------------------------------------------------------------------
        //  軸IDから対象コンポーネントAxisInfo.logicalNameに設定
        //---------------------------------------------------------------------
        public virtual void SetComponentAxisLogicalName(uint componentID, string logicalName)
        {
            IComponent pBase = GetComponent(componentID);
            if (pBase != null)
            {
                // SetAxisLogicalName writes into the component's stored AxisInfo directly, so the
                // name appears in later GetComponentAxisInfo copies.
                pBase.SetAxisLogicalName(logicalName);
            }
        }

        #endregion
    }
}
