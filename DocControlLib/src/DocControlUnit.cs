/*
 * Holds a multi-selection of DocControls. Add sets each member's Unit and Selected to 1 and
 * subscribes to its context and mouse-down events; RemoveAll undoes all of that. Members route
 * their moves here so the group is clamped as one. A member's menu command lands in
 * Member_ContextClick, which deletes the unlocked members, aligns or sizes every member to the
 * sender, or copies settings to the other LabelText members. bActed records whether anything moved
 * or resized, and NoAction reads and resets it.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;

namespace DocControlLib
{
	/// <summary>
	/// 一筆書き（複数選択）。選ばれたコントロールをまとめて移動・整列・編集する
	/// </summary>
	public class DocControlUnit
	{
		public event EventHandler OnCopyControl;

		private ArrayList aLabels = new ArrayList();
		private Rectangle rParentBounds = Rectangle.Empty;
		private int iGroupCount = 0;
		//直前のクリックで移動・サイズ変更があったか
		private bool bActed = false;

		/// <summary>
		/// メンバー（並び順は1マス1文字の桁順）
		/// </summary>
		public ArrayList Labels {
			get {
				return aLabels;
			}
		}

		public int Count {
			get {
				return aLabels.Count;
			}
		}

		public int Top {
			get {
				return Bounds.Top;
			}
		}

		public int Left {
			get {
				return Bounds.Left;
			}
		}

		/// <summary>
		/// 読み込んだグループ名の最大値
		/// </summary>
		public int GroupCount {
			get {
				return iGroupCount;
			}
			set {
				iGroupCount = value;
			}
		}

		public Rectangle ParentBounds {
			set {
				rParentBounds = value;
			}
		}

		private Rectangle Bounds {
			get {
				Rectangle r = Rectangle.Empty;
				foreach (DocControl c in aLabels) {
					// The first member's bounds are taken as they are, so the union never includes
					// the origin of Rectangle.Empty.
					r = r.IsEmpty ? c.Bounds : Rectangle.Union(r, c.Bounds);
				}
				return r;
			}
		}

		public bool Contains(UserControl c) {
			return aLabels.Contains(c);
		}

		public bool IsEmpty() {
			return aLabels.Count == 0;
		}

		public void Add(DocControl c) {
			// Null and duplicate controls are ignored, so a member's handlers are never subscribed
			// twice.
			if (c == null || aLabels.Contains(c)) {
				return;
			}
			aLabels.Add(c);
			c.Unit = this;
			c.Selected = 1;
			c.OnContextClick += new ContextMenuEventHandler(Member_ContextClick);
			c.MouseDown += new MouseEventHandler(Member_MouseDown);
		}

		public void RemoveAll() {
			foreach (DocControl c in aLabels) {
				c.Unit = null;
				c.Selected = 0;
				// Unsubscribing with new delegates works because delegate equality compares the
				// target and the method.
				c.OnContextClick -= new ContextMenuEventHandler(Member_ContextClick);
				c.MouseDown -= new MouseEventHandler(Member_MouseDown);
			}
			aLabels.Clear();
		}

		/// <summary>
		/// 直前のクリックで何も操作されていなければ true（操作取消状態）
		/// </summary>
		public bool NoAction() {
			bool ret = !bActed;
			bActed = false;
			return ret;
		}

		internal void Acted() {
			bActed = true;
		}

		private void Member_MouseDown(object sender, MouseEventArgs e) {
			//右クリックはメニュー操作なのでユニットを残す
			bActed = e.Button == MouseButtons.Right;
		}

		/// <summary>
		/// ユニット全体を編集可能領域の内側で移動する
		/// </summary>
		internal void MoveBy(int dx, int dy) {
			Point d = DocControl.ClampMove(Bounds, rParentBounds, dx, dy);
			// A move that is clamped to nothing leaves bActed untouched.
			if (d.X == 0 && d.Y == 0) {
				return;
			}
			foreach (DocControl c in aLabels) {
				c.Location = new Point(c.Left + d.X, c.Top + d.Y);
			}
			bActed = true;
		}

		/// <summary>
		/// メンバーのメニュー操作を全メンバーに反映する
		/// </summary>
		private void Member_ContextClick(object sender, ContextMenuEventArgs e) {
			DocControl src = sender as DocControl;
			LabelText srcLabel = sender as LabelText;
			ToolStripMenuItem item = sender as ToolStripMenuItem;
			string tag = (item != null && item.Tag != null) ? item.Tag.ToString() : "";

			if (e.Kind == ContextMenuEventArgsKind.Delete) {
				// Locked members stay on the form, but RemoveAll still drops every member from the
				// unit.
				foreach (DocControl c in aLabels.ToArray()) {
					if (!c.Lock) {
						c.Delete();
					}
				}
				RemoveAll();
				return;
			}

			// Alignment and size commands apply to every member, the sender included. The label
			// settings below skip non-label members and the sender itself.
			for (int i = 0; i < aLabels.Count; i++) {
				DocControl c = (DocControl)aLabels[i];
				LabelText lt = c as LabelText;
				switch (e.Kind) {
					case ContextMenuEventArgsKind.整列左:
						c.Left = src.Left;
						break;
					case ContextMenuEventArgsKind.整列上:
						c.Top = src.Top;
						break;
					case ContextMenuEventArgsKind.同サイズ幅:
						c.Width = src.Width;
						break;
					case ContextMenuEventArgsKind.同サイズ高さ:
						c.Height = src.Height;
						break;
					case ContextMenuEventArgsKind.同サイズ両方:
						c.Size = src.Size;
						break;
				}
				if (lt == null || lt == sender) {
					continue;
				}
				switch (e.Kind) {
					case ContextMenuEventArgsKind.Design:
						lt.Design = srcLabel.Design;
						lt.YokoPitchNormal = srcLabel.YokoPitchNormal;
						lt.TatePitchNormal = srcLabel.TatePitchNormal;
						lt.YokoPitch = srcLabel.YokoPitch;
						lt.TatePitch = srcLabel.TatePitch;
						lt.MojiInRegion = srcLabel.MojiInRegion;
						lt.Font = srcLabel.Font;
						lt.DisplayForm = srcLabel.DisplayForm;
						lt.Digits = srcLabel.Digits;
						lt.Comma = srcLabel.Comma;
						lt.Currency = srcLabel.Currency;
						lt.CurSign = srcLabel.CurSign;
						lt.DateFormat = srcLabel.DateFormat;
						lt.Today = srcLabel.Today;
						lt.TextFormat();
						break;
					case ContextMenuEventArgsKind.Font:
						lt.Font = srcLabel.Font;
						break;
					case ContextMenuEventArgsKind.Transparency:
						lt.Transparency = srcLabel.Transparency;
						break;
					case ContextMenuEventArgsKind.Align:
						lt.Design = srcLabel.Design;
						break;
					case ContextMenuEventArgsKind.CSV:
						lt.BindItem(item);
						break;
					case ContextMenuEventArgsKind.Block:
						if (tag == "SET_RIGHT") {
							//右詰めの切替
							lt.SetRight = !item.Checked;
							lt.マス1文字右詰めToolStripMenuItem.Checked = lt.SetRight;
						} else if (item != null) {
							//1マス1文字：並び順に桁を割り当てる
							lt.BindItem(item);
							if (tag != "CLEAR_BIND") {
								// StringIndex is the member's position in the list, so digits go
								// to members in the order they were added. CLEAR_BIND leaves the
								// index unchanged.
								lt.StringIndex = i;
							}
						}
						break;
				}
				lt.Refresh();
			}
		}
	}
}
