/*
 * Tests placing controls in template mode through Form1's menus, mouse events and private members.
 * Template rebuilds the state that template creation leaves: it calls private methods by name,
 * sets a gray image of the drawn form and sets the view size field by reflection. The tests then
 * add controls from the menus, by clicking inside drawn boxes and by dragging over rows of boxes,
 * and build units by range selection. WolfTextBox and LabelTextOnGraphic, the classes behind the
 * box search, are also called directly. Most tests end by disposing the window.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DocControlLib;
using WindowsApplication1;
using Xunit;

namespace BrilelixTests
{
	/// <summary>Placing controls on a drawn form in template mode, through Form1's menus and mouse events.</summary>
	public class PlaceTests
	{
		// The form is drawn at 3 image pixels per view pixel, as Form5 gives about 3.1 for A4.
		const int M = 3;
		/// <summary>
		/// The Win32 message number for WM_ACTIVATE; a wParam of 1 means the window is being
		/// activated.
		/// </summary>
		const int WM_ACTIVATE = 6;

		static Bitmap DrawForm()
		{
			// The bitmap is 2400×3300, and the scale transform draws every shape at view
			// coordinates times 3. The 1-pixel pen therefore leaves lines three image pixels
			// thick, and switching off smoothing keeps them solid black.
			Bitmap bmp = new Bitmap(800 * M, 1100 * M);
			using (Graphics g = Graphics.FromImage(bmp)) {
				g.Clear(Color.White);
				g.SmoothingMode = SmoothingMode.None;
				g.ScaleTransform(M, M);
				Pen pen = new Pen(Color.Black, 1);
				// an L-shaped field: wide at the top, narrow below
				g.DrawPolygon(pen, new[] { new Point(50, 50), new Point(350, 50), new Point(350, 100), new Point(150, 100), new Point(150, 200), new Point(50, 200) });
				// a row of four check boxes
				for (int i = 0; i < 4; i++) g.DrawRectangle(pen, 50 + 50 * i, 250, 14, 14);
				// a row of five digit boxes
				for (int i = 0; i < 5; i++) g.DrawRectangle(pen, 50 + 20 * i, 320, 20, 24);
			}
			return bmp;
		}

		/// <summary>The main window in template mode with the drawn form, as テンプレート leaves it after Form5.</summary>
		static Form1 Template(out PictureBox pb)
		{
			Form1 f = Ui.MainWindow();
			pb = Ui.Field<PictureBox>(f, "pictureBox1");
			// The order follows template creation: auto placement is initialised, the image is set
			// and turned to gray, and the view is fixed at 800×1100 with stretching, so one view
			// pixel covers 3×3 image pixels. The same size goes into gViewImageSize before the
			// toolbar is enabled.
			Ui.Call(f, "InitAutoSetControl");
			pb.Image = DrawForm();
			Ui.Call(f, "ToGrayScaleImage", pb.Image);
			pb.ClientSize = new Size(800, 1100);
			pb.SizeMode = PictureBoxSizeMode.StretchImage;
			typeof(Form1).GetField("gViewImageSize", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(f, pb.ClientSize);
			Ui.Call(f, "ToolBarActive", true, true);
			Application.DoEvents();
			return f;
		}

		static void Click(Form1 f, string menu)
		{
			Ui.Field<ToolStripItem>(f, menu).PerformClick();
		}

		static void Drag(Control c, int x0, int y0, int x1, int y1)
		{
			Ui.Mouse(c, "MouseDown", x0, y0);
			Ui.Mouse(c, "MouseMove", x1, y1);
			Ui.Mouse(c, "MouseUp", x1, y1);
		}

		static ToolStripMenuItem Item(ToolStripItemCollection items, string text)
		{
			return items.OfType<ToolStripMenuItem>().First(i => i.Text == text);
		}

		static T[] All<T>(PictureBox pb)
		{
			return pb.Controls.OfType<T>().ToArray();
		}

		[Fact]
		public void AddsLabelCheckboxCircleAndDuplicatesTheSelected()
		{
			Form1 f = Template(out PictureBox pb);
			// Duplicating with nothing selected only shows a message.
			Assert.Equal("コントロールが選択されていません。", Ui.Message(() => Click(f, "選択コントロールの複製VToolStripMenuItem")));

			Click(f, "ラベルテキストの追加LToolStripMenuItem");
			Click(f, "チェックボックスの追加CToolStripMenuItem");
			Click(f, "オプションボタンの追加OToolStripMenuItem");
			LabelText lt = All<LabelText>(pb).Single();
			CustomCheckbox ck = All<CustomCheckbox>(pb).Single();
			Assert.Single(All<CustomCircle>(pb));
			Assert.Equal("1", lt.ControlName);
			// New controls are placed at (0,0), and the first label is named 1.
			Assert.Equal(Point.Empty, ck.Location);

			// the checkbox's own 複製 copies the control that has focus
			lt.Text = "x";
			lt.Location = new Point(100, 100);
			lt.Select();
			Application.DoEvents();
			// The copy takes the next name, 2, lt's size and the (0,0) position of a new control,
			// not lt's (100,100).
			Item(ck.ContextMenuStrip.Items, "複製(&C)").PerformClick();
			LabelText copy = All<LabelText>(pb).Single(x => x != lt);
			Assert.Equal("2", copy.ControlName);
			Assert.Equal(Point.Empty, copy.Location);
			Assert.Equal(lt.Size, copy.Size);
			f.Dispose();
		}

		[Fact]
		public void ClickInABoxPlacesALabelThatFitsItAndAClickOnALineIsRefused()
		{
			Form1 f = Template(out PictureBox pb);
			// Width priority: a click at (100,75) in the L's upper arm, x 50–350 and y 50–100,
			// gives a label starting just inside the line at (51,51) and about 300×50. Height
			// priority fits the vertical arm, x 50–150 and y 50–200, at about 100×150. The ranges
			// allow for the pixels the lines and scaling take away.
			Click(f, "幅優先ToolStripMenuItem");
			Ui.Mouse(pb, "MouseDown", 100, 75);
			LabelText wide = All<LabelText>(pb).Single();
			Assert.Equal(new Point(51, 51), wide.Location);
			Assert.InRange(wide.Width, 297, 300);
			Assert.InRange(wide.Height, 46, 50);

			Click(f, "高さ優先ToolStripMenuItem");
			Assert.False(Ui.Field<ToolStripMenuItem>(f, "幅優先ToolStripMenuItem").Checked);
			Ui.Mouse(pb, "MouseDown", 100, 75);
			LabelText tall = All<LabelText>(pb).Single(x => x != wide);
			Assert.Equal(new Point(51, 51), tall.Location);
			Assert.InRange(tall.Width, 97, 100);
			Assert.InRange(tall.Height, 147, 150);

			// (50,75) lies on the L's left edge, so the click is refused and nothing is added.
			Assert.StartsWith("線の上は指定できません。", Ui.Message(() => Ui.Mouse(pb, "MouseDown", 50, 75)));
			Assert.Equal(2, pb.Controls.Count);
			f.Dispose();
		}

		[Fact]
		public void BoxSearchesKeepInsideTheImageAndTheirState()
		{
			// without a gray image the search says so and finds nothing; a name never added divides into nothing
			WolfTextBox search = new WolfTextBox { BMPWidth = 100, BMPHeight = 100 };
			SetUpInfo wide = new SetUpInfo { priority = true };
			Assert.Equal("画像データがありません。", Ui.Message(() => Assert.Null(search.getBox(new Point(10, 10), wide))));
			search.BinaryImage = new byte[100, 100];
			// BinaryImage is indexed [x, y]; a 60×60 block of 255 around (50,50) is enough for
			// getBox to find a box.
			for (int x = 20; x < 80; x++) for (int y = 20; y < 80; y++) search.BinaryImage[x, y] = 255;
			Assert.NotNull(search.getBox(new Point(50, 50), wide));
			Assert.Null(search.devideBox(new Point(50, 50), "none"));

			// a region between two lines reaching the top and bottom rows has no box, from either row
			Bitmap bmp = new Bitmap(20, 20);
			using (Graphics g = Graphics.FromImage(bmp)) {
				g.Clear(Color.White);
				g.FillRectangle(Brushes.Black, 5, 0, 1, 20);
				g.FillRectangle(Brushes.Black, 15, 0, 1, 20);
			}
			LabelTextOnGraphic region = new LabelTextOnGraphic(bmp);
			Assert.Null(region.GetBox(new Point(10, 19)));
			Assert.Null(region.GetBox(new Point(10, 0)));
		}

		[Fact]
		public void EditBoundsOfAViewNarrowerThanTheSheetLoseWhatTheOffsetPushesPastTheImage()
		{
			Form1 f = Template(out PictureBox pb);
			pb.ClientSize = new Size(900, 1100);
			typeof(Form1).GetField("gLeftPositionPx", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(f, 40);
			// Starting from the 800-pixel sheet width in gViewImageSize, the 40-pixel left offset
			// takes away 40: 800 − 40 = 760 wide, and the full 1100 high.
			Assert.Equal(new Rectangle(0, 0, 760, 1100), f.GetEditBounds());
			f.Dispose();
		}

		[Fact]
		public void DragOverARowOfBoxesPlacesOneCheckboxOnEach()
		{
			Form1 f = Template(out PictureBox pb);
			Click(f, "チェックボックス自動配置モードToolStripMenuItem");
			// The drag covers all four 14×14 boxes at y 250. Each gets a 15×15 checkbox at the
			// box's own left edge and top, 250.
			Drag(pb, 40, 240, 260, 275);
			CustomCheckbox[] boxes = All<CustomCheckbox>(pb).OrderBy(c => c.Left).ToArray();
			Assert.Equal(new[] { 50, 100, 150, 200 }, boxes.Select(c => c.Left));
			Assert.All(boxes, c => Assert.Equal(new Rectangle(c.Left, 250, 15, 15), c.Bounds));
			Assert.True(Ui.Field<ToolStripButton>(f, "toolStripButtonAutoCheck").Checked);
			// the mode stays on; a second drag over the same boxes adds none again
			Drag(pb, 40, 240, 260, 275);
			// The second drag adds nothing, so a box that already holds a checkbox is skipped.
			Assert.Equal(4, All<CustomCheckbox>(pb).Length);
			f.Dispose();
		}

		[Fact]
		public void DigitBoxesGetOneLabelEachBoundDigitByDigit()
		{
			Form1 f = Template(out PictureBox pb);
			Click(f, "toolStripButtonControlBlock");
			// The drag runs from right to left but still covers the five 20×24 digit boxes at x
			// 50–130. Each label sits 3 pixels inside its box, at 53 and 323, and measures 15×19
			// (20−5 by 24−5).
			Drag(pb, 155, 315, 45, 348);
			LabelText[] labels = Ui.Field<DocControlUnit>(f, "gDCUnit").Labels.Cast<LabelText>().ToArray();
			Assert.Equal(new[] { 53, 73, 93, 113, 133 }, labels.Select(l => l.Left));
			Assert.All(labels, l => Assert.Equal(new Size(15, 19), l.Size));
			Assert.All(labels, l => Assert.Equal(323, l.Top));
			// Unlike the auto checkbox mode, the block button turns itself off after one use.
			Assert.False(Ui.Field<ToolStripButton>(f, "toolStripButtonControlBlock").Checked);

			// a right click on a member keeps the unit and opens its menu
			Ui.Press(labels[2], 5, 5, MouseButtons.Right);
			ToolStripMenuItem block = Item(labels[2].ContextMenuStrip.Items, "1マス1文字設定(&1)");
			Assert.True(block.Visible);
			Item(Item(block.DropDownItems, "患者情報").DropDownItems, "患者ID").PerformClick();
			// Binding from the middle label numbers the five digits 0 to 4.
			Assert.Equal(new[] { 0, 1, 2, 3, 4 }, labels.Select(l => l.StringIndex));
			Assert.All(labels, l => Assert.Equal("PTINF_PTID", l.FieldName));
			f.Dispose();
		}

		[Fact]
		public void RangeSelectionMakesAUnitToAlignSizeMoveAndDelete()
		{
			Form1 f = Template(out PictureBox pb);
			Click(f, "ラベルテキストの追加LToolStripMenuItem");
			Click(f, "ラベルテキストの追加LToolStripMenuItem");
			Click(f, "オプションボタンの追加OToolStripMenuItem");
			LabelText a = All<LabelText>(pb).Single(l => l.ControlName == "1");
			LabelText b = All<LabelText>(pb).Single(l => l.ControlName == "2");
			CustomCircle c = All<CustomCircle>(pb).Single();
			a.Bounds = new Rectangle(100, 100, 80, 20);
			b.Bounds = new Rectangle(130, 150, 40, 30);
			c.Location = new Point(400, 400);

			Click(f, "コントロールの選択ToolStripMenuItem");
			// The rectangle from (90,90) to (200,200) encloses a at 100–180 × 100–120 and b at
			// 130–170 × 150–180, but not c at (400,400).
			Drag(pb, 90, 90, 200, 200);
			DocControlUnit unit = Ui.Field<DocControlUnit>(f, "gDCUnit");
			Assert.Equal(2, unit.Count);
			Assert.Equal(0, c.Selected);

			Ui.Press(b, 5, 5, MouseButtons.Right);
			// b is the reference for 左, so a moves to x 130. After that, a is the reference for
			// 両方, so b takes a's 80×20.
			Item(Item(b.ContextMenuStrip.Items, "整列(&J)").DropDownItems, "左(&L)").PerformClick();
			Ui.Press(a, 5, 5, MouseButtons.Right);
			Item(Item(a.ContextMenuStrip.Items, "同じサイズに揃える(&M)").DropDownItems, "両方(&B)").PerformClick();
			Assert.Equal(new Rectangle(130, 150, 80, 20), b.Bounds);
			Assert.Equal(new Rectangle(130, 100, 80, 20), a.Bounds);

			// a drag on one member moves the whole unit
			Ui.Mouse(a, "MouseMove", 10, 10);
			// The hover move comes first; a drag of (20,5) then moves a from (130,100) to
			// (150,105) and b from (130,150) to (150,155).
			Drag(a, 10, 10, 30, 15);
			Assert.Equal(new Point(150, 105), a.Location);
			Assert.Equal(new Point(150, 155), b.Location);

			// a right click on a control outside the unit dissolves it
			Ui.Mouse(c, "MouseClick", 5, 5, MouseButtons.Right);
			Assert.True(unit.IsEmpty());
			Assert.Equal(0, a.Selected);

			Click(f, "コントロールの選択ToolStripMenuItem");
			// The new rectangle again takes in a and b but not c at 400, so 削除 from a removes
			// both.
			Drag(pb, 90, 90, 250, 250);
			Item(a.ContextMenuStrip.Items, "削除(&D)").PerformClick();
			Assert.Equal(new Control[] { c }, pb.Controls.Cast<Control>());
			f.Dispose();
		}
			[Fact]
		public void LabelMenuAndPropertiesWorkOnAPlacedLabel()
		{
			Form1 f = Template(out PictureBox pb);
			Click(f, "ラベルテキストの追加LToolStripMenuItem");
			Click(f, "ラベルテキストの追加LToolStripMenuItem");
			LabelText a = All<LabelText>(pb).Single(l => l.ControlName == "1");
			LabelText b = All<LabelText>(pb).Single(l => l.ControlName == "2");
			b.Top = 100;
			ToolStripItemCollection menu = b.ContextMenuStrip.Items;
			// Right-aligning through the nested menu gives Design 21.
			Item(Item(Item(menu, "配置(&A)").DropDownItems, "横位置(&H)").DropDownItems, "右詰め(&R)").PerformClick();
			Item(menu, "透過(&O)").PerformClick();
			Assert.Equal("21", b.Design);
			Assert.True(b.Transparency);

			Ui.Modal<PropertyForm1>(() => Item(menu, "プロパティ(&P)").PerformClick(), p => {
				// Number form with commas. Two stock phrases typed on separate lines and added
				// with button2 give DataCount 2. Picking ラベルテキスト1 in listBox3 links b to label 1,
				// so a's 1234 shows in b as 1,234.
				Ui.Find<RadioButton>(p, "radioButton数値").Checked = true;
				Ui.Find<CheckBox>(p, "checkBoxｶﾝﾏ表示").Checked = true;
				TabPage phrases = Ui.Find<TabPage>(p, "tabPage定型文");
				((TabControl)phrases.Parent).SelectedTab = phrases;
				Ui.Find<TextBox>(p, "textBox4").Text = "東京\r\n大阪";
				Ui.Find<Button>(p, "button2").PerformClick();
				Ui.Find<ListBox>(p, "listBox3").SelectedItem = "ラベルテキスト1";
				Ui.Find<Button>(p, "buttonOK").PerformClick();
			});
			Assert.Equal(2, b.DataCount);
			Assert.Equal("1", b.Relation);
			a.SText = "1234";
			Assert.Equal("1,234", b.TextMessage);

			Item(a.ContextMenuStrip.Items, "削除(&D)").PerformClick();
			Assert.Equal(new Control[] { b }, pb.Controls.Cast<Control>());
			f.Dispose();
		}

		[Fact]
		public void AnEditedLabelClickedAgainIsTheFocusedOneAndIsDuplicated()
		{
			Form1 f = Template(out PictureBox pb);
			Click(f, "ラベルテキストの追加LToolStripMenuItem");
			LabelText lt = All<LabelText>(pb).Single();
			Ui.Press(lt, 50, 20);
			Ui.Fire(lt, "DoubleClick", EventArgs.Empty);
			TextBox editor = Ui.Field<TextBox>(lt, "textBox1");
			editor.Text = "PRINTED A4";
			Ui.Fire(editor, "KeyDown", new KeyEventArgs(Keys.Return));
			// the window is activated again (as after a message box) while the hidden editor has the focus
			Ui.Send(f, WM_ACTIVATE, (IntPtr)1, IntPtr.Zero);
			Ui.Press(lt, 50, 20);
			Assert.True(lt.hasFocus);
			Click(f, "選択コントロールの複製VToolStripMenuItem");
			Assert.Equal(new[] { "PRINTED A4", "PRINTED A4" }, All<LabelText>(pb).Select(l => l.SText));
			f.Dispose();
		}
	}
}
