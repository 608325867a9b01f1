/*
 * Keeps user accounts and login sessions in an Access database reached through the Jet OLE DB
 * provider, exposed as one shared instance. Each public method opens a connection with
 * ConnectDatabase, passes it to one private helper that either reads rows through ExecuteDBReader
 * or changes them inside a transaction, and closes it on the success path. Results come back
 * through ref parameters, while the int return is a status: 0 on success, otherwise the code from
 * the step that failed. UserInfo holds the accounts, and SessionInfo holds the user_id of each
 * logged-in user, which the login queries resolve against UserInfo.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using NorroBex.Infrastructure.Entity.UserManager;
using System.Linq;

namespace NorroBex.Functions.Jaltavia
{
  /// <summary>
  /// Only one instance exists, built by the static initializer through the private constructor, and
  /// callers reach it through Instance. Between calls it keeps only the file path and the
  /// table-name list, not an open connection.
  /// </summary>
  public class JaltaviaUserInfoManager
  {
    private static JaltaviaUserInfoManager _instance = new JaltaviaUserInfoManager();
    private Jaltaviacomm _dbaseComm;
    private string _databaseFilePath = "";
    /// <summary>
    /// Serves two roles: ExistDBTable rejects any database holding a table that is not in this
    /// list, and the public methods take table names from it by index, 0 for UserInfo and 1 for
    /// SessionInfo, so reordering it changes which table each write touches.
    /// </summary>
    private readonly List<string> _masterTableNameList = new List<string>{ "UserInfo", "SessionInfo" };

    private JaltaviaUserInfoManager()
    {
      _dbaseComm = new Jaltaviacomm();
      // The path is fixed once here from the directory held by Jaltaviacomm, and every public
      // method connects to this same file.
      _databaseFilePath = _dbaseComm.strSigmaWinPlus7 + @"\Userinfo\userinfo.mdb";
    }

    /// <summary>
    /// ユーザー情報管理クラスのインスタンスを取得します。
    /// </summary>
    /// <returns>ユーザー情報管理クラスのインスタンス</returns>
    public static JaltaviaUserInfoManager Instance 
    {
      get { return _instance; }
    }

    #region 公開メソッド

    /// <summary>
    /// ユーザー情報Dbファイルが存在するかどうかを判定する。
    /// </summary>
    /// <returns>存在時：true　非存在時：false</returns>
    public bool IsExistUserInfoDBFile()
    {
      // Checks existence only; a missing file is also written to the log by IsExistDBFile.
      return _instance.IsExistDBFile(_databaseFilePath);
    }

    /// <summary>
    /// ユーザーID一覧を取得する。
    /// </summary>
    /// <param name="userIdList">ユーザーIDリスト</param>
    /// <returns>処理ステータス</returns>
    public int GetUserIdList(ref List<string> userIdList)
    {
      int ret = 0;
      // The caller's list is emptied before connecting, so on any failure the caller gets an empty
      // list rather than stale IDs.
      userIdList.Clear();

      OleDbConnection dbConnect = null;
      //--------------------------------------------------
      // データベースに接続する。
      //--------------------------------------------------
      ret = _instance.ConnectDatabase(_instance._databaseFilePath, ref dbConnect);
      // A nonzero status from any step is returned unchanged, so callers see the code of the step
      // that failed; every public method follows this pattern.
      if (ret != 0)
      {
        return ret;
      }

      //--------------------------------------------------
      // ユーザーIDを取得する。
      //--------------------------------------------------
      ret = ExtractUserIdList(dbConnect, ref userIdList);
      if (ret != 0)
      {
        return ret;
      }

      //--------------------------------------------------
      // データベースとの接続を解除する。
      //--------------------------------------------------
      if (dbConnect.State == ConnectionState.Open)
      {
        // Usually still open here, because the read helpers leave the connection as they found it.
        dbConnect.Close();
      }

      return ret;
    }

    /// <summary>
    /// ログイン情報を追加する。
    /// </summary>
    /// <param name="userId">ユーザーID</param>
    /// <param name="password">パスワード</param>
    /// <param name="userAuthority">ユーザー権限（管理者・一般者）</param>
    /// <returns>処理ステータス</returns>
    public int AddUserInfo(string userId, string password, int userAuthority)
    {
      int ret = 0;

      OleDbConnection dbConnect = null;
      //--------------------------------------------------
      // データベースに接続する。
      //--------------------------------------------------
      ret = _instance.ConnectDatabase(_instance._databaseFilePath, ref dbConnect);
      if (ret != 0)
      {
        return ret;
      }

      //--------------------------------------------------
      // 登録データのリストを作成する。
      //--------------------------------------------------
      Dictionary<string, string> valueInfo = new Dictionary<string, string>();
      // Keys are UserInfo column names, and their insertion order becomes the column order of the
      // INSERT and of its positional parameters. The authority number is stored through its
      // decimal string, e.g. 1 becomes "1".
      valueInfo.Add("user_input_id", userId);
      valueInfo.Add("pass_word", password);
      valueInfo.Add("authority", userAuthority.ToString());

      //--------------------------------------------------
      // INSERT文を実行する。
      //--------------------------------------------------
      ret = _instance.ExecuteInsert(dbConnect, _masterTableNameList[0], valueInfo);
      if (ret != 0)
      {
        return ret;
      }

      //--------------------------------------------------
      // データベースとの接続を解除する。
      //--------------------------------------------------
      if (dbConnect.State == ConnectionState.Open)
      {
        // Normally skipped, because ExecuteInsert already closed the connection in its finally
        // block.
        dbConnect.Close();
      }

      return ret;
    }

    /// <summary>
    /// 管理者がログインしているかを判定する。
    /// </summary>
    /// <param name="loggedIn">true:管理者がログイン中　false:管理者がログアウト中</param>
    /// <returns>処理ステータス</returns>
    public int IsLoggedInAdministrator(ref bool loggedIn)
    {
      int ret = 739115263;
      // Cleared up front so that every early failure return reports no administrator.
      loggedIn = false;

      OleDbConnection dbConnect = null;
      //--------------------------------------------------
      // データベースに接続する。
      //--------------------------------------------------
      ret = _instance.ConnectDatabase(_instance._databaseFilePath, ref dbConnect);
      if (ret != 0)
      {
        return ret;
      }

      //--------------------------------------------------
      // ユーザー情報を取得する。
      //--------------------------------------------------
      List<UserInfo> userInfoList = new List<UserInfo>();
      ret = GetLoggedInUserInfoList(dbConnect, ref userInfoList);
      if (ret != 0)
      {
        return ret;
      }

      //--------------------------------------------------
      // 管理者かを判定する。
      //--------------------------------------------------
      foreach (var userInfo in userInfoList)
      {
        // Any logged-in user with a nonzero authority makes the result true: authorities {0, 2}
        // give true, {0, 0} give false, and no sessions at all give false. The loop does not stop
        // at the first match, which affects only run time.
        if (userInfo.UserAuthority != 0)
        {
          loggedIn = true;
        }
      }

      //--------------------------------------------------
      // データベースとの接続を解除する。
      //--------------------------------------------------
      if (dbConnect.State == ConnectionState.Open)
      {
        dbConnect.Close();
      }

      return ret;
    }

    /// <summary>
    /// ログイン中のユーザーの存在を判定する。
    /// </summary>
    /// <param name="loggedIn">true:ログイン中のユーザーあり　false:ログイン中のユーザーなし</param>
    /// <returns>処理ステータス</returns>
    public int IsExistLoggedInUser(ref bool loggedIn)
    {
      int ret = 739115263;
      // Cleared up front so that a failed lookup reports no logged-in user.
      loggedIn = false;

      OleDbConnection dbConnect = null;
      //--------------------------------------------------
      // データベースに接続する。
      //--------------------------------------------------
      ret = _instance.ConnectDatabase(_instance._databaseFilePath, ref dbConnect);
      if (ret != 0)
      {
        return ret;
      }

      //--------------------------------------------------
      // ユーザー情報を取得する。
      //--------------------------------------------------
      List<UserInfo> userInfoList = new List<UserInfo>();
      ret = GetLoggedInUserInfoList(dbConnect, ref userInfoList);
      if (ret != 0)
      {
        return ret;
      }

      //--------------------------------------------------
      // ログイン中のユーザーの存在を判定する。
      //--------------------------------------------------
      if (userInfoList.Count > 0)
      {
        // Counts resolved users, not session rows. A SessionInfo row whose user_id is non-numeric
        // or matches no UserInfo row adds nothing, so such rows on their own still give false.
        loggedIn = true;
      }

      //--------------------------------------------------
      // データベースとの接続を解除する。
      //--------------------------------------------------
      if (dbConnect.State == ConnectionState.Open)
      {
        dbConnect.Close();
      }

      return ret;
    }

    /// <summary>
    /// ユーザー情報を取得する。
    /// </summary>
    /// <param name="r_userInfoList">ユーザー情報</param>
    /// <returns>処理ステータス</returns>
    public int GetUserInfoList(ref List<UserInfo> r_userInfoList)
    {
      int ret = 0;

      OleDbConnection dbConnect = null;
      //--------------------------------------------------
      // データベースに接続する。
      //--------------------------------------------------
      ret = _instance.ConnectDatabase(_instance._databaseFilePath, ref dbConnect);
      if (ret != 0)
      {
        return ret;
      }

      //--------------------------------------------------
      // ユーザー情報を取得する。
      //--------------------------------------------------
      List<UserInfo> userInfoList = new List<UserInfo>();
      ret = ExtractUserInfoList(dbConnect, ref userInfoList);
      if (ret != 0)
      {
        return ret;
      }
      // The caller's list is replaced only after a successful read; on failure it keeps whatever
      // it held.
      r_userInfoList = userInfoList;

      //--------------------------------------------------
      // データベースとの接続を解除する。
      //--------------------------------------------------
      if (dbConnect.State == ConnectionState.Open)
      {
        dbConnect.Close();
      }

      return ret;
    }

    /// <summary>
    /// ログイン中のユーザー情報を取得する。
    /// </summary>
    /// <param name="r_logrinUserInfoList">ログイン中のユーザー情報</param>
    /// <returns>処理ステータス</returns>
    public int GetLoginUserInfoList(ref List<UserInfo> r_logrinUserInfoList)
    {
      int ret = 739115263;

      OleDbConnection dbConnect = null;
      //--------------------------------------------------
      // データベースに接続する。
      //--------------------------------------------------
      ret = _instance.ConnectDatabase(_instance._databaseFilePath, ref dbConnect);
      if (ret != 0)
      {
        return ret;
      }

      //--------------------------------------------------
      // ログイン中のユーザーの情報を取得する。
      //--------------------------------------------------
      List<UserInfo> userInfoList = new List<UserInfo>();
      // Uses the session-based lookup, so the list holds one entry per resolvable SessionInfo row,
      // and a user with two session rows appears twice. On failure the caller's list is left as it
      // was.
      ret = GetLoggedInUserInfoList(dbConnect, ref userInfoList);
      if (ret != 0)
      {
        return ret;
      }

      //--------------------------------------------------
      // ログイン中のユーザー情報を取得する。
      //--------------------------------------------------
      r_logrinUserInfoList = userInfoList;

      //--------------------------------------------------
      // データベースとの接続を解除する。
      //--------------------------------------------------
      if (dbConnect.State == ConnectionState.Open)
      {
        dbConnect.Close();
      }

      return ret;
    }

    /// <summary>
    /// ユーザー情報を削除する。
    /// </summary>
    /// <param name="userId">ユーザーID</param>
    /// <param name="password">パスワード</param>
    /// <returns>処理ステータス</returns>
    public int DeleteUserInfo(string userId, string password)
    {
      int ret = 739115263;

      OleDbConnection dbConnect = null;
      //--------------------------------------------------
      // データベースに接続する。
      //--------------------------------------------------
      ret = _instance.ConnectDatabase(_instance._databaseFilePath, ref dbConnect);
      if (ret != 0)
      {
        return ret;
      }

      //--------------------------------------------------
      // 条件式を作成する。
      //--------------------------------------------------
      Dictionary<string, object> valueInfo = new Dictionary<string, object>();
      // Both conditions are joined with AND, so a row is deleted only when ID and password both
      // match. A wrong password deletes nothing and still returns 0, because the affected-row
      // count is not checked.
      valueInfo.Add("user_input_id", userId);
      valueInfo.Add("pass_word", password);

      //--------------------------------------------------
      // DELETE文を実行する。
      //--------------------------------------------------
      ret = ExecuteDeleteWhereAnd(dbConnect, _masterTableNameList[0], valueInfo);
      if (ret != 0)
      {
        return ret;
      }

      //--------------------------------------------------
      // データベースとの接続を解除する。
      //--------------------------------------------------
      if (dbConnect.State == ConnectionState.Open)
      {
        dbConnect.Close();
      }

      return ret;
    }

    /// <summary>
    /// セッション情報を追加する。
    /// </summary>
    /// <param name="uniqueNumber">ログインしたユーザーのユニーク番号</param>
    /// <returns>処理ステータス</returns>
    public int AddLoginUser(int uniqueNumber)
    {
      int ret = 0;

      OleDbConnection dbConnect = null;
      //--------------------------------------------------
      // データベースに接続する。
      //--------------------------------------------------
      ret = _instance.ConnectDatabase(_instance._databaseFilePath, ref dbConnect);
      if (ret != 0)
      {
        return ret;
      }

      //--------------------------------------------------
      // 登録データのリストを作成する。
      //--------------------------------------------------
      Dictionary<string, string> valueInfo = new Dictionary<string, string>();
      // user_id receives the caller's unique number, the same key the session lookup later matches
      // against UserInfo.user_id. The login time is written in the current culture's default
      // date-time format.
      valueInfo.Add("user_id", uniqueNumber.ToString());
      valueInfo.Add("login_datetime", DateTime.Now.ToString());

      //--------------------------------------------------
      // INSERT文を実行する。
      //--------------------------------------------------
      ret = _instance.ExecuteInsert(dbConnect, _masterTableNameList[1], valueInfo);

      //--------------------------------------------------
      // データベースとの接続を解除する。
      //--------------------------------------------------
      if (dbConnect.State == ConnectionState.Open)
      {
        // The insert status is not checked before this point. ExecuteInsert has already closed the
        // connection, so this check finds it closed and the status is returned as it is.
        dbConnect.Close();
      }

      return ret;
    }

    /// <summary>
    /// セッション情報のテーブル内の全情報を削除する。
    /// </summary>
    /// <returns>処理ステータス</returns>
    public int DeleteSessionInfoTableAllRecord()
    {
      int ret = 0;

      OleDbConnection dbConnect = null;
      //--------------------------------------------------
      // データベースに接続する。
      //--------------------------------------------------
      ret = _instance.ConnectDatabase(_instance._databaseFilePath, ref dbConnect);
      if (ret != 0)
      {
        return ret;
      }

      //--------------------------------------------------
      // DELETE文を実行する。
      //--------------------------------------------------
      ret = _instance.ExecuteDeleteAllRecord(dbConnect, _masterTableNameList[1]);
      // A DELETE with no condition empties SessionInfo entirely, after which every login query
      // reports no logged-in users.
      if (ret != 0)
      {
        return ret;
      }

      //--------------------------------------------------
      // データベースとの接続を解除する。
      //--------------------------------------------------
      if (dbConnect.State == ConnectionState.Open)
      {
        dbConnect.Close();
      }

      return ret;
    }

    #endregion

    #region プライベートメソッド
    /// <summary>
    /// データベースに接続する。
    /// </summary>
    /// <param name="dbFilePath">データベースファイルのフルパス</param>
    /// <param name="dbConnect">接続済みのデータベース</param>
    /// <returns>処理ステータス</returns>
    private int ConnectDatabase(string dbFilePath, ref OleDbConnection dbConnect)
    {
      int ret = 0;

      //--------------------------------------------------
      // データベースファイルが存在するかどうかを判定する。
      //--------------------------------------------------
      if (!IsExistDBFile(dbFilePath))
      {
        // A missing file fails before any connection object is created, so dbConnect stays null
        // for the caller.
        ret = 754974721; // 0x2D000001: データベースファイル無し
        return ret;
      }

      // Opens the .mdb through the Jet 4.0 OLE DB provider, with a database password in the
      // connection string.
      String sqlCon = String.Format("Provider=Microsoft.Jet.OLEDB.4.0;Data Source={0};Jet OLEDB:Database Password={1};", dbFilePath, "<database-password>");

      try
      {
        dbConnect = new OleDbConnection(sqlCon);
        // dbConnect is assigned before Open, so if Open throws, the caller's reference points at a
        // connection that never opened.
        dbConnect.Open();

        //--------------------------------------------------
        // テーブル名を比較する
        //--------------------------------------------------
        if (!ExistDBTable(dbConnect))
        {
          // Returned only when the file holds a table outside the known list. A file that lacks
          // one of the listed tables still passes this check.
          ret = 754974722; // 0x2D000002: テーブル名一致せず
          return ret;
        }
      }
      catch (Exception Ex)
      {
        // Every exception type gets the same log line and the same status code; the separate
        // branches differ only in their tests.
        if (Ex is System.InvalidOperationException)
        {
          _dbaseComm.LogWrite("ConnectDatabase", String.Format("Error Message: {0}", Ex.Message));
          ret = 754974720;
        }
        if (Ex is OleDbException)
        {
          _dbaseComm.LogWrite("ConnectDatabase", String.Format("Error Message: {0}", Ex.Message));
          ret = 754974720;
        }
        else
        {
          _dbaseComm.LogWrite("ConnectDatabase", String.Format("Error Message: {0}", Ex.Message));
          ret = 754974720;
        }
      }

      return ret;
    }

    /// <summary>
    /// データベースファイルが存在するかどうかを判定する。
    /// </summary>
    /// <param name="databaseFilePath">データベースファイルのフルパス</param>
    /// <returns>存在時：true　非存在時：false</returns>
    private bool IsExistDBFile(string databaseFilePath)
    {
      // File.Exists also returns false for an invalid or inaccessible path, and each such path is
      // logged here.
      if (!File.Exists(databaseFilePath))
      {
        _dbaseComm.LogWrite("ExistDBFile", String.Format("Error Message: Not File : {0}", databaseFilePath));
        return false;
      }

      return true;
    }

    /// <summary>
    /// 指定したテーブル名が存在しているかを判定する
    /// </summary>
    /// <param name="dbConnect">接続済みのデータベース</param>
    /// <returns>不正時：false</returns> 
    private bool ExistDBTable(OleDbConnection dbConnect)
    {
      // The restriction array filters the OLE DB Tables schema to TABLE_TYPE "TABLE", which leaves
      // out system tables and views; column 2 of each row is TABLE_NAME.
      DataTable dt = dbConnect.GetOleDbSchemaTable(OleDbSchemaGuid.Tables, new object[] { null, null, null, "TABLE" });

      // Passes when every user table is in the list, so a database with no tables at all also
      // returns true. The first unknown name is logged and ends the check.
      for (int i = 0; i < dt.Rows.Count; ++i)
      {
        if (!_masterTableNameList.Contains(dt.Rows[i].ItemArray[2].ToString()))
        {
          _dbaseComm.LogWrite("ExistDBTable", String.Format("Error Message: Table [{0}] does not exist", dt.Rows[i].ItemArray[2].ToString()));
          return false;
        }
      }

      return true;
    }

    /// <summary>
    /// ユーザーID一覧を抽出する。
    /// </summary>
    /// <param name="dbConnect">接続済みのデータベース</param>
    /// <param name="userIdList">ユーザーIDリスト</param>
    /// <returns>処理ステータス</returns>  
    private int ExtractUserIdList(OleDbConnection dbConnect, ref List<string> userIdList)
    {
      int ret = 0;

      List<string> tableField = new List<string>{
        "[user_input_id]"
      };

      // ExecuteDBReader fills {0} with the field list, giving SELECT [user_input_id] FROM
      // [UserInfo].
      string strSelectSQL = "SELECT {0} FROM [UserInfo]";
      List<List<object>> rowList = new List<List<object>>();

      //--------------------------------------------------
      // テーブルのデータを抽出する。
      //--------------------------------------------------
      ret = _instance.ExecuteDBReader(dbConnect, tableField.ToArray(), strSelectSQL, rowList);
      if (ret != 0)
      {
        return ret;
      }

      //--------------------------------------------------
      // ユーザーIDリストに変換する
      //--------------------------------------------------
      if (rowList.Count > 0)
      {
        foreach (var row in rowList)
        {
          // Each value is read as a string, so a DBNull column becomes an empty string instead of
          // being skipped.
          userIdList.Add(Convert.ToString(row[0]));
        }
      }

      return ret;
    }

    /// <summary>
    /// ユーザー情報のリストを抽出する。
    /// </summary>
    /// <param name="dbConnect">接続済みのデータベース</param>
    /// <param name="userInfoList">ユーザー情報リスト</param>
    /// <returns>処理ステータス</returns>  
    private int ExtractUserInfoList(OleDbConnection dbConnect, ref List<UserInfo> userInfoList)
    {
      int ret = 0;

      List<string> tableField = new List<string>{
        "user_id", "user_input_id", "pass_word", "authority"
      };

      string strSelectSQL = "SELECT {0} FROM [UserInfo]";
      List<List<object>> rowList = new List<List<object>>();

      //--------------------------------------------------
      // テーブルのデータを抽出する。
      //--------------------------------------------------
      ret = _instance.ExecuteDBReader(dbConnect, tableField.ToArray(), strSelectSQL, rowList);
      if (ret != 0)
      {
        return ret;
      }

      //--------------------------------------------------
      // ユーザー情報リストに変換する
      //--------------------------------------------------
      List<UserInfo> userInfoList_ = new List<UserInfo>();
      // An empty table yields an empty list with status 0.
      foreach (var row in rowList)
      {
        UserInfo userInfo = new UserInfo();
        // The field order in tableField fixes the indexes read here: 0 is the unique number, 1 the
        // input ID, 2 the password and 3 the authority. A DBNull in column 0 or 3 makes
        // Convert.ToInt32 throw an InvalidCastException.
        userInfo.UniqueNumber = Convert.ToInt32(row[0]);
        userInfo.UserId = Convert.ToString(row[1]);
        userInfo.Password = Convert.ToString(row[2]);
        userInfo.UserAuthority = Convert.ToInt32(row[3]);
        userInfoList_.Add(userInfo);
      }
      // The caller's list is swapped for a new one rather than filled in place.
      userInfoList = userInfoList_;

      return ret;
    }

    /// <summary>
    /// ログイン中のユーザー情報のリストを抽出する。
    /// </summary>
    /// <param name="dbConnect">接続済みのデータベース</param>
    /// <param name="userInfoList">ユーザー情報リスト</param>
    /// <returns>処理ステータス</returns>  
    private int GetLoggedInUserInfoList(OleDbConnection dbConnect, ref List<UserInfo> userInfoList)
    {
      int ret = 0;

      //--------------------------------------------------
      // ログイン中のユーザーのunique_numberを取得する。
      //--------------------------------------------------
      List<string> tableField = new List<string>{
        "[user_id]"
      };
      List<List<object>> rowList = new List<List<object>>();

      // First pass: read the user_id stored in each SessionInfo row.
      string strSelectSQL = "SELECT {0} FROM [SessionInfo]";

      //--------------------------------------------------
      // テーブルのデータを抽出する。
      //--------------------------------------------------
      ret = _instance.ExecuteDBReader(dbConnect, tableField.ToArray(), strSelectSQL, rowList);
      if (ret != 0)
      {
        return ret;
      }

      //--------------------------------------------------
      // ユーザーの情報を取得する。
      //--------------------------------------------------
      tableField = new List<string>{
        "user_id", "user_input_id", "pass_word", "authority"
      };
      // userRowList is shared across the loop. ExecuteDBReader appends to it without clearing, so
      // it gathers the matching UserInfo rows of every session, in session order.
      List<List<object>> userRowList = new List<List<object>>();
      // Runs one SELECT per session row, so n sessions cost n+1 queries in total.
      foreach (var row in rowList)
      {
        string uniqueNumber = Convert.ToString(row[0]);
        int uniqueNumberValue;
        // Non-numeric session values, including a DBNull read as an empty string, are skipped
        // instead of failing the lookup.
        if (!int.TryParse(uniqueNumber, out uniqueNumberValue))
        {
          continue;
        }
        // Passing "{0}" as the first argument keeps the placeholder for ExecuteDBReader; a session
        // value of 5, for example, gives SELECT {0} FROM [UserInfo] WHERE [user_id] = 5. Only the
        // parsed int reaches the SQL text.
        strSelectSQL = String.Format("SELECT {0} FROM [UserInfo] WHERE [user_id] = {1}", "{0}", uniqueNumberValue);
        ret = _instance.ExecuteDBReader(dbConnect, tableField.ToArray(), strSelectSQL, userRowList);
        if (ret != 0)
        {
          // A failing lookup aborts the whole list: rows gathered so far are discarded and the
          // caller's list is untouched.
          return ret;
        }
      }

      //--------------------------------------------------
      // ユーザー情報のリストを作成する。
      //--------------------------------------------------
      List<UserInfo> userInfoList_ = new List<UserInfo>();
      // Uses the same column-to-field mapping as ExtractUserInfoList.
      foreach (var row in userRowList)
      {
        UserInfo userInfo = new UserInfo();
        userInfo.UniqueNumber = Convert.ToInt32(row[0]);
        userInfo.UserId = Convert.ToString(row[1]);
        userInfo.Password = Convert.ToString(row[2]);
        userInfo.UserAuthority = Convert.ToInt32(row[3]);
        userInfoList_.Add(userInfo);
      }
      userInfoList = userInfoList_;

      return ret;
    }

    /// <summary>
    /// ADO.NETを使用して接続済みのデータベース上のテーブルのデータを取得する
    /// </summary>
    /// <param name="dbConnect">接続済みのデータベース</param>
    /// <param name="tableField">テーブルのフィールド名</param>
    /// <param name="strSelectSQL">SELECT 文</param>
    /// <param name="rowList">抽出データリスト</param>
    /// <returns>処理ステータス</returns>
    private int ExecuteDBReader(OleDbConnection dbConnect, string[] tableField, string strSelectSQL, List<List<object>> rowList)
    {
      int ret = 0;
      // Joins the fields with ", ", so for example ["user_id", "authority"] becomes "user_id,
      // authority", which then replaces {0} in the SELECT template.
      string strSelectList = "";
      for (int id = 0; id < tableField.Length; id++)
      {
        strSelectList += tableField[id];
        if (id < tableField.Length - 1)
        {
          strSelectList += ", ";
        }
      }
      // テーブルのデータを取得する
      string query = String.Format(strSelectSQL, strSelectList);

      OleDbDataReader r = null;
      try
      {
        OleDbCommand command = new OleDbCommand(query, dbConnect);
        r = command.ExecuteReader();
        while (r.Read())
        {
          List<object> row = new List<object>();
          for (int id = 0; id < tableField.Length; id++)
          {
            // Values are read by ordinal up to the field count, so the template must select
            // exactly these fields, in this order.
            row.Add(r.GetValue(id));
          }
          // Rows are appended to the caller's list and never cleared, so rows read before an
          // exception stay in it even though a failure code is returned.
          rowList.Add(row);
        }
      }
      catch (Exception Ex)
      {
        // Every exception kind produces the same log line and status. The reader is closed in
        // finally, while the connection is left open for the caller.
        if (Ex is System.InvalidOperationException)
        {
          _dbaseComm.LogWrite("ExecuteDBReader", String.Format("Error Message: {0}", Ex.Message));
          ret = 754974720;
        }
        else if (Ex is System.OverflowException)
        {
          _dbaseComm.LogWrite("ExecuteDBReader", String.Format("Error Message: {0}", Ex.Message));
          ret = 754974720;
        }
        else
        {
          _dbaseComm.LogWrite("ExecuteDBReader", String.Format("Error Message: {0}", Ex.Message));
          ret = 754974720;
        }
      }
      finally
      {
        // クローズが確実に実行される
        if (r != null)
        {
          r.Close();
        }
      }

      return ret;
    }

    /// <summary>
    /// テーブルにデータを登録する。
    /// </summary>
    /// <param name="dbConnect">接続済みのデータベース</param>
    /// <param name="tableName">テーブルの名前</param>
    /// <param name="valueInfo">データ登録情報</param>
    /// <returns>処理ステータス</returns>
    private int ExecuteInsert(OleDbConnection dbConnect, string tableName, Dictionary<string, string> valueInfo)
    {
      int ret = 0;
      OleDbCommand command = null;

      try
      {
        string strkeyList = "";
        string strUnKnownList = "";
        // Pairing each entry with its index tells the loop which entry is last, so no separator
        // follows it; two keys give "a, b" and "?, ?".
        foreach (var entry in valueInfo.Select((it, index) => new { it, index }))
        {
          strkeyList += entry.it.Key;
          strUnKnownList += "?";
          if (entry.index < valueInfo.Count - 1)
          {
            strkeyList += ", ";
            strUnKnownList += ", ";
          }
        }

        // OLE DB binds ? placeholders by position, not by name. The three-key UserInfo insert, for
        // example, becomes INSERT INTO UserInfo (user_input_id, pass_word, authority) VALUES (?,
        // ?, ?).
        command = new OleDbCommand(String.Format("INSERT INTO {0} ({1}) VALUES ({2})", tableName, strkeyList, strUnKnownList), dbConnect);
        // The command must carry the transaction, because OleDbCommand refuses to execute on a
        // connection that has a pending local transaction it is not enlisted in.
        command.Transaction = dbConnect.BeginTransaction(IsolationLevel.ReadCommitted);
        foreach (var entry in valueInfo)
        {
          // The @ names are only labels. The values bind in the order they are added, which
          // matches the column list because both loops walk the same unchanged dictionary.
          var key = "@" + entry.Key;
          command.Parameters.AddWithValue(key, entry.Value);
        }
        command.ExecuteNonQuery();
        // Commit is reached only if ExecuteNonQuery returned without throwing; otherwise the catch
        // block decides whether to roll back.
        command.Transaction.Commit();
      }
      catch (Exception Ex)
      {
        if (Ex is System.ArgumentNullException)
        {
          _dbaseComm.LogWrite("ExecuteInsert", String.Format("Error Message: {0}", Ex.Message));
          return 754974720;
        }
        else if (Ex is System.FormatException)
        {
          _dbaseComm.LogWrite("ExecuteInsert", String.Format("Error Message: {0}", Ex.Message));
          return 754974720;
        }
        else if (Ex is System.InvalidOperationException)
        {
          command.Transaction.Rollback();
          _dbaseComm.LogWrite("ExecuteInsert", String.Format("Error Message: {0}", Ex.Message));
          return 754974720;
        }
        else
        {
          // Rolls back only when a transaction was started, so not when building the command or
          // BeginTransaction itself threw.
          if (command != null && command.Transaction != null)
          {
            command.Transaction.Rollback();
          }
          _dbaseComm.LogWrite("ExecuteInsert", String.Format("Error Message: {0}", Ex.Message));
          return 754974720;
        }
      }
      finally
      {
        // Closes the caller's connection on every path, success or failure, so the caller cannot
        // run further commands on it without reopening it.
        dbConnect.Close();
      }

      return ret;
    }

    /// <summary>
    /// テーブルのデータを削除する。
    /// </summary>
    /// <param name="dbConnect">接続済みのデータベース</param>
    /// <param name="tableName">テーブルの名前</param>
    /// <param name="valueInfo">データ条件情報</param>
    /// <returns>処理ステータス</returns>
    private int ExecuteDeleteWhereAnd(OleDbConnection dbConnect, string tableName, Dictionary<string, object> valueInfo)
    {
      int ret = 0;
      OleDbCommand command = null;

      try
      {
        string strkeyList = "";
        // The same indexing is used here: each key becomes "key = ?", and the keys are joined with
        // AND.
        foreach (var entry in valueInfo.Select((it, index) => new { it, index }))
        {
          strkeyList += entry.it.Key;
          strkeyList += " = ";
          strkeyList += "?";
          if (entry.index < valueInfo.Count - 1)
          {
            strkeyList += " AND ";
          }
        }

        // The two-key delete becomes DELETE FROM UserInfo WHERE user_input_id = ? AND pass_word =
        // ?. An empty dictionary yields an invalid statement, which fails with the error status.
        command = new OleDbCommand(String.Format("DELETE FROM {0} WHERE {1}", tableName, strkeyList), dbConnect);
        command.Transaction = dbConnect.BeginTransaction(IsolationLevel.ReadCommitted);
        foreach (var entry in valueInfo)
        {
          var key = "@" + entry.Key;
          command.Parameters.AddWithValue(key, entry.Value);
        }
        // The number of deleted rows is ignored, so matching nothing still counts as success.
        command.ExecuteNonQuery();
        command.Transaction.Commit();
      }
      catch (Exception Ex)
      {
        if (Ex is System.ArgumentNullException)
        {
          _dbaseComm.LogWrite("ExecuteDeleteWhereAnd", String.Format("Error Message: {0}", Ex.Message));
          return 754974720;
        }
        else if (Ex is System.FormatException)
        {
          _dbaseComm.LogWrite("ExecuteDeleteWhereAnd", String.Format("Error Message: {0}", Ex.Message));
          return 754974720;
        }
        else if (Ex is System.InvalidOperationException)
        {
          command.Transaction.Rollback();
          _dbaseComm.LogWrite("ExecuteDeleteWhereAnd", String.Format("Error Message: {0}", Ex.Message));
          return 754974720;
        }
        else
        {
          if (command != null && command.Transaction != null)
          {
            command.Transaction.Rollback();
          }
          _dbaseComm.LogWrite("ExecuteDeleteWhereAnd", String.Format("Error Message: {0}", Ex.Message));
          return 754974720;
        }
      }
      finally
      {
        // Like ExecuteInsert, this closes the connection whatever the outcome.
        dbConnect.Close();
      }

      return ret;
    }

    /// <summary>
    /// テーブルのデータ全てを削除する。
    /// </summary>
    /// <param name="dbConnect">接続済みのデータベース</param>
    /// <param name="tableName">テーブルの名前</param>
    /// <returns>処理ステータス</returns>
    private int ExecuteDeleteAllRecord(OleDbConnection dbConnect, string tableName)
    {
      int ret = 0;
      OleDbCommand command = null;

      try
      {
        // The table name is formatted straight into the SQL, so it must come from the fixed table
        // list. With no WHERE clause, every row is removed.
        command = new OleDbCommand(String.Format("DELETE FROM {0}", tableName), dbConnect);
        command.Transaction = dbConnect.BeginTransaction(IsolationLevel.ReadCommitted);
        // Runs inside a ReadCommitted transaction and commits only after the statement succeeds.
        command.ExecuteNonQuery();
        command.Transaction.Commit();
      }
      catch (Exception Ex)
      {
        if (Ex is System.ArgumentNullException)
        {
          _dbaseComm.LogWrite("ExecuteDeleteAllRecord", String.Format("Error Message: {0}", Ex.Message));
          return 754974720;
        }
        else if (Ex is System.FormatException)
        {
          _dbaseComm.LogWrite("ExecuteDeleteAllRecord", String.Format("Error Message: {0}", Ex.Message));
          return 754974720;
        }
        else if (Ex is System.InvalidOperationException)
        {
          command.Transaction.Rollback();
          _dbaseComm.LogWrite("ExecuteDeleteAllRecord", String.Format("Error Message: {0}", Ex.Message));
          return 754974720;
        }
        else
        {
          if (command != null && command.Transaction != null)
          {
            command.Transaction.Rollback();
          }
          _dbaseComm.LogWrite("ExecuteDeleteAllRecord", String.Format("Error Message: {0}", Ex.Message));
          return 754974720;
        }
      }
      finally
      {
        // Closes the connection on every path, as the other write helpers do.
        dbConnect.Close();
      }

      return ret;
    }
    #endregion
  }
}
