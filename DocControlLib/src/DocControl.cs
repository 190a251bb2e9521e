/*
 * The base for controls laid over the form image. Enter and Leave track focus for the edit frame.
 * Derived types that call WireEditEvents route the mouse and arrow keys into moving, grip resizing
 * and deleting. MouseMove doubles as a hit test: outside a drag it sets the cursor, and MouseDown
 * reads that cursor to choose between move and resize. Moves go through MoveBy, which hands them
 * to Unit when the control belongs to a multi-selection. Both paths clamp the move against
 * ParentBounds with ClampMove. Lock disables the editing.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace DocControlLib
{
	/// <summary>
	/// 帳票画像の上に配置するコントロールの基底クラス。
	/// マウスとキーで移動・サイズ変更ができ、ParentBounds の内側に収まる。
	/// マウスとキーのイベントは派生クラスが自分で登録して DocControl_* へ渡す。
	/// </summary>
	public class DocControl : UserControl
	{
		public virtual event EventHandler OnCopyControl;
		public virtual event ContextMenuEventHandler OnContextClick;

		//マウス押下位置（移動用）と直前位置（サイズ変更用）
		protected int wX, wY, wwX, wwY;
		protected bool Moving = false;
		protected bool Resizing = false;

		//サイズ変更のつまみと最小サイズ
		private const int GRIP_SIZE = 5;
		private const int MIN_SIZE = 8;

		private bool bFocus = false;
		private bool bLock = false;
		private bool bUnPrint = false;
		private float fZoom = 100;
		private int iSelected = 0;
		private Rectangle rParentBounds = Rectangle.Empty;

		//所属する一筆書きユニット
		internal DocControlUnit Unit = null;

		public DocControl() {
			this.Enter += new EventHandler(DocControl_Enter);
			this.Leave += new EventHandler(DocControl_Leave);
		}

		public virtual bool hasFocus {
			get {
				return bFocus;
			}
		}

		public virtual bool Lock {
			get {
				return bLock;
			}
			set {
				bLock = value;
			}
		}

		public virtual bool UnPrint {
			get {
				return bUnPrint;
			}
			set {
				bUnPrint = value;
			}
		}

		/// <summary>
		/// 表示倍率（％）
		/// </summary>
		public float Zoom {
			get {
				return fZoom;
			}
			set {
				fZoom = value;
			}
		}

		/// <summary>
		/// 0:未選択 1:複数選択中 2:子ｺﾝﾄﾛｰﾙ
		/// </summary>
		public int Selected {
			get {
				return iSelected;
			}
			set {
				iSelected = value;
				this.Invalidate();
			}
		}

		/// <summary>
		/// 編集可能領域（親PictureBoxの座標）。空の場合は制限しない
		/// </summary>
		public Rectangle ParentBounds {
			get {
				return rParentBounds;
			}
			set {
				rParentBounds = value;
			}
		}

		private void DocControl_Enter(object sender, EventArgs e) {
			bFocus = true;
			this.Invalidate();
		}

		private void DocControl_Leave(object sender, EventArgs e) {
			bFocus = false;
			this.Invalidate();
		}

		/// <summary>
		/// 移動量を編集可能領域の内側に収まるよう補正する
		/// </summary>
		internal static Point ClampMove(Rectangle bounds, Rectangle area, int dx, int dy) {
			// An empty area means no limit. For example, with bounds.Left 10 and area.Left 0, a dx
			// of -15 becomes max(-15, -10) = -10, which stops at the left edge. The inner Math.Max
			// lets the left or top limit win when the control is larger than the area.
			if (area.IsEmpty) {
				return new Point(dx, dy);
			}
			dx = Math.Max(dx, area.Left - bounds.Left);
			dx = Math.Min(dx, Math.Max(area.Right - bounds.Right, area.Left - bounds.Left));
			dy = Math.Max(dy, area.Top - bounds.Top);
			dy = Math.Min(dy, Math.Max(area.Bottom - bounds.Bottom, area.Top - bounds.Top));
			return new Point(dx, dy);
		}

		/// <summary>
		/// 自分（ユニットに属していればユニット全体）を移動する
		/// </summary>
		private void MoveBy(int dx, int dy) {
			// A member of a unit moves with the whole group, which clamps the union of the
			// members' bounds.
			if (this.Unit != null) {
				this.Unit.MoveBy(dx, dy);
				return;
			}
			Point d = ClampMove(this.Bounds, rParentBounds, dx, dy);
			this.Location = new Point(this.Left + d.X, this.Top + d.Y);
		}

		protected void DocControl_MouseMove(object sender, MouseEventArgs e) {
			if (this.Lock) {
				return;
			}
			if (Moving) {
				MoveBy(e.X - wX, e.Y - wY);
			} else if (Resizing) {
				int w = Math.Max(MIN_SIZE, this.Width + e.X - wwX);
				int h = Math.Max(MIN_SIZE, this.Height + e.Y - wwY);
				if (!rParentBounds.IsEmpty) {
					w = Math.Min(w, Math.Max(MIN_SIZE, rParentBounds.Right - this.Left));
					h = Math.Min(h, Math.Max(MIN_SIZE, rParentBounds.Bottom - this.Top));
				}
				// Advancing by the change actually applied, rather than jumping to e.X, keeps the
				// pointer's offset from the grip. For example, with Width 50, wwX 45 and a limit
				// of 55, an e.X of 60 gives width 55 and wwX 50. The width only shrinks again once
				// e.X drops below 50.
				wwX += w - this.Width;
				wwY += h - this.Height;
				this.Size = new Size(w, h);
				// Marks that the last click did something, so the unit's NoAction reports false.
				if (this.Unit != null) {
					this.Unit.Acted();
				}
				SelfResizeRedraw(e);
			} else if (e.X >= this.Width - GRIP_SIZE && e.Y >= this.Height - GRIP_SIZE) {
				//右下のつまみはサイズ変更
				this.Cursor = Cursors.SizeNWSE;
			} else {
				// Anywhere outside the bottom-right GRIP_SIZE square shows the move cursor.
				this.Cursor = Cursors.SizeAll;
			}
		}

		/// <summary>
		/// マウスとキーのイベントを DocControl_* に登録する（チェックボックス、丸印用）
		/// </summary>
		protected void WireEditEvents() {
			this.MouseDown += new MouseEventHandler(DocControl_MouseDown);
			this.MouseMove += new MouseEventHandler(DocControl_MouseMove);
			this.MouseUp += new MouseEventHandler(DocControl_MouseUp);
			this.PreviewKeyDown += new PreviewKeyDownEventHandler(DocControl_PreviewKeyDown);
			this.KeyUp += new KeyEventHandler(DocControl_KeyUp);
		}

		private void DocControl_MouseDown(object sender, MouseEventArgs e) {
			// A press with Ctrl held, or with any button other than the left, starts no drag.
			if (this.Lock || e.Button != MouseButtons.Left || (Control.ModifierKeys & Keys.Control) == Keys.Control) {
				return;
			}
			wX = e.X;
			wY = e.Y;
			wwX = e.X;
			wwY = e.Y;
			// SizeAll means move. Any other cursor, including one that was never set, means
			// resize.
			if (this.Cursor == Cursors.SizeAll) {
				Moving = true;
			} else {
				Resizing = true;
			}
		}

		private void DocControl_MouseUp(object sender, MouseEventArgs e) {
			Moving = false;
			Resizing = false;
			this.Invalidate();
		}

		/// <summary>
		/// 編集中の枠と選択のつまみを描く（ロック中は描かない）
		/// </summary>
		protected void DrawEditFrame(Graphics g) {
			if (this.Lock) {
				return;
			}
			// Focus or membership in a selection (Selected 1 or 2) draws a black frame with a grip
			// square. Otherwise only a gray frame is drawn.
			bool active = this.hasFocus || this.Selected != 0;
			Pen pen = new Pen(active ? Color.Black : Color.Gray, 1);
			g.DrawRectangle(pen, 0, 0, this.Width - 1, this.Height - 1);
			if (active) {
				g.DrawRectangle(pen, this.Width - GRIP_SIZE - 1, this.Height - GRIP_SIZE - 1, GRIP_SIZE, GRIP_SIZE);
			}
			pen.Dispose();
		}

		protected void DocControl_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e) {
			int dx = 0;
			int dy = 0;
			switch (e.KeyCode) {
				case Keys.Left:
					dx = -1;
					break;
				case Keys.Right:
					dx = 1;
					break;
				case Keys.Up:
					dy = -1;
					break;
				case Keys.Down:
					dy = 1;
					break;
				default:
					return;
			}
			// IsInputKey lets the arrows reach the control instead of being used for focus
			// navigation. The arrows are claimed even when the control is locked; only the move is
			// skipped.
			e.IsInputKey = true;
			if (!this.Lock) {
				MoveBy(dx, dy);
			}
		}

		protected void DocControl_KeyUp(object sender, KeyEventArgs e) {
			if (e.KeyCode == Keys.Delete) {
				SelfDeleteEvent(sender, e);
			}
		}

		/// <summary>
		/// 同じ種類のコントロールを作り、位置以外の属性を写す
		/// </summary>
		public virtual DocControl Clone() {
			// Each derived type needs a public parameterless constructor. Location, Lock, Selected
			// and Unit keep their defaults.
			DocControl ret = (DocControl)Activator.CreateInstance(this.GetType());
			ret.Size = this.Size;
			ret.Zoom = this.Zoom;
			ret.UnPrint = this.UnPrint;
			return ret;
		}

		public virtual void SelfRedraw() {
			this.Refresh();
		}

		public virtual void SelfResizeRedraw(MouseEventArgs e) {
			this.Refresh();
		}

		/// <summary>
		/// Deleteキー。ロック中は何もしない。受け手がいれば削除を外部に任せる
		/// </summary>
		protected virtual void SelfDeleteEvent(object sender, KeyEventArgs e) {
			if (this.Lock) {
				return;
			}
			// The menu's delete item passes a null KeyEventArgs, which this method never reads.
			if (this.OnContextClick != null) {
				OnContextClick(this, new ContextMenuEventArgs(ContextMenuEventArgsKind.Delete));
			} else {
				Delete();
			}
		}

		public virtual void Delete() {
			// The form is looked up before the control is removed from its parent, and focus
			// returns to the form only if this control held it.
			Form form = this.ContainsFocus ? this.FindForm() : null;
			this.Parent.Controls.Remove(this);
			this.Dispose();
			if (form != null) {
				form.Focus();
			}
		}

		/// <summary>
		/// 複製と削除のコンテキストメニューを作る（チェックボックス、丸印用）
		/// </summary>
		protected ContextMenuStrip CreateEditMenu() {
			ContextMenuStrip menu = new ContextMenuStrip();
			ToolStripMenuItem copy = new ToolStripMenuItem("複製(&C)");
			copy.Click += delegate(object sender, EventArgs e) {
				if (OnCopyControl != null) {
					OnCopyControl(this, e);
				}
			};
			ToolStripMenuItem delete = new ToolStripMenuItem("削除(&D)");
			delete.Click += delegate(object sender, EventArgs e) {
				SelfDeleteEvent(this, null);
			};
			menu.Items.Add(copy);
			menu.Items.Add(delete);
			menu.Opening += delegate(object sender, System.ComponentModel.CancelEventArgs e) {
				//ロック中（帳票）と子ｺﾝﾄﾛｰﾙではメニューを出さない
				e.Cancel = this.Lock || this.Selected == 2;
			};
			return menu;
		}
	}
}
