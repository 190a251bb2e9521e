/*
 * A check mark drawn over a printed box. While Lock is set, a click flips Checked. While unlocked,
 * the DocControl handlers wired in the constructor move and resize the mark and draw its edit
 * frame. Painting hands off to DrawMark, which is public and static, so it can draw on any
 * Graphics with any rectangle and pen width and needs no instance. Clone adds the mark settings to
 * what the base copies.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace DocControlLib
{
	/// <summary>
	/// 印刷された枠の上に置くチェック印。帳票（ロック中）ではクリックで入り切りする
	/// </summary>
	public class CustomCheckbox : DocControl
	{
		private bool bChecked = false;
		private int iCheckStyle = (int)Define.CheckStyle.CHECK;
		private int iLineSize = 2;
		private bool bGrouping = false;
		private string sGroupName = "";

		public CustomCheckbox() {
			// SupportsTransparentBackColor is required before BackColor can be Transparent.
			// UserPaint and AllPaintingInWmPaint let OnPaint draw everything, and ResizeRedraw
			// repaints after each size change.
			this.SetStyle(ControlStyles.SupportsTransparentBackColor | ControlStyles.ResizeRedraw | ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint, true);
			this.BackColor = Color.Transparent;
			this.Size = new Size(16, 16);
			this.ContextMenuStrip = CreateEditMenu();
			WireEditEvents();
			this.Click += new EventHandler(CustomCheckbox_Click);
		}

		public bool Checked {
			get {
				return bChecked;
			}
			set {
				bChecked = value;
				this.Invalidate();
			}
		}

		/// <summary>
		/// Define.CheckStyle の値
		/// </summary>
		public int CheckStyle {
			get {
				return iCheckStyle;
			}
			set {
				iCheckStyle = value;
				this.Invalidate();
			}
		}

		public int LineSize {
			get {
				return iLineSize;
			}
			set {
				iLineSize = value;
			}
		}

		public bool Grouping {
			get {
				return bGrouping;
			}
			set {
				bGrouping = value;
			}
		}

		public string GroupName {
			get {
				return sGroupName;
			}
			set {
				sGroupName = value;
			}
		}

		private void CustomCheckbox_Click(object sender, EventArgs e) {
			if (this.Lock) {
				this.Checked = !this.Checked;
			}
		}

		protected override void OnPaint(PaintEventArgs e) {
			base.OnPaint(e);
			Graphics g = e.Graphics;
			DrawEditFrame(g);
			if (!bChecked) {
				return;
			}
			// The mark is inset by 1 pixel on each side, and the pen width scales with Zoom. For
			// example, LineSize 2 at Zoom 150 gives a width of 3.0.
			DrawMark(g, new RectangleF(1.0f, 1.0f, this.Width - 2.0f, this.Height - 2.0f), iCheckStyle, iLineSize * this.Zoom / 100);
		}

		/// <summary>
		/// チェック印を描く（画面と印刷で共通）
		/// </summary>
		public static void DrawMark(Graphics g, RectangleF rect1, int checkStyle, float lineWidth) {
			// RECT fills the rectangle solid. The other styles draw strokes with a black pen, and
			// a style value that matches no case draws nothing.
			if (checkStyle != (int)Define.CheckStyle.RECT) {
				// 線を描く
				Pen p = new Pen(Color.Black, lineWidth);

				// チェックスタイルの指定によって分岐
				switch (checkStyle) {
					case (int)Define.CheckStyle.CHECK:
						// CHECK draws a short stroke from mid-height on the left edge down to a
						// point one third of the way across near the bottom. A long stroke then
						// runs from there up to the top-right corner.
						g.DrawLine(p, rect1.X, rect1.Y + rect1.Height / 2 - 1.0f,
										rect1.X + (rect1.Width / 3) - 1.0f, rect1.Y + rect1.Height - 1.0f);
						g.DrawLine(p, rect1.X + (rect1.Width / 3) - 1.0f, rect1.Y + rect1.Height - 1.0f,
										rect1.X + rect1.Width - 1.0f, rect1.Y);
						break;
					case (int)Define.CheckStyle.CROSS:
						g.DrawLine(p, rect1.X, rect1.Y, rect1.X + rect1.Width - 1.0f, rect1.Y + rect1.Height - 1.0f);
						g.DrawLine(p, rect1.X, rect1.Y + rect1.Height - 1.0f, rect1.X + rect1.Width - 1.0f, rect1.Y);
						break;
					case (int)Define.CheckStyle.SLASH:
						g.DrawLine(p, rect1.X, rect1.Y + rect1.Height - 1.0f, rect1.X + rect1.Width - 1.0f, rect1.Y);
						break;
				}
				p.Dispose();
			} else {
				g.FillRectangle(Brushes.Black, rect1);
			}
		}

		public override DocControl Clone() {
			CustomCheckbox ret = (CustomCheckbox)base.Clone();
			ret.Checked = this.Checked;
			ret.CheckStyle = this.CheckStyle;
			ret.LineSize = this.LineSize;
			ret.Grouping = this.Grouping;
			ret.GroupName = this.GroupName;
			return ret;
		}
	}
}
