/*
 * Restricts a WPF TextBox to a decimal number that must fall between MinValue and MaxValue when it
 * is checked, with at most DecimalDigit fraction digits. Typed characters are screened in
 * OnPreviewTextInput by a regex and by counts of '-' and '.'. Pastes are screened in
 * OnPreviewKeyDown: GetEditedText builds the text the paste would produce, and the same counts
 * plus InputCheck are run on it. After every change OnTextChanged rewrites the text: it drops a
 * misplaced minus, turns empty text into "0", clamps to the bounds and cuts extra fraction digits.
 * OnPreviewLostKeyboardFocus keeps focus in the box while InputCheck fails, and drop and the
 * context menu are turned off.
 */
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System;

namespace NorroBex.Modules.Tuning.Controls
{
    /// <summary>
    /// 数値入力用TextBox
    /// </summary>
    public class NumericTextBox : TextBox
    {

        #region 最大値(MaxValue)依存プロパティの定義
        /// <summary>
        /// 最大値(MaxValue)依存プロパティの定義
        /// </summary>
        public static readonly DependencyProperty MaxValueProperty =
            DependencyProperty.Register("MaxValue", typeof(decimal), typeof(NumericTextBox), new PropertyMetadata(0m));
        /// <summary>
        /// 最大値(MaxValue)プロパティのアクセサを定義
        /// </summary>
        public decimal MaxValue
        {
            // MaxValue defaults to 0m and has no change callback. Unless it is set, OnTextChanged
            // clamps any positive entry: typing "5" becomes "0".
            get { return (decimal)this.GetValue(MaxValueProperty); }
            set { this.SetValue(MaxValueProperty, value); }
        }
        #endregion

        #region 最小値(MinValue)依存プロパティの定義
        /// <summary>
        /// 最小値(MinValue)依存プロパティの定義
        /// </summary>
        public static readonly DependencyProperty MinValueProperty =
            DependencyProperty.Register("MinValue", typeof(decimal), typeof(NumericTextBox), new PropertyMetadata(0m));
        /// <summary>
        /// 最小値(MinValue)プロパティのアクセサを定義
        /// </summary>
        public decimal MinValue
        {
            // MinValue also defaults to 0m. OnTextChanged applies it only while the box lacks
            // keyboard focus. InputCheck applies it at all times, so it is checked on paste and
            // before focus leaves.
            get { return (decimal)this.GetValue(MinValueProperty); }
            set { this.SetValue(MinValueProperty, value); }
        }
        #endregion

        #region マイナス使用許可(MinusApproval)依存プロパティの定義
        /// <summary>
        /// マイナス使用許可(MinusApproval)依存プロパティの定義
        /// </summary>
        public static readonly DependencyProperty MinusApprovalProperty =
            DependencyProperty.Register("MinusApproval", typeof(bool), typeof(NumericTextBox), new PropertyMetadata(true));
        /// <summary>
        /// マイナス使用許可(MinusApproval)プロパティのアクセサを定義
        /// </summary>
        public bool MinusApproval
        {
            // Defaults to true. Only the OemMinus key and pasted text are checked against it;
            // OnPreviewTextInput allows one '-' whatever this flag says.
            get { return (bool)this.GetValue(MinusApprovalProperty); }
            set { this.SetValue(MinusApprovalProperty, value); }
        }
        #endregion

        #region 小数点以下の桁数(DecimalDigit)依存プロパティの定義
        /// <summary>
        /// 小数点以下の桁数(DecimalDigit)依存プロパティの定義
        /// </summary>
        public static readonly DependencyProperty DecimalDigitProperty =
            DependencyProperty.Register("DecimalDigit", typeof(int), typeof(NumericTextBox), new PropertyMetadata(0));
        /// <summary>
        /// 小数点以下の桁数(DecimalDigit)プロパティのアクセサを定義
        /// </summary>
        public int DecimalDigit
        {
            // A value of 0 takes '.' out of the characters OnPreviewTextInput accepts and rejects
            // any pasted '.'. A positive value is the number of fraction digits OnTextChanged
            // keeps.
            get { return (int)this.GetValue(DecimalDigitProperty); }
            set { this.SetValue(DecimalDigitProperty, value); }
        }
        #endregion

        #region キー入力制限処理
        // キー入力制限
        protected override void OnPreviewKeyDown(KeyEventArgs e)
        {
            // Space is always blocked here, and '-' when minus is not allowed. Ctrl+V and Shift+Insert
            // are checked in full against the text that would result from the paste.
            base.OnPreviewKeyDown(e);

            switch (e.Key)
            {
                // 半角スペース
                case Key.Space:
                    // スペースを無効
                    e.Handled = true;
                    break;

                // キャリッジリターン、バックスペース、デリートは許可
                case Key.Return:
                // These keys pass through; the text they change is still rewritten afterwards in
                // OnTextChanged.
                case Key.Back:
                case Key.Delete:
                    break;

                // OemMinus is the hyphen key on the main keyboard, and it is the only key this
                // switch checks against MinusApproval.
                case Key.OemMinus: //「-（ハイフン、マイナス記号）」
                    // マイナス記号を無効
                    if (!MinusApproval)
                    {
                        e.Handled = true;
                    }
                    break;

                // ペーストのみ個別処理
                case Key.Insert:
                // Both keys land here, but only V with Control held (other modifiers may also be
                // down) or Insert with exactly Shift counts as a paste. Plain V or Insert does
                // nothing here.
                case Key.V:
                    string checkChr = string.Empty;

                    // ペースト動作の場合
                    if ((e.Key == Key.V && (Keyboard.Modifiers & ModifierKeys.Control) == ModifierKeys.Control)
                        || (e.Key == Key.Insert && Keyboard.Modifiers == ModifierKeys.Shift))
                    {
                        // クリップボードデータをチェック
                        IDataObject iData = Clipboard.GetDataObject();
                        // If the clipboard has no text, checkChr stays empty. The checks below
                        // then run on the current text with the selection removed.
                        if (iData.GetDataPresent(DataFormats.Text))
                        {
                            // クリップボードデータを文字列へ変換
                            checkChr = (string)iData.GetData(DataFormats.Text);
                        }

                        // 編集後の値に置き換え
                        checkChr = GetEditedText(checkChr);

                        // 指定されていなければマイナス禁止(最大1つまで)
                        if (!MinusApproval)
                        {
                            // Example: text "12" with the caret at the end plus a pasted "-3"
                            // gives "12-3". With MinusApproval false, that single '-' is enough to
                            // reject the paste.
                            if (1 <= CountOf(checkChr, "-"))
                            {
                                e.Handled = true;
                                return;
                            }
                        }
                        else if (2 <= CountOf(checkChr, "-"))
                        {
                            // With minus allowed, one '-' anywhere passes this count. A result
                            // such as "12-3" is still rejected later, because InputCheck cannot
                            // parse it.
                            e.Handled = true;
                            return;
                        }

                        // 指定されていなければ少数点付きを禁止(最大1つまで)
                        if (DecimalDigit == 0)
                        {
                            // With DecimalDigit 0, any '.' in the resulting text rejects the
                            // paste.
                            if (1 <= CountOf(checkChr, "."))
                            {
                                e.Handled = true;
                                return;
                            }
                        }
                        else if (2 <= CountOf(checkChr, "."))
                        {
                            // With fraction digits allowed, a second '.' rejects the paste.
                            e.Handled = true;
                            return;
                        }

                        // 最大値・最小値チェック
                        if (!InputCheck(checkChr))
                        {
                            // The whole result must parse and lie within MinValue..MaxValue.
                            // Example: with MaxValue 100 and "0" selected, pasting "250" gives
                            // "250" and is refused. Marking the key handled stops the paste
                            // entirely.
                            e.Handled = true;
                        }
                    }
                    break;

                default:
                    break;
            }
        }
        #endregion

        #region ***
        // テキスト変更時
        protected override void OnTextChanged(TextChangedEventArgs e)
        {
            base.OnTextChanged(e);


            // Each assignment to Text below raises TextChanged again, so this method runs once
            // more on its own output. The partial entries "-", "." and "-." are left as they are,
            // since decimal.Parse below cannot read them.
            if (Text == "-" || Text == "." || Text == "-.")
            {
                return;
            }
            // マイナス記号の入力順番間違い処理
            else if ((0 < Text.Length) && (1 == CountOf(Text, "-")) && (!Text.StartsWith("-")))
            {
                // A single '-' that is not first is removed: "12-" becomes "12". Text with two '-'
                // does not take this branch.
                Text = Text.Replace("-", string.Empty);
                return;
            }

            // 空欄時の処理
            else if (Text.Length == 0)
            {
                // Clearing the box writes "0" and selects it, so the next keystroke replaces the
                // zero instead of appending to it.
                Text = "0";
                this.Focus();
                this.SelectAll();
                return;
            }

            // テキストボックスの値が最小値を下回っていたとき(入力中を除く)
            if (!IsKeyboardFocused && decimal.Parse(Text) < MinValue)
            {
                // The lower bound is skipped while typing, so with MinValue 10 the "5" typed on
                // the way to "50" is kept. Text set while the box is unfocused, such as "3",
                // becomes "10" with the caret at the end.
                Text = MinValue.ToString();
                this.Focus();
                Select(Text.Length, 0);
            }
            // テキストボックスの値が最大値を上回っていたとき
            if (decimal.Parse(Text) > MaxValue)
            {
                // The upper bound applies even while typing: with MaxValue 100, typing "150"
                // becomes "100".
                Text = MaxValue.ToString();
                this.Focus();
                Select(Text.Length, 0);
            }

            // テキストボックスの値が最小値以上かつ最大値以下のとき、桁数処理を行う
            if (decimal.Parse(Text) >= MinValue && decimal.Parse(Text) <= MaxValue && !Text.EndsWith("."))
            {
                // Text ending in '.' is skipped so "12." can wait for its fraction. Text without a
                // '.' goes through double.Parse(...).ToString(), which drops leading zeros: "007"
                // becomes "7".
                if (0 <= Text.IndexOf(".")) // 小数点付き
                {
                    // 小数点付きの値をテキストボックスにセット
                    if (DecimalDigit < Text.Length - Text.IndexOf(".") - 1)
                    {
                        // Example: DecimalDigit 2 and "3.14159". The '.' is at index 1 with 5
                        // digits after it, so Substring(0, 1 + 2 + 1) keeps "3.14".
                        Text = Text.Substring(0, Text.IndexOf(".") + DecimalDigit + 1);
                    }
                }
                else
                {
                    // 整数値をテキストボックスにセット
                    Text = double.Parse(Text).ToString();
                }
            }
        }

        // フォーカスロスト
        protected override void OnLostFocus(RoutedEventArgs e)
        {
            // Nothing is added to the base behaviour.
            base.OnLostFocus(e);
        }

        // フォーカス
        protected override void OnGotFocus(RoutedEventArgs e)
        {
            base.OnGotFocus(e);

            // Non-empty text is selected whole on focus, so typing replaces it rather than
            // extending it.
            if (0 < Text.Length)
            {
                this.Focus();
                this.SelectAll();
            }
        }
        #endregion

        /// <summary>
        /// キー入力による文字入力をハンドルしてイベント検出
        /// </summary>
        /// <param name="e">イベントパラメーターを得る。</param>
        protected override void OnPreviewTextInput(TextCompositionEventArgs e)
        {
            base.OnPreviewTextInput(e);

            Regex regex = null;
            // The regex matches any run of characters outside the allowed set, so a match means
            // the input is refused. With DecimalDigit 0 only digits and '-' are allowed; otherwise
            // '.' is added.
            if (DecimalDigit == 0)
            {
                regex = new Regex("[^0-9-]+");
            }
            else
            {
                regex = new Regex("[^0-9.-]+");
            }

            // 一文字目にマイナス禁止
            if (Text.Length == 0 && e.Text == "-")
            {
                // This test and those below use the current Text, not the text left after the
                // selection is replaced.
                e.Handled = true;
                return;
            }

            // 入力値取得
            string inputText = Text + e.Text;

            // 文字チェック
            e.Handled = regex.IsMatch(inputText);

            // マイナス記号は最大1つまで
            if (1 < CountOf(inputText, "-"))
            {
                // The new text is appended to the whole current text, so with "0" selected, typing
                // '-' is tested as "0-", passes, and leaves "-" in the box.
                e.Handled = true;
                return;
            }

            // 小数点付きは最大1つまで
            if (1 < CountOf(inputText, "."))
            {
                // A second '.' is refused here. When DecimalDigit is 0, the regex above has
                // already refused any '.'.
                e.Handled = true;
                return;
            }
        }

        /// <summary>
        /// フォーカスに失われる直前にイベントを検知
        /// </summary>
        /// <param name="e">イベントパラメーターを得る。</param>
        protected override void OnPreviewLostKeyboardFocus(KeyboardFocusChangedEventArgs e)
        {
            base.OnPreviewLostKeyboardFocus(e);

            string inputText = string.Empty;

            // テキストボックスのテキストを入力値に設定
            inputText = ((TextBox)e.OldFocus).Text;

            // フォーカスが外れる直前、値をチェック
            if (!InputCheck(inputText))
            {
                // 選択範囲取得
                ((TextBox)e.OldFocus).SelectAll();

                // Handling this event cancels the focus change: the text stays selected until it
                // parses and lies within the bounds. This is where leftover entries such as "-" or
                // "." are stopped.
                e.Handled = true;
                return;
            }
        }

        /// <summary>
        /// コンテキストメニューの表示要求時に発生します。
        /// </summary>
        /// <param name="e">イベントパラメーターを得る。</param>
        protected override void OnContextMenuOpening(ContextMenuEventArgs e)
        {
            // このテキストボックスのみ右クリック無効
            e.Handled = true;
            // Handling the event keeps the context menu from opening, so it offers no Cut, Copy or
            // Paste.
            return;
        }

        // ドロップ処理無効
        protected override void OnDrop(DragEventArgs e)
        {
            // ドロップ無効
            e.Effects = DragDropEffects.None;
            // Dropped data is refused with no drag effect, so dragged text does not enter the box.
            e.Handled = true;
        }

        /// <summary>
        /// 文字列の出現回数をカウント
        /// </summary>
        /// <param name="target">カウント対象文字列</param>
        /// <param name="strArray">調査文字列</param>
        /// <returns>個数</returns>
        public static int CountOf(string target, params string[] strArray)
        {
            // カウント用
            int count = 0;

            // 文字列の数だけループ
            foreach (string str in strArray)
            {
                // 最初の文字数取得
                int index = target.IndexOf(str, 0);

                // 該当文字のカウント数をカウント
                while (index != -1)
                {
                    // The search resumes after the end of each match, so matches never overlap:
                    // "aaa" searched for "aa" counts 1. The counts for all strings in strArray are
                    // added together.
                    count++;
                    index = target.IndexOf(str, index + str.Length);
                }
            }

            return count;
        }

        /// <summary>
        /// 入力された値から編集後の値を取得
        /// </summary>
        /// <param name="input_value"></param>
        /// <returns></returns>
        private string GetEditedText(string input_value)
        {
            // 選択範囲開始位置、選択範囲の終点
            int selectStart = this.SelectionStart;
            // The result is the text before the selection, then the pasted text, then the text
            // after it. Example: "1234" with start 1 and length 2 plus "9" gives "1" + "9" + "4" =
            // "194".
            int selectEnd = selectStart + this.SelectionLength;

            // 編集後の文字を生成
            string editedText = string.Empty;
            editedText += this.Text.Substring(0, selectStart);
            editedText += input_value;
            // If the selection end lies past the text, nothing from after the selection is added.
            editedText += this.Text.Length < selectEnd ? "" : this.Text.Substring(selectEnd);

            return editedText;
        }

        /// <summary>
        /// 最大値を設定
        /// </summary>
        /// <param name="max">最大値</param>
        public void SetMaxValue(decimal max)
        {
            // Has the same effect as assigning MaxValue; the current text is only re-clamped on
            // its next change.
            this.MaxValue = max;
        }

        /// <summary>
        /// 最小値を設定
        /// </summary>
        /// <param name="min">最小値</param>
        public void SetMinValue(decimal min)
        {
            // Has the same effect as assigning MinValue; nothing is re-checked until the text
            // changes or focus leaves.
            this.MinValue = min;
        }

        /// <summary>
        /// 入力値チェック
        /// </summary>
        /// <param name="value">入力値</param>
        /// <returns>true：OK false:NG</returns>
        public bool InputCheck(string value)
        {
            // 戻り値
            bool ret = false;

            // 数値であることをチェック
            if (IsNumeric(value))
            {
                // 範囲内に収まっていることをチェック
                if (RangeCheck(value))
                {
                    // RangeCheck runs only after IsNumeric has proved the value parses, so its
                    // decimal.Parse calls never see unreadable text.
                    ret = true;
                }
            }

            return ret;
        }

        /// <summary>
        /// 数値が入力されていることをチェック
        /// </summary>
        /// <param name="value">入力値</param>
        /// <returns>true：OK false:NG</returns>
        private bool IsNumeric(string value)
        {
            // 戻り値
            bool ret = false;

            decimal number;
            // Text containing '\r' is refused even if the rest would parse. decimal.TryParse uses
            // the current culture here, so its group separators and surrounding white space are
            // accepted.
            if (!value.Contains("\r") && decimal.TryParse(value, out number))
            {
                ret = true;
            }

            return ret;
        }

        /// <summary>
        /// 数値が範囲内であることをチェック
        /// </summary>
        /// <param name="value">入力値</param>
        /// <returns>true：OK false:NG</returns>
        private bool RangeCheck(string value)
        {
            // 戻り値
            bool ret = true;

            // 最大値チェック
            if (MaxValue < decimal.Parse(value))
            {
                // Both bounds are inclusive: a value equal to MaxValue or MinValue passes.
                ret = false;
            }

            // 最小値チェック
            if (decimal.Parse(value) < MinValue)
            {
                ret = false;
            }

            return ret;
        }
    }
}
