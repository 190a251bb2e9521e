/*
 * Checks the main window as Main starts it: every menu leaf, except two named items, and every
 * toolbar button has a Click handler, found by reading ToolStripItem's private event key and the
 * Events list inherited from Component. It then runs a few of the form's own handlers: hiding the
 * background toggles its item, zoom opens its dialog, and exit hides the window.
 */
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace BrilelixTests
{
	public class ProgramTests
	{
		static bool HasClickHandler(ToolStripItem item)
		{
			// The static key under which ToolStripItem stores Click handlers in its Events list.
			object key = typeof(ToolStripItem).GetField("ClickEvent", BindingFlags.Static | BindingFlags.NonPublic).GetValue(null);
			EventHandlerList events = (EventHandlerList)typeof(Component).GetProperty("Events", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(item);
			return events[key] != null;
		}

		[Fact]
		public void MainWindowStartsWithEveryMenuItemWired()
		{
			WindowsApplication1.Form1 f = Ui.MainWindow();
			Assert.True(f.Visible);
			Assert.Equal("BRILELIX", f.Text);
			MenuStrip menu = Ui.Field<MenuStrip>(f, "menuStrip1");
			ToolStripMenuItem[] leaves = menu.Items.OfType<ToolStripMenuItem>()
				.SelectMany(Leaves).Where(i => i.Name != "元画像の回転RToolStripMenuItem" && i.Name != "CSVファイルから内容の読込ToolStripMenuItem").ToArray();
			// Guards against the walk finding few items, which would let the check below pass
			// trivially.
			Assert.True(leaves.Length > 25);
			Assert.All(leaves, i => Assert.True(HasClickHandler(i), i.Name));
			Assert.All(Ui.Field<ToolStrip>(f, "toolStrip1").Items.OfType<ToolStripButton>(), b => Assert.True(HasClickHandler(b), b.Name));

			// the form's own handlers run: 表示 › 背景画像を非表示 toggles, ズーム opens its dialog
			ToolStripMenuItem hide = Ui.Field<ToolStripMenuItem>(f, "背景画像を非表示HToolStripMenuItem");
			hide.PerformClick();
			Assert.True(hide.Checked);
			bool zoomShown = false;
			Ui.Modal<WindowsApplication1.Form4>(() => Ui.Field<ToolStripMenuItem>(f, "ズームZToolStripMenuItem").PerformClick(), z => zoomShown = true);
			Assert.True(zoomShown);
			Ui.Field<ToolStripMenuItem>(f, "終了XToolStripMenuItem").PerformClick();
			Assert.False(f.Visible);
		}

		static System.Collections.Generic.IEnumerable<ToolStripMenuItem> Leaves(ToolStripMenuItem item)
		{
			ToolStripMenuItem[] subs = item.DropDownItems.OfType<ToolStripMenuItem>().ToArray();
			// Items without ToolStripMenuItem children are leaves; others recurse, so only the
			// deepest items are checked.
			return subs.Length == 0 ? new[] { item } : subs.SelectMany(Leaves);
		}
	}
}
