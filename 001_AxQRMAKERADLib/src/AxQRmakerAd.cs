/*
 * Hosts the QR code control in a Windows Forms window: the constructor creates the control object
 * and its event helper, and each property and Refresh go through Ocx to reach that object. OnPaint
 * draws the object's Picture, so a property change shows only after Refresh or another repaint.
 * Dispose drops both objects; after that every property throws InvalidActiveXStateException and
 * painting draws nothing.
 */
namespace AxQRMAKERADLib
{
    using System.ComponentModel;
    using System.Runtime.InteropServices;
    using System.Drawing;
    using System.Windows.Forms;

    /// <summary>
    /// Windows Forms host of the QRmakerAd control. There is no COM here: in place of the ActiveX
    /// instance the host creates the QRmakerAd stand-in object and paints its picture.
    /// </summary>
    [DesignTimeVisible(true)]
    public class AxQRmakerAd : Control, ISupportInitialize
    {
        /// <summary>
        /// Set once in the constructor and cleared only in Dispose; every member reads it through
        /// Ocx, so a null here means the host has been disposed.
        /// </summary>
        private QRMAKERADLib._DQRmakerAd ocx;

        /// <summary>
        /// Kept only while the host lives; DetachSink drops the reference on Dispose.
        /// </summary>
        private AxQRmakerAdEventMulticaster eventMulticaster;

        public AxQRmakerAd()
        {
            // The control object must exist before anything else runs, because OnPaint and every
            // property depend on it.
            this.AttachInterfaces();
            this.CreateSink();
        }

        /// <summary>
        /// Persisted control state from the designer resources; null when none was saved.
        /// </summary>
        [Browsable(false)]
        public AxHost.State OcxState { get; set; }

        [DispId(1)]
        public virtual string InputData
        {
            get { return this.Ocx("InputData", AxHost.ActiveXInvokeKind.PropertyGet).InputData; }
            set { this.Ocx("InputData", AxHost.ActiveXInvokeKind.PropertySet).InputData = value; }
        }

        [DispId(2)]
        public virtual short CellUnit
        {
            get { return this.Ocx("CellUnit", AxHost.ActiveXInvokeKind.PropertyGet).CellUnit; }
            set { this.Ocx("CellUnit", AxHost.ActiveXInvokeKind.PropertySet).CellUnit = value; }
        }

        [DispId(3)]
        public virtual short CellPitch
        {
            get { return this.Ocx("CellPitch", AxHost.ActiveXInvokeKind.PropertyGet).CellPitch; }
            set { this.Ocx("CellPitch", AxHost.ActiveXInvokeKind.PropertySet).CellPitch = value; }
        }

        [DispId(4)]
        public virtual short CellAdjust
        {
            get { return this.Ocx("CellAdjust", AxHost.ActiveXInvokeKind.PropertyGet).CellAdjust; }
            set { this.Ocx("CellAdjust", AxHost.ActiveXInvokeKind.PropertySet).CellAdjust = value; }
        }

        [DispId(5)]
        public virtual short QuietZone
        {
            get { return this.Ocx("QuietZone", AxHost.ActiveXInvokeKind.PropertyGet).QuietZone; }
            set { this.Ocx("QuietZone", AxHost.ActiveXInvokeKind.PropertySet).QuietZone = value; }
        }

        [DispId(6)]
        public virtual Image Picture
        {
            get { return (Image)this.Ocx("Picture", AxHost.ActiveXInvokeKind.PropertyGet).Picture; }
        }

        /// <summary>
        /// Has the control draw its code again, then repaints the host.
        /// </summary>
        public new virtual void Refresh()
        {
            // The control draws its code first; base.Refresh then invalidates and repaints the
            // host at once, so OnPaint picks up the new Picture.
            this.Ocx("Refresh", AxHost.ActiveXInvokeKind.MethodInvoke).Refresh();
            base.Refresh();
        }

        /// <summary>
        /// Designer code calls BeginInit and EndInit around its property setup; both do nothing
        /// here, so each property set reaches the control at once.
        /// </summary>
        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            // Skipping the draw after Dispose keeps Picture from throwing through Ocx during a
            // late paint.
            if (this.ocx != null)
            {
                // The code is drawn square at the top-left corner: a 200x120 client area gives a
                // 120x120 image, and the 80-pixel strip on the right is not drawn by this method.
                int side = System.Math.Min(this.ClientSize.Width, this.ClientSize.Height);
                e.Graphics.DrawImage(this.Picture, 0, 0, side, side);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // The event helper and the control object are released before the base Control
                // dispose.
                this.DetachSink();
                this.ocx = null;
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The name and kind are used only for the exception message, so a failure shows which
        /// member was called after Dispose.
        /// </summary>
        private QRMAKERADLib._DQRmakerAd Ocx(string name, AxHost.ActiveXInvokeKind kind)
        {
            if (this.ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException(name, kind);
            }
            return this.ocx;
        }

        private void AttachInterfaces()
        {
            this.ocx = new QRmakerAd.QRmakerAdCtrl();
        }

        private void CreateSink()
        {
            this.eventMulticaster = new AxQRmakerAdEventMulticaster(this);
        }

        private void DetachSink()
        {
            this.eventMulticaster = null;
        }
    }
}
