/*
 * Checks the height map form and its height factor dialog. Mouse clicks are raised straight on the
 * panel handler; each click adds a point to qPoints, and the map bitmap is redrawn so that its
 * colours give each pixel's grade. A resize keeps the form square, rebuilds the bitmap and scales
 * the points with the panel. The dialog tests cover OK, Cancel, a refused entry and the modal
 * dialog reached through the menu.
 */
using System.Collections;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Map_00;
using Xunit;

namespace Tests
{
    public class MapTests
    {
        /// <summary>
        /// A left button press with one click at (x, y) is what the panel handler receives for a
        /// real click.
        /// </summary>
        static void Click(MapForm f, int x, int y) =>
            Priv.Call(f, "mapPanel_MouseDown", null, new MouseEventArgs(MouseButtons.Left, 1, x, y, 0));

        static int Grade(MapForm f, int x, int y)
        {
            var c = Priv.Get<Bitmap>(f, "bmp").GetPixel(x, y).ToArgb();
            // The grade is the colour's index in MapColors.colorArray minus 10, so index 10 is
            // grade 0 and index 11 is grade 1; a colour not in the array gives -11.
            return System.Array.FindIndex(MapColors.colorArray, k => k.ToArgb() == c) - 10;
        }

        [Fact]
        public void ClicksAddPointsAndColourTheMap()
        {
            object[] gdi;
            using (var f = Priv.Shown(new MapForm()))
            {
                Click(f, 100, 100);
                Assert.Single(Priv.Get<Queue>(f, "qPoints"));
                Assert.Equal(1, Grade(f, 100, 100));
                Assert.Equal(0, Grade(f, 400, 400));
                // 40 pixels to the right of the first point, the map is already back at grade 0.
                Assert.Equal(0, Grade(f, 140, 100));

                f.hFactor = 5;
                // With hFactor 5 the second point reaches grade 5, while the first point keeps
                // grade 1.
                Click(f, 400, 400);
                Assert.Equal(2, Priv.Get<Queue>(f, "qPoints").Count);
                Assert.Equal(5, Grade(f, 400, 400));
                Assert.Equal(1, Grade(f, 100, 100));
                gdi = Priv.Gdi(f);
            }
            Assert.All(gdi, g => Assert.True(Priv.Disposed(g)));
        }

        [Fact]
        public void ResizeKeepsTheMapSquareAndRecomputesIt()
        {
            using (var f = Priv.Shown(new MapForm()))
            {
                Assert.Equal(f.ClientSize.Width, f.ClientSize.Height);
                var panel = Priv.Get<Panel>(f, "mapPanel");
                float old = panel.ClientSize.Width;
                Click(f, 250, 250);
                var bmp = Priv.Get<Bitmap>(f, "bmp");
                f.ClientSize = new Size(300, 200);
                Application.DoEvents();
                Assert.True(Priv.Disposed(bmp));
                // A 300×200 request becomes 300×300, and the old bitmap is disposed.
                Assert.Equal(new Size(300, 300), f.ClientSize);
                Assert.Equal(panel.ClientSize, Priv.Get<Bitmap>(f, "bmp").Size);
                // the point keeps its place on the map
                var p = 250 * panel.ClientSize.Width / old;
                Assert.Equal(1, Grade(f, (int)p, (int)p));
            }
        }

        [Fact]
        public void HeightFactorDialogAppliesCancelsAndRefuses()
        {
            using (var f = new MapForm())
            {
                var d = new HeightFactorDialog(f);
                Assert.True(Priv.Enter(d, "txtBoxHF", "3"));
                Priv.Raise(d, "buttonOK_Click");
                Assert.Equal(3, f.hFactor);

                d = new HeightFactorDialog(f);
                Assert.False(Priv.Enter(d, "txtBoxHF", "abc"));
                // The refused text is replaced by the current factor, 3.
                Assert.Equal("3", Priv.Get<TextBox>(d, "txtBoxHF").Text);
                Assert.True(Priv.Enter(d, "txtBoxHF", "7"));
                Priv.Raise(d, "buttonCancel_Click");
                Assert.Equal(3, f.hFactor);

                // the menu's dialog is freed once it closes
                var answer = new Timer { Interval = 50 };
                answer.Tick += (s, e) =>
                {
                    d = Application.OpenForms.OfType<HeightFactorDialog>().FirstOrDefault();
                    if (d == null) return;
                    answer.Stop();
                    Priv.Raise(d, "buttonOK_Click");
                };
                answer.Start();
                Priv.Raise(f, "menuSetHeightFactor_Click");
                // Here d is the dialog the timer found, so the check applies to the menu's own
                // dialog instance.
                Assert.True(d.IsDisposed);
            }
        }
    }
}
