/*
 * Builds the WPF content of C1FlexGrid cells for rows bound to ItemProductInfoDisp. Rows with
 * HeaderFlg set act as group headers. In the ProductName column, their column header gets a
 * GridHeaderCells export button bar and their body cell gets a GridServoNameCells QR code button
 * bar; every other cell starts from the base CellFactory content. Body cells are then recolored:
 * header rows by selection state, detail rows by column and by per-field flags, with red marking a
 * field whose flag is false. Both button bars receive _observableParameterModel, so it has to be
 * assigned before the grid creates cells.
 */
using C1.WPF.FlexGrid;
using NorroBex.Modules.ProductInfo.DataItem;
using NorroBex.Modules.ProductInfo.GridCellFactorys;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using Microsoft.Practices.Unity;
using Xceed.Wpf.AvalonDock;
using NorroBex.Modules.ProductInfo.Interface;

namespace NorroBex.Modules.ProductInfo.GridCellFactorys {
	class GridBaseCell : CellFactory {
		#region Fields
		private readonly IUnityContainer _container;

		/// <summary>
		/// Set from outside after construction; the factory only reads it and passes the same
		/// instance to each button bar it builds.
		/// </summary>
		public IObservableProductInfoModel _observableParameterModel;
		#endregion

		#region Constructors
		public GridBaseCell(IUnityContainer container) {
			_container = container;

		}
		#endregion

		#region Public method

		/// <summary>
		/// カラムヘッダセル生成
		/// </summary>
		/// <param name="grid"></param>
		/// <param name="bdr"></param>
		/// <param name="rng"></param>
		public override void CreateColumnHeaderContent(C1FlexGrid grid, Border bdr, CellRange rng) {
			// An empty grid has no row to look up, so nothing is built and the border keeps
			// whatever child and background it already had.
			if (grid.Rows.Count <= 0) {
				return;
			}
			Row row = grid.Rows[rng.Row];
			Column col = grid.Columns[rng.Column];
			var columnProperty = col.PropertyInfo;

			// The data item is read with as, so a row bound to any other type yields null and gets
			// only the base content.
			ItemProductInfoDisp rowData = row.DataItem as ItemProductInfoDisp;
			if (rowData != null && rowData.HeaderFlg == true && col.ColumnName.Equals("ProductName")) {
				// サーボのモーター名セルの場合
				GridHeaderCells toolBar = new GridHeaderCells(_container, grid.ColumnHeaderSelectedBackground, grid.ColumnHeaderBackground, rowData.DispBaseName);
				//グリッド管理クラスのインスタンスを渡す
				toolBar.ObservableParameterM = _observableParameterModel;
				// An existing TextBlock child and the border padding are removed first, so the
				// button bar occupies the whole cell without an inset.
				if (bdr.Child is TextBlock) {
					toolBar.Margin = new Thickness(0, 0, 0, 0);
					bdr.Child = null;
					bdr.Padding = new Thickness(0, 0, 0, 0);
				}
				bdr.Child = toolBar;
			} else {
				//その他のセルの場合、デフォルトのセル情報を設定する
				base.CreateColumnHeaderContent(grid, bdr, rng);
			}
			// This runs on every path past the empty-grid check, so each column header, including
			// the button bar cell, ends up with the grid's column header brush.
			bdr.Background = grid.ColumnHeaderBackground;
		}

		/// <summary>
		/// セル生成
		/// </summary>
		/// <param name="grid"></param>
		/// <param name="bdr"></param>
		/// <param name="rng"></param>
		public override void CreateCellContent(C1FlexGrid grid, Border bdr, CellRange rng) {
			if (grid.Rows.Count <= 0) {
				return;
			}
			Row row = grid.Rows[rng.Row];
			Column col = grid.Columns[rng.Column];
			var columnProperty = col.PropertyInfo;

			ItemProductInfoDisp rowData = row.DataItem as ItemProductInfoDisp;

			// Same test as the column header, but the body cell gets the QR code bar built for
			// this row's ServoComponentId.
			if (rowData != null && rowData.HeaderFlg == true && col.ColumnName.Equals("ProductName")) {
				// サーボサーボ名セルの場合
				GridServoNameCells toolBar = new GridServoNameCells(_container, grid.ColumnHeaderSelectedBackground, grid.ColumnHeaderBackground, rowData.ServoComponentId);
				//グリッド管理クラスのインスタンスを渡す
				toolBar.ObservableParameterM = _observableParameterModel;
				if (bdr.Child is TextBlock) {
					toolBar.Margin = new Thickness(0, 0, 0, 0);
					bdr.Child = null;
					bdr.Padding = new Thickness(0, 0, 0, 0);
				}
				bdr.Child = toolBar;
			} else {
				//その他のセルの場合、デフォルトのセル情報を設定する
				base.CreateCellContent(grid, bdr, rng);
			}


			// Coloring runs after content is placed; any TextBlock created below replaces the
			// child set by the step above.
			if (rowData != null) {
				// ヘッダ列かどうか
				if (rowData.HeaderFlg == true) {
					//グレー色
					if (rowData.SelectFlg) {
						bdr.Background = grid.ColumnHeaderSelectedBackground;
					} else {
						bdr.Background = grid.ColumnHeaderBackground;
					}
					// 選択項目
					// 2列目、3列目に表示文字を追加する
					if (col.ColumnName.Equals("NumberSpace") || col.ColumnName.Equals("DispBaseName")) {
						TextBlock fk = new TextBlock();
						fk.Text = (string)grid[rng.Row, rng.Column];
						fk.VerticalAlignment = VerticalAlignment.Center;

						// 適用してたいので、テキストカラーも切り替える
						if (rowData.SelectFlg) {
							fk.Foreground = Brushes.Black;
						} else {
							fk.Foreground = Brushes.White;
						}

						// セルにセットして終了
						bdr.Child = fk;
					}


				} else //非ヘッダ列の場合
				  {
					// 文字列取得
					TextBlock fk = new TextBlock();

					// The cell value is cast directly to string.
					fk.Text = (string)grid[rng.Row, rng.Column];
					fk.VerticalAlignment = VerticalAlignment.Center;

					//サーボID毎に色を変える
					if (rowData.ProductId == rowData.DetailId) {
						fk.Foreground = Brushes.White; bdr.Background = grid.ColumnHeaderBackground;
					} else {
						if (rng.Column == 0) {
							fk.HorizontalAlignment = HorizontalAlignment.Center;
						}
						fk.Foreground = Brushes.Black;

						//EncoderのMoterの項目部分の背景色
						if (rng.Column >= 0 && rng.Column <= 1) {
							bdr.Background = Brushes.LightGray;

						} else {
							// The row's flag for the column picks the background: true gives
							// white, false gives red. A column not listed in the switch leaves
							// disp false and is shown red. For example, a row with SerialNoFlg
							// false shows its SERIAL_NO cell in red.
							bool disp = false;
							switch (rng.Column) {
								case (int)ProductInfoSpreadHeader.Spread_HeaderPosition.PRODUCT_NAME:
									disp = rowData.ProductNameFlg; break;
								case (int)ProductInfoSpreadHeader.Spread_HeaderPosition.SERIAL_NO:
									disp = rowData.SerialNoFlg; break;
								case (int)ProductInfoSpreadHeader.Spread_HeaderPosition.YEAR_MONTH:
									disp = rowData.DateFlg; break;
								case (int)ProductInfoSpreadHeader.Spread_HeaderPosition.SOFT_VERSION:
									disp = rowData.SoftVersionFlg; break;
								case (int)ProductInfoSpreadHeader.Spread_HeaderPosition.REMARKS:
									disp = rowData.RemarksFlg; break;
								default: break;
							}

							//空セルの背景色
							if (disp) {
								bdr.Background = Brushes.White;
							} else {
								//空の列に色をつける
								bdr.Background = Brushes.Red;
							}
						}
					}

					// Set on both detail branches, so long text wraps inside the cell instead of
					// being cut off.
					fk.TextWrapping = TextWrapping.Wrap;

					// セルにセットして終了
					bdr.Child = fk;
				}
			}
		}
		#endregion
	}
}
