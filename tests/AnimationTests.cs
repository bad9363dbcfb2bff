/*
 * Checks the animated forms end to end: each test builds a shown form, drives its timer handlers
 * by hand through Priv, and then reads private fields and the drawn bitmap. The dot forms must
 * draw dots over a background-and-grid picture and keep them in bounds. The ring form must draw,
 * thin out in pixel mode, keep trails in tracer mode and clear to black. The spring form must grow
 * its trail by one cargo per tick. Every test resizes or closes the form and then checks that the
 * old bitmap and the GDI objects it collected are disposed.
 */
extern alias cForm02;
extern alias cForm05;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace Tests
{
    /// <summary>After a few timer ticks the picture box shows the bitmap that was drawn, with the dots on it.</summary>
    public class AnimationTests
    {
        /// <summary>
        /// Each row is a factory rather than a form, so every theory run builds its own fresh form.
        /// </summary>
        public static IEnumerable<object[]> DotForms()
        {
            yield return new object[] { (Func<Form>)(() => new bForm00.bForm00()) };
            yield return new object[] { (Func<Form>)(() => new cForm02::cForm.cForm()) };
            yield return new object[] { (Func<Form>)(() => new cForm05::cForm.cForm()) };
        }

        /// <summary>
        /// Some forms keep their dots as plain Point values and others as objects with a private
        /// field p, so both shapes are read here.
        /// </summary>
        static Point Position(object dot) => dot is Point p ? p : Priv.Get<Point>(dot, "p");

        [Theory]
        [MemberData(nameof(DotForms))]
        public void DotsWalkOnTheShownBitmap(Func<Form> make)
        {
            object[] gdi;
            using (var f = Priv.Shown(make()))
            {
                // Twenty ticks give the dots time to move away from where they start.
                for (int i = 0; i < 20; i++) Priv.Raise(f, "mainTimer_Tick");
                var bmp = Priv.Get<Bitmap>(f, "bmp");
                Assert.Same(bmp, Priv.Get<PictureBox>(f, "mainPictureBox").Image);
                Assert.Equal(f.ClientSize, bmp.Size);

                // the same picture without the dots: background and grid only
                var grid = new Bitmap(bmp.Width, bmp.Height);
                using (var g = Graphics.FromImage(grid))
                {
                    // The reference picture is cleared with the form's own backColor, so any pixel
                    // that differs from it must come from the dots.
                    g.Clear(Priv.Get<Color>(f, "backColor"));
                    Priv.Call(f, "DrawGreed", g);
                }
                int dots = 0;
                for (int x = 0; x < bmp.Width; x++)
                    for (int y = 0; y < bmp.Height; y++)
                        if (bmp.GetPixel(x, y) != grid.GetPixel(x, y)) dots++;
                // The limit of 100 pixels makes sure that real dots are drawn, not just a few
                // stray pixels.
                Assert.True(dots > 100, dots + " pixels differ from the bare grid");

                var r = Priv.Get<double>(f, "rPoint");
                var moved = 0;
                // This is the client centre in dot units: the client size is divided by 2 ×
                // rPoint, so a 600-pixel width with rPoint 2 gives X = 150.
                var centre = new Point((int)(f.ClientSize.Width / (2 * r)), (int)(f.ClientSize.Height / (2 * r)));
                foreach (var dot in Priv.Get<Array>(f, "pt"))
                {
                    var p = Position(dot);
                    // Each dot position scaled by rPoint must still fall inside the client area.
                    Assert.InRange(p.X * r, 0, f.ClientSize.Width);
                    Assert.InRange(p.Y * r, 0, f.ClientSize.Height);
                    if (p != centre) moved++;
                }
                Assert.True(moved > 0);

                // a resize replaces the bitmap and frees the old one
                f.ClientSize = new Size(300, 200);
                // DoEvents lets the form handle the resize before the old bitmap is checked.
                Application.DoEvents();
                Assert.True(Priv.Disposed(bmp));
                Assert.Same(Priv.Get<Bitmap>(f, "bmp"), Priv.Get<PictureBox>(f, "mainPictureBox").Image);
                // The GDI objects are collected while the form is still alive, so they can be
                // checked after the using block has disposed it.
                gdi = Priv.Gdi(f);
            }
            // closing the form frees its pens, brush and bitmap
            Assert.All(gdi, g => Assert.True(Priv.Disposed(g)));
        }

        [Fact]
        public void RollsRingIsShownAndTrailsStay()
        {
            object[] gdi;
            using (var f = Priv.Shown(new Rolls01.Form1()))
            {
                // The timer is stopped right after the go command, so that only the ticks raised
                // by the test move the ring.
                Priv.Raise(f, "goItem_Click");
                Priv.Get<Timer>(f, "timer1").Stop();
                Priv.Raise(f, "timer1_Tick");
                var bmp = Priv.Get<Bitmap>(f, "bmp");
                Assert.Same(bmp, f.rollPictureBox.Image);
                // Black is the empty background here, so any other colour counts as drawn.
                Func<Color, bool> lit = c => c.ToArgb() != Color.Black.ToArgb();
                int figures = Priv.Count(bmp, lit);
                Assert.True(figures > 100);
                Priv.Raise(f, "pixelItem_Click");
                Priv.Raise(f, "timer1_Tick");
                // After one tick in pixel mode, fewer pixels are lit than with full figures, but
                // still at least 900.
                Assert.InRange(Priv.Count(bmp, lit), 900, figures - 1);
                Assert.All(f.rpArray, d => { Assert.InRange(d.p.X, 0, Rolls01.Form1.reX); Assert.InRange(d.p.Y, 0, Rolls01.Form1.reY); });

                Priv.Raise(f, "tracerItem_Click");
                Priv.Get<Timer>(f, "timer1").Stop();
                Priv.Raise(f, "timer1_Tick");
                var first = (Bitmap)bmp.Clone();
                // Five more ticks run in tracer mode, and every pixel lit in the snapshot must
                // still be lit afterwards, so the trails are never erased.
                for (int i = 0; i < 5; i++) Priv.Raise(f, "timer1_Tick");
                Assert.Same(bmp, f.rollPictureBox.Image);
                for (int x = 0; x < bmp.Width; x++)
                    for (int y = 0; y < bmp.Height; y++)
                        if (lit(first.GetPixel(x, y))) Assert.True(lit(bmp.GetPixel(x, y)));

                Priv.Raise(f, "clearItem_Click");
                // Clearing must leave the same bitmap fully black, with no lit pixel at all.
                Assert.Equal(0, Priv.Count(bmp, lit));

                f.ClientSize = new Size(300, 200);
                Application.DoEvents();
                Assert.True(Priv.Disposed(bmp));
                Assert.Same(Priv.Get<Bitmap>(f, "bmp"), f.rollPictureBox.Image);
                // The form's pens, brush and bitmap are collected before closing, so they can be
                // checked once the form is disposed.
                gdi = Priv.Gdi(f);
            }
            Assert.All(gdi, g => Assert.True(Priv.Disposed(g)));
        }

        [Fact]
        public void SpringTickShiftsTheTrailOnce()
        {
            object[] gdi;
            using (var f = Priv.Shown(new derivedForm.dForm(Color.FromArgb(75, 0, 50, 100), Color.FromArgb(75, 0, 75, 150))))
            {
                // Five ticks first fill the trail queue so that its earlier cargos exist.
                for (int i = 0; i < 5; i++) Priv.Raise(f, "rTimer_Tick");
                var tc = Priv.Get<derivedForm.Tracer00>(f, "tc");
                // The key is each cargo object and the value is its X before the next tick.
                var before = tc.q.ToDictionary(c => c, c => c.position.X);
                Priv.Raise(f, "rTimer_Tick");
                // One tick adds exactly one cargo, and each earlier cargo moves right by xShift
                // exactly once.
                Assert.Equal(before.Count + 1, tc.q.Count);
                Assert.All(before, e => Assert.Equal(e.Value + tc.xShift, e.Key.position.X));

                var bmp = Priv.Get<Bitmap>(f, "bmp");
                Assert.Same(bmp, Priv.Get<PictureBox>(f, "xPictureBox").Image);
                // the red spring is on it
                Assert.True(Priv.Count(bmp, c => c.R > 100 && c.G < 60) > 20);
                gdi = Priv.Gdi(f);
            }
            // closing frees the spring's pens and brushes, and the library's grid pen and bitmap
            Assert.All(gdi, g => Assert.True(Priv.Disposed(g)));
        }
    }
}
