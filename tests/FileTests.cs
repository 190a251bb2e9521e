/*
 * Drives the main window Form1 end to end through its file operations. It covers new templates
 * made from a scanned image on every paper size and from a PDF, saving and reopening .wdt
 * templates and .wdd documents, background changes with print adjustment, and documents built from
 * CSV with one page per row. Work files live in a brilelix-files folder under the temp path,
 * created once when the class is first used. File dialogs, modal forms and message boxes are
 * answered by Ui.File, Ui.Modal and Ui.Message, each wrapping the action that opens them; the
 * helpers nest these calls in the order the window shows them. Private fields of Form1 are read
 * through Ui.Field.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using DocControlLib;
using WindowsApplication1;
using Xunit;

namespace BrilelixTests
{
	public class FileTests
	{
		/// <summary>
		/// Directory.CreateDirectory returns the existing folder when it is already there, so
		/// repeated runs reuse it.
		/// </summary>
		static readonly string Dir = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "brilelix-files")).FullName;
		/// <summary>
		/// Same compares these space-separated names by reflection; every name has to be a public
		/// property of LabelText, or GetProperty returns null and the comparison throws.
		/// </summary>
		const string LabelProps = "Left Top Width Height FontName FontSize FontStyle Design YokoPitchNormal TatePitchNormal YokoPitch TatePitch DisplayForm MojiInRegion Digits Comma Currency CurSign DateFormat Today DataBind TableName FieldName PrimaryKey ConvertString StringIndex SetRight Transparency UnWrite UnPrint Relation ControlName SText TextMessage DataCount";
		const string BoxProps = "Left Top Width Height Checked UnPrint Grouping GroupName";

		/// <summary>A scanned form: white page with two boxes.</summary>
		static string Scan(string name)
		{
			// The page is 1240×1754 pixels with a wide and a small black box, saved as PNG under
			// the given name in Dir.
			string path = Path.Combine(Dir, name);
			using (Bitmap b = new Bitmap(1240, 1754))
			using (Graphics g = Graphics.FromImage(b)) {
				g.Clear(Color.White);
				g.DrawRectangle(new Pen(Color.Black, 4), 100, 100, 400, 80);
				g.DrawRectangle(new Pen(Color.Black, 4), 100, 300, 40, 40);
				b.Save(path, System.Drawing.Imaging.ImageFormat.Png);
			}
			return path;
		}

		static void Click(Form1 f, string item)
		{
			Ui.Field<ToolStripItem>(f, item).PerformClick();
		}

		/// <summary>Picks file in the menu's file dialog and paper in Form5, then 取込; returns the dialog's filter.</summary>
		static string NewImage(Form1 f, string item, string file, int paper)
		{
			return Ui.File(() => Ui.Modal<Form5>(() => Click(f, item), f5 => {
				Ui.Find<ComboBox>(f5, "comboBox1").SelectedIndex = paper;
				Ui.Find<Button>(f5, "button1").PerformClick();
			}), file);
		}

		static string Save(Form1 f, string item, params string[] files)
		{
			// Returns the text of the message box that follows the file dialog, such as 保存しました.
			return Ui.Message(() => Ui.File(() => Click(f, item), files));
		}

		static void Close(Form1 f)
		{
			// Answers the discard confirmation with Yes, so the window really closes.
			Ui.Message(() => f.Close(), DialogResult.Yes);
		}

		static PictureBox Sheet(Form1 f)
		{
			return Ui.Field<PictureBox>(f, "pictureBox1");
		}

		/// <summary>
		/// object.Equals compares the boxed values, so numbers and enums match by value; a failure
		/// names the property and both values.
		/// </summary>
		static void Same(object a, object b, string props)
		{
			foreach (string p in props.Split(' ')) {
				object x = a.GetType().GetProperty(p).GetValue(a), y = b.GetType().GetProperty(p).GetValue(b);
				Assert.True(Equals(x, y), p + ": " + x + " != " + y);
			}
		}

		/// <summary>
		/// Deleting first means every test starts without the file; File.Delete does not throw when
		/// the file is missing.
		/// </summary>
		static string Fresh(string name)
		{
			string path = Path.Combine(Dir, name);
			File.Delete(path);
			return path;
		}

		[Fact]
		public void NewTemplateFromImageForEveryPaperSize()
		{
			Form1 f = Ui.MainWindow();
			string scan = Scan("scan.png");
			// Paper indexes 0 to 9: odd indexes are landscape, and giViewMode keeps the chosen
			// index.
			for (int i = 0; i < 10; i++) {
				NewImage(f, "テンプレートTToolStripMenuItem", scan, i);
				Assert.Equal(PrintUtil.GetClientSize(PrintUtil.GetPaperKind(i), i % 2 == 1), Sheet(f).ClientSize);
				Assert.Equal(i % 2 == 1, Ui.Field<PageSetupDialog>(f, "pageSetupDialog1").PageSettings.Landscape);
				Assert.Equal(i, Ui.Field<int>(f, "giViewMode"));
			}
			Assert.EndsWith(" [新規テンプレート]", f.Text);

			// ﾕｰｻﾞｰ定義ｻｲｽﾞ: 100 × 150 mm through Form9
			Ui.File(() => Ui.Modal<Form5>(() => Click(f, "テンプレートTToolStripMenuItem"), f5 => {
				// Choosing index 10 in Form5 opens Form9, where the user-defined width and height
				// are entered in millimetres.
				Ui.Modal<Form9>(() => Ui.Find<ComboBox>(f5, "comboBox1").SelectedIndex = 10, f9 => {
					Ui.Find<NumericUpDown>(f9, "numericUpDownWidth").Value = 100;
					Ui.Find<NumericUpDown>(f9, "numericUpDownHeight").Value = 150;
					Ui.Find<Button>(f9, "buttonOK").PerformClick();
				});
				Ui.Find<Button>(f5, "button1").PerformClick();
			}), scan);
			Assert.Equal(new Size(377, 566), Sheet(f).ClientSize);
			// 100 × 150 mm at 300 pixels per inch is 1181.1 × 1771.7, which gives the 1181×1772
			// image.
			Assert.Equal(new Size(1181, 1772), Sheet(f).Image.Size);
			Close(f);
		}

		[Fact]
		public void NewTemplateFromPdfThroughGhostscript()
		{
			string ps = Path.Combine(Dir, "form.ps"), pdf = Fresh("form.pdf");
			// A minimal PostScript page of 595×842 points with one stroked rectangle is converted
			// by ps2pdf, so the test needs ps2pdf on the path.
			File.WriteAllText(ps, "%!PS\n<< /PageSize [595 842] >> setpagedevice 50 700 200 40 rectstroke showpage\n");
			Process.Start(new ProcessStartInfo("ps2pdf", ps + " " + pdf) { UseShellExecute = false }).WaitForExit();
			Form1 f = Ui.MainWindow();
			Assert.Contains("*.pdf", NewImage(f, "テンプレートTToolStripMenuItem", pdf, 0));
			Assert.EndsWith(" [新規テンプレート]", f.Text);
			// The PDF page comes back as 2480×3508, which is A4 (210 × 297 mm) at 300 pixels per
			// inch.
			Assert.Equal(new Size(2480, 3508), Sheet(f).Image.Size);
			// The intermediate PNG written to the temp folder during the import is gone
			// afterwards.
			Assert.False(File.Exists(Path.Combine(Path.GetTempPath(), "wolfdocpdf.png")));
			Close(f);
		}

		[Fact]
		public void TemplateSavedAndOpenedKeepsEveryControlProperty()
		{
			Form1 f = Ui.MainWindow();
			NewImage(f, "テンプレートTToolStripMenuItem", Scan("scan.png"), 0);
			// Nearly every property is set away from its default, so any property the save or
			// reload loses shows up as a mismatch in Same.
			LabelText bound = new LabelText { ControlName = "1", Left = 10, Top = 20, Width = 150, Height = 30, FontName = "IPAGothic", FontSize = 14.5f, FontStyle = FontStyle.Bold | FontStyle.Italic,
				Design = "21", YokoPitchNormal = false, YokoPitch = "3", TatePitch = "2", DisplayForm = 1, Digits = 2, Comma = true, Currency = true, CurSign = "$",
				DataBind = "氏名", TableName = "DSM001", FieldName = "PTINF_NAME", PrimaryKey = "PTINF_PTID", ConvertString = "1|男;", StringIndex = 2, SetRight = true,
				Transparency = true, UnPrint = true };
			LabelText plain = new LabelText { ControlName = "2", Left = 10, Top = 60, Width = 100, Height = 25, DisplayForm = 2, DateFormat = "YYYY年MM月DD日", Today = true,
				MojiInRegion = true, TatePitchNormal = false, UnWrite = true, Relation = "1" };
			// SText is set first, then two candidates are added one by one; GetDataAt(1) later
			// reads back the second.
			plain.SText = "1234";
			plain.DataAdd = "東京";
			plain.DataAdd = "大阪";
			Control[] made = { bound, plain,
				new CustomCheckbox { Left = 30, Top = 100, Width = 20, Height = 20, Checked = true, CheckStyle = 2, UnPrint = true, Grouping = true, GroupName = "3" },
				new CustomCircle { Left = 60, Top = 100, Width = 40, Height = 30, Checked = true, LineSize = 3, UnPrint = true, Grouping = true, GroupName = "4" } };
			Sheet(f).Controls.AddRange(made);
			string wdt = Fresh("問診票.wdt");
			Assert.Equal("保存しました", Save(f, "名前を付けて保存AToolStripMenuItem", wdt));
			// The XML part's name shows up when the template's bytes are decoded as Shift_JIS.
			Assert.Contains("問診票.xml", Encoding.GetEncoding("shift_jis").GetString(File.ReadAllBytes(wdt)));

			// MainWindow with a path opens that file in a new window.
			Form1 g = Ui.MainWindow(wdt);
			Control[] read = Sheet(g).Controls.Cast<Control>().ToArray();
			// The controls come back in the order they were added, with the same types.
			Assert.Equal(made.Select(c => c.GetType()), read.Select(c => c.GetType()));
			Same(made[0], read[0], LabelProps);
			Same(made[1], read[1], LabelProps);
			Assert.Equal("大阪", ((LabelText)read[1]).GetDataAt(1));
			Same(made[2], read[2], BoxProps + " CheckStyle");
			Same(made[3], read[3], BoxProps + " LineSize");
			Assert.EndsWith("問診票.wdt]", g.Text);
			// Labels reopened from a template are unlocked, unlike labels from a document (see the
			// .wdd check below).
			Assert.False(((LabelText)read[0]).Lock);

			// closing asks first; only Yes empties the Temp folder
			string temp = Path.Combine(Application.StartupPath, "Temp");
			// Answering No keeps the window open and leaves the Temp folder's files in place.
			Ui.Message(() => g.Close(), DialogResult.No);
			Assert.True(g.Visible);
			Assert.NotEmpty(Directory.GetFiles(temp));
			Assert.Equal("保存されていないテンプレートは破棄されますがよろしいですか？", Ui.Message(() => g.Close(), DialogResult.Yes));
			Assert.Empty(Directory.GetFiles(temp));
			Close(f);

			// Opening a path that does not exist shows a message that quotes the path.
			Assert.Equal("'" + Path.Combine(Dir, "no.wdt") + "'は存在しません。", Ui.Message(() => Ui.MainWindow(Path.Combine(Dir, "no.wdt")).Close()));
		}

		[Fact]
		public void TemplateSavedAndOpenedAgainPrintsOnItsPaper()
		{
			Form1 f = Ui.MainWindow();
			NewImage(f, "テンプレートTToolStripMenuItem", Scan("scan.png"), 0);
			Sheet(f).Controls.Add(new LabelText { ControlName = "1", Left = 300, Top = 400, Width = 300, Height = 40, SText = "PRINTED A4" });
			string wdt = Fresh("a4.wdt");
			Save(f, "名前を付けて保存AToolStripMenuItem", wdt);
			Close(f);

			Form1 g = Ui.MainWindow(wdt);
			// The reopened template restores its A4 paper setting.
			Assert.Equal(System.Drawing.Printing.PaperKind.A4, Ui.Field<PageSetupDialog>(g, "pageSetupDialog1").PageSettings.PaperSize.Kind);
			Bitmap page = PrintTests.Print(g).Single();
			// A4 in the printing unit of hundredths of an inch is 8.27 × 11.69, hence 827×1169.
			Assert.Equal(new Size(827, 1169), page.Size);
			Assert.True(PrintTests.Ink(page, 60, 60, 270, 60) > 0);
			// Ink is found where the label's text was placed at 300,400, size 300×40.
			Assert.True(PrintTests.Ink(page, 300, 400, 300, 40) > 0);
			Close(g);
		}

		[Fact]
		public void BackgroundChangeAndPrintAdjustmentSurviveSaveAndOpen()
		{
			Form1 f = Ui.MainWindow();
			NewImage(f, "テンプレートTToolStripMenuItem", Scan("scan.png"), 0);
			Sheet(f).Controls.Add(new LabelText { ControlName = "1", Left = 10, Top = 20, Width = 100, Height = 30 });
			string wdt = Fresh("adjust.wdt");
			Save(f, "名前を付けて保存AToolStripMenuItem", wdt);

			// Paper index 1 is landscape; the label stays and the view becomes 1123×794.
			NewImage(f, "背景画像の変更BToolStripMenuItem", Scan("scan2.png"), 1);
			Assert.Single(Sheet(f).Controls);
			Assert.Equal(new Size(1123, 794), Sheet(f).ClientSize);
			// Height 95.5 is entered while the ratio is fixed. The ratio is then released so that
			// width can be set to 90 on its own, and fixed again before the top offset of 5. That
			// yields 1123 × 0.9 = 1010.7 and 794 × 0.955 = 758.3, truncated to 1010×758.
			Ui.Modal<AjustImage>(() => Click(f, "背景画像の印刷調整IToolStripMenuItem"), a => {
				Ui.Find<CheckBox>(a, "checkBox縦横比固定").Checked = true;
				Ui.Find<NumericUpDown>(a, "numericUpDown高さ").Value = 95.5m;
				Ui.Find<CheckBox>(a, "checkBox縦横比固定").Checked = false;
				Ui.Find<NumericUpDown>(a, "numericUpDown幅").Value = 90;
				Ui.Find<CheckBox>(a, "checkBox縦横比固定").Checked = true;
				Ui.Find<NumericUpDown>(a, "numericUpDown上").Value = 5;
				Ui.Find<Button>(a, "buttonOK").PerformClick();
			});
			Assert.Equal(new Size(1010, 758), Sheet(f).ClientSize);
			// the background change dropped the file name: 上書き保存 asks for one
			wdt = Fresh("adjusted.wdt");
			Save(f, "上書き保存SToolStripMenuItem", wdt);

			Form1 g = Ui.MainWindow();
			// Opens the saved template through the open menu in a fresh window g.
			Ui.File(() => Click(g, "テンプレートTToolStripMenuItem1"), wdt);
			Assert.Equal(90f, Ui.Field<float>(g, "gWidthPercent"));
			Assert.Equal(5, Ui.Field<int>(g, "gTopPositionMm"));
			Assert.Equal(new Size(1010, 758), Sheet(g).ClientSize);
			// The stored background is A4 landscape at 300 pixels per inch.
			Assert.Equal(new Size(3508, 2480), Sheet(g).Image.Size);
			Assert.Single(Sheet(g).Controls);
			// the dialog opens with both percentages as stored; with the ratio fixed, height carries width along
			decimal width = 0;
			Ui.Modal<AjustImage>(() => Click(g, "背景画像の印刷調整IToolStripMenuItem"), a => {
				width = Ui.Find<NumericUpDown>(a, "numericUpDown幅").Value;
				Ui.Find<NumericUpDown>(a, "numericUpDown高さ").Value = 80;
				Ui.Find<Button>(a, "buttonOK").PerformClick();
			});
			// The dialog showed the stored width of 90; with the ratio fixed, height 80 also
			// brought the width to 80.
			Assert.Equal(90m, width);
			Assert.Equal(80f, Ui.Field<float>(g, "gWidthPercent"));
			Close(f);
			Close(g);
		}

		[Fact]
		public void CsvTemplateMakesOnePagePerRowAndSavesPages()
		{
			Encoding sjis = Encoding.GetEncoding("shift_jis");
			string items = Path.Combine(Dir, "items.csv"), rows = Path.Combine(Dir, "rows.csv");
			// The items file has only a header of item names. The rows file lists the same columns
			// in the opposite order, and its last name is quoted with a comma inside, so the check
			// covers columns being matched by header name and quoted fields being kept whole.
			File.WriteAllText(items, "氏名,年齢\r\n", sjis);
			File.WriteAllText(rows, "年齢,氏名\r\n42,山田\r\n7,佐藤\r\n65,\"鈴木,一郎\"\r\n", sjis);
			Form1 f = Ui.MainWindow();
			NewImage(f, "テンプレートTToolStripMenuItem", Scan("scan.png"), 0);
			LabelText name = new LabelText { ControlName = "1", Left = 10, Top = 20, Width = 100, Height = 30 };
			LabelText digit = new LabelText { ControlName = "2", Left = 10, Top = 60, Width = 30, Height = 30 };
			Sheet(f).Controls.AddRange(new Control[] { name, digit, new CustomCheckbox { Left = 30, Top = 100, Width = 20, Height = 20, CheckStyle = 1 },
				new CustomCircle { Left = 60, Top = 100, Width = 40, Height = 30, LineSize = 2 } });
			// Loading the items switches the labels to CSV mode with the header names as their
			// list; OK answers the message that follows.
			Ui.Message(() => Ui.File(() => Click(f, "CSVファイルから項目の読込ToolStripMenuItem"), items), DialogResult.OK);
			Assert.True(name.CsvMode);
			Assert.Equal(new[] { "氏名", "年齢" }, name.CsvList);
			name.DataBind = "氏名";
			digit.DataBind = "年齢";
			// With SetRight and StringIndex 0, the label shows the last character of its value: 42
			// gives 2.
			digit.StringIndex = 0;
			digit.SetRight = true;
			string wdt = Fresh("csv.wdt");
			Save(f, "名前を付けて保存AToolStripMenuItem", wdt);

			// new document while the template is open: template, message, CSV file checked by Form8
			Form1 d = f;
			// The order of the answers: the file dialogs receive the template and then the rows
			// file, the message follows, and Form8 is confirmed with its OK button enabled.
			Ui.Modal<Form8>(() => Ui.Message(() => Ui.File(() => Click(d, "帳票DToolStripMenuItem"), wdt, rows)), f8 => {
				Assert.True(Ui.Find<Button>(f8, "buttonOK").Enabled);
				Ui.Find<Button>(f8, "buttonOK").PerformClick();
			});
			Func<string> shown = () => Sheet(d).Controls.OfType<LabelText>().First(l => l.ControlName == "1").SText;
			Assert.Equal("山田", shown());
			Assert.Equal("2", Sheet(d).Controls.OfType<LabelText>().First(l => l.ControlName == "2").SText);
			// Three data rows make three pages.
			Assert.Equal("/3", Ui.Field<ToolStripLabel>(d, "toolStripLabelPageMax").Text);
			// PageLast steps back and stays on page 1 at the start; PageNext goes forward, PageEnd
			// jumps to row 3 and PageStart to row 1.
			Click(d, "toolStripButtonPageLast");
			Assert.Equal("山田", shown());
			Click(d, "toolStripButtonPageNext");
			Assert.Equal("佐藤", shown());
			Click(d, "toolStripButtonPageEnd");
			Assert.Equal("鈴木,一郎", shown());
			Click(d, "toolStripButtonPageStart");
			Assert.Equal("山田", shown());
			ToolStripTextBox page = Ui.Field<ToolStripTextBox>(d, "toolStripTextBoxPageNow");
			Assert.Equal(40, page.Width);
			page.Text = "2";
			Ui.Fire(page.TextBox, "KeyDown", new KeyEventArgs(Keys.Return));
			Assert.Equal("佐藤", shown());
			// Page 4 is beyond the three rows: a message is shown and page 2 stays.
			page.Text = "4";
			Assert.Equal("不正なページ指定です。", Ui.Message(() => Ui.Fire(page.TextBox, "KeyDown", new KeyEventArgs(Keys.Return))));
			Assert.Equal("佐藤", shown());

			((CustomCheckbox)Sheet(d).Controls[2]).Checked = true;
			((CustomCircle)Sheet(d).Controls[3]).Checked = true;

			// this page, then all pages
			string wdd = Fresh("page2.wdd");
			// Confirming the dialog with its default choice saves only the current page to
			// page2.wdd.
			Ui.Modal<SaveDocSelectDialog>(() => Save(d, "名前を付けて保存AToolStripMenuItem", wdd), s => Ui.Find<Button>(s, "buttonOK").PerformClick());
			string all = Directory.CreateDirectory(Path.Combine(Dir, "all")).FullName;
			// The folder is emptied, so the check below sees only this save's files.
			Array.ForEach(Directory.GetFiles(all), File.Delete);
			Ui.Modal<SaveDocSelectDialog>(() => Save(d, "名前を付けて保存AToolStripMenuItem", all), s => {
				Ui.Find<RadioButton>(s, "radioButtonAll").Checked = true;
				Ui.Find<Button>(s, "buttonOK").PerformClick();
			});
			// Saving all pages names each file after the document, page2, with a suffix for its
			// page number 1 to 3.
			Assert.Equal(new[] { "page2-1.wdd", "page2-2.wdd", "page2-3.wdd" }, Directory.GetFiles(all).Select(Path.GetFileName).OrderBy(n => n));

			Form1 g = Ui.MainWindow(wdd);
			Assert.Contains("[帳票編集：", g.Text);
			Control[] page2 = Sheet(d).Controls.Cast<Control>().ToArray(), read = Sheet(g).Controls.Cast<Control>().ToArray();
			Same(page2[0], read[0], LabelProps);
			Same(page2[1], read[1], LabelProps);
			Same(page2[2], read[2], BoxProps + " CheckStyle");
			Same(page2[3], read[3], BoxProps + " LineSize");
			// Labels in a document reopen locked, unlike those in a template.
			Assert.True(((LabelText)read[0]).Lock);
			Close(g);

			// a one-page document opened in the same window saves and prints one page
			Ui.File(() => Click(d, "帳票DToolStripMenuItem1"), wdd);
			Ui.Modal<SaveDocSelectDialog>(() => Assert.Equal("保存しました", Save(d, "上書き保存SToolStripMenuItem")), s => { });
			// Printing the one-page document yields exactly one page.
			Assert.Single(PrintTests.Print(d));

			// a document whose background is not found, and no template given for it: the opening is
			// given up, and the emptied window saves nothing over a file
			string plain = Path.Combine(Directory.CreateDirectory(Path.Combine(Dir, "plain")).FullName, "noimage.wdd");
			// Only the XML entry of the .wdd archive is copied, so the new file carries no
			// background image.
			using (Ionic.Zip.ZipFile zip = Ionic.Zip.ZipFile.Read(wdd))
			using (FileStream xml = File.Create(plain))
				zip.Entries.First(x => x.FileName.EndsWith(".xml")).Extract(xml);
			// Two messages are answered, and both file dialogs are given the same image-less file.
			Ui.Message(() => Ui.Message(() => Ui.File(() => Click(d, "帳票DToolStripMenuItem1"), plain, plain)));
			// After the failed opening, 上書き保存 is disabled.
			Assert.False(Ui.Field<ToolStripMenuItem>(d, "上書き保存SToolStripMenuItem").Enabled);
			Close(d);
		}
	}
}
