// パラメータの編集データは CDOMonitor のデータクラスを共用する
global using ItemParameterEditValue = NorroBex.Modules.CDOMonitor.DataItem.ItemParameterEditValue;
