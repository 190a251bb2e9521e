/*
 * Runs the WOLF database jobs against PostgreSQL through Npgsql, using the program's own
 * connection string. Each test inserts rows whose keys start with its random id prefix, writes a
 * template file into its own temporary folder, opens it through the main window by command line or
 * menu, and checks the texts and candidate lists of the labels. Dispose deletes every row whose
 * key starts with the prefix from eight table and column pairs and removes the folder; xUnit makes
 * a new instance per test, so each test gets its own prefix.
 */
using System;
using System.Collections;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DocControlLib;
using Npgsql;
using WindowsApplication1;
using Xunit;

namespace BrilelixTests
{
	/// <summary>The WOLF database jobs, on rows each test inserts under its own ID prefix and deletes afterwards.</summary>
	public class WolfDbTests : IDisposable
	{
		/// <summary>
		/// "T" plus 8 hex characters; keys such as id + "1" or id + "H" still match Dispose's LIKE
		/// id%.
		/// </summary>
		readonly string id = "T" + Guid.NewGuid().ToString("N").Substring(0, 8);
		readonly string dir = Path.Combine(Path.GetTempPath(), "brilelix-db-" + Guid.NewGuid().ToString("N"));

		public WolfDbTests() { Directory.CreateDirectory(dir); }

		public void Dispose()
		{
			// Replace turns "dsm001.ptinf_ptid" into "DELETE FROM dsm001 WHERE ptinf_ptid LIKE
			// @p0".
			foreach (string t in new[] { "dsm001.ptinf_ptid", "ds2001.ptphy_ptid", "ds1002.sry_ptid", "ds00021.kanjaid_cod", "ds00023.iraiid_cod", "dsh001.ptid", "dsh002.ptid", "dsm999.env_item_name" })
				Db("DELETE FROM " + t.Replace(".", " WHERE ") + " LIKE @p0", id + "%");
			Directory.Delete(dir, true);
		}

		// The program's own connection string (WOLFDB.ini beside the test host, or the defaults).
		static string Conn => (string)typeof(Form1).GetMethod("WolfConnectionString", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, null);

		static void Db(string sql, params object[] p)
		{
			using (NpgsqlConnection c = new NpgsqlConnection(Conn)) {
				c.Open();
				NpgsqlCommand cmd = new NpgsqlCommand(sql, c);
				for (int i = 0; i < p.Length; i++) cmd.Parameters.AddWithValue("p" + i, p[i]);
				cmd.ExecuteNonQuery();
			}
		}

		// Label attributes as CreateTemplateXML writes them for a bound label.
		static string B(string table, string field, string key, string conv = "", string more = "")
		{
			// E.g. B("DSM001", "PTINF_NAME", "PTINF_PTID") gives DataBind="PTINF_NAME"
			// Table="DSM001" Field="PTINF_NAME" Key="PTINF_PTID" Convert="", then the extra
			// attributes.
			return "DataBind=\"" + field + "\" Table=\"" + table + "\" Field=\"" + field + "\" Key=\"" + key + "\" Convert=\"" + conv + "\" " + more;
		}

		// A template (.wdt) as Form1.TemplateSave.cs writes its XML, with a blank 800x600 form image beside it; labels are named 1..n.
		string Template(params string[] binds)
		{
			string path = Path.Combine(dir, "form.wdt");
			// The form image takes the template's base name, which the ImageFile element names
			// relative to the template.
			new Bitmap(800, 600).Save(Path.ChangeExtension(path, ".bmp"));
			// Labels are stacked 30 pixels apart from y 10; the text is the first quoted value,
			// the field name, and an empty bind gets empty text because splitting "" yields no
			// second part.
			string labels = string.Concat(binds.Select((b, i) => "<LabelText X=\"10\" Y=\"" + (10 + 30 * i) + "\" W=\"300\" H=\"25\" Font=\"IPAGothic\" fSize=\"12\" fStyle=\"Regular\" Design=\"00\" YokoPitchNormal=\"True\" TatePitchNormal=\"True\" YokoPitch=\"0\" TatePitch=\"0\" DisplayForm=\"0\" MojiInRegion=\"False\" Digits=\"0\" Comma=\"False\" Currency=\"False\" CurSign=\"\" DateFormat=\"\" Today=\"False\" " + b
				+ " Transparency=\"False\" UnWrite=\"False\" UnPrint=\"False\" Relation=\"\" Name=\"" + (i + 1) + "\"><TextMessage>" + (b == "" ? "" : b.Split('"')[1]) + "</TextMessage></LabelText>"));
			File.WriteAllText(path, "<?xml version=\"1.0\" encoding=\"utf-8\"?><WOLFDocumentToolTemplate><ImageFile DPI=\"100\" Width=\"800\" Height=\"600\" ViewMode=\"0\">\\form.bmp</ImageFile>"
				+ "<PrintSetting T=\"0\" B=\"0\" L=\"0\" R=\"0\" Landscape=\"False\" PaperSize=\"A4\" />" + labels + "</WOLFDocumentToolTemplate>");
			return path;
		}

		/// <summary>
		/// Sorting by the numeric name keeps label 10 after label 9.
		/// </summary>
		static LabelText[] Labels(IEnumerable controls) => controls.OfType<LabelText>().OrderBy(l => int.Parse(l.ControlName)).ToArray();

		static LabelText[] Labels(Form1 f) => Labels(Ui.Field<PictureBox>(f, "pictureBox1").Controls);

		/// <summary>
		/// The label's list of candidate values, joined with commas.
		/// </summary>
		static string Candidates(LabelText l) => string.Join(",", l.DataList.Cast<object>());

		// Closes the main window without its "discard?" question (asked only while an image is open).
		static void Quit(Form1 f)
		{
			Ui.Field<PictureBox>(f, "pictureBox1").Image = null;
			f.Close();
		}

		static string Message(Action show) => Ui.Message(show);

		static void OpenFile(string path, Action show) => Ui.File(show, path);

		[Fact]
		public void NewDocumentFromPatientPickerFillsOnePagePerPatient()
		{
			string a = id + "1", b = id + "2";
			Db("INSERT INTO dsm001 VALUES (@p0, '山田太郎', '1980-04-01', '1'), (@p1, '佐藤花子', '1990-12-31', '2')", a, b);
			// Two physical rows for the first patient; the expectations below take the newer one.
			Db("INSERT INTO ds2001 VALUES (@p0, '20240101120000', '175', '70'), (@p0, '20230101120000', '160', '50')", a);
			Db("INSERT INTO ds1002 VALUES (@p0, '20240101', 1, '21', '6100001', 'ロキソニン錠', '3', '錠', '7')", a);
			Db("INSERT INTO ds00021 VALUES (@p0, @p0, '20240102'); INSERT INTO ds00023 VALUES (@p0, '20240102', 'K1', 'B1', 'HbA1c', '6.1', '%')", a);
			// The second patient has two rows with different kinds and dates, which show up as its
			// candidate lists.
			Db("INSERT INTO dsh001 (ptid, sakjokbn, honkzkkbn, tekedymd) VALUES (@p0, '0', '1', '99999999'), (@p1, '0', '1', '20251231'), (@p1, '0', '2', '20261231')", a, b);
			Db("INSERT INTO dsh002 (ptid, sakjokbn, tekedymd) VALUES (@p0, '0', '99991231')", a);
			Db("INSERT INTO dsm999 VALUES (@p0, 'テスト病院')", id + "H");
			string t = Template(B("DSM001", "PTINF_NAME", "PTINF_PTID"), B("DSM001", "PTINF_BIRTHDAY", "PTINF_PTID"),
				B("DSH001", "HONKZKKBN", "PTID", "1|本人;2|家族;"), B("DS2001", "PTPHY_HEIGHT", "PTPHY_PTID", "", "StringIndex=\"1\" SetRight=\"False\""),
				B("DS2001", "PTPHY_HEIGHT", "PTPHY_PTID", "", "StringIndex=\"0\" SetRight=\"True\""), B("DSM001", "AGE", "PTINF_PTID"),
				B("DS2001", "BMI", "PTPHY_PTID"), B("DS1002", "YAKUREKI", "SRY_PTID"), B("DS00021", "KENSA", "KANJAID_COD"),
				B("DSM999", id + "H", "ENV_ITEM_NAME"), B("DSH001", "TEKEDYMD", "PTID"), B("DSH002", "TEKEDYMD", "PTID"));

			Form1 f = Ui.MainWindow();
			// The file dialog is answered with the template path while the patient picker is
			// filled: search by the prefix, select every hit, confirm.
			OpenFile(t, () => Ui.Modal<Form3>(() => Ui.Call(f, "帳票DToolStripMenuItem_Click", f, EventArgs.Empty), p => {
				Ui.Find<TextBox>(p, "textBoxID").Text = id;
				Ui.Find<Button>(p, "button検索").PerformClick();
				ListView list = Ui.Find<ListView>(p, "listView1");
				foreach (ListViewItem item in list.Items) item.Selected = true;
				Ui.Find<Button>(p, "buttonOK").PerformClick();
			}));

			DateTime today = DateTime.Today;
			// One year less if the April 1 birthday has not yet come this year.
			string age = (today.Year - 1980 - (today < new DateTime(today.Year, 4, 1) ? 1 : 0)).ToString();
			LabelText[] l = Labels(f);
			// "7" and "5" are characters of the height "175": index 1 from the left, and index 0
			// counting from the right.
			Assert.Equal(new[] { "山田太郎", "1980/04/01", "本人", "7", "5", age }, l.Take(6).Select(x => x.SText));
			// BMI from 70 kg and 1.75 m: 70 / 3.0625 = 22.857…
			Assert.StartsWith("22.85", l[6].SText);
			Assert.Equal(new[] { "ロキソニン錠 3錠 7日分", "20240102 HbA1c 6.1%", "テスト病院", "", "" }, l.Skip(7).Select(x => x.SText));
			Assert.Equal(new[] { "本人", "", "" }, new[] { l[2], l[10], l[11] }.Select(Candidates));
			Assert.Contains("[患者番号：" + a + "]", f.Text);

			// The second entry of the page list holds the second patient's page.
			LabelText[] page2 = Labels((IEnumerable)Ui.Field<ArrayList>(f, "gPageContents")[1]);
			Assert.Equal(new[] { "佐藤花子", "" }, new[] { page2[0], page2[2] }.Select(x => x.SText));
			Assert.Equal(new[] { "本人,家族", "20251231,20261231" }, new[] { page2[2], page2[10] }.Select(Candidates));

			// all pages saved from page 2: each file holds its own patient's ID
			Ui.Field<ToolStripItem>(f, "toolStripButtonPageNext").PerformClick();
			// Saving from page 2 with all pages chosen: the folder dialog gets the test folder and
			// the closing message is captured so nothing waits.
			Ui.Modal<SaveDocSelectDialog>(() => Message(() => OpenFile(dir, () => Ui.Call(f, "上書き保存SToolStripMenuItem_Click", f, EventArgs.Empty))), s => {
				Ui.Find<RadioButton>(s, "radioButtonAll").Checked = true;
				Ui.Find<Button>(s, "buttonOK").PerformClick();
			});
			Quit(f);
			// Each saved file, form-<id>.wdd, reopens with its own patient number in the title.
			foreach (string p in new[] { a, b }) {
				f = Ui.MainWindow(Path.Combine(dir, "form-" + p + ".wdd"));
				Assert.Contains("[患者番号：" + p + "]", f.Text);
				Quit(f);
			}
		}

		[Fact]
		public void CommandLineMakesDocumentForPatientAndReopensItWithSavedText()
		{
			Db("INSERT INTO dsm001 VALUES (@p0, '山田太郎', '1980-04-01', '1')", id);
			// Arguments are the template path, then the patient ID.
			Form1 f = Ui.MainWindow(Template(B("DSM001", "PTINF_NAME", "PTINF_PTID")), id);
			string wdd = Ui.Field<string>(f, "psTemplateFileName");
			Assert.Equal("form-" + id + ".wdd", System.IO.Path.GetFileName(wdd));
			Assert.Equal("山田太郎", Labels(f)[0].SText);
			Assert.Equal("保存しました", Message(() => Ui.Call(f, "上書き保存SToolStripMenuItem_Click", f, EventArgs.Empty)));
			Quit(f);

			// The database name changes after saving, but the reopened document shows the saved
			// text.
			Db("UPDATE dsm001 SET ptinf_name = '変更後' WHERE ptinf_ptid = @p0", id);
			f = Ui.MainWindow(wdd);
			Assert.Equal("山田太郎", Labels(f)[0].SText);
			Assert.Contains("[帳票編集：", f.Text);
			Assert.Contains("form-" + id + ".wdd][患者番号：" + id + "]", f.Text);
			Quit(f);
		}

		[Fact]
		public void LabelsAreBoundThroughContextMenuPropertiesAndRelateDialog()
		{
			Form1 f = Ui.MainWindow(Template("", "", ""));
			LabelText[] l = Labels(f);
			Func<LabelText, string> bind = x => string.Join(" ", x.DataBind, x.TableName, x.FieldName, x.PrimaryKey, x.ConvertString);

			ToolStripMenuItem wolf = l[0].ContextMenuStrip.Items.OfType<ToolStripMenuItem>().First(i => i.Text == "WOLFDB項目(&W)");
			// Picking the sex item from the WOLFDB submenu binds the first label.
			wolf.DropDownItems.OfType<ToolStripMenuItem>().First(i => i.Text == "患者情報").DropDownItems.OfType<ToolStripMenuItem>().First(i => i.Text == "性別").PerformClick();
			Assert.Equal("性別 DSM001 PTINF_SEX PTINF_PTID 1|男;2|女;", bind(l[0]));

			ToolStripMenuItem prop = l[1].ContextMenuStrip.Items.OfType<ToolStripMenuItem>().First(i => i.Text.StartsWith("プロパティ"));
			Ui.Modal<PropertyForm1>(prop.PerformClick, p => {
				Ui.Field<CheckBox>(p, "checkBox3").Checked = true;
				Ui.Field<ListBox>(p, "listBox1").SelectedItem = "保険者名";
				Ui.Call(p, "buttonOK_Click", null, EventArgs.Empty);
			});
			Assert.Equal("保険者名 DSH001 HKNNAME PTID ", bind(l[1]));

			// Focuses the third label, which the relate dialog then binds.
			Ui.Fire(l[2], "Enter", EventArgs.Empty);
			Ui.Modal<Form2>(() => Ui.Call(f, "関連付けKToolStripMenuItem_Click", f, EventArgs.Empty), d => {
				d.treeView1.SelectedNode = d.treeView1.Nodes["DS2001"].Nodes["BMI"];
				Ui.Find<Button>(d, "button関連付け").PerformClick();
			});
			Assert.Equal("BMI DS2001 BMI PTPHY_PTID ", bind(l[2]));

			Ui.Modal<Form2>(() => Ui.Call(f, "関連付けKToolStripMenuItem_Click", f, EventArgs.Empty), d => {
				d.treeView1.Nodes["DSH001"].Nodes["HONKZKKBN"].Checked = true;
				d.treeView1.Nodes["DSM999"].Nodes["HOSPITAL_NAME"].Checked = true;
				// Batch creation adds new labels after the three existing ones, hence Skip(3)
				// below.
				Ui.Find<Button>(d, "button一括作成").PerformClick();
			});
			Assert.Equal(new[] { "本人家族 DSH001 HONKZKKBN PTID 1|本人;2|家族;", "医療機関名 DSM999 HOSPITAL_NAME ENV_ITEM_NAME " }, Labels(f).Skip(3).Select(bind));
			Quit(f);
		}

		[Fact]
		public void WolfDataWindowListsThePatientAndWritesIntoFocusedLabel()
		{
			Db("INSERT INTO dsm001 VALUES (@p0, '山田太郎', '1980-04-01', '1')", id);
			Form1 f = Ui.MainWindow(Template(B("DSM001", "PTINF_NAME", "PTINF_PTID"), ""), id);
			LabelText target = Labels(f)[1];
			// The click makes this label the target of the insert below.
			Ui.Mouse(target, "MouseClick", 5, 5);
			Ui.Call(f, "toolStripButtonWolf_Click", f, EventArgs.Empty);
			// The toolbar handler keeps its data window in the frm10 field.
			Form10 w = Ui.Field<Form10>(f, "frm10");
			ListView list = Ui.Find<ListView>(w, "listView1");
			Assert.Contains(list.Items.Cast<ListViewItem>(), i => i.Text == "氏名" && i.SubItems[1].Text == "山田太郎");
			list.Items.Cast<ListViewItem>().First(i => i.Text == "生年月日").Selected = true;
			Ui.Find<Button>(w, "button挿入").PerformClick();
			Assert.Equal("1980/04/01", target.SText);
			Quit(f);
		}

		[Fact]
		public void NoIniUnknownPatientAndBadNamesLeaveLabelsEmpty()
		{
			Assert.False(File.Exists(Path.Combine(Application.StartupPath, "WOLFDB.ini")));
			// Without the ini file the program falls back to this default connection string.
			Assert.Equal("Server=localhost;Port=5432;User Id=postgres;Password=postgres;Database=wolf", Conn);

			Db("INSERT INTO dsm001 VALUES (@p0, '山田太郎', '1980-04-01', '1')", id);
			// The second bind uses an expression as its field name, and its label stays empty.
			string t = Template(B("DSM001", "PTINF_NAME", "PTINF_PTID"), B("DSM001", "PTINF_NAME||PTINF_SEX", "PTINF_PTID"));
			Form1 f = Ui.MainWindow(t, id);
			Assert.Equal(new[] { "山田太郎", "" }, Labels(f).Select(x => x.SText));
			Quit(f);
			// A patient ID with no row leaves every label empty.
			f = Ui.MainWindow(t, id + "X");
			Assert.Equal(new[] { "", "" }, Labels(f).Select(x => x.SText));
			Quit(f);
		}
	}
}
