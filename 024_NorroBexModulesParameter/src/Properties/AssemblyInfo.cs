using System.Runtime.CompilerServices;

// 共通処理(ParameterCommon)の単体テスト用
[assembly: InternalsVisibleTo("NorroBex.Tests")]
