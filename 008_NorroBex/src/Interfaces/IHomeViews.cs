using System;

namespace NorroBex.Interfaces
{
  /// <summary>
  /// Home画面アイテムビューインターフェイス
  /// </summary>
  public interface IHomeItemView { }

  /// <summary>
  /// Home画面メニュービューインターフェイス
  /// </summary>
  public interface IHomeMenuView { }

  /// <summary>
  /// ユーザ追加画面ビューインターフェイス
  /// </summary>
  public interface IUserAddView { }

  /// <summary>
  /// Home画面ビューモデルインターフェイス
  /// </summary>
  public interface IHomeViewModel : IDisposable { }

  /// <summary>
  /// バージョン画面ビューモデルインターフェイス
  /// </summary>
  public interface IVersionViewModel : IDisposable { }

  /// <summary>
  /// 言語設定画面ビューモデルインターフェイス
  /// </summary>
  public interface ILangSettingViewModel : IDisposable { }

  /// <summary>
  /// 表示言語設定画面ビューモデルインターフェイス
  /// </summary>
  public interface IDispLangSettingViewModel : IDisposable { }

  /// <summary>
  /// ユーザログイン画面ビューモデルインターフェイス
  /// </summary>
  public interface IUserLoginViewModel : IDisposable { }

  /// <summary>
  /// ユーザ設定画面ビューモデルインターフェイス
  /// </summary>
  public interface IUserSettingViewModel : IDisposable { }

  /// <summary>
  /// ユーザ追加画面ビューモデルインターフェイス
  /// </summary>
  public interface IUserAddViewModel : IDisposable { }
}
