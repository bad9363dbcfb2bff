/*
 * Shows a bitmap in a picture box that fills a resizable form with a square client area. On every
 * layout pass, the form snaps its client area to a square. It then replaces the bitmap at the new
 * client size and redraws it in order: background color, a grid of about 25 by 25 cells, then the
 * overridable xRedraw. rPoint is recomputed from the client size in the same pass.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using winLibrary00;

namespace winLibrary00
{
    public class xForm00 : Form
    {
        /// <summary>
        /// Leaves gridPen, the picture box and the size limits unset; only the two-color
        /// constructor builds them.
        /// </summary>
        public xForm00() { }

        //--------------family--------------------public xForm00(Color xBC, Color xPC)
        public xForm00(Color xBC, Color xPC)
        {
            xBackColor = xBC;
            xPenColor = xPC;
            gridPen = new Pen(xPenColor, 1);

            InitializeComponent();
            // The border is the outer size minus the client size after the designer's 292x273
            // client is applied. It turns the client limits below into outer-size limits.
            borderSize = new Size(Size.Width - ClientSize.Width,
                Size.Height - ClientSize.Height);
            // Each client side is kept between 100 and 950 pixels.
            MaximumSize = new Size(950 + borderSize.Width,950 + borderSize.Height);
            MinimumSize = new Size(100 + borderSize.Width,100 + borderSize.Height);
        }
        //--------------family-end----------------------public xForm00(Color xBC, Color xPC)

        //--------------family--------------------public void ClearBMP()
        public void ClearBMP()
        {
            Graphics g = Graphics.FromImage(bmp);
            // Clearing comes first, then the grid, then xRedraw, so subclass drawing lies on top
            // of the grid.
            g.Clear(xBackColor);
            g.Dispose();
            SetGrid();
            xRedraw();
            // The picture box already holds bmp (Form_Layout hands it over); it is only repainted.
            xPictureBox.Invalidate();
        }
        //--------------family-end----------------------public void ClearBMP()

        //--------------family--------------------public void SetGrid()
        public void SetGrid()
        {
            Graphics g = Graphics.FromImage(bmp);

            // For example, a 500-pixel width gives xDelta 20 and vertical lines at 0, 20, … 480.
            float x, xDelta = ClientSize.Width / 25f, // these values define the density of the grid
                y, yDelta = ClientSize.Height / 25f,
                xMax = ClientSize.Width, yMax = ClientSize.Height;

            for(x = 0; x < xMax; x += xDelta) g.DrawLine(gridPen, x, 0, x, yMax);
            for(y = 0; y < yMax; y += yDelta) g.DrawLine(gridPen, 0, y, xMax, y);

            g.Dispose();
        }
        //--------------family-end----------------------public void SetGrid()

        //--------------family--------------------rPToolSet
        private Size rPointSet { set { rPoint = Math.Sqrt(2d*value.Width*value.Height)*0.002; } }
        //--------------family-end------------------rPToolSet

        public virtual void xRedraw() { }//family

        //--------------family--------------------Form_Layout
        public virtual void Form_Layout(object sender, LayoutEventArgs e)
        {
            // The client sides are averaged: 400x600 becomes 500, and with the border added the
            // client becomes 500x500.
            Size = new Size((ClientSize.Width + ClientSize.Height)/2 + borderSize.Width,
                (ClientSize.Width + ClientSize.Height)/2 + borderSize.Height);
            //non '0' condition..........is part of a hack around an l.e event bug
            if(ClientSize.Width > 0 && ClientSize.Height > 0)
            {
                // rPoint is sqrt(2·w·h)·0.002; for 500x500 that is sqrt(500000)·0.002 ≈ 1.414.
                rPointSet = ClientSize ;
                // The old bitmap is released before a new one matching the client size is made and
                // handed to the picture box.
                if (bmp != null) bmp.Dispose();
                bmp = new Bitmap(ClientSize.Width,ClientSize.Height);
                xPictureBox.Image = bmp;
                ClearBMP();
            }
        }
        //--------------family-end------------------Form_Layout

        //--------------family--------------------Dispose
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            // The form owns the pen and the bitmap, so it releases them with its components.
            if (disposing && gridPen != null) gridPen.Dispose();
            if (disposing && bmp != null) bmp.Dispose();
            base.Dispose(disposing);
        }
        //--------------family-end--------------------Dispose

        //--------------family--------------------InitializeComponent
        private void InitializeComponent()
        {
            xPictureBox = new PictureBox();
            ((ISupportInitialize)(xPictureBox)).BeginInit();
            this.SuspendLayout();
            // 
            // xPictureBox
            // 
            xPictureBox.Dock = DockStyle.Fill;
            xPictureBox.Location = new System.Drawing.Point(0, 0);
            xPictureBox.Name = "xFpictureBox";
            xPictureBox.Size = new System.Drawing.Size(292, 273);
            xPictureBox.TabIndex = 0;
            xPictureBox.TabStop = false;
            // 
            // xForm00
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(292, 273);
            this.Controls.Add(this.xPictureBox);
            this.Name = "xForm00";
            Layout += Form_Layout;
            ((System.ComponentModel.ISupportInitialize)(this.xPictureBox)).EndInit();
            this.ResumeLayout(false);
        }
        //--------------family-end--------------------InitializeComponent

        private System.ComponentModel.IContainer components = null;
        private PictureBox xPictureBox;
        public double rPoint;//needed for the erasure of dots
        private System.Drawing.Size borderSize;
        /// <summary>
        /// This field is replaced on every layout pass, so outside code should read it afresh
        /// rather than keep it.
        /// </summary>
        public System.Drawing.Bitmap bmp;
        private System.Drawing.Color xBackColor;
        private System.Drawing.Color xPenColor;
        private System.Drawing.Pen gridPen;
    }
}
