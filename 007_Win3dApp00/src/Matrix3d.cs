/*
 * Implements a 4x4 float matrix that rotates 3D points and projects them onto the XY plane.
 * Element eRC is row R, column C; points are column vectors, with translation in column 3. Each
 * rotation builds a pure rotation in a scratch matrix from the caller and folds it in through
 * Multiply, so successive calls accumulate. Transformation2d then applies the top two rows.
 */
using System;
using System.Drawing;

namespace Win3dApp00 {
    class Matrix3d {
        public const int REPLACE = 0;
        public const int PRECONCAT = 1;
        public const int POSTCONCAT = 2;

        /*  Floating point matrix element indices
         */
        private float e00, e01, e02, e03;
        private float e10, e11, e12, e13;
        private float e20, e21, e22, e23;
        private float e30, e31, e32, e33;

        // constructs default matrix
        //
        public Matrix3d() {
            SetOne();
        }

        /** Sets this matrix to identity. */
        public void SetOne() {
            e00 = 1f; e01 = 0f; e02 = 0f; e03 = 0f;
            e10 = 0f; e11 = 1f; e12 = 0f; e13 = 0f;
            e20 = 0f; e21 = 0f; e22 = 1f; e23 = 0f;
            e30 = 0f; e31 = 0f; e32 = 0f; e33 = 1f;
        }

        /** 
         * Multiplies this transform by a given matrix.
         * 
         * @param m The transform with which to multiply
         * by this transform.
         */
        public void Multiply(Matrix3d m) {
            float t00, t01, t02, t03;
            float t10, t11, t12, t13;
            float t20, t21, t22, t23;
            float t30, t31, t32, t33;

            // Each element is t[i][j] = sum over k of m.e[i][k] * e[k][j], so the result is m
            // times this, and m's transform applies after the one already held.
            t00 = e00*m.e00 + e10*m.e01 + e20*m.e02 + e30*m.e03;
            t01 = e01*m.e00 + e11*m.e01 + e21*m.e02 + e31*m.e03;
            t02 = e02*m.e00 + e12*m.e01 + e22*m.e02 + e32*m.e03;
            t03 = e03*m.e00 + e13*m.e01 + e23*m.e02 + e33*m.e03;

            t10 = e00*m.e10 + e10*m.e11 + e20*m.e12 + e30*m.e13;
            t11 = e01*m.e10 + e11*m.e11 + e21*m.e12 + e31*m.e13;
            t12 = e02*m.e10 + e12*m.e11 + e22*m.e12 + e32*m.e13;
            t13 = e03*m.e10 + e13*m.e11 + e23*m.e12 + e33*m.e13;

            t20 = e00*m.e20 + e10*m.e21 + e20*m.e22 + e30*m.e23;
            t21 = e01*m.e20 + e11*m.e21 + e21*m.e22 + e31*m.e23;
            t22 = e02*m.e20 + e12*m.e21 + e22*m.e22 + e32*m.e23;
            t23 = e03*m.e20 + e13*m.e21 + e23*m.e22 + e33*m.e23;

            t30 = e00*m.e30 + e10*m.e31 + e20*m.e32 + e30*m.e33;
            t31 = e01*m.e30 + e11*m.e31 + e21*m.e32 + e31*m.e33;
            t32 = e02*m.e30 + e12*m.e31 + e22*m.e32 + e32*m.e33;
            t33 = e03*m.e30 + e13*m.e31 + e23*m.e32 + e33*m.e33;

            // Temporaries are needed because every sum reads old elements of this; writing in
            // place would corrupt later sums, including when m is this.
            e00 = t00; e01 = t01; e02 = t02; e03 = t03;
            e10 = t10; e11 = t11; e12 = t12; e13 = t13;
            e20 = t20; e21 = t21; e22 = t22; e23 = t23;
            e30 = t30; e31 = t31; e32 = t32; e33 = t33;
        }

        /**
         * Adds a translation to this matrix.
         * 
         * @param x The X translation
         * @param y The Y translation
         * @param z The Z translation
         */
        public void Translate(float x, float y, float z) {
            // Adds straight into the translation column, so the offset applies after any rotation
            // already held and is not rotated by it.
            e03 += x;
            e13 += y;
            e23 += z;
        }

        /**
         * Concats this transform with a SCALE transform.
         * 
         * @param x The X coordinate scale
         * @param y The Y coordinate scale
         * @param z The Z coordinate scale
         */
        public void Scale(float x, float y, float z) {
            e00 *= x; e11 *= y; e22 *= z;
        }

        public void Scale(float s) {
            e00 *= s; e11 *= s; e22 *= s;
        }

        public void RotateX(Matrix3d m, double theta) {
            theta *= toRad;
            double ct = Math.Cos(theta);
            double st = Math.Sin(theta);

            // m is overwritten as scratch; its earlier contents are lost.
            m.SetOne();

            // At 90 degrees ct is 0 and st is 1, so y' = -z and z' = y: (0, 1, 0) goes to (0, 0,
            // 1).
            m.e11 = (float)ct;
            m.e12 = -(float)st;
            m.e21 = (float)st;
            m.e22 = (float)ct;

            Multiply(m);
        }

        public void RotateY(Matrix3d m, double theta) {
            theta *= toRad;
            double ct = Math.Cos(theta);
            double st = Math.Sin(theta);

            m.SetOne();

            // At 90 degrees x' = z and z' = -x, so (1, 0, 0) goes to (0, 0, -1).
            m.e00 = (float)ct;
            m.e02 = (float)st;
            m.e20 = -(float)st;
            m.e22 = (float)ct;

            Multiply(m);
        }

        public void RotateZ(Matrix3d m, double theta) {
            theta *= toRad;
            double ct = Math.Cos(theta);
            double st = Math.Sin(theta);

            m.SetOne();

            // At 90 degrees x' = -y and y' = x, so (1, 0, 0) goes to (0, 1, 0).
            m.e00 = (float)ct;
            m.e01 = -(float)st;
            m.e10 = (float)st;
            m.e11 = (float)ct;

            Multiply(m);
        }

        public PointF Transformation2d(Point3d p) {
            // Only the top two rows are used and w is taken as 1, so z is dropped: an orthographic
            // projection onto XY that includes the translation.
            float xout = p.x * e00 + p.y * e01 + p.z * e02 + e03;
            float yout = p.x * e10 + p.y * e11 + p.z * e12 + e13;

            return new PointF(xout, yout);
        }

        public PointF Transformation2d(Point3d p, float d) {
            float xout = p.x * e00 + p.y * e01 + p.z * e02 + e03;
            float yout = p.x * e10 + p.y * e11 + p.z * e12 + e13;

            // d scales the result uniformly: identity with e03 = 10, p = (1, 2, 3) and d = 2 gives
            // (22, 4).
            float xout2d = d * xout;
            float yout2d = d * yout;

            return new PointF(xout2d, yout2d);
        }

        /// <summary>
        /// Converts degrees to radians (pi / 180).
        /// </summary>
        static double toRad = 0.017453292519943295;
    }
}
