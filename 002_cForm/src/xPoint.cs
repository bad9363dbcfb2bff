/*
 * Holds one wandering dot and the rule that moves every dot by at most one cell per axis per tick.
 * Each axis is handled separately: a dot keeps its direction while its step counter is at most the
 * form's NX or NY and the next cell stays inside the client area; otherwise it resets the counter
 * and picks a new direction.
 */
using System;
using System.Drawing;

namespace cForm
{
    class xPoint
    {
        public Color xColor;
        /// <summary>
        /// p is the cell position, direction holds -1, 0 or 1 per axis, and n counts the steps
        /// taken in the current direction.
        /// </summary>
        public Point p, direction, n;

        public static Random rnd = new Random();

        public xPoint(int X, int Y, int Xn, int Yn)
        {
            n = new Point(rnd.Next(0, Xn), rnd.Next(0, Yn));
            direction = new Point(rnd.Next(-1, 2), rnd.Next(-1, 2));
            p= new Point(X, Y);
            xColor = Color.FromArgb(150, rnd.Next(0, 256), rnd.Next(0, 256), rnd.Next(0, 256));
        }

        public static void setNextPosition(cForm cf, xPoint[] pt)
        {
            for (int a = 0; a < pt.Length; a++)
            {
                float x = (float)((pt[a].p.X + pt[a].direction.X) * cf.rPointGet);
                if (x >= 0 && x <= cf.ClientSize.Width && pt[a].n.X <= cf.NX)
                {
                    pt[a].p.X += pt[a].direction.X;
                    pt[a].n.X += 1;
                }
                else
                {
                    // The reset tick also takes one step if the new direction stays inside;
                    // otherwise the axis gets direction 0 and stays put until the counter runs
                    // out. With NX = 5 a direction lasts seven ticks: the reset tick plus counter
                    // values 0 through 5.
                    pt[a].n.X = 0;
                    pt[a].direction.X = rnd.Next(-1, 2);
                    x = (float)((pt[a].p.X + pt[a].direction.X) * cf.rPointGet);
                    if (x <= cf.ClientSize.Width && x >= 0) pt[a].p.X += pt[a].direction.X;
                    else pt[a].direction.X = 0;
                }
                float y = (float)((pt[a].p.Y + pt[a].direction.Y) * cf.rPointGet);
                if (y >= 0 && y <= cf.ClientSize.Height && pt[a].n.Y <= cf.NY)
                {
                    pt[a].p.Y += pt[a].direction.Y;
                    pt[a].n.Y += 1;
                }
                else
                {
                    pt[a].n.Y = 0;
                    pt[a].direction.Y = rnd.Next(-1, 2);
                    y = (float)((pt[a].p.Y + pt[a].direction.Y) * cf.rPointGet);
                    if (y <= cf.ClientSize.Height && y >= 0) pt[a].p.Y += pt[a].direction.Y;
                    else pt[a].direction.Y = 0;
                }
            }
        }
    }
}
