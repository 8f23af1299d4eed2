using System;
using System.Drawing;
using System.Windows.Forms;

namespace ZendaVik.Utils.CustomizedControls
{
	/// <summary>
	/// A color and its display name.
	/// </summary>
	public struct ColorInfo
	{
		public Color color;
		public string name;

		public void AddColor(Color color, string name)
		{
			this.color = color;
			this.name = name;
		}
	}

	public class ColorComboBox: System.Windows.Forms.ComboBox
	{
		///* Member Variables *///

		ColorInfo color = new ColorInfo();

		private int totalColor = 9;
		//the required  number of colors.

		private ColorInfo[] colorInfo;

		/**** Set all the values and the name of the each color the we want to displayode that uses the ColorInfo structure*/
		private void InitColors()
		{
			colorInfo = new ColorInfo[totalColor];
			colorInfo[0].AddColor(Color.Black, "Black");
			colorInfo[1].AddColor(Color.Red, "Red");
			colorInfo[2].AddColor(Color.Yellow, "Yellow");
			colorInfo[3].AddColor(Color.Bisque, "Bisque");
			colorInfo[4].AddColor(Color.Firebrick, "Firebrick");
			colorInfo[5].AddColor(Color.White, "White");
			colorInfo[6].AddColor(Color.Wheat, "Wheat");
			colorInfo[7].AddColor(Color.YellowGreen, "YellowGreen");
			colorInfo[8].AddColor(Color.FromArgb(126, 90, 88), "Custom...");
			color = colorInfo[5];
			//color that will be assigned to the combo box as the default- WHITE.
		}

		public ColorComboBox()
		{
			//Set all the combo box properties in the constructor 
			DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
			//the first child constant of drawmode. Draw by the owner of the event US.
			DropDownStyle = ComboBoxStyle.DropDownList;
			//Stops the user from changing the text of the text box.
			//Event handling
			this.DrawItem += new DrawItemEventHandler(OnDrawItem);
			//handles the drawitem event and calls the draw item method to draw.
			this.SelectedIndexChanged += new EventHandler(OnSelectedIndexChanged);
			//handles the event and stores the selected color.
			InitColors();
			//All the 9 colors are assigned then + into the combo box 
			AddColorsToCombo();
			SelectColor();
			//selects the current color in the combo box, using the custom entry
			//if the color is not one of the listed colors.
		}

		/* 
		* the following method displays the colors that are already in the 
		* combo box or added. 
		* colorInfo[index] is used to store the (color ,name)* colorInfo Array.
		*/

		private void OnDrawItem(System.Object sender, System.Windows.Forms.DrawItemEventArgs e)
		{
			//creating local variables.
			Graphics g = e.Graphics;
			int index = 0;
			Rectangle r = e.Bounds;
			Rectangle r2 = e.Bounds;

			r.X = r.X + 2;
			r.Y = r.Y + 2;
			r.Width = 25;
			//25 pixels wide.
			r.Height = r.Height - 4;
			//removes 4 pixels of the item height.
			r2.X = r.X + r.Width + 5;
			//2 pixel either side and 5 pixels to the right of the rectangle.

			//get the index of the color in the combo box if indedx >=0 ...; 
			index = e.Index;
			if ( index >=0)
			{
				e.DrawBackground();
				g.FillRectangle(new SolidBrush(colorInfo[index].color), r);
				g.DrawRectangle(new Pen(new SolidBrush(Color.Black), 1), r);
				//setting the position of the color names.
				StringFormat format = new StringFormat() ;
				format.Alignment = StringAlignment.Near;
				g.DrawString(colorInfo[index].name, new Font("Tahoma",8), new SolidBrush(Color.FromArgb(136,136,136)), r2, format );
				e.DrawFocusRectangle();
			}
		}

		// Maintains the property.
		public ColorInfo SelectedColor
		{
			get{return color;}
			set
			{
				color = value;
				SelectColor();
			}
		}

		// after selecting colors and changing the color ....
		// Maintains the property
		private void OnSelectedIndexChanged(System.Object sender, System.EventArgs e)
		{
			//color selected in the combo box from the colorInfo array.
			color = colorInfo[this.SelectedIndex];
		}

		/* selects the entry of the current color, or stores the color in the
		* custom entry and selects that one.*/

		void SelectColor()
		{
			int i = 0;
			for (i=0; i < totalColor; i++)
			{
				//compares the color that are in the colorinfo array with the selected color.
				if (colorInfo[i].color.Equals(color.color) || (colorInfo[i].name == color.name && color.name != "Custom..."))
					break;
			}
			if ( i < totalColor ) //if its not custom....
				this.SelectedIndex = i ;
			else 
			{
				//saving the custom color into the last entry.
				Items.Remove(colorInfo[totalColor-1]);
				colorInfo[totalColor-1].color = color.color;
				Items.Add(colorInfo[totalColor-1]);
				this.SelectedIndex = totalColor-1;
			}
		}

		void AddColorsToCombo()
		{
			for (int i = 0; i < totalColor; i++)
			{
				Items.Add(colorInfo[i]);
				//adding each color of the colorinfo array to the ITEMS LIST.
			}
		}

	}
}
