namespace NorroBex.Modules.ProductInfo.Control
{
    partial class QRCodeControl
    {
        private System.ComponentModel.IContainer components = null;

        private AxQRMAKERADLib.AxQRmakerAd axQRmakerAd;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(QRCodeControl));
            this.axQRmakerAd = new AxQRMAKERADLib.AxQRmakerAd();
            ((System.ComponentModel.ISupportInitialize)(this.axQRmakerAd)).BeginInit();
            this.SuspendLayout();
            // 
            // axQRmakerAd
            // 
            this.axQRmakerAd.Enabled = true;
            this.axQRmakerAd.Location = new System.Drawing.Point(0, 0);
            this.axQRmakerAd.Name = "axQRmakerAd";
            this.axQRmakerAd.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("axQRmakerAd.OcxState")));
            this.axQRmakerAd.Size = new System.Drawing.Size(266, 230);
            this.axQRmakerAd.TabIndex = 0;
            // 
            // QRCodeControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.axQRmakerAd);
            this.Name = "QRCodeControl";
            this.Size = new System.Drawing.Size(192, 192);
            ((System.ComponentModel.ISupportInitialize)(this.axQRmakerAd)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
