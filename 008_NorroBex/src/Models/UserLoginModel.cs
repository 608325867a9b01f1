/*
 * Wrapper over the JaltaviaUserInfoManager singleton for the login screen: it reads all registered
 * users and records a login by unique number, passing the manager's status codes back unchanged.
 */
using System.Collections.Generic;

using Microsoft.Practices.Unity;

using NorroBex.Functions.Jaltavia;
using NorroBex.Infrastructure.Entity.UserManager;

namespace NorroBex.Models
{
    /// <summary>
    /// ユーザーログインのモデル
    /// </summary>
    class UserLoginModel
    {
        #region フィールド
        /// <summary>IoC コンテナ</summary>
        private readonly IUnityContainer _container;
        #endregion // フィールド

        #region コンストラクター
        /// <summary>
        /// コンストラクター
        /// </summary>
        public UserLoginModel(IUnityContainer container)
        {
            _container = container;
        }
        #endregion // コンストラクター

        /// <summary>
        /// 全ユーザー情報リストを取得します。
        /// </summary>
        /// <param name="outUserInfoList">全ユーザー情報リスト</param>
        /// <returns>0：正常, 0x00070001：処理中にエラー発生</returns>
        public int GetAllUserInfoList(ref List<UserInfo> outUserInfoList)
        {
            List<UserInfo> userInfoList = new List<UserInfo>();

            // The caller's list is replaced only when this returns 0, so on failure it keeps its
            // previous contents.
            int ret = JaltaviaUserInfoManager.Instance.GetUserInfoList(ref userInfoList);
            if (ret != 0)
            {
                return ret;
            }

            outUserInfoList = userInfoList;
            return ret;
        }

        /// <summary>
        /// ユーザーをログインします。
        /// </summary>
        /// <param name="uniqueNumber">固有番号</param>
        /// <returns>0：正常, 0x00070001：処理中にエラー発生</returns>
        public int UserLogin(int uniqueNumber)
        {
            // The result is returned as it is; callers compare it with 0.
            return JaltaviaUserInfoManager.Instance.AddLoginUser(uniqueNumber);
        }
    }
}
