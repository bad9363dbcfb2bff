/*
 * Holds a rectangular load hung under a Minolix00 zigzag, with its size, position, mass and force,
 * and draws it scaled by rPoint. Minolix00.rDown moves it by writing the zigzag's lower anchor
 * into Position.
 */
using System.Drawing;

namespace derivedForm
{
    class Cargo00
    {
        public Minolix00 r;
        public Size cargoSize;
        public PointF position;
        public float mass; // kg
        public float force; // N
        public Cargo00(Size cargoSize, PointF position, float mass, float force)
        {
            this.cargoSize = cargoSize;
            this.position = position;
            this.mass = mass;
            this.force = force;
        }
        public void drawCargo(Graphics gr, Pen pen, SolidBrush br, double rPoint)
        {
            // Position is the top centre of the box. Half the width is integer division on Size,
            // so a width of 11 shifts the left edge by 5.
            gr.DrawRectangle(pen, (float)((position.X - cargoSize.Width / 2) * rPoint), (float)(position.Y * rPoint),
                (float)(cargoSize.Width * rPoint), (float)(cargoSize.Height * rPoint));

            gr.FillRectangle(br, (float)((position.X - cargoSize.Width / 2) * rPoint), (float)(position.Y * rPoint),
                (float)(cargoSize.Width * rPoint), (float)(cargoSize.Height * rPoint));
        }
        public PointF Position
        {
            get { return position; }

            set
            {
                position.X = value.X;
                position.Y = value.Y;
            }
        }
    }
}
