/*
 * Animates 100 circles random-walking over a faint grid in a picture box. Points sit on an integer
 * lattice whose step, rPoint, follows the client size. The layout handler squares the client,
 * recomputes rPoint and reallocates the backing bitmap. Each timer tick moves every point by at
 * most one lattice step per axis, then redraws the scene into the bitmap. The constructor measures
 * the borders and runs layout before placing points, because both depend on them.
 */
using System;
using System.Drawing;
using System.Windows.Forms;


namespace bForm00
{
    public partial class bForm00 : Form
    {
        /// <summary>
        /// The limits apply to the client area; SetMinMaxSize adds the border thickness to turn
        /// them into window sizes.
        /// </summary>
        const int nPT = 100;
        const int minHeight = 100;
        const int minWidth = 100;
        const int maxHeight = 950;
        const int maxWidth = 950;
        PictureBox mainPictureBox;
        Color backColor;
        Pen greedPen;
        Pen pen0;
        Random rnd;
        Point[] pt;
        public double rPoint;
        int borderHeight, borderWidth;
        Bitmap bmp;
        Timer mainTimer;








        /// <summary>
        /// расчёт границ формы 
        /// </summary>
        private void GetBordersGabarits()
        {
            // Window size minus client size gives the thickness of the frame and title bar, which
            // the layout handler adds back when resizing.
            borderHeight = this.Height - this.ClientSize.Height; //граница окна по высоте
            borderWidth = this.Width - this.ClientSize.Width; // граница окна по ширине
        }

        /// <summary>
        /// учесть границу окна
        /// </summary>
        private void SetMinMaxSize()
        {
            MinimumSize = new Size(minWidth + borderWidth, minHeight + borderHeight);
            MaximumSize = new Size(maxWidth + borderWidth, maxHeight + borderHeight);
        }






        /// <summary>
        /// конструктор формы
        /// </summary>
        public bForm00()
        {
            rnd = new Random();
            backColor = Color.FromArgb(75, Color.Yellow);
            greedPen = new Pen(Color.FromArgb(25, Color.Blue), 1);
            pen0 = new Pen(Color.FromArgb(75, Color.Red), 10);
            InitializeComponent();
            GetBordersGabarits();
            // Called directly so that rPoint and bmp exist before the points below are placed,
            // since placement divides by rPoint.
            bForm00_Layout(null, null);
            SetMinMaxSize();

            // инициализация точек
            pt = new Point[nPT];
            for (int i = 0; i < pt.Length; i++)
            {
                // Every point starts at the lattice centre: with a 500x500 client rPoint is about
                // 7.07, so 500/14.14 gives 35, drawn near pixel 247.
                pt[i] = new Point((int)(ClientSize.Width / (2 * rPoint)), (int)(ClientSize.Height / (2 * rPoint)));
            }
            mainTimer.Start();
        }

        private Size rPointSet
            {
            set
                {
                // sqrt(2*W*H) is the diagonal of a square client, so rPoint is one hundredth of
                // it: a 500x500 client gives about 7.07 pixels.
                this.rPoint = Math.Sqrt(2 * value.Width * value.Height) / 100;
                }
            }

        private double rPointGet { get { return rPoint; } }


        private void bForm00_Paint(object sender, PaintEventArgs e)
        {
            xRedraw();
        }

        /// <summary>
        /// рисуем сетку
        /// </summary>
        /// <param name="gr"></param>
        void DrawGreed(Graphics gr)
        {
            float dx = ClientSize.Width / 25f; //в горизонтали разбиваем рисунок
            float dy = ClientSize.Height / 25f; //в вертикали разбиваем рисунок

            float wt = ClientSize.Width;
            float ht = ClientSize.Height;

            // горизонтальные линии
            for (float y = dy; y < ht; y += dy)
            {
                gr.DrawLine(greedPen, 0, y, wt, y);
            }

            // вертикальные линии
            for (float x = dx; x < wt; x += dx)
            {
                gr.DrawLine(greedPen, x, 0, x, ht);
            }
        }

        /// <summary>
        /// перерисовка экрана
        /// </summary>
        void xRedraw()
        {
            // All drawing goes into bmp; invalidating the picture box makes it repaint that image.
            Graphics gr = Graphics.FromImage(bmp);
            gr.Clear(backColor);

            // перерисовать сетку
            DrawGreed(gr);

            // перерисовать точки
            foreach (Point p in pt)
            {
                // Lattice point p maps to pixel centre p*rPoint, and the circle has radius rPoint
                // around that centre.
                gr.DrawEllipse(pen0, (float)(p.X*rPoint-rPoint), (float)(p.Y*rPoint-rPoint), (float)(2 * rPoint), (float)(2 * rPoint));
            }

            gr.Dispose();
            mainPictureBox.Invalidate();
        }

        private void bForm00_Layout(object sender, LayoutEventArgs e)
        {
            // A minimized window reports zero client size, and a zero-sized Bitmap cannot be
            // created.
            if (ClientSize.Width <= 0 || ClientSize.Height <= 0) return;
            // Both sides become the average of width and height plus the border, so a 569x538
            // client becomes 553x553.
            Size = new Size((this.ClientSize.Width + this.ClientSize.Height) / 2 + borderWidth, (this.ClientSize.Width + this.ClientSize.Height) / 2 + borderHeight);
            rPointSet = ClientSize;
            if (bmp != null) bmp.Dispose();
            bmp = new Bitmap(ClientSize.Width, ClientSize.Height);
            mainPictureBox.Image = bmp;
            this.Invalidate(false);
        }

        /// <summary>
        /// метод определиет следующую позицию для точек
        /// </summary>
        void setNextPosition()
        {
            for (int i = 0; i < pt.Length; i++)
            {
                bool flag;
                // Up to ten tries of a random step of -1, 0 or +1; the first one that keeps the
                // pixel position inside the client width is applied, otherwise X stays unchanged.
                for (int n = 0; n < 10; n++)
                {
                    int dx = rnd.Next(-1, 2);
                    float x = (float)((pt[i].X + dx)*rPoint);
                    flag = x >= 0 && x <= ClientSize.Width;
                    if (flag)
                    {
                        pt[i].X += dx;
                        break;
                    }
                }

                for (int n = 0; n < 10; n++)
                {
                    int dy = rnd.Next(-1, 2);
                    float y = (float)((pt[i].Y + dy)*rPoint);
                    flag = y >= 0 && y <= ClientSize.Height;

                    if (flag)
                    {
                        pt[i].Y += dy;
                        break;
                    }
                }
            }
        }

        private void mainTimer_Tick(object sender, EventArgs e)
        {
            // Positions are moved first and then redrawn, so each frame shows the new positions.
            setNextPosition();
            xRedraw();
        }
    }
}
