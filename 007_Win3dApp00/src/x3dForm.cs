/*
 * Shows a spinning cube in a form derived from winLibrary00.xForm00. The constructor creates the
 * pens and a cube spanning 100 to 200 on each axis, then starts a timer. Each tick adds a
 * one-degree rotation about Z, Y and X to the cube's matrix, reprojects the vertices and calls
 * ClearBMP. xRedraw draws the current projection into the inherited bmp, scaled by rPoint. The
 * rotations carry no translation and the cube sits off the origin, so it sweeps around the origin
 * rather than turning in place.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Win3dApp00
{
    public class x3dForm : winLibrary00.xForm00 {
        private System.Windows.Forms.Timer cubeTimer;
        private Pen cPen;
        private Pen[] vPens;

        private Cube c;

        private Random rnd;

        /// <summary>
        /// The timer is added to this container, so disposing the container also disposes the
        /// timer.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
                // The pens are freed only on this path. InitializeComponent sets components, so it
                // is non-null once the constructor has run.
                cPen.Dispose();
                foreach (Pen p in vPens) p.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            this.cubeTimer = new System.Windows.Forms.Timer(this.components);
            this.SuspendLayout();
            // 
            // cubeTimer
            // 
            this.cubeTimer.Tick += new System.EventHandler(this.cubeTimer_Tick);
            // 
            // Form1
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(292, 273);
            this.Name = "x3dForm";
            this.Text = "Form1";
            this.Layout += new System.Windows.Forms.LayoutEventHandler(this.Form_Layout);
            this.ResumeLayout(false);

        }

        #endregion

        public x3dForm(Color cKey, Color gKey)
            : base(cKey, gKey)
        {
            rnd = new Random();

            #region Initialie a set of Pens.
            // Alpha 20 keeps the 64 overlapping lines faint.
            this.cPen = new Pen(Color.FromArgb(20, 0, 0, 0));

            #region Initializing of a Vertex Pen array.
            // Exactly eight pens, one for each vertex index used by DrawCube.
            this.vPens = new Pen[] {
            new Pen(Color.FromArgb(250, 250,   0,   0)),
            new Pen(Color.FromArgb(250,  50, 200,   0)),
            new Pen(Color.FromArgb(250, 100, 100,  50)),
            new Pen(Color.FromArgb(250, 100, 150,   0)),
            new Pen(Color.FromArgb(250,   0, 150, 100)),
            new Pen(Color.FromArgb(250,  50, 100, 100)),
            new Pen(Color.FromArgb(250,   0, 200,  50)),
            new Pen(Color.FromArgb(250,   0,   0, 250)) };
            #endregion Initializing of a Vertex Pen array.

            #endregion Initialie a set of Pens.

            // Must run before cubeTimer.Start, because it creates the timer.
            InitializeComponent();

            #region Initialization of Cube structure.
            this.c = new Cube(100f, 100f);
            #endregion Initialization of Cube structure.

            this.cubeTimer.Start();
        }

        #region Important and major procedure regarding redrawing a single BMP.
        /// <summary>
        /// Declare all of objects, parameters regarding this Form map.
        /// </summary>
        public override void xRedraw() {
            #region Initialization of gr Graphics.
            Graphics gr = Graphics.FromImage(bmp);
            #endregion

            #region Draw all of tans objects.
            this.c.DrawCube(gr, cPen, vPens, rPoint);
            #endregion

            gr.Dispose();
        }
        #endregion Important and major procedure regarding redrawing a single BMP.

        /// <summary>
        /// Listen an event when the layout has changed.
        /// </summary>
        public override void Form_Layout(object sender, LayoutEventArgs e) {
            base.Form_Layout(sender, e);
        }


        private void cubeTimer_Tick(object sender, EventArgs e)
        {
            // mWrk is reused as scratch for all three calls, and each rotation is applied after
            // those already held.
            this.c.mTr.RotateZ(this.c.mWrk, 1.0);
            this.c.mTr.RotateY(this.c.mWrk, 1.0);
            this.c.mTr.RotateX(this.c.mWrk, 1.0);
            this.c.Cube2dTransformation();

            ClearBMP();
        }
    }
}
