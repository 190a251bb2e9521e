/*
 * Carries the minimum box width and height and the priority flag that WolfTextBox.init copies into
 * its own fields.
 */
namespace WindowsApplication1
{
	public class SetUpInfo
	{
		private int w;
		private int h;
		private bool p;

		public int minWidth
		{
			get { return this.w; }
			set { w = value; }
		}
		public int minHeight
		{
			get { return this.h; }
			set { h = value; }
		}
		public bool priority
		{
			get { return this.p; }
			set { p = value; }
		}

		public SetUpInfo()
		{
		}
	}
}
