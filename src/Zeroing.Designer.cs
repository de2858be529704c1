namespace C4D_App
{
    partial class Zeroing
    {
        private System.ComponentModel.IContainer components = null;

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
            this.lbZeroing = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // lbZeroing
            // 
            this.lbZeroing.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lbZeroing.Location = new System.Drawing.Point(0, 0);
            this.lbZeroing.Name = "lbZeroing";
            this.lbZeroing.Size = new System.Drawing.Size(244, 61);
            this.lbZeroing.TabIndex = 0;
            this.lbZeroing.Text = "Zeroing the C4D Detector, please wait...";
            this.lbZeroing.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // Zeroing
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(244, 61);
            this.ControlBox = false;
            this.Controls.Add(this.lbZeroing);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "Zeroing";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "C4D App";
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Label lbZeroing;
    }
}
