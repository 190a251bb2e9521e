/*
 * A circle mark that toggles on click while Lock is set. Turning one on clears every other
 * CustomCircle under the same parent that shares its non-empty GroupName, so a group behaves like
 * option buttons. While unlocked, DocControl's handlers move and resize the mark.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace DocControlLib
{
	/// <summary>
	/// 丸印（オプションボタン）。帳票（ロック中）ではクリックで入り切りし、同じグループの他の丸印を外す
	/// </summary>
	public class CustomCircle : DocControl
	{
		private bool bChecked = false;
		private int iLineSize = 2;
		private bool bGrouping = false;
		private string sGroupName = "";

		public CustomCircle() {
			this.SetStyle(ControlStyles.SupportsTransparentBackColor | ControlStyles.ResizeRedraw | ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint, true);
			this.BackColor = Color.Transparent;
			this.Size = new Size(40, 24);
			this.ContextMenuStrip = CreateEditMenu();
			WireEditEvents();
			this.Click += new EventHandler(CustomCircle_Click);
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

		public int LineSize {
			get {
				return iLineSize;
			}
			set {
				iLineSize = value;
				this.Invalidate();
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

		/// <summary>
		/// true の間はクリックを下の画像（親）に通す。親のMouseMoveで false に戻される
		/// </summary>
		public void TransparentControl(bool transparent) {
			this.Enabled = !transparent;
		}

		private void CustomCircle_Click(object sender, EventArgs e) {
			if (!this.Lock) {
				return;
			}
			this.Checked = !this.Checked;
			//同じグループの丸印は外す
			if (this.Checked && sGroupName != "" && this.Parent != null) {
				foreach (Control c in this.Parent.Controls) {
					CustomCircle other = c as CustomCircle;
					if (other != null && other != this && other.GroupName == sGroupName) {
						other.Checked = false;
					}
				}
			}
		}

		protected override void OnPaint(PaintEventArgs e) {
			base.OnPaint(e);
			DrawEditFrame(e.Graphics);
			if (!bChecked) {
				return;
			}
			//印刷（Form1.pd_PrintPage）と同じく線の幅を内側に収める
			int lineSpace = (int)(iLineSize * this.Zoom / 100);
			RectangleF rect1 = new RectangleF(2.0f + lineSpace / 2, 2.0f + lineSpace / 2, this.Width - 4.0f - lineSpace, this.Height - 4.0f - lineSpace);
			Pen p = new Pen(Color.Black, lineSpace);
			e.Graphics.DrawEllipse(p, rect1);
			p.Dispose();
		}

		public override DocControl Clone() {
			CustomCircle ret = (CustomCircle)base.Clone();
			ret.Checked = this.Checked;
			ret.LineSize = this.LineSize;
			ret.Grouping = this.Grouping;
			ret.GroupName = this.GroupName;
			return ret;
		}
	}
}
