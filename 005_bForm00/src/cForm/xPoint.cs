using System;
using System.Drawing;

namespace cForm
{
	class xPoint
	{
		#region Данные уровня класса

		public Point p;			//	текущая координата
		public Point direction;	//	напарвление перемещения
		public Point n;			//	количество перемещений
								//		в одном напарвлении

		public Color xColor
			;
		
		/// <summary>
		/// One generator shared by all points, so points built at once do not repeat colours.
		/// </summary>
		private static Random rnd = new Random();
		#endregion

		/// <summary>
		/// Next excludes its upper bound: directions are -1, 0 or 1.
		/// </summary>
		public xPoint(int X, int Y, int Xn, int Yn)
		{
			// случайное число перемещений (для первоначального разброса точек)
			n = new Point(rnd.Next(0, Xn), rnd.Next(0, Yn));

			// для первоначального перемещения
			direction = new Point(rnd.Next(-1, 2), rnd.Next(-1, 2));
			p = new Point(X, Y);

			xColor = Color.FromArgb(150, rnd.Next(0, 256), rnd.Next(0, 256), rnd.Next(0, 256));
		}
	}
}
