/*
 * Checks the x3dForm base window that the 3D demos share. The first test checks that the client
 * area stays square within size limits, that a resize replaces the bitmap, and that closing the
 * form frees its GDI objects. The second checks that ClearBMP repaints the whole bitmap:
 * background, then grid, then the cube.
 */
using System.Drawing;
using System.Windows.Forms;
using Win3dApp00;
using Xunit;

namespace Tests
{
    public class LibraryTests
    {
        /// <summary>
        /// Both tests use the same two semi-transparent colours, and the first of them is the
        /// background the second test looks for.
        /// </summary>
        static x3dForm Cube() => Priv.Shown(new x3dForm(Color.FromArgb(75, 0, 50, 100), Color.FromArgb(75, 0, 75, 150)));

        [Fact]
        public void ClientAreaStaysSquareWithinLimits()
        {
            object[] gdi;
            using (var f = Cube())
            {
                var bmp = f.bmp;
                // A 600×400 request comes back as a 500×500 square client area with a new bitmap
                // of that size.
                f.ClientSize = new Size(600, 400);
                Application.DoEvents();
                Assert.True(Priv.Disposed(bmp));
                Assert.Equal(new Size(500, 500), f.ClientSize);
                Assert.Equal(f.ClientSize, f.bmp.Size);
                // the limits hold the client area to 100..950 (Mono enforces them on ClientSize only)
                var border = f.Size - f.ClientSize;
                Assert.Equal(new Size(950, 950) + border, f.MaximumSize);
                Assert.Equal(new Size(100, 100) + border, f.MinimumSize);
                gdi = Priv.Gdi(f);
            }
            // closing frees the grid pen and the cube's pens
            Assert.All(gdi, g => Assert.True(Priv.Disposed(g)));
        }

        [Fact]
        public void ClearBmpPaintsBackgroundGridThenTheDerivedDrawing()
        {
            using (var f = Cube())
            {
                // One tick gives the cube a position before the bitmap is repainted.
                Priv.Raise(f, "cubeTimer_Tick");
                // The bitmap is filled with red first, so any red pixel left after ClearBMP would
                // show a spot it did not repaint.
                using (var g = Graphics.FromImage(f.bmp)) g.Clear(Color.Red);
                f.ClearBMP();
                Assert.Same(f.bmp, Priv.Get<PictureBox>(f, "xPictureBox").Image);

                var reference = new Bitmap(1, 1);
                // The reference pixel is cleared the same way, so the translucent background
                // blends exactly as it does on the form.
                using (var g = Graphics.FromImage(reference)) g.Clear(Color.FromArgb(75, 0, 50, 100));
                var background = reference.GetPixel(0, 0);
                // With 25 grid cells, the point at 24.5 steps lies midway between two grid lines
                // and shows plain background, while x = 0 lies on the edge line.
                float step = f.ClientSize.Width / 25f;
                Assert.Equal(background, f.bmp.GetPixel((int)(step * 24.5f), (int)(step * 24.5f)));
                Assert.NotEqual(background, f.bmp.GetPixel(0, (int)(step * 24.5f)));
                var corner = Priv.Get<Cube>(f, "c").v[0];
                var r = f.rPoint;
                // The pixel one unit above the cube's first corner, scaled by rPoint, must be
                // drawn.
                Assert.NotEqual(background, f.bmp.GetPixel((int)(corner.X * r), (int)((corner.Y - 1) * r)));
                Assert.Equal(0, Priv.Count(f.bmp, c => c.ToArgb() == Color.Red.ToArgb()));
            }
        }
    }
}
