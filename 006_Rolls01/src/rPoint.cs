/*
 * A single animated point: a dot-space position, fill and outline colours, and an index that
 * identifies it. The static o_setNewXY and s_setNewXY are the movement rules that Form1 calls
 * through its delegate for each neighbouring pair. Each moves the first point toward the second
 * and then, depending on Form1.moveMode, pushes it away from the mouse or from point 0. A point
 * that lands exactly on its target or on the repulsion source is placed at random.
 */
namespace Rolls01
{
	using System;
	using System.Drawing;

	/// <summary>
	/// Описание класса точки (рачка)
	/// </summary>
	public class rPoint
	{
		/// <summary>
		/// Set by Form1's constructor, before any move or reset.
		/// </summary>
		public static Form1 f1;
		public static bool isChange;//Флаг изменения положения
		private long index;//индекс
		public PointF p;//координаты
		public Color c,cp;//цвет точки (Color) + цвет контура (ColorPen)

		public rPoint(long indexKey,PointF pKey,Color cKey)
		{
			index=indexKey;
			p=pKey;
			c=cKey;
			cp=cKey;
		}
		public rPoint(long indexKey,PointF pKey,Color cKey,Color cpKey)
		{
			index=indexKey;
			p=pKey;
			c=cKey;
			cp=cpKey;
		}

		/// <summary>
		/// Picks a random pixel and divides it by the scale, the same way Form1.InitPoints places
		/// points.
		/// </summary>
		public void ReSetPosition()
		{
			int xMax,yMax;
			xMax=f1.rollPictureBox.ClientSize.Width;
			yMax=f1.rollPictureBox.ClientSize.Height;
			p=new PointF(f1.rnd.Next(0,xMax)/Form1.radiusPoint.X,f1.rnd.Next(0,yMax)/Form1.radiusPoint.Y);
		}
		private bool EQ(rPoint pKey)
		{
			if(this.index==pKey.index)
				return true;
			else
				return false;
		}

		/// <summary>
		/// Repels only within radiusPoint*1500 dot units, which is 44.4 for a 296-pixel box. The
		/// push is radiusPoint*15000/(k*gap/l+1) with k = l*0.05, clamped to 0 or reX. Example: a
		/// point 30 units left of the mouse gives l=30, k=1.5, a divisor of 2.5 and a push of 177.6
		/// units left.
		/// </summary>
		private void WeightCalibrator1() 
		{
			//Сравниваем координаты 
			float l=(float)Math.Sqrt((p.X-Form1.centre.X)*(p.X-Form1.centre.X)+(p.Y-Form1.centre.Y)*(p.Y-Form1.centre.Y));
			float k;
			if(l.Equals(0))
				ReSetPosition();
			else
			{
				k=(float)(l*0.05);//Растягиваем градиент расстояния
				if(p.X<Form1.centre.X && l<Form1.radiusPoint.X*1500)
				{
					//сравниваем границу левую
					if(p.X-Form1.radiusPoint.X*15000/(k*(Form1.centre.X-p.X)/l+1)>0)
						p.X=p.X-Form1.radiusPoint.X*15000/(k*(Form1.centre.X-p.X)/l+1);
					else
						p.X=0;
				}
				else
					if(p.X>Form1.centre.X && l<Form1.radiusPoint.X*1500)
				{
					//сравниваем границу правую
					if(p.X+Form1.radiusPoint.X*15000/(k*(p.X-Form1.centre.X)/l+1)<Form1.reX)
						p.X=p.X+Form1.radiusPoint.X*15000/(k*(p.X-Form1.centre.X)/l+1);
					else
						p.X=Form1.reX;
				}
				// Y is handled separately with the vertical scale. A coordinate equal to the
				// source's is left alone.
				if(p.Y<Form1.centre.Y && l<Form1.radiusPoint.Y*1500)
				{
					//сравниваем границу левую
					if(p.Y-Form1.radiusPoint.Y*15000/(k*(Form1.centre.Y-p.Y)/l+1)>0)
						p.Y=p.Y-Form1.radiusPoint.Y*15000/(k*(Form1.centre.Y-p.Y)/l+1);
					else
						p.Y=0;
				}
				else
					if(p.Y>Form1.centre.Y && l<Form1.radiusPoint.Y*1500)
				{
					//сравниваем границу правую
					if(p.Y+Form1.radiusPoint.Y*15000/(k*(p.Y-Form1.centre.Y)/l+1)<Form1.reY)
						p.Y=p.Y+Form1.radiusPoint.Y*15000/(k*(p.Y-Form1.centre.Y)/l+1);
					else
						p.Y=Form1.reY;
				}
			}
		}
		/// <summary>
		/// Same repulsion as WeightCalibrator1, but from point 0's current position. Point 0 itself
		/// is skipped by index.
		/// </summary>
		private void WeightCalibrator2() 
		{
			if(this.EQ(Form1.zeroPoint))
				return;
			float l=(float)Math.Sqrt((p.X-Form1.zeroPoint.p.X)*(p.X-Form1.zeroPoint.p.X)+(p.Y-Form1.zeroPoint.p.Y)*(p.Y-Form1.zeroPoint.p.Y));
			float k;
			//Сравниваем координаты 
			if(l.Equals(0))
			{
				ReSetPosition();
			}
			else
			{
				k=(float)(l*0.05);//Растягиваем градиент расстояния
				if(p.X<Form1.zeroPoint.p.X && l<Form1.radiusPoint.X*1500)
				{
					//сравниваем границу левую
					if(p.X-Form1.radiusPoint.X*15000/(k*(Form1.zeroPoint.p.X-p.X)/l+1)>0)
						p.X=p.X-Form1.radiusPoint.X*15000/(k*(Form1.zeroPoint.p.X-p.X)/l+1);
					else
						p.X=0;
				}
				else
					if(p.X>Form1.zeroPoint.p.X && l<Form1.radiusPoint.X*1500)
				{
					//сравниваем границу правую
					if(p.X+Form1.radiusPoint.X*15000/(k*(p.X-Form1.zeroPoint.p.X)/l+1)<Form1.reX)
						p.X=p.X+Form1.radiusPoint.X*15000/(k*(p.X-Form1.zeroPoint.p.X)/l+1);
					else
						p.X=Form1.reX;
				}
				if(p.Y<Form1.zeroPoint.p.Y && l<Form1.radiusPoint.Y*1500)
				{
					//сравниваем границу левую
					if(p.Y-Form1.radiusPoint.Y*15000/(k*(Form1.zeroPoint.p.Y-p.Y)/l+1)>0)
						p.Y=p.Y-Form1.radiusPoint.Y*15000/(k*(Form1.zeroPoint.p.Y-p.Y)/l+1);
					else
						p.Y=0;
				}
				else
					if(p.Y>Form1.zeroPoint.p.Y && l<Form1.radiusPoint.Y*1500)
				{
					//сравниваем границу правую
					if(p.Y+Form1.radiusPoint.Y*15000/(k*(p.Y-Form1.zeroPoint.p.Y)/l+1)<Form1.reY)
						p.Y=p.Y+Form1.radiusPoint.Y*15000/(k*(p.Y-Form1.zeroPoint.p.Y)/l+1);
					else
						p.Y=Form1.reY;
				}
			}
		}


		/// <summary>
		/// Since formStep*gap/l reduces to gap*0.05, each axis closes 5% of its gap; a gap of 100
		/// gives a step of 5. A step no larger than radiusPoint*10 is skipped, so at scale 0.0296
		/// an axis stops closing below a gap of about 5.9.
		/// </summary>
		public static void o_setNewXY(rPoint p1,rPoint p2) 
		{
			float dx=System.Math.Abs(p1.p.X-p2.p.X);
			float dy=System.Math.Abs(p1.p.Y-p2.p.Y);
			//Сравниваем координаты 
			if(dx.Equals(dy) && dx.Equals(0))
			{
				p1.ReSetPosition();
			}
			else
			{
				double l=System.Math.Sqrt((p1.p.X-p2.p.X)*(p1.p.X-p2.p.X)+(p1.p.Y-p2.p.Y)*(p1.p.Y-p2.p.Y));
				double formStep=l*0.05;
				if(p1.p.X<p2.p.X)
				{
					if((float)(formStep*(p2.p.X-p1.p.X)/l)>Form1.radiusPoint.X*10)
						p1.p.X=p1.p.X+(float)(formStep*(p2.p.X-p1.p.X)/l);
				}
				else
				{
					if((float)(formStep*(p1.p.X-p2.p.X)/l)>Form1.radiusPoint.X*10)
						p1.p.X=p1.p.X-(float)(formStep*(p1.p.X-p2.p.X)/l);
				}
				if(p1.p.Y<p2.p.Y)
				{
					if((float)(formStep*(p2.p.Y-p1.p.Y)/l)>Form1.radiusPoint.Y*10)
						p1.p.Y=p1.p.Y+(float)(formStep*(p2.p.Y-p1.p.Y)/l);
				}
				else
				{
					if((float)(formStep*(p1.p.Y-p2.p.Y)/l)>Form1.radiusPoint.Y*10)
						p1.p.Y=p1.p.Y-(float)(formStep*(p1.p.Y-p2.p.Y)/l);
				}
				if(f1.moveMode==1)
					p1.WeightCalibrator1();
				if(f1.moveMode==2)
					p1.WeightCalibrator2();
			}


		}
		/// <summary>
		/// Moves only along the axis with the larger gap, by 10% of that gap, with no minimum step;
		/// equal gaps move Y. Example: dx 50 and dy 20 move X by 5.
		/// </summary>
		public static void s_setNewXY(rPoint p1,rPoint p2) 
		{
			float dx=System.Math.Abs(p1.p.X-p2.p.X);
			float dy=System.Math.Abs(p1.p.Y-p2.p.Y);
			//Сравниваем координаты 
			if(dx.Equals(dy) && dx.Equals(0))
			{
				p1.ReSetPosition();
			}
			else
			{
				double l=System.Math.Sqrt((p1.p.X-p2.p.X)*(p1.p.X-p2.p.X)+(p1.p.Y-p2.p.Y)*(p1.p.Y-p2.p.Y));
				double formStep=l*.1;
				if(dx>dy)
				{
					if(p1.p.X<p2.p.X)
					{
						p1.p.X=p1.p.X+(float)(formStep*(p2.p.X-p1.p.X)/l);
					}
					else
					{
						p1.p.X=p1.p.X-(float)(formStep*(p1.p.X-p2.p.X)/l);
					}
				}
				else
				{
					if(p1.p.Y<p2.p.Y)
					{
						p1.p.Y=p1.p.Y+(float)(formStep*(p2.p.Y-p1.p.Y)/l);
					}
					else
					{
						p1.p.Y=p1.p.Y-(float)(formStep*(p1.p.Y-p2.p.Y)/l);
					}
				}
				if(f1.moveMode==1)
					p1.WeightCalibrator1();
				if(f1.moveMode==2)
					p1.WeightCalibrator2();
			}
		}
	}
}
