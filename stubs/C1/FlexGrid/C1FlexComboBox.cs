// Stand-in for ComponentOne C1.WPF.FlexGrid.C1FlexComboBox (C1.WPF.FlexGrid.4.dll): the grid's
// drop-down editor, a text box with a button that opens a list of DropDownItems; picking an
// item puts its text in the box and closes the list.
using System;
using System.Collections;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;

namespace C1.WPF.FlexGrid
{
    public class C1FlexComboBox : ContentControl
    {
        readonly TextBox _text = new TextBox { BorderThickness = new Thickness(0), VerticalContentAlignment = VerticalAlignment.Center };
        readonly ToggleButton _button = new ToggleButton { Content = "\u25BE", Width = 16, Focusable = false };
        readonly Popup _popup = new Popup { StaysOpen = false };
        readonly ListBox _list = new ListBox { MaxHeight = 240 };

        public C1FlexComboBox()
        {
            var dock = new DockPanel();
            DockPanel.SetDock(_button, Dock.Right);
            dock.Children.Add(_button);
            dock.Children.Add(_text);
            dock.Children.Add(_popup);
            _popup.Child = _list;
            _popup.PlacementTarget = this;
            _popup.Opened += (s, e) => { _list.MinWidth = ActualWidth; OnDroppedDownChanged(); };
            _popup.Closed += (s, e) => { _button.IsChecked = false; OnDroppedDownChanged(); };
            _button.Click += (s, e) => IsDroppedDown = _button.IsChecked == true;
            _list.SelectionChanged += (s, e) => { if (_list.SelectedItem != null) _text.Text = Convert.ToString(_list.SelectedItem); };
            _list.PreviewMouseLeftButtonUp += (s, e) => { if (_list.SelectedItem != null) IsDroppedDown = false; };
            _text.TextChanged += (s, e) => { if (TextChanged != null) TextChanged(this, EventArgs.Empty); };
            Content = dock;
            Focusable = true;
            GotKeyboardFocus += (s, e) => { if (e.NewFocus == this) _text.Focus(); };
        }

        /// <summary>The list shown in the drop-down.</summary>
        public ListBox ListBox { get { return _list; } }

        public IEnumerable DropDownItems
        {
            get { return _list.ItemsSource; }
            set { _list.ItemsSource = value; }
        }

        public bool IsDropDownEnabled
        {
            get { return _button.Visibility == Visibility.Visible; }
            set { _button.Visibility = value ? Visibility.Visible : Visibility.Collapsed; }
        }

        public bool IsDroppedDown
        {
            get { return _popup.IsOpen; }
            set
            {
                if (value && !IsDropDownEnabled) return;
                _popup.IsOpen = value;
                _button.IsChecked = value;
            }
        }

        public event EventHandler IsDroppedDownChanged;
        public event EventHandler TextChanged;

        protected virtual void OnDroppedDownChanged()
        {
            if (IsDroppedDownChanged != null) IsDroppedDownChanged(this, EventArgs.Empty);
        }

        public string Text
        {
            get { return _text.Text; }
            set { _text.Text = value; }
        }

        public bool IsReadOnly
        {
            get { return _text.IsReadOnly; }
            set { _text.IsReadOnly = value; }
        }

        public int SelectedIndex
        {
            get { return _list.SelectedIndex; }
            set { _list.SelectedIndex = value; }
        }

        public object SelectedItem
        {
            get { return _list.SelectedItem; }
            set { _list.SelectedItem = value; }
        }

        /// <summary>The text box the value is typed in.</summary>
        public TextBox TextBox { get { return _text; } }
    }
}
