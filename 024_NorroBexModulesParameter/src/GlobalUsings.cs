// NorroBex.Infrastructure 直下の型と、CDOMonitor の表示・編集用データクラスを共用する
global using NorroBex.Infrastructure;
global using ItemParameterEditValue = NorroBex.Modules.CDOMonitor.DataItem.ItemParameterEditValue;
global using ItemParameterDisp = NorroBex.Modules.CDOMonitor.DataItem.ItemParameterDisp;
global using ItemParameterHeader = NorroBex.Modules.CDOMonitor.DataItem.ItemParameterHeader;
global using ItemParameterServoValue = NorroBex.Modules.CDOMonitor.DataItem.ItemParameterServoValue;
global using ItemParameterCategory = NorroBex.Modules.CDOMonitor.DataItem.ItemParameterCategory;
global using ItemRange = NorroBex.Modules.CDOMonitor.DataItem.ItemRange;
global using ItemParameterRange = NorroBex.Modules.CDOMonitor.DataItem.ItemParameterRange;
global using ItemParameterLimit = NorroBex.Modules.CDOMonitor.DataItem.ItemParameterLimit;
global using ItemSupplementWindow = NorroBex.Modules.CDOMonitor.DataItem.ItemSupplementWindow;
global using ItemParameterDispFixed = NorroBex.Modules.CDOMonitor.DataItem.ItemParameterDispFixed;
global using ItemSelectBackList = NorroBex.Modules.CDOMonitor.DataItem.ItemSelectBackList;
global using ItemParameterKey = NorroBex.Modules.CDOMonitor.DataItem.ItemParameterKey;
global using ItemParameterNibble = NorroBex.Modules.CDOMonitor.DataItem.ItemParameterNibble;
global using ItemSelectServo = NorroBex.Modules.CDOMonitor.DataItem.ItemSelectServo;
global using ItemParameterNibbleContent = NorroBex.Modules.CDOMonitor.DataItem.ItemParameterNibbleContent;
