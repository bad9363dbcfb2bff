using System;
using System.Collections;
using System.Windows.Forms;

namespace By2
{
	/// <summary>
	/// Row of 16 binary digit buttons, most significant on the left. Element i of the list is bit i.
	/// </summary>
	public class ButtonsControl : System.Windows.Forms.UserControl
	{
		Form1 parent;
		ArrayList bits;
		Button[] buttons;

		public ButtonsControl()
		{
			bits = new ArrayList();
			buttons = new Button[16];
			for(int i = 0; i < buttons.Length; i++)
			{
				bits.Add(0);
				buttons[i] = new Button();
				buttons[i].Location = new System.Drawing.Point(41 * (buttons.Length - 1 - i), 24);
				buttons[i].Size = new System.Drawing.Size(40, 24);
				buttons[i].Tag = i;
				buttons[i].Click += new System.EventHandler(this.digit_Click);
				Controls.Add(buttons[i]);
			}
			SetButtons(bits);
		}
		public void SetParent(Form1 form)
		{
			parent = form;
		}
		/// <summary>
		/// arrList holds the bits least significant first; bits past its end show 0.
		/// </summary>
		public void SetButtons(ArrayList arrList)
		{
			for(int i = 0; i < buttons.Length; i++)
			{
				bits[i] = i < arrList.Count ? (int)arrList[i] : 0;
				buttons[i].Text = bits[i].ToString();
			}
		}
		private void digit_Click(object sender, System.EventArgs e)
		{
			int i = (int)((Button)sender).Tag;
			bits[i] = 1 - (int)bits[i];
			buttons[i].Text = bits[i].ToString();
			parent.formDecimalValue(bits);
		}
	}
}
