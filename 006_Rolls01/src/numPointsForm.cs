/*
 * Modal dialog for Form1.nPoints. It loads the current count, validates the text box as an integer
 * above 1, and copies the accepted value back to Form1 only when OK is clicked.
 */
namespace Rolls01
{
	using System;
	using System.Drawing;
	using System.ComponentModel;
	using System.Windows.Forms;

	/// <summary>
	/// Диалог выбора количества эльфиков
	/// </summary>
	public class numPointsForm : System.Windows.Forms.Form
	{
		private Form1 f1;
		/// <summary>
		/// Last accepted value; invalid input is reset to this value.
		/// </summary>
		private int nPoints;
		private System.Windows.Forms.TextBox numBox;
		private System.Windows.Forms.Button button1;
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.ToolTip toolTip;
		private System.Windows.Forms.ErrorProvider errorProvider;
		private string[] errMess;

		public numPointsForm(Form1 f1Key)
		{
			f1=f1Key;
			InitializeComponent();
			errMess=new string[2]{"Больше двух эльфов!","Целое и больше двух!"};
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
			this.numBox = new System.Windows.Forms.TextBox();
			this.button1 = new System.Windows.Forms.Button();
			this.toolTip = new System.Windows.Forms.ToolTip(this.components);
			this.SuspendLayout();
			// 
			// numBox
			// 
			this.numBox.Location = new System.Drawing.Point(8, 11);
			this.numBox.Name = "numBox";
			this.numBox.Size = new System.Drawing.Size(184, 20);
			this.numBox.TabIndex = 0;
			this.numBox.Text = "";
			this.numBox.Validating += new System.ComponentModel.CancelEventHandler(this.numBox_Validating);
			// 
			// button1
			// 
			this.button1.Location = new System.Drawing.Point(208, 8);
			this.button1.Name = "button1";
			this.button1.TabIndex = 1;
			this.button1.Text = "OK";
			this.button1.Click += new System.EventHandler(this.button1_Click);
			// 
			// numPointsForm
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(288, 45);
			this.Controls.Add(this.button1);
			this.Controls.Add(this.numBox);
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "numPointsForm";
			this.Text = "numPointsForm";
			this.Load += new System.EventHandler(this.numPointsForm_Load);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// int.Parse throws on non-numeric or out-of-range text, and the catch handles that case.
		/// Setting Cancel keeps focus in the box until the text is valid.
		/// </summary>
		private void numBox_Validating(object sender, System.ComponentModel.CancelEventArgs e)
		{
			try
			{
				int x=int.Parse(numBox.Text);
				if(x>1)
				{
					nPoints=x;
					errorProvider.SetError(numBox,"");
				}
				else
				{
					numBox.Text=nPoints.ToString();
					e.Cancel=true;
					errorProvider.SetError(numBox,errMess[0]);
				}
			}
			catch (Exception)
			{
				numBox.Text=nPoints.ToString();
				e.Cancel=true;
				errorProvider.SetError(numBox,errMess[1]);
			}
		}

		private void numPointsForm_Load(object sender, System.EventArgs e)
		{
			nPoints=f1.nPoints;
			numBox.Text=nPoints.ToString();
			toolTip.SetToolTip(this.numBox,"Количество тараканчиков. Больше двух.");
			// Created here rather than in InitializeComponent; Validating relies on it existing.
			errorProvider=new ErrorProvider(components);
		}

		private void button1_Click(object sender, System.EventArgs e)
		{
			f1.nPoints=nPoints;
			this.Close();
		}
	}
}
