/*
 * Animates many colored dots wandering over a faint grid in a square window. The layout handler
 * sets the cell-to-pixel scale rPoint and a fresh bitmap. The constructor places every dot in the
 * middle cell and starts a 250 ms timer, and each tick has xPoint.setNextPosition move the dots
 * before they are redrawn into the bitmap shown by the picture box.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace cForm
{
    public partial class cForm : Form
    {
        /// <summary>
        /// The size limits are client-area pixels; SetMinMaxSize adds the border sizes to them.
        /// </summary>
        const int nPT = 10000, minHeight=100, minWidth=100, maxHeight=950, maxWidth=950;
        Color backColor = Color.FromArgb(255, 0, 0, 0);
        Pen greedPen = new Pen(Color.FromArgb(50, 0, 0, 255), 1), pen0 = new Pen(Color.FromArgb(255, 0, 0, 0), 1);
        SolidBrush br = new SolidBrush (Color.FromArgb(0,0,0,0));
        xPoint[] pt;
        public int NX, NY;
        Size rPointSet {
            set{
                // Example: a 550 by 550 client gives 0.002 * sqrt(605000), about 1.56 pixels per
                // cell.
                this.rPoint = 0.002*Math.Sqrt(value.Width * value.Height * 2);
            }
        }
        double rPoint;
        public double rPointGet{
            get{return rPoint;}
        }
        int borderHeight, borderWidth;
        Bitmap bmp;
        public cForm()
        {
            InitializeComponent();
            GetBordersGabarits();
            // Called directly so that rPoint and bmp exist before the dots are placed and the
            // timer starts drawing.
            cForm_Layout(null, null);
            SetMinMaxSize();
            NX = 5; NY = 5;
            pt = new xPoint[nPT];
            for (int a = 0;a<pt.Length;a++){
                // Dividing by 2 * rPoint gives the middle cell; passing 0 as both limits makes
                // rnd.Next return 0, so both step counters start at 0.
                pt[a] = new xPoint((int)(ClientSize.Width / (2 * rPoint)), (int)(ClientSize.Height / (2 * rPoint)), 0, 0);
            }
            mainTimer.Start();
        }
        private void cForm_Paint(object sender, PaintEventArgs e)
        {
            xRedraw();
        }
        private void cForm_Layout(object sender, LayoutEventArgs e)
        {
            if (ClientSize.Width <= 0 || ClientSize.Height <= 0) return;
            // Resizes the window so the client area becomes a square whose side is the mean of its
            // width and height, e.g. 557 by 543 becomes 550 by 550.
            this.Size = new Size((ClientSize.Width + ClientSize.Height) / 2 + borderWidth, (ClientSize.Width + ClientSize.Height) / 2 + borderHeight);
            rPointSet = ClientSize;
            if (bmp != null) bmp.Dispose();
            bmp = new Bitmap(ClientSize.Width, ClientSize.Height);
            mainPictureBox.Image = bmp;
            this.Invalidate(false);
        }
        private void mainTimer_Tick(object sender, EventArgs e)
        {
            xPoint.setNextPosition(this, pt);
            xRedraw();
        }
        private void xRedraw()
        {
            Graphics gr = Graphics.FromImage(bmp);
            gr.Clear(backColor);
            DrawGreed(gr);
            foreach (xPoint px in pt)
            {
                br.Color = px.xColor;
                // Each dot is a circle of radius rPoint centred on its cell position times rPoint.
                gr.FillEllipse(br,(float) (px.p.X*rPoint - rPoint), (float)(px.p.Y*rPoint - rPoint), (float)(2*rPoint), (float)(2*rPoint));
                pen0.Color = px.xColor;
                gr.DrawEllipse(pen0, (float)(px.p.X * rPoint - rPoint), (float)(px.p.Y * rPoint - rPoint), (float)(2 * rPoint), (float)(2 * rPoint));
            }
            gr.Dispose();
            mainPictureBox.Invalidate();
        }
        private void DrawGreed(Graphics gr)
        {
            float dx = this.ClientSize.Width / 25f, dy = this.ClientSize.Height / 25f;
            float width = this.ClientSize.Width, height = this.ClientSize.Height;
            // Lines fall every 1/25 of the client size, starting one step in from the edge.
            for (float y = dy; y < height; y += dy) gr.DrawLine(greedPen, 0, y, width, y);
            for (float x = dx; x < width; x += dx) gr.DrawLine(greedPen, x, 0, x, height);
        }
        private void GetBordersGabarits()
        {
            borderHeight = this.Height - this.ClientSize.Height;
            borderWidth = this.Width-this.ClientSize.Width;
        }
        private void SetMinMaxSize(){
            this.MinimumSize = new Size(minWidth + borderWidth, minHeight + borderHeight);
            this.MaximumSize = new Size(maxWidth + borderWidth, maxHeight + borderHeight);
        }
    }
}
