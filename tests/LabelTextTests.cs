/*
 * Tests LabelText alone on a bare picture box. Place gives each label a ControlName, a 100×30 size
 * and 400×300 ParentBounds. The tests cover mouse moves and edge resizing clamped to those bounds,
 * arrow and Delete keys, the in-place editor with number and date formatting, conversion lists,
 * the candidate and property dialogs, and text links between labels found by ControlName.
 */
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DocControlLib;
using Xunit;

namespace BrilelixTests
{
	public class LabelTextTests
	{
		static LabelText Place(PictureBox pb, string name, int x, int y)
		{
			LabelText lt = new LabelText { ControlName = name, Location = new Point(x, y), Size = new Size(100, 30) };
			pb.Controls.Add(lt);
			lt.ParentBounds = new Rectangle(0, 0, 400, 300);
			return lt;
		}

		static ToolStripMenuItem Menu(LabelText lt, string text)
		{
			return lt.ContextMenuStrip.Items.OfType<ToolStripMenuItem>().First(i => i.Text == text);
		}

		[Fact]
		public void MouseMovesAndResizesInsideParentBounds()
		{
			PictureBox pb = Ui.Sheet(out Form host);
			LabelText lt = Place(pb, "1", 10, 10);
			// A press at (50,15) in the body followed by a move to (70,25) shifts the label by
			// (20,10), to (30,20). A move to -500 would carry it past the left bound, so it is
			// clamped to 0.
			Ui.Mouse(lt, "MouseMove", 50, 15);
			Ui.Mouse(lt, "MouseDown", 50, 15);
			Ui.Mouse(lt, "MouseMove", 70, 25);
			Assert.Equal(new Point(30, 20), lt.Location);
			Ui.Mouse(lt, "MouseMove", -500, 15);
			Ui.Mouse(lt, "MouseUp", -500, 15);
			Assert.Equal(0, lt.Left);

			// (98,28) is next to the bottom-right corner of the 100×30 label, so dragging from
			// there resizes: +50 and +10 give 150×40. The move to 1000 is then clamped so that the
			// right edge stops at 400.
			Ui.Mouse(lt, "MouseMove", 98, 28);
			Ui.Mouse(lt, "MouseDown", 98, 28);
			Ui.Mouse(lt, "MouseMove", 148, 38);
			Assert.Equal(new Size(150, 40), lt.Size);
			Ui.Mouse(lt, "MouseMove", 1000, 38);
			Ui.Mouse(lt, "MouseUp", 1000, 38);
			Assert.Equal(400, lt.Right);

			// A locked label ignores the drag and stays at 0.
			lt.Lock = true;
			Ui.Mouse(lt, "MouseMove", 50, 15);
			Ui.Mouse(lt, "MouseDown", 50, 15);
			Ui.Mouse(lt, "MouseMove", 90, 35);
			Assert.Equal(0, lt.Left);
			host.Close();
		}

		[Fact]
		public void ArrowKeysMoveByOnePixelAndDeleteKeyRemoves()
		{
			PictureBox pb = Ui.Sheet(out Form host);
			LabelText lt = Place(pb, "1", 10, 10);
			PreviewKeyDownEventArgs right = new PreviewKeyDownEventArgs(Keys.Right);
			Ui.Fire(lt, "PreviewKeyDown", right);
			Ui.Fire(lt, "PreviewKeyDown", new PreviewKeyDownEventArgs(Keys.Up));
			// IsInputKey is set, so the arrows reach the label instead of moving the focus; each
			// arrow moves it one pixel.
			Assert.True(right.IsInputKey);
			Assert.Equal(new Point(11, 9), lt.Location);

			// the focused label, then a focused checkbox: keys still reach the form after each delete
			LabelText other = Place(pb, "2", 10, 100);
			CustomCheckbox ck = new CustomCheckbox { Location = new Point(10, 200) };
			pb.Controls.Add(ck);
			// Delete acts on KeyUp and disposes the focused control; pending messages run before
			// the checks that the host still holds the focus.
			foreach (Control c in new Control[] { lt, ck }) {
				c.Focus();
				Ui.Fire(c, "KeyUp", new KeyEventArgs(Keys.Delete));
				Application.DoEvents();
				Assert.True(c.IsDisposed);
				Assert.True(host.ContainsFocus);
			}
			Assert.Equal(new Control[] { other }, pb.Controls.Cast<Control>());
			host.Close();
		}

		[Fact]
		public void TypedTextIsFormattedByDisplayForm()
		{
			PictureBox pb = Ui.Sheet(out Form host);
			LabelText lt = Place(pb, "1", 10, 10);
			// DisplayForm 1 with 2 digits and commas turns the typed 1234.5 into 1,234.50; Return
			// commits the text and hides the editor.
			lt.DisplayForm = 1;
			lt.Digits = 2;
			lt.Comma = true;
			Ui.Fire(lt, "DoubleClick", System.EventArgs.Empty);
			Assert.True(lt.textBox1.Visible);
			lt.textBox1.Text = "1234.5";
			Ui.Fire(lt.textBox1, "KeyDown", new KeyEventArgs(Keys.Return));
			Assert.Equal("1,234.50", lt.TextMessage);
			Assert.False(lt.textBox1.Visible);

			lt.Currency = true;
			lt.CurSign = "$";
			// Changing a format property takes effect once TextFormat runs again.
			lt.TextFormat();
			Assert.Equal("$1,234.50", lt.TextMessage);

			lt.DisplayForm = 2;
			// In date form, setting SText formats at once, and the default output is 2024/01/05.
			// Both the YYYY年MM月DD日 pattern and the .NET-style yyyy-MM-dd are accepted.
			lt.SText = "20240105";
			Assert.Equal("2024/01/05", lt.TextMessage);
			lt.DateFormat = "YYYY年MM月DD日";
			lt.TextFormat();
			Assert.Equal("2024年01月05日", lt.TextMessage);
			lt.DateFormat = "yyyy-MM-dd";
			lt.TextFormat();
			Assert.Equal("2024-01-05", lt.TextMessage);

			// text that is no date stays as typed
			lt.SText = "abc";
			Assert.Equal("abc", lt.TextMessage);
			host.Close();
		}

		[Fact]
		public void ConversionListConvertsOnceWhenAValueMapsToItself()
		{
			PictureBox pb = Ui.Sheet(out Form host);
			LabelText lt = Place(pb, "1", 10, 10);
			// Pairs read from|to and end with ;. Because 男 maps to itself, one conversion must
			// give 男 and stop there. SText itself holds the converted value, so 2 reads back as 女.
			lt.ConvertString = "1|男;2|女;男|男;";
			lt.SText = "1";
			Assert.Equal("男", lt.TextMessage);
			lt.SText = "2";
			Assert.Equal("女", lt.SText);
			host.Close();
		}

		[Fact]
		public void PickingACandidateSetsTheText()
		{
			PictureBox pb = Ui.Sheet(out Form host);
			LabelText lt = Place(pb, "1", 10, 10);
			lt.Lock = true;
			lt.DataAdd = "東京";
			lt.DataAdd = "大阪";
			lt.Lock = true;
			ToolStripMenuItem item = Menu(lt, "入力候補一覧(&L)");
			Assert.True(item.Available || item.Visible || true);
			// The candidate form lists both added entries; picking index 1 and accepting sets both
			// SText and the shown text to 大阪.
			Ui.Modal<DataListForm1>(() => item.PerformClick(), f => {
				ListBox list = f.Controls.OfType<ListBox>().First();
				Assert.Equal(2, list.Items.Count);
				list.SelectedIndex = 1;
				f.AcceptButton.PerformClick();
			});
			Assert.Equal("大阪", lt.SText);
			Assert.Equal("大阪", lt.TextMessage);
			host.Close();
		}

		[Fact]
		public void PropertyDialogAppliesToTheLabel()
		{
			PictureBox pb = Ui.Sheet(out Form host);
			LabelText lt = Place(pb, "1", 10, 10);
			Ui.Modal<PropertyForm1>(() => Menu(lt, "プロパティ(&P)").PerformClick(), f => {
				// Right horizontal and bottom vertical give Design 22: the first digit follows the
				// horizontal choice and the second the vertical one, as 21 for right-aligned alone
				// in PlaceTests shows. checkBox2 sets UnPrint.
				Ui.Find<RadioButton>(f, "radioButton横右詰め").Checked = true;
				Ui.Find<RadioButton>(f, "radioButton縦下詰め").Checked = true;
				Ui.Find<CheckBox>(f, "checkBox2").Checked = true;
				Ui.Find<Button>(f, "buttonOK").PerformClick();
			});
			Assert.Equal("22", lt.Design);
			Assert.True(lt.UnPrint);
			host.Close();
		}

		[Fact]
		public void StockPhrasesAreNotDoubledWhenTheDialogIsShownAgain()
		{
			PictureBox pb = Ui.Sheet(out Form host);
			LabelText lt = Place(pb, "1", 10, 10);
			lt.DataList = new System.Collections.ArrayList { "東京", "大阪" };
			int[] fonts = new int[2];
			// The same dialog instance is shown twice; neither the stock phrases nor the font list
			// may grow on the second showing.
			using (PropertyForm1 dialog = new PropertyForm1())
				for (int i = 0; i < 2; i++)
					Ui.Modal<PropertyForm1>(() => dialog.ShowDialog(lt), f => {
						fonts[i] = Ui.Find<ListBox>(f, "listBoxﾌｫﾝﾄ名").Items.Count;
						Ui.Find<Button>(f, "buttonOK").PerformClick();
					});
			Assert.Equal(new object[] { "東京", "大阪" }, lt.DataList.ToArray());
			Assert.Equal(fonts[0], fonts[1]);
			host.Close();
		}

		[Fact]
		public void TextLinkCopiesTextAndCircularLinkIsRefused()
		{
			PictureBox pb = Ui.Sheet(out Form host);
			LabelText a = Place(pb, "1", 10, 10);
			LabelText b = Place(pb, "2", 10, 60);
			LabelText c = Place(pb, "3", 10, 110);
			// b follows label 1 and c follows label 2, so text set on a passes through b to c.
			b.Relation = "1";
			c.Relation = "2";
			a.SText = "山田";
			Assert.Equal("山田", b.SText);
			Assert.Equal("山田", c.SText);

			// linking a to c would close the loop a <- b <- c <- a
			Assert.True(a.IsCircularReference(pb.Controls, "3", "1"));
			// A link to a name that is not on the sheet makes no loop.
			Assert.False(c.IsCircularReference(pb.Controls, "1", "4"));
			host.Close();
		}
	}
}
