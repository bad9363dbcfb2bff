using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

//*******************************************************
//		Использование таймера для перемещения точек
//*******************************************************

//*******************************************************
//		Перерисовка bitmap
//*******************************************************

namespace cForm
{
	/// <summary>
	/// Dot positions are kept in units of rPoint pixels, not in pixels, so when a resize changes
	/// rPoint the whole picture scales with the window.
	/// </summary>
	public class cForm : Form
	{
		#region Данные уровня класса
		//----------------------------------------------
		//			Данные класса
		//----------------------------------------------
		//		Количество точек на форме
		private const int nPT = 5000;

		//		Размеры для min и max формы
		private const int minHeight = 100; 
		private const int minWidth = 100;
		private const int maxHeight = 950; 
		private const int maxWidth = 950;

		//----------------------------------------------
		//		размер точки в графических ед.
		public Double rPoint;

		//		отступы формы
		private int borderHeight;
		private int borderWidth;

		//		точки выводимые на экран
		xPoint[] pt;
		
		//		цвета для рисования на экране
		private Color backColor = Color.FromArgb(255, 0, 0, 0);
		private Pen greedPen = new Pen(Color.FromArgb(50, 0, 0, 255), 1f);
		private Pen pen0 = new Pen(Color.FromArgb(255, 0, 0, 0), 1f);
		/// <summary>
		/// Starts fully transparent. xRedraw sets its colour for each dot before filling.
		/// </summary>
		private SolidBrush br = new SolidBrush(Color.FromArgb(0, 0, 0, 0));

		//		растровое изображение для рисования
		Bitmap bmp;

		//		случайное число
		Random rnd = new Random();

		private System.Windows.Forms.Timer mainTimer;
		private System.Windows.Forms.PictureBox mainPictureBox;
		private System.ComponentModel.IContainer components = null;
		#endregion

		#region Конструктор формы
		/// <summary>
		/// GetBordersGabarits must run before cForm_Layout, which adds the border sizes when it
		/// squares the window. The dot array is built only after that call has set rPoint.
		/// </summary>
		public cForm()
		{
			//---------------------------------------------
			//			ИНИЦИАЛИЗАТОР КОМПОНЕНТОВ ФОРМЫ
			//---------------------------------------------
			InitializeComponent();

			//		Запоминаем все отступы формы
			GetBordersGabarits();

			//---------------------------------------------
			//	Создать растровое изображение формы
			//---------------------------------------------
			cForm_Layout(null, null);

			//		Минимальные и максимальные размеры формы
			SetMinMaxSize();

			//---------------------------------------------
			//	создать массив точек
			//---------------------------------------------
			pt = new xPoint[nPT];

			// устанавливает для всех точек -
			//	начальное координаты равные 
			//	середине формы
			for (int a = 0; a < pt.Length; a++)
			{
				// Every dot starts at the centre of the client area in rPoint units. Zero limits
				// make each xPoint start with n = (0, 0).
				pt[a] = new xPoint
				(
						(int)(ClientSize.Width / (2 * rPoint)),
						(int)(ClientSize.Height / (2 * rPoint)),
						0,
						0
				);
			}

			// Стартовать движение всех точек на форме
			mainTimer.Start();
		}
		#endregion

		#region Открытые методы
		#endregion

		#region Свойства открытые
		private Size rPointSet
		{
			set
			{
				// In a square client of side w this is w * sqrt(2) * 0.002. For 500 px, rPoint ≈
				// 1.414, and the client stays about 353 units across at any size.
				rPoint = Math.Sqrt(2 * value.Width * value.Height) * 0.002;
			}
		}


		private Double rPointGet
		{
			get
			{
				return rPoint;
			}
		}

		#endregion

		#region События формы и элементов управления формы
		private void cForm_Paint(object sender, PaintEventArgs e)
		{
			// вывод всех точек на растровое изображение
			// вывод растрого изобаржения на экран
			xRedraw();
		}

		private void DrawGreed(Graphics gr)
		{
			float j;
			float step;

			// координаты всех линий   х - и - у
			step = ClientSize.Height / 25.0f;
			// The client is split into 25 steps. Lines start one step in and stop before the edge,
			// giving 24 inner lines each way unless float sums drift.
			for (j = step; j < ClientSize.Height; j += step)
				gr.DrawLine(greedPen, 0, j, ClientSize.Width, j);

			step = ClientSize.Width / 25.0f;
			for (j = step; j < ClientSize.Width; j += step)
				gr.DrawLine(greedPen, j, 0, j, ClientSize.Height);

		}	//***		DrawGreed()


		private void xRedraw()
		{
			//----------------------------------------------
			//		Создание графического объекта
			//		от растрового образа формы
			//----------------------------------------------
			Graphics gr = Graphics.FromImage(bmp);
			// The whole image is rebuilt on each call: background, then grid, then dots on top.
			gr.Clear(backColor);
			DrawGreed(gr);

			//---------------------------------------------
            //		РИСОВАНИЕ ТОЧЕК
			//---------------------------------------------
			foreach (xPoint p in pt)
			{
				br.Color = p.xColor;
                // Each dot is a circle of diameter 2 * rPoint centred on its position in pixels,
                // filled and then outlined in its own colour.
                gr.FillEllipse(br, (float)(p.p.X * rPoint - rPoint), (float)(p.p.Y * rPoint - rPoint), (float)(2 * rPoint), (float)(2 * rPoint));
				pen0.Color = p.xColor;
                gr.DrawEllipse(pen0, (float)(p.p.X * rPoint - rPoint), (float)(p.p.Y * rPoint - rPoint), (float)(2 * rPoint), (float)(2 * rPoint));
			}

			// освобождение графического объекта
			gr.Dispose();

			//-----------------------------------------------------
			//		Перерисовка PictureBox
			//		на форме
			//-----------------------------------------------------
			mainPictureBox.Invalidate();

		}	// **	xRedraw()

		/// <summary>
		/// Also called directly from the constructor with null arguments, so neither parameter may
		/// be used.
		/// </summary>
		private void cForm_Layout(object sender, LayoutEventArgs e)
		{
			// свёрнутая форма не имеет клиентской области
			if (ClientSize.Width <= 0 || ClientSize.Height <= 0)
				return;

			//---------------------------------
			//		размер формы
			//---------------------------------
			Size = new Size((ClientSize.Width + ClientSize.Height) / 2 + borderWidth,
                            (ClientSize.Width + ClientSize.Height) / 2 + borderHeight);

			// размер точки в графических ед.
			rPointSet = ClientSize;

			//---------------------------------
			//	создается новый объект Bitmap
			//	с прежним размером клиентской области формы
			//---------------------------------
			if (bmp != null) bmp.Dispose();
            bmp = new Bitmap(ClientSize.Width, ClientSize.Height);
			mainPictureBox.Image = bmp;

			// вывод всех точек на форму
			this.Invalidate(false);
		}

		/// <summary>
		/// Each axis is handled on its own. A dot keeps its direction while the next step stays
		/// inside the client area and n is at most 1. After a new choice it moves with n = 0, then
		/// twice more, so one direction lasts three ticks.
		/// </summary>
		private void setNextPosition()
		{
			int i;

			// для всех точек
			for (int j = 0; j < pt.Length; j++)
			{
				//---------------------------------------------
				//		координата Х точки
				//		проверяем - выход за экран
				//		или одно направление
                if (!(pt[j].p.X * rPoint + (float)(pt[j].direction.X * rPoint) < 0 ||
                       pt[j].p.X * rPoint + (float)(pt[j].direction.X * rPoint) > ClientSize.Width) &&
					   pt[j].n.X <= 1)
				{

					// добавляем точке координаты очередного перещения
					pt[j].p.X += pt[j].direction.X;

					// устанавливаем количество перемещений в
					//	одну сторону
					pt[j].n.X += 1;
				}
				else
				{
					//-----------------------------------------------------
					//	если определили выход за экран или несколько
					//	перемещений в одну строну,
					//	выбираем новое направление перемещения
					//-----------------------------------------------------
					for (i = 0; i < 10; i++)
					{
						// выбираем новое направление (случайным образом)
						pt[j].direction.X = rnd.Next(-1, 2);

						//---------------------------------------------------
						//	контроль выхода за экран точек
						//	при новом направлении перемещения
						//---------------------------------------------------
                        if (pt[j].p.X * rPoint + (float)(pt[j].direction.X * rPoint) >= 0 &&
                             pt[j].p.X * rPoint + (float)(pt[j].direction.X * rPoint) <= ClientSize.Width)
						{

							// добавляем к координате ХТочки новое значение перемещения
							pt[j].p.X += pt[j].direction.X;

							// обнуляем счётчик перемещения в одном направлоении
							pt[j].n.X = 0;
							// If none of 10 random directions keeps the dot inside, it stays put
							// this tick and, with n unchanged, tries again on the next tick.
							break;
						}
					}
				}

				//-----------------------------------------------------
				//		координата Y точки
				//		проверяем - выход за экран
				//		или одно направление
				//-----------------------------------------------------
                if (!(pt[j].p.Y * rPoint + (float)(pt[j].direction.Y * rPoint) < 0 ||
                        pt[j].p.Y * rPoint + (float)(pt[j].direction.Y * rPoint) > ClientSize.Height) &&
                        pt[j].n.Y <= 1)
				{

					// добавляем точке координаты очередного перещения
					pt[j].p.Y += pt[j].direction.Y;

					// устанавливаем количество перемещений в
					//	одну сторону
					pt[j].n.Y += 1;
				}
				else
				{
					//-----------------------------------------------------
					//	если определили выход за экран или несколько
					//	перемещений в одну строну,
					//	выбираем новое направление перемещения
					//-----------------------------------------------------
					for (i = 0; i < 10; i++)
					{
						// выбираем новое направление (случайным образом)
						pt[j].direction.Y = rnd.Next(-1, 2);

						//---------------------------------------------------
						//	контроль выхода за экран точек
						//	при новом направлении перемещения
						//---------------------------------------------------
                        if (pt[j].p.Y * rPoint + (float)(pt[j].direction.Y * rPoint) >= 0 &&
                              pt[j].p.Y * rPoint + (float)(pt[j].direction.Y * rPoint) <= ClientSize.Height)
						{

							// добавляем к координате YТочки новое значение перемещения
							pt[j].p.Y += pt[j].direction.Y;

							// обнуляем счётчик перемещения в одном направлоении
							pt[j].n.Y = 0;
							break;
						}
					}
				}
			}
		}		// **	setNextPosition()

		/// <summary>
		/// Each 250 ms tick moves all dots one step, then redraws the bitmap.
		/// </summary>
		private void mainTimer_Tick(object sender, EventArgs e)
		{
			//---------------------------------------------
			//	выбор следующей позиции точек
			//---------------------------------------------
			setNextPosition();

			// перерисовка формы
			xRedraw();
		}
		#endregion

		#region Внутренние методы класса
		#endregion

		#region Закрытые методы

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// components owns mainTimer, so disposing it stops the ticks.
			if (disposing && (components != null))
			{
				components.Dispose();
				greedPen.Dispose();
				pen0.Dispose();
				br.Dispose();
				bmp.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.mainPictureBox = new System.Windows.Forms.PictureBox();
			this.mainTimer = new System.Windows.Forms.Timer(this.components);
			((System.ComponentModel.ISupportInitialize)(this.mainPictureBox)).BeginInit();
			this.SuspendLayout();
			// 
			// mainPictureBox
			// 
			this.mainPictureBox.BackColor = System.Drawing.Color.White;
			this.mainPictureBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.mainPictureBox.Dock = System.Windows.Forms.DockStyle.Fill;
			this.mainPictureBox.Location = new System.Drawing.Point(0, 0);
			this.mainPictureBox.Name = "mainPictureBox";
			this.mainPictureBox.Size = new System.Drawing.Size(569, 538);
			this.mainPictureBox.TabIndex = 0;
			this.mainPictureBox.TabStop = false;
			// 
			// mainTimer
			// 
			this.mainTimer.Interval = 250;
			this.mainTimer.Tick += new System.EventHandler(this.mainTimer_Tick);
			// 
			// cForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(569, 538);
			this.Controls.Add(this.mainPictureBox);
			this.Name = "cForm";
			this.Text = "cForm";
			this.Paint += new System.Windows.Forms.PaintEventHandler(this.cForm_Paint);
			this.Layout += new System.Windows.Forms.LayoutEventHandler(this.cForm_Layout);
			((System.ComponentModel.ISupportInitialize)(this.mainPictureBox)).EndInit();
			this.ResumeLayout(false);

		}

		#endregion

		private void GetBordersGabarits()
		{
			// Non-client thickness, measured once. It turns client-area sizes into window sizes in
			// Layout and SetMinMaxSize.
			borderHeight = this.Height - this.ClientSize.Height;
			borderWidth = this.Width - this.ClientSize.Width;

		}	//*	GetBordersGabarits()


		/// <summary>
		/// Limits are set for the client area, 100 to 950 px, and widened by the borders.
		/// </summary>
		private void SetMinMaxSize()
		{
			//-------------------------
			//		min размер формы
			//------------------------
			MinimumSize = new Size(minWidth + borderWidth,
									minHeight + borderHeight);

			//-------------------------
			//		max размер формы
			//-----------------------		
			MaximumSize = new Size(maxWidth + borderWidth,
									maxHeight + borderHeight);


		}		// **	SetMinMaxSize()	

		#endregion

		#region Внутренние закрытые методы класса
		#endregion

	}
}
