using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;

namespace Map_00
{
	public class MapForm : System.Windows.Forms.Form
	{
		//crude implementation of constant - visible inside the class only
		private const int maxSizeVal = 1000;
		private const int minSizeVal = 100;
		private System.Drawing.Size frameSize;
		
		private System.Drawing.Bitmap bmp;
		private System.Drawing.Pen pen;
		private System.Drawing.Pen linePen;
		private System.Drawing.Pen pixelPen;
		/// <summary>
		/// Points are only ever added, in click order, and every one is used for painting and
		/// colouring.
		/// </summary>
		private System.Collections.Queue qPoints;
		private System.Windows.Forms.Panel mapPanel;
		private float radius;
        //height factor given to newly added points
		public float hFactor;
		private System.Windows.Forms.MainMenu mainMenu1;
		private System.Windows.Forms.MenuItem menuSetHeightFactor;
		
		
		private System.ComponentModel.Container components = null;
		
		//Constructor
		public MapForm()
		{
			// This 1x1 placeholder lets Paint and the size check in SizeChanged run before the
			// first real resize.
			bmp = new Bitmap( 1, 1);
			hFactor = 1;
			pixelPen = new Pen(Color.FromArgb(255, 200, 100), 1);
			pen = new Pen(Color.FromArgb(10, 10, 10, 200), 1);
			linePen = new Pen(Color.FromArgb(100, 255, 255, 255), 1);
			qPoints = new Queue() ;
		
			// Required for Windows Form Designer support
			InitializeComponent();
			//Not always =2 so, we can calculate size to add to width and height
			frameSize = new System.Drawing.Size(this.Size.Width - this.ClientSize.Width,
				this.Size.Height - this.ClientSize.Height);
            
			//Add CONSTANT-defined value and frame size component to set max size of working window
			this.MaximumSize = new System.Drawing.Size(maxSizeVal + frameSize.Width, maxSizeVal + frameSize.Height);
			this.MinimumSize = new System.Drawing.Size(minSizeVal + frameSize.Width, minSizeVal + frameSize.Height);
			// Five times the minimum gives a client area of 500 plus four frame widths.
			// MapForm_Resize then makes the height equal to the width.
			this.Size = new System.Drawing.Size(MinimumSize.Width * 5, MinimumSize.Height * 5);
		}
		
		//Set radius to match window
		private void SetRadius()
		{
			// Points are stored in units of radius, so they stay in place relative to the map when
			// the window is resized. For a 500-pixel-wide panel, 500 * 1.414 / 50 gives about
			// 14.14.
			radius = (float)(this.mapPanel.ClientSize.Width * Math.Sqrt(2)/50);
		}
		
		//Clean up any resources being used.
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
				pixelPen.Dispose();
				pen.Dispose();
				linePen.Dispose();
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
			this.mapPanel = new System.Windows.Forms.Panel();
			this.mainMenu1 = new System.Windows.Forms.MainMenu();
			this.menuSetHeightFactor = new System.Windows.Forms.MenuItem();
			this.SuspendLayout();
			// 
			// mapPanel
			// 
			this.mapPanel.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.mapPanel.BackColor = System.Drawing.SystemColors.Control;
			this.mapPanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.mapPanel.Location = new System.Drawing.Point(0, 0);
			this.mapPanel.Name = "mapPanel";
			this.mapPanel.Size = new System.Drawing.Size(324, 344);
			this.mapPanel.TabIndex = 0;
			this.mapPanel.Paint += new System.Windows.Forms.PaintEventHandler(this.mapPanel_Paint);
			this.mapPanel.MouseDown += new System.Windows.Forms.MouseEventHandler(this.mapPanel_MouseDown);
			// 
			// mainMenu1
			// 
			this.mainMenu1.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																					  this.menuSetHeightFactor});
			// 
			// menuSetHeightFactor
			// 
			this.menuSetHeightFactor.Index = 0;
			this.menuSetHeightFactor.Text = "SetHeihgtFactor";
			this.menuSetHeightFactor.Click += new System.EventHandler(this.menuSetHeightFactor_Click);
			// 
			// MapForm
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(312, 329);
			this.Controls.Add(this.mapPanel);
			this.Cursor = System.Windows.Forms.Cursors.Cross;
			this.Menu = this.mainMenu1;
			this.Name = "MapForm";
			this.Text = "MapForm";
			this.Resize += new System.EventHandler(this.MapForm_Resize);
			this.SizeChanged += new System.EventHandler(this.MapForm_SizeChanged);
			this.ResumeLayout(false);

		}
		#endregion
		
		//The main entry point for the application.
		[STAThread]
		static void Main() 
		{
			Application.Run(new MapForm());
		}
		
		#region Some crap
		private void mapPanel_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
			//draw pimp square first to not override it
			e.Graphics.DrawImage(bmp,0,0);
			// The ellipse diameter equals radius and is centred on the point, so its size scales
			// with the window.
			foreach ( MapPointF p in qPoints)
			{
				//draw circles 
				e.Graphics.DrawEllipse(
					//create pen -- use existing
					this.pen, 
					//make ellipse - x,y of left-top and width-height of bounding rectangle
					(int)Math.Ceiling (p.pf.X * radius - radius * 0.5), (int)Math.Ceiling (p.pf.Y * radius - radius * 0.5), (int)Math.Ceiling (radius), (int)Math.Ceiling(radius));
				//draw cross to see point of mouse click
				//X axis
				e.Graphics.DrawLine(this.pixelPen,
					(int)Math.Ceiling(p.pf.X * radius - radius * 0.1), (int)Math.Ceiling (p.pf.Y * radius),
					(int)Math.Ceiling (p.pf.X*radius + radius * 0.1), (int)Math.Ceiling (p.pf.Y*radius));
				//Y axis
				e.Graphics.DrawLine(this.pixelPen,
					(int)Math.Ceiling(p.pf.X*radius) ,(int)Math.Ceiling (p.pf.Y * radius - radius * 0.1), 
					(int)Math.Ceiling (p.pf.X*radius),(int)Math.Ceiling (p.pf.Y*radius + radius * 0.1));
			}

			//Draw lines 
			//vertical lines every tenth of the width
			//construct line points
			int x0 = 0, x1 = mapPanel.ClientSize.Width, y0, y1, stepX ;
			y0 = 0;
			y1 = mapPanel.ClientSize.Height;
            // The step is rounded up. A width of 500 gives a step of 50 and 11 lines, from 0 to
            // 500 inclusive.
            stepX = (int)Math.Ceiling(mapPanel.ClientSize.Width/ ( 10.0d));
			//draw it
			// Continue until x0 passes x1.
			while (x0 <= x1)
			{
				e.Graphics.DrawLine(this.linePen, x0, y0, x0, y1);
				x0 += stepX;
			}
			
			//the same for horisontal
			//construct line points
			x0 = 0;
			x1 = mapPanel.ClientSize.Width; 
			y0 = 0;
			y1 = mapPanel.ClientSize.Height;
			int stepY = (int)Math.Ceiling(mapPanel.ClientSize.Height/(10.0d));
			//draw it
			// Continue until y0 passes y1.
			while (y0 <= y1)
			{
				e.Graphics.DrawLine(this.linePen, x0, y0, x1, y0);
				y0 += stepY;
			}
		}
		
		private void mapPanel_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			//Add point to Queue get normalized coordinates
			qPoints.Enqueue(new MapPointF(e.X/radius, e.Y/radius, hFactor));
			//Fill map
			SetPick();
			//Draw everything
			mapPanel.Invalidate(true);
		}
		
		//map grade to a color of the color array
		private Color SetColor(int grade)
		{
			// Grades -10 to 10 map to colorArray[grade + 10], so the array must keep exactly 21
			// entries. Grades outside that range get fixed colours.
			switch (grade)
			{
				case 10:
					return MapColors.colorArray[20];
				case 9:
					return MapColors.colorArray[19];
				case 8:
					return MapColors.colorArray[18];
				case 7:
					return MapColors.colorArray[17];
				case 6:
					return MapColors.colorArray[16];
				case 5:
					return MapColors.colorArray[15];
				case 4:
					return MapColors.colorArray[14];
				case 3:
					return MapColors.colorArray[13];
				case 2:
					return MapColors.colorArray[12];
				case 1:
					return MapColors.colorArray[11];
				case 0:
					return MapColors.colorArray[10];
				case -1:
					return MapColors.colorArray[9];
				case -2:
					return MapColors.colorArray[8];
				case -3:
					return MapColors.colorArray[7];
				case -4:
					return MapColors.colorArray[6];
				case -5:
					return MapColors.colorArray[5];
				case -6:
					return MapColors.colorArray[4];
				case -7:
					return MapColors.colorArray[3];
				case -8:
					return MapColors.colorArray[2];
				case -9:
					return MapColors.colorArray[1];
				case -10:
					return MapColors.colorArray[0];
				default:
					if (grade>10) return System.Drawing.Color.FromArgb(255,35,0);
					if (grade<-10) return System.Drawing.Color.FromArgb(0,35,255);
					return System.Drawing.Color.FromArgb(255, 255, 255);
			}
			
		}

        //Calculate the level of a pixel from all points
		private float SetPicLevel(float x, float y)
		{
			float sum =0;
			float dist;
			
			//if no points - return zero
			if (qPoints.Count == 0)
				return 0;
			
			//"Invert distance function" 
			foreach (MapPointF p in qPoints)
			{
				//calculate distance to the current point. "radius" is needed for normalization.
				dist = FindDistance(p.pf.X * radius, p.pf.Y * radius, x, y);
				
				//to discard point too close to have huge value
				if (dist < radius) 
					dist = radius;
				
				//add shifted factor of point
				sum += p.hFactor * radius/dist;
			}
			
			return sum;
		}
		
		//main drawing function 
		private void SetPick()
		{
			//get width and height to construct itterator
			int width = bmp.Size.Width;
			int height = bmp.Size.Height;

			Color c;

			//First - width 
			for (int x = 0; x < width; x++)
			{
				//Then heigth
				for (int y = 0; y < height; y++)
				{
					//get overal factor for current pixel
					float factor = SetPicLevel(x,y);
					//find color    
					c = SetColor((int)factor);
					//draw pixel
					bmp.SetPixel(x,y,c);
				}
			}
		}

		private float FindDistance(float x0, float y0, float x1, float y1)
		{
			//dx^2
			float dxx = (float)Math.Pow(x0-x1, 2.0);
			//dy^2
			float dyy = (float)Math.Pow(y0-y1, 2.0);
			//SQRT(dx^2 + dy^2)
			return (float)Math.Ceiling(Math.Sqrt(dxx+dyy));
		}
		#endregion
		
		#region Menu functionality
		private void menuSetHeightFactor_Click(object sender, System.EventArgs e)
		{
			//construct dialog
			HeightFactorDialog hFD = new HeightFactorDialog(this);
			//show it and wait till it closes
			hFD.ShowDialog();
			hFD.Dispose();
		}
		#endregion
		
		#region Resize handlers
		//Fucking magic to resize itself to width to be squared (don't do it manualy in Designer!!!)
		private void MapForm_Resize(object sender, System.EventArgs e)
		{
			// Setting ClientSize here raises Resize again. The second pass finds width equal to
			// height and stops, so the client area stays square with the width as the leading
			// side.
			if (this.ClientSize.Height != this.ClientSize.Width)
			{
				this.ClientSize= new System.Drawing.Size(this.ClientSize.Width, this.ClientSize.Width);
				this.mapPanel.Size = new System.Drawing.Size(this.ClientSize.Width, this.ClientSize.Height);
			}
		}
		
		//resize all other staff
		private void MapForm_SizeChanged(object sender, System.EventArgs e)
		{
			//if drawing square is already of the correct size -- do nothing
			if (!this.bmp.Size.Equals(this.mapPanel.ClientSize))
			{
				//if not -- create new empty picture that fits to window
				this.bmp.Dispose();
				this.bmp = new Bitmap(this.mapPanel.ClientSize.Width, this.mapPanel.ClientSize.Height);
				//recalculate radius to fit for new size
				this.SetRadius();
				//Recalc & redraw all the point
				this.SetPick();
				//help it to paint without errors 
				this.mapPanel.Invalidate(true);
			}
		}
		#endregion
	}
	
	//=======================================
	//Colors used to show the grades
	public class MapColors
	{
		//array of colors
		public static Color[] colorArray = new Color[]
			{
				//for negative grades
				System.Drawing.Color.FromArgb(0, 55,255),
				System.Drawing.Color.FromArgb(0, 75,235),
				System.Drawing.Color.FromArgb(0, 95,215),
				System.Drawing.Color.FromArgb(0, 115,195),
				System.Drawing.Color.FromArgb(0, 135,175),
				System.Drawing.Color.FromArgb(0, 155,155),
				System.Drawing.Color.FromArgb(0, 175,135),
				System.Drawing.Color.FromArgb(0, 195,115),
				System.Drawing.Color.FromArgb(0, 215,95),
				System.Drawing.Color.FromArgb(0, 235,75),
				//for zero and positive grades
				System.Drawing.Color.FromArgb(55,255,55),
				System.Drawing.Color.FromArgb(75,235,0),
				System.Drawing.Color.FromArgb(95,215,0),
				System.Drawing.Color.FromArgb(115,195,0),
				System.Drawing.Color.FromArgb(135,175,0),
				System.Drawing.Color.FromArgb(155,155,0),
				System.Drawing.Color.FromArgb(175,135,0),
				System.Drawing.Color.FromArgb(195,115,0),
				System.Drawing.Color.FromArgb(215,95,0),
				System.Drawing.Color.FromArgb(233,75,0),
				System.Drawing.Color.FromArgb(255,55,0)
			};
	}
	
	//Height factor & coords object
	class MapPointF
	{
		public const int AllPonts = 10;
		//PointF with normalized coordinates and height factor
		public PointF pf;
		public float hFactor;
		
		public MapPointF(float X, float Y, float hFactorKey )
		{
			this.pf = new System.Drawing.PointF(X, Y);
			this.hFactor = hFactorKey;
		}
	}
	
	public class HeightFactorDialog : System.Windows.Forms.Form
	{
		private MapForm mf;
		
		public float hFactor;
		public float hFactorOld;
		
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Button buttonOK;
		private System.Windows.Forms.Button buttonCancel;
		private System.Windows.Forms.TextBox txtBoxHF;
		
		private System.ComponentModel.Container components = null;
		
		public HeightFactorDialog()
		{
			InitializeComponent();
		}
		
		public HeightFactorDialog(MapForm mfKey)
		{
			InitializeComponent();
			mf = mfKey;
			// Both copies start from the form's current factor, so Cancel can restore it.
			hFactorOld = hFactor = mf.hFactor;
			this.txtBoxHF.Text = hFactor.ToString();
		}
		
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		
		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			this.txtBoxHF = new System.Windows.Forms.TextBox();
			this.label1 = new System.Windows.Forms.Label();
			this.buttonOK = new System.Windows.Forms.Button();
			this.buttonCancel = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// txtBoxHF
			// 
			this.txtBoxHF.Location = new System.Drawing.Point(69, 27);
			this.txtBoxHF.Name = "txtBoxHF";
			this.txtBoxHF.Size = new System.Drawing.Size(96, 20);
			this.txtBoxHF.TabIndex = 0;
			this.txtBoxHF.Text = "";
			this.txtBoxHF.Validating += new System.ComponentModel.CancelEventHandler(this.txtBoxHF_Validating);
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(8, 31);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(48, 16);
			this.label1.TabIndex = 1;
			this.label1.Text = "hFactor";
			// 
			// buttonOK
			// 
			this.buttonOK.Location = new System.Drawing.Point(178, 24);
			this.buttonOK.Name = "buttonOK";
			this.buttonOK.Size = new System.Drawing.Size(56, 23);
			this.buttonOK.TabIndex = 2;
			this.buttonOK.Text = "OK";
			this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
			// 
			// buttonCancel
			// 
			this.buttonCancel.Location = new System.Drawing.Point(247, 24);
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.Size = new System.Drawing.Size(56, 23);
			this.buttonCancel.TabIndex = 3;
			this.buttonCancel.Text = "Cancel";
			this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
			// 
			// HeightFactorDialog
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(312, 72);
			this.Controls.Add(this.buttonCancel);
			this.Controls.Add(this.buttonOK);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.txtBoxHF);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "HeightFactorDialog";
			this.Text = "HeightFactorDialog";
			this.ResumeLayout(false);

		}
		#endregion
		//Checking validness of input before OK clicked
		private void txtBoxHF_Validating(object sender, System.ComponentModel.CancelEventArgs e)
		{
			try 
			{
				// float.Parse uses the current culture's decimal separator.
				hFactor = float.Parse(this.txtBoxHF.Text);				
			}
			catch(Exception )
			{
				// On bad input the last accepted value is put back, and cancelling keeps focus in
				// the box.
				this.txtBoxHF.Text = this.hFactorOld.ToString();
				e.Cancel = true;
			}
		}

		private void buttonOK_Click(object sender, System.EventArgs e)
		{
			// hFactor holds the last value that passed validation.
			mf.hFactor = this.hFactor;
			Close();
		}

		private void buttonCancel_Click(object sender, System.EventArgs e)
		{
			// The factor from when the dialog opened is restored, whatever was typed since.
			mf.hFactor = this.hFactorOld;
			Close();		
		}
	}
}
