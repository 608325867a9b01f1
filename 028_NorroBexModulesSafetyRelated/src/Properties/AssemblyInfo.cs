using System.Runtime.CompilerServices;

// モデル(安全モジュール・エンコーダ・コンテナファイル)の単体テスト用
[assembly: InternalsVisibleTo("NorroBex.Tests")]
