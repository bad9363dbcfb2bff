/*
 * Checks the spring demo's fall control and the cargo trail. Demo01 is stepped by hand: the cargo
 * hangs at the spring's second header, and after K downward turns the state is reset. The trail
 * test fills a Tracer00 through its xQueue setter and reads it to see the shift.
 */
using System.Drawing;
using derivedForm;
using Xunit;

namespace Tests
{
    public class SpringTests
    {
        [Fact]
        public void CargoHangsOnTheSpringAndRestartsAfterKDownwardTurns()
        {
            using (var f = Priv.Shown(new dForm(Color.FromArgb(75, 0, 50, 100), Color.FromArgb(75, 0, 75, 150))))
            {
                var fc = Priv.Get<FallControl>(f, "fc");
                var c = Priv.Get<Cargo00>(f, "c");
                var r = Priv.Get<Minolix00>(f, "r");
                int turns = 0, lastN = 0;
                float lastDy = 0;
                // The limit of 2000 steps stops the loop if the K turns never come.
                for (int i = 0; i < 2000 && turns < fc.K; i++)
                {
                    float y = c.position.Y;
                    fc.Demo01();
                    // After each step the cargo sits at headers[1] of the spring.
                    Assert.Equal(Priv.Get<PointF[]>(r, "headers")[1], c.position);
                    float dy = c.position.Y - y;
                    if (fc.n != lastN)
                    {
                        // n moves only where the cargo turns from going up to going down
                        turns++;
                        Assert.True(lastDy < 0 && dy > 0, "turn at step " + i);
                        lastN = fc.n;
                    }
                    lastDy = dy;
                }
                Assert.Equal(fc.K, turns);
                // After the K-th turn, n and nTime are back at 0, and the cargo is back at
                // memPosition.
                Assert.Equal(0, fc.n);
                Assert.Equal(0, fc.nTime);
                Assert.Equal(fc.memPosition, fc.currentPosition);
                Assert.Equal(fc.memPosition, c.position);
            }
        }

        [Fact]
        public void TrailKeepsTheNewestNAndShiftsEachRead()
        {
            var tc = new Tracer00(3, 1, 2);
            var cargos = new Cargo00[4];
            for (int i = 0; i < 4; i++)
                tc.xQueue = cargos[i] = new Cargo00(new Size(10, 10), new PointF(i, 0), 700, 0);
            Assert.Equal(new[] { cargos[1], cargos[2], cargos[3] }, tc.q.ToArray());
            for (int i = 0; i < 6; i++) tc.xQueue.ToString();
            // Six reads of xQueue take the newest cargo from (3, 0) to (5, 4).
            Assert.Equal(new PointF(3 + 2, 4), cargos[3].position);
        }
    }
}
