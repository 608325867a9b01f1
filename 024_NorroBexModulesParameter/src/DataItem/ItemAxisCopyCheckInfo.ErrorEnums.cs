/*
 * Integer-backed enums that name the error kinds of an axis copy and the options for handling data
 * size errors and out-of-range values.
 */
using System.Windows;

namespace NorroBex.Modules.Parameter.DataItem
{
  // エラー情報 US10217-51
  public enum AxisCopyErrType : int
  {
    Err_DataSize = 0,                    //01:データサイズオーバー(単軸または複数軸(データサイズ))
    Err_OutofRange = 1                   //02:設定範囲外                             (複数軸(設定範囲))
  }

  // データサイズエラー時の確認方法
  public enum DataSizeErrOptType : int
  {
    PriorConf = 0,                       //事前確認
    PostConf = 1,                        //事後確認
    NotConf = 2                          //確認しない
  }

  // 設定範囲外エラー時の処理方法
  public enum OutOfRengeErrOptType : int
  {
    PriorConf = 0,                       //事前確認
    Overwrite = 1,                       //上書き
    Skip = 2,                            //スキップ
    /// <summary>
    /// Asks at each out-of-range value, unlike PriorConf, which asks once beforehand.
    /// </summary>
    Whenever = 3                         //都度確認
  }
}
