namespace derivedForm
{
    partial class dForm
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
                rPen.Dispose();
                cPen.Dispose();
                ctrPen.Dispose();
                cBr.Dispose();
                ctrBr.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.rTimer = new System.Windows.Forms.Timer(this.components);
            this.SuspendLayout();
            // 
            // rTimer
            // 
            this.rTimer.Tick += new System.EventHandler(this.rTimer_Tick);
            // 
            // dForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(292, 273);
            this.Name = "dForm";
            this.Text = "dForm";
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Timer rTimer;
    }
}
