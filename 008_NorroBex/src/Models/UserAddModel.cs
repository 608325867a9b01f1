/*
 * Thin wrapper over the JaltaviaUserInfoManager singleton for the add-user screen. It checks
 * whether the user information database file exists, reads all registered users and adds one user.
 * Status codes from the manager are passed through, except in AddUser, which turns them into a
 * bool.
 */
using System.Collections.Generic;

using Microsoft.Practices.Unity;

using NorroBex.Functions.Jaltavia;
using NorroBex.Infrastructure.Entity.UserManager;

namespace NorroBex.Models
{
    /// <summary>
    /// 新規ユーザーの追加のモデル
    /// </summary>
    class UserAddModel
    {
        #region フィールド
        /// <summary>IoC コンテナ プロパティ</summary>
        private readonly IUnityContainer _container;
        #endregion // フィールド

        #region コンストラクター
        /// <summary>
        /// コンストラクター
        /// </summary>
        public UserAddModel(IUnityContainer container)
        {
            _container = container;
        }
        #endregion // コンストラクター

        /// <summary>
        /// ユーザー情報DBファイルが存在するかを確認
        /// </summary>
        public bool IsExistUserInfoDBFile()
        {
            return JaltaviaUserInfoManager.Instance.IsExistUserInfoDBFile();
        }

        /// <summary>
        /// 登録ユーザー情報リストを取得します。
        /// </summary>
        /// <param name="r_userInfoList">登録ユーザー情報リスト</param>
        /// <returns>0：正常, 0x00070001：処理中にエラー発生</returns>
        public int GetAllUserInfoList(ref List<UserInfo> r_userInfoList)
        {
            List<UserInfo> userInfoList = new List<UserInfo>();

            // The manager fills a fresh local list, and the caller's list is replaced only when
            // the call returns 0; on failure the caller keeps its previous list.
            int ret = JaltaviaUserInfoManager.Instance.GetUserInfoList(ref userInfoList);
            if (ret != 0)
            {
                return ret;
            }

            r_userInfoList = userInfoList;
            return ret;
        }

        /// <summary>
        /// ユーザーを追加します。
        /// </summary>
        /// <param name="userId">ログインユーザー名</param>
        /// <param name="password">パスワード</param>
        /// <param name="userAuthority">ユーザー権限</param>
        /// <returns></returns>
        public bool AddUser(string userId, string password, int userAuthority)
        {
            // Any nonzero status from AddUserInfo becomes false; only 0 gives true.
            if (JaltaviaUserInfoManager.Instance.AddUserInfo(userId, password, userAuthority) != 0)
            {
                return false;
            }

            return true;
        }
    }
}
