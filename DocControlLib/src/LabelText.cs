/*
 * Provides a text label that sits on a document layout surface, paints its own text and switches
 * to an embedded TextBox for editing when double-clicked. The painting honours horizontal and
 * vertical alignment, justification, custom character and line pitch, and a fit-to-box mode. The
 * context menu changes font, alignment and transparency. It also binds the label to a data item,
 * built from an XML item list beside the executable or from a CSV column list. Actions that
 * involve several controls (delete, align, same size, one-character-per-cell layout) go out
 * through OnContextClick for the host to carry out. TextFormat turns the entered text into the
 * drawn TextMessage as a number or date, then RelationDrawMojiretsu copies that text to every
 * label whose Relation names this one. Lock switches the control between design mode, which uses
 * propertyList and shows the editing menus, and input mode, which uses datalistList and can show
 * the candidate list.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections;
using System.Globalization;
using System.Data;
using System.IO;
using System.Text;
using System.Xml;

namespace DocControlLib
{
	/// <summary>
	/// Userコントロールの概要の説明
	/// </summary>
	public partial class LabelText : DocControl
	{
		//DB項目テーブルXMLファイル名
		private const string DBITEM_FILENAME = "DBItemList.xml";
		/// <summary>
		/// Holds the property dialog only while it is shown; the click handler disposes it and sets
		/// this back to null as soon as ShowDialog returns.
		/// </summary>
		private PropertyForm1 propertyForm = null;
		private DataListForm1 datalistForm = null;

		/// <summary>
		/// Raised by the duplicate menu item, which passes this control as sender; the host is
		/// expected to create the copy, for example through Clone.
		/// </summary>
		public override event System.EventHandler OnCopyControl;
		/// <summary>
		/// When a handler is attached, most menu actions only raise this event and leave the work
		/// to the host; with no handler, delete falls back to Delete and the align and size items
		/// do nothing.
		/// </summary>
		public override event ContextMenuEventHandler OnContextClick;
		/// <summary>
		/// Only a CR LF pair starts a new line for drawing and measuring, so a lone LF stays inside
		/// the line it belongs to.
		/// </summary>
		private string[] LINE_SEPARATOR = new string[] {"\r\n"};
		static private string ITEM_SELECT_MSG = "（選択項目）";
		/// <summary>
		/// Very large layout box for MeasureString, so that measured sizes are not wrapped or
		/// clipped by the control's own size.
		/// </summary>
		private SizeF MAX_SIZE = new SizeF(10000, 10000);
		/// <summary>
		/// propertyList is the candidate list while the control is unlocked and datalistList while
		/// it is locked; DataList, DataAdd and DataCount pick between them by the current Lock
		/// value.
		/// </summary>
		private ArrayList propertyList = new ArrayList();
		private ArrayList datalistList = new ArrayList();
		/// <summary>
		/// Name of the bound data item; when it is non-empty the text is drawn blue and the unbind
		/// menu item is enabled.
		/// </summary>
		private string sDataBind = "";
		private string sTableName = "";
		private string sFieldName = "";
		private string sPmKey = "";
		/// <summary>
		/// aOrigin and aConv are parallel lists built by ConvertString; the entry at index i in
		/// aOrigin is replaced by the entry at the same index in aConv when it is assigned through
		/// SText.
		/// </summary>
		private ArrayList aOrigin = new ArrayList();
		private ArrayList aConv = new ArrayList();
		/// <summary>
		/// The string that is actually painted; it can differ from textBox1.Text after number or
		/// date formatting, or when the bound item name is shown instead.
		/// </summary>
		private string textMessage = "";
		private ArrayList aDataList;

		//フォント
		private float fFontSize = 12;

		/// <summary>
		/// The font name, size and style are kept next to cFont so that each of the FontName,
		/// FontSize and FontStyle setters can rebuild cFont after changing one part.
		/// </summary>
		private string sFontName = "ＭＳ ゴシック";
		private Font cFont = new Font("ＭＳ ゴシック", 12f);
		private FontStyle cFontStyle;

		//配置
		private int iYokoichi = (int)Define.HorizontalEnum.LEFT;
		/// <summary>
		/// The vertical position is stored with the same HorizontalEnum values: LEFT is drawn at
		/// the top and RIGHT at the bottom, as the vertical menu items and DrawMojiretsu map them.
		/// </summary>
		private int iTateichi = (int)Define.HorizontalEnum.CENTER;

		//透過
		private bool bTransparency = false;

		//フォーカス
		private bool bFocus = false;

		//ロック
		private bool bLock = false;
		private bool bPluralDataBind = false;
		/// <summary>
		/// Form that is shown, non-modally, by the WOLF data menu item after the label enters edit
		/// mode.
		/// </summary>
		public Form frm = null;

		//印字しない
		private bool bUnWrite = false;

		private bool bUnPrint = false;

		//桁数

		private bool bYokoPitchNormal = true;
		/// <summary>
		/// When a Normal flag is false, the matching pitch value is added between characters (Yoko)
		/// or between lines (Tate) while drawing.
		/// </summary>
		private bool bTatePitchNormal = true;
		private float fYokoPitch = 0;
		private float fTatePitch = 0;
		/// <summary>
		/// When true, DrawMojiretsu shrinks the font until the whole text fits inside the control.
		/// </summary>
		private bool bMojiInRegion = false;

		/// <summary>
		/// Selects how TextFormat renders the text: 1 formats it as a number, 2 as a date, and any
		/// other value leaves it as typed.
		/// </summary>
		private int iDisplayForm = 0;
		private int iDigits = 0;
		private bool bComma = false;
		private bool bCurrency = false;
		private string sCurSign = "";
		private string sDateFormat = "";
		private bool bToday = false;

		private string sConvert;

		//返還変数
		private bool bisDocFile = false;
		private ContextMenuStrip contextMenuStrip1;
		private ToolStripMenuItem フォントFToolStripMenuItem;
		private FontDialog fontDialog1;
		private ToolStripMenuItem 配置ToolStripMenuItem;
		private ToolStripMenuItem 横位置HToolStripMenuItem;
		private ToolStripMenuItem 左寄せLToolStripMenuItem;
		private ToolStripMenuItem 中央揃えToolStripMenuItem;
		private ToolStripMenuItem 右詰めRToolStripMenuItem;
		private ToolStripMenuItem 均等割付ToolStripMenuItem;
		private ToolStripMenuItem 縦位置VToolStripMenuItem;
		private ToolStripMenuItem 左詰めLToolStripMenuItem;
		private ToolStripMenuItem 中央揃えCToolStripMenuItem;
		private ToolStripMenuItem 右詰めRToolStripMenuItem1;
		private ToolStripMenuItem 透過OToolStripMenuItem;
		private ToolStripSeparator toolStripMenuItem1;
		private ToolStripMenuItem 削除DToolStripMenuItem;

        /// <summary>
        /// The painted text; writing it does not repaint, so callers refresh the control
        /// afterwards.
        /// </summary>
        public string TextMessage
        {
            get
            {
                return textMessage;
            }
            set
            {
                textMessage = value;
            }
        }

		/// <summary>
		/// Reading trims the TextBox content. Writing trims the value, replaces it with its mapped
		/// text if it matches an aOrigin entry, then runs TextFormat. For example, with
		/// ConvertString "1|one;2|two;" assigning " 2 " leaves "two" in the TextBox.
		/// </summary>
		public string SText {
			get{
				return textBox1.Text.Trim();
			}
			set {
				textBox1.Text = value.Trim();
				for (int i = 0;i < aOrigin.Count; i++){
					if (this.SText == aOrigin[i].ToString()){
						textBox1.Text = aConv[i].ToString();
						break;
					}
				}
				TextFormat();
			}
		}

		///<remarks>
		/// ad 2007/0629 Start
		///</remarks>
		/// <summary>
		/// DataBind
		/// </summary>
		public string DataBind {
			get {
				return sDataBind;
			}
			// Besides storing the name, this overwrites textMessage and the TextBox with it, so an
			// unlocked bound label displays the item name until it is cleared.
			set {
				sDataBind = value;
				this.textMessage = value;
				textBox1.Text = value;
				if (sDataBind != "" && sDataBind != null) {
					関連付け解除CToolStripMenuItem.Enabled = true;
				} else {
					関連付け解除CToolStripMenuItem.Enabled = false;
				}
			}
		}

		// 条件設定
		/// <summary>
		/// 連結文字の表示（宛名エンジン専用の規程したタグから生成した文字列の場合はTrue）
		/// </summary>
		public bool PluralDataBind
		{
			get
			{
				return bPluralDataBind;
			}
			set
			{
				bPluralDataBind = value;
			}
		}
        // 条件設定 ここから
        public string TableName {
            get
            {
                return sTableName;
            }
            set
            {
                sTableName = value;
            }
        }
        public string FieldName
        {
            get
            {
                return sFieldName;
            }
            set
            {
                sFieldName = value;
            }
        }
        public string PrimaryKey
        {
            get
            {
                return sPmKey;
            }
            set
            {
                sPmKey = value;
            }
        }
        // 条件設定 ここまで

		//「基本設定」タブの「マスター値の置き換え」の値へ更新
        public string ConvertString
        {
            get
            {
                return sConvert;
            }
            set
            {
                // Parses units ending in ';' into original|replacement pairs; text after the last
                // ';' is not read. For example "A|x;B;C|y" gives aOrigin [A, B] and aConv [x, ""],
                // and C is dropped because no ';' follows it.
                this.sConvert = value;

                // Both lists are replaced on every assignment, so an empty or null value clears
                // any earlier mapping before the early return.
                aOrigin = new ArrayList();
                aConv = new ArrayList();

                if (ConvertString == "" || ConvertString == null)
                {
                    return;
                }

                string sValue = ConvertString;
                int index;
                string unitStr;
                while (true)
                {
                    index = sValue.IndexOf(";");
                    if (index == -1)
                    {
                        break;
                    }
                    unitStr = sValue.Substring(0, index);
                    sValue = sValue.Substring(index + 1);

                    index = unitStr.IndexOf("|");
                    if (index < 0)
                    {
                        index = unitStr.Length;
                    }
                    aOrigin.Add(unitStr.Substring(0, index));
                    aConv.Add(index < unitStr.Length ? unitStr.Substring(index + 1) : "");
                }
            }
        }

		/// <summary>
		/// Overrides Font with the control's own cFont and splits it into name, size and style;
		/// neither the base Font nor the TextBox font changes here.
		/// </summary>
		public override Font Font {
			get {
				return cFont;
			}
			set {
				cFont = value;
				fFontSize = cFont.Size;
				sFontName = cFont.Name;
				cFontStyle = cFont.Style;
			}
		}

		public float FontSize {
			get {
				return fFontSize;
			}
			set {
				fFontSize = value;
				cFont = new Font(sFontName, fFontSize, cFontStyle);
			}
		}
		/// <summary>
		/// A two-character string: the first digit is the horizontal position and the second the
		/// vertical one. For example "12" sets iYokoichi 1 and iTateichi 2. int.Parse throws for a
		/// non-digit, and Substring throws for a string shorter than two characters. Each menu
		/// check mark is set from the parsed values.
		/// </summary>
		public string Design {
			get {
				return iYokoichi.ToString() + iTateichi.ToString();
			}
			set {
				string sDesign = value;
				this.iYokoichi = int.Parse(sDesign.Substring(0, 1));
				this.iTateichi = int.Parse(sDesign.Substring(1, 1));
				左寄せLToolStripMenuItem.Checked = (this.iYokoichi == (int)Define.HorizontalEnum.LEFT);
				中央揃えToolStripMenuItem.Checked = (this.iYokoichi == (int)Define.HorizontalEnum.CENTER);
				右詰めRToolStripMenuItem.Checked = (this.iYokoichi == (int)Define.HorizontalEnum.RIGHT);
				均等割付ToolStripMenuItem.Checked = (this.iYokoichi == (int)Define.HorizontalEnum.JUSTIFIED);
				左詰めLToolStripMenuItem.Checked = (this.iTateichi == (int)Define.HorizontalEnum.LEFT);
				中央揃えCToolStripMenuItem.Checked = (this.iTateichi == (int)Define.HorizontalEnum.CENTER);
				右詰めRToolStripMenuItem1.Checked = (this.iTateichi == (int)Define.HorizontalEnum.RIGHT);
				均等割付EToolStripMenuItem.Checked = (this.iTateichi == (int)Define.HorizontalEnum.JUSTIFIED);
			}
		}

		public string FontName {
			get {
				return sFontName;
			}
			set {
				sFontName = value;
				cFont = new Font(sFontName, fFontSize, cFontStyle);
			}
		}

		public FontStyle FontStyle {
			get {
				return cFontStyle;
			}
			set {
				cFontStyle = value;
				cFont = new Font(sFontName, fFontSize, cFontStyle);
			}
		}

		/// <summary>
		/// Switches between a transparent and a white background and keeps the menu check mark in
		/// step with the value.
		/// </summary>
		public bool Transparency {
			get {
				return bTransparency;
			}
			set {
				bTransparency = value;
				透過OToolStripMenuItem.Checked = bTransparency;
				if (bTransparency) {
					this.BackColor = System.Drawing.Color.Transparent;
				} else {
					this.BackColor = System.Drawing.Color.White;
				}
				this.Invalidate();
			}
		}

		/// <summary>
		/// Read-only here; the flag is changed by unFocus, MouseDown, Enter and Leave, and
		/// DrawMojiretsu uses it to pick the focused border.
		/// </summary>
		public override bool hasFocus {
			get {
				return bFocus;
			}
		}

		/// <summary>
		/// Locking hides the editing items (separators, link, unlink, duplicate, delete and the
		/// data item menus); unlocking shows them again. The candidate separator is first set to
		/// the opposite of the lock, then overridden when a candidate list exists, so a locked
		/// label with candidates shows only the candidate list item.
		/// </summary>
		public override bool Lock {
			get {
				return bLock;
			}
			set {
				bLock = value;
				toolStripMenuItem1.Visible = !value;
				toolStripMenuItem2.Visible = !value;
				関連付けKToolStripMenuItem.Visible = !value;
				関連付け解除CToolStripMenuItem.Visible = !value;
				削除DToolStripMenuItem.Visible = !value;
				複製CToolStripMenuItem.Visible = !value;
				toolStripMenuItem3.Visible = !value;
				// 候補選択の場合は候補選択のみ表示
				if (HasDataList) {
					toolStripMenuItem3.Visible = value;
					this.入力候補一覧LToolStripMenuItem.Visible = value;
				}
				this.wOLFDB項目ToolStripMenuItem.Visible = !value;
				this.cSV項目VToolStripMenuItem.Visible = !value;
			}
		}

		/// <summary>
		/// The candidate list item is shown or hidden only for a locked, unbound label that has
		/// candidates; it is hidden whenever the value is true.
		/// </summary>
		public bool UnWrite {
			get {
				return bUnWrite;
			}
			set {
				bUnWrite = value;
				if (DataCount > 0 && bLock && sDataBind == "") {
					toolStripMenuItem3.Visible = !value;
					this.入力候補一覧LToolStripMenuItem.Visible = !value;
				}
			}
		}

		/// <summary>
		/// 印刷しない（説明を入力するため）
		/// </summary>
		public override bool UnPrint {
			get {
				return bUnPrint;
			}
			set {
				bUnPrint = value;
			}
		}

		public bool YokoPitchNormal {
			get {
				return bYokoPitchNormal;
			}
			set {
				bYokoPitchNormal = value;
			}
		}

		public bool TatePitchNormal {
			get {
				return bTatePitchNormal;
			}
			set {
				bTatePitchNormal = value;
			}
		}
		/// <summary>
		/// Stored as a float; text that does not parse in the current culture becomes 0, and the
		/// getter formats it back with the current culture.
		/// </summary>
		public string YokoPitch {
			get {
				return fYokoPitch.ToString();
			}
			set {
				float tmpVal;
				if (float.TryParse(value, out tmpVal)) {
					fYokoPitch = float.Parse(value);
				} else {
					fYokoPitch = 0;
				}
			}
		}
		public string TatePitch {
			get {
				return fTatePitch.ToString();
			}
			set {
				float tmpVal;
				if (float.TryParse(value, out tmpVal)) {
					fTatePitch = float.Parse(value);
				} else {
					fTatePitch = 0;
				}
			}
		}

		public bool MojiInRegion {
			get {
				return bMojiInRegion;
			}
			set {
				bMojiInRegion = value;
			}
		}

		/// <summary>
		/// Any non-zero form turns the TextBox IME off for numeric or date entry; setting 0 again
		/// does not restore the IME mode.
		/// </summary>
		public int DisplayForm {
			get {
				return iDisplayForm;
			}
			set {
				iDisplayForm = value;
				if (DisplayForm != 0)
					textBox1.ImeMode = ImeMode.Off;
			}
		}

		public int Digits {
			get {
				return iDigits;
			}
			set {
				iDigits = value;
			}
		}
		public bool Comma {
			get {
				return bComma;
			}
			set {
				bComma = value;
			}
		}

		public bool Currency {
			get {
				return bCurrency;
			}
			set {
				bCurrency = value;
			}
		}

		public string CurSign {
			get {
				return sCurSign;
			}
			set {
				sCurSign = value;
			}
		}

		public string DateFormat {
			get {
				return sDateFormat;
			}
			set {
				sDateFormat = value;
			}
		}

		public bool Today {
			get {
				return bToday;
			}
			set {
				bToday = value;
			}
		}

		/// <summary>
		/// Appends to the list that matches the current Lock value, so Lock has to be set before
		/// candidates are added.
		/// </summary>
		public string DataAdd {
			set {
				if (Lock)
					datalistList.Add(value);
				else
					propertyList.Add(value);
			}
		}

		/// <summary>
		/// Replaces the contents of the active list with a copy of the ListBox items, keeping their
		/// order.
		/// </summary>
		public ListBox.ObjectCollection DataAddList {
			set {
				if (Lock) {
					datalistList.Clear();
					for (int i = 0; i < value.Count; i++) {
						datalistList.Add(value[i]);
					}
				} else {
					propertyList.Clear();
					for (int i = 0; i < value.Count; i++) {
						propertyList.Add(value[i]);
					}
				}
			}
		}

		/// <summary>
		/// The getter returns the live list and the setter stores the given reference, so two
		/// controls given the same list share it.
		/// </summary>
		public ArrayList DataList {
			get {
				if (Lock) {
					return datalistList;
				} else {
					return propertyList;
				}
			}
			set {
				if (Lock)
					datalistList = value;
				else
					propertyList = value;
			}
		}
		/// <summary>
		/// 入力候補数
		/// </summary>
		public int DataCount {
			get {
				if (Lock) {
					return datalistList.Count;
				} else {
					return propertyList.Count;
				}
			}
		}
		/// <summary>
		/// True when there are candidates in the active list or the text is a combined string
		/// (PluralDataBind).
		/// </summary>
		public bool HasDataList {
			get {
				return (DataCount > 0 || PluralDataBind);
			}
		}

		private bool bCsvMode = false;
		/// <summary>
		/// Shows exactly one of the CSV item and WOLFDB item menus.
		/// </summary>
		public bool CsvMode {
			get {
				return bCsvMode;
			}
			set {
				bCsvMode = value;
				if (CsvMode) {
					this.cSV項目VToolStripMenuItem.Visible = true;
					this.wOLFDB項目ToolStripMenuItem.Visible = false;
				} else {
					this.wOLFDB項目ToolStripMenuItem.Visible = true;
					this.cSV項目VToolStripMenuItem.Visible = false;
				}
			}
		}
		private string[] sCsvList;
		/// <summary>
		/// Assigning rebuilds the CSV item menus at once through Init_CSV.
		/// </summary>
		public string[] CsvList {
			get {
				return sCsvList;
			}
			set {
				sCsvList = value;
				this.Init_CSV();
			}
		}

		private string sRelation = "";
		/// <summary>
		/// Null is stored as an empty string, so the relation comparisons never see null.
		/// </summary>
		public string Relation {
			get {
				return sRelation;
			}
			set {
				if (value == null) {
					sRelation = "";
				} else {
					sRelation = value;
				}
			}
		}

		private string sControlName = "";
		public string ControlName {
			get {
				return sControlName;
			}
			set {
				sControlName = value;
			}
		}
		public bool isDocFile {
			get {
				return bisDocFile;
			}
			set {
				bisDocFile = value;
			}
		}

		/// <summary>
		/// -1 means the label is not one cell of a one-character-per-cell layout; 0 or more is the
		/// character position, shown one-based in the tooltip.
		/// </summary>
		private int iStringIndex = -1;
		/// <summary>
		/// １文字ごとに表示されている時の文字ｲﾝﾃﾞｯｸｽ
		/// </summary>
		public int StringIndex {
			get {
				return iStringIndex;
			}
			set {
				iStringIndex = value;
			}
		}
		private bool bSetRight = false;
		public bool SetRight {
			get {
				return bSetRight;
			}
			set {
				bSetRight = value;
			}
		}


		/// <summary>
		/// Write-only: passing true clears the focus flag and false sets it; the border changes on
		/// the next repaint.
		/// </summary>
		public bool unFocus {
			set {
				bFocus = !value;
			}
		}

		/// <summary>
		/// All menu, TextBox and event wiring comes from InitializeComponent; the data item menus
		/// are built later in the Load handler.
		/// </summary>
		public LabelText() {
			//この位置に InitializeComponent を呼び出してください。
			InitializeComponent();
		}

        /// <summary>
        /// プロパティ設定ポップアップ表示
        /// </summary>
		private void プロパティRToolStripMenuItem_Click(object sender, EventArgs e) {
			// The dialog receives this control as its owner; after it closes, the dialog is
			// disposed and the control is repainted so that applied settings show.
			propertyForm = new PropertyForm1();
			//Controlオブジェクトから再利用できるようにレシーバとして渡す
			propertyForm.ShowDialog(this);
			propertyForm.Dispose();
			propertyForm = null;

			this.Refresh();
		}


        /// <summary>
        /// プロパティの反映
        /// </summary>
        /// <param name="tabs">プロパティ</param>
		public void ApplyProperties(PropertyForm1 tabs) {
			// Copies the settings from the property dialog. Unlike the Font setter, the new font
			// is also put on the TextBox. Listeners are then told that the design changed.
			this.Design = tabs.Design;
			this.YokoPitchNormal = tabs.NormalMojiPitch;
			this.TatePitchNormal = tabs.NormalGyouPitch;
			this.YokoPitch = tabs.MojiPitch;
			this.TatePitch = tabs.GyouPitch;
			this.MojiInRegion = tabs.PitchInRegion;
			cFont = tabs.getFont();
			textBox1.Font = cFont;
			fFontSize = cFont.Size;
			sFontName = cFont.Name;
			cFontStyle = cFont.Style;
			tabs.getDisplayForm();

			if (this.OnContextClick != null) {
				OnContextClick(this, new ContextMenuEventArgs(ContextMenuEventArgsKind.Design));
			}
		}

        /// <summary>
        /// 入力候補一覧ポップアップ表示
        /// </summary>
		private void 入力候補一覧LToolStripMenuItem_Click(object sender, EventArgs e) {
			// The candidate list dialog also receives this control as its owner and is disposed
			// once it closes.
			datalistForm = new DataListForm1();
			//Controlオブジェクトから再利用できるようにレシーバとして渡す
			datalistForm.ShowDialog(this);
			datalistForm.Dispose();
			datalistForm = null;
			this.Refresh();
		}

		/// <summary>
		/// Effects and colour are hidden, so the dialog can change only face, size and style. On OK
		/// the font is split into its parts; the TextBox font is rebuilt on the next double-click.
		/// </summary>
		private void フォントFToolStripMenuItem_Click(object sender, EventArgs e) {
			fontDialog1.Font = this.cFont;
			fontDialog1.ShowEffects = false;
			fontDialog1.ShowColor = false;
			if (fontDialog1.ShowDialog() == DialogResult.OK) {
				this.cFont = fontDialog1.Font;
				fFontSize = cFont.Size;
				sFontName = cFont.Name;
				cFontStyle = cFont.Style;
				this.Refresh();
				if (this.OnContextClick != null) {
					OnContextClick(this, new ContextMenuEventArgs(ContextMenuEventArgsKind.Font));
				}
			}
		}

		/// <summary>
		/// Going through the Transparency property changes the background and repaints, then
		/// listeners are told the transparency changed.
		/// </summary>
		private void 透過OToolStripMenuItem_Click(object sender, EventArgs e) {
			this.Transparency = !this.bTransparency;
			透過OToolStripMenuItem.Checked = this.Transparency;
			if (this.OnContextClick != null) {
				OnContextClick(this, new ContextMenuEventArgs(ContextMenuEventArgsKind.Transparency));
			}
		}

		/// <summary>
		/// Each horizontal alignment handler stores its value, leaves exactly one of the four
		/// horizontal items checked, repaints, and raises an Align notification.
		/// </summary>
		private void 左寄せLToolStripMenuItem_Click(object sender, EventArgs e) {
			this.iYokoichi = (int)Define.HorizontalEnum.LEFT;
			左寄せLToolStripMenuItem.Checked = true;
			中央揃えToolStripMenuItem.Checked = false;
			右詰めRToolStripMenuItem.Checked = false;
			均等割付ToolStripMenuItem.Checked = false;
			this.Refresh();
			if (this.OnContextClick != null) {
				OnContextClick(this, new ContextMenuEventArgs(ContextMenuEventArgsKind.Align));
			}
		}

		private void 中央揃えToolStripMenuItem_Click(object sender, EventArgs e) {
			this.iYokoichi = (int)Define.HorizontalEnum.CENTER;
			左寄せLToolStripMenuItem.Checked = false;
			中央揃えToolStripMenuItem.Checked = true;
			右詰めRToolStripMenuItem.Checked = false;
			均等割付ToolStripMenuItem.Checked = false;
			this.Refresh();
			if (this.OnContextClick != null) {
				OnContextClick(this, new ContextMenuEventArgs(ContextMenuEventArgsKind.Align));
			}
		}

		private void 右詰めRToolStripMenuItem_Click(object sender, EventArgs e) {
			this.iYokoichi = (int)Define.HorizontalEnum.RIGHT;
			左寄せLToolStripMenuItem.Checked = false;
			中央揃えToolStripMenuItem.Checked = false;
			右詰めRToolStripMenuItem.Checked = true;
			均等割付ToolStripMenuItem.Checked = false;
			this.Refresh();
			if (this.OnContextClick != null) {
				OnContextClick(this, new ContextMenuEventArgs(ContextMenuEventArgsKind.Align));
			}
		}

		private void 均等割付ToolStripMenuItem_Click(object sender, EventArgs e) {
			this.iYokoichi = (int)Define.HorizontalEnum.JUSTIFIED;
			左寄せLToolStripMenuItem.Checked = false;
			中央揃えToolStripMenuItem.Checked = false;
			右詰めRToolStripMenuItem.Checked = false;
			均等割付ToolStripMenuItem.Checked = true;
			this.Refresh();
			if (this.OnContextClick != null) {
				OnContextClick(this, new ContextMenuEventArgs(ContextMenuEventArgsKind.Align));
			}
		}

		/// <summary>
		/// The vertical handlers work the same way on iTateichi; this one sets the top position.
		/// </summary>
		private void 左詰めLToolStripMenuItem_Click(object sender, EventArgs e) {
			this.iTateichi = (int)Define.HorizontalEnum.LEFT;
			左詰めLToolStripMenuItem.Checked = true;
			中央揃えCToolStripMenuItem.Checked = false;
			右詰めRToolStripMenuItem1.Checked = false;
			均等割付EToolStripMenuItem.Checked = false;
			this.Refresh();
			if (this.OnContextClick != null) {
				OnContextClick(this, new ContextMenuEventArgs(ContextMenuEventArgsKind.Align));
			}
		}

		private void 中央揃えCToolStripMenuItem_Click(object sender, EventArgs e) {
			this.iTateichi = (int)Define.HorizontalEnum.CENTER;
			左詰めLToolStripMenuItem.Checked = false;
			中央揃えCToolStripMenuItem.Checked = true;
			右詰めRToolStripMenuItem1.Checked = false;
			均等割付EToolStripMenuItem.Checked = false;
			this.Refresh();
			if (this.OnContextClick != null) {
				OnContextClick(this, new ContextMenuEventArgs(ContextMenuEventArgsKind.Align));
			}
		}

		private void 右詰めRToolStripMenuItem1_Click(object sender, EventArgs e) {
			this.iTateichi = (int)Define.HorizontalEnum.RIGHT;
			左詰めLToolStripMenuItem.Checked = false;
			中央揃えCToolStripMenuItem.Checked = false;
			右詰めRToolStripMenuItem1.Checked = true;
			均等割付EToolStripMenuItem.Checked = false;
			this.Refresh();
			if (this.OnContextClick != null) {
				OnContextClick(this, new ContextMenuEventArgs(ContextMenuEventArgsKind.Align));
			}
		}

		private void 均等割付EToolStripMenuItem_Click(object sender, EventArgs e) {
			this.iTateichi = (int)Define.HorizontalEnum.JUSTIFIED;
			左詰めLToolStripMenuItem.Checked = false;
			中央揃えCToolStripMenuItem.Checked = false;
			右詰めRToolStripMenuItem1.Checked = false;
			均等割付EToolStripMenuItem.Checked = true;
			this.Refresh();
			if (this.OnContextClick != null) {
				OnContextClick(this, new ContextMenuEventArgs(ContextMenuEventArgsKind.Align));
			}
		}

		/// <summary>
		/// Locked labels cannot be deleted. With a listener, deletion is left to the host so it can
		/// also handle other selected controls; without one the control deletes itself.
		/// </summary>
		private void 削除DToolStripMenuItem_Click(object sender, EventArgs e) {
			if (this.bLock) {
				return;
			}
			if (this.OnContextClick != null) {
				//削除処理は外部で
				OnContextClick(this, new ContextMenuEventArgs(ContextMenuEventArgsKind.Delete));
			} else {
				Delete();
			}
		}

		/// <summary>
		/// 関連付けメニュー押下
		/// </summary>
		private void 関連付けKToolStripMenuItem_Click(object sender, EventArgs e) {
		}


		/// <summary>
		/// 関連付け解除メニュー押下
		/// </summary>
		private void 関連付け解除CToolStripMenuItem_Click(object sender, EventArgs e) {
		}



		#region 複数選択時の、整列メニューイベント
		/// <summary>
		/// 整列
		/// </summary>
		private void 左LToolStripMenuItem_Click(object sender, EventArgs e) {
			// The alignment and same-size items only forward a request; with no listener attached
			// they do nothing.
			if (this.OnContextClick != null) {
				OnContextClick(this, new ContextMenuEventArgs(ContextMenuEventArgsKind.整列左));
			}
		}
		/// <summary>
		/// 整列
		/// </summary>
		private void 上TToolStripMenuItem_Click(object sender, EventArgs e) {
			if (this.OnContextClick != null) {
				OnContextClick(this, new ContextMenuEventArgs(ContextMenuEventArgsKind.整列上));
			}
		}
		/// <summary>
		/// 幅
		/// </summary>
		private void 幅WToolStripMenuItem_Click(object sender, EventArgs e) {
			if (this.OnContextClick != null) {
				OnContextClick(this, new ContextMenuEventArgs(ContextMenuEventArgsKind.同サイズ幅));
			}
		}
		/// <summary>
		/// 高さ
		/// </summary>
		private void 高さHToolStripMenuItem_Click(object sender, EventArgs e) {
			if (this.OnContextClick != null) {
				OnContextClick(this, new ContextMenuEventArgs(ContextMenuEventArgsKind.同サイズ高さ));
			}
		}
		/// <summary>
		/// 両方
		/// </summary>
		private void 両方BToolStripMenuItem_Click(object sender, EventArgs e) {
			if (this.OnContextClick != null) {
				OnContextClick(this, new ContextMenuEventArgs(ContextMenuEventArgsKind.同サイズ両方));
			}
		}
		#endregion

		#region 複製ｲﾍﾞﾝﾄ
		/// <summary>
		/// 複製ｲﾍﾞﾝﾄ ｺﾝﾄﾛｰﾙから引き継ぎ
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void 複製CToolStripMenuItem_Click(object sender, EventArgs e) {
			// The click's EventArgs are passed on unchanged, with this control as sender.
			if (OnCopyControl != null) {
				OnCopyControl(this, e);
			}
		}
		#endregion

		#region 1桁を1文字づつ表示する機能
		/// <summary>
		/// Asks the host to set up the one-character-per-cell layout for this label.
		/// </summary>
		private void 桁項目設定ToolStripMenuItem_Click(object sender, EventArgs e) {
			if (this.OnContextClick != null) {
				OnContextClick(this, new ContextMenuEventArgs(ContextMenuEventArgsKind.Block));
			}
		}
		#endregion


		/// <summary>
		/// Selected 2 suppresses the menu entirely. Selected 1 on an unlocked label switches the
		/// menu to its multi-select form: the align and size items are shown, single-control items
		/// are hidden, and the one-character items are added. The closing handler reverses this.
		/// </summary>
		private void contextMenuStrip1_Opening(object sender, System.ComponentModel.CancelEventArgs e) {
		
		//子ｺﾝﾄﾛｰﾙの場合、右クリックを禁止する
		if (this.Selected == 2) {
			e.Cancel = true;	//右クリックんメニュー抑制
			return;
		}

		//複数選択時、中身を合わせるメニューを追加する
		if (this.Selected == 1) {
			//ロックする前で複数選択時は、中身合わせメニューを追加する
			if (this.Lock == false) {
				整列JToolStripMenuItem.Visible = true;
				同じサイズに揃えるMToolStripMenuItem.Visible = true;
				toolStripSeparator複数選択.Visible = true;
				//それ以外のメニューを非表示
				toolStripMenuItem1.Visible = false;
				関連付けKToolStripMenuItem.Visible = false;
				関連付け解除CToolStripMenuItem.Visible = false;
				toolStripMenuItem3.Visible = false;
				入力候補一覧LToolStripMenuItem.Visible = false;
				if (CsvMode) {
					this.cSV項目VToolStripMenuItem.Visible = true;
					this.wOLFDB項目ToolStripMenuItem.Visible = false;
				} else {
					this.wOLFDB項目ToolStripMenuItem.Visible = true;
					this.cSV項目VToolStripMenuItem.Visible = false;
				}
				this.マス1文字設定1ToolStripMenuItem.Visible = true;
				if (this.StringIndex >= 0) {
					this.マス1文字右詰めToolStripMenuItem.Visible = true;
					this.マス1文字右詰めToolStripMenuItem.Checked = this.SetRight;
				} else {
					this.マス1文字右詰めToolStripMenuItem.Visible = false;
				}
			}
		}
		}

		/// <summary>
		/// Puts the single-selection layout back after a multi-select menu closes. The candidate
		/// item is restored only when the label is locked, unbound, has candidates and is
		/// printable.
		/// </summary>
		private void contextMenuStrip1_Closing(object sender, ToolStripDropDownClosingEventArgs e) {
		
		//複数選択時、中身を合わせるメニューをおす
		if (this.Selected == 1) {
			//ロックする前で複数選択時は、中身合わせメニューを追加制する
			if (this.Lock == false) {
				整列JToolStripMenuItem.Visible = false;
				同じサイズに揃えるMToolStripMenuItem.Visible = false;
				toolStripSeparator複数選択.Visible = false;
				桁項目設定ToolStripMenuItem.Visible = false;
				//それ以外のメニューを再表示（開じたとき）
				toolStripMenuItem1.Visible = true;
				関連付けKToolStripMenuItem.Visible = true;
				関連付け解除CToolStripMenuItem.Visible = true;
				複製CToolStripMenuItem.Visible = true;
				if (DataCount > 0 && bLock && sDataBind == "") {
					toolStripMenuItem3.Visible = !bUnWrite;
						入力候補一覧LToolStripMenuItem.Visible = !bUnWrite;
				}
				if (CsvMode) {
					cSV項目VToolStripMenuItem.Visible = true;
				} else {
					wOLFDB項目ToolStripMenuItem.Visible = true;
				}

				//１文字づつ表示する機能visible=false
				this.マス1文字設定1ToolStripMenuItem.Visible = false;
				this.マス1文字右詰めToolStripMenuItem.Visible = false;

			}
		}
		}

		#region テキストボックスでのイベント制御

		/// <summary>
		/// Returnキー注意処理
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void textBox1_KeyDown(System.Object sender, System.Windows.Forms.KeyEventArgs e) {
			// Return without Ctrl is swallowed and commits the edit through TextFormat, which also
			// hides the TextBox; Ctrl+Return is not intercepted here.
			if (!e.Control) {
				switch (e.KeyCode) {
				    case Keys.Return:
					    e.Handled = true;	//キー押下イベントを中止する
					    TextFormat();
					    break;
				}
			}
		}
		/// <summary>
		/// In numeric mode every key other than 0 to 9 is first rejected, then some are let through
		/// again: one '.' when Digits is above 0, one '-' anywhere in the text, and Backspace (char
		/// 8). For example, with "12.5" already typed a second '.' stays rejected.
		/// </summary>
		private void textBox1_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e) {
			//表示しないなら、何もキー入力を受け付けない
			if (this.textBox1.Visible == false) {
				e.Handled = true;
			}
			if (this.DisplayForm == 1) {
				if (e.KeyChar < '0' || e.KeyChar > '9') {
					e.Handled = true;
				}
				if (this.textBox1.Text.IndexOf(".") < 0 && e.KeyChar == '.' && this.Digits > 0) {
					e.Handled = false;
				}
				if (this.textBox1.Text.IndexOf("-") < 0 && e.KeyChar == '-') {
					e.Handled = false;
				}
				if (e.KeyChar == 8) {
					e.Handled = false;
				}
			}
		}
		/// <summary>
		/// Before editing starts, every other LabelText on the same parent is committed. The
		/// TextBox font is then scaled by Zoom as a percentage: Zoom 150 with a 12 pt font gives 18
		/// pt. The caret is placed after the last character.
		/// </summary>
		private void UserControl1_DoubleClick(object sender, System.EventArgs e) {
			if (!this.UnWrite) {
				for (int i = 0; i < this.Parent.Controls.Count; i++) {
					if (this.Parent.Controls[i] is LabelText) {
						LabelText other = (LabelText)this.Parent.Controls[i];
						if ((other != this)) {
							other.TextFormat();
						}
					}
				}
				textBox1.Font = new Font(sFontName, this.Zoom * fFontSize / 100, cFontStyle);
				textBox1.Visible = true;
				textBox1.Select();
				textBox1.Select(textBox1.Text.Length, 0);
			}
		}

		/// <summary>
		/// These styles let the control paint itself, accept a transparent back colour and repaint
		/// on resize.
		/// </summary>
		private void UserControl1_Load(object sender, System.EventArgs e) {
			aDataList = new ArrayList();
			this.SetStyle(ControlStyles.UserPaint, true);
			this.SetStyle(ControlStyles.SupportsTransparentBackColor, true);
			this.SetStyle(ControlStyles.ResizeRedraw, true);
			this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
			//DB項目ﾒﾆｭｰの初期化
			Init_WOLFDB();
		}


        /// <summary>
        /// DB項目ｶﾃｺﾞﾘ項目の初期化
        /// </summary>
		private void Init_WOLFDB() {

			// Returns at once when a CSV list exists, because the CSV menus take the place of the
			// database menus.
			DataSet dsXML = new DataSet();
			DataTable dhXML = new DataTable();
			DataTable tbXML = new DataTable();
			if (sCsvList != null && sCsvList.Length > 0) {
				return;
			}
			try {
				#region ﾒﾆｭｰ関連項目の初期化
				//WOLFDB項目ﾒﾆｭｰ
				if (wOLFDB項目ToolStripMenuItem.DropDownItems.Count > 0) {
					// Existing submenus are removed from the back so that RemoveAt indexes stay
					// valid, and their Click handlers are unhooked first so that a rebuild does
					// not leave handlers on discarded items.
					for (int i = wOLFDB項目ToolStripMenuItem.DropDownItems.Count - 1; i >= 0; i--) {
						ToolStripMenuItem itemCG = (ToolStripMenuItem)this.wOLFDB項目ToolStripMenuItem.DropDownItems[i];
						for (int j = itemCG.DropDownItems.Count - 1; j >= 0; j--) {
							ToolStripMenuItem item = (ToolStripMenuItem)itemCG.DropDownItems[j];
							item.Click -= new System.EventHandler(this.WolfItemMenu_Click);
							itemCG.DropDownItems.RemoveAt(j);
						}
						if (itemCG.Tag.ToString() == "CLEAR_BIND") {
							itemCG.Click -= new System.EventHandler(this.WolfItemMenu_Click);
						}
						this.wOLFDB項目ToolStripMenuItem.DropDownItems.RemoveAt(i);
					}
				}
				//一文字ためにするメニュー
				if (マス1文字設定1ToolStripMenuItem.DropDownItems.Count > 0) {
					for (int j = マス1文字設定1ToolStripMenuItem.DropDownItems.Count - 1; j >= 0; j--) {
						ToolStripMenuItem itemCG = (ToolStripMenuItem)this.マス1文字設定1ToolStripMenuItem.DropDownItems[j];
						for (int k = itemCG.DropDownItems.Count - 1; k >= 0; k--) {
							ToolStripMenuItem item = (ToolStripMenuItem)itemCG.DropDownItems[k];
							item.Click -= new System.EventHandler(this.BlockWolfItemMenu_Click);
							itemCG.DropDownItems.RemoveAt(k);
						}
						this.マス1文字設定1ToolStripMenuItem.DropDownItems.RemoveAt(j);
					}
				}
				#endregion

				// ﾃﾞｼﾞﾀﾙ項目定義XMLファイルから情報を取得する。
				StreamReader sr = null;

				// The item list is read from the executable's folder in the system default
				// encoding; DTD content is ignored and no resolver is set, so no outside entities
				// are fetched.
				sr = new StreamReader(Path.GetDirectoryName(Application.ExecutablePath) + "\\" + DBITEM_FILENAME, Encoding.Default);
				XmlReaderSettings xmlSettings = new XmlReaderSettings();
				xmlSettings.DtdProcessing = DtdProcessing.Ignore;
				xmlSettings.XmlResolver = null;
				XmlReader xr = XmlReader.Create(sr, xmlSettings);
				dsXML.ReadXml(xr);
				xr.Close();
				sr.Close();

				// Each Category row gives a menu caption, the name of a second table that holds
				// its items, and a key name; the same category is added both to the data item menu
				// and to the one-character menu.
				dhXML = dsXML.Tables["Category"];	//メニューテーブル取得

				for (int i = 0; i < dhXML.Rows.Count; i++) {
					DataRow drXML = dhXML.Rows[i];

					#region WOLFDB項目メニュー
					//ｶﾃｺﾞﾘﾒﾆｭｰ
					ToolStripMenuItem itemCG = new ToolStripMenuItem();
					itemCG.Text = drXML["CategoryName"].ToString();
					wOLFDB項目ToolStripMenuItem.DropDownItems.Add(itemCG);
					#endregion
					#region 1文字ためにするメニュー
					ToolStripMenuItem itemCG1 = new ToolStripMenuItem();
					itemCG1.Text = drXML["CategoryName"].ToString();
					マス1文字設定1ToolStripMenuItem.DropDownItems.Add(itemCG1);
					#endregion

					//DBﾃｰﾌﾞﾙ直接参照
					string sTable = drXML["Table"].ToString();		//項目ﾃｰﾌﾞﾙ取得
					string sPmKey = drXML["PmKey"].ToString();		//該当文書の主キー
					tbXML = dsXML.Tables[sTable];				//項目ﾃｰﾌﾞﾙ取得

					for (int j = 0; j < tbXML.Rows.Count; j++) {
						DataRow drDB = tbXML.Rows[j];

						#region WOLFDB項目メニュー
						//Tagに参照情報を登録
						ToolStripMenuItem item = new ToolStripMenuItem();
						item.Text = drDB["ItemName"].ToString();
						// Item tables with more than three columns have a Convert column. The Tag
						// is built as "Field,Table,PmKey,Convert", for example
						// "NAME,T1,ID,1|one;", and BindItem splits it on commas.
						if (tbXML.Columns.Count > 3) {
							item.Tag = drDB["Field"].ToString() + "," + sTable + "," + sPmKey + "," + drDB["Convert"];
						} else {
							item.Tag = drDB["Field"].ToString() + "," + sTable + "," + sPmKey + ",";
						}
						// Each item is added twice: the data item copy binds the label directly,
						// while the one-character copy only asks the host for a block layout.
						item.Click += new EventHandler(WolfItemMenu_Click);
						itemCG.DropDownItems.Add(item);
						#endregion
						#region 1文字づつ表示する機能
						//Tagに参照情報を登録
						ToolStripMenuItem item1 = new ToolStripMenuItem();
						item1.Text = drDB["ItemName"].ToString();
						if (tbXML.Columns.Count > 3) {
							item1.Tag = drDB["Field"].ToString() + "," + sTable + "," + sPmKey + "," + drDB["Convert"];
						} else {
							item1.Tag = drDB["Field"].ToString() + "," + sTable + "," + sPmKey + ",";
						}
						item1.Click += new EventHandler(BlockWolfItemMenu_Click);
						itemCG1.DropDownItems.Add(item1);
						#endregion
					}
				}

				#region WOLFDB項目メニュー
				//解除メニュー
				ToolStripMenuItem itemDEL = new ToolStripMenuItem();
				itemDEL.Text = "解除(&C)";
				itemDEL.Tag = "CLEAR_BIND";	//ｺﾝﾄﾛｰﾙのDataBingに空を指定
				itemDEL.Click += new EventHandler(WolfItemMenu_Click);
				wOLFDB項目ToolStripMenuItem.DropDownItems.Add(itemDEL);
				#endregion
				#region 1文字づつ表示する機能
				//解除メニュー
				ToolStripMenuItem itemDEL1 = new ToolStripMenuItem();
				itemDEL1.Text = "解除(&C)";
				itemDEL1.Tag = "CLEAR_BIND";	//ｺﾝﾄﾛｰﾙのDataBingに空を指定
				itemDEL1.Click += new EventHandler(BlockWolfItemMenu_Click);	//ﾏｽに1文字設定 専用ﾒｿｯﾄﾞ
				マス1文字設定1ToolStripMenuItem.DropDownItems.Add(itemDEL1);
				#endregion
			} catch (System.Exception) {
				//エラー発生時は何もしない
			} finally {
				// The DataSet and tables are disposed even when reading fails; the catch above
				// leaves whatever menu entries were built before the error.
				if (tbXML != null) {
					tbXML.Dispose();
				}
				if (dhXML != null) {
					dhXML.Dispose();
				}
				if (dsXML != null) {
					dsXML.Dispose();
				}
			}
		}

		/// <summary>
		/// Rebuilds the CSV menus as a flat list, one item per column name, followed by a clear
		/// item. As in Init_WOLFDB, the old items are removed from the back and unhooked first.
		/// </summary>
		private void Init_CSV() {
			try {
				#region ﾒﾆｭｰ関連項目の初期化
				//CSV項目ﾒﾆｭｰ
				if (cSV項目VToolStripMenuItem.DropDownItems.Count > 0) {
					for (int i = cSV項目VToolStripMenuItem.DropDownItems.Count - 1; i >= 0; i--) {
						ToolStripMenuItem item = (ToolStripMenuItem)this.cSV項目VToolStripMenuItem.DropDownItems[i];
						for (int j = item.DropDownItems.Count - 1; j >= 0; j--) {
							ToolStripMenuItem itemCG = (ToolStripMenuItem)item.DropDownItems[j];
							itemCG.Click -= new System.EventHandler(CSVtemMenu_Click);
							item.DropDownItems.RemoveAt(j);
						}
						cSV項目VToolStripMenuItem.DropDownItems.RemoveAt(i);
					}
				}
				//一文字ためにするメニュー
				if (マス1文字設定1ToolStripMenuItem.DropDownItems.Count > 0) {
					for (int j = マス1文字設定1ToolStripMenuItem.DropDownItems.Count - 1; j >= 0; j--) {
						ToolStripMenuItem item = (ToolStripMenuItem)this.マス1文字設定1ToolStripMenuItem.DropDownItems[j];
						for (int k = item.DropDownItems.Count - 1; k >= 0; k--) {
							ToolStripMenuItem itemCG = (ToolStripMenuItem)item.DropDownItems[k];
							itemCG.Click -= new System.EventHandler(this.BlockCSVtemMenu_Click);
							item.DropDownItems.RemoveAt(k);
						}
						this.マス1文字設定1ToolStripMenuItem.DropDownItems.RemoveAt(j);
					}
				}
				#endregion

				// With a null or empty list, the old menus are still cleared and nothing new is
				// added.
				if (sCsvList != null && sCsvList.Length > 0) {
					for (int i = 0; i < sCsvList.Length; i++) {
						#region CSV項目メニュー
						ToolStripMenuItem itemCG = new ToolStripMenuItem();
						itemCG.Text = sCsvList[i].ToString();
						itemCG.Click += new EventHandler(CSVtemMenu_Click);
						cSV項目VToolStripMenuItem.DropDownItems.Add(itemCG);
						#endregion
					}
					for (int i = 0; i < sCsvList.Length; i++) {
						#region 1文字ためにするメニュー
						ToolStripMenuItem itemCG1 = new ToolStripMenuItem();
						itemCG1.Text = sCsvList[i].ToString();
						itemCG1.Click += new EventHandler(BlockCSVtemMenu_Click);
						マス1文字設定1ToolStripMenuItem.DropDownItems.Add(itemCG1);
						#endregion
					}
					#region CSV項目メニュー
					//解除メニュー
					ToolStripMenuItem itemDEL = new ToolStripMenuItem();
					itemDEL.Text = "解除(&C)";
					itemDEL.Tag = "CLEAR_BIND";	//ｺﾝﾄﾛｰﾙのDataBingに空を指定
					itemDEL.Click += new EventHandler(CSVtemMenu_Click);
					cSV項目VToolStripMenuItem.DropDownItems.Add(itemDEL);
					#endregion
					#region 1文字づつ表示する機能
					//解除メニュー
					ToolStripMenuItem itemDEL1 = new ToolStripMenuItem();
					itemDEL1.Text = "解除(&C)";
					itemDEL1.Tag = "CLEAR_BIND";	//ｺﾝﾄﾛｰﾙのDataBingに空を指定
					itemDEL1.Click += new EventHandler(BlockCSVtemMenu_Click);	//ﾏｽに1文字設定 専用ﾒｿｯﾄﾞ
					マス1文字設定1ToolStripMenuItem.DropDownItems.Add(itemDEL1);
					#endregion
				}

			} catch (System.Exception) {
				//エラー発生時は何もしない
			}
		}
		#endregion

		#region ﾏｳｽｲﾍﾞﾝﾄ

		/// <summary>
		/// Mouse movement, including the moving and resizing started in MouseDown, is handled by
		/// the DocControl base class.
		/// </summary>
		public void UserControl1_MouseMove(object sender, MouseEventArgs e) {
			DocControl_MouseMove(sender, e);
		}

		/// <summary>
		/// A Ctrl-click, a right-click or any press on a locked label returns before focus, start
		/// coordinates or move and resize flags are touched.
		/// </summary>
		public void UserControl1_MouseDown(object sender, MouseEventArgs e) {
			if ((Control.ModifierKeys & Keys.Control) == Keys.Control) {
				return;
			}

			//右クリックのときは何もしない
			if (e.Button == System.Windows.Forms.MouseButtons.Right) {
				return;
			}

			if (this.bLock) {
				return;
			}
			// A left press focuses the label. Mono raises Leave without a later Enter when the window
			// is activated again, and the label keeps the focus, so the flag is set here too.
			this.bFocus = true;
			//開始時点で座標を記憶しとく
			wX = e.X;
			// wX/wY and wwX/wwY both start at the press point and are fields of the base class.
			wY = e.Y;
			wwX = e.X;
			wwY = e.Y;

			// A SizeAll cursor at press time starts a move; any other cursor starts a resize.
			if (this.Cursor == System.Windows.Forms.Cursors.SizeAll) {
				Moving = true;
			} else {
				Resizing = true;
			}
		}

		/// <summary>
		/// Ends any move or resize and repaints so the border matches the final size.
		/// </summary>
		public void UserControl1_MouseUp(object sender, MouseEventArgs e) {
			if (this.bLock) {
				return;
			}
			Moving = false;
			Resizing = false;
			this.Refresh();
		}

		#endregion

		#region ﾌｫｰｶｽｲﾍﾞﾝﾄ

		/// <summary>
		/// Index 0 puts the label at the front of its parent's z-order, so it paints above
		/// overlapping controls.
		/// </summary>
		private void UserControl1_Enter(object sender, EventArgs e) {
			if (this.bLock) {
				return;
			}
			this.bFocus = true;
			this.Parent.Controls.SetChildIndex(this, 0);
		}

		/// <summary>
		/// Losing focus commits the typed text, hides the TextBox and repaints without the focus
		/// handles.
		/// </summary>
		private void UserControl1_Leave(object sender, EventArgs e) {
			if (this.bLock) {
				return;
			}
			this.bFocus = false;
			TextFormat();
			textBox1.Visible = false;
			this.Refresh();
		}
		#endregion

		#region ｷｰｲﾍﾞﾝﾄ
		/// <summary>
		/// Key handling, such as moving with arrows or deleting, is done by the base class.
		/// </summary>
		public void UserControl1_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e) {
			DocControl_PreviewKeyDown(sender, e);
		}

		private void UserControl1_KeyUp(object sender, KeyEventArgs e) {
			DocControl_KeyUp(sender, e);
		}
		#endregion

		#region 描画いべ

		//描画ｲﾍﾞﾝﾄ
		private void UserControl1_Paint(object sender, PaintEventArgs e) {
			//サイズに応じて内部の文字が表示されないので再描画処理
			DrawMojiretsu();
		}


		/// <summary>
		/// マウスポイント時に全てのラベルチェック
		/// ver11.1.0　入力候補があるときは表示させる
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void LabelText_MouseEnter(object sender, EventArgs e) {
			// The tooltip is switched off while its text is rebuilt. For example, with DataBind
			// "NAME", StringIndex 2, SetRight true and candidates, the text becomes "NAME",
			// "右から3桁目" and "（選択項目）" on three lines. A label with neither a binding nor candidates
			// gets an empty tooltip.
			toolTip1.Active = false;
			int iIndex = StringIndex + 1;
			string oldMsg = toolTip1.GetToolTip(this);
			bool hasBind = (sDataBind != "" && sDataBind != null);
			bool hasDataList = HasDataList;
			if (hasBind || hasDataList) {
				string newMsg = "";
				string sRight = "";
				if (this.SetRight) {
					sRight = "右から";
				}
				if (hasBind && hasDataList == true) {
					//<(選択項目)>
					if (iIndex > 0) {
						newMsg = sDataBind + "\n" + sRight + iIndex + "桁目\n" + ITEM_SELECT_MSG;
					} else {
						newMsg = sDataBind + "\n" + ITEM_SELECT_MSG;
					}
				} else if (hasBind) {
					if (iIndex > 0) {
						newMsg = sDataBind + "\n" + sRight + iIndex + "桁目";
					} else {
						newMsg = sDataBind;
					}
				} else if (hasDataList) {
					newMsg = ITEM_SELECT_MSG;
				}
				toolTip1.SetToolTip(this, newMsg);
			} else {
				toolTip1.SetToolTip(this, "");
			}
			toolTip1.Active = true;
		}

		/// <summary>
		/// Paints with CreateGraphics instead of the Paint event's Graphics, so it can also be
		/// called directly, and returns when there is no parent. The text is laid out inside a
		/// 1-pixel inset.
		/// </summary>
		public void DrawMojiretsu() {
			if (this.Parent == null) {
				return;
			}
			Graphics g = this.CreateGraphics();
			StringFormat strFormat = new StringFormat();
			RectangleF layoutRect = new RectangleF();
            layoutRect.X = 1;
            layoutRect.Y = 1;
            layoutRect.Width = this.Width - 2;
            layoutRect.Height = this.Height - 2;
			Brush bfont = System.Drawing.Brushes.Black;
			if (sDataBind != "") {
				bfont = System.Drawing.Brushes.Blue;
			}
			// Focus draws a border with filled corner squares, selection without focus draws
			// outlined squares, and any other state draws only the border.
			if (bFocus) {
				Pen myPen1 = new Pen(Color.Black, 1f);
				SolidBrush myBrush = new SolidBrush(Color.Black);
				g.DrawRectangle(myPen1, 0, 0, this.Width - 1, this.Height - 1);
				g.FillRectangle(myBrush, 0, 0, 5, 5);
				g.FillRectangle(myBrush, this.Width - 6, 0, this.Width - 1, 5);
				g.FillRectangle(myBrush, 0, this.Height - 6, 5, this.Height - 1);
				g.FillRectangle(myBrush, this.Width - 6, this.Height - 6, this.Width - 1, this.Height - 1);
				myPen1.Dispose();
				myBrush.Dispose();
			} else if (this.Selected != 0) {
				Pen myPen = new Pen(Color.Black, 1);
				g.DrawRectangle(myPen, 0, 0, this.Width - 1, this.Height - 1);
				g.DrawRectangle(myPen, 0, 0, 5, 5);
				g.DrawRectangle(myPen, this.Width - 6, 0, this.Width - 1, 5);
				g.DrawRectangle(myPen, 0, this.Height - 6, 5, this.Height - 1);
				g.DrawRectangle(myPen, this.Width - 6, this.Height - 6, this.Width - 1, this.Height - 1);
				myPen.Dispose();
			} else {
				Pen myPen = new Pen(Color.Black, 1);
				g.DrawRectangle(myPen, 0, 0, this.Width - 1, this.Height - 1);
				myPen.Dispose();
			}
			// Justified values set no alignment here, so StringFormat keeps its Near default for
			// that axis.
			if (iTateichi == (int)Define.HorizontalEnum.LEFT) {
				strFormat.LineAlignment = StringAlignment.Near;
			} else if (iTateichi == (int)Define.HorizontalEnum.CENTER) {
				strFormat.LineAlignment = StringAlignment.Center;
			} else if (iTateichi == (int)Define.HorizontalEnum.RIGHT) {
				strFormat.LineAlignment = StringAlignment.Far;
			}

			if (iYokoichi == (int)Define.HorizontalEnum.LEFT) {
				strFormat.Alignment = StringAlignment.Near;
			} else if (iYokoichi == (int)Define.HorizontalEnum.CENTER) {
				strFormat.Alignment = StringAlignment.Center;
			} else if (iYokoichi == (int)Define.HorizontalEnum.RIGHT) {
				strFormat.Alignment = StringAlignment.Far;
			}


			string[] aryLines = SeparateLine(TextMessage);
			Boolean bMultiple = 1 < aryLines.Length;

			// The zoomed font is swapped into cFont while drawing because the measuring helpers
			// read cFont; the original is put back at the end. For example, Zoom 200 turns a 12 pt
			// font into 24 pt.
			Font newFont = new Font(cFont.Name, this.Zoom * cFont.Size / 100, cFontStyle);

			Font oldFont = cFont;
			cFont = newFont;

			// The custom path is taken for justification on either axis, for a non-standard pitch,
			// or for fit-to-box; any other case is a single DrawString.
			if (iYokoichi == (int)Define.HorizontalEnum.JUSTIFIED || !bYokoPitchNormal || iTateichi == (int)Define.HorizontalEnum.JUSTIFIED || !bTatePitchNormal || bMojiInRegion == true) {
				if (iYokoichi == (int)Define.HorizontalEnum.JUSTIFIED) {
					strFormat.Alignment = StringAlignment.Near;
				}
				if (iTateichi == (int)Define.HorizontalEnum.JUSTIFIED) {
					strFormat.LineAlignment = StringAlignment.Near;
				}

				//文字列のサイズを作成
				float xSize = GetTextLineWidth(g, TextMessage, layoutRect, strFormat);
				float ySize = GetTextLineHeight(g, TextMessage, strFormat);
				SizeF oSize = new SizeF(xSize, ySize);
				// When both axes are justified, fit-to-box is off and the measured text already
				// fills the box in both directions, there is no space left to spread, so plain
				// drawing is used.
				if (xSize >= layoutRect.Width && iYokoichi == (int)Define.HorizontalEnum.JUSTIFIED && ySize >= layoutRect.Height && iTateichi == (int)Define.HorizontalEnum.JUSTIFIED && bMojiInRegion == false) {
					g.DrawString(TextMessage, newFont,bfont, layoutRect, strFormat);	//通常の描画
				} else {
					// --------------------------------------
					//文字サイズを枠にあわせる
					if (bMojiInRegion == true) {
						//指定の枠内に文体のデータが入るように調整
						ChangeFontSizeInRegion(g, TextMessage, layoutRect);
						newFont = new Font(cFont.Name, FontSize, cFontStyle);
						cFont = newFont;
					}

					//文字位置を最初にもどす
					if (iTateichi == (int)Define.HorizontalEnum.JUSTIFIED && !bMultiple) {
						strFormat.LineAlignment = StringAlignment.Center;
					}
					//描画開始位置
					if (iTateichi == (int)Define.HorizontalEnum.JUSTIFIED && !bMultiple && iYokoichi != (int)Define.HorizontalEnum.JUSTIFIED) {
						g.DrawString(textMessage, newFont, bfont, layoutRect, strFormat);
					} else {
						//開始位置の調整//newFont
						PointF curPt = new PointF(0, 0);
						// A start point is computed only for multi-line or custom-pitch text that
						// is centred or pushed to the far side; in other cases drawing starts at
						// the origin.
						if (bMultiple || !bYokoPitchNormal || !bTatePitchNormal) {
							if (iYokoichi == (int)Define.HorizontalEnum.CENTER || iYokoichi == (int)Define.HorizontalEnum.RIGHT || iTateichi == (int)Define.HorizontalEnum.CENTER || iTateichi == (int)Define.HorizontalEnum.RIGHT) {
								strFormat.Alignment = StringAlignment.Near;
								strFormat.LineAlignment = StringAlignment.Near;
								curPt = DrawStartPointF(g, TextMessage, layoutRect, strFormat, oSize, bMultiple);
								//2012/0725右寄せ時に１文字分左に寄るのを補正
								curPt.X = curPt.X - 1;
								curPt.Y = curPt.Y + 1;
							}
						}
						//行間を算出 ver 1.7.0
						float lineInterval = CalcTatePitch(g, layoutRect, strFormat, aryLines, ySize);
						//1行づつ文字の間隔を計算
						layoutRect.Y = curPt.Y;
						for (int i = 0; i < aryLines.Length; i++) {
							// Character spacing and start X are worked out for each line
							// separately, so each line is justified to the full width on its own.
							float charInterval = CalcYokoPitch(g, layoutRect, strFormat, aryLines[i], ySize);
							curPt = DrawStartPointF(g, aryLines[i], layoutRect, strFormat, oSize, false);

							//1行
							oSize = DrawTextLine(g, aryLines[i], bfont, layoutRect, strFormat, curPt.X, charInterval);
							layoutRect.Y = layoutRect.Y + newFont.Height + lineInterval;
						}
						//--------------------------------------
					}
				}
			} else {
				g.DrawString(textMessage, newFont, bfont, layoutRect, strFormat);	//通常の描画
			}
			// The original font and all drawing objects are released or put back in the same call
			// that created them.
			cFont = oldFont;
			newFont.Dispose();
			strFormat.Dispose();
			g.Dispose();
		}

		/// <summary>
		/// Measures the whole string as a single character range with cFont and returns the width
		/// of its bounding box, or 0 when no region comes back.
		/// </summary>
		private float GetTextLineWidth(Graphics g, string text, RectangleF layoutRect, StringFormat strFormat) {
			float width = 0;
			strFormat.SetMeasurableCharacterRanges(new CharacterRange[] {new CharacterRange(0, text.Length)});
			Region[] stringRegions = g.MeasureCharacterRanges(text, cFont, layoutRect, strFormat);
			if (stringRegions.Length > 0) {
				width = stringRegions[0].GetBounds(g).Width;
			}
			return width;
		}
		/// <summary>
		/// Height is the font's line height times the number of CR LF lines; for example, three
		/// lines at height 16 give 48.
		/// </summary>
		private float GetTextLineHeight(Graphics g, string text, StringFormat strFormat) {
			return cFont.Height * SeparateLine(text).Length;
		}

		private string[] SeparateLine(string text) {
			return text.Split(LINE_SEPARATOR, StringSplitOptions.None);
		}

		/// <summary>
		/// Picks the longest line by character count, not by drawn width; with equal counts the
		/// first such line wins, because the comparison is strict.
		/// </summary>
		private string GetLongestLine(string[] lines) {
			if (lines.Length <= 1) {
				return lines[0];
			}

			//WORK変数で最長の文字列を取得
			string longest = "";
			for (int i = 0; i < lines.Length; i++) {
				if (longest.Length < lines[i].Length) {
					longest = lines[i];
				}
			}
			return longest;
		}

		/// <summary>
		/// Draws one character at a time. After each character, its width is measured inside the
		/// full string and X moves by that width plus xSpace: with 10-pixel characters and xSpace
		/// 5, starting at 0, they land at 0, 15 and 30. The size returned is that of the last
		/// character, or an empty size for empty text.
		/// </summary>
		private SizeF DrawTextLine(Graphics g, string text, Brush brush, RectangleF layoutRect, StringFormat strFormat, float xStart, float xSpace) {
			float curX = xStart;
			SizeF strSize = new SizeF();

			for (int i = 0; i < text.Length; i++) {
				layoutRect.X = curX;
				g.DrawString(text.Substring(i, 1), cFont, brush, layoutRect, strFormat);

				//文字列のサイズを作成
				strFormat.SetMeasurableCharacterRanges(new CharacterRange[] {new CharacterRange(i, 1)});
				Region[] stringRegions = g.MeasureCharacterRanges(text, cFont, layoutRect, strFormat);
				if (stringRegions.Length > 0) {
					strSize.Width = stringRegions[0].GetBounds(g).Width;
					strSize.Height = stringRegions[0].GetBounds(g).Height;
				}
				curX = curX + strSize.Width + xSpace;
			}
			return strSize;
		}

		/// <summary>
		/// Starts at 30 pt and measures the text with no size limit. While it does not fit, the
		/// size drops by the larger overflow ratio, or by 1 when neither ratio is above 1. For
		/// example, 300 px wide text in a 100 px box gives 30 - 3 = 27 pt. The loop stops with
		/// false once the size reaches 1 pt or less.
		/// </summary>
		private bool ChangeFontSizeInRegion(Graphics g, string text, RectangleF layoutRect) {
			StringFormat strFormat = new StringFormat();
			strFormat.Alignment = StringAlignment.Near;
			strFormat.LineAlignment = StringAlignment.Near;

			Font newFont = new Font(cFont.FontFamily, 30, cFont.Style);

			bool ret = true;
			while (true) {
				SizeF strSize = g.MeasureString(text, newFont, this.MAX_SIZE, strFormat);
				if (strSize.Width <= layoutRect.Width && strSize.Height <= layoutRect.Height) {
					break;
				}
				if (newFont.Size <= 1) {
					ret = false;
					break;
				}
				float fs;
				if (strSize.Width / layoutRect.Width > strSize.Height / layoutRect.Height) {
					if (strSize.Width / layoutRect.Width > 1) {
						fs = newFont.Size - (strSize.Width / layoutRect.Width);
					} else {
						fs = newFont.Size - 1;
					}
				} else if (strSize.Height / layoutRect.Height > 1) {
					fs = newFont.Size - (strSize.Height / layoutRect.Height);
				} else {
					fs = newFont.Size - 1;
				}

				Font oldFont = newFont;
				newFont = new Font(newFont.FontFamily, fs, newFont.Style);
				oldFont.Dispose();
			}
			// The fitted size is cut to a whole number and stored through FontSize, which rebuilds
			// cFont from the saved name and style.
			FontSize = (int)newFont.Size;
			newFont.Dispose();
			strFormat.Dispose();
			return ret;
		}

		/// <summary>
		/// Measures the text, then widens it by (character pitch + 2) for each gap on the longest
		/// line and, for multiple lines, heightens it by (line pitch + 2) for each gap between
		/// lines. A centred start is clamped to at least 1; a far-side start can come out negative.
		/// </summary>
		private PointF DrawStartPointF(Graphics g, string text, RectangleF layoutRect, StringFormat strFormat, SizeF drawSize, Boolean isMultiLine) {
			//２行以上の場合は、最長文字列を探し出して、そこから文字列幅を作る
			SizeF strSize = g.MeasureString(text, cFont, this.MAX_SIZE, strFormat);

			PointF curPt = new PointF(0, 0);
			string chkText = text;
			if (isMultiLine) {
				string[] lines = SeparateLine(text);
				//縦文字 この行分
				strSize.Height = strSize.Height + (CalcTatePitch(g, layoutRect, strFormat, lines, drawSize.Height) + 2) * (lines.Length - 1);
				chkText = GetLongestLine(lines);
			}
			strSize.Width = strSize.Width + (CalcYokoPitch(g, layoutRect, strFormat, chkText, drawSize.Width) + 2) * (chkText.Length - 1);

			//描画開始位置　縦
			if (iTateichi == (int)Define.HorizontalEnum.CENTER) {
				// For example, a box 100 high holding text 40 high gives Y = 30.
				curPt.Y = (layoutRect.Height - strSize.Height) / 2;
				if (curPt.Y <= 0)
					curPt.Y = 1;
			} else if (iTateichi == (int)Define.HorizontalEnum.RIGHT) {
				curPt.Y = layoutRect.Height - strSize.Height;
			}
			//描画開始位置　横
			if (iYokoichi == (int)Define.HorizontalEnum.CENTER) {
				curPt.X = (layoutRect.Width - strSize.Width) / 2;
				if (curPt.X <= 0)
					curPt.X = 1;
			} else if (iYokoichi == (int)Define.HorizontalEnum.RIGHT) {
				curPt.X = layoutRect.Width - strSize.Width;
			}
			return curPt;
		}

		/// <summary>
		/// For vertical justification, the spare height is split across the gaps between lines: a
		/// height of 100, text height 60 and 3 lines give 20. Otherwise the custom line pitch is
		/// used, or 0 when pitch is normal.
		/// </summary>
		private float CalcTatePitch(Graphics g, RectangleF layoutRect, StringFormat strFormat, string[] lines, float ySize) {
			float each = 0;
			if (iTateichi == (int)Define.HorizontalEnum.JUSTIFIED && ySize < layoutRect.Height) {
				each = (layoutRect.Height - ySize) / (lines.Length - 1);
			} else if (!bTatePitchNormal) {
				each = fTatePitch;
			}
			return each;
		}

		/// <summary>
		/// The xSize argument is replaced by a fresh measurement of the line. Under horizontal
		/// justification the spare width is split over the gaps: width 100, measured 70 and 4
		/// characters give 10.
		/// </summary>
		private float CalcYokoPitch(Graphics g, RectangleF layoutRect, StringFormat strFormat, string line, float xSize) {
			float each = 0;
			xSize = GetTextLineWidth(g, line, layoutRect, strFormat);
			if (iYokoichi == (int)Define.HorizontalEnum.JUSTIFIED && xSize < layoutRect.Width) {
				each = (layoutRect.Width - xSize) / (line.Length - 1);
			} else if (!bYokoPitchNormal) {
				each = fYokoPitch;
			}
			return each;
		}
		#endregion

		#region ﾃﾞｰﾀ処理


		/// <summary>
		/// 候補ﾘｽﾄからしているしたｲﾝﾃﾞｯｸｽのﾃﾞｰﾀを取得 （印刷側から）
		/// </summary>
		/// <param name="iIndex"></param>
		/// <returns></returns>
		public string GetDataAt(int iIndex) {
			// An index inside propertyList is read from there first, whatever the lock state;
			// datalistList is used only when the index is beyond propertyList, and "" is returned
			// for an index outside both lists.
			if (iIndex < propertyList.Count && iIndex >= 0) {
				return propertyList[iIndex].ToString();
			} else if (iIndex < datalistList.Count && iIndex >= 0) {
				return datalistList[iIndex].ToString();
			} else {
				return "";
			}
		}

		/// <summary>
		/// Builds textMessage from the bound name (unlocked and bound) or from the typed text,
		/// hides the TextBox, then formats it. On a parse failure it returns early, so textMessage
		/// stays the raw text and related labels are not updated. All exceptions are swallowed.
		/// </summary>
		public void TextFormat() {
			try {

				//DataBindを再整形する仕様になっています．
				if (this.DataBind != "" && !this.Lock) {
					textMessage = this.DataBind;
				} else {
					textMessage = this.SText;
				}

				textBox1.Visible = false;

				// The bound item 生年月日 always forces date display.
				if (this.DataBind == "生年月日") {
					this.DisplayForm = 2;
				}

				if (this.DisplayForm == 1) {
					double number = 0;
					if (!double.TryParse(this.SText, out number)) {
						return;
					}

					// A fresh NumberFormatInfo uses culture-independent separators. Each later
					// format overrides the earlier one, so Currency wins over Comma. For example,
					// 1234.5 with Digits 2 gives "1234.50", "1,234.50" with Comma, and "$1,234.50"
					// with Currency and CurSign "$"; negative pattern 1 puts the minus sign in
					// front.
					System.Globalization.NumberFormatInfo nfi = new System.Globalization.NumberFormatInfo();
					nfi.NumberDecimalDigits = this.Digits;
					nfi.NumberNegativePattern = 1;
					nfi.CurrencyDecimalDigits = this.Digits;
					nfi.CurrencyNegativePattern = 1;
					nfi.CurrencySymbol = this.CurSign;
					this.TextMessage = number.ToString("F", nfi);

					if (this.Comma) {
						this.TextMessage = number.ToString("N", nfi);
					}

					if (this.Currency) {
						this.TextMessage = number.ToString("C", nfi);
					}
				} else if (this.DisplayForm == 2) {
					DateTime date = DateTime.Today;
					System.Globalization.Calendar calJ = new System.Globalization.JapaneseCalendar();
					System.Globalization.CultureInfo culJ = new System.Globalization.CultureInfo("ja-JP");
					culJ.DateTimeFormat.Calendar = calJ;

					// An empty format is stored back as YYYY/MM/DD, so the format property itself
					// changes here.
					if (this.DateFormat == "") {
						this.DateFormat = "YYYY/MM/DD";
					}

					// With Today set, the current date is shown and the typed text is ignored.
					// Otherwise a compact yyyyMMdd value is tried first, then a parse in the
					// current culture.
					if (!Today) {
						// 文字列\日付型に変換して表示する
						string dtStr = this.SText;
						if (!(DateTime.TryParseExact(dtStr, "yyyyMMdd", System.Globalization.DateTimeFormatInfo.InvariantInfo, System.Globalization.DateTimeStyles.None, out date)) && !(DateTime.TryParse(dtStr, out date))) {
							return;
						}
					}

					if (this.DateFormat == "short" || this.DateFormat == "YYYY/MM/DD" || this.DateFormat == "") {
						this.TextMessage = date.ToString("yyyy/MM/dd");
					} else if (this.DateFormat == "long" || this.DateFormat == "YYYY年MM月DD日") {
						this.TextMessage = date.ToString("yyyy年MM月dd日");
					} else if (this.DateFormat == "和暦(元号有)" || this.DateFormat == "和暦") {
						this.TextMessage = date.ToString("g yy年MM月dd日", culJ);
					} else if (this.DateFormat == "和暦(元号無)") {
						this.TextMessage = date.ToString("yy年MM月dd日", culJ);
					} else {
						try {
							// A custom format containing 'g' or 'e' is rendered with the Japanese
							// calendar, with each 'e' turned into 'y'. Any other format uses the
							// current culture. An invalid format yields an empty text.
							if (this.DateFormat.IndexOf('g') >= 0 || this.DateFormat.IndexOf('e') >= 0) {
								this.TextMessage = date.ToString(this.DateFormat.Replace("e", "y"), culJ);
							} else {
								this.TextMessage = date.ToString(this.DateFormat);
							}
						} catch {
							this.TextMessage = "";
						}
					}
					// A locked, unbound label showing today's date also has the date written into
					// the TextBox, so SText returns the formatted date.
					if (this.Lock && this.Today && this.DataBind == "") {
						this.textBox1.Text = this.TextMessage;
					}
				}
				// The parent is cast to PictureBox to reach its controls; if the cast fails, the
				// outer catch ends the method silently.
				if (this.Parent != null) {
					RelationDrawMojiretsu(((PictureBox)this.Parent).Controls);
				}
			} catch {
			}
		}

		/// <summary>
		/// Depth-first search along Relation links that start at relationName. It returns true as
		/// soon as a reached control's Relation equals thisName. For example, if A points to B and
		/// B points to thisName, starting from A returns true.
		/// </summary>
		public bool IsCircularReference(ICollection fromControls, string relationName, string thisName) {
			ArrayList relationControls = GetRelationControls(fromControls, relationName);
			if (relationControls.Count == 0) {
				//---関係オブジェクトがありません
				return false;
			}

			for (int i = 0; i < relationControls.Count; i++) {
				LabelText target = (LabelText)relationControls[i];

				// 循環参照チェック
				if (target.Relation == thisName) {
					return true;
				}

				if (IsCircularReference(fromControls, target.Relation, thisName) == true) {
					return true;
				}
			}
			return false;
		}


		/// <summary>
		/// 文字列コントロール列挙
		/// </summary>
		/// <param name="fromControls">コントロールコレクション</param>
		/// <remarks>
		/// ad 2007/06/29 Start ////////////////////
		///</remarks>
		/// <param name="relationName">関連付けコントロール名称</param>
		public ArrayList GetRelationControls(ICollection fromControls, string relationName) {
			// コレクションをarraylistに格納する
			ArrayList cls = new ArrayList(fromControls);

			// 関連付け文字列コントロール格納領域
			ArrayList relationControls = new ArrayList();

			// 文字列配置TextBoxコントロールを抽出
			for (int i = 0; i < cls.Count; i++) {
				// Matching is by ControlName equality, so an empty relationName matches every
				// LabelText whose ControlName is also empty.
				if (cls[i] is LabelText) {
					LabelText target = (LabelText)cls[i];

					// 同じ名前のコントロールがあれば
					if (target.ControlName == relationName) {
						// 格納
						relationControls.Add(target);
					}
				}
			}

			return relationControls;
		}

		/// <summary>
		/// 関連付けのコントロール文字列を再構築する。
		/// </summary>
		/// <param name="iControls">コントロールコレクション</param>
		public void CopyRelationText(ICollection iControls) {

			// Pulls text from the control whose ControlName equals this control's Relation, then
			// passes it on to this control's own dependents and repaints.
			ArrayList cls = new ArrayList(iControls);
			for (int i = 0; i < cls.Count; i++) {

				if (cls[i] is LabelText) {
					LabelText target = (LabelText)cls[i];

					if (this.Relation == target.ControlName) {
						this.SText = target.SText;
						//描画再構築
						RelationDrawMojiretsu(iControls);
						this.Refresh();
					}
				}
			}
		}

		/// <summary>
		/// 関連付けのコントロール文字列再構築再描画を行う。
		/// </summary>
		/// <param name="iControls">コントロールコレクション</param>
		public void RelationDrawMojiretsu(ICollection iControls) {

			// Pushes this control's text to every LabelText whose Relation is this ControlName,
			// then recurses from each one so that chains of related labels update in turn.
			// Assigning SText also runs TextFormat on the target.
			ArrayList cls = new ArrayList(iControls);
			for (int i = 0; i < cls.Count; i++) {

				if (cls[i] is LabelText) {
					LabelText target = (LabelText)cls[i];

					if (this.ControlName == target.Relation) {
						target.SText = this.SText;
						target.RelationDrawMojiretsu(iControls);
						target.Refresh();
					}

				}

			}
		}
		#endregion

		/// <summary>
		/// コントロールのクローンを作成する
		/// </summary>
		/// <remarks></remarks>
		public override DocControl Clone() {
			// Order matters here: DataBind and ConvertString are set before SText, because the
			// DataBind setter overwrites the TextBox text and the conversion table must exist
			// before SText applies it. The clone is unlocked, so the source's active list is
			// stored by reference as the clone's propertyList. CsvList is set before CsvMode so
			// the CSV menus exist before they are shown.
			LabelText ret = new LabelText();
			ret.Size = this.Size;

			ret.DataBind = this.DataBind;
			ret.PluralDataBind = this.PluralDataBind;

            // 条件設定 ここから
            ret.TableName = this.TableName;
            ret.FieldName = this.FieldName;
            ret.PrimaryKey = this.PrimaryKey;
            // 条件設定 ここまで

            ret.ConvertString = this.ConvertString;

			ret.FontSize = this.FontSize;
			ret.Zoom = this.Zoom;
			ret.Design = this.Design;
			ret.FontName = this.FontName;
			ret.FontStyle = this.FontStyle;
			ret.Transparency = this.Transparency;
			ret.UnWrite = this.UnWrite;
			ret.UnPrint = this.UnPrint;
			ret.YokoPitchNormal = this.YokoPitchNormal;
			ret.TatePitchNormal = this.TatePitchNormal;
			ret.YokoPitch = this.YokoPitch;
			ret.TatePitch = this.TatePitch;
			ret.MojiInRegion = this.MojiInRegion;
			ret.DisplayForm = this.DisplayForm;
			ret.Digits = this.Digits;
			ret.Comma = this.Comma;
			ret.Currency = this.Currency;
			ret.CurSign = this.CurSign;
			ret.DateFormat = this.DateFormat;
			ret.Today = this.Today;
			ret.TextMessage = this.TextMessage;
			ret.SText = this.SText;
			ret.DataList = this.DataList;
			ret.CsvList = this.CsvList;
			ret.CsvMode = this.CsvMode;
			ret.Relation = this.Relation;
			return ret;
		}


		/// <summary>
		/// Both redraw hooks simply refresh, which repaints through DrawMojiretsu.
		/// </summary>
		public override void SelfRedraw() {
			this.Refresh();
		}

		public override void SelfResizeRedraw(System.Windows.Forms.MouseEventArgs e) {
			this.Refresh();
		}

		/// <summary>
		/// 自分自信が持つ削除処理
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		protected override void SelfDeleteEvent(Object sender, System.Windows.Forms.KeyEventArgs e) {
			// Key-driven deletion goes through the same lock check and host hand-off as the menu
			// item.
			削除DToolStripMenuItem_Click(sender, e);
		}
		public override void Delete() {
			// DocControl.Delete removes it from the parent, disposes it and hands the focus on to the form.
			base.Delete();	//resizer = nothingの場合の処置
		}

		/// <summary>
		/// WOLFDB項目のメニューClick
		/// </summary>
		private void wOLFデータToolStripMenuItem_Click(System.Object sender, System.EventArgs e) {
			// Opens the label for editing as a double-click would, then shows the attached form
			// non-modally; with no form attached nothing happens.
			if (this.frm != null) {
				UserControl1_DoubleClick(sender, e);
				frm.Show();
			}
		}

		/// <summary>
		/// メニューClick
		/// </summary>
		private void WolfItemMenu_Click(System.Object sender, System.EventArgs e) {
			// With several controls selected, the host gets the menu item as sender and applies
			// the choice to all of them; otherwise only this label is bound. Errors, including a
			// missing parent, are swallowed.
			try {
				if (this.Selected == 1) {
					if (this.OnContextClick != null) {
						OnContextClick(sender, new ContextMenuEventArgs(ContextMenuEventArgsKind.CSV));
					}
					this.Parent.Refresh();
				} else {
					BindItem((ToolStripMenuItem)sender);
					this.Parent.Refresh();
				}
			} catch {
			}
		}

		/// <summary>
		/// Binds to the clicked item from its caption and Tag, or clears every binding field for
		/// the CLEAR_BIND item. Either way the one-character layout state is reset, since a new
		/// binding ends any cell layout.
		/// </summary>
		internal void BindItem(ToolStripMenuItem oItem) {
			if (oItem.Tag != null && oItem.Tag.ToString() == "CLEAR_BIND") {
				this.DataBind = "";
				this.FieldName = "";
				this.TableName = "";
                        this.PrimaryKey = "";
                        this.ConvertString = "";
				this.DisplayForm = 0;
			} else {
				//選択されたﾒﾆｭｰアイテムにバインド処理を行う
				this.DataBind = oItem.Text;

				//項目情報TagテキストをArrayにして格納
				// カンマで配列に格納
				char[] separator = { ',' };
				// The Tag splits on commas: "NAME,T1,ID,1|one;" sets Field NAME, Table T1, key ID
				// and ConvertString "1|one;". A Tag with fewer than four parts leaves the previous
				// field, table and key unchanged.
				if (oItem.Tag != null) {
					string[] arr = oItem.Tag.ToString().Split(separator);
					//格納項目数が4つある場合は情報認識
					if (arr.Length >= 4) {
						this.FieldName = arr[0].ToString();
						this.TableName = arr[1].ToString();
						this.PrimaryKey = arr[2].ToString();
                                this.ConvertString = arr[3].ToString();
						// The field 生年月日 switches the label to date display with the default
						// format.
						if (this.FieldName == "生年月日") {
							this.DisplayForm = 2;
							this.DateFormat = "YYYY/MM/DD";
						}
					}
				}
			}
			this.StringIndex = -1;
			this.SetRight = false;
			this.マス1文字右詰めToolStripMenuItem.Checked = false;
		}

		#region 1文字づくしする機能専用のメニューイベントＨａｎｄｌｅｒ
		/// <summary>
		/// The one-character menu items never bind here; the host receives the clicked item as
		/// sender and builds the cell layout.
		/// </summary>
		private void BlockWolfItemMenu_Click(System.Object sender, System.EventArgs e) {
			try {
				if (this.OnContextClick != null) {
					OnContextClick(sender, new ContextMenuEventArgs(ContextMenuEventArgsKind.Block));
				}
				this.Parent.Refresh();
			} catch {
			}
		}
		/// <summary>
		/// The right-justify item (Tag SET_RIGHT) also only notifies the host; SetRight and its
		/// check mark are not changed in this handler.
		/// </summary>
		private void マス1文字右詰めToolStripMenuItem_Click(object sender, EventArgs e) {
			try {
				if (this.OnContextClick != null) {
					OnContextClick(sender, new ContextMenuEventArgs(ContextMenuEventArgsKind.Block));
				}
				this.Parent.Refresh();
			} catch {
			}
		}
		#endregion
		/// <summary>
		/// 一般項目のメニュークリック
		/// </summary>
		private void CSVtemMenu_Click(System.Object sender, System.EventArgs e) {
			// Works like the database item handler but sets only DataBind to the column name;
			// table, field, key and conversion are left as they are.
			try {
				if (this.Selected == 1) {
					if (this.OnContextClick != null) {
						OnContextClick(sender, new ContextMenuEventArgs(ContextMenuEventArgsKind.CSV));
					}
					this.Parent.Refresh();
				} else {
					ToolStripMenuItem oItem = (ToolStripMenuItem)sender;

					if (oItem.Tag != null && oItem.Tag.ToString() == "CLEAR_BIND") {
						this.DataBind = "";
					} else {
						//選択されたﾒﾆｭｰアイテムにバインド処理を行う
						this.DataBind = oItem.Text;
					}
					this.StringIndex = -1;
					this.SetRight = false;
					this.マス1文字右詰めToolStripMenuItem.Checked = false;
					this.Parent.Refresh();
				}
			} catch {
			}
		}
		/// <summary>
		/// Acts only when Selected is 1; for any other selection state the click does nothing.
		/// </summary>
		private void BlockCSVtemMenu_Click(System.Object sender, System.EventArgs e) {
			try {
				if (this.Selected == 1) {
					if (this.OnContextClick != null) {
						OnContextClick(sender, new ContextMenuEventArgs(ContextMenuEventArgsKind.Block));
					}
					this.Parent.Refresh();
				}
			} catch {
			}
		}
	}
}
