// Stand-in for Xceed AvalonDock (Xceed.Wpf.AvalonDock.Controls): the control that shows a part of
// the layout (a row of title buttons and the shown content) and the floating window controls.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Xceed.Wpf.AvalonDock.Layout;

namespace Xceed.Wpf.AvalonDock.Controls
{
    /// <summary>
    /// Shows the contents under its Model one at a time: the manager's active content when it is
    /// here, else the one already shown, else the last one. Each title button activates its
    /// content; beside it are a float (or dock) button and a close button, which hides an
    /// anchorable as AvalonDock's close button does.
    /// </summary>
    public class LayoutPanelControl : DockPanel
    {
        private readonly DockingManager _manager;
        private readonly bool _floating;
        private readonly WrapPanel _headers = new WrapPanel();
        private readonly ContentPresenter _presenter = new ContentPresenter();

        internal LayoutPanelControl(DockingManager manager, bool floating)
        {
            _manager = manager;
            _floating = floating;
            SetDock(_headers, System.Windows.Controls.Dock.Top);
            Children.Add(_headers);
            Children.Add(_presenter);
        }

        public ILayoutElement Model { get; internal set; }

        internal LayoutContent Shown { get; private set; }

        private List<LayoutContent> Contents()
        {
            if (Model == null)
            {
                return new List<LayoutContent>();
            }
            return Model.Descendents().OfType<LayoutContent>().Where(c => c.Content != null).ToList();
        }

        internal void Release()
        {
            if (_presenter.Content != null && !Contents().Any(c => c.Content == _presenter.Content))
            {
                _presenter.Content = null;
            }
        }

        internal void Refresh()
        {
            var contents = Contents();
            Shown = contents.FirstOrDefault(c => c.Content == _manager.ActiveContent)
                ?? contents.FirstOrDefault(c => c.Content == _presenter.Content)
                ?? contents.LastOrDefault();
            _presenter.Content = Shown == null ? null : Shown.Content;
            _headers.Children.Clear();
            foreach (var content in contents)
            {
                _headers.Children.Add(Header(content));
            }
        }

        private UIElement Header(LayoutContent content)
        {
            var header = new StackPanel { Orientation = Orientation.Horizontal, Margin = new Thickness(0, 0, 4, 0) };
            var title = new Button { Content = content.Title ?? string.Empty, FontWeight = content == Shown ? FontWeights.Bold : FontWeights.Normal };
            title.Click += (s, e) => content.IsActive = true;
            header.Children.Add(title);
            var anchorable = content as LayoutAnchorable;
            if (anchorable != null)
            {
                var move = new Button { Content = _floating ? "Dock" : "Float" };
                move.Click += (s, e) =>
                {
                    if (_floating) anchorable.Dock();
                    else anchorable.Float();
                };
                header.Children.Add(move);
            }
            var close = new Button { Content = "\u00d7" };
            close.Click += (s, e) =>
            {
                if (anchorable != null) anchorable.Hide();
                else content.Close();
            };
            header.Children.Add(close);
            return header;
        }
    }

    /// <summary>A window that shows one floating window of the layout (its Model).</summary>
    public abstract class LayoutFloatingWindowControl : Window
    {
        private bool _closingInternally;

        protected LayoutFloatingWindowControl(ILayoutElement model, DockingManager manager)
        {
            Model = model;
            Panel = new LayoutPanelControl(manager, true) { Model = model };
            Content = Panel;
            Width = 640;
            Height = 480;
            ShowInTaskbar = false;
            var owner = GetWindow(manager);
            if (owner != null && owner.IsVisible)
            {
                Owner = owner;
                WindowStartupLocation = WindowStartupLocation.CenterOwner;
            }
        }

        public ILayoutElement Model { get; private set; }

        internal LayoutPanelControl Panel { get; private set; }

        internal void CloseInternal()
        {
            _closingInternally = true;
            Panel.Model = null;
            Panel.Release();
            Close();
        }

        /// <summary>
        /// Closing the window by hand hides the anchorables it holds; the window goes when the
        /// layout no longer holds it.
        /// </summary>
        protected override void OnClosing(CancelEventArgs e)
        {
            base.OnClosing(e);
            if (_closingInternally || e.Cancel)
            {
                return;
            }
            // The hiding runs after this close has been refused, since the window cannot be
            // closed again while it is closing.
            e.Cancel = true;
            Dispatcher.BeginInvoke(new Action(() =>
            {
                foreach (var anchorable in Model.Descendents().OfType<LayoutAnchorable>().ToList())
                {
                    anchorable.Hide();
                }
            }));
        }
    }

    public class LayoutAnchorableFloatingWindowControl : LayoutFloatingWindowControl
    {
        internal LayoutAnchorableFloatingWindowControl(LayoutAnchorableFloatingWindow model, DockingManager manager)
            : base(model, manager)
        {
        }
    }
}
