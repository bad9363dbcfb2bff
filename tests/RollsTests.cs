/*
 * Checks the moving-dots ring form. The static step rules are tested on pairs of dots: o_setNewXY
 * moves 5 % along both axes with a lower limit, and s_setNewXY moves 10 % along the larger gap.
 * Further tests cover flight from the cursor or the first point, the dialog that sets the number
 * of points, the timer interval in tracer mode and the help page. Each test shows a Form1 first,
 * because the step rules read Form1 statics such as radiusPoint, reX, reY, centre and zeroPoint.
 */
using System.Collections.Generic;
using System.IO;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Rolls01;
using Xunit;

namespace Tests
{
    public class RollsTests
    {
        /// <summary>
        /// Every test dot is red; only its index and position differ.
        /// </summary>
        static rPoint Dot(int i, float x, float y) => new rPoint(i, new PointF(x, y), Color.Red);

        [Fact]
        public void OrdinareStepsFivePercentTowardTheNextUnlessTooSmall()
        {
            using (var f = Priv.Shown(new Form1()))
            {
                var a = Dot(1, 1000, 1000);
                rPoint.o_setNewXY(a, Dot(2, 3000, 1000 + 10 * Form1.radiusPoint.Y));
                // The X gap is 2000, and 5 % of it moves the dot to 1100.
                Assert.Equal(1100, a.p.X, 1);
                // the Y step is 5 % of a gap of 10 radiusPoint, under the 10 x radiusPoint threshold
                Assert.Equal(1000, a.p.Y);
            }
        }

        [Fact]
        public void StreetStepsTenPercentAlongTheLargerGapOnly()
        {
            using (var f = Priv.Shown(new Form1()))
            {
                var a = Dot(1, 1000, 1000);
                rPoint.s_setNewXY(a, Dot(2, 3000, 2000));
                // The gap is (2000, 1000), so only X moves, by 10 % of 2000; the second pair's gap
                // is (500, 3000), so only Y moves, by 300.
                Assert.Equal(new PointF(1200, 1000), a.p);
                a = Dot(1, 1000, 1000);
                rPoint.s_setNewXY(a, Dot(2, 1500, 4000));
                Assert.Equal(new PointF(1000, 1300), a.p);
            }
        }

        [Fact]
        public void CoincidentDotsAreThrownApart()
        {
            using (var f = Priv.Shown(new Form1()))
            {
                var a = Dot(1, 1000, 1000);
                rPoint.o_setNewXY(a, Dot(2, 1000, 1000));
                // Two dots at the same place must not stay there, and the moved dot must remain
                // inside 0..reX and 0..reY.
                Assert.NotEqual(new PointF(1000, 1000), a.p);
                Assert.InRange(a.p.X, 0, Form1.reX);
                Assert.InRange(a.p.Y, 0, Form1.reY);
            }
        }

        [Fact]
        public void SwitchCyclesAndDotsFleeWithinTheRing()
        {
            using (var f = Priv.Shown(new Form1()))
            {
                var item = Priv.Get<MenuItem>(f, "CalibratorItem");
                // Select is lazy, so the three clicks happen only when ToArray runs below; each
                // click must step moveMode through 1, 2, 0 and set the matching item text.
                var seen = new[] { 1, 2, 0 }.Select(m => { Priv.Raise(f, "CalibratorItem_Click"); Assert.Equal(m, f.moveMode); return item.Text; });
                Assert.Equal(new[] { "Cursor", "First Point", "None" }, seen.ToArray());

                f.moveMode = 1;
                Form1.centre = new PointF(5000, 5000);
                // A dot closer than this reach flees, as near does at half the distance; far, at
                // twice the distance, does not move.
                float reach = Form1.radiusPoint.X * 1500;
                var near = Dot(1, 5000 + reach / 2, 5000);
                var far = Dot(2, 5000 + reach * 2, 5000);
                // neighbours too close for a chase step, so only the flight moves them
                rPoint.o_setNewXY(near, Dot(3, near.p.X + 1, 5000));
                rPoint.o_setNewXY(far, Dot(3, far.p.X + 1, 5000));
                Assert.True(near.p.X > 5000 + reach / 2);
                Assert.Equal(5000 + reach * 2, far.p.X);

                f.moveMode = 2;
                // In mode 2 the first point takes the place of centre: near flees from it, and the
                // first point itself stays at (5000, 5000).
                Form1.zeroPoint.p = new PointF(5000, 5000);
                var first = Form1.zeroPoint;
                near = Dot(1, 5000 - reach / 2, 5000);
                rPoint.o_setNewXY(near, Dot(3, near.p.X + 1, 5000));
                rPoint.o_setNewXY(first, Dot(3, 5001, 5000));
                Assert.True(near.p.X < 5000 - reach / 2);
                Assert.Equal(new PointF(5000, 5000), first.p);
            }
        }

        [Theory]
        [InlineData("1")]
        [InlineData("x")]
        public void NumPointsRefusesAndPutsTheOldValueBack(string typed)
        {
            using (var f = Priv.Shown(new Form1()))
            using (var d = Priv.Shown(new numPointsForm(f)))
            {
                Assert.False(Priv.Enter(d, "numBox", typed));
                var box = Priv.Get<TextBox>(d, "numBox");
                // The refused text is replaced by the current count of 1000.
                Assert.Equal("1000", box.Text);
                Assert.NotEqual("", Priv.Get<ErrorProvider>(d, "errorProvider").GetError(box));
                // a valid count takes the mark away
                Assert.True(Priv.Enter(d, "numBox", "50"));
                Assert.Equal("", Priv.Get<ErrorProvider>(d, "errorProvider").GetError(box));
            }
        }

        [Fact]
        public void NumPointsRebuildsTheRing()
        {
            using (var f = Priv.Shown(new Form1()))
            {
                numPointsForm dialog = null;
                bool providerFreed = false;
                // The dialog is modal, so this timer answers it from inside its message loop,
                // hooks the provider's Disposed event and confirms 50.
                var answer = new Timer { Interval = 50 };
                answer.Tick += (s, e) =>
                {
                    dialog = Application.OpenForms.OfType<numPointsForm>().FirstOrDefault();
                    if (dialog == null) return;
                    answer.Stop();
                    Priv.Get<ErrorProvider>(dialog, "errorProvider").Disposed += (s2, e2) => providerFreed = true;
                    Assert.True(Priv.Enter(dialog, "numBox", "50"));
                    Priv.Raise(dialog, "button1_Click");
                };
                answer.Start();
                Priv.Raise(f, "nPointsItem_Click");
                // the dialog and its error provider are freed once it closes
                Assert.True(dialog.IsDisposed && providerFreed);
                Assert.Equal(50, f.nPoints);
                Assert.Equal(50, f.rpArray.Length);
                Assert.All(f.rpArray, d => Assert.NotNull(d));
                // The rebuilt array starts with zeroPoint, and one tick must run on the new ring
                // of 50.
                Assert.Same(f.rpArray[0], Form1.zeroPoint);
                Priv.Raise(f, "timer1_Tick");
            }
        }

        [Fact]
        public void ShowTraceDoublesThenHalvesTheInterval()
        {
            using (var f = Priv.Shown(new Form1()))
            {
                var timer = Priv.Get<Timer>(f, "timer1");
                Priv.Raise(f, "streetItem_Click");
                // Street mode sets a 10 ms interval; each tracer toggle first doubles it to 20 ms
                // and then halves it back.
                Assert.Equal(10, timer.Interval);
                Priv.Raise(f, "tracerItem_Click");
                Assert.Equal(20, timer.Interval);
                Priv.Raise(f, "tracerItem_Click");
                Assert.Equal(10, timer.Interval);
                // The timer is stopped so that it does not tick while the form is being disposed.
                timer.Stop();
            }
        }
    
        /// <summary>
        /// The menu tree is flattened depth first, each item followed by all of its submenu items.
        /// </summary>
        static IEnumerable<MenuItem> Items(Menu menu) =>
            menu.MenuItems.Cast<MenuItem>().SelectMany(i => new[] { i }.Concat(Items(i)));

        [Fact]
        public void HelpPageBesideTheExeNamesEveryMenuItem()
        {
            // The help page is looked for in the folder of the assembly that defines Form1.
            var page = File.ReadAllText(Path.Combine(Path.GetDirectoryName(new System.Uri(typeof(Form1).Assembly.CodeBase).LocalPath), "RollsHelp.htm"));
            using (var f = new Form1())
                Assert.All(Items(f.Menu).Select(i => i.Text.Trim()), text => Assert.Contains(text, page));
        }
    }
}
