/*
 * Models a zigzag of N segments between two anchors inside a box of constant area, so a taller box
 * is narrower. The constructor lays out the nodes. rDown changes the height by step in the
 * direction of rDirection, rebuilds the nodes and moves the cargo c to the lower anchor.
 * drawMinolix renders the result scaled by rPoint.
 */
using System.Drawing;

namespace derivedForm
{
    class Minolix00
    {
        public Cargo00 c;
        /// <summary>
        /// headers[0] is the fixed upper anchor and headers[1] the lower one, both at x0. Only the
        /// lower anchor's Y is ever recalculated.
        /// </summary>
        PointF[] headers;
        int N;
        PointF[] nodes;
        float h0, h1;
        public float kR;
        SizeF cylinderSize;
        float area;
        float step;
        float rDirection;
        Minolix00(float x0, float y0, float h0, float h1, float step, float rDirection, float k)
        {
            headers = new PointF[2];
            headers[0] = new PointF(x0, y0);
            headers[1] = new PointF(x0, y0);
            this.h0 = h0;
            this.h1 = h1;
            this.step = step;
            this.rDirection = rDirection;
            this.kR = k;
        }
        public float Step
        {
            set { step = value; }
        }

        public float RD
        {
            get { return rDirection; }
            set { rDirection = value; }
        }
        public void ChangeRD()
        {
            rDirection *= -1;
        }
        public Minolix00(float x0, float y0, float h0, float h1, int n, float width, float height,
            float step, float rDirection, float k) : this(x0, y0, h0, h1, step, rDirection, k)
        {
            int i, d0;

            int n1 = n + 1;
            this.N = n;

            this.cylinderSize = new SizeF(width, height);
            this.area = width * height;

            float x1 = width / 2;
            float dy = height / N;
            nodes = new PointF[N + 1];
            // Node i lies at y0+h0+(i+1)*dy, alternating left and right of x0 and starting on the
            // left. The form's x0 15, y0 1, h0 1, width 25, height 50 and n 50 give dy 1, node 0
            // at (2.5, 3) and node 50 at (2.5, 53).
            for (i = 0, d0 = -1, y0 += h0; i < n1; i++, d0 *= -1)
                nodes[i] = new PointF(x0 + x1 * d0, y0 += dy);

            headers[1].Y = y0 + h1 + dy;
        }
        public void rDown()
        {
            int i, d0;

            int n1 = N + 1;
            // initial data
            float x0 = headers[0].X;
            float y0 = headers[0].Y;
            float currentHeight = cylinderSize.Height;
            currentHeight += step * rDirection;
            // Width is derived from the fixed area, so the form's 1250 at height 51 gives a width
            // of about 24.5. A height reaching zero makes the width infinite.
            float currentWidth = this.area / currentHeight;
            this.cylinderSize = new SizeF(currentWidth, currentHeight);
            // change nodes
            float x1 = currentWidth / 2;
            float dy = currentHeight / N;
            for (i = 0, d0 = -1, y0 += h0; i < n1; i++, d0 *= -1)
                nodes[i] = new PointF(x0 + x1 * d0, y0 += dy);

            headers[1].Y = y0 + h1 + dy;

            // c must be assigned before the first rDown, since this line moves the cargo to the
            // lower anchor.
            c.Position = headers[1];
        }

        public void drawMinolix(Graphics gr, Pen pen, double rPoint)
        {
            for (int i = 0; i < N; i++)
                gr.DrawLine(pen, (float)(nodes[i].X * rPoint), (float)(nodes[i].Y * rPoint),
                    (float)(nodes[i + 1].X * rPoint), (float)(nodes[i + 1].Y * rPoint));
            gr.DrawLine(pen,
            (float)(headers[0].X * rPoint), (float)(headers[0].Y * rPoint),
            (float)(headers[0].X * rPoint), (float)((headers[0].Y + h0) * rPoint));

            gr.DrawLine(pen,
                (float)(nodes[0].X * rPoint), (float)(nodes[0].Y * rPoint),
                (float)(headers[0].X * rPoint), (float)((headers[0].Y + h0) * rPoint));

            gr.DrawLine(pen,
                (float)(headers[1].X * rPoint), (float)(headers[1].Y * rPoint),
                (float)(headers[1].X * rPoint), (float)((headers[1].Y - h1) * rPoint));

            gr.DrawLine(pen,
                (float)(nodes[N].X * rPoint), (float)(nodes[N].Y * rPoint),
                (float)(headers[1].X * rPoint), (float)((headers[1].Y - h1) * rPoint));
        }
    }
}
