/*
 * Checks the 3D matrix and the rotating cube. Apply rebuilds the affine image of a point from the
 * matrix's private entries e00 to e23, so the tests can compare the matrix itself with what the
 * cube draws. The tests check that the cube turns rigidly with edges of 100 and that each quarter
 * turn maps one axis onto another.
 */
using System;
using System.Drawing;
using System.Linq;
using Win3dApp00;
using Xunit;

namespace Tests
{
    public class Win3dTests
    {
        /// <summary>The full 3d image of p under m, read from the matrix's own entries.</summary>
        static float[] Apply(Matrix3d m, float x, float y, float z)
        {
            // Row i is x·ei0 + y·ei1 + z·ei2 + ei3, so ei3 is the translation.
            Func<int, float> row = i => Priv.Get<float>(m, "e" + i + "0") * x + Priv.Get<float>(m, "e" + i + "1") * y
                + Priv.Get<float>(m, "e" + i + "2") * z + Priv.Get<float>(m, "e" + i + "3");
            return new[] { row(0), row(1), row(2) };
        }

        [Fact]
        public void CubeTurnsAndKeepsItsEdges()
        {
            using (var f = Priv.Shown(new x3dForm(Color.FromArgb(75, 0, 50, 100), Color.FromArgb(75, 0, 75, 150))))
            {
                var c = Priv.Get<Cube>(f, "c");
                var before = (PointF[])c.v.Clone();
                for (int i = 0; i < 30; i++) Priv.Raise(f, "cubeTimer_Tick");
                // After 30 ticks every one of the eight drawn corners must have moved.
                Assert.All(Enumerable.Range(0, 8), i => Assert.NotEqual(before[i], c.v[i]));

                // The world corners c.w are mapped by c.mTr, and the X and Y of each image must
                // match the drawn corner within 3 decimals, so the drawing drops z.
                var r = c.w.Select(p => Apply(c.mTr, p.x, p.y, p.z)).ToArray();
                for (int i = 0; i < 8; i++)
                {
                    Assert.Equal(r[i][0], c.v[i].X, 3);
                    Assert.Equal(r[i][1], c.v[i].Y, 3);
                    // corners that differ in one index bit share an edge of side 100
                    foreach (int bit in new[] { 1, 2, 4 })
                    {
                        // XOR with one bit gives a neighbouring corner: corner 5 (101) has
                        // neighbours 4, 7 and 1.
                        var j = i ^ bit;
                        var d = Math.Sqrt(Enumerable.Range(0, 3).Sum(k => (r[i][k] - r[j][k]) * (r[i][k] - r[j][k])));
                        Assert.Equal(100, d, 1);
                    }
                }
            }
        }

        [Fact]
        public void QuarterTurnsMapTheAxes()
        {
            var m = new Matrix3d();
            var w = new Matrix3d();
            // A 90° turn about Z takes the x axis to y, about X takes y to z, and about Y takes z
            // to x.
            m.RotateZ(w, 90);
            Assert.Equal(new[] { 0f, 1f, 0f }, Apply(m, 1, 0, 0), new Near());
            // SetOne puts m back before each single turn, so the turns do not add up.
            m.SetOne();
            m.RotateX(w, 90);
            Assert.Equal(new[] { 0f, 0f, 1f }, Apply(m, 0, 1, 0), new Near());
            m.SetOne();
            m.RotateY(w, 90);
            Assert.Equal(new[] { 1f, 0f, 0f }, Apply(m, 0, 0, 1), new Near());
            // Multiply puts the new turn after the old one: Z then X takes x to z
            m.SetOne();
            m.RotateZ(w, 90);
            m.RotateX(w, 90);
            // Z takes x to y, and X then takes y to z.
            Assert.Equal(new[] { 0f, 0f, 1f }, Apply(m, 1, 0, 0), new Near());
        }

        class Near : System.Collections.Generic.IEqualityComparer<float>
        {
            /// <summary>
            /// The tolerance of 1e-5 absorbs the rounding of sines and cosines at 90°.
            /// </summary>
            public bool Equals(float a, float b) => Math.Abs(a - b) < 1e-5;
            /// <summary>
            /// A constant hash keeps every pair that is nearly equal in the same bucket.
            /// </summary>
            public int GetHashCode(float a) => 0;
        }
    }
}
