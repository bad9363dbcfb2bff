/*
 * Lets the user enter a number from 0 to 65535 and shows its binary digits in a ButtonsControl.
 * Validation parses the box into originVal. The button click converts originVal to a list of 0/1
 * digits and hands it to the control. formDecimalValue turns such a list back into a number for
 * the box.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;

namespace By2
{
	public class Form1 : System.Windows.Forms.Form
	{
		ErrorProvider ep;
		int originVal;
		ArrayList list2;
		TransformerBy2 by2;
		private System.Windows.Forms.TextBox originTxtBox;
		private System.Windows.Forms.Button by2Btn;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
		private ButtonsControl bC;

		public Form1()
		{
			ep = new ErrorProvider();
			list2 = new ArrayList();
			by2 = new TransformerBy2(16);
			InitializeComponent();
		}
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if(disposing && components != null)
				components.Dispose();
			base.Dispose(disposing);
		}
		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.originTxtBox = new System.Windows.Forms.TextBox();
			this.by2Btn = new System.Windows.Forms.Button();
			this.bC = new ButtonsControl();
			this.SuspendLayout();
			// 
			// originTxtBox
			// 
			this.originTxtBox.Location = new System.Drawing.Point(16, 24);
			this.originTxtBox.Name = "originTxtBox";
			this.originTxtBox.TabIndex = 0;
			this.originTxtBox.Text = "0";
			this.originTxtBox.Validating += new System.ComponentModel.CancelEventHandler(this.originTxtBox_Validating);
			// 
			// by2Btn
			// 
			this.by2Btn.Location = new System.Drawing.Point(128, 24);
			this.by2Btn.Name = "by2Btn";
			this.by2Btn.Size = new System.Drawing.Size(40, 24);
			this.by2Btn.TabIndex = 1;
			this.by2Btn.Text = ">>";
			this.by2Btn.Click += new System.EventHandler(this.by2Btn_Click);
			// 
			// bC
			// 
			this.bC.Location = new System.Drawing.Point(176, 0);
			this.bC.Name = "bC";
			this.bC.Size = new System.Drawing.Size(656, 56);
			this.bC.TabIndex = 3;
			// 
			// Form1
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(840, 61);
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.bC,
																		  this.by2Btn,
																		  this.originTxtBox});
			this.Name = "Form1";
			this.Text = "Bynary Transformator";
			this.Load += new System.EventHandler(this.Form1_Load);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// The main entry point for the application.
		/// </summary>
		[STAThread]
		static void Main() 
		{
			Application.Run(new Form1());
		}

		public void formDecimalValue(ArrayList arrList)
		{
			int val = by2.From2Go(arrList, arrList.Count);
			originVal = val;
			originTxtBox.Text = val.ToString();
		}
		private void by2Btn_Click(object sender, System.EventArgs e)
		{
			// To2Go inserts into the list it is given instead of replacing it, so digits from the
			// previous conversion would otherwise remain after the new ones.
			list2.Clear();
			// This converts the value stored by the last validation or digit click, which is the
			// number the box shows.
			by2.To2Go(originVal, ref list2);
			bC.SetButtons(list2);
		}

		private void originTxtBox_Validating(object sender, System.ComponentModel.CancelEventArgs e)
		{
			// A parse failure resets the text to "0", while an out-of-range number stays in
			// originVal; both set the error and cancel, so focus stays in the box.
			originVal = 0;
			try
			{
				originVal = int.Parse(originTxtBox.Text);
				if(originVal >= 0 && originVal < 65536)
				{
					ep.SetError(originTxtBox, "");
					return;
				}
			}
			catch
			{
				originTxtBox.Text = "0";
			}
			ep.SetError(originTxtBox, "0 <= value < 65536");
			e.Cancel = true;
		}

		private void Form1_Load(object sender, System.EventArgs e)
		{
			bC.SetParent(this);
		}
	}
}
