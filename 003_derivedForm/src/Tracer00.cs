/*
 * Keeps the last N cargo snapshots in a queue and hands them out one at a time. It cycles back to
 * the oldest after every snapshot has been read once.
 */
using System;
using System.Collections.Generic;

namespace derivedForm
{
    class Tracer00
    {
        int N;
        int current;
        public float xShift;
        public float yShift;

        public Queue<Cargo00> q;
        public IEnumerator<Cargo00> en;

        public Tracer00(int N, float xShift, float yShift)
        {
            this.N = N;
            this.current = 0;
            this.xShift = xShift;
            this.yShift = yShift;

            q = new Queue<Cargo00>();
        }
        public Cargo00 xQueue
        {
            get
            {
                en.MoveNext();
                Cargo00 xCargo = en.Current;

                // Cargo00 is a class, so the shift is applied to the stored snapshot itself and
                // accumulates: a snapshot read k times has moved k*xShift.
                xCargo.position.X += xShift;
                xCargo.position.Y += yShift;

                current++;
                if (current == q.Count)
                {
                    current = 0;
                    en.Reset();
                }

                return xCargo;
            }
            set
            {
                if (q.Count == N) q.Dequeue();
                q.Enqueue(value);
                en = q.GetEnumerator();

            }
        }
    }
}
