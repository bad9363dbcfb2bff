/*
 * Holds the eight corners of a cube in 3D, projects them to 2D through an accumulated matrix and
 * draws them with GDI+. Only Move changes the world points in w. Callers change mTr, and
 * Cube2dTransformation must run after each change to refresh v, which DrawCube reads. mWrk is
 * scratch space for the Matrix3d rotation calls.
 */
using System.Drawing;

namespace Win3dApp00 {
    class Cube {
        #region Data members
        public Point3d[] w;
        public PointF[] v;

        public Matrix3d mWrk;
        public Matrix3d mTr;
        #endregion Data members

        #region Constructors

        /// <summary>
        /// Corners sit at s or 5s on each axis, so the edge is 4s; index bit 0 picks low x, bit 1
        /// low y and bit 2 low z, so w[3] is (s, s, 5s).
        /// </summary>
        public Cube(float s) {
            w = new Point3d[8];
            v = new PointF[8];
            #region Initialize all 8 vertexes.
            w[0] = new Point3d(5f * s, 5f * s, 5f * s);
            w[1] = new Point3d(1f * s, 5f * s, 5f * s);
            w[2] = new Point3d(5f * s, 1f * s, 5f * s);
            w[3] = new Point3d(1f * s, 1f * s, 5f * s);
            w[4] = new Point3d(5f * s, 5f * s, 1f * s);
            w[5] = new Point3d(1f * s, 5f * s, 1f * s);
            w[6] = new Point3d(5f * s, 1f * s, 1f * s);
            w[7] = new Point3d(1f * s, 1f * s, 1f * s);
            #endregion Initialize all 8 vertexes.
            mWrk = new Matrix3d();
            mTr = new Matrix3d();
        }
        /// <summary>
        /// Here s is the low corner and d the edge, with the same bit layout: Cube(100, 100) spans
        /// 100 to 200 on every axis.
        /// </summary>
        public Cube(float s, float d) {
            w = new Point3d[8];
            v = new PointF[8];
            #region Initialize all 8 vertexes.
            w[0] = new Point3d(s + d, s + d, s + d);
            w[1] = new Point3d(s, s + d, s + d);
            w[2] = new Point3d(s + d, s, s + d);
            w[3] = new Point3d(s, s, s + d);
            w[4] = new Point3d(s + d, s + d, s);
            w[5] = new Point3d(s, s + d, s);
            w[6] = new Point3d(s + d, s, s);
            w[7] = new Point3d(s, s, s);
            #endregion Initialize all 8 vertexes.
            mWrk = new Matrix3d();
            mTr = new Matrix3d();
        }
        #endregion Constructors

        public void Move(float x, float y, float z) {
            for (int vx = 0; vx < 8; vx++) {
                w[vx].x += x;
                w[vx].y += y;
                w[vx].z += z;
            }
        }

        public void Cube2dTransformation() {
            for (int vx = 0; vx < 8; vx++) {
                v[vx] = this.mTr.Transformation2d(w[vx], 1f); // Using each transformation in each v.
            }
        }

        public void DrawCube(Graphics gr, Pen p, Pen[] pp, double rp) {
            for (int vx = 0; vx < 8; vx++) {
                // All 64 ordered pairs of vertices are joined, so every edge and diagonal is drawn
                // twice and each vertex once to itself.
                for(int vy = 0; vy < 8; vy++)
                gr.DrawLine(p, (float)(v[vx].X * rp), (float)(v[vx].Y * rp), 
                    (float)(v[vy].X * rp), (float)(v[vy].Y * rp));
                // Draws a circle of radius 1, before scaling, around each vertex with pen pp[vx],
                // so pp needs eight pens.
                gr.DrawEllipse(pp[vx],
                    (float)((v[vx].X - 1f) * rp), (float)((v[vx].Y - 1f) * rp),
                    (float)(2.0 * rp), (float)(2.0 * rp));
            }
        }
    }
}
