/*
 * Tests the designer controls of DocControlLib on a bare picture box from Ui.Sheet, without the
 * main window. Place gives each control a 60×30 size and a 400×300 ParentBounds, and Unit groups
 * controls into a DocControlUnit. The tests then drive the controls through their context menus,
 * synthetic mouse and key events, Click and Paint. Every test ends by closing the host form that
 * Ui.Sheet handed out.
 */
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DocControlLib;
using Xunit;

namespace BrilelixTests
{
	public class DocControlTests
	{
		/// <summary>
		/// The control joins pb before ParentBounds is set, and the 400×300 bounds are the limits
		/// that the drag tests clamp against.
		/// </summary>
		static T Place<T>(PictureBox pb, int x, int y) where T : DocControl, new()
		{
			T c = new T { Location = new Point(x, y), Size = new Size(60, 30) };
			pb.Controls.Add(c);
			c.ParentBounds = new Rectangle(0, 0, 400, 300);
			return c;
		}

		/// <summary>
		/// Matches the exact menu text, mnemonic included; First throws when nothing matches, so a
		/// renamed entry fails the test instead of being skipped.
		/// </summary>
		static ToolStripMenuItem Item(ToolStripItemCollection items, string text)
		{
			return items.OfType<ToolStripMenuItem>().First(i => i.Text == text);
		}

		/// <summary>
		/// Members are added in argument order and ParentBounds is set only after all of them; a
		/// control passed twice is still counted once.
		/// </summary>
		static DocControlUnit Unit(params DocControl[] members)
		{
			DocControlUnit unit = new DocControlUnit();
			foreach (DocControl c in members) unit.Add(c);
			unit.ParentBounds = new Rectangle(0, 0, 400, 300);
			return unit;
		}

		[Fact]
		public void UnitAlignsAndSizesToTheClickedMember()
		{
			PictureBox pb = Ui.Sheet(out Form host);
			LabelText a = Place<LabelText>(pb, 10, 10), b = Place<LabelText>(pb, 50, 60);
			CustomCheckbox c = Place<CustomCheckbox>(pb, 30, 110);
			b.Size = new Size(120, 40);
			Unit(a, b, c);
			// Joining a unit marks a member with Selected 1.
			Assert.Equal(1, a.Selected);
			ToolStripItemCollection menu = b.ContextMenuStrip.Items;
			// b, the member whose menu is used, is the reference: 左 moves a and c to b's left edge
			// of 50, 両方 gives them b's 120×40, and 上 then moves them to b's top of 60.
			Item(Item(menu, "整列(&J)").DropDownItems, "左(&L)").PerformClick();
			Item(Item(menu, "同じサイズに揃える(&M)").DropDownItems, "両方(&B)").PerformClick();
			Assert.All(new Control[] { a, c }, x => Assert.Equal(new Rectangle(50, x.Top, 120, 40), x.Bounds));
			Item(Item(menu, "整列(&J)").DropDownItems, "上(&T)").PerformClick();
			Assert.Equal(60, a.Top);
			Assert.Equal(60, c.Top);
			host.Close();
		}

		[Fact]
		public void BlockBindingNumbersTheDigitsInOrderAndSetsRight()
		{
			PictureBox pb = Ui.Sheet(out Form host);
			LabelText[] digits = { Place<LabelText>(pb, 10, 10), Place<LabelText>(pb, 80, 10), Place<LabelText>(pb, 150, 10) };
			DocControlUnit unit = Unit(digits);
			// Pending window messages run before the menus are searched.
			Application.DoEvents();
			ToolStripMenuItem block = Item(digits[1].ContextMenuStrip.Items, "1マス1文字設定(&1)");
			Item(Item(block.DropDownItems, "患者情報").DropDownItems, "患者ID").PerformClick();
			// Binding from the middle digit numbers all three members 0, 1, 2 and gives each the
			// same table and field.
			Assert.Equal(new[] { 0, 1, 2 }, digits.Select(d => d.StringIndex));
			Assert.All(digits, d => Assert.Equal("PTINF_PTID", d.FieldName));
			Assert.All(digits, d => Assert.Equal("DSM001", d.TableName));

			// Right-aligning from the last member sets SetRight on every member of the unit.
			digits[2].マス1文字右詰めToolStripMenuItem.PerformClick();
			Assert.All(digits, d => Assert.True(d.SetRight));

			// 解除 undoes the binding on all members: StringIndex goes back to -1 and DataBind to an
			// empty string.
			Item(block.DropDownItems, "解除(&C)").PerformClick();
			Assert.All(digits, d => Assert.Equal(-1, d.StringIndex));
			Assert.All(digits, d => Assert.Equal("", d.DataBind));
			host.Close();
		}

		[Fact]
		public void UnitDeletesItsUnlockedMembers()
		{
			PictureBox pb = Ui.Sheet(out Form host);
			LabelText a = Place<LabelText>(pb, 10, 10), b = Place<LabelText>(pb, 10, 60);
			CustomCircle locked = Place<CustomCircle>(pb, 10, 110);
			locked.Lock = true;
			DocControlUnit unit = Unit(a, b, locked);
			// Deleting from a removes a and b, leaves the locked circle on the sheet, empties the
			// unit and clears the circle's Selected flag.
			Item(a.ContextMenuStrip.Items, "削除(&D)").PerformClick();
			Assert.Equal(new Control[] { locked }, pb.Controls.Cast<Control>());
			Assert.True(unit.IsEmpty());
			Assert.Equal(0, locked.Selected);
			host.Close();
		}

		[Fact]
		public void DraggingOneMemberMovesTheUnitInsideItsBounds()
		{
			PictureBox pb = Ui.Sheet(out Form host);
			LabelText a = Place<LabelText>(pb, 10, 10);
			CustomCheckbox b = Place<CustomCheckbox>(pb, 100, 50);
			// Because a is passed twice, a Count of 2 shows that duplicates are dropped.
			DocControlUnit unit = Unit(a, b, a);
			Assert.Equal(2, unit.Count);

			// Coordinates are relative to a, and each move is measured from the press point
			// (20,10). A move to (40,20) is a shift of (20,10), so a goes to (30,20) and b to
			// (120,60). A move to (-200,10) asks for a shift of -220, which is clamped at the left
			// bound: a stops at 0, and b moves by the same -30 to 90.
			Ui.Mouse(a, "MouseMove", 20, 10);
			Ui.Mouse(a, "MouseDown", 20, 10);
			Ui.Mouse(a, "MouseMove", 40, 20);
			Assert.Equal(new Point(30, 20), a.Location);
			Assert.Equal(new Point(120, 60), b.Location);
			Ui.Mouse(a, "MouseMove", -200, 10);
			Ui.Mouse(a, "MouseUp", -200, 10);
			Assert.Equal(0, a.Left);
			Assert.Equal(90, b.Left);
			// A drag counts as an action.
			Assert.False(unit.NoAction());

			// a click that moves nothing is the one that dissolves the unit
			Ui.Mouse(b, "MouseDown", 5, 5);
			Ui.Mouse(b, "MouseUp", 5, 5);
			// The click that moved nothing reports NoAction.
			Assert.True(unit.NoAction());
			unit.RemoveAll();
			// After RemoveAll, the down arrow moves only b, from 60 to 61; a keeps (0,20).
			Ui.Fire(b, "PreviewKeyDown", new PreviewKeyDownEventArgs(Keys.Down));
			Assert.Equal(new Point(0, 20), a.Location);
			Assert.Equal(61, b.Top);
			host.Close();
		}

		/// <summary>
		/// Paints the checkbox in the given style onto a white 20×20 bitmap and samples four fixed
		/// pixels. A sample is true where its red channel is below 128, that is, where the mark
		/// left a dark pixel.
		/// </summary>
		static bool[] Marks(CustomCheckbox cb, Define.CheckStyle style)
		{
			cb.CheckStyle = (int)style;
			using (Bitmap bmp = new Bitmap(20, 20))
			using (Graphics g = Graphics.FromImage(bmp)) {
				g.Clear(Color.White);
				Ui.Fire(cb, "Paint", new PaintEventArgs(g, new Rectangle(0, 0, 20, 20)));
				return new[] { new Point(5, 5), new Point(5, 14), new Point(3, 13), new Point(10, 2) }
					.Select(p => bmp.GetPixel(p.X, p.Y).R < 128).ToArray();
			}
		}

		[Fact]
		public void LockedCheckboxTogglesOnClickAndDrawsEachStyle()
		{
			PictureBox pb = Ui.Sheet(out Form host);
			CustomCheckbox cb = Place<CustomCheckbox>(pb, 10, 10);
			cb.Size = new Size(20, 20);
			// An unlocked checkbox ignores clicks, because there clicks belong to editing; once it
			// is locked, a click toggles it.
			Ui.Fire(cb, "Click", System.EventArgs.Empty);
			Assert.False(cb.Checked);
			cb.Lock = true;
			Ui.Fire(cb, "Click", System.EventArgs.Empty);
			Assert.True(cb.Checked);

			Assert.Equal(new[] { false, false, true, false }, Marks(cb, Define.CheckStyle.CHECK));
			Assert.Equal(new[] { true, true, false, false }, Marks(cb, Define.CheckStyle.CROSS));
			Assert.Equal(new[] { false, true, false, false }, Marks(cb, Define.CheckStyle.SLASH));
			Assert.Equal(new[] { true, true, true, true }, Marks(cb, Define.CheckStyle.RECT));

			// Clone carries over both the style and the checked state.
			CustomCheckbox copy = (CustomCheckbox)cb.Clone();
			Assert.Equal((int)Define.CheckStyle.RECT, copy.CheckStyle);
			Assert.True(copy.Checked);
			host.Close();
		}

		[Fact]
		public void CirclesOfOneGroupAreExclusive()
		{
			PictureBox pb = Ui.Sheet(out Form host);
			// Circle b is clicked twice. The first click checks b and unchecks a, which is in the
			// same group "1"; the second click unchecks b. The circle in group "2" stays checked
			// throughout.
			CustomCircle a = Place<CustomCircle>(pb, 10, 10), b = Place<CustomCircle>(pb, 80, 10), other = Place<CustomCircle>(pb, 150, 10);
			a.GroupName = b.GroupName = "1";
			other.GroupName = "2";
			other.Checked = true;
			foreach (CustomCircle c in new[] { a, b, other }) c.Lock = true;
			Ui.Fire(a, "Click", System.EventArgs.Empty);
			Ui.Fire(b, "Click", System.EventArgs.Empty);
			Assert.False(a.Checked);
			Assert.True(b.Checked);
			Assert.True(other.Checked);
			Ui.Fire(b, "Click", System.EventArgs.Empty);
			Assert.False(b.Checked);
			host.Close();
		}
	}
}
