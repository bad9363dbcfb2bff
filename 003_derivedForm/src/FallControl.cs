/*
 * Drives the Minolix00 zigzag one tick at a time and feeds each cargo position to a Tracer00. A
 * Demo method gets the tick's move from a y-method and writes it to minolix.Step. It then calls
 * rDown, so the zigzag resizes in the direction of RD and carries the cargo, and enqueues a copy
 * of the cargo. The y-methods rebuild the path from startPosition over nTime steps, so restarting
 * means moving startPosition and zeroing nTime.
 */
using System.Drawing;
using System.Collections.Generic;

namespace derivedForm
{
    class FallControl
    {
        Queue<float> qAccel;
        IEnumerator<float> en;
        public PointF startPosition, memPosition;
        public PointF currentPosition;

        float accel, wAccel;
        float v0;
        float lastAccel;
        Minolix00 minolix;
        Cargo00 cargo;
        Tracer00 tracer;
        public int nTime; // номер цикла, кратного T
        public int n;
        public int K, R;
        int dChange;

        public FallControl(PointF position, float accel, float v0, Minolix00 minolix, Cargo00 cargo, Tracer00 tracer, int K, int R)
        {
            this.startPosition = new PointF(position.X, position.Y);
            this.memPosition = new PointF(position.X, position.Y);
            this.currentPosition = new PointF(position.X, position.Y);
            this.nTime = 0;
            this.accel = accel;
            this.wAccel = accel;
            this.v0 = v0;
            this.minolix = minolix;
            this.cargo = cargo;
            this.tracer = tracer;
            this.n = 0;
            this.dChange = 1;
            this.K = K;
            this.R = R;
            qAccel = new Queue<float>();
            xQueue = wAccel;
        }
        /// <summary>
        /// Restores the constructor's state from memPosition and the initial acceleration, with an
        /// emptied and reseeded queue and zeroed counters. minolix.RD is left as it is.
        /// </summary>
        public void ReSetFC()
        {
            this.startPosition.X = this.memPosition.X;
            this.startPosition.Y = this.memPosition.Y;
            this.currentPosition = new PointF(this.startPosition.X, this.startPosition.Y);
            this.wAccel = this.accel;
            this.nTime = 0;
            this.n = 0;
            this.dChange = 1;
            this.qAccel.Clear();
            this.xQueue = wAccel;
        }
        /// <summary>
        /// Rebuilds the position after nTime steps and returns only the move since the last call.
        /// With accel 0.5 and v0 0, tick 1 gives start+0.5. Tick 2 adds 0.5 and then 1.5 to reach
        /// start+2, so it returns 1.5.
        /// </summary>
        public PointF yEuler00() // процесс растяжения
        {
            float v = v0;
            int i;
            float ny = startPosition.Y;

            nTime++;
            for (i = 1; i <= nTime; i++)
            {
                v += accel * i;
                ny += v;
            }

            PointF rPosition = new PointF(startPosition.X, ny - currentPosition.Y);

            currentPosition = new PointF(startPosition.X, ny);

            return rPosition;
        }
        /// <summary>
        /// Reading advances en and returns the next queued acceleration, repeating the last value
        /// read once the queue is exhausted. Writing appends a value and restarts en at the oldest
        /// entry, which is why the constructor must write once before any read.
        /// </summary>
        public float xQueue
        {
            get
            {
                if (en.MoveNext())
                {
                    lastAccel = en.Current;
                    return lastAccel;
                }
                else
                    return lastAccel;
            }
            set
            {
                qAccel.Enqueue(value);
                en = qAccel.GetEnumerator();
            }

        }
        /// <summary>
        /// Works like yEuler00, but step i uses the next queued acceleration times RD. The returned
        /// move is a non-negative size whose sign comes from RD, which flips whenever Y reverses.
        /// </summary>
        public PointF yEuler01() // процесс растяжения
        {
            bool key = false;
            PointF rPosition;
            float stepForce;

            float v = v0;
            int i;
            float ny = startPosition.Y;
            nTime++;

            for (i = 1; i <= nTime; i++)
            {
                v += xQueue * minolix.RD * i;
                ny += v;
            }

            // force
            stepForce = ny * minolix.kR / cargo.mass;
            // This reads one more queued value, subtracts a term equal to the absolute Y times kR
            // over the cargo mass, and appends the result, restarting the enumeration.
            xQueue -= stepForce;
            if (ny > currentPosition.Y)
            {
                rPosition = new PointF(startPosition.X, ny - currentPosition.Y);

                if (dChange < 0)
                {
                    dChange = 1;
                    nTime = 0;
                    key = true;
                }

            }
            else
                if (ny < currentPosition.Y)
            {
                rPosition = new PointF(startPosition.X, currentPosition.Y - ny);

                if (dChange > 0)
                {
                    dChange = -1;
                    nTime = 0;
                    key = true;
                }
            }
            else
                rPosition = new PointF(startPosition.X, 0);

            currentPosition = new PointF(startPosition.X, ny);

            // At a turn the path restarts from the current Y with nTime already zeroed, and RD is
            // flipped so that rDown reverses too.
            if (key)
            {
                startPosition.Y = currentPosition.Y;
                minolix.ChangeRD();
            }

            // nTime is zero here only right after a turn, so n counts reversals back to growing Y.
            if (dChange > 0 && nTime == 0)
                n++;

            return rPosition;
        }
        /// <summary>
        /// Lowers Y by accel*t per call while it is above startPosition.Y and returns that amount.
        /// Otherwise it snaps to startPosition.Y and returns the zero or negative remainder.
        /// </summary>
        public PointF yLiner00(float t)
        {
            PointF rPosition;

            nTime++;
            if (currentPosition.Y > startPosition.Y)
            {
                rPosition = new PointF(startPosition.X, accel * t);
                currentPosition = new PointF(startPosition.X, currentPosition.Y - accel * t);
            }
            else
            {
                // ключ окончания растяжения
                rPosition = new PointF(startPosition.X, currentPosition.Y - startPosition.Y);
                currentPosition = new PointF(startPosition.X, currentPosition.Y - (currentPosition.Y - startPosition.Y));
            }

            return rPosition;
        }
        /// <summary>
        /// While RD is positive it follows yEuler00 until n reaches K, then flips RD. Otherwise it
        /// follows yLiner00 with t of 100 until n reaches R, then resets and flips RD.
        /// </summary>
        public void Demo00()
        {
            n++;
            PointF rPosition;
            if (minolix.RD > 0)
            {
                // Quad process
                rPosition = yEuler00();

                // Ox and OY action
                minolix.Step = rPosition.Y;
                minolix.rDown();

                // Process for tracer
                tracer.xQueue = new Cargo00(minolix.c.cargoSize, minolix.c.position, minolix.c.mass, minolix.c.force);

                if (n == K)
                {
                    n = 0;
                    minolix.ChangeRD();
                }
            }
            else
            {
                // Liner process
                rPosition = yLiner00(100);

                // Ox and OY action
                minolix.Step = rPosition.Y;
                minolix.rDown();

                // Process for tracer
                tracer.xQueue = new Cargo00(minolix.c.cargoSize, minolix.c.position, minolix.c.mass, minolix.c.force);

                if (n == R)
                {
                    ReSetFC();
                    n = 0;
                    minolix.ChangeRD();
                }
            }
        }
        public void Demo01()
        {
            PointF rPosition;
            // Quad process
            rPosition = yEuler01();

            // Ox and OY action
            minolix.Step = rPosition.Y;
            minolix.rDown();

            // Process for tracer
            tracer.xQueue = new Cargo00(minolix.c.cargoSize, minolix.c.position, minolix.c.mass, minolix.c.force);

            if (n == K)
                ReSetFC();
        }
    }
}
