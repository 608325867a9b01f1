using System.Runtime.CompilerServices;

// 共通処理(ConnectModuleCommon, Remote)の単体テスト用
[assembly: InternalsVisibleTo("NorroBex.Tests")]
