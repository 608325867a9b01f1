/*
 * Horizontal button bar for the ProductName column header of a header row, holding one export
 * button. A click asks for a target file through a Windows Forms save dialog. It then writes each
 * string from the model's GetFileExportList as one line of a UTF-8 text file while a progress
 * window is shown. Services are resolved from the Unity container in the constructor, and the
 * model must be set through ObservableParameterM before the button is clicked.
 */
using C1.WPF.FlexGrid;
using Microsoft.Practices.Unity;
using NorroBex.Infrastructure;
using NorroBex.Infrastructure.Interfaces;
using NorroBex.Modules.ProductInfo.Interface;
using NorroBex.Modules.ProductInfo.Properties;
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace NorroBex.Modules.ProductInfo.GridCellFactorys {
	public class GridHeaderCells : StackPanel {
		#region Field
		private readonly IUnityContainer _container;
		private readonly IResourceService _resourceService;
		private readonly IMessageBoxService _msgboxService;
		private readonly IProgressWindowService _pwService;
		private IObservableProductInfoModel _observableProductInfoModel;
		/// <summary>
		/// Re-entry guard for FileExportCsv; set at its start and cleared at its end.
		/// </summary>
		private bool _ProcessRunningFlg = false;

		#endregion

		#region Control

		private Button _ExportBtn;
		#endregion
		#region プロパティ

		/// <summary>
		/// Write-only; the cell factory sets it right after constructing the bar.
		/// </summary>
		public IObservableProductInfoModel ObservableParameterM { set { _observableProductInfoModel = value; } }

		#endregion

		#region コンストラクタ
		public GridHeaderCells(IUnityContainer container, Brush Select, Brush Normal, string ServoName) {
			_container = container;
			// The services are resolved before the button is built because its label already needs
			// the resource service.
			_resourceService = container.Resolve<IResourceService>();
			_msgboxService = container.Resolve<IMessageBoxService>();
			_pwService = _container.Resolve<IProgressWindowService>();
			//コントロールをセットする
			Orientation = Orientation.Horizontal;

			//ファイルエクスポート
			_ExportBtn = new Button();
			_ExportBtn.Content = _resourceService.GetResourceString("NorroBex.Modules.ProductInfo.Properties.Resources", "MENU_TEXT_FILE_EXPORT");
			_ExportBtn.Width = 80;
			_ExportBtn.FontSize = 11;
			_ExportBtn.VerticalAlignment = VerticalAlignment.Center;

			// The handler only forwards to the public FileExportCsv, so the export can also be
			// started without the button.
			_ExportBtn.Click += delegate (object s1, RoutedEventArgs e1) {
				FileExportCsv();
			};

			// Index 0 puts the button first in the horizontal panel.
			Children.Insert(0, _ExportBtn);
		}
		#endregion

		#region 編集関連 メソッド
		#region 保存関連
		public void FileExportCsv() {
			string filePath = String.Empty;

			//二重起動防止
			if (_ProcessRunningFlg) {
				return;
			}
			_ProcessRunningFlg = true;

			// If the user cancels, no progress window or file is created and only the cleanup at
			// the end runs.
			if (ShowFileSaveDialog(ParameterFileType.Csv, 0, out filePath)) {
				//プログレス生成
				_pwService.CreateProgressWindow(ProgressType.APPLICATION, string.Empty, false, false, false);
				_pwService.ShowProgressWindow();

				try {
					//ファイルデータを取得する
					List<string> exportData = _observableProductInfoModel.GetFileExportList();
					//csvに変換する
					StreamWriter wr = new StreamWriter(filePath, false, Encoding.GetEncoding("utf-8"));
					foreach (var line in exportData) {
						wr.WriteLine(line);
					}
					wr.Close();
				}
				catch {
					// The progress window is closed first, then the resource-based error text is
					// shown in a modal OK box.
					_pwService.CloseProgressWindow(1);
					string message = _resourceService.GetResourceString("NorroBex.Modules.ProductInfo.Properties.Resources", "MB_ERR_EXPORT_CSV_EXP");
					_msgboxService.ShowMsg(message, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error, System.Windows.Forms.MessageBoxDefaultButton.Button1);
				}
			}
			// Runs whether the dialog was accepted or cancelled and after the catch, then clears
			// the guard so a later click can start a new export.
			_pwService.CloseProgressWindow(1);
			_ProcessRunningFlg = false;
		}
		#endregion

		#region private メソッド
		private bool ShowFileSaveDialog(ParameterFileType fileType, uint servoCmpId, out string filePath) {
			bool ret = false;

			System.Windows.Forms.SaveFileDialog dialog = new System.Windows.Forms.SaveFileDialog();
			filePath = String.Empty;

			//ファイルの種別
			dialog.Filter = _resourceService.GetResourceString("NorroBex.Modules.ProductInfo.Properties.Resources", "FILE_DIALOG_FILTER_CSV");
			//ダイアログのタイトル
			dialog.Title = _resourceService.GetResourceString("NorroBex.Modules.ProductInfo.Properties.Resources", "DIALOG_SAVE_EXPORT_TITLE");
			//ディレクトリの保存
			dialog.RestoreDirectory = true;

			// Only OK counts as success; on any other result filePath stays empty and false is
			// returned.
			if (dialog.ShowDialog() == System.Windows.Forms.DialogResult.OK) {
				ret = true;
				//ファイルパスを返却
				filePath = dialog.FileName;
			}

			return ret;
		}

		#endregion

		#endregion
	}
}
