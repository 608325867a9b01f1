/*
 * View model for a dialog that lists one servo's axes with check boxes and hands back the
 * component IDs of the checked ones. The constructor takes the title from a resource and the servo
 * name from the first item. OK fills ListSelectCompId, sets ClickOK and then CloseWindow. Cancel
 * sets only CloseWindow, so ListSelectCompId stays null after Cancel and callers should test
 * ClickOK first.
 */
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Mvvm;
using Microsoft.Practices.Unity;
using NorroBex.Infrastructure.Events;
using NorroBex.Infrastructure.Interfaces;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Input;

namespace NorroBex.Modules.Parameter.Controls
{
  public class ucImportFileAxisSelectWindowViewModel : BindableBase, IDisposable
  {
    private readonly IUnityContainer _container;

    /// <summary>
    /// リソースの操作
    /// </summary>
    private readonly IResourceService _resourceService;

    /// <summary>
    /// ウィンドウタイトル
    /// </summary>
    private string _windowTitle;
    public string WindowTitle
    {
      get
      {
        return _windowTitle;
      }
      set
      {
        SetProperty(ref _windowTitle, value);
      }
    }

    /// <summary>
    /// サーボ名
    /// </summary>
    private string _srvoInfoName;
    public string ServoInfoName
    {
      get
      {
        return _srvoInfoName;
      }
      set
      {
        SetProperty(ref _srvoInfoName, value);
      }
    }

    /// <summary>
    /// 選択情報リスト
    /// </summary>
    public ObservableCollection<SelectAxisItem> _ItemsAxis = new ObservableCollection<SelectAxisItem>();
    public ObservableCollection<SelectAxisItem> ItemsAxis
    {
      get
      {
        return _ItemsAxis;
      }
      set
      {
        SetProperty(ref _ItemsAxis, value);
      }
    }

    /// <summary>
    /// Windowクローズ
    /// </summary>
    private bool _closeWindow;
    public bool CloseWindow
    {
      get
      {
        return _closeWindow;
      }
      set
      {
        // Both command handlers set this to true as their last step, after the result fields are
        // final.
        SetProperty(ref _closeWindow, value);
      }
    }

    public bool ClickOK { get; set; }
    public List<uint> ListSelectCompId { get; set; }

    /// <summary>
    /// Windows OKボタン
    /// </summary>
    private DelegateCommand _BtnOKCommand;
    public ICommand BtnOKCommand
    {
      get
      {
        // The command is created on first read and the same instance is returned afterwards.
        if (this._BtnOKCommand == null)
        {
          this._BtnOKCommand = new DelegateCommand(this.ClickOKBtn);
        }
        return this._BtnOKCommand;
      }
    }

    /// <summary>
    /// Windows Cancelボタン
    /// </summary>
    private DelegateCommand _BtnCancelCommand;
    public ICommand BtnCancelCommand
    {
      get
      {
        if (this._BtnCancelCommand == null)
        {
          this._BtnCancelCommand = new DelegateCommand(this.ClickCancelBtn);
        }
        return this._BtnCancelCommand;
      }
    }

    // コンストラクタ
    public ucImportFileAxisSelectWindowViewModel(IUnityContainer container, ObservableCollection<SelectAxisItem> itemsAxis)
    {
      this._container = container;

      this._resourceService = container.Resolve<IResourceService>();
      this.WindowTitle = this._resourceService.GetResourceString("NorroBex.Modules.Parameter.Properties.Resources", "IMPFILEAXISSELECTWINDOW_TITLE");

      // Reads the first element, so an empty itemsAxis throws ArgumentOutOfRangeException, and
      // only the first item's servo name is shown.
      this.ServoInfoName = itemsAxis[0].ServoNm;
      this.ClickOK = false;
      // The items are copied into a new collection, so adding or removing rows here does not
      // change the caller's collection.
      this.ItemsAxis = new ObservableCollection<SelectAxisItem>(itemsAxis);
    }

    private void ClickOKBtn()
    {
      // Only items with IsCheced set are kept, in list order. If none is checked, the result is an
      // empty list rather than null, and OK still closes the window. For example, three items with
      // only the second checked give a list holding just that item's CompornentId.
      var list = this.ItemsAxis.Where(x => x.IsCheced).ToList();
      this.ListSelectCompId = new List<uint>();
      foreach(var item in list)
      {
        this.ListSelectCompId.Add(item.CompornentId);
      }
      // ClickOK is set before CloseWindow, so anything reacting to the close already sees the
      // final result.
      this.ClickOK = true;
      this.CloseWindow = true;
    }

    private void ClickCancelBtn()
    {
      // Cancel leaves ClickOK false and ListSelectCompId unchanged.
      this.CloseWindow = true;
    }

    #region IDisposable Support

    private bool _disposed;

    /// <summary>
    /// リソース解放
    /// </summary>
    /// <param name="disposing"></param>
    protected virtual void Dispose(bool disposing)
    {
      // Dispose only records that it has run, and later calls return here.
      if (this._disposed)
      {
        return;
      }

      this._disposed = true;
    }

    /// <summary>
    /// デストラクタ
    /// </summary>
    ~ucImportFileAxisSelectWindowViewModel()
    {
      // ファイナライザから呼び出された時はリソース破棄の操作は行わない
      this.Dispose(false);
    }

    /// <summary>
    /// Dispose処理
    /// </summary>
    public void Dispose()
    {
      this.Dispose(true);
      GC.SuppressFinalize(this);
    }
    #endregion
  }
}
