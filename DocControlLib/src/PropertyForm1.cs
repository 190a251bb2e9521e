/*
 * Edits the properties of one LabelText field on a sheet in a modal, tabbed dialog.
 * ShowDialog(LabelText) stores the field, removes tabs for locked or selected fields, sets the CSV
 * mode and lists, and then shows the form; the Load handler fills every tab from the field and
 * sets isLoaded, after which control changes enable the Apply button. OK and Apply run the same
 * checks and then ApplyAllTabs, which calls the field's ApplyProperties and writes the binding,
 * column index, stock phrases and text link back to it. getDisplayForm copies the display-format
 * settings into the field and formats its text as a number or a date. The database item list is
 * read once per instance from an XML file into listBox1 and a hidden tree that BindWolfData
 * searches.
 */
using System;
using System.Drawing;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

using System.Linq;
using System.Runtime.InteropServices;
using System.Drawing.Imaging;

using System.Data;
using System.Text;

namespace DocControlLib
{
	/// <summary>
	/// PropertyForm1 の概要の説明です。
	/// </summary>
	public class PropertyForm1 : Form
	{
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.TabControl tabControl1;
		private System.Windows.Forms.TabPage tabPage一般;
		private System.Windows.Forms.TabPage tabPage表示形式;
		private System.Windows.Forms.TabPage tabPage配置;
		private System.Windows.Forms.TabPage tabPageﾌｫﾝﾄ;
		private System.Windows.Forms.TabPage tabPage定型文;
		private System.Windows.Forms.Button buttonOK;
		private System.Windows.Forms.Button buttonキャンセル;
		private System.Windows.Forms.Button button適用;
		private System.Windows.Forms.Button buttonヘルプ;
		private System.Windows.Forms.RadioButton radioButton数値;
		private System.Windows.Forms.RadioButton radioButton文字;
		private System.Windows.Forms.CheckBox checkBoxｶﾝﾏ表示;
		private System.Windows.Forms.TextBox textBox小数点以下桁数;
		private System.Windows.Forms.Label label小数点以下桁数;
		private System.Windows.Forms.CheckBox checkBox通貨;
		private System.Windows.Forms.CheckBox checkBox０印字抑止;
		private System.Windows.Forms.RadioButton radioButton日付;
		private System.Windows.Forms.RadioButton radioButton横書き回転;
		private System.Windows.Forms.RadioButton radioButton縦書き;
		private System.Windows.Forms.RadioButton radioButton横書き;
		private System.Windows.Forms.GroupBox groupBox横位置;
		private System.Windows.Forms.RadioButton radioButton横均等;
		private System.Windows.Forms.RadioButton radioButton横両端揃え;
		private System.Windows.Forms.RadioButton radioButton横右詰め;
		private System.Windows.Forms.RadioButton radioButton横中央揃え;
		private System.Windows.Forms.RadioButton radioButton横左詰め;
		private System.Windows.Forms.RadioButton radioButton縦書き回転;
		private System.Windows.Forms.GroupBox groupBox2;
		private System.Windows.Forms.RadioButton radioButton1;
		private System.Windows.Forms.RadioButton radioButton2;
		private System.Windows.Forms.RadioButton radioButton3;
		private System.Windows.Forms.RadioButton radioButton4;
		private System.Windows.Forms.GroupBox groupBox縦位置;
		private System.Windows.Forms.RadioButton radioButton縦均等;
		private System.Windows.Forms.RadioButton radioButton縦両端揃え;
		private System.Windows.Forms.RadioButton radioButton縦下詰め;
		private System.Windows.Forms.RadioButton radioButton縦中央揃え;
		private System.Windows.Forms.RadioButton radioButton縦上詰め;
		private System.Windows.Forms.Label label文字ﾋﾟｯﾁ;
		private System.Windows.Forms.CheckBox checkBox標準の文字ﾋﾟｯﾁ;
		private System.Windows.Forms.CheckBox checkBox指定した範囲で配置する;
		private System.Windows.Forms.TextBox textBox行ﾋﾟｯﾁ;
		private System.Windows.Forms.Label label行ﾋﾟｯﾁ;
		private System.Windows.Forms.CheckBox checkBox標準の行ﾋﾟｯﾁ;
		private System.Windows.Forms.TextBox textBox文字ﾋﾟｯﾁ;
		private System.Windows.Forms.FontDialog fontDialog1;
		private System.Windows.Forms.ComboBox comboBox日付形式;
		private System.Windows.Forms.Label labelﾌｫﾝﾄ名;
		private System.Windows.Forms.ListBox listBoxｻｲｽﾞ;
		private System.Windows.Forms.TextBox textBoxｻｲｽﾞ;
		private System.Windows.Forms.Label labelｻｲｽﾞ;
		private System.Windows.Forms.ListBox listBoxｽﾀｲﾙ;
		private System.Windows.Forms.TextBox textBoxｽﾀｲﾙ;
		private System.Windows.Forms.Label labelスタイル;
		private System.Windows.Forms.ListBox listBoxﾌｫﾝﾄ名;
		private System.Windows.Forms.TextBox textBoxﾌｫﾝﾄ名;
		private System.Windows.Forms.GroupBox groupBox文字飾り;
		private System.Windows.Forms.CheckBox checkBox取り消し線;
		private System.Windows.Forms.GroupBox groupBoxｻﾝﾌﾟﾙ;
		private System.Windows.Forms.CheckBox checkBox下線;
		private System.Windows.Forms.Label labelｻﾝﾌﾟﾙ;
		private System.Windows.Forms.ListBox listBox1;
		private System.Windows.Forms.ComboBox comboBox1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.CheckBox checkBox2;
		private System.Windows.Forms.CheckBox checkBox1;
		private System.Windows.Forms.Button button1;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label通貨記号;
		private System.Windows.Forms.ComboBox comboBox通貨記号;
		private System.Windows.Forms.ListBox listBox2;
		private System.Windows.Forms.Button button4;
		private System.Windows.Forms.Button button2;
		private System.Windows.Forms.TextBox textBox4;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.CheckBox checkBox3;
		public System.Windows.Forms.TreeView treeView1;
		private System.Windows.Forms.CheckBox checkBox4;
		private System.Windows.Forms.Button button6;
		private System.Windows.Forms.Button button5;
		private System.Windows.Forms.CheckBox checkBox5;
		private CsVColumnEditor.CsVColEditor CsVColEditor1;
		private System.Windows.Forms.TabPage tabPage1;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.TextBox textExpression;
		private System.Windows.Forms.ListBox listBox3;
		private System.Windows.Forms.PictureBox pictureBox1;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.TextBox textControlName;
		private System.Windows.Forms.TextBox textBox1;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.CheckBox checkBox6;
		private System.Windows.Forms.CheckBox checkBox7;
		private System.Windows.Forms.Label label6;

		/// <summary>
		/// The field being edited, set only by ShowDialog(LabelText). The Load handler and most
		/// other handlers read it without a null check, so the form has to be shown through that
		/// method.
		/// </summary>
		private LabelText parent = null;
		/// <summary>
		/// Stays false until the end of the Load handler. Handlers test it so that filling the
		/// controls during loading does not enable Apply or redraw the sample.
		/// </summary>
		private bool isLoaded = false;
		/// <summary>
		/// Starts as the parent's font in ShowDialog and is replaced by every ShowSample call;
		/// getFont returns it.
		/// </summary>
		private System.Drawing.Font cFont;

		/// <summary>
		/// Alignment codes taken from Define.HorizontalEnum. The radio handlers set them, and
		/// Design joins them into two digits.
		/// </summary>
		private int iYokoichi = 0;
		private int iTateichi = 0;
		/// <summary>
		/// Backing value for CsvMode.
		/// </summary>
		private bool bCsvMode = false;
		/// <summary>
		/// The last valid column typed into textBox1, starting at 1. textBox1_TextChanged puts it
		/// back when the text stops being a positive integer.
		/// </summary>
		private int iKetame = 1;

		/// <summary>
		/// Compared with LOGFONT.lfCharSet in ShowSample to choose between the two sample strings
		/// below.
		/// </summary>
		private const int SHIFT_JIS = 128;
		private const string SAMPLE_ENG = "AaBbCcXxYy";
		private const string SAMPLE_JPN = "Aaあぁアァ亜宇";
		
		/// <summary>
		/// Position of the thumbnail for a portrait sheet (TATE) and for a landscape sheet (YOKO).
		/// PB_W and PB_H are the portrait size and are swapped for landscape in Init_テキスト連携tab.
		/// </summary>
		private const int TATE_X = 243;
		private const int TATE_Y = 32;
		private const int YOKO_X = 205;
		private const int YOKO_Y = 61;
		private const int PB_W = 167;
		private const int PB_H = 236;

		/// <summary>
		/// Read from the application's startup folder by Init_WOLFDB.
		/// </summary>
		private const string DBITEM_FILENAME = "DBItemList.xml";

		public PropertyForm1()
		{
			// Must run before Init_WOLFDB, which fills treeView1 and listBox1 created here.
			InitializeComponent();
			Init_WOLFDB();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Builds the six tab pages and the four bottom buttons and wires their handlers. Several
		/// controls on the first page start hidden, and the CSV and column handlers show them
		/// later.
		/// </summary>
		private void InitializeComponent()
		{
			this.tabControl1 = new System.Windows.Forms.TabControl();
			this.tabPage一般 = new System.Windows.Forms.TabPage();
			this.label6 = new System.Windows.Forms.Label();
			this.checkBox7 = new System.Windows.Forms.CheckBox();
			this.checkBox6 = new System.Windows.Forms.CheckBox();
			this.textBox1 = new System.Windows.Forms.TextBox();
			this.label7 = new System.Windows.Forms.Label();
			this.checkBox5 = new System.Windows.Forms.CheckBox();
			this.CsVColEditor1 = new CsVColumnEditor.CsVColEditor();
			this.treeView1 = new System.Windows.Forms.TreeView();
			this.checkBox3 = new System.Windows.Forms.CheckBox();
			this.checkBox2 = new System.Windows.Forms.CheckBox();
			this.checkBox1 = new System.Windows.Forms.CheckBox();
			this.button1 = new System.Windows.Forms.Button();
			this.label3 = new System.Windows.Forms.Label();
			this.comboBox1 = new System.Windows.Forms.ComboBox();
			this.label2 = new System.Windows.Forms.Label();
			this.listBox1 = new System.Windows.Forms.ListBox();
			this.tabPage表示形式 = new System.Windows.Forms.TabPage();
			this.checkBox4 = new System.Windows.Forms.CheckBox();
			this.label通貨記号 = new System.Windows.Forms.Label();
			this.comboBox通貨記号 = new System.Windows.Forms.ComboBox();
			this.comboBox日付形式 = new System.Windows.Forms.ComboBox();
			this.radioButton日付 = new System.Windows.Forms.RadioButton();
			this.checkBox通貨 = new System.Windows.Forms.CheckBox();
			this.checkBox０印字抑止 = new System.Windows.Forms.CheckBox();
			this.textBox小数点以下桁数 = new System.Windows.Forms.TextBox();
			this.label小数点以下桁数 = new System.Windows.Forms.Label();
			this.checkBoxｶﾝﾏ表示 = new System.Windows.Forms.CheckBox();
			this.radioButton数値 = new System.Windows.Forms.RadioButton();
			this.radioButton文字 = new System.Windows.Forms.RadioButton();
			this.tabPage配置 = new System.Windows.Forms.TabPage();
			this.checkBox指定した範囲で配置する = new System.Windows.Forms.CheckBox();
			this.textBox行ﾋﾟｯﾁ = new System.Windows.Forms.TextBox();
			this.label行ﾋﾟｯﾁ = new System.Windows.Forms.Label();
			this.checkBox標準の行ﾋﾟｯﾁ = new System.Windows.Forms.CheckBox();
			this.textBox文字ﾋﾟｯﾁ = new System.Windows.Forms.TextBox();
			this.label文字ﾋﾟｯﾁ = new System.Windows.Forms.Label();
			this.checkBox標準の文字ﾋﾟｯﾁ = new System.Windows.Forms.CheckBox();
			this.groupBox縦位置 = new System.Windows.Forms.GroupBox();
			this.radioButton縦均等 = new System.Windows.Forms.RadioButton();
			this.radioButton縦両端揃え = new System.Windows.Forms.RadioButton();
			this.radioButton縦下詰め = new System.Windows.Forms.RadioButton();
			this.radioButton縦中央揃え = new System.Windows.Forms.RadioButton();
			this.radioButton縦上詰め = new System.Windows.Forms.RadioButton();
			this.groupBox横位置 = new System.Windows.Forms.GroupBox();
			this.radioButton横均等 = new System.Windows.Forms.RadioButton();
			this.radioButton横両端揃え = new System.Windows.Forms.RadioButton();
			this.radioButton横右詰め = new System.Windows.Forms.RadioButton();
			this.radioButton横中央揃え = new System.Windows.Forms.RadioButton();
			this.radioButton横左詰め = new System.Windows.Forms.RadioButton();
			this.radioButton縦書き回転 = new System.Windows.Forms.RadioButton();
			this.radioButton横書き回転 = new System.Windows.Forms.RadioButton();
			this.radioButton縦書き = new System.Windows.Forms.RadioButton();
			this.radioButton横書き = new System.Windows.Forms.RadioButton();
			this.tabPageﾌｫﾝﾄ = new System.Windows.Forms.TabPage();
			this.groupBoxｻﾝﾌﾟﾙ = new System.Windows.Forms.GroupBox();
			this.labelｻﾝﾌﾟﾙ = new System.Windows.Forms.Label();
			this.groupBox文字飾り = new System.Windows.Forms.GroupBox();
			this.checkBox下線 = new System.Windows.Forms.CheckBox();
			this.checkBox取り消し線 = new System.Windows.Forms.CheckBox();
			this.listBoxｻｲｽﾞ = new System.Windows.Forms.ListBox();
			this.textBoxｻｲｽﾞ = new System.Windows.Forms.TextBox();
			this.labelｻｲｽﾞ = new System.Windows.Forms.Label();
			this.listBoxｽﾀｲﾙ = new System.Windows.Forms.ListBox();
			this.textBoxｽﾀｲﾙ = new System.Windows.Forms.TextBox();
			this.labelスタイル = new System.Windows.Forms.Label();
			this.listBoxﾌｫﾝﾄ名 = new System.Windows.Forms.ListBox();
			this.textBoxﾌｫﾝﾄ名 = new System.Windows.Forms.TextBox();
			this.labelﾌｫﾝﾄ名 = new System.Windows.Forms.Label();
			this.tabPage定型文 = new System.Windows.Forms.TabPage();
			this.button6 = new System.Windows.Forms.Button();
			this.button5 = new System.Windows.Forms.Button();
			this.label5 = new System.Windows.Forms.Label();
			this.button4 = new System.Windows.Forms.Button();
			this.button2 = new System.Windows.Forms.Button();
			this.textBox4 = new System.Windows.Forms.TextBox();
			this.listBox2 = new System.Windows.Forms.ListBox();
			this.tabPage1 = new System.Windows.Forms.TabPage();
			this.textControlName = new System.Windows.Forms.TextBox();
			this.pictureBox1 = new System.Windows.Forms.PictureBox();
			this.label4 = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			this.textExpression = new System.Windows.Forms.TextBox();
			this.listBox3 = new System.Windows.Forms.ListBox();
			this.buttonOK = new System.Windows.Forms.Button();
			this.buttonキャンセル = new System.Windows.Forms.Button();
			this.button適用 = new System.Windows.Forms.Button();
			this.buttonヘルプ = new System.Windows.Forms.Button();
			this.groupBox2 = new System.Windows.Forms.GroupBox();
			this.radioButton1 = new System.Windows.Forms.RadioButton();
			this.radioButton2 = new System.Windows.Forms.RadioButton();
			this.radioButton3 = new System.Windows.Forms.RadioButton();
			this.radioButton4 = new System.Windows.Forms.RadioButton();
			this.fontDialog1 = new System.Windows.Forms.FontDialog();
			this.tabControl1.SuspendLayout();
			this.tabPage一般.SuspendLayout();
			this.tabPage表示形式.SuspendLayout();
			this.tabPage配置.SuspendLayout();
			this.groupBox縦位置.SuspendLayout();
			this.groupBox横位置.SuspendLayout();
			this.tabPageﾌｫﾝﾄ.SuspendLayout();
			this.groupBoxｻﾝﾌﾟﾙ.SuspendLayout();
			this.groupBox文字飾り.SuspendLayout();
			this.tabPage定型文.SuspendLayout();
			this.tabPage1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
			this.SuspendLayout();
			// 
			// tabControl1
			// 
			this.tabControl1.Controls.Add(this.tabPage一般);
			this.tabControl1.Controls.Add(this.tabPage表示形式);
			this.tabControl1.Controls.Add(this.tabPage配置);
			this.tabControl1.Controls.Add(this.tabPageﾌｫﾝﾄ);
			this.tabControl1.Controls.Add(this.tabPage定型文);
			this.tabControl1.Controls.Add(this.tabPage1);
			this.tabControl1.Location = new System.Drawing.Point(12, 12);
			this.tabControl1.Name = "tabControl1";
			this.tabControl1.SelectedIndex = 0;
			this.tabControl1.Size = new System.Drawing.Size(474, 310);
			this.tabControl1.TabIndex = 0;
			// 
			// tabPage一般
			// 
			this.tabPage一般.Controls.Add(this.label6);
			this.tabPage一般.Controls.Add(this.checkBox7);
			this.tabPage一般.Controls.Add(this.checkBox6);
			this.tabPage一般.Controls.Add(this.textBox1);
			this.tabPage一般.Controls.Add(this.label7);
			this.tabPage一般.Controls.Add(this.checkBox5);
			this.tabPage一般.Controls.Add(this.CsVColEditor1);
			this.tabPage一般.Controls.Add(this.treeView1);
			this.tabPage一般.Controls.Add(this.checkBox3);
			this.tabPage一般.Controls.Add(this.checkBox2);
			this.tabPage一般.Controls.Add(this.checkBox1);
			this.tabPage一般.Controls.Add(this.button1);
			this.tabPage一般.Controls.Add(this.label3);
			this.tabPage一般.Controls.Add(this.comboBox1);
			this.tabPage一般.Controls.Add(this.label2);
			this.tabPage一般.Controls.Add(this.listBox1);
			this.tabPage一般.Location = new System.Drawing.Point(4, 21);
			this.tabPage一般.Name = "tabPage一般";
			this.tabPage一般.Padding = new System.Windows.Forms.Padding(3);
			this.tabPage一般.Size = new System.Drawing.Size(466, 285);
			this.tabPage一般.TabIndex = 0;
			this.tabPage一般.Text = "一般";
			this.tabPage一般.UseVisualStyleBackColor = true;
			// 
			// label6
			// 
			this.label6.AutoSize = true;
			this.label6.Location = new System.Drawing.Point(243, 122);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(35, 12);
			this.label6.TabIndex = 12;
			this.label6.Text = "右から";
			this.label6.Visible = false;
			// 
			// checkBox7
			// 
			this.checkBox7.AutoSize = true;
			this.checkBox7.Location = new System.Drawing.Point(341, 96);
			this.checkBox7.Name = "checkBox7";
			this.checkBox7.Size = new System.Drawing.Size(76, 16);
			this.checkBox7.TabIndex = 7;
			this.checkBox7.Text = "右詰め（&R)";
			this.checkBox7.UseVisualStyleBackColor = true;
			this.checkBox7.Visible = false;
			this.checkBox7.CheckedChanged += new System.EventHandler(this.checkBox7_CheckedChanged);
			// 
			// checkBox6
			// 
			this.checkBox6.AutoSize = true;
			this.checkBox6.Location = new System.Drawing.Point(241, 96);
			this.checkBox6.Name = "checkBox6";
			this.checkBox6.Size = new System.Drawing.Size(94, 16);
			this.checkBox6.TabIndex = 6;
			this.checkBox6.Text = "1桁項目化(&B)";
			this.checkBox6.UseVisualStyleBackColor = true;
			this.checkBox6.Visible = false;
			this.checkBox6.CheckedChanged += new System.EventHandler(this.checkBox6_CheckedChanged);
			// 
			// textBox1
			// 
			this.textBox1.Location = new System.Drawing.Point(278, 118);
			this.textBox1.MaxLength = 2;
			this.textBox1.Name = "textBox1";
			this.textBox1.Size = new System.Drawing.Size(25, 19);
			this.textBox1.TabIndex = 8;
			this.textBox1.Text = "1";
			this.textBox1.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.textBox1.Visible = false;
			this.textBox1.TextChanged += new System.EventHandler(this.textBox1_TextChanged);
			// 
			// label7
			// 
			this.label7.AutoSize = true;
			this.label7.Location = new System.Drawing.Point(307, 122);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(29, 12);
			this.label7.TabIndex = 11;
			this.label7.Text = "桁目";
			this.label7.Visible = false;
			// 
			// checkBox5
			// 
			this.checkBox5.AutoSize = true;
			this.checkBox5.Location = new System.Drawing.Point(20, 27);
			this.checkBox5.Name = "checkBox5";
			this.checkBox5.Size = new System.Drawing.Size(142, 16);
			this.checkBox5.TabIndex = 2;
			this.checkBox5.Text = "CSV項目に関連付け(&C)";
			this.checkBox5.UseVisualStyleBackColor = true;
			this.checkBox5.Visible = false;
			this.checkBox5.CheckedChanged += new System.EventHandler(this.checkBox5_CheckedChanged);
			// 
			// CsVColEditor1
			// 
			this.CsVColEditor1.Location = new System.Drawing.Point(15, 43);
			this.CsVColEditor1.Name = "CsVColEditor1";
			this.CsVColEditor1.Row = null;
			this.CsVColEditor1.Rows = new string[0];
			this.CsVColEditor1.Size = new System.Drawing.Size(217, 237);
			this.CsVColEditor1.TabIndex = 3;
			this.CsVColEditor1.Visible = false;
			// 
			// treeView1
			// 
			this.treeView1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
			| System.Windows.Forms.AnchorStyles.Left)
			| System.Windows.Forms.AnchorStyles.Right)));
			this.treeView1.CheckBoxes = true;
			this.treeView1.Location = new System.Drawing.Point(20, 230);
			this.treeView1.Name = "treeView1";
			this.treeView1.Size = new System.Drawing.Size(57, 49);
			this.treeView1.TabIndex = 9;
			this.treeView1.Visible = false;
			// 
			// checkBox3
			// 
			this.checkBox3.AutoSize = true;
			this.checkBox3.Location = new System.Drawing.Point(20, 27);
			this.checkBox3.Name = "checkBox3";
			this.checkBox3.Size = new System.Drawing.Size(166, 16);
			this.checkBox3.TabIndex = 0;
			this.checkBox3.Text = "WOLFDB項目に関連付け(&W)";
			this.checkBox3.UseVisualStyleBackColor = true;
			this.checkBox3.CheckedChanged += new System.EventHandler(this.checkBox3_CheckedChanged);
			// 
			// checkBox2
			// 
			this.checkBox2.AutoSize = true;
			this.checkBox2.Location = new System.Drawing.Point(241, 72);
			this.checkBox2.Name = "checkBox2";
			this.checkBox2.Size = new System.Drawing.Size(92, 16);
			this.checkBox2.TabIndex = 5;
			this.checkBox2.Text = "印刷しない(&P)";
			this.checkBox2.UseVisualStyleBackColor = true;
			// 
			// checkBox1
			// 
			this.checkBox1.AutoSize = true;
			this.checkBox1.Location = new System.Drawing.Point(241, 47);
			this.checkBox1.Name = "checkBox1";
			this.checkBox1.Size = new System.Drawing.Size(97, 16);
			this.checkBox1.TabIndex = 4;
			this.checkBox1.Text = "書込み不可(&L)";
			this.checkBox1.UseVisualStyleBackColor = true;
			// 
			// button1
			// 
			this.button1.Enabled = false;
			this.button1.Location = new System.Drawing.Point(241, 239);
			this.button1.Name = "button1";
			this.button1.Size = new System.Drawing.Size(94, 25);
			this.button1.TabIndex = 10;
			this.button1.Text = "設定(&S)";
			this.button1.UseVisualStyleBackColor = true;
			this.button1.Visible = false;
			// 
			// label3
			// 
			this.label3.AutoSize = true;
			this.label3.Enabled = false;
			this.label3.Location = new System.Drawing.Point(239, 224);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(216, 12);
			this.label3.TabIndex = 4;
			this.label3.Text = "ODBCを使用して他のデータベースを参照(&O)";
			this.label3.Visible = false;
			// 
			// comboBox1
			// 
			this.comboBox1.FormattingEnabled = true;
			this.comboBox1.Location = new System.Drawing.Point(241, 184);
			this.comboBox1.Name = "comboBox1";
			this.comboBox1.Size = new System.Drawing.Size(150, 20);
			this.comboBox1.TabIndex = 9;
			this.comboBox1.Text = "全角ひらがな";
			this.comboBox1.Visible = false;
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(239, 169);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(61, 12);
			this.label2.TabIndex = 2;
			this.label2.Text = "IME制御（&I)";
			this.label2.Visible = false;
			// 
			// listBox1
			// 
			this.listBox1.Enabled = false;
			this.listBox1.FormattingEnabled = true;
			this.listBox1.ItemHeight = 12;
			this.listBox1.Location = new System.Drawing.Point(20, 47);
			this.listBox1.Name = "listBox1";
			this.listBox1.Size = new System.Drawing.Size(212, 220);
			this.listBox1.TabIndex = 1;
			// 
			// tabPage表示形式
			// 
			this.tabPage表示形式.Controls.Add(this.checkBox4);
			this.tabPage表示形式.Controls.Add(this.label通貨記号);
			this.tabPage表示形式.Controls.Add(this.comboBox通貨記号);
			this.tabPage表示形式.Controls.Add(this.comboBox日付形式);
			this.tabPage表示形式.Controls.Add(this.radioButton日付);
			this.tabPage表示形式.Controls.Add(this.checkBox通貨);
			this.tabPage表示形式.Controls.Add(this.checkBox０印字抑止);
			this.tabPage表示形式.Controls.Add(this.textBox小数点以下桁数);
			this.tabPage表示形式.Controls.Add(this.label小数点以下桁数);
			this.tabPage表示形式.Controls.Add(this.checkBoxｶﾝﾏ表示);
			this.tabPage表示形式.Controls.Add(this.radioButton数値);
			this.tabPage表示形式.Controls.Add(this.radioButton文字);
			this.tabPage表示形式.Location = new System.Drawing.Point(4, 21);
			this.tabPage表示形式.Name = "tabPage表示形式";
			this.tabPage表示形式.Padding = new System.Windows.Forms.Padding(3);
			this.tabPage表示形式.Size = new System.Drawing.Size(466, 285);
			this.tabPage表示形式.TabIndex = 1;
			this.tabPage表示形式.Text = "表示形式";
			this.tabPage表示形式.UseVisualStyleBackColor = true;
			// 
			// checkBox4
			// 
			this.checkBox4.AutoSize = true;
			this.checkBox4.Enabled = false;
			this.checkBox4.Location = new System.Drawing.Point(188, 182);
			this.checkBox4.Name = "checkBox4";
			this.checkBox4.Size = new System.Drawing.Size(72, 16);
			this.checkBox4.TabIndex = 8;
			this.checkBox4.Text = "本日日付";
			this.checkBox4.UseVisualStyleBackColor = true;
			// 
			// label通貨記号
			// 
			this.label通貨記号.AutoSize = true;
			this.label通貨記号.Location = new System.Drawing.Point(124, 123);
			this.label通貨記号.Name = "label通貨記号";
			this.label通貨記号.Size = new System.Drawing.Size(46, 12);
			this.label通貨記号.TabIndex = 10;
			this.label通貨記号.Text = "記号(&K):";
			// 
			// comboBox通貨記号
			// 
			this.comboBox通貨記号.FormattingEnabled = true;
			this.comboBox通貨記号.Items.AddRange(new object[] {
			"\\",
			"$",
			"€"});
			this.comboBox通貨記号.Location = new System.Drawing.Point(174, 119);
			this.comboBox通貨記号.Name = "comboBox通貨記号";
			this.comboBox通貨記号.Size = new System.Drawing.Size(61, 20);
			this.comboBox通貨記号.TabIndex = 5;
			// 
			// comboBox日付形式
			// 
			this.comboBox日付形式.FormattingEnabled = true;
			this.comboBox日付形式.Items.AddRange(new object[] {
			"YYYY/MM/DD",
			"YYYY年MM月DD日",
			"和暦(元号有)",
			"和暦(元号無)"});
			this.comboBox日付形式.Location = new System.Drawing.Point(51, 179);
			this.comboBox日付形式.Name = "comboBox日付形式";
			this.comboBox日付形式.Size = new System.Drawing.Size(117, 20);
			this.comboBox日付形式.TabIndex = 7;
			this.comboBox日付形式.SelectedIndexChanged += new System.EventHandler(this.comboBox日付形式_SelectedIndexChanged);
			// 
			// radioButton日付
			// 
			this.radioButton日付.AutoSize = true;
			this.radioButton日付.Location = new System.Drawing.Point(27, 157);
			this.radioButton日付.Name = "radioButton日付";
			this.radioButton日付.Size = new System.Drawing.Size(62, 16);
			this.radioButton日付.TabIndex = 6;
			this.radioButton日付.Text = "日付(&T)";
			this.radioButton日付.UseVisualStyleBackColor = true;
			this.radioButton日付.CheckedChanged += new System.EventHandler(this.radioButton日付_CheckedChanged);
			// 
			// checkBox通貨
			// 
			this.checkBox通貨.AutoSize = true;
			this.checkBox通貨.Location = new System.Drawing.Point(51, 121);
			this.checkBox通貨.Name = "checkBox通貨";
			this.checkBox通貨.Size = new System.Drawing.Size(65, 16);
			this.checkBox通貨.TabIndex = 4;
			this.checkBox通貨.Text = "通貨(&M)";
			this.checkBox通貨.UseVisualStyleBackColor = true;
			this.checkBox通貨.CheckedChanged += new System.EventHandler(this.checkBox通貨_CheckedChanged);
			// 
			// checkBox０印字抑止
			// 
			this.checkBox０印字抑止.AutoSize = true;
			this.checkBox０印字抑止.Location = new System.Drawing.Point(236, 84);
			this.checkBox０印字抑止.Name = "checkBox０印字抑止";
			this.checkBox０印字抑止.Size = new System.Drawing.Size(95, 16);
			this.checkBox０印字抑止.TabIndex = 5;
			this.checkBox０印字抑止.Text = "０印字抑止(&Z)";
			this.checkBox０印字抑止.UseVisualStyleBackColor = true;
			this.checkBox０印字抑止.Visible = false;
			// 
			// textBox小数点以下桁数
			// 
			this.textBox小数点以下桁数.ImeMode = System.Windows.Forms.ImeMode.Disable;
			this.textBox小数点以下桁数.Location = new System.Drawing.Point(165, 71);
			this.textBox小数点以下桁数.MaxLength = 1;
			this.textBox小数点以下桁数.Name = "textBox小数点以下桁数";
			this.textBox小数点以下桁数.Size = new System.Drawing.Size(25, 19);
			this.textBox小数点以下桁数.TabIndex = 2;
			this.textBox小数点以下桁数.TextChanged += new System.EventHandler(this.textBox小数点以下桁数_TextChanged);
			this.textBox小数点以下桁数.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBox小数点以下桁数_KeyPress);
			this.textBox小数点以下桁数.Enter += new System.EventHandler(this.textBox小数点以下桁数_Enter);
			this.textBox小数点以下桁数.MouseUp += new System.Windows.Forms.MouseEventHandler(this.textBox小数点以下桁数_MouseUp);
			// 
			// label小数点以下桁数
			// 
			this.label小数点以下桁数.AutoSize = true;
			this.label小数点以下桁数.Location = new System.Drawing.Point(49, 74);
			this.label小数点以下桁数.Name = "label小数点以下桁数";
			this.label小数点以下桁数.Size = new System.Drawing.Size(107, 12);
			this.label小数点以下桁数.TabIndex = 3;
			this.label小数点以下桁数.Text = "小数点以下桁数(&D):";
			// 
			// checkBoxｶﾝﾏ表示
			// 
			this.checkBoxｶﾝﾏ表示.AutoSize = true;
			this.checkBoxｶﾝﾏ表示.Location = new System.Drawing.Point(51, 95);
			this.checkBoxｶﾝﾏ表示.Name = "checkBoxｶﾝﾏ表示";
			this.checkBoxｶﾝﾏ表示.Size = new System.Drawing.Size(85, 16);
			this.checkBoxｶﾝﾏ表示.TabIndex = 3;
			this.checkBoxｶﾝﾏ表示.Text = "ｶﾝﾏ表示(&C)";
			this.checkBoxｶﾝﾏ表示.UseVisualStyleBackColor = true;
			// 
			// radioButton数値
			// 
			this.radioButton数値.AutoSize = true;
			this.radioButton数値.Location = new System.Drawing.Point(27, 52);
			this.radioButton数値.Name = "radioButton数値";
			this.radioButton数値.Size = new System.Drawing.Size(63, 16);
			this.radioButton数値.TabIndex = 1;
			this.radioButton数値.Text = "数値(&V)";
			this.radioButton数値.UseVisualStyleBackColor = true;
			this.radioButton数値.CheckedChanged += new System.EventHandler(this.radioButton数値_CheckedChanged);
			// 
			// radioButton文字
			// 
			this.radioButton文字.AutoSize = true;
			this.radioButton文字.Checked = true;
			this.radioButton文字.Location = new System.Drawing.Point(27, 19);
			this.radioButton文字.Name = "radioButton文字";
			this.radioButton文字.Size = new System.Drawing.Size(62, 16);
			this.radioButton文字.TabIndex = 0;
			this.radioButton文字.TabStop = true;
			this.radioButton文字.Text = "文字(&S)";
			this.radioButton文字.UseVisualStyleBackColor = true;
			this.radioButton文字.CheckedChanged += new System.EventHandler(this.radioButton文字_CheckedChanged);
			// 
			// tabPage配置
			// 
			this.tabPage配置.Controls.Add(this.checkBox指定した範囲で配置する);
			this.tabPage配置.Controls.Add(this.textBox行ﾋﾟｯﾁ);
			this.tabPage配置.Controls.Add(this.label行ﾋﾟｯﾁ);
			this.tabPage配置.Controls.Add(this.checkBox標準の行ﾋﾟｯﾁ);
			this.tabPage配置.Controls.Add(this.textBox文字ﾋﾟｯﾁ);
			this.tabPage配置.Controls.Add(this.label文字ﾋﾟｯﾁ);
			this.tabPage配置.Controls.Add(this.checkBox標準の文字ﾋﾟｯﾁ);
			this.tabPage配置.Controls.Add(this.groupBox縦位置);
			this.tabPage配置.Controls.Add(this.groupBox横位置);
			this.tabPage配置.Controls.Add(this.radioButton縦書き回転);
			this.tabPage配置.Controls.Add(this.radioButton横書き回転);
			this.tabPage配置.Controls.Add(this.radioButton縦書き);
			this.tabPage配置.Controls.Add(this.radioButton横書き);
			this.tabPage配置.Location = new System.Drawing.Point(4, 21);
			this.tabPage配置.Name = "tabPage配置";
			this.tabPage配置.Padding = new System.Windows.Forms.Padding(3);
			this.tabPage配置.Size = new System.Drawing.Size(466, 285);
			this.tabPage配置.TabIndex = 2;
			this.tabPage配置.Text = "配置";
			this.tabPage配置.UseVisualStyleBackColor = true;
			// 
			// checkBox指定した範囲で配置する
			// 
			this.checkBox指定した範囲で配置する.AutoSize = true;
			this.checkBox指定した範囲で配置する.Location = new System.Drawing.Point(25, 234);
			this.checkBox指定した範囲で配置する.Name = "checkBox指定した範囲で配置する";
			this.checkBox指定した範囲で配置する.Size = new System.Drawing.Size(194, 16);
			this.checkBox指定した範囲で配置する.TabIndex = 16;
			this.checkBox指定した範囲で配置する.Text = "枠内でフォントサイズの自動調整(&A)";
			this.checkBox指定した範囲で配置する.UseVisualStyleBackColor = true;
			this.checkBox指定した範囲で配置する.CheckedChanged += new System.EventHandler(this.checkBox指定した範囲で配置する_CheckedChanged);
			// 
			// textBox行ﾋﾟｯﾁ
			// 
			this.textBox行ﾋﾟｯﾁ.Location = new System.Drawing.Point(308, 199);
			this.textBox行ﾋﾟｯﾁ.Name = "textBox行ﾋﾟｯﾁ";
			this.textBox行ﾋﾟｯﾁ.Size = new System.Drawing.Size(86, 19);
			this.textBox行ﾋﾟｯﾁ.TabIndex = 15;
			this.textBox行ﾋﾟｯﾁ.TextChanged += new System.EventHandler(this.textBox行ﾋﾟｯﾁ_TextChanged);
			// 
			// label行ﾋﾟｯﾁ
			// 
			this.label行ﾋﾟｯﾁ.AutoSize = true;
			this.label行ﾋﾟｯﾁ.Location = new System.Drawing.Point(247, 202);
			this.label行ﾋﾟｯﾁ.Name = "label行ﾋﾟｯﾁ";
			this.label行ﾋﾟｯﾁ.Size = new System.Drawing.Size(57, 12);
			this.label行ﾋﾟｯﾁ.TabIndex = 14;
			this.label行ﾋﾟｯﾁ.Text = "行ﾋﾟｯﾁ(&N):";
			// 
			// checkBox標準の行ﾋﾟｯﾁ
			// 
			this.checkBox標準の行ﾋﾟｯﾁ.AutoSize = true;
			this.checkBox標準の行ﾋﾟｯﾁ.Checked = true;
			this.checkBox標準の行ﾋﾟｯﾁ.CheckState = System.Windows.Forms.CheckState.Checked;
			this.checkBox標準の行ﾋﾟｯﾁ.Location = new System.Drawing.Point(249, 171);
			this.checkBox標準の行ﾋﾟｯﾁ.Name = "checkBox標準の行ﾋﾟｯﾁ";
			this.checkBox標準の行ﾋﾟｯﾁ.Size = new System.Drawing.Size(135, 16);
			this.checkBox標準の行ﾋﾟｯﾁ.TabIndex = 14;
			this.checkBox標準の行ﾋﾟｯﾁ.Text = "標準の行ﾋﾟｯﾁにする(&Y)";
			this.checkBox標準の行ﾋﾟｯﾁ.UseVisualStyleBackColor = true;
			this.checkBox標準の行ﾋﾟｯﾁ.CheckedChanged += new System.EventHandler(this.checkBox標準の行ﾋﾟｯﾁ_CheckedChanged);
			// 
			// textBox文字ﾋﾟｯﾁ
			// 
			this.textBox文字ﾋﾟｯﾁ.Location = new System.Drawing.Point(97, 199);
			this.textBox文字ﾋﾟｯﾁ.Name = "textBox文字ﾋﾟｯﾁ";
			this.textBox文字ﾋﾟｯﾁ.Size = new System.Drawing.Size(86, 19);
			this.textBox文字ﾋﾟｯﾁ.TabIndex = 13;
			this.textBox文字ﾋﾟｯﾁ.TextChanged += new System.EventHandler(this.textBox文字ﾋﾟｯﾁ_TextChanged);
			// 
			// label文字ﾋﾟｯﾁ
			// 
			this.label文字ﾋﾟｯﾁ.AutoSize = true;
			this.label文字ﾋﾟｯﾁ.Location = new System.Drawing.Point(23, 202);
			this.label文字ﾋﾟｯﾁ.Name = "label文字ﾋﾟｯﾁ";
			this.label文字ﾋﾟｯﾁ.Size = new System.Drawing.Size(70, 12);
			this.label文字ﾋﾟｯﾁ.TabIndex = 11;
			this.label文字ﾋﾟｯﾁ.Text = "文字ﾋﾟｯﾁ(&W):";
			// 
			// checkBox標準の文字ﾋﾟｯﾁ
			// 
			this.checkBox標準の文字ﾋﾟｯﾁ.AutoSize = true;
			this.checkBox標準の文字ﾋﾟｯﾁ.Checked = true;
			this.checkBox標準の文字ﾋﾟｯﾁ.CheckState = System.Windows.Forms.CheckState.Checked;
			this.checkBox標準の文字ﾋﾟｯﾁ.Location = new System.Drawing.Point(25, 171);
			this.checkBox標準の文字ﾋﾟｯﾁ.Name = "checkBox標準の文字ﾋﾟｯﾁ";
			this.checkBox標準の文字ﾋﾟｯﾁ.Size = new System.Drawing.Size(147, 16);
			this.checkBox標準の文字ﾋﾟｯﾁ.TabIndex = 12;
			this.checkBox標準の文字ﾋﾟｯﾁ.Text = "標準の文字ﾋﾟｯﾁにする(&X)";
			this.checkBox標準の文字ﾋﾟｯﾁ.UseVisualStyleBackColor = true;
			this.checkBox標準の文字ﾋﾟｯﾁ.CheckedChanged += new System.EventHandler(this.checkBox標準の文字ﾋﾟｯﾁ_CheckedChanged);
			// 
			// groupBox縦位置
			// 
			this.groupBox縦位置.Controls.Add(this.radioButton縦均等);
			this.groupBox縦位置.Controls.Add(this.radioButton縦両端揃え);
			this.groupBox縦位置.Controls.Add(this.radioButton縦下詰め);
			this.groupBox縦位置.Controls.Add(this.radioButton縦中央揃え);
			this.groupBox縦位置.Controls.Add(this.radioButton縦上詰め);
			this.groupBox縦位置.Location = new System.Drawing.Point(183, 19);
			this.groupBox縦位置.Name = "groupBox縦位置";
			this.groupBox縦位置.Size = new System.Drawing.Size(145, 117);
			this.groupBox縦位置.TabIndex = 9;
			this.groupBox縦位置.TabStop = false;
			this.groupBox縦位置.Text = "縦位置";
			// 
			// radioButton縦均等
			// 
			this.radioButton縦均等.AutoSize = true;
			this.radioButton縦均等.Location = new System.Drawing.Point(11, 91);
			this.radioButton縦均等.Name = "radioButton縦均等";
			this.radioButton縦均等.Size = new System.Drawing.Size(62, 16);
			this.radioButton縦均等.TabIndex = 11;
			this.radioButton縦均等.Text = "均等(&S)";
			this.radioButton縦均等.UseVisualStyleBackColor = true;
			this.radioButton縦均等.CheckedChanged += new System.EventHandler(this.radioButton縦均等_CheckedChanged);
			// 
			// radioButton縦両端揃え
			// 
			this.radioButton縦両端揃え.AutoSize = true;
			this.radioButton縦両端揃え.Location = new System.Drawing.Point(11, 113);
			this.radioButton縦両端揃え.Name = "radioButton縦両端揃え";
			this.radioButton縦両端揃え.Size = new System.Drawing.Size(84, 16);
			this.radioButton縦両端揃え.TabIndex = 7;
			this.radioButton縦両端揃え.Text = "両端揃え(&U)";
			this.radioButton縦両端揃え.UseVisualStyleBackColor = true;
			this.radioButton縦両端揃え.Visible = false;
			// 
			// radioButton縦下詰め
			// 
			this.radioButton縦下詰め.AutoSize = true;
			this.radioButton縦下詰め.Location = new System.Drawing.Point(11, 69);
			this.radioButton縦下詰め.Name = "radioButton縦下詰め";
			this.radioButton縦下詰め.Size = new System.Drawing.Size(73, 16);
			this.radioButton縦下詰め.TabIndex = 10;
			this.radioButton縦下詰め.Text = "下詰め(&B)";
			this.radioButton縦下詰め.UseVisualStyleBackColor = true;
			this.radioButton縦下詰め.CheckedChanged += new System.EventHandler(this.radioButton縦下詰め_CheckedChanged);
			// 
			// radioButton縦中央揃え
			// 
			this.radioButton縦中央揃え.AutoSize = true;
			this.radioButton縦中央揃え.Location = new System.Drawing.Point(11, 47);
			this.radioButton縦中央揃え.Name = "radioButton縦中央揃え";
			this.radioButton縦中央揃え.Size = new System.Drawing.Size(83, 16);
			this.radioButton縦中央揃え.TabIndex = 9;
			this.radioButton縦中央揃え.Text = "中央揃え(&E)";
			this.radioButton縦中央揃え.UseVisualStyleBackColor = true;
			this.radioButton縦中央揃え.CheckedChanged += new System.EventHandler(this.radioButton縦中央揃え_CheckedChanged);
			// 
			// radioButton縦上詰め
			// 
			this.radioButton縦上詰め.AutoSize = true;
			this.radioButton縦上詰め.Checked = true;
			this.radioButton縦上詰め.Location = new System.Drawing.Point(11, 25);
			this.radioButton縦上詰め.Name = "radioButton縦上詰め";
			this.radioButton縦上詰め.Size = new System.Drawing.Size(72, 16);
			this.radioButton縦上詰め.TabIndex = 8;
			this.radioButton縦上詰め.TabStop = true;
			this.radioButton縦上詰め.Text = "上詰め(&P)";
			this.radioButton縦上詰め.UseVisualStyleBackColor = true;
			this.radioButton縦上詰め.CheckedChanged += new System.EventHandler(this.radioButton縦上詰め_CheckedChanged);
			// 
			// groupBox横位置
			// 
			this.groupBox横位置.Controls.Add(this.radioButton横均等);
			this.groupBox横位置.Controls.Add(this.radioButton横両端揃え);
			this.groupBox横位置.Controls.Add(this.radioButton横右詰め);
			this.groupBox横位置.Controls.Add(this.radioButton横中央揃え);
			this.groupBox横位置.Controls.Add(this.radioButton横左詰め);
			this.groupBox横位置.Location = new System.Drawing.Point(21, 19);
			this.groupBox横位置.Name = "groupBox横位置";
			this.groupBox横位置.Size = new System.Drawing.Size(145, 117);
			this.groupBox横位置.TabIndex = 4;
			this.groupBox横位置.TabStop = false;
			this.groupBox横位置.Text = "横位置";
			// 
			// radioButton横均等
			// 
			this.radioButton横均等.AutoSize = true;
			this.radioButton横均等.Location = new System.Drawing.Point(11, 91);
			this.radioButton横均等.Name = "radioButton横均等";
			this.radioButton横均等.Size = new System.Drawing.Size(62, 16);
			this.radioButton横均等.TabIndex = 7;
			this.radioButton横均等.Text = "均等(&J)";
			this.radioButton横均等.UseVisualStyleBackColor = true;
			this.radioButton横均等.CheckedChanged += new System.EventHandler(this.radioButton横均等_CheckedChanged);
			// 
			// radioButton横両端揃え
			// 
			this.radioButton横両端揃え.AutoSize = true;
			this.radioButton横両端揃え.Location = new System.Drawing.Point(11, 113);
			this.radioButton横両端揃え.Name = "radioButton横両端揃え";
			this.radioButton横両端揃え.Size = new System.Drawing.Size(83, 16);
			this.radioButton横両端揃え.TabIndex = 7;
			this.radioButton横両端揃え.Text = "両端揃え(&F)";
			this.radioButton横両端揃え.UseVisualStyleBackColor = true;
			this.radioButton横両端揃え.Visible = false;
			// 
			// radioButton横右詰め
			// 
			this.radioButton横右詰め.AutoSize = true;
			this.radioButton横右詰め.Location = new System.Drawing.Point(11, 69);
			this.radioButton横右詰め.Name = "radioButton横右詰め";
			this.radioButton横右詰め.Size = new System.Drawing.Size(73, 16);
			this.radioButton横右詰め.TabIndex = 6;
			this.radioButton横右詰め.Text = "右詰め(&R)";
			this.radioButton横右詰め.UseVisualStyleBackColor = true;
			this.radioButton横右詰め.CheckedChanged += new System.EventHandler(this.radioButton横右詰め_CheckedChanged);
			// 
			// radioButton横中央揃え
			// 
			this.radioButton横中央揃え.AutoSize = true;
			this.radioButton横中央揃え.Location = new System.Drawing.Point(11, 47);
			this.radioButton横中央揃え.Name = "radioButton横中央揃え";
			this.radioButton横中央揃え.Size = new System.Drawing.Size(84, 16);
			this.radioButton横中央揃え.TabIndex = 5;
			this.radioButton横中央揃え.Text = "中央揃え(&C)";
			this.radioButton横中央揃え.UseVisualStyleBackColor = true;
			this.radioButton横中央揃え.CheckedChanged += new System.EventHandler(this.radioButton横中央揃え_CheckedChanged);
			// 
			// radioButton横左詰め
			// 
			this.radioButton横左詰め.AutoSize = true;
			this.radioButton横左詰め.Checked = true;
			this.radioButton横左詰め.Location = new System.Drawing.Point(11, 25);
			this.radioButton横左詰め.Name = "radioButton横左詰め";
			this.radioButton横左詰め.Size = new System.Drawing.Size(71, 16);
			this.radioButton横左詰め.TabIndex = 4;
			this.radioButton横左詰め.TabStop = true;
			this.radioButton横左詰め.Text = "左詰め(&L)";
			this.radioButton横左詰め.UseVisualStyleBackColor = true;
			this.radioButton横左詰め.CheckedChanged += new System.EventHandler(this.radioButton横左詰め_CheckedChanged);
			// 
			// radioButton縦書き回転
			// 
			this.radioButton縦書き回転.AutoSize = true;
			this.radioButton縦書き回転.Location = new System.Drawing.Point(17, 89);
			this.radioButton縦書き回転.Name = "radioButton縦書き回転";
			this.radioButton縦書き回転.Size = new System.Drawing.Size(103, 16);
			this.radioButton縦書き回転.TabIndex = 3;
			this.radioButton縦書き回転.Text = "縦書き(回転)(&T)";
			this.radioButton縦書き回転.UseVisualStyleBackColor = true;
			this.radioButton縦書き回転.Visible = false;
			// 
			// radioButton横書き回転
			// 
			this.radioButton横書き回転.AutoSize = true;
			this.radioButton横書き回転.Location = new System.Drawing.Point(17, 67);
			this.radioButton横書き回転.Name = "radioButton横書き回転";
			this.radioButton横書き回転.Size = new System.Drawing.Size(103, 16);
			this.radioButton横書き回転.TabIndex = 2;
			this.radioButton横書き回転.Text = "横書き(回転)(&Z)";
			this.radioButton横書き回転.UseVisualStyleBackColor = true;
			this.radioButton横書き回転.Visible = false;
			// 
			// radioButton縦書き
			// 
			this.radioButton縦書き.AutoSize = true;
			this.radioButton縦書き.Location = new System.Drawing.Point(17, 45);
			this.radioButton縦書き.Name = "radioButton縦書き";
			this.radioButton縦書き.Size = new System.Drawing.Size(72, 16);
			this.radioButton縦書き.TabIndex = 1;
			this.radioButton縦書き.Text = "縦書き(&V)";
			this.radioButton縦書き.UseVisualStyleBackColor = true;
			this.radioButton縦書き.Visible = false;
			// 
			// radioButton横書き
			// 
			this.radioButton横書き.AutoSize = true;
			this.radioButton横書き.Checked = true;
			this.radioButton横書き.Location = new System.Drawing.Point(17, 23);
			this.radioButton横書き.Name = "radioButton横書き";
			this.radioButton横書き.Size = new System.Drawing.Size(72, 16);
			this.radioButton横書き.TabIndex = 0;
			this.radioButton横書き.TabStop = true;
			this.radioButton横書き.Text = "横書き(&O)";
			this.radioButton横書き.UseVisualStyleBackColor = true;
			this.radioButton横書き.Visible = false;
			// 
			// tabPageﾌｫﾝﾄ
			// 
			this.tabPageﾌｫﾝﾄ.Controls.Add(this.groupBoxｻﾝﾌﾟﾙ);
			this.tabPageﾌｫﾝﾄ.Controls.Add(this.groupBox文字飾り);
			this.tabPageﾌｫﾝﾄ.Controls.Add(this.listBoxｻｲｽﾞ);
			this.tabPageﾌｫﾝﾄ.Controls.Add(this.textBoxｻｲｽﾞ);
			this.tabPageﾌｫﾝﾄ.Controls.Add(this.labelｻｲｽﾞ);
			this.tabPageﾌｫﾝﾄ.Controls.Add(this.listBoxｽﾀｲﾙ);
			this.tabPageﾌｫﾝﾄ.Controls.Add(this.textBoxｽﾀｲﾙ);
			this.tabPageﾌｫﾝﾄ.Controls.Add(this.labelスタイル);
			this.tabPageﾌｫﾝﾄ.Controls.Add(this.listBoxﾌｫﾝﾄ名);
			this.tabPageﾌｫﾝﾄ.Controls.Add(this.textBoxﾌｫﾝﾄ名);
			this.tabPageﾌｫﾝﾄ.Controls.Add(this.labelﾌｫﾝﾄ名);
			this.tabPageﾌｫﾝﾄ.Location = new System.Drawing.Point(4, 21);
			this.tabPageﾌｫﾝﾄ.Name = "tabPageﾌｫﾝﾄ";
			this.tabPageﾌｫﾝﾄ.Padding = new System.Windows.Forms.Padding(3);
			this.tabPageﾌｫﾝﾄ.Size = new System.Drawing.Size(466, 285);
			this.tabPageﾌｫﾝﾄ.TabIndex = 3;
			this.tabPageﾌｫﾝﾄ.Text = "ﾌｫﾝﾄ";
			this.tabPageﾌｫﾝﾄ.UseVisualStyleBackColor = true;
			// 
			// groupBoxｻﾝﾌﾟﾙ
			// 
			this.groupBoxｻﾝﾌﾟﾙ.Controls.Add(this.labelｻﾝﾌﾟﾙ);
			this.groupBoxｻﾝﾌﾟﾙ.Location = new System.Drawing.Point(212, 166);
			this.groupBoxｻﾝﾌﾟﾙ.Name = "groupBoxｻﾝﾌﾟﾙ";
			this.groupBoxｻﾝﾌﾟﾙ.Size = new System.Drawing.Size(235, 78);
			this.groupBoxｻﾝﾌﾟﾙ.TabIndex = 10;
			this.groupBoxｻﾝﾌﾟﾙ.TabStop = false;
			this.groupBoxｻﾝﾌﾟﾙ.Text = "ｻﾝﾌﾟﾙ";
			// 
			// labelｻﾝﾌﾟﾙ
			// 
			this.labelｻﾝﾌﾟﾙ.Location = new System.Drawing.Point(8, 18);
			this.labelｻﾝﾌﾟﾙ.Name = "labelｻﾝﾌﾟﾙ";
			this.labelｻﾝﾌﾟﾙ.Size = new System.Drawing.Size(218, 52);
			this.labelｻﾝﾌﾟﾙ.TabIndex = 0;
			this.labelｻﾝﾌﾟﾙ.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// groupBox文字飾り
			// 
			this.groupBox文字飾り.Controls.Add(this.checkBox下線);
			this.groupBox文字飾り.Controls.Add(this.checkBox取り消し線);
			this.groupBox文字飾り.Location = new System.Drawing.Point(18, 166);
			this.groupBox文字飾り.Name = "groupBox文字飾り";
			this.groupBox文字飾り.Size = new System.Drawing.Size(188, 78);
			this.groupBox文字飾り.TabIndex = 9;
			this.groupBox文字飾り.TabStop = false;
			this.groupBox文字飾り.Text = "文字飾り";
			// 
			// checkBox下線
			// 
			this.checkBox下線.AutoSize = true;
			this.checkBox下線.Location = new System.Drawing.Point(20, 44);
			this.checkBox下線.Name = "checkBox下線";
			this.checkBox下線.Size = new System.Drawing.Size(64, 16);
			this.checkBox下線.TabIndex = 7;
			this.checkBox下線.Text = "下線(&U)";
			this.checkBox下線.UseVisualStyleBackColor = true;
			this.checkBox下線.CheckedChanged += new System.EventHandler(this.checkBox下線_CheckedChanged);
			// 
			// checkBox取り消し線
			// 
			this.checkBox取り消し線.AutoSize = true;
			this.checkBox取り消し線.Location = new System.Drawing.Point(20, 22);
			this.checkBox取り消し線.Name = "checkBox取り消し線";
			this.checkBox取り消し線.Size = new System.Drawing.Size(92, 16);
			this.checkBox取り消し線.TabIndex = 6;
			this.checkBox取り消し線.Text = "取り消し線(&K)";
			this.checkBox取り消し線.UseVisualStyleBackColor = true;
			this.checkBox取り消し線.CheckedChanged += new System.EventHandler(this.checkBox取り消し線_CheckedChanged);
			// 
			// listBoxｻｲｽﾞ
			// 
			this.listBoxｻｲｽﾞ.FormattingEnabled = true;
			this.listBoxｻｲｽﾞ.ItemHeight = 12;
			this.listBoxｻｲｽﾞ.Items.AddRange(new object[] {
			"6",
			"8",
			"9",
			"10",
			"11",
			"12",
			"14",
			"16",
			"18",
			"20",
			"22",
			"24",
			"26",
			"28",
			"36",
			"48",
			"72"});
			this.listBoxｻｲｽﾞ.Location = new System.Drawing.Point(386, 71);
			this.listBoxｻｲｽﾞ.Name = "listBoxｻｲｽﾞ";
			this.listBoxｻｲｽﾞ.Size = new System.Drawing.Size(62, 76);
			this.listBoxｻｲｽﾞ.TabIndex = 5;
			this.listBoxｻｲｽﾞ.SelectedIndexChanged += new System.EventHandler(this.listBoxｻｲｽﾞ_SelectedIndexChanged);
			// 
			// textBoxｻｲｽﾞ
			// 
			this.textBoxｻｲｽﾞ.Location = new System.Drawing.Point(386, 45);
			this.textBoxｻｲｽﾞ.Name = "textBoxｻｲｽﾞ";
			this.textBoxｻｲｽﾞ.Size = new System.Drawing.Size(62, 19);
			this.textBoxｻｲｽﾞ.TabIndex = 4;
			this.textBoxｻｲｽﾞ.TextChanged += new System.EventHandler(this.textBoxｻｲｽﾞ_TextChanged);
			// 
			// labelｻｲｽﾞ
			// 
			this.labelｻｲｽﾞ.AutoSize = true;
			this.labelｻｲｽﾞ.Location = new System.Drawing.Point(384, 23);
			this.labelｻｲｽﾞ.Name = "labelｻｲｽﾞ";
			this.labelｻｲｽﾞ.Size = new System.Drawing.Size(48, 12);
			this.labelｻｲｽﾞ.TabIndex = 6;
			this.labelｻｲｽﾞ.Text = "ｻｲｽﾞ(&S):";
			// 
			// listBoxｽﾀｲﾙ
			// 
			this.listBoxｽﾀｲﾙ.FormattingEnabled = true;
			this.listBoxｽﾀｲﾙ.ItemHeight = 12;
			this.listBoxｽﾀｲﾙ.Location = new System.Drawing.Point(238, 71);
			this.listBoxｽﾀｲﾙ.Name = "listBoxｽﾀｲﾙ";
			this.listBoxｽﾀｲﾙ.Size = new System.Drawing.Size(142, 76);
			this.listBoxｽﾀｲﾙ.TabIndex = 3;
			this.listBoxｽﾀｲﾙ.SelectedIndexChanged += new System.EventHandler(this.listBoxｽﾀｲﾙ_SelectedIndexChanged);
			// 
			// textBoxｽﾀｲﾙ
			// 
			this.textBoxｽﾀｲﾙ.Location = new System.Drawing.Point(238, 46);
			this.textBoxｽﾀｲﾙ.Name = "textBoxｽﾀｲﾙ";
			this.textBoxｽﾀｲﾙ.Size = new System.Drawing.Size(142, 19);
			this.textBoxｽﾀｲﾙ.TabIndex = 2;
			this.textBoxｽﾀｲﾙ.TextChanged += new System.EventHandler(this.textBoxｽﾀｲﾙ_TextChanged);
			// 
			// labelスタイル
			// 
			this.labelスタイル.AutoSize = true;
			this.labelスタイル.Location = new System.Drawing.Point(236, 23);
			this.labelスタイル.Name = "labelスタイル";
			this.labelスタイル.Size = new System.Drawing.Size(51, 12);
			this.labelスタイル.TabIndex = 3;
			this.labelスタイル.Text = "ｽﾀｲﾙ(&Y):";
			// 
			// listBoxﾌｫﾝﾄ名
			// 
			this.listBoxﾌｫﾝﾄ名.FormattingEnabled = true;
			this.listBoxﾌｫﾝﾄ名.ItemHeight = 12;
			this.listBoxﾌｫﾝﾄ名.Location = new System.Drawing.Point(18, 71);
			this.listBoxﾌｫﾝﾄ名.Name = "listBoxﾌｫﾝﾄ名";
			this.listBoxﾌｫﾝﾄ名.Size = new System.Drawing.Size(214, 76);
			this.listBoxﾌｫﾝﾄ名.TabIndex = 1;
			this.listBoxﾌｫﾝﾄ名.SelectedIndexChanged += new System.EventHandler(this.listBoxﾌｫﾝﾄ名_SelectedIndexChanged);
			// 
			// textBoxﾌｫﾝﾄ名
			// 
			this.textBoxﾌｫﾝﾄ名.Location = new System.Drawing.Point(18, 45);
			this.textBoxﾌｫﾝﾄ名.Name = "textBoxﾌｫﾝﾄ名";
			this.textBoxﾌｫﾝﾄ名.Size = new System.Drawing.Size(214, 19);
			this.textBoxﾌｫﾝﾄ名.TabIndex = 0;
			this.textBoxﾌｫﾝﾄ名.TextChanged += new System.EventHandler(this.textBoxﾌｫﾝﾄ名_TextChanged);
			// 
			// labelﾌｫﾝﾄ名
			// 
			this.labelﾌｫﾝﾄ名.AutoSize = true;
			this.labelﾌｫﾝﾄ名.Location = new System.Drawing.Point(16, 23);
			this.labelﾌｫﾝﾄ名.Name = "labelﾌｫﾝﾄ名";
			this.labelﾌｫﾝﾄ名.Size = new System.Drawing.Size(60, 12);
			this.labelﾌｫﾝﾄ名.TabIndex = 0;
			this.labelﾌｫﾝﾄ名.Text = "ﾌｫﾝﾄ名(&F):";
			// 
			// tabPage定型文
			// 
			this.tabPage定型文.Controls.Add(this.button6);
			this.tabPage定型文.Controls.Add(this.button5);
			this.tabPage定型文.Controls.Add(this.label5);
			this.tabPage定型文.Controls.Add(this.button4);
			this.tabPage定型文.Controls.Add(this.button2);
			this.tabPage定型文.Controls.Add(this.textBox4);
			this.tabPage定型文.Controls.Add(this.listBox2);
			this.tabPage定型文.Location = new System.Drawing.Point(4, 21);
			this.tabPage定型文.Name = "tabPage定型文";
			this.tabPage定型文.Padding = new System.Windows.Forms.Padding(3);
			this.tabPage定型文.Size = new System.Drawing.Size(466, 285);
			this.tabPage定型文.TabIndex = 4;
			this.tabPage定型文.Text = "定型文";
			this.tabPage定型文.UseVisualStyleBackColor = true;
			// 
			// button6
			// 
			this.button6.Location = new System.Drawing.Point(409, 132);
			this.button6.Name = "button6";
			this.button6.Size = new System.Drawing.Size(40, 24);
			this.button6.TabIndex = 3;
			this.button6.Text = "▼";
			this.button6.UseVisualStyleBackColor = true;
			this.button6.Click += new System.EventHandler(this.button6_Click);
			// 
			// button5
			// 
			this.button5.Location = new System.Drawing.Point(363, 132);
			this.button5.Name = "button5";
			this.button5.Size = new System.Drawing.Size(40, 24);
			this.button5.TabIndex = 2;
			this.button5.Text = "▲";
			this.button5.UseVisualStyleBackColor = true;
			this.button5.Click += new System.EventHandler(this.button5_Click);
			// 
			// label5
			// 
			this.label5.AutoSize = true;
			this.label5.Location = new System.Drawing.Point(14, 166);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(100, 12);
			this.label5.TabIndex = 5;
			this.label5.Text = "定型文内容入力(&I)";
			// 
			// button4
			// 
			this.button4.Location = new System.Drawing.Point(16, 132);
			this.button4.Name = "button4";
			this.button4.Size = new System.Drawing.Size(81, 24);
			this.button4.TabIndex = 1;
			this.button4.Text = "削除";
			this.button4.UseVisualStyleBackColor = true;
			this.button4.Click += new System.EventHandler(this.button4_Click);
			// 
			// button2
			// 
			this.button2.Location = new System.Drawing.Point(372, 253);
			this.button2.Name = "button2";
			this.button2.Size = new System.Drawing.Size(78, 26);
			this.button2.TabIndex = 5;
			this.button2.Text = "追加";
			this.button2.UseVisualStyleBackColor = true;
			this.button2.Click += new System.EventHandler(this.button2_Click);
			// 
			// textBox4
			// 
			this.textBox4.ImeMode = System.Windows.Forms.ImeMode.Hiragana;
			this.textBox4.Location = new System.Drawing.Point(16, 181);
			this.textBox4.Multiline = true;
			this.textBox4.Name = "textBox4";
			this.textBox4.Size = new System.Drawing.Size(433, 68);
			this.textBox4.TabIndex = 4;
			// 
			// listBox2
			// 
			this.listBox2.FormattingEnabled = true;
			this.listBox2.ItemHeight = 12;
			this.listBox2.Location = new System.Drawing.Point(16, 17);
			this.listBox2.Name = "listBox2";
			this.listBox2.Size = new System.Drawing.Size(433, 112);
			this.listBox2.TabIndex = 0;
			// 
			// tabPage1
			// 
			this.tabPage1.Controls.Add(this.textControlName);
			this.tabPage1.Controls.Add(this.pictureBox1);
			this.tabPage1.Controls.Add(this.label4);
			this.tabPage1.Controls.Add(this.label1);
			this.tabPage1.Controls.Add(this.textExpression);
			this.tabPage1.Controls.Add(this.listBox3);
			this.tabPage1.Location = new System.Drawing.Point(4, 21);
			this.tabPage1.Name = "tabPage1";
			this.tabPage1.Size = new System.Drawing.Size(466, 285);
			this.tabPage1.TabIndex = 5;
			this.tabPage1.Text = "テキスト連携";
			this.tabPage1.UseVisualStyleBackColor = true;
			// 
			// textControlName
			// 
			this.textControlName.Location = new System.Drawing.Point(186, 254);
			this.textControlName.Name = "textControlName";
			this.textControlName.Size = new System.Drawing.Size(33, 19);
			this.textControlName.TabIndex = 5;
			this.textControlName.Visible = false;
			// 
			// pictureBox1
			// 
			this.pictureBox1.BackColor = System.Drawing.SystemColors.Control;
			this.pictureBox1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.pictureBox1.Location = new System.Drawing.Point(243, 32);
			this.pictureBox1.Name = "pictureBox1";
			this.pictureBox1.Size = new System.Drawing.Size(167, 236);
			this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.pictureBox1.TabIndex = 4;
			this.pictureBox1.TabStop = false;
			// 
			// label4
			// 
			this.label4.AutoSize = true;
			this.label4.Location = new System.Drawing.Point(14, 17);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(183, 12);
			this.label4.TabIndex = 3;
			this.label4.Text = "コピー元のコントロールを選択しください";
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(14, 239);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(23, 12);
			this.label1.TabIndex = 2;
			this.label1.Text = "式：";
			// 
			// textExpression
			// 
			this.textExpression.BackColor = System.Drawing.SystemColors.Window;
			this.textExpression.Location = new System.Drawing.Point(16, 254);
			this.textExpression.Name = "textExpression";
			this.textExpression.ReadOnly = true;
			this.textExpression.Size = new System.Drawing.Size(164, 19);
			this.textExpression.TabIndex = 1;
			this.textExpression.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textExpression_KeyDown);
			// 
			// listBox3
			// 
			this.listBox3.FormattingEnabled = true;
			this.listBox3.ItemHeight = 12;
			this.listBox3.Location = new System.Drawing.Point(16, 32);
			this.listBox3.Name = "listBox3";
			this.listBox3.Size = new System.Drawing.Size(164, 196);
			this.listBox3.Sorted = true;
			this.listBox3.TabIndex = 0;
			this.listBox3.SelectedIndexChanged += new System.EventHandler(this.listBox3_SelectedIndexChanged);
			this.listBox3.DoubleClick += new System.EventHandler(this.listBox3_DoubleClick);
			// 
			// buttonOK
			// 
			this.buttonOK.Location = new System.Drawing.Point(48, 337);
			this.buttonOK.Name = "buttonOK";
			this.buttonOK.Size = new System.Drawing.Size(105, 25);
			this.buttonOK.TabIndex = 1;
			this.buttonOK.Text = "OK";
			this.buttonOK.UseVisualStyleBackColor = true;
			this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
			// 
			// buttonキャンセル
			// 
			this.buttonキャンセル.Location = new System.Drawing.Point(159, 337);
			this.buttonキャンセル.Name = "buttonキャンセル";
			this.buttonキャンセル.Size = new System.Drawing.Size(105, 25);
			this.buttonキャンセル.TabIndex = 2;
			this.buttonキャンセル.Text = "キャンセル";
			this.buttonキャンセル.UseVisualStyleBackColor = true;
			this.buttonキャンセル.Click += new System.EventHandler(this.buttonキャンセル_Click);
			// 
			// button適用
			// 
			this.button適用.Enabled = false;
			this.button適用.Location = new System.Drawing.Point(270, 337);
			this.button適用.Name = "button適用";
			this.button適用.Size = new System.Drawing.Size(105, 25);
			this.button適用.TabIndex = 3;
			this.button適用.Text = "適用(&A)";
			this.button適用.UseVisualStyleBackColor = true;
			this.button適用.Click += new System.EventHandler(this.button適用_Click);
			// 
			// buttonヘルプ
			// 
			this.buttonヘルプ.Enabled = false;
			this.buttonヘルプ.Location = new System.Drawing.Point(381, 337);
			this.buttonヘルプ.Name = "buttonヘルプ";
			this.buttonヘルプ.Size = new System.Drawing.Size(105, 25);
			this.buttonヘルプ.TabIndex = 4;
			this.buttonヘルプ.Text = "ヘルプ";
			this.buttonヘルプ.UseVisualStyleBackColor = true;
			this.buttonヘルプ.Click += new System.EventHandler(this.buttonヘルプ_Click);
			// 
			// groupBox2
			// 
			this.groupBox2.Location = new System.Drawing.Point(139, 29);
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.Size = new System.Drawing.Size(163, 158);
			this.groupBox2.TabIndex = 4;
			this.groupBox2.TabStop = false;
			this.groupBox2.Text = "groupBox1";
			// 
			// radioButton1
			// 
			this.radioButton1.AutoSize = true;
			this.radioButton1.Location = new System.Drawing.Point(19, 95);
			this.radioButton1.Name = "radioButton1";
			this.radioButton1.Size = new System.Drawing.Size(103, 16);
			this.radioButton1.TabIndex = 3;
			this.radioButton1.Text = "縦書き(回転)(&T)";
			this.radioButton1.UseVisualStyleBackColor = true;
			// 
			// radioButton2
			// 
			this.radioButton2.AutoSize = true;
			this.radioButton2.Location = new System.Drawing.Point(19, 73);
			this.radioButton2.Name = "radioButton2";
			this.radioButton2.Size = new System.Drawing.Size(103, 16);
			this.radioButton2.TabIndex = 2;
			this.radioButton2.Text = "横書き(回転)(&Z)";
			this.radioButton2.UseVisualStyleBackColor = true;
			// 
			// radioButton3
			// 
			this.radioButton3.AutoSize = true;
			this.radioButton3.Location = new System.Drawing.Point(19, 51);
			this.radioButton3.Name = "radioButton3";
			this.radioButton3.Size = new System.Drawing.Size(72, 16);
			this.radioButton3.TabIndex = 1;
			this.radioButton3.Text = "縦書き(&V)";
			this.radioButton3.UseVisualStyleBackColor = true;
			// 
			// radioButton4
			// 
			this.radioButton4.AutoSize = true;
			this.radioButton4.Checked = true;
			this.radioButton4.Location = new System.Drawing.Point(19, 29);
			this.radioButton4.Name = "radioButton4";
			this.radioButton4.Size = new System.Drawing.Size(72, 16);
			this.radioButton4.TabIndex = 0;
			this.radioButton4.TabStop = true;
			this.radioButton4.Text = "横書き(&O)";
			this.radioButton4.UseVisualStyleBackColor = true;
			// 
			// PropertyForm1
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(497, 374);
			this.ControlBox = false;
			this.Controls.Add(this.buttonヘルプ);
			this.Controls.Add(this.button適用);
			this.Controls.Add(this.buttonキャンセル);
			this.Controls.Add(this.buttonOK);
			this.Controls.Add(this.tabControl1);
			this.DoubleBuffered = true;
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "PropertyForm1";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "ﾌﾟﾛﾊﾟﾃｨ";
			this.Load += new System.EventHandler(this.PropertyForm1_Load);
			this.tabControl1.ResumeLayout(false);
			this.tabPage一般.ResumeLayout(false);
			this.tabPage一般.PerformLayout();
			this.tabPage表示形式.ResumeLayout(false);
			this.tabPage表示形式.PerformLayout();
			this.tabPage配置.ResumeLayout(false);
			this.tabPage配置.PerformLayout();
			this.groupBox縦位置.ResumeLayout(false);
			this.groupBox縦位置.PerformLayout();
			this.groupBox横位置.ResumeLayout(false);
			this.groupBox横位置.PerformLayout();
			this.tabPageﾌｫﾝﾄ.ResumeLayout(false);
			this.tabPageﾌｫﾝﾄ.PerformLayout();
			this.groupBoxｻﾝﾌﾟﾙ.ResumeLayout(false);
			this.groupBox文字飾り.ResumeLayout(false);
			this.groupBox文字飾り.PerformLayout();
			this.tabPage定型文.ResumeLayout(false);
			this.tabPage定型文.PerformLayout();
			this.tabPage1.ResumeLayout(false);
			this.tabPage1.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
			this.ResumeLayout(false);
		}

		public string Design
		{
			// Two digits, horizontal then vertical, each 0 to 3: centred across and bottom-aligned
			// gives "12". Init_配置tab reads the parent's value back with the same layout.
			get { return iYokoichi.ToString() + iTateichi.ToString(); }
		}

		/// <summary>
		/// This and the pitch properties below read the controls directly, so they give the
		/// dialog's current state rather than what was last applied.
		/// </summary>
		public bool NormalMojiPitch
		{
			get { return checkBox標準の文字ﾋﾟｯﾁ.Checked; }
		}

		public bool NormalGyouPitch
		{
			get { return checkBox標準の行ﾋﾟｯﾁ.Checked; }
		}

		public string MojiPitch
		{
			// Raw text, not checked as a number; it is "0" while fitting to the frame is on,
			// because Valid_ﾋﾟｯﾁ設定 writes that value.
			get { return textBox文字ﾋﾟｯﾁ.Text; }
		}

		public string GyouPitch
		{
			get { return textBox行ﾋﾟｯﾁ.Text; }
		}

		public bool PitchInRegion
		{
			get { return checkBox指定した範囲で配置する.Checked; }
		}

		public ArrayList DataList
		{
			// Replaces the stock-phrase list with the elements of value; a null value leaves the
			// list empty.
			set
			{
				listBox2.Items.Clear();
				if (value != null)
				{
					listBox2.Items.AddRange(value.ToArray());
				}
			}
		}

		public bool CsvMode
		{
			get { return bCsvMode; }
			// Setting this also runs ChangeCsvMode, which unchecks both binding boxes, so it has
			// to be set before any binding is selected.
			set
			{
				bCsvMode = value;
				ChangeCsvMode(value);
			}
		}

		public string[] CsvList
		{
			// A null array is ignored and the editor keeps the rows it already has.
			set
			{
				if (value != null)
				{
					CsVColEditor1.Rows = value;
				}
			}
		}

		private void buttonOK_Click(object sender, EventArgs e)
		{
			// Each check is skipped while the parent is locked, because nothing is rebound in that
			// state.
			if (checkBox3.Checked && listBox1.SelectedIndex < 0 && !parent.Lock)
			{
				MessageBox.Show("関連付けるWOLF DBの項目を選択してください");
				listBox1.Select();
				return;
			}
			if (checkBox5.Checked && CsVColEditor1.Row == "" && !parent.Lock)
			{
				MessageBox.Show("関連付けるCSV項目を選択してください");
				CsVColEditor1.Select();
				return;
			}
			// A currency symbol is needed only for a number display with currency turned on; date
			// and text fields skip this check.
			if (radioButton数値.Checked && checkBox通貨.Checked && comboBox通貨記号.Text == "" && !parent.Lock)
			{
				MessageBox.Show("通貨記号を設定して下さい");
				comboBox通貨記号.Select();
				return;
			}
			if (radioButton日付.Checked && comboBox日付形式.Text == "" && !parent.Lock)
			{
				MessageBox.Show("日付形式を設定して下さい");
				comboBox日付形式.Select();
				return;
			}
			// Linking to a control that already links back, directly or through others, would
			// loop, so it is refused before anything is applied.
			if (textControlName.Text != null && textControlName.Text != "" && parent.IsCircularReference(((PictureBox)parent.Parent).Controls, textControlName.Text, parent.ControlName))
			{
				MessageBox.Show("循環参照のため設定できません");
				listBox3.Select();
				return;
			}
			// ApplyAllTabs only runs when every check above has passed, so a failed check leaves
			// the parent unchanged.
			ApplyAllTabs();
			// Apply is disabled because the current state has just been applied. base.Close is the
			// Form method, not the private Close(object, EventArgs) overload below.
			button適用.Enabled = false;
			base.Close();
		}

		/// <summary>
		/// Shows either the CSV controls or the database controls, never both. Both binding boxes
		/// are unchecked, and the item list and CSV editor stay disabled until their box is checked
		/// again.
		/// </summary>
		private void ChangeCsvMode(bool csvMode)
		{
			checkBox5.Visible = csvMode;
			checkBox5.Checked = false;
			checkBox5.Enabled = csvMode;
			CsVColEditor1.Visible = csvMode;
			CsVColEditor1.Enabled = false;
			checkBox3.Visible = !csvMode;
			checkBox3.Checked = false;
			checkBox3.Enabled = !csvMode;
			listBox1.Visible = !csvMode;
			listBox1.Enabled = false;
		}

		private void buttonキャンセル_Click(object sender, EventArgs e)
		{
			// Closes without applying anything further; whatever an earlier Apply press wrote to
			// the parent stays.
			base.Close();
		}

		/// <summary>
		/// Runs the same checks as OK, but leaves the dialog open afterwards.
		/// </summary>
		private void button適用_Click(object sender, EventArgs e)
		{
			if (checkBox3.Checked && listBox1.SelectedIndex < 0 && !parent.Lock)
			{
				MessageBox.Show("関連付けるWOLF DBの項目を選択してください");
				listBox1.Select();
				return;
			}
			if (checkBox5.Checked && CsVColEditor1.Row == "" && !parent.Lock)
			{
				MessageBox.Show("関連付けるCSV項目を選択してください");
				CsVColEditor1.Select();
				return;
			}
			if (radioButton数値.Checked && checkBox通貨.Checked && comboBox通貨記号.Text == "" && !parent.Lock)
			{
				MessageBox.Show("通貨記号を設定して下さい");
				comboBox通貨記号.Select();
				return;
			}
			if (radioButton日付.Checked && comboBox日付形式.Text == "" && !parent.Lock)
			{
				MessageBox.Show("日付形式を設定して下さい");
				comboBox日付形式.Select();
				return;
			}
			if (textControlName.Text != null && textControlName.Text != "" && parent.IsCircularReference(((PictureBox)parent.Parent).Controls, textControlName.Text, parent.ControlName))
			{
				MessageBox.Show("循環参照のため設定できません");
				listBox3.Select();
				return;
			}
			ApplyAllTabs();
			button適用.Enabled = false;
		}

		private void buttonヘルプ_Click(object sender, EventArgs e)
		{
			// The help button starts disabled, and when enabled it only closes the dialog.
			base.Close();
		}

		public void ShowDialog(LabelText parent)
		{
			this.parent = parent;
			cFont = parent.Font;
			// A locked or selected field gets only the placement and font pages. The pages are
			// removed from the highest index down so the lower indexes do not shift: 5 and 4, then
			// 1 and 0. The count check stops a second call from removing pages again.
			if (parent.Lock || parent.Selected > 0)
			{
				if (tabControl1.TabPages.Count > 4)
				{
					tabControl1.TabPages.RemoveAt(5);
					tabControl1.TabPages.RemoveAt(4);
					tabControl1.TabPages.RemoveAt(1);
					tabControl1.TabPages.RemoveAt(0);
				}
			}
			// The CSV mode must be set first, because ChangeCsvMode clears checkBox5 and
			// SelectCsvItem then sets it again.
			CsvMode = parent.CsvMode;
			if (parent.CsvMode && parent.DataBind != "")
			{
				SelectCsvItem(parent.DataBind);
			}
			// The lists are loaded after the mode, because ChangeCsvMode does not touch them and
			// DataList replaces the stock phrases the dialog already has.
			CsvList = parent.CsvList;
			DataList = parent.DataList;
			// Blocks until the dialog closes and raises Load first, which reads parent, so
			// everything above has to be set before this call.
			base.ShowDialog();
		}

		/// <summary>
		/// Checks the CSV box for any non-empty name and unchecks it for "". Changing the box
		/// raises checkBox5_CheckedChanged, which enables the editor and restores the column
		/// setting.
		/// </summary>
		public void SelectCsvItem(string itemname)
		{
			if (itemname == "")
			{
				checkBox5.Checked = false;
			}
			else
			{
				checkBox5.Checked = true;
			}
			CsVColEditor1.SelRow = itemname;
		}

		/// <summary>
		/// Hides the form without closing or disposing it; it takes event-handler arguments, so it
		/// does not replace Form.Close.
		/// </summary>
		private void Close(object sender, EventArgs e)
		{
			this.Hide();
		}

		private void Enable_button適用()
		{
			button適用.Enabled = true;
		}

		private void ApplyAllTabs()
		{
			// ApplyProperties runs first, so the binding steps below can overwrite text or binding
			// values it sets.
			parent.ApplyProperties(this);
			// Only one source is used: the WOLF DB item comes first, then the CSV item, and if
			// neither is checked the binding is cleared unless the parent is a document file.
			if (checkBox3.Checked)
			{
				BindWolfData();
			}
			else if (checkBox5.Checked)
			{
				// A locked parent keeps its current binding even when the CSV box is checked.
				if (!parent.Lock)
				{
					// The current text is kept, so removing a binding does not blank out what the
					// field shows.
					string message = "";
					if (parent.TextMessage.Length > 0)
					{
						message = parent.TextMessage;
					}
					parent.TableName = "";
					parent.FieldName = "";
					parent.ConvertString = "";
					parent.PrimaryKey = "";
					parent.TextMessage = message;
					parent.textBox1.Text = message;
					parent.DataBind = CsVColEditor1.Row;
				}
			}
			else if (!parent.isDocFile)
			{
				string message = "";
				if (parent.TextMessage.Length > 0)
				{
					message = parent.TextMessage;
				}
				parent.DataBind = "";
				parent.TableName = "";
				parent.FieldName = "";
				parent.ConvertString = "";
				parent.PrimaryKey = "";
				parent.StringIndex = -1;
				parent.TextMessage = message;
				parent.textBox1.Text = message;
			}
			// StringIndex is zero-based while the box shows a one-based column: an entry of 3 is
			// stored as 2, and -1 means no single-column item.
			if (!checkBox6.Checked)
			{
				parent.StringIndex = -1;
			}
			else
			{
				// textBox1_TextChanged keeps the text a positive integer, so int.Parse here sees 1
				// or more.
				parent.StringIndex = int.Parse(textBox1.Text) - 1;
			}
			if (!checkBox7.Checked)
			{
				parent.SetRight = false;
			}
			else
			{
				parent.SetRight = true;
			}
			// The stock phrases are copied into a new list, so later edits in this dialog do not
			// change the field's list.
			parent.DataList = new ArrayList(listBox2.Items);
			// An empty textControlName clears Relation, so removing the link in the expression box
			// also removes it from the field.
			parent.Relation = textControlName.Text;
			// A text link overrides any database or CSV binding set above, so every binding field
			// is cleared before the linked control's text is copied in.
			if (textExpression.Text != "")
			{
				parent.DataBind = "";
				parent.TableName = "";
				parent.FieldName = "";
				parent.ConvertString = "";
				parent.PrimaryKey = "";
				parent.TextMessage = "";
				parent.textBox1.Text = "";
				parent.StringIndex = -1;
				parent.CopyRelationText(((PictureBox)parent.Parent).Controls);
			}
			// Redraws the field so the applied values show at once.
			parent.Refresh();
		}

		/// <summary>
		/// The order matters: each Valid step follows its Init step so the enabled state matches
		/// the loaded values, and ShowSample needs the font lists that Init_ﾌｫﾝﾄtab fills.
		/// ShowWolfDb relies on the CSV mode ShowDialog has already set.
		/// </summary>
		private void PropertyForm1_Load(object sender, EventArgs e)
		{
			Init_表示形式tab();
			Valid_表示形式tab();
			Init_配置tab();
			Valid_ﾋﾟｯﾁ設定();
			Init_ﾌｫﾝﾄtab();
			ShowSample();
			ShowWolfDb();
			checkBox1.Checked = parent.UnWrite;
			checkBox2.Checked = parent.UnPrint;
			if (parent.StringIndex >= 0)
			{
				// The stored index is zero-based and the box is one-based: a StringIndex of 0 is
				// shown as "1".
				textBox1.Text = (parent.StringIndex + 1).ToString();
				checkBox6.Checked = true;
				checkBox6.Visible = true;
			}
			else
			{
				// With no stored column index checkBox6 stays unchecked and hidden until a binding
				// box is turned on.
				checkBox6.Checked = false;
			}
			checkBox7.Checked = parent.SetRight;
			Init_テキスト連携tab();
			// Set last so that none of the control changes made above count as user edits.
			isLoaded = true;
		}

		private void radioButton数値_CheckedChanged(object sender, EventArgs e)
		{
			// CheckedChanged fires on the button turned off as well as the one turned on.
			// Valid_表示形式tab reads only the current Checked values, so running it twice gives the
			// same result.
			Valid_表示形式tab();
			if (isLoaded)
			{
				Enable_button適用();
			}
		}

		private void radioButton文字_CheckedChanged(object sender, EventArgs e)
		{
			Valid_表示形式tab();
			if (isLoaded)
			{
				Enable_button適用();
			}
		}

		private void radioButton日付_CheckedChanged(object sender, EventArgs e)
		{
			Valid_表示形式tab();
			if (isLoaded)
			{
				Enable_button適用();
			}
		}

		private void checkBox通貨_CheckedChanged(object sender, EventArgs e)
		{
			// The symbol controls follow the currency box directly. Valid_表示形式tab disables them
			// again whenever the display is not a number.
			label通貨記号.Enabled = checkBox通貨.Checked;
			comboBox通貨記号.Enabled = checkBox通貨.Checked;
			if (isLoaded)
			{
				Enable_button適用();
			}
		}

		private void Init_表示形式tab()
		{
			// 0 is text, 1 is number and 2 is date, the same codes getDisplayForm writes. Any
			// other value leaves the text button checked by InitializeComponent.
			if (parent.DisplayForm == 0)
			{
				radioButton文字.Checked = true;
			}
			else if (parent.DisplayForm == 1)
			{
				radioButton数値.Checked = true;
			}
			else if (parent.DisplayForm == 2)
			{
				radioButton日付.Checked = true;
			}
			textBox小数点以下桁数.Text = parent.Digits.ToString();
			checkBoxｶﾝﾏ表示.Checked = parent.Comma;
			checkBox通貨.Checked = parent.Currency;
			// The combo text is set directly, so a stored symbol or date format that is not in the
			// drop-down list still shows.
			comboBox通貨記号.Text = parent.CurSign.ToString();
			comboBox日付形式.Text = parent.DateFormat.ToString();
			checkBox4.Checked = parent.Today;
		}

		/// <summary>
		/// Enables only the controls that belong to the chosen display form: decimals, comma, zero
		/// suppression and currency for numbers, and today's date and date format for dates. If no
		/// button is checked nothing changes.
		/// </summary>
		private void Valid_表示形式tab()
		{
			if (radioButton文字.Checked)
			{
				label小数点以下桁数.Enabled = false;
				textBox小数点以下桁数.Enabled = false;
				checkBoxｶﾝﾏ表示.Enabled = false;
				checkBox０印字抑止.Enabled = false;
				checkBox通貨.Enabled = false;
				label通貨記号.Enabled = false;
				comboBox通貨記号.Enabled = false;
				checkBox4.Enabled = false;
				comboBox日付形式.Enabled = false;
				return;
			}
			if (radioButton数値.Checked)
			{
				label小数点以下桁数.Enabled = true;
				textBox小数点以下桁数.Enabled = true;
				checkBoxｶﾝﾏ表示.Enabled = true;
				checkBox０印字抑止.Enabled = true;
				checkBox通貨.Enabled = true;
				label通貨記号.Enabled = checkBox通貨.Checked;
				comboBox通貨記号.Enabled = checkBox通貨.Checked;
				checkBox4.Enabled = false;
				comboBox日付形式.Enabled = false;
				return;
			}
			if (radioButton日付.Checked)
			{
				label小数点以下桁数.Enabled = false;
				textBox小数点以下桁数.Enabled = false;
				checkBoxｶﾝﾏ表示.Enabled = false;
				checkBox０印字抑止.Enabled = false;
				checkBox通貨.Enabled = false;
				label通貨記号.Enabled = false;
				comboBox通貨記号.Enabled = false;
				checkBox4.Enabled = true;
				comboBox日付形式.Enabled = true;
			}
		}

		/// <summary>
		/// The vertical handlers below reuse HorizontalEnum, with top, middle, bottom and even as
		/// LEFT, CENTER, RIGHT and JUSTIFIED, so both Design digits share one code set.
		/// </summary>
		private void radioButton横左詰め_CheckedChanged(object sender, EventArgs e)
		{
			iYokoichi = (int)Define.HorizontalEnum.LEFT;
			Valid_横位置設定();
			if (isLoaded)
			{
				Enable_button適用();
			}
		}

		private void radioButton横中央揃え_CheckedChanged(object sender, EventArgs e)
		{
			iYokoichi = (int)Define.HorizontalEnum.CENTER;
			Valid_横位置設定();
			if (isLoaded)
			{
				Enable_button適用();
			}
		}

		private void radioButton横右詰め_CheckedChanged(object sender, EventArgs e)
		{
			iYokoichi = (int)Define.HorizontalEnum.RIGHT;
			Valid_横位置設定();
			if (isLoaded)
			{
				Enable_button適用();
			}
		}

		private void radioButton横均等_CheckedChanged(object sender, EventArgs e)
		{
			iYokoichi = (int)Define.HorizontalEnum.JUSTIFIED;
			Valid_横位置設定();
			if (isLoaded)
			{
				Enable_button適用();
			}
		}

		private void radioButton縦上詰め_CheckedChanged(object sender, EventArgs e)
		{
			iTateichi = (int)Define.HorizontalEnum.LEFT;
			Valid_縦位置設定();
			if (isLoaded)
			{
				Enable_button適用();
			}
		}

		private void radioButton縦中央揃え_CheckedChanged(object sender, EventArgs e)
		{
			iTateichi = (int)Define.HorizontalEnum.CENTER;
			Valid_縦位置設定();
			if (isLoaded)
			{
				Enable_button適用();
			}
		}

		private void radioButton縦下詰め_CheckedChanged(object sender, EventArgs e)
		{
			iTateichi = (int)Define.HorizontalEnum.RIGHT;
			Valid_縦位置設定();
			if (isLoaded)
			{
				Enable_button適用();
			}
		}

		private void radioButton縦均等_CheckedChanged(object sender, EventArgs e)
		{
			iTateichi = (int)Define.HorizontalEnum.JUSTIFIED;
			Valid_縦位置設定();
			if (isLoaded)
			{
				Enable_button適用();
			}
		}

		/// <summary>
		/// All five pitch handlers re-run Valid_ﾋﾟｯﾁ設定, because the default boxes, the pitch texts
		/// and the fit-to-frame box depend on one another.
		/// </summary>
		private void checkBox標準の文字ﾋﾟｯﾁ_CheckedChanged(object sender, EventArgs e)
		{
			Valid_ﾋﾟｯﾁ設定();
			if (isLoaded)
			{
				Enable_button適用();
			}
		}

		private void textBox文字ﾋﾟｯﾁ_TextChanged(object sender, EventArgs e)
		{
			Valid_ﾋﾟｯﾁ設定();
			if (isLoaded)
			{
				Enable_button適用();
			}
		}

		private void checkBox標準の行ﾋﾟｯﾁ_CheckedChanged(object sender, EventArgs e)
		{
			Valid_ﾋﾟｯﾁ設定();
			if (isLoaded)
			{
				Enable_button適用();
			}
		}

		private void textBox行ﾋﾟｯﾁ_TextChanged(object sender, EventArgs e)
		{
			Valid_ﾋﾟｯﾁ設定();
			if (isLoaded)
			{
				Enable_button適用();
			}
		}

		private void checkBox指定した範囲で配置する_CheckedChanged(object sender, EventArgs e)
		{
			Valid_ﾋﾟｯﾁ設定();
			if (isLoaded)
			{
				Enable_button適用();
			}
		}

		private void Init_配置tab()
		{
			// Design must hold at least two characters, each a digit; a digit outside 0 to 3 falls
			// back to left or top alignment below.
			iYokoichi = int.Parse(parent.Design.Substring(0, 1));
			// Example: a Design of "21" gives iYokoichi 2 and iTateichi 1, which selects right
			// alignment across and middle alignment down.
			iTateichi = int.Parse(parent.Design.Substring(1, 1));
			switch (iYokoichi)
			{
				case (int)Define.HorizontalEnum.LEFT:
					// Checking a radio button raises its handler, which sets iYokoichi again and
					// runs Valid_横位置設定.
					radioButton横左詰め.Checked = true;
					break;
				case (int)Define.HorizontalEnum.CENTER:
					radioButton横中央揃え.Checked = true;
					break;
				case (int)Define.HorizontalEnum.RIGHT:
					radioButton横右詰め.Checked = true;
					break;
				case (int)Define.HorizontalEnum.JUSTIFIED:
					radioButton横均等.Checked = true;
					break;
				default:
					radioButton横左詰め.Checked = true;
					break;
			}
			switch (iTateichi)
			{
				case (int)Define.HorizontalEnum.LEFT:
					radioButton縦上詰め.Checked = true;
					break;
				case (int)Define.HorizontalEnum.CENTER:
					radioButton縦中央揃え.Checked = true;
					break;
				case (int)Define.HorizontalEnum.RIGHT:
					radioButton縦下詰め.Checked = true;
					break;
				case (int)Define.HorizontalEnum.JUSTIFIED:
					radioButton縦均等.Checked = true;
					break;
				default:
					radioButton縦上詰め.Checked = true;
					break;
			}
			textBox文字ﾋﾟｯﾁ.Text = parent.YokoPitch;
			textBox行ﾋﾟｯﾁ.Text = parent.TatePitch;
			checkBox標準の文字ﾋﾟｯﾁ.Checked = parent.YokoPitchNormal;
			checkBox標準の行ﾋﾟｯﾁ.Checked = parent.TatePitchNormal;
			// Set last. When it is true, Valid_ﾋﾟｯﾁ設定 replaces both pitch texts just loaded with
			// "0" and unchecks the two default boxes.
			checkBox指定した範囲で配置する.Checked = parent.MojiInRegion;
		}

		private void Valid_横位置設定()
		{
			// Invalidate(true) repaints the form and all its child controls.
			this.Invalidate(true);
			// With even spacing the character pitch is worked out from the width, so the pitch
			// controls are disabled.
			checkBox標準の文字ﾋﾟｯﾁ.Enabled = !radioButton横均等.Checked;
			label文字ﾋﾟｯﾁ.Enabled = !radioButton横均等.Checked;
			textBox文字ﾋﾟｯﾁ.Enabled = !radioButton横均等.Checked;
			checkBox指定した範囲で配置する.Enabled = !radioButton横均等.Checked;
			Valid_ﾋﾟｯﾁ設定();
		}

		private void Valid_縦位置設定()
		{
			this.Invalidate(true);
			this.Invalidate(true);
			checkBox標準の行ﾋﾟｯﾁ.Enabled = !radioButton縦均等.Checked;
			label行ﾋﾟｯﾁ.Enabled = !radioButton縦均等.Checked;
			textBox行ﾋﾟｯﾁ.Enabled = !radioButton縦均等.Checked;
			checkBox指定した範囲で配置する.Enabled = !radioButton縦均等.Checked;
			Valid_ﾋﾟｯﾁ設定();
		}

		private void Valid_ﾋﾟｯﾁ設定()
		{
			this.Invalidate(true);
			// Fitting the text to the frame cancels both fixed pitches: both are set to "0" and
			// their default boxes are cleared.
			if (checkBox指定した範囲で配置する.Checked)
			{
				checkBox標準の文字ﾋﾟｯﾁ.Enabled = false;
				label文字ﾋﾟｯﾁ.Enabled = false;
				textBox文字ﾋﾟｯﾁ.Enabled = false;
				textBox文字ﾋﾟｯﾁ.Text = "0";
				checkBox標準の行ﾋﾟｯﾁ.Enabled = false;
				label行ﾋﾟｯﾁ.Enabled = false;
				textBox行ﾋﾟｯﾁ.Enabled = false;
				textBox行ﾋﾟｯﾁ.Text = "0";
				checkBox指定した範囲で配置する.Enabled = true;
				// Unchecking these boxes raises their handlers, which call this method again. The
				// fit box is still checked, so the nested call takes this same branch and changes
				// nothing more, which ends the recursion.
				checkBox標準の文字ﾋﾟｯﾁ.Checked = false;
				checkBox標準の行ﾋﾟｯﾁ.Checked = false;
				return;
			}
			checkBox標準の文字ﾋﾟｯﾁ.Enabled = !checkBox指定した範囲で配置する.Checked;
			label文字ﾋﾟｯﾁ.Enabled = !checkBox標準の文字ﾋﾟｯﾁ.Checked;
			textBox文字ﾋﾟｯﾁ.Enabled = !checkBox標準の文字ﾋﾟｯﾁ.Checked;
			checkBox標準の行ﾋﾟｯﾁ.Enabled = !checkBox指定した範囲で配置する.Checked;
			label行ﾋﾟｯﾁ.Enabled = !checkBox標準の行ﾋﾟｯﾁ.Checked;
			textBox行ﾋﾟｯﾁ.Enabled = !checkBox標準の行ﾋﾟｯﾁ.Checked;
			// Fitting to the frame can only be offered when neither pitch is the default one.
			if (!checkBox標準の文字ﾋﾟｯﾁ.Checked && !checkBox標準の行ﾋﾟｯﾁ.Checked)
			{
				checkBox指定した範囲で配置する.Enabled = true;
				return;
			}
			checkBox指定した範囲で配置する.Enabled = false;
		}

		private void Init_ﾌｫﾝﾄtab()
		{
			listBoxﾌｫﾝﾄ名.Items.Clear();
			// Lists every font family installed on the machine; the parent's font is matched by
			// exact, case-sensitive family name.
			System.Drawing.Text.InstalledFontCollection installedFonts = new System.Drawing.Text.InstalledFontCollection();
			FontFamily[] families = installedFonts.Families;
			string fontName = parent.FontName;
			int index = 0;
			int selectedIndex = -1;
			// Only families that have a regular style are listed. index counts only the listed
			// entries, so it stays equal to the list position.
			foreach (FontFamily family in families)
			{
				if (family.IsStyleAvailable(FontStyle.Regular))
				{
					listBoxﾌｫﾝﾄ名.Items.Add(family.Name);
					if (fontName == family.Name)
					{
						selectedIndex = index;
					}
					index++;
				}
			}
			if (selectedIndex > -1)
			{
				// Setting the text raises textBoxﾌｫﾝﾄ名_TextChanged, which selects the same entry
				// by IndexOf before the next line sets it explicitly.
				textBoxﾌｫﾝﾄ名.Text = fontName;
				listBoxﾌｫﾝﾄ名.SelectedIndex = selectedIndex;
			}

			FontStyle fontStyle = parent.FontStyle;
			string styleName;
			if (selectedIndex > -1)
			{
				Init_listBoxｽﾀｲﾙ(fontName);
				// These style names have to match the entries added by Init_listBoxｽﾀｲﾙ; if one is
				// missing, IndexOf gives -1 and nothing is selected.
				if ((fontStyle & FontStyle.Italic) == FontStyle.Italic && (fontStyle & FontStyle.Bold) == FontStyle.Bold)
				{
					styleName = "Bold Italic";
				}
				else if ((fontStyle & FontStyle.Bold) == FontStyle.Bold)
				{
					styleName = "Bold";
				}
				else if ((fontStyle & FontStyle.Italic) == FontStyle.Italic)
				{
					styleName = "Italic";
				}
				else
				{
					styleName = "標準";
				}
				listBoxｽﾀｲﾙ.SelectedIndex = listBoxｽﾀｲﾙ.Items.IndexOf(styleName);
				textBoxｽﾀｲﾙ.Text = styleName;
			}
			else
			{
				// With an unknown font name the style list holds only 標準, so only the plain style
				// can be chosen.
				Init_listBoxｽﾀｲﾙ(null);
				listBoxｽﾀｲﾙ.SelectedIndex = 0;
				textBoxｽﾀｲﾙ.Text = "標準";
			}
			// Strikeout and underline are separate check boxes, so they are read from the stored
			// style whether or not the font name was found.
			checkBox取り消し線.Checked = (fontStyle & FontStyle.Strikeout) == FontStyle.Strikeout;
			checkBox下線.Checked = (fontStyle & FontStyle.Underline) == FontStyle.Underline;

			index = 0;
			selectedIndex = -1;
			// The size is picked only when its text matches a list entry exactly: 10.5 shows in
			// the text box but selects no item.
			string fontSize = parent.FontSize.ToString();
			foreach (string size in listBoxｻｲｽﾞ.Items)
			{
				if (fontSize == size)
				{
					selectedIndex = index;
				}
				index++;
			}
			if (selectedIndex > -1)
			{
				listBoxｻｲｽﾞ.SelectedIndex = selectedIndex;
			}
			textBoxｻｲｽﾞ.Text = fontSize;
		}

		private void ShowSample()
		{
			// The sample is built from the controls' current values, each falling back to the
			// parent's value when its text and list do not agree.
			string fontName = parent.FontName;
			// The typed name is used only when it exactly matches the selected entry; any other
			// text falls back to the parent's font.
			if (listBoxﾌｫﾝﾄ名.SelectedIndex > -1 && listBoxﾌｫﾝﾄ名.Items[listBoxﾌｫﾝﾄ名.SelectedIndex].ToString() == textBoxﾌｫﾝﾄ名.Text)
			{
				fontName = textBoxﾌｫﾝﾄ名.Text;
			}
			FontStyle fontStyle = FontStyle.Regular;
			// Example: "Bold" typed with "Bold" selected gives Bold. "bold" typed does not match
			// the item, so the style stays Regular.
			if (listBoxｽﾀｲﾙ.SelectedIndex > -1 && listBoxｽﾀｲﾙ.Items[listBoxｽﾀｲﾙ.SelectedIndex].ToString() == textBoxｽﾀｲﾙ.Text)
			{
				switch (textBoxｽﾀｲﾙ.Text)
				{
					case "Italic":
						fontStyle |= FontStyle.Italic;
						break;
					case "Bold":
						fontStyle |= FontStyle.Bold;
						break;
					case "Bold Italic":
						fontStyle |= FontStyle.Italic;
						fontStyle |= FontStyle.Bold;
						break;
				}
			}
			if (checkBox取り消し線.Checked)
			{
				fontStyle |= FontStyle.Strikeout;
			}
			if (checkBox下線.Checked)
			{
				fontStyle |= FontStyle.Underline;
			}
			float fontSize = parent.FontSize;
			// A size picked from the list wins over typed text; text that does not parse keeps the
			// parent's size.
			if (listBoxｻｲｽﾞ.SelectedIndex > -1)
			{
				fontSize = float.Parse(listBoxｻｲｽﾞ.Items[listBoxｻｲｽﾞ.SelectedIndex].ToString());
			}
			else if (!float.TryParse(textBoxｻｲｽﾞ.Text, out fontSize))
			{
				fontSize = parent.FontSize;
			}
			// The sample font is built from the chosen name, size and style and is shown in the
			// sample label and stored in cFont below.
			Font font = new Font(fontName, fontSize, fontStyle);
			string sample = SAMPLE_ENG;
			try
			{
				LOGFONT logFont = new LOGFONT();
				font.ToLogFont(logFont);
				// A font whose character set is Shift-JIS gets the Japanese sample; if ToLogFont
				// fails, the Latin sample is kept.
				if (logFont.lfCharSet == SHIFT_JIS)
				{
					sample = SAMPLE_JPN;
				}
			}
			catch
			{
			}
			labelｻﾝﾌﾟﾙ.Font = font;
			labelｻﾝﾌﾟﾙ.Text = sample;
			// The sample font is the one getFont hands back to the caller.
			cFont = font;
		}

		private void listBoxﾌｫﾝﾄ名_SelectedIndexChanged(object sender, EventArgs e)
		{
			// When nothing is selected, the list's own Text is used instead of an item.
			int index = listBoxﾌｫﾝﾄ名.SelectedIndex;
			string text = index > -1 ? listBoxﾌｫﾝﾄ名.Items[index].ToString() : listBoxﾌｫﾝﾄ名.Text;
			// The text box is updated only for a choice the user made. A change caused by the text
			// box's own handler would otherwise write back into it in a loop.
			if (listBoxﾌｫﾝﾄ名.Focused)
			{
				textBoxﾌｫﾝﾄ名.Text = text;
			}
			if (isLoaded)
			{
				ShowSample();
				Enable_button適用();
			}
		}

		private void Init_listBoxｽﾀｲﾙ(string fontName)
		{
			// 標準 is always the first item, so the SelectedIndex of 0 at the end always picks the
			// plain style.
			listBoxｽﾀｲﾙ.Items.Clear();
			listBoxｽﾀｲﾙ.Items.Add("標準");
			if (fontName != null)
			{
				// Called only with a name taken from the installed-font list, or with null, which
				// adds no style beyond 標準.
				FontFamily family = new FontFamily(fontName);
				if (family.IsStyleAvailable(FontStyle.Italic))
				{
					listBoxｽﾀｲﾙ.Items.Add("Italic");
				}
				if (family.IsStyleAvailable(FontStyle.Bold))
				{
					listBoxｽﾀｲﾙ.Items.Add("Bold");
				}
				// "Bold Italic" is offered only when the family has both styles.
				if (family.IsStyleAvailable(FontStyle.Bold) && family.IsStyleAvailable(FontStyle.Italic))
				{
					listBoxｽﾀｲﾙ.Items.Add("Bold Italic");
				}
			}
			listBoxｽﾀｲﾙ.SelectedIndex = 0;
		}

		private void listBoxｽﾀｲﾙ_SelectedIndexChanged(object sender, EventArgs e)
		{
			int index = listBoxｽﾀｲﾙ.SelectedIndex;
			string text = index > -1 ? listBoxｽﾀｲﾙ.Items[index].ToString() : listBoxｽﾀｲﾙ.Text;
			if (listBoxｽﾀｲﾙ.Focused)
			{
				textBoxｽﾀｲﾙ.Text = text;
			}
			if (isLoaded)
			{
				ShowSample();
				Enable_button適用();
			}
		}

		private void listBoxｻｲｽﾞ_SelectedIndexChanged(object sender, EventArgs e)
		{
			int index = listBoxｻｲｽﾞ.SelectedIndex;
			string text = index > -1 ? listBoxｻｲｽﾞ.Items[index].ToString() : listBoxｻｲｽﾞ.Text;
			if (listBoxｻｲｽﾞ.Focused)
			{
				textBoxｻｲｽﾞ.Text = text;
			}
			if (isLoaded)
			{
				ShowSample();
				Enable_button適用();
			}
		}

		private void checkBox取り消し線_CheckedChanged(object sender, EventArgs e)
		{
			if (isLoaded)
			{
				ShowSample();
				Enable_button適用();
			}
		}

		private void checkBox下線_CheckedChanged(object sender, EventArgs e)
		{
			if (isLoaded)
			{
				ShowSample();
				Enable_button適用();
			}
		}

		private void textBoxﾌｫﾝﾄ名_TextChanged(object sender, EventArgs e)
		{
			// IndexOf needs an exact match, and no match sets the index to -1, clearing the
			// selection. The list handler that follows does not write back, because the list does
			// not have focus.
			listBoxﾌｫﾝﾄ名.SelectedIndex = listBoxﾌｫﾝﾄ名.Items.IndexOf(((TextBox)sender).Text);
			if (isLoaded)
			{
				ShowSample();
				Enable_button適用();
			}
		}

		private void textBoxｽﾀｲﾙ_TextChanged(object sender, EventArgs e)
		{
			listBoxｽﾀｲﾙ.SelectedIndex = listBoxｽﾀｲﾙ.Items.IndexOf(((TextBox)sender).Text);
			if (isLoaded)
			{
				ShowSample();
				Enable_button適用();
			}
		}

		private void textBoxｻｲｽﾞ_TextChanged(object sender, EventArgs e)
		{
			string text = ((TextBox)sender).Text;
			// A size that is not in the list clears the selection. Text that does not parse
			// refreshes nothing, so the last valid sample stays.
			listBoxｻｲｽﾞ.SelectedIndex = listBoxｻｲｽﾞ.Items.IndexOf(text);
			try
			{
				// float.Parse is used only as a test: a parse failure throws, and the empty catch
				// skips the refresh.
				float.Parse(text);
				if (isLoaded)
				{
					ShowSample();
					Enable_button適用();
				}
			}
			catch
			{
			}
		}

		/// <summary>
		/// Returns the parent's font until ShowSample first runs. Load calls ShowSample, so after
		/// the dialog opens it is the sample font even if nothing was changed.
		/// </summary>
		public Font getFont()
		{
			return cFont;
		}

		private void checkBox3_CheckedChanged(object sender, EventArgs e)
		{
			listBox1.Enabled = checkBox3.Checked;
			// Unlike most handlers this enables Apply without testing isLoaded, so it also enables
			// Apply when ShowWolfDb checks the box during loading.
			Enable_button適用();
			if (!listBox1.Enabled)
			{
				// With the binding turned off, no item stays selected, so a stale item is not
				// applied later.
				listBox1.SelectedIndex = -1;
			}
			// A database binding and a text link exclude each other, so turning the binding on
			// clears the link.
			if (checkBox3.Checked)
			{
				textExpression.Text = "";
				textControlName.Text = "";
			}
			// The column option is shown only while this binding box is both checked and visible.
			checkBox6.Visible = checkBox3.Checked && checkBox3.Visible;
			// A column setting the parent already has is shown again each time a binding is turned
			// on.
			if (parent.StringIndex >= 0)
			{
				checkBox6.Checked = true;
			}
		}

		private void checkBox5_CheckedChanged(object sender, EventArgs e)
		{
			// Mirrors checkBox3_CheckedChanged for the CSV column editor: it enables the editor,
			// clears any text link when turned on and shows the column option.
			CsVColEditor1.Enabled = checkBox5.Checked;
			Enable_button適用();
			if (!listBox1.Enabled)
			{
				listBox1.SelectedIndex = -1;
			}
			if (checkBox5.Checked)
			{
				textExpression.Text = "";
				textControlName.Text = "";
			}
			checkBox6.Visible = checkBox5.Checked && checkBox5.Visible;
			if (parent.StringIndex >= 0)
			{
				checkBox6.Checked = true;
			}
		}

		/// <summary>
		/// Expects a Category table with Table, CategoryName and PmKey columns, plus one table per
		/// category named by its Table value, with Field, ItemName and, when present, Convert. Any
		/// failure shows a message and keeps whatever nodes and items were already added.
		/// </summary>
		private void Init_WOLFDB()
		{
			DataSet dataSet = new DataSet();
			DataTable categoryTable = new DataTable();
			DataTable itemTable = new DataTable();
			try
			{
				try
				{
					System.IO.StreamReader reader = null;
					// The item list is read from beside the executable, in the system default code
					// page. DTDs and external resolution are turned off for the XML reader, which closes
					// the file even when reading fails.
					reader = new System.IO.StreamReader(Application.StartupPath + "\\" + DBITEM_FILENAME, Encoding.Default);
					System.Xml.XmlReaderSettings settings = new System.Xml.XmlReaderSettings();
					settings.CloseInput = true;
					settings.DtdProcessing = System.Xml.DtdProcessing.Ignore;
					settings.XmlResolver = null;
					using (System.Xml.XmlReader xmlReader = System.Xml.XmlReader.Create(reader, settings))
					{
						dataSet.ReadXml(xmlReader);
					}
					reader.Close();
					categoryTable = dataSet.Tables["Category"];
					for (int i = 0; i < categoryTable.Rows.Count; i++)
					{
						DataRow category = categoryTable.Rows[i];
						// The category node has the table name as its key and the primary key in
						// ImageKey. BindWolfData reads both back from these places.
						treeView1.Nodes.Add(category["Table"].ToString(), category["CategoryName"].ToString(), category["PmKey"].ToString());
						// Category node i is always treeView1.Nodes[i], because the tree starts
						// empty and nodes are added in row order.
						itemTable = categoryTable.DataSet.Tables[category["Table"].ToString()];
						for (int j = 0; j < itemTable.Rows.Count; j++)
						{
							DataRow item = itemTable.Rows[j];
							// A table with more than three columns also has a Convert column,
							// which is kept in the item node's ImageKey.
							if (itemTable.Columns.Count > 3)
							{
								treeView1.Nodes[i].Nodes.Add(item["Field"].ToString(), item["ItemName"].ToString(), item["Convert"].ToString());
							}
							else
							{
								treeView1.Nodes[i].Nodes.Add(item["Field"].ToString(), item["ItemName"].ToString());
							}
							// listBox1 gets a flat list of item names in file order across all
							// categories; BindWolfData later finds the item again by this name.
							listBox1.Items.Add(item["ItemName"].ToString());
						}
					}
				}
				catch (Exception ex)
				{
					MessageBox.Show("ＤＢ項目リストの作成に失敗しました。\r\n" + ex.Message);
				}
			}
			finally
			{
				// itemTable and categoryTable refer to tables inside dataSet, and all three are
				// disposed here because the tree and list keep only strings.
				if (itemTable != null)
				{
					itemTable.Dispose();
				}
				if (categoryTable != null)
				{
					categoryTable.Dispose();
				}
				if (dataSet != null)
				{
					dataSet.Dispose();
				}
			}
		}

		/// <summary>
		/// Example: the text "a", blank line, " b " is trimmed to "a", blank line, " b"; the lines
		/// "a" and " b" are added and the blank one is skipped. Lines after the first keep their
		/// leading spaces.
		/// </summary>
		private void button2_Click(object sender, EventArgs e)
		{
			string text = textBox4.Text.Trim();
			int position = -1;
			// Each non-blank line of the text box becomes one phrase; blank lines are dropped and
			// the surrounding whitespace is trimmed first.
			do
			{
				position = text.IndexOf("\r\n");
				string line;
				if (position != -1)
				{
					line = text.Substring(0, text.IndexOf("\r\n"));
					text = text.Substring(position + 2);
				}
				else
				{
					line = text;
				}
				if (line.Trim() != "")
				{
					listBox2.Items.Add(line);
				}
			} while (position != -1);
			textBox4.Text = "";
		}

		private void button4_Click(object sender, EventArgs e)
		{
			// Does nothing when no phrase is selected.
			if (listBox2.SelectedIndex >= 0)
			{
				listBox2.Items.RemoveAt(listBox2.SelectedIndex);
			}
		}

		private void button5_Click(object sender, EventArgs e)
		{
			// The top item cannot move up; nothing happens when the index is 0 or nothing is
			// selected.
			if (listBox2.SelectedIndex > 0)
			{
				// Example: the item at index 2 is removed and inserted again at index 1, and the
				// selection follows it. Items are stored back as strings.
				int index = listBox2.SelectedIndex;
				string item = listBox2.SelectedItem.ToString();
				listBox2.Items.RemoveAt(index);
				index = index - 1;
				listBox2.Items.Insert(index, item);
				listBox2.SelectedIndex = index;
			}
		}

		private void button6_Click(object sender, EventArgs e)
		{
			// The last item cannot move down.
			if (listBox2.SelectedIndex >= 0 && listBox2.SelectedIndex < listBox2.Items.Count - 1)
			{
				int index = listBox2.SelectedIndex;
				string item = listBox2.SelectedItem.ToString();
				listBox2.Items.RemoveAt(index);
				index = index + 1;
				listBox2.Items.Insert(index, item);
				listBox2.SelectedIndex = index;
			}
		}

		/// <summary>
		/// A locked parent keeps its binding. Otherwise the selected name is looked up in the tree
		/// built by Init_WOLFDB, and the binding values come from the node keys and ImageKeys
		/// stored there.
		/// </summary>
		private void BindWolfData()
		{
			if (parent.Lock)
			{
				return;
			}
			if (listBox1.SelectedIndex >= 0)
			{
				string itemName = listBox1.SelectedItem.ToString();
				for (int i = 0; i < treeView1.Nodes.Count; i++)
				{
					for (int j = 0; j < treeView1.Nodes[i].Nodes.Count; j++)
					{
						// When several categories have an item with the same name, the last match
						// wins.
						if (treeView1.Nodes[i].Nodes[j].Text == itemName)
						{
							parent.DataBind = treeView1.Nodes[i].Nodes[j].Text;
							parent.TableName = treeView1.Nodes[i].Name;
							parent.FieldName = treeView1.Nodes[i].Nodes[j].Name;
							// Items loaded without a Convert column have an empty ImageKey, so
							// ConvertString becomes "".
							parent.ConvertString = treeView1.Nodes[i].Nodes[j].ImageKey.ToString();
							parent.PrimaryKey = treeView1.Nodes[i].ImageKey;
						}
					}
				}
			}
		}

		private void ShowWolfDb()
		{
			// A document-file field or one with no binding shows no binding, and both the box and
			// the item selection are cleared.
			if (parent.DataBind != "" && !parent.isDocFile)
			{
				// In CSV mode a stored binding is taken to be a CSV column rather than a WOLF DB
				// item.
				if (!CsvMode)
				{
					checkBox3.Checked = true;
					listBox1.SelectedItem = parent.DataBind;
					return;
				}
				checkBox3.Checked = false;
				checkBox3.Visible = false;
				listBox1.SelectedIndex = -1;
				listBox1.Visible = false;
				checkBox5.Checked = true;
				checkBox5.Visible = true;
				CsVColEditor1.SelRow = parent.DataBind;
				return;
			}
			checkBox3.Checked = false;
			listBox1.SelectedIndex = -1;
		}

		/// <summary>
		/// Returns the stock phrase at iIndex as shown in the list, including any unapplied edits.
		/// </summary>
		public string GetDataAt(int iIndex)
		{
			// An index out of range gives an empty string rather than throwing.
			if (iIndex < listBox2.Items.Count && iIndex >= 0)
			{
				return listBox2.Items[iIndex].ToString();
			}
			return "";
		}

		private void textBox小数点以下桁数_KeyPress(object sender, KeyPressEventArgs e)
		{
			// A period or backspace resets the value to 0, and other non-digits are rejected. With
			// MaxLength 1, the decimal places stay between 0 and 9.
			if (e.KeyChar == '.' || e.KeyChar == '\b')
			{
				// Setting the text raises textBox小数点以下桁数_TextChanged, which selects the new "0" so
				// the next digit replaces it.
				textBox小数点以下桁数.Text = "0";
				e.Handled = true;
				textBox小数点以下桁数.SelectAll();
				return;
			}
			if ('0' > e.KeyChar || e.KeyChar > '9')
			{
				e.Handled = true;
			}
		}

		/// <summary>
		/// Lists every other LabelText on the same sheet, draws each as a rectangle on a scaled
		/// thumbnail of the sheet image, and restores a stored link.
		/// </summary>
		private void Init_テキスト連携tab()
		{
			listBox3.Items.Clear();
			PictureBox sheet = (PictureBox)parent.Parent;
			pictureBox1.Width = PB_W;
			pictureBox1.Height = PB_H;
			pictureBox1.Top = TATE_Y;
			pictureBox1.Left = TATE_X;
			// A landscape sheet gets a landscape thumbnail, with width and height swapped and its
			// own offset.
			if (sheet.Width > sheet.Height)
			{
				pictureBox1.Width = PB_H;
				pictureBox1.Height = PB_W;
				pictureBox1.Top = YOKO_Y;
				pictureBox1.Left = YOKO_X;
			}
			pictureBox1.Image = new Bitmap((Bitmap)sheet.Image, pictureBox1.Width, pictureBox1.Height);
			// One scale, width over width, is used for both axes; it matches because the thumbnail
			// keeps the sheet's orientation.
			float scale = (float)pictureBox1.Width / sheet.Width;
			Graphics graphics = Graphics.FromImage(pictureBox1.Image);
			Pen pen = new Pen(Color.Black, 1f);
			for (int i = 0; i < parent.Parent.Controls.Count; i++)
			{
				if (parent.Parent.Controls[i] is LabelText)
				{
					LabelText label = (LabelText)parent.Parent.Controls[i];
					if (label != parent)
					{
						// listBox3 is sorted, so items appear by name rather than in sheet order.
						listBox3.Items.Add("ラベルテキスト" + label.ControlName);
						graphics.DrawRectangle(pen, label.Left * scale, label.Top * scale, label.Width * scale, label.Height * scale);
					}
				}
			}
			// The relation is restored only if that control still exists on the sheet; the item
			// text is the "ラベルテキスト" prefix plus the control name, and Substring(7) strips that
			// seven-character prefix to recover the name.
			if (parent.Relation != "" && listBox3.Items.Contains("ラベルテキスト" + parent.Relation))
			{
				listBox3.SelectedItem = "ラベルテキスト" + parent.Relation;
				textExpression.Text = "=" + listBox3.SelectedItem.ToString() + ".Value";
				// The stored relation is the bare control name, without the seven-character list
				// prefix.
				textControlName.Text = listBox3.SelectedItem.ToString().Substring(7);
			}
			pen.Dispose();
			graphics.Dispose();
		}

		/// <summary>
		/// Writes the display-format and print settings into the parent and rebuilds its
		/// TextMessage from SText. A locked parent is left unchanged.
		/// </summary>
		public void getDisplayForm()
		{
			if (parent.Lock)
			{
				return;
			}
			parent.textBox1.ImeMode = ImeMode.Alpha;
			// The IME mode is Alpha for number and date fields and Hiragana only for text.
			if (radioButton文字.Checked)
			{
				parent.DisplayForm = 0;
				parent.textBox1.ImeMode = ImeMode.Hiragana;
			}
			else if (radioButton数値.Checked)
			{
				parent.DisplayForm = 1;
			}
			else if (radioButton日付.Checked)
			{
				parent.DisplayForm = 2;
			}
			// The decimals box always holds one digit, because its KeyPress and TextChanged
			// handlers allow nothing else, so this parse gets 0 to 9.
			parent.Digits = int.Parse(textBox小数点以下桁数.Text);
			parent.Comma = checkBoxｶﾝﾏ表示.Checked;
			parent.Currency = checkBox通貨.Checked;
			parent.CurSign = comboBox通貨記号.Text;
			parent.DateFormat = comboBox日付形式.Text;
			parent.Today = checkBox4.Checked;
			parent.UnWrite = checkBox1.Checked;
			parent.UnPrint = checkBox2.Checked;
			if (checkBox6.Checked)
			{
				parent.StringIndex = int.Parse(textBox1.Text) - 1;
			}
			else
			{
				parent.StringIndex = -1;
			}
			// TextMessage starts as the raw text, so a text field, or a number or date that does
			// not parse, keeps it as it is.
			parent.TextMessage = parent.SText;
			// A number that cannot be parsed keeps the raw text. Currency overrides comma, and
			// comma overrides plain: 1234.5 with 2 digits and commas gives "1,234.50".
			if (parent.DisplayForm == 1)
			{
				double value = 0d;
				if (!double.TryParse(parent.SText, out value))
				{
					return;
				}
				// A new NumberFormatInfo is culture-independent, so the group separator is "," and
				// the decimal point "." whatever the machine's culture.
				System.Globalization.NumberFormatInfo format = new System.Globalization.NumberFormatInfo();
				format.NumberDecimalDigits = parent.Digits;
				// Pattern 1 places the minus sign before the number, as in "-1,234.50", or before
				// the symbol for currency, as in "-¥1,234.50".
				format.NumberNegativePattern = 1;
				format.CurrencyDecimalDigits = parent.Digits;
				format.CurrencyNegativePattern = 1;
				format.CurrencySymbol = parent.CurSign;
				parent.TextMessage = value.ToString("F", format);
				if (parent.Comma)
				{
					parent.TextMessage = value.ToString("N", format);
				}
				if (parent.Currency)
				{
					parent.TextMessage = value.ToString("C", format);
					return;
				}
			}
			else if (parent.DisplayForm == 2)
			{
				DateTime date = DateTime.Today;
				// The ja-JP culture with the Japanese calendar makes "g" give the era name and
				// "yy" the year within that era.
				System.Globalization.Calendar calendar = new System.Globalization.JapaneseCalendar();
				System.Globalization.CultureInfo culture = new System.Globalization.CultureInfo("ja-JP");
				culture.DateTimeFormat.Calendar = calendar;
				if (parent.DateFormat == "")
				{
					parent.DateFormat = "YYYY/MM/DD";
				}
				// Today's date is used unless the field gives one of its own. Its text is tried
				// first as yyyyMMdd and then as any date; if neither works, the raw text stays.
				if (!parent.Today)
				{
					string text = parent.SText;
					if (!DateTime.TryParseExact(text, "yyyyMMdd", System.Globalization.DateTimeFormatInfo.InvariantInfo, System.Globalization.DateTimeStyles.None, out date) && !DateTime.TryParse(text, out date))
					{
						return;
					}
				}
				// "short" and "long" are also accepted, as names for the slash and 年月日 patterns;
				// an empty format was already replaced with the slash pattern above.
				if (parent.DateFormat == "short" || parent.DateFormat == "YYYY/MM/DD" || parent.DateFormat == "")
				{
					parent.TextMessage = date.ToString("yyyy/MM/dd");
					return;
				}
				if (parent.DateFormat == "long" || parent.DateFormat == "YYYY年MM月DD日")
				{
					parent.TextMessage = date.ToString("yyyy年MM月dd日");
					return;
				}
				if (parent.DateFormat == "和暦(元号有)" || parent.DateFormat == "和暦")
				{
					parent.TextMessage = date.ToString("g yy年MM月dd日", culture);
					return;
				}
				if (parent.DateFormat == "和暦(元号無)")
				{
					parent.TextMessage = date.ToString("yy年MM月dd日", culture);
					return;
				}
				try
				{
					// A custom pattern with g or e is formatted in the Japanese calendar, with e
					// read as the year. A pattern that fails to format gives empty text.
					if (parent.DateFormat.IndexOf('g') >= 0 || parent.DateFormat.IndexOf('e') >= 0)
					{
						// Every "e" is replaced, including any inside literal text: "gee年MM月dd日"
						// becomes "gyy年MM月dd日".
						parent.TextMessage = date.ToString(parent.DateFormat.Replace("e", "y"), culture);
					}
					else
					{
						parent.TextMessage = date.ToString(parent.DateFormat);
					}
				}
				catch
				{
					parent.TextMessage = "";
				}
			}
		}

		private void listBox3_SelectedIndexChanged(object sender, EventArgs e)
		{
			PictureBox sheet = (PictureBox)parent.Parent;
			// The thumbnail is redrawn from the sheet image every time so the previous red
			// highlight is removed.
			pictureBox1.Image = new Bitmap((Bitmap)sheet.Image, pictureBox1.Width, pictureBox1.Height);
			float scale = (float)pictureBox1.Width / sheet.Width;
			Graphics graphics = Graphics.FromImage(pictureBox1.Image);
			Pen blackPen = new Pen(Color.Black, 1f);
			Pen redPen = new Pen(Color.Red, 1f);
			for (int i = 0; i < parent.Parent.Controls.Count; i++)
			{
				if (parent.Parent.Controls[i] is LabelText)
				{
					LabelText label = (LabelText)parent.Parent.Controls[i];
					if (label != parent)
					{
						// Substring(7) removes the seven-character "ラベルテキスト" prefix so the item
						// can be compared with ControlName; every item in listBox3 carries that
						// prefix.
						if (listBox3.SelectedItem != null && listBox3.SelectedItem.ToString().Substring(7) == label.ControlName)
						{
							graphics.DrawRectangle(redPen, label.Left * scale, label.Top * scale, label.Width * scale, label.Height * scale);
						}
						else
						{
							graphics.DrawRectangle(blackPen, label.Left * scale, label.Top * scale, label.Width * scale, label.Height * scale);
						}
					}
				}
			}
			redPen.Dispose();
			blackPen.Dispose();
			graphics.Dispose();
			pictureBox1.Refresh();
			if (listBox3.SelectedItem != null)
			{
				// Apply is enabled only when the chosen control differs from the current link.
				if (textExpression.Text != "=" + listBox3.SelectedItem.ToString() + ".Value")
				{
					Enable_button適用();
				}
				textExpression.Text = "=" + listBox3.SelectedItem.ToString() + ".Value";
				textControlName.Text = listBox3.SelectedItem.ToString().Substring(7);
				// Choosing a link unchecks both binding boxes; their handlers clear the link only
				// when a box is checked, so the link set just above stays.
				checkBox3.Checked = false;
				checkBox5.Checked = false;
			}
		}

		private void listBox3_DoubleClick(object sender, EventArgs e)
		{
		}

		private void textExpression_KeyDown(object sender, KeyEventArgs e)
		{
			// The expression box is read-only, so Backspace or Delete removes the whole link at
			// once instead of editing text; Apply is enabled only if there was a link to remove.
			if (e.KeyCode == Keys.Back || e.KeyCode == Keys.Delete)
			{
				if (textExpression.Text != "")
				{
					Enable_button適用();
				}
				e.Handled = true;
				textExpression.Text = "";
				textControlName.Text = "";
			}
		}

		private void checkBox6_CheckedChanged(object sender, EventArgs e)
		{
			textBox1.Visible = checkBox6.Checked;
			label7.Visible = checkBox6.Checked;
			checkBox7.Visible = checkBox6.Checked;
			// The "from the right" label needs both the column option and the right-alignment box.
			label6.Visible = checkBox6.Checked && checkBox7.Checked;
		}

		private void textBox1_TextChanged(object sender, EventArgs e)
		{
			// Example: typing "0" puts back the last valid value, for example "3". Setting the
			// text raises this handler again, which parses the restored value and keeps it.
			int column = 1;
			// Text that is not a positive integer is put back to the last valid column, and the
			// caret goes to the end.
			if (!int.TryParse(textBox1.Text, out column) || column <= 0)
			{
				textBox1.Text = iKetame.ToString();
				textBox1.SelectionStart = 3;
				textBox1.SelectionLength = 0;
				return;
			}
			iKetame = column;
		}

		private void checkBox7_CheckedChanged(object sender, EventArgs e)
		{
			// The label shows exactly when right alignment is checked.
			label6.Visible = checkBox7.Checked;
		}

		private void comboBox日付形式_SelectedIndexChanged(object sender, EventArgs e)
		{
		}

		private void textBox小数点以下桁数_Enter(object sender, EventArgs e)
		{
			// Selecting all text on entry and on mouse-up means the next digit replaces the
			// single-character value instead of being refused by MaxLength.
			textBox小数点以下桁数.SelectAll();
		}

		private void textBox小数点以下桁数_MouseUp(object sender, MouseEventArgs e)
		{
			textBox小数点以下桁数.SelectAll();
		}

		private void textBox小数点以下桁数_TextChanged(object sender, EventArgs e)
		{
			// An emptied box becomes "0", so later int.Parse calls always see a digit.
			if (textBox小数点以下桁数.Text == "")
			{
				// Setting "0" raises this handler again; the text is no longer empty, so that call
				// only selects it.
				textBox小数点以下桁数.Text = "0";
			}
			textBox小数点以下桁数.SelectAll();
		}

		/// <summary>
		/// This class mirrors the Win32 LOGFONT layout so that Font.ToLogFont can fill it; the
		/// field order and the 32-character face name must not change.
		/// </summary>
		[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
		public class LOGFONT
		{
			public int lfHeight;
			public int lfWidth;
			public int lfEscapement;
			public int lfOrientation;
			public int lfWeight;
			public byte lfItalic;
			public byte lfUnderline;
			public byte lfStrikeOut;
			/// <summary>
			/// The character set ShowSample compares with SHIFT_JIS to choose the sample string.
			/// </summary>
			public byte lfCharSet;
			public byte lfOutPrecision;
			public byte lfClipPrecision;
			public byte lfQuality;
			public byte lfPitchAndFamily;
			[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
			public string lfFaceName;
		}
	}
}
