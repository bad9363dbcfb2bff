/*
 * Hosts the simulation in an xForm00 window. The constructor links a Minolix00, its cargo, a
 * 300-entry Tracer00 and a FallControl. Each timer tick runs Demo01, and xRedraw paints the
 * zigzag, the cargo and the trace snapshots scaled by rPoint.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using winLibrary00;

namespace derivedForm
{
    public partial class dForm : xForm00
    {
        const int nTr = 300;
        FallControl fc;
        Minolix00 r;  // minolix
        Cargo00 c;
        Tracer00 tc;
        Pen rPen; // minolix
        Pen cPen;
        Pen ctrPen;
        SolidBrush cBr, ctrBr;
        public dForm(Color cKey, Color gKey)
            : base(cKey, gKey)
        {
            rPen = new Pen(Color.FromArgb(175, Color.Red));
            cPen = new Pen(Color.FromArgb(175, Color.Black));
            cBr = new SolidBrush(Color.FromArgb(100, 0, 0, 10));
            ctrPen = new Pen(Color.FromArgb(25, Color.Black));
            ctrBr = new SolidBrush(Color.FromArgb(10, 0, 0, 10));

            InitializeComponent();
            r = new Minolix00(15, 1, 1, 1, 50, 25, 50, 0, 1, 0.25f);
            c = new Cargo00(new Size(10, 10), new Point(10, 10), 700, 0);
            c.r = r;
            r.c = c;

            tc = new Tracer00(nTr, 1, 0);

            // With step still 0 this call leaves the height unchanged and only places the cargo on
            // the lower anchor, so FallControl starts from the cargo's actual position.
            r.rDown();
            r.Step = 1;
            fc = new FallControl(new PointF(c.Position.X, c.Position.Y),
                0.5f, 0, r, c,tc, 10,0);
        

            rTimer.Start();
        }
		public override void xRedraw()
		{
            int n, count = tc.q.Count;
            Graphics gr;
            gr = Graphics.FromImage(bmp);
			
            r.drawMinolix(gr, rPen,rPoint);
            c.drawCargo(gr,cPen,cBr,rPoint);

            // Reading xQueue exactly count times walks the whole trace once and resets the
            // tracer's enumerator to the oldest snapshot for the next redraw.
            for (n = 0; count > 0 && n < count; n++)
            {
                tc.xQueue.drawCargo(gr, ctrPen, ctrBr, rPoint);
            }

            gr.Dispose();
		}
        public override void Form_Layout(object sender, LayoutEventArgs e)
        {
            base.Form_Layout(sender, e);
        }
        private void rTimer_Tick(object sender, EventArgs e)
        {
            fc.Demo01();
            ClearBMP();
        }
    }
}
