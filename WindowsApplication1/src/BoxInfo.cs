/*
 * Holds two corner points of a rectangle as built by WolfTextBox.select. ToString prints both
 * points for console logging.
 */
using System;
using System.Drawing;



namespace WindowsApplication1
{
	public class BoxInfo
	{
		private Point start;
		private Point end;


		public BoxInfo()
		{
		}
		public Point Start
		{
			get { return this.start; }
			set { start = value; }
		}
		public Point End
		{
			get { return this.end; }
			set { end = value; }
		}

		public override String ToString()
		{
			return "BOX:" + Start.ToString() + "; " + End.ToString();
		}
	}
}
