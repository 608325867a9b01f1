/*
 * Builds the WPF content for the C1FlexGrid that edits parameters, replacing header, display and
 * editor content only in columns whose binding path contains "Axis". Each axis column carries a
 * List<ItemParameterEditValue> in its Tag. FindEditValue matches the row's ItemParameterDisp
 * against that list, so the display cell and the editor of a cell work from the same edit record.
 * The owner must set the public fields (_observableParameterModel, _CellContextMenu and the
 * selection flags) before the grid draws. While the model or the header data is null, headers keep
 * the base look.
 */
using C1.WPF.FlexGrid;
using Microsoft.Practices.Unity;
using NorroBex.Modules.SafetyRelated.DataItem;
using NorroBex.Modules.SafetyRelated.Interfaces;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;

namespace NorroBex.Modules.SafetyRelated.ParaGridCellFactorys
{
    /// <summary>
    /// パラメータ編集グリッドのセル生成（軸列の表示セル・編集セル・ヘッダ）
    /// </summary>
    internal class ParameterGridBaseCell : CellFactory
    {
        /// <summary>
        /// 軸のバインディング名とコンポーネントIDの対応に使用する（所有者が設定する）
        /// </summary>
        public IObservableParameterModel _observableParameterModel;
        /// <summary>
        /// 軸ごとのヘッダ情報
        /// </summary>
        public ObservableCollection<ItemParameterHeader> _HeaderData;

        /// <summary>
        /// IsClassSelectedFlg
        /// </summary>
        public bool ClassSelectedFlg { get; set; } = false;
        /// <summary>
        /// IsChoiceSelectedFlg
        /// </summary>
        public bool ChoiceSelectedFlg { get; set; } = false;
        /// <summary>
        /// IsRefUnitSelectedFlg
        /// </summary>
        public bool RefUnitSelectedFlg { get; set; } = false;
        /// <summary>
        /// SelectNoDataStr
        /// </summary>
        public string SelectNoDataStr { get; set; }
        /// <summary>
        /// _CellContextMenu
        /// </summary>
        public ContextMenu _CellContextMenu { get; set; }
        /// <summary>
        /// コピーチェックボックス表示フラグ
        /// </summary>
        public bool CopyCheckBoxDispFlg { get; set; } = false;
        /// <summary>
        /// グリッドのビューモデル
        /// </summary>
        public IParameterEditGridViewModel _parameterEditGridVM;

        private readonly IUnityContainer _container;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="hederItem">ヘッダリスト</param>
        /// <param name="container">Unityコンテナのインスタンス</param>
        public ParameterGridBaseCell(ObservableCollection<ItemParameterHeader> hederItem, IUnityContainer container)
        {
            // Keeps the caller's collection itself, not a copy, so header items the owner adds or
            // removes later are seen by CreateColumnHeaderContent.
            _HeaderData = hederItem;
            _container = container;
        }

        /// <summary>
        /// 列ヘッダ生成処理（軸列の1行目は軸名）
        /// </summary>
        public override void CreateColumnHeaderContent(C1FlexGrid grid, Border bdr, CellRange rng)
        {
            base.CreateColumnHeaderContent(grid, bdr, rng);
            // A column without a binding gives an empty path. That fails the "Axis" test below and
            // keeps the base header.
            string bindingPath = grid.Columns[rng.Column].Binding?.Path?.Path ?? string.Empty;
            uint id;
            // Only header row 0 of an axis column is replaced. Any other row, a non-axis column,
            // missing model or header data, or a binding name the model can't map to a component
            // ID keeps the header made by the base call above.
            if (rng.Row != 0 || bindingPath.IndexOf("Axis") < 0 || _observableParameterModel == null
                || _HeaderData == null || !_observableParameterModel.GetAxisComponentId(bindingPath, out id))
            {
                return;
            }
            // If no header item has that component ID, for example after the axis was removed from
            // _HeaderData, the base header stays.
            ItemParameterHeader header = _HeaderData.FirstOrDefault(x => x.ComponentId == id);
            if (header == null)
            {
                return;
            }
            var headerCell = new ParaGridAxisNameHeaderCells(grid.ColumnHeaderSelectedBackground, grid.ColumnHeaderBackground)
            {
                AxisNmText = header.AxisNm,
                ToolTip = header.ServoNm
            };
            // The binding makes the header cell's Selecting state follow the header item's
            // SelectFlg, so selection changes show without rebuilding the header.
            headerCell.SetBinding(ParaGridAxisNameHeaderCells.SelectingProperty, new Binding("SelectFlg") { Source = header });
            bdr.Child = headerCell;
            // Zero padding lets the custom cell fill the whole border.
            bdr.Padding = new Thickness(0);
        }

        /// <summary>
        /// セル生成処理（軸列は編集種別ごとの表示セル）
        /// </summary>
        public override void CreateCellContent(C1FlexGrid grid, Border bdr, CellRange rng)
        {
            // The base content is built first. It is what stays shown when no edit record matches
            // below.
            base.CreateCellContent(grid, bdr, rng);
            var column = grid.Columns[rng.Column];
            var rowDat = grid.Rows[rng.Row].DataItem as ItemParameterDisp;
            // This is null for columns whose Tag is not an edit list, and for rows whose data item
            // is not an ItemParameterDisp.
            ItemParameterEditValue nvElm = FindEditValue(column, rowDat);
            if (nvElm == null)
            {
                return;
            }

            // Each custom cell binds to the same property path as its column, with this row as the
            // source, so a change in the row data refreshes the cell.
            var bind = new Binding(column.Binding.Path.Path) { Source = rowDat };
            bool readOnly = ParameterCommon.CHECK_ReadOnlyType(nvElm.EditType);
            // The case order matters. A detail row (ClassFlg false and ClassNo > 0) is tested
            // first, so it gets a nibble cell even if its edit type is also a Deck type. Example:
            // ClassFlg=false and ClassNo=2 gives ParaGridNibbleCells. ClassFlg=true and ClassNo=0
            // goes on to the Deck test and otherwise to the axis cell.
            if (!nvElm.ClassFlg && nvElm.ClassNo > 0)
            {
                // ニブル・ビット詳細行
                var cell = new ParaGridNibbleCells(ChoiceSelectedFlg, SelectNoDataStr, RefUnitSelectedFlg) { Tag = nvElm };
                cell.SetBinding(ParaGridNibbleCells.ValueProperty, bind);
                cell.SetForeground(column.Foreground);
                if (readOnly) { cell.SetReadOnlyBack(); }
                SetCell(bdr, cell, readOnly);
            }
            else if (ParameterCommon.CHECK_DeckType(nvElm.EditType))
            {
                var cell = new ParaGridDecCells(ChoiceSelectedFlg, SelectNoDataStr, RefUnitSelectedFlg, nvElm.DispType) { Tag = nvElm };
                cell.SetBinding(ParaGridDecCells.ValueProperty, bind);
                cell.SetForeground(column.Foreground);
                if (readOnly) { cell.SetReadOnlyBack(); }
                SetCell(bdr, cell, readOnly);
            }
            else
            {
                // A row reaching this branch has ClassNo 0 or ClassFlg true. Only ClassNo 0 rows
                // get the edit record as Tag; class rows get null.
                var cell = new ParaGridAxisCells(RefUnitSelectedFlg) { Tag = nvElm.ClassNo == 0 ? nvElm : null };
                cell.SetBinding(ParaGridAxisCells.ValueProperty, bind);
                cell.SetForeground(column.Foreground);
                if (readOnly) { cell.SetReadOnlyBack(); }
                SetCell(bdr, cell, readOnly);
            }
        }

        /// <summary>
        /// 編集セル生成処理（数値・ニブル・デック・詳細コンボ）
        /// </summary>
        public override FrameworkElement CreateCellEditor(C1FlexGrid grid, CellType cellType, CellRange rng)
        {
            var column = grid.Columns[rng.Column];
            var rowDat = grid.Rows[rng.Row].DataItem as ItemParameterDisp;
            // Non-axis columns use the stock editor unchanged.
            if ((column.Binding?.Path?.Path ?? string.Empty).IndexOf("Axis") < 0)
            {
                return base.CreateCellEditor(grid, cellType, rng);
            }

            FrameworkElement editor = base.CreateCellEditor(grid, cellType, rng);
            ItemParameterEditValue nvElm = FindEditValue(column, rowDat);
            // With no edit record, or with a read-only edit type, the stock editor is returned
            // disabled, so the cell can't be edited.
            if (nvElm == null || ParameterCommon.CHECK_ReadOnlyType(nvElm.EditType))
            {
                editor.IsEnabled = false;
                return editor;
            }

            // ClassNo 0 rows hold a whole parameter value. Every other row is a nibble or bit
            // detail and gets the combo at the end.
            if (nvElm.ClassNo == 0)
            {
                // A plain number on a non-class row gets the number editor. A class row of nibble,
                // extended nibble or bit type gets the nibble editor. A row matching neither but
                // of Deck type gets the list editor. Anything else keeps the stock editor.
                if (!nvElm.ClassFlg && ParameterCommon.CHECK_NumberType(nvElm.EditType))
                {
                    return new ParaGridAxisNumberEditCells(nvElm, RefUnitSelectedFlg);
                }
                if (nvElm.ClassFlg && (ParameterCommon.CHECK_NibbleType(nvElm.EditType) || ParameterCommon.CHECK_NibbleExType(nvElm.EditType) || ParameterCommon.CHECK_BitType(nvElm.EditType)))
                {
                    return new ParaGridAxisNibbleEditCells(nvElm, RefUnitSelectedFlg) { Tag = nvElm };
                }
                if (ParameterCommon.CHECK_DeckType(nvElm.EditType))
                {
                    // 区分は「値 H：名称」（16進表示の場合）の一覧から選ぶ
                    string format = "x" + (nvElm.Size * 2);
                    // The hex width is two digits per byte. Size 2 gives format "x4", so key 10
                    // shows as "000A" after ToUpper, followed by the hex mark, the separator and
                    // the name. Signed and unsigned display types show the key in decimal instead.
                    List<string> contents = nvElm.ClassDecContent
                        .Select(x => nvElm.DispType == ParameterCommon.DISP_TYPE_SIGN || nvElm.DispType == ParameterCommon.DISP_TYPE_UNSIGN
                            ? x.Key + ParameterCommon.SEPARETE_MARK_COMBO + x.Value
                            : x.Key.ToString(format).ToUpper() + ParameterCommon.HEX_MARK + ParameterCommon.SEPARETE_MARK_COMBO + x.Value)
                        .ToList();
                    ((Border)editor).Child = new ParaGridAxisDecEditCells(contents, nvElm, RefUnitSelectedFlg);
                    // Unlike the number and nibble editors, the list editor is placed inside the
                    // stock Border, and that Border is what gets returned.
                    return editor;
                }
                return editor;
            }

            // ニブル・ビット詳細行は選択肢のコンボで編集する（Tagに編集情報）
            var combo = new C1FlexComboBox
            {
                IsDropDownEnabled = true,
                Tag = nvElm,
                DropDownItems = nvElm.ClassNibbleContent.Select(x => x.Key.ToString("X") + ParameterCommon.SEPARETE_MARK_COMBO + x.Value).ToList(),
                Text = nvElm.GetDispVal(ChoiceSelectedFlg, RefUnitSelectedFlg, SelectNoDataStr)
            };
            ((Border)editor).Child = combo;
            // The detail combo lists each choice key in uppercase hex with no padding (key 11
            // shows as "B"), then the separator and the choice name. It starts on the current
            // display text, and its Tag carries the edit record.
            return editor;
        }

        /// <summary>
        /// 表示行に対応する軸列の編集情報を探す
        /// </summary>
        private ItemParameterEditValue FindEditValue(Column column, ItemParameterDisp rowDat)
        {
            // Any column without an edit list in its Tag, or a row that is not an
            // ItemParameterDisp, yields null.
            var editList = column.Tag as List<ItemParameterEditValue>;
            if (editList == null || rowDat == null)
            {
                return null;
            }
            // The match uses parameter ID, base edit type, class flag and class position together,
            // because one parameter can appear as a whole-value row and as several detail rows.
            // List.Find returns the first match, or null.
            return editList.Find(x => x.ParameterId == rowDat.ParameterId
                                 && x.BaseEditType == rowDat.BaseEditType
                                 && x.ClassFlg == rowDat.ClassFlg
                                 && x.ClassPos == rowDat.ClassPos);
        }

        /// <summary>
        /// 表示セルを枠に設定する（読み取り専用セルにはコンテキストメニューを付けない）
        /// </summary>
        private void SetCell(Border bdr, FrameworkElement cell, bool readOnly)
        {
            // Read-only cells get no context menu. All other cells share the single menu instance
            // set by the owner.
            cell.ContextMenu = readOnly ? null : _CellContextMenu;
            bdr.Child = cell;
            bdr.Padding = new Thickness(0);
        }
    }
}
