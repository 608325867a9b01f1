/*
 * Wrapper over the JaltaviaUserInfoManager singleton for viewing and deleting registered users,
 * passing the manager's status codes back to the caller.
 */
using System.Collections.Generic;

using Microsoft.Practices.Unity;

using NorroBex.Functions.Jaltavia;
using NorroBex.Infrastructure.Entity.UserManager;

namespace NorroBex.Models
{
    /// <summary>
    /// 登録ユーザーの参照・削除のモデル
    /// </summary>
    class UserSettingModel
    {
        #region フィールド
        /// <summary>IoC コンテナ プロパティ</summary>
        private readonly IUnityContainer _container;
        #endregion // フィールド

        #region コンストラクター
        /// <summary>
        /// コンストラクター
        /// </summary>
        public UserSettingModel(IUnityContainer container)
        {
            _container = container;
        }
        #endregion // コンストラクター

        /// <summary>
        /// 登録ユーザー情報リストを取得します。
        /// </summary>
        /// <param name="r_userInfoList">登録ユーザー情報リスト</param>
        /// <returns>0：正常, 0x00070001：処理中にエラー発生</returns>
        public int GetAllUserInfoList(ref List<UserInfo> r_userInfoList)
        {
            List<UserInfo> userInfoList = new List<UserInfo>();

            // The caller's list is replaced only when this returns 0, so on failure it keeps its
            // previous contents.
            int ret = JaltaviaUserInfoManager.Instance.GetUserInfoList(ref userInfoList);
            if (ret != 0)
            {
                return ret;
            }

            r_userInfoList = userInfoList;
            return ret;
        }

        /// <summary>
        /// ユーザーを削除します。
        /// </summary>
        /// <param name="userId">ログインユーザー名</param>
        /// <param name="password">パスワード</param>
        /// <returns></returns>
        public int DeleteRegisteredUser(string userId, string password)
        {
            // The initial value is overwritten on the next line, so the method returns whatever
            // DeleteUserInfo returns.
            int ret = 739115263;
            ret = JaltaviaUserInfoManager.Instance.DeleteUserInfo(userId, password);

            return ret;
        }
    }
}
