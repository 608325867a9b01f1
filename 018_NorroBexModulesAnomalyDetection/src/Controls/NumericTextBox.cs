using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Text.RegularExpressions;

namespace NorroBex.Modules.AnomalyDetection.Controls
{
    /// <summary>
    /// 数値入力のみのテキストボックス
    /// </summary>
    public class NumericTextBox : TextBox
    {
        public decimal MaxValue
        {
            get { return (decimal)GetValue(MaxValueProperty); }
            set { SetValue(MaxValueProperty, value); }
        }

        public decimal MinValue
        {
            get { return (decimal)GetValue(MinValueProperty); }
            set { SetValue(MinValueProperty, value); }
        }

        public bool MinusApproval
        {
            get { return (bool)GetValue(MinusApprovalProperty); }
            set { SetValue(MinusApprovalProperty, value); }
        }

        public static readonly DependencyProperty MaxValueProperty =
            DependencyProperty.Register("MaxValue", typeof(decimal), typeof(NumericTextBox), new PropertyMetadata(decimal.Zero));

        public static readonly DependencyProperty MinValueProperty =
            DependencyProperty.Register("MinValue", typeof(decimal), typeof(NumericTextBox), new PropertyMetadata(decimal.Zero));

        public static readonly DependencyProperty MinusApprovalProperty =
            DependencyProperty.Register("MinusApproval", typeof(bool), typeof(NumericTextBox), new PropertyMetadata(true));


        // メソッドオーバーライド
        protected override void OnPreviewKeyDown(KeyEventArgs e)
        {
            base.OnPreviewKeyDown(e);

            switch (e.Key)
            {
                // Space is always blocked, since a space inside the number cannot be parsed.
                case Key.Space:  // タグ対応
                    e.Handled = true;
                    break;
                case Key.OemMinus: // 入力を－符号のみに制限するためのガード部  
                    if (!MinusApproval)
                    {
                        e.Handled = true;
                        break;
                    }

                    break;   //Minus可ならスルー

                // Ctrl+V and Shift+Insert are checked against the text as it would look after the
                // paste, replacing the selection. A paste that would make the text non-numeric or
                // out of range is refused.
                case Key.Insert:
                case Key.V:
                    string strPos = string.Empty;
                    if ((e.Key == Key.V && Keyboard.Modifiers == ModifierKeys.Control)
                        || (e.Key == Key.Insert && Keyboard.Modifiers == ModifierKeys.Shift))  // ctrl + v の場合
                    {
                        // If the clipboard has no text, strPos stays empty. The empty result then
                        // fails IsNumeric, and the paste is blocked.
                        var cpdata = Clipboard.GetDataObject();
                        if (cpdata.GetDataPresent(DataFormats.Text))
                        {
                            strPos = (string)cpdata.GetData(DataFormats.Text);
                        }

                        strPos = this.GetEditedText(strPos);
                        if (!InputCheck(strPos))
                        {
                            e.Handled = true;
                        }
                    }
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// テキストボックス文字列変更移時処理
        /// </summary>
        /// <param name="e">イベント引数</param>
        protected override void OnTextChanged(TextChangedEventArgs e)
        {
            base.OnTextChanged(e);

            // A lone "-" is allowed as an intermediate state, because int.Parse would throw on it.
            if (Text == "-")
            {
                return;
            }

            // Emptying the box puts "0" back and selects it, so the next keystroke replaces it.
            if (Text.Length == 0)
            {
                this.Text = "0";
                this.Focus();
                this.SelectAll();
                return;
            }

            // int.Parse throws on anything outside the int range, or that is not an integer, even
            // when Max and Min would allow it. While the user types, a value below Min is left as
            // it is, since it may be the first digits of a valid value; OnLostFocus applies Min.
            if (!IsKeyboardFocused && int.Parse(this.Text) < MinValue)
            {
                this.Text = MinValue.ToString();
                this.Select(this.Text.Trim().Length, 0);
            }

            // This runs after the Min clamp has re-parsed the text, so both bounds are applied in
            // turn.
            if (int.Parse(this.Text) > MaxValue)
            {
                this.Text = MaxValue.ToString();
                this.Select(this.Text.Trim().Length, 0);
            }

            if (int.Parse(this.Text) >= MinValue && int.Parse(this.Text) <= MaxValue)
            {
                // Reformatting strips leading zeros, so "007" becomes "7". Setting Text raises
                // OnTextChanged again, and that pass has nothing left to change.
                this.Text = int.Parse(this.Text).ToString();
            }
        }

        /// <summary>
        /// フォーカスがなくなったときに呼ばれます
        /// </summary>
        protected override void OnLostFocus(RoutedEventArgs e)
        {
            base.OnLostFocus(e);
            if (IsNumeric(this.Text) && int.Parse(this.Text) < MinValue)
            {
                this.Text = MinValue.ToString();
            }
        }

        /// <summary>
        /// フォーカスを得た時に呼ばれます
        /// </summary>
        protected override void OnGotFocus(RoutedEventArgs e)
        {
            base.OnGotFocus(e);
            // Selecting all on focus means that typing replaces the whole value.
            if (Text.Length != 0)
            {
                SelectAll();
            }
        }

        /// <summary>
        /// 入力期前の入力文字列に対する処理  
        /// 数値と「-」のみのテキストボックスにする。
        /// </summary>
        /// <param name="e">KeyEventArgs e</param>
        protected override void OnPreviewTextInput(TextCompositionEventArgs e)
        {
            base.OnPreviewTextInput(e);
            Regex rx = null;
            rx = new Regex("[^0-9-]+");

            // テキストボックスが空で、入力された文字が「－」だったら
            if (Text.Length == 0 && e.Text == "-")
            {
                e.Handled = true;
                return;
            }

            string testVal = Text + e.Text;

            // Only digits and "-" are checked here. Where the minus sits is checked later, by the
            // parse.
            e.Handled = rx.IsMatch(testVal);
        }

        /// <summary>
        /// フォーカスがなくなる前の処理
        /// </summary>
        /// <param name="e"></param>
        protected override void OnPreviewLostKeyboardFocus(KeyboardFocusChangedEventArgs e)
        {
        }

        /// <summary>
        /// コンテキストメニュー表示を抑止する
        /// </summary>
        /// <param name="e"></param>
        protected override void OnContextMenuOpening(ContextMenuEventArgs e)
        {
            // Blocking the context menu also blocks pasting through the menu, which would skip the
            // Ctrl+V check.
            e.Handled = true;
        }

        /// <summary>
        /// ドラッグの抑止
        /// </summary>
        /// <param name="e"></param>
        protected override void OnDrop(DragEventArgs e)
        {
            e.Effects = DragDropEffects.None;
            e.Handled = true;
        }

        /// <summary>
        /// 編集後の文字列を返す
        /// </summary>
        /// <param name="input_value">入力値</param>
        /// <returns>編集後の文字列</returns>
        private string GetEditedText(string input_value)
        {
            // The text after the selection is kept, so a paste replaces only the selected
            // characters.
            int selectStart = this.SelectionStart;

            int selectEnd = selectStart + this.SelectionLength;

            string result = string.Empty;
            result += this.Text.Substring(0, selectStart);
            result += input_value;
            if (this.Text.Length >= selectEnd)
            {
                result += this.Text.Substring(selectEnd);
            }

            return result;
        }
        /// <summary>
        /// 入力可能か否かを判定する
        /// </summary>
        /// <param name="value">チェック対象</param>
        /// <returns>入力可否</returns>
        public bool InputCheck(string value)
        {
            bool result = false;

            if (this.IsNumeric(value) && this.RangeCheck(value))
            {
                result = true;
            }

            return result;
        }

        /// <summary>
        /// 数値か判定する
        /// </summary>
        private bool IsNumeric(string value)
        {
            bool result = false;

            int tmp;
            // 文字列の最後が改行コードの場合、TryParseのみだとtrueになるために判定ロジックを含める
            if (!value.Contains("\r") && int.TryParse(value, out tmp))
            {
                result = true;
            }

            return result;
        }

        /// <summary>
        /// 入力値の範囲をチェックする
        /// </summary>
        /// <param name="value">チェック対象</param>
        /// <returns>範囲内か否か</returns>
        private bool RangeCheck(string value)
        {
            bool result = true;

            // Convert.ToDecimal only runs after IsNumeric has passed, so it cannot throw on the
            // string.
            if (Convert.ToDecimal(value) > this.MaxValue)
            {
                result = false;
            }

            if (Convert.ToDecimal(value) < this.MinValue)
            {
                result = false;
            }

            return result;
        }
    }
}
