/*
 * Tests the main window's printing by building a template in Form1 through reflection on its
 * private fields and placing document controls on its picture box. Each test drives the print
 * menu, print dialog, preview or page setup through Ui's modal helpers, then measures the page
 * bitmaps by counting dark pixels in regions given in 96-dpi view coordinates. Pages come from a
 * PreviewPrintController put into the form's PrintDocument, or, on the printer path, from the PDF
 * a CUPS queue writes, rasterized by pdftoppm. Template must come first, and each test ends with
 * Close, which answers the message box that closing raises.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using DocControlLib;
using WindowsApplication1;
using Xunit;

namespace BrilelixTests
{
	public class PrintTests
	{
		/// <summary>
		/// Writes a non-public Form1 field by name; GetField returns null for an unknown name, so a
		/// misspelt name fails here at SetValue.
		/// </summary>
		static void Set(object f, string name, object v)
		{
			typeof(Form1).GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(f, v);
		}

		// A template as the new-template job leaves it: a 2x image (blue band on top) of a 794x1123 page.
		static Form1 Template(params DocControl[] controls)
		{
			Form1 f = Ui.MainWindow();
			// Twice the 794x1123 view size, which matches the magnification of 2 and scale of 0.5
			// set below.
			Bitmap bg = new Bitmap(1588, 2246);
			// The 100-pixel band covers the top 50 view pixels at half scale, so Blue checks at y
			// 20 fall inside it.
			using (Graphics g = Graphics.FromImage(bg)) { g.Clear(Color.White); g.FillRectangle(Brushes.Blue, 0, 0, 1588, 100); }
			PictureBox pb = Ui.Field<PictureBox>(f, "pictureBox1");
			pb.Image = bg;
			pb.ClientSize = new Size(794, 1123);
			pb.SizeMode = PictureBoxSizeMode.StretchImage;
			Set(f, "gImageSizeOrg", bg.Size);
			Set(f, "gViewImageSize", pb.ClientSize);
			foreach (string m in new[] { "gMag", "gMagX", "gMagY" }) Set(f, m, 2f);
			Set(f, "gScale", 0.5f);
			// Zero margins put the page origin at the view origin, so Ink and Blue can use the
			// same coordinates the controls are placed at.
			Ui.Field<PageSetupDialog>(f, "pageSetupDialog1").PageSettings.Margins = new Margins(0, 0, 0, 0);
			Ui.Call(f, "ToolBarActive", true, true);
			pb.Controls.AddRange(controls);
			return f;
		}

		static void Close(Form1 f)
		{
			// The empty answer sets no result; Ui's Answer then closes the message box because it
			// is still visible.
			Ui.Modal("MessageBoxForm", f.Close, m => { });
		}

		// Prints through the menu, the print dialog answered with a page range ("" = all pages),
		// into a preview controller whose page images come back, or to the printer with the program's own controller.
		internal static Bitmap[] Print(Form1 f, string from = "", string to = "", bool printer = false)
		{
			// Created on both paths but installed only for the preview, so the printer path keeps
			// the form's own controller.
			PreviewPrintController pc = new PreviewPrintController();
			if (!printer) Ui.Field<PrintDocument>(f, "pd").PrintController = pc;
			// Printed uses this time to pick up only PDFs written by this print.
			DateTime since = DateTime.UtcNow;
			// a message (the program's printing error) fails the test instead of waiting for an answer
			Assert.Null(Ui.Message(() => Ui.Modal("DialogForm", () => Ui.Call(f, "印刷PToolStripMenuItem1_Click", null, EventArgs.Empty), d => {
				PrintDialog pdg = Ui.Field<PrintDialog>(d, "owner");
				// An empty from leaves the dialog's all-pages choice; otherwise, e.g. "2" and "3",
				// selects the page-range radio button and fills both boxes.
				if (from != "") {
					Ui.Field<RadioButton>(pdg, "radio_pages").Checked = true;
					Ui.Field<TextBox>(pdg, "txtFrom").Text = from;
					Ui.Field<TextBox>(pdg, "txtTo").Text = to;
				}
				((Button)d.AcceptButton).PerformClick();
			})));
			// The preview controller holds one PreviewPageInfo per printed page, in page order.
			return printer ? Printed(since) : pc.GetPreviewPageInfo().Select(p => (Bitmap)p.Image).ToArray();
		}

		// The pages, at 100 px/inch, of the PDF that the CUPS queue PDF (cups-pdf, into ~/PDF) writes after since.
		static Bitmap[] Printed(DateTime since)
		{
			string dir = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), "PDF");
			string png = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "brilelix-printed")).FullName;
			long size = -1;
			// 150 polls of 200 ms give about 30 seconds before the timeout.
			for (int i = 0; i < 150; i++) {
				Thread.Sleep(200);
				FileInfo pdf = Directory.Exists(dir) ? new DirectoryInfo(dir).GetFiles("*.pdf").Where(x => x.LastWriteTimeUtc >= since).OrderBy(x => x.LastWriteTimeUtc).LastOrDefault() : null;
				// The newest PDF is used only once its length matches the previous poll, so a file
				// still being written is skipped; the first sighting just records its size.
				if (pdf == null || pdf.Length != size) { size = pdf == null ? -1 : pdf.Length; continue; }
				// Old page images are cleared so only this PDF's pages are returned.
				Array.ForEach(Directory.GetFiles(png), File.Delete);
				// pdftoppm writes one PNG per page, named with the prefix p, at 100 dpi to match
				// Ink's scale.
				Process.Start(new ProcessStartInfo("pdftoppm", "-r 100 -png \"" + pdf.FullName + "\" " + Path.Combine(png, "p")) { UseShellExecute = false }).WaitForExit();
				// Sorting by file name gives the pages in the order pdftoppm numbers them.
				return Directory.GetFiles(png).OrderBy(n => n).Select(n => new Bitmap(n)).ToArray();
			}
			throw new TimeoutException("The printer wrote no PDF.");
		}

		// Dark pixels on the page (1/100 inch) inside a rectangle given in 100% view pixels (1/96 inch).
		internal static int Ink(Bitmap page, int x, int y, int w, int h)
		{
			int n = 0;
			// Integer division maps view to page pixels: x 100, w 40 gives columns 104 up to 144,
			// since 14000/96 truncates to 145.
			for (int i = x * 100 / 96; i < (x + w) * 100 / 96; i++)
				for (int j = y * 100 / 96; j < (y + h) * 100 / 96; j++) {
					Color c = page.GetPixel(i, j);
					// All three channels must be below 100, so the blue band is never counted as
					// ink.
					if (c.R < 100 && c.G < 100 && c.B < 100) n++;
				}
			return n;
		}

		static bool Blue(Bitmap page, int x, int y)
		{
			// White fails the red test and dark ink fails the blue test, so only the band passes.
			return page.GetPixel(x * 100 / 96, y * 100 / 96).B > 200 && page.GetPixel(x * 100 / 96, y * 100 / 96).R < 50;
		}

		static LabelText Label(string text, string design, int x, int y, int w, int h)
		{
			return new LabelText { ControlName = text, Location = new Point(x, y), Size = new Size(w, h), SText = text, Design = design };
		}

		static CustomCheckbox Box(Define.CheckStyle style, int x, int y, bool check = true)
		{
			return new CustomCheckbox { Location = new Point(x, y), Size = new Size(40, 40), CheckStyle = (int)style, Checked = check };
		}

		[Fact]
		public void PrintDrawsImageLabelsAndMarksButNotUnprinted()
		{
			// Placed alone at 550,200 so the zero-ink check below can only pass if UnPrint keeps
			// it off the page.
			LabelText hidden = Label("XX", "00", 550, 200, 100, 40);
			hidden.UnPrint = true;
			Form1 f = Template(Label("AB", "22", 100, 200, 300, 60), Label("ABC", "30", 100, 300, 400, 40), hidden,
				Box(Define.CheckStyle.CROSS, 100, 500), Box(Define.CheckStyle.SLASH, 200, 500), Box(Define.CheckStyle.CHECK, 300, 500),
				Box(Define.CheckStyle.RECT, 400, 500), Box(Define.CheckStyle.RECT, 600, 500, false),
				new CustomCircle { Location = new Point(500, 500), Size = new Size(80, 40), Checked = true });
			// Single also asserts that exactly one page came out.
			Bitmap page = Print(f).Single();
			Assert.Equal(new Size(827, 1169), page.Size);
			// (400, 20) lies inside the band, so the background image was printed.
			Assert.True(Blue(page, 400, 20));
			// right/bottom alignment; justified text spreads to both ends
			Assert.Equal(0, Ink(page, 100, 200, 150, 60));
			Assert.True(Ink(page, 250, 230, 150, 30) > 0);
			// "ABC" in a 400-wide box has ink at both ends, 100 to 140 and 470 to 500, but none
			// just right of the first letter.
			Assert.True(Ink(page, 100, 300, 40, 40) > 0 && Ink(page, 470, 300, 30, 40) > 0 && Ink(page, 140, 300, 40, 40) == 0);
			Assert.Equal(0, Ink(page, 550, 200, 100, 40));
			// cross has the top-left corner, slash not; the filled rectangle is solid; unchecked is blank
			Assert.True(Ink(page, 102, 502, 8, 8) > 0 && Ink(page, 202, 502, 8, 8) == 0 && Ink(page, 215, 515, 10, 10) > 0);
			Assert.True(Ink(page, 300, 500, 40, 40) > 0);
			// The 30x30 view square maps to 32 columns by 31 rows, 992 pixels, so more than 900
			// means over about 90% is filled.
			Assert.True(Ink(page, 405, 505, 30, 30) > 900);
			Assert.Equal(0, Ink(page, 600, 500, 40, 40));
			// Ink on the circle's left edge but none in its middle shows an outline rather than a
			// filled shape.
			Assert.True(Ink(page, 500, 510, 8, 20) > 0 && Ink(page, 520, 510, 40, 20) == 0);

			// the image as 背景画像の印刷調整 sets it: half width, 48 px to the right
			Set(f, "gWidthPercent", 50f);
			Set(f, "gLeftPositionPx", 48);
			page = Print(f).Single();
			// Half of 794 is 397, so the band now spans view x 48 to 445: blue at 60 and 430,
			// white at 30 and 460.
			Assert.True(!Blue(page, 30, 20) && Blue(page, 60, 20) && Blue(page, 430, 20) && !Blue(page, 460, 20));
			Close(f);
		}

		[Fact]
		public void PrintingAPageRangePrintsThosePagesOfTheDocument()
		{
			Form1 f = Template(Box(Define.CheckStyle.RECT, 100, 100));
			// The first entry is empty; the boxes of pages 2 and 3 sit at y 200 and 300, while
			// page 1's box is on the picture box at y 100.
			ArrayList pages = new ArrayList { new ArrayList() };
			for (int p = 2; p <= 3; p++) pages.Add(new ArrayList { Box(Define.CheckStyle.RECT, 100, 100 * p) });
			Set(f, "gPageContents", pages);
			Set(f, "gPageMax", 3);
			Set(f, "bDocument", true);
			Bitmap[] printed = Print(f, "2", "3");
			Assert.Equal(2, printed.Length);
			for (int p = 0; p < 2; p++)
				Assert.Equal(new[] { 0, p == 0 ? 1 : 0, p == 1 ? 1 : 0 }, new[] { 100, 200, 300 }.Select(y => Math.Sign(Ink(printed[p], 100, y, 40, 40))));
			// Without a range all three pages are printed.
			Assert.Equal(3, Print(f).Length);
			Close(f);
		}

		[Fact]
		public void EveryPageOfAPrintedDocumentHasTheSizeOfTheFirst()
		{
			Form1 f = Template(Box(Define.CheckStyle.RECT, 100, 100));
			Set(f, "gPageContents", new ArrayList { new ArrayList(), new ArrayList { Box(Define.CheckStyle.RECT, 100, 100) } });
			Set(f, "gPageMax", 2);
			Set(f, "bDocument", true);
			Bitmap[] printed = Print(f, printer: true);
			Assert.Equal(2, printed.Length);
			// The 40x40 view square maps to at most 41x41, 1681 pixels, so over 1000 shows the
			// solid fill reached the PDF.
			Assert.True(Ink(printed[0], 100, 100, 40, 40) > 1000);
			foreach (Bitmap page in printed) {
				Assert.Equal(Ink(printed[0], 100, 100, 40, 40), Ink(page, 100, 100, 40, 40));
				// x 750 is near the right edge of the 794-wide view, so each page carries the
				// background across its full width.
				Assert.True(Blue(page, 750, 20));
			}
			Close(f);
		}

		[Fact]
		public void PreviewToolbarHasThePrintAndPageSetupButtons()
		{
			Form1 f = Template(Box(Define.CheckStyle.RECT, 100, 100));
			var opened = new System.Collections.Generic.List<object>();
			var previewed = new System.Collections.Generic.List<bool>();
			PrintDocument pd = Ui.Field<PrintDocument>(f, "pd");
			// Records, for each page printed, whether the controller at that moment was a preview
			// one.
			pd.PrintPage += delegate { previewed.Add(pd.PrintController.IsPreview); };
			Ui.Modal<PrintPreviewDialog>(() => Ui.Call(f, "印刷プレビューVToolStripMenuItem_Click", null, EventArgs.Empty), pv => {
				ToolBar tb = (ToolBar)pv.Controls[0];
				// Rendering the preview prints its page once, which adds the first true entry.
				pv.Controls.OfType<PrintPreviewControl>().Single().Refresh();
				foreach (ToolBarButton b in tb.Buttons.Cast<ToolBarButton>().Take(2))
					Ui.Modal("DialogForm", () => Ui.Fire(tb, "ButtonClick", new ToolBarButtonClickEventArgs(b)), d => {
						opened.Add(Ui.Field<object>(d, "owner"));
						// Only the first dialog, the print dialog, is accepted; the page setup
						// dialog is left for Answer to close.
						if (opened.Count == 1) ((Button)d.AcceptButton).PerformClick();
					});
			});
			Assert.IsType<PrintDialog>(opened[0]);
			Assert.IsType<PageSetupDialog>(opened[1]);
			// the preview's 印刷 prints to the printer
			Assert.Equal(new[] { true, false }, previewed);
			Close(f);
		}

		[Fact]
		public void PreviewAfterAPrintShowsThePageAndLeavesThePrintItsController()
		{
			Form1 f = Template(Box(Define.CheckStyle.RECT, 100, 100));
			Print(f);
			PrintDocument pd = Ui.Field<PrintDocument>(f, "pd");
			// After Print this is the PreviewPrintController that Print installed.
			PrintController printing = pd.PrintController;
			int[] ink = null;
			Ui.Modal<PrintPreviewDialog>(() => Ui.Call(f, "印刷プレビューVToolStripMenuItem_Click", null, EventArgs.Empty), pv => {
				PrintPreviewControl c = pv.Controls.OfType<PrintPreviewControl>().Single();
				c.Refresh();
				ink = Ui.Field<PreviewPageInfo[]>(c, "page_infos").Select(p => Ink((Bitmap)p.Image, 100, 100, 40, 40)).ToArray();
			});
			Assert.True(ink.Single() > 0);
			// The preview must give back the controller it found, not keep its own.
			Assert.Same(printing, pd.PrintController);
			Close(f);
		}

		[Fact]
		public void PageSetupGoesToThePrintSettingAndThePrint()
		{
			Form1 f = Template(Box(Define.CheckStyle.RECT, 100, 100), Box(Define.CheckStyle.RECT, 100, 900));
			Ui.Modal("DialogForm", () => Ui.Call(f, "ページ設定ToolStripMenuItem_Click", null, EventArgs.Empty), d => {
				PageSetupDialog psd = Ui.Field<PageSetupDialog>(d, "owner");
				Ui.Field<RadioButton>(psd, "radio_landscape").Checked = true;
				Ui.Field<Button>(psd, "button_ok").PerformClick();
			});
			// The dialog's choice reaches the form's own page settings.
			Assert.True(Ui.Field<PageSetupDialog>(f, "pageSetupDialog1").PageSettings.Landscape);
			// Mono's preview pages stay portrait: the landscape frame shows as the cut-off lower part
			Bitmap page = Print(f).Single();
			Assert.True(Ink(page, 100, 100, 40, 40) > 0);
			Assert.Equal(0, Ink(page, 100, 900, 40, 40));
			Close(f);
		}

		[Fact]
		public void ZoomScalesTheScreenButPrintsAndKeepsCoordinatesAt100()
		{
			LabelText lt = Label("AB", "00", 100, 200, 120, 40);
			Form1 f = Template(lt, Box(Define.CheckStyle.RECT, 100, 300));
			PictureBox pb = Ui.Field<PictureBox>(f, "pictureBox1");
			int inkAt100 = Ink(Print(f)[0], 100, 300, 40, 40);
			// Radio button names and a typed value of 150 are mixed, ending at 100 so the form is
			// back at 100% before closing.
			foreach (object zoom in new object[] { "radioButton200", "radioButton75", 150, "radioButton100" }) {
				Ui.Modal<Form4>(() => Ui.Field<ToolStripMenuItem>(f, "ズームZToolStripMenuItem").PerformClick(), z => {
					if (zoom is int) Ui.Field<NumericUpDown>(z, "numericUpDown1").Value = (int)zoom;
					else Ui.Field<RadioButton>(z, (string)zoom).Checked = true;
					Ui.Field<Button>(z, "buttonOK").PerformClick();
				});
				// "radioButton" is 11 characters, so "radioButton75" gives 75.
				int pct = zoom is int ? (int)zoom : int.Parse(((string)zoom).Substring(11));
				// Bounds scale with integer division, e.g. 75% gives (75, 150, 90, 30).
				Assert.Equal(new Rectangle(100 * pct / 100, 200 * pct / 100, 120 * pct / 100, 40 * pct / 100), lt.Bounds);
				// One pixel of slack allows for rounding in the scaled view size.
				Assert.InRange(pb.ClientSize.Width, 794 * pct / 100 - 1, 794 * pct / 100 + 1);
				// Printed ink does not change with the zoom.
				Assert.Equal(inkAt100, Ink(Print(f)[0], 100, 300, 40, 40));
			}
			Close(f);
		}

		[Fact]
		public void HiddenBackgroundIsNeitherShownNorPrinted()
		{
			Form1 f = Template(Box(Define.CheckStyle.RECT, 100, 100));
			PictureBox pb = Ui.Field<PictureBox>(f, "pictureBox1");
			ToolStripMenuItem hide = Ui.Field<ToolStripMenuItem>(f, "背景画像を非表示HToolStripMenuItem");
			foreach (bool hidden in new[] { true, false }) {
				// The first pass hides the background and the second shows it again.
				hide.PerformClick();
				Assert.Equal(hidden, hide.Checked);
				Bitmap screen = new Bitmap(pb.Width, pb.Height);
				// Paints the picture box into a bitmap through its own OnPaint.
				using (Graphics g = Graphics.FromImage(screen)) Ui.Fire(pb, "Paint", new PaintEventArgs(g, pb.ClientRectangle));
				Assert.Equal(hidden, screen.GetPixel(400, 20).ToArgb() == Color.White.ToArgb());
				Assert.Equal(!hidden, Blue(Print(f)[0], 400, 20));
			}
			Close(f);
		}
	}
}
