/*
 * Animates a ring of coloured points in a picture box. On each timer tick, every point moves
 * toward the next one in the array, and the last point moves toward the first. The points are then
 * redrawn into an off-screen bitmap that the picture box shows. Positions live in a dot space that
 * is 10000 units across each axis, and radiusPoint, recomputed on every layout, converts between
 * that space and pixels. Menu items set the movement rule (dlg), the drawing style (showMode), the
 * repulsion source (moveMode) and whether old frames are kept (showTrace), and rPoint reads this
 * state through static fields and rPoint.f1.
 */
namespace Rolls01
{
	using System;
	using System.Drawing;
	using System.Windows.Forms;
	using System.ComponentModel;

	// Правила
	delegate void SET_XY(rPoint p1, rPoint p2);

	public class Form1 : System.Windows.Forms.Form
	{
		/// <summary>
		/// Not read anywhere.
		/// </summary>
		public static int radiusCentre = 10;
		/// <summary>
		/// Timer interval in milliseconds.
		/// </summary>
		private const int velocity = 10;
		/// <summary>
		/// centre is the mouse position in dot space, and radiusPoint is pixels per dot unit on
		/// each axis; a 296-pixel-wide box gives radiusPoint.X = 0.0296.
		/// </summary>
		public static PointF centre,radiusPoint;
		/// <summary>
		/// The box size in dot space, about 10000, is the far edge that rPoint's repulsion clamps
		/// to.
		/// </summary>
		public static float reX,reY;
		public Random rnd;

		/// <summary>
		/// Movement rule applied to each neighbouring pair on every tick, either rPoint.o_setNewXY
		/// or rPoint.s_setNewXY.
		/// </summary>
		private SET_XY dlg;
		/// <summary>
		/// 0 draws every point as a small square; 1 draws single pixels, with only point 0 as a
		/// square.
		/// </summary>
		private int showMode;
		/// <summary>
		/// 0 means no repulsion, 1 repels from the mouse and 2 repels from point 0; rPoint checks
		/// it after each move.
		/// </summary>
		public int moveMode;
		/// <summary>
		/// When true, FormBMP skips clearing, so each frame is drawn over the earlier ones.
		/// </summary>
		private bool showTrace;
		private Pen pen;
		private Pen cursorPen;
		private SolidBrush brush;
		private Bitmap bmp;
		/// <summary>
		/// Must equal rpArray.Length, because timer1_Tick indexes up to nPoints - 1.
		/// </summary>
		public int nPoints;

		private System.Windows.Forms.Timer timer1;
		private System.Windows.Forms.MainMenu mainMenu1;
		private System.Windows.Forms.MenuItem goItem;
		private System.Windows.Forms.MenuItem moveModeItem;
		private System.Windows.Forms.MenuItem ordinareItem;
		private System.Windows.Forms.MenuItem streetItem;
		private System.Windows.Forms.MenuItem pointsItem;
		private System.Windows.Forms.MenuItem figureItem;
		private System.Windows.Forms.MenuItem pixelItem;
		private System.Windows.Forms.MenuItem tracerItem;
		/// <summary>
		/// Same object as rpArray[0], so it tracks point 0 as that point moves.
		/// </summary>
		public static rPoint zeroPoint;
		public  rPoint[] rpArray;
		private System.Windows.Forms.MenuItem clearItem;
		public  System.Windows.Forms.PictureBox rollPictureBox;
		private System.Windows.Forms.MenuItem CalibratorItem;
		private System.Windows.Forms.MenuItem nPointsItem;
		private System.Windows.Forms.MenuItem helpItem;
		private System.ComponentModel.IContainer components;



		public Form1()
		{
			rnd=new Random();
			brush=new SolidBrush(Color.Black);
			pen=new Pen(Color.Black,1);
			cursorPen=new Pen(Color.Blue,1);
			// Placeholder image that Form1_Layout disposes and replaces with one of the box's
			// size.
			bmp=new Bitmap(1,1);
			centre=new PointF(0,0);
			nPoints=1000;
			rpArray=new rPoint[nPoints];
			rPoint.f1=this;
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			rollPictureBox.Image=bmp;
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null)
				{
					components.Dispose();
				}
				pen.Dispose();
				cursorPen.Dispose();
				brush.Dispose();
				bmp.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.timer1 = new System.Windows.Forms.Timer(this.components);
			this.mainMenu1 = new System.Windows.Forms.MainMenu(this.components);
			this.goItem = new System.Windows.Forms.MenuItem();
			this.moveModeItem = new System.Windows.Forms.MenuItem();
			this.ordinareItem = new System.Windows.Forms.MenuItem();
			this.streetItem = new System.Windows.Forms.MenuItem();
			this.CalibratorItem = new System.Windows.Forms.MenuItem();
			this.tracerItem = new System.Windows.Forms.MenuItem();
			this.nPointsItem = new System.Windows.Forms.MenuItem();
			this.pointsItem = new System.Windows.Forms.MenuItem();
			this.figureItem = new System.Windows.Forms.MenuItem();
			this.pixelItem = new System.Windows.Forms.MenuItem();
			this.clearItem = new System.Windows.Forms.MenuItem();
			this.helpItem = new System.Windows.Forms.MenuItem();
			this.rollPictureBox = new System.Windows.Forms.PictureBox();
			((System.ComponentModel.ISupportInitialize)(this.rollPictureBox)).BeginInit();
			this.SuspendLayout();
			// 
			// timer1
			// 
			this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
			// 
			// mainMenu1
			// 
			this.mainMenu1.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																					   this.goItem,
																					   this.moveModeItem,
																					   this.pointsItem,
																					   this.clearItem,
																					   this.helpItem});
			// 
			// goItem
			// 
			this.goItem.Index = 0;
			this.goItem.Text = "Go!";
			this.goItem.Click += new System.EventHandler(this.goItem_Click);
			// 
			// moveModeItem
			// 
			this.moveModeItem.Index = 1;
			this.moveModeItem.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																						 this.ordinareItem,
																						 this.streetItem,
																						 this.CalibratorItem,
																						 this.tracerItem,
																						 this.nPointsItem});
			this.moveModeItem.Text = "MoveMode";
			// 
			// ordinareItem
			// 
			this.ordinareItem.Index = 0;
			this.ordinareItem.Text = "Ordinare";
			this.ordinareItem.Click += new System.EventHandler(this.ordinareItem_Click);
			// 
			// streetItem
			// 
			this.streetItem.Index = 1;
			this.streetItem.Text = "Street";
			this.streetItem.Click += new System.EventHandler(this.streetItem_Click);
			// 
			// CalibratorItem
			// 
			this.CalibratorItem.Index = 2;
			this.CalibratorItem.Text = "None";
			this.CalibratorItem.Click += new System.EventHandler(this.CalibratorItem_Click);
			// 
			// tracerItem
			// 
			this.tracerItem.Index = 3;
			this.tracerItem.Text = "ShowTrace ";
			this.tracerItem.Click += new System.EventHandler(this.tracerItem_Click);
			// 
			// nPointsItem
			// 
			this.nPointsItem.Index = 4;
			this.nPointsItem.Text = "nPoints";
			this.nPointsItem.Click += new System.EventHandler(this.nPointsItem_Click);
			// 
			// pointsItem
			// 
			this.pointsItem.Index = 2;
			this.pointsItem.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																					   this.figureItem,
																					   this.pixelItem});
			this.pointsItem.Text = "PointsMode";
			// 
			// figureItem
			// 
			this.figureItem.Index = 0;
			this.figureItem.Text = "Figure";
			this.figureItem.Click += new System.EventHandler(this.figureItem_Click);
			// 
			// pixelItem
			// 
			this.pixelItem.Index = 1;
			this.pixelItem.Text = "Pixel";
			this.pixelItem.Click += new System.EventHandler(this.pixelItem_Click);
			// 
			// clearItem
			// 
			this.clearItem.Index = 3;
			this.clearItem.Text = "ClearSurface";
			this.clearItem.Click += new System.EventHandler(this.clearItem_Click);
			// 
			// helpItem
			// 
			this.helpItem.Index = 4;
			this.helpItem.Text = "Help";
			this.helpItem.Click += new System.EventHandler(this.helpItem_Click);
			// 
			// rollPictureBox
			// 
			this.rollPictureBox.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.rollPictureBox.BackColor = System.Drawing.Color.Black;
			this.rollPictureBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.rollPictureBox.Cursor = System.Windows.Forms.Cursors.Cross;
			this.rollPictureBox.Location = new System.Drawing.Point(0, 0);
			this.rollPictureBox.Name = "rollPictureBox";
			this.rollPictureBox.Size = new System.Drawing.Size(296, 236);
			this.rollPictureBox.TabIndex = 1;
			this.rollPictureBox.TabStop = false;
			this.rollPictureBox.MouseMove += new System.Windows.Forms.MouseEventHandler(this.rollPictureBox_MouseMove);
			// 
			// Form1
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(292, 237);
			this.Controls.Add(this.rollPictureBox);
			this.Cursor = System.Windows.Forms.Cursors.Cross;
			this.Menu = this.mainMenu1;
			this.MinimumSize = new System.Drawing.Size(100, 100);
			this.Name = "Form1";
			this.Text = "Form1";
			this.Layout += new System.Windows.Forms.LayoutEventHandler(this.Form1_Layout);
			this.Load += new System.EventHandler(this.Form1_Load);
			((System.ComponentModel.ISupportInitialize)(this.rollPictureBox)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		[STAThread]
		static void Main() 
		{
			Application.Run(new Form1());
		}

		/// <summary>
		/// Converts dot positions to pixels by multiplying by radiusPoint and flooring, so X 5000
		/// becomes pixel 148 at scale 0.0296. Ceiling of the scale is 1 for any box narrower than
		/// 10000 pixels, which makes each figure square 2 by 2, offset one pixel.
		/// </summary>
		private void FormBMP()
		{
			Graphics g;
			g=Graphics.FromImage(bmp);
			int iEnd,i,xr,yr;
			int x0,y0;
			int x1,y1;
			if(!showTrace)
				g.Clear(Color.Black);
			iEnd=rpArray.Length;
			xr=(int)Math.Floor(centre.X*radiusPoint.X);
			yr=(int)Math.Floor(centre.Y*radiusPoint.Y);
			x0=(int)Math.Floor(rpArray[0].p.X*radiusPoint.X);
			y0=(int)Math.Floor(rpArray[0].p.Y*radiusPoint.Y);
			for(i=0;i<iEnd;i++)
			{
				x1=(int)Math.Floor(rpArray[i].p.X*radiusPoint.X);
				y1=(int)Math.Floor(rpArray[i].p.Y*radiusPoint.Y);
				// SetPixel throws outside the bitmap, for example for a point clamped to reX whose
				// pixel X can equal the width. The empty catch then skips only that point.
				try
				{
					if(showMode==0)
					{
						brush.Color=rpArray[i].c;
						pen.Color=rpArray[i].cp;
						g.DrawRectangle(pen,x1+(int)Math.Ceiling(radiusPoint.X),y1+(int)Math.Ceiling(radiusPoint.Y),
							2*(int)Math.Ceiling(radiusPoint.X),2*(int)Math.Ceiling(radiusPoint.Y));
						g.FillRectangle(brush,x1+(int)Math.Ceiling(radiusPoint.X),y1+(int)Math.Ceiling(radiusPoint.Y),
							2*(int)Math.Ceiling(radiusPoint.X),2*(int)Math.Ceiling(radiusPoint.Y));
						if(i==0)
							bmp.SetPixel(x1,y1,rpArray[i].c);
					}
					else
						if(showMode==1)
					{
						bmp.SetPixel(x1,y1,rpArray[i].c);
						if(i==0)
						{
							brush.Color=rpArray[i].c;
							pen.Color=rpArray[i].cp;
							g.DrawRectangle(pen,x1+(int)Math.Ceiling(radiusPoint.X),y1+(int)Math.Ceiling(radiusPoint.Y),
								2*(int)Math.Ceiling(radiusPoint.X),2*(int)Math.Ceiling(radiusPoint.Y));
							g.FillRectangle(brush,x1+2*(int)Math.Ceiling(radiusPoint.X),y1+2*(int)Math.Ceiling(radiusPoint.Y),
								4*(int)Math.Ceiling(radiusPoint.X),4*(int)Math.Ceiling(radiusPoint.Y));
						}
					}
				}
				catch (Exception)
				{
				}
			}
			// Marks the repulsion source with a circle of radius ceil(radiusPoint * 100) pixels,
			// which is 3 for a 296-pixel box.
			if(moveMode==1)
			{
				g.DrawEllipse(cursorPen,xr-(int)Math.Ceiling(radiusPoint.X*100),yr-(int)Math.Ceiling(radiusPoint.Y*100),
					2*(int)Math.Ceiling(radiusPoint.X*100),2*(int)Math.Ceiling(radiusPoint.Y*100));
			}
			else
				if(moveMode==2)
				{
					g.DrawEllipse(cursorPen,x0-(int)Math.Ceiling(radiusPoint.X*100),y0-(int)Math.Ceiling(radiusPoint.Y*100),
						2*(int)Math.Ceiling(radiusPoint.X*100),2*(int)Math.Ceiling(radiusPoint.Y*100));
				}
			g.Dispose();
		}

		/// <summary>
		/// InitPoints divides by radiusPoint, which Form1_Layout sets.
		/// </summary>
		private void Form1_Load(object sender, System.EventArgs e)
		{
			InitPoints(nPoints);
			ordinareItem.Checked=true;
			streetItem.Checked=false;
			CalibratorItem.Text="None";
			moveMode=0;
			dlg=new SET_XY(rPoint.o_setNewXY);
			pixelItem.Checked=false;
			figureItem.Checked=true;
			showMode=0;
			tracerItem.Checked=false;
			showTrace=false;
		}
		private void DefineRadius()
		{
			// Dividing pixels by these factors gives 10000 dot units per axis, whatever the box
			// size.
			radiusPoint=new PointF(rollPictureBox.ClientSize.Width*0.0001f,rollPictureBox.ClientSize.Height*0.0001f);
		}
		private void InitPoints(int nPoints)
		{
			int xMax,yMax;
			int i;
			xMax=this.rollPictureBox.ClientSize.Width;
			yMax=this.rollPictureBox.ClientSize.Height;
			int rIndex=0;
			// Color.FromArgb takes alpha first, so rx is a fixed alpha of 255, and gx, bx and ax
			// are red, green and blue.
			int rx=255,gx=100,bx=100,ax=100,aStep=1;
			for(i=0;i<nPoints;i++)
			{
				// Only one channel changes at a time. It rises from 101 at point 0 to 255 at point
				// 154, resets to 100 at point 155 and then hands over to the next channel.
				if(rIndex==0)
				{
					if(gx==255)
					{
						gx=100;
						rIndex=1;
					}
					else
						gx+=aStep;
				}
				else
					if(rIndex==1)
				{
					if(bx==255)
					{
						bx=100;
						rIndex=2;
					}
					else
						bx+=aStep;
				}
				else
					if(rIndex==2)
				{
					if(ax==255)
					{
						ax=100;
						rIndex=0;
					}
					else
						ax+=aStep;
				}
				// Positions are stored in dot space, so random pixel positions are divided by the
				// scale. The outline colour is the fill colour darkened by 50 in red and 10
				// elsewhere, which stays at or above 0 because components start at 100.
				rpArray[i]=new rPoint(i,new PointF(rnd.Next(0,xMax)/radiusPoint.X,
					rnd.Next(0,yMax)/radiusPoint.Y),
					Color.FromArgb(rx,gx,bx,ax),Color.FromArgb(rx-50,gx-10,bx-10,ax-10));
			}
			zeroPoint=rpArray[0];
		}

		/// <summary>
		/// Point i sees point i+1 before that point has moved this tick, while the last point sees
		/// point 0 after it has moved.
		/// </summary>
		private void timer1_Tick(object sender, System.EventArgs e)
		{
			int i;
			int iEnd=nPoints-1;
			for(i=0;i<iEnd;i++)
			{
				dlg(rpArray[i],rpArray[i+1]);
			}
			dlg(rpArray[iEnd],rpArray[0]);
			FormBMP();
			rollPictureBox.Invalidate();
		}
		private void goItem_Click(object sender, System.EventArgs e)
		{
			timer1.Start();
		}

		/// <summary>
		/// Restarting the timer sets the interval back to velocity, which drops any doubling from
		/// trace mode.
		/// </summary>
		private void ordinareItem_Click(object sender, System.EventArgs e)
		{
			ordinareItem.Checked=true;
			streetItem.Checked=false;
			dlg=new SET_XY(rPoint.o_setNewXY);
			timer1.Stop();
			timer1.Interval=velocity;
			timer1.Start();
		}

		private void streetItem_Click(object sender, System.EventArgs e)
		{
			ordinareItem.Checked=false;
			streetItem.Checked=true;
			dlg=new SET_XY(rPoint.s_setNewXY);
			timer1.Stop();
			timer1.Interval=velocity;
			timer1.Start();
		}

		/// <summary>
		/// Cycles moveMode through 0, 1, 2 and back to 0, and labels the item with the current
		/// source.
		/// </summary>
		private void CalibratorItem_Click(object sender, System.EventArgs e)
		{
			if(moveMode==2)
			{
				moveMode=0;
				CalibratorItem.Text="None";
			}
			else
				if(moveMode==0)
			{
				moveMode=1;
				CalibratorItem.Text="Cursor";
			}
			else
				if(moveMode==1)
			{
				moveMode=2;
				CalibratorItem.Text="First Point";
			}
		}

		/// <summary>
		/// The dialog changes nPoints only on OK. Either way, the array is rebuilt with new random
		/// positions and colours.
		/// </summary>
		private void nPointsItem_Click(object sender, System.EventArgs e)
		{
			timer1.Stop();
			numPointsForm nForm=new numPointsForm(this);
			nForm.ShowDialog();
			nForm.Dispose();
			rpArray=new rPoint[nPoints];
			InitPoints(nPoints);
			timer1.Start();
		}

		private void figureItem_Click(object sender, System.EventArgs e)
		{
			pixelItem.Checked=false;
			figureItem.Checked=true;
			showMode=0;
		}

		private void pixelItem_Click(object sender, System.EventArgs e)
		{
			pixelItem.Checked=true;
			figureItem.Checked=false;
			showMode=1;
		}

		/// <summary>
		/// From 10 ms, turning trace on gives 20 ms, and turning it off returns to 10 ms.
		/// </summary>
		private void tracerItem_Click(object sender, System.EventArgs e)
		{
			if(showTrace)
			{
				showTrace=false;
				tracerItem.Checked=false;
				timer1.Stop();
				timer1.Interval=timer1.Interval/2;
				timer1.Start();
			}
			else
			{
				showTrace=true;
				tracerItem.Checked=true;
				timer1.Stop();
				timer1.Interval=timer1.Interval*2;
				timer1.Start();
			}
		}

		private void clearItem_Click(object sender, System.EventArgs e)
		{
			// Lasts only in trace mode; otherwise the next frame clears the bitmap anyway.
			Graphics g=Graphics.FromImage(bmp);
			g.Clear(Color.Black);
			g.Dispose();
		}

		private void rollPictureBox_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			// Stored in dot space, the same units as point positions, for WeightCalibrator1.
			centre=new PointF(e.X/radiusPoint.X,e.Y/radiusPoint.Y);
		}

		private void helpItem_Click(object sender, System.EventArgs e)
		{
			Help.ShowHelp(this,"RollsHelp.htm");
		}

		/// <summary>
		/// Points are kept in dot space, so after a resize they keep their relative places in the
		/// new bitmap.
		/// </summary>
		private void Form1_Layout(object sender, System.Windows.Forms.LayoutEventArgs e)
		{
			DefineRadius();
			reX=rollPictureBox.ClientSize.Width/radiusPoint.X;
			reY=rollPictureBox.ClientSize.Height/radiusPoint.Y;
			try
			{
				bmp=new Bitmap(rollPictureBox.ClientSize.Width,rollPictureBox.ClientSize.Height);
				rollPictureBox.Image.Dispose();
				rollPictureBox.Image=bmp;
			}
			catch (Exception)
			{
				// Creating the bitmap throws for a zero width or height. The animation then stays
				// stopped until a menu item starts the timer again.
				timer1.Stop();
			}

		}
	}

}
