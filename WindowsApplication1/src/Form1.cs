/*
 * Declares the constants, component fields and editing state of Form1; InitializeComponent in the
 * other part of this partial class creates and wires each component field, so a field and its
 * setup there must change together. The other fields are shared state for the form's event
 * handlers: print flags and offsets, four bool editing-mode flags with matching status texts, drag
 * points and lists for checkbox and block placement, and lists for CSV data. Helper objects are
 * created together with the form. An imported Win32 function reads values from INI files.
 */
using System;
using System.Collections;
using System.IO;
using System.Drawing;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.Drawing.Design;
using DocControlLib;
using System.Drawing.Printing;
using System.Text;
using Ionic.Zip;
using System.Xml.XPath;
using Npgsql;

namespace WindowsApplication1
{
    /// <summary>
    ///  Form1 の概要の説明です。
    /// </summary>
    public partial class Form1 : System.Windows.Forms.Form
    {
        #region 定数定義
        private const float PRINT_ZOOM = 0.96f;

        private const int ZOOM_NORMAL = 100;
        /// <summary>
        /// Status texts, one per editing mode: each string is the wording of one of the four bool
        /// mode flags declared below, with 中 added, so keep each pair in step when a mode is added
        /// or renamed.
        /// </summary>
        private const string MSG_AUTO_RESIZE_LABELTEXT_ADD_MODE = "ラベルテキスト自動サイズ調整追加モード中";
        private const string MSG_AUTO_CHECKBOX_ADD_MODE = "チェックボックス自動配置モード中";
        private const string MSG_CONTROL_SELECT_MODE = "コントロール範囲選択モード中";
        private const string MSG_CONTROL_BLOCK_MODE = "1桁項目自動配置モード中";

        // 白と黒の線引き
        private const int GRAY_SCALE_THRESHOLD = 230;

        // ラベルテキストの最小サイズ
        private const int LABELTEXT_WIDTH_MIN = 8;
        private const int LABELTEXT_HEIGHT_MIN = 8;
        #endregion

        #region コンポーネント定義
        /// <summary>
        /// Each component field is given its object and properties in InitializeComponent; until
        /// that runs in the constructor, every one of them is null.
        /// </summary>
        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.ToolStripMenuItem ファイルFToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 新規作成ToolStripMenuItem;
        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripButton toolStripButtonNewDocument;
        private System.Windows.Forms.ToolStripMenuItem 開くOToolStripMenuItem;

        /// <summary>
        /// Despite its name, this field holds a ToolStripSeparator, as do toolStripMenuItem2
        /// through toolStripMenuItem8; they only divide groups in the File, Edit and View menus.
        /// </summary>
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem 上書き保存SToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 名前を付けて保存AToolStripMenuItem;

        private System.Windows.Forms.ToolStripButton toolStripButtonOpenDocument;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripButton toolStripButtonSave;
        private System.Windows.Forms.ToolStripButton toolStripButtonSaveAs;
        private System.Windows.Forms.ToolStripMenuItem 編集EToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem ラベルテキストの追加LToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem チェックボックスの追加CToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem オプションボタンの追加OToolStripMenuItem;
        /// <summary>
        /// InitializeComponent creates this dialog but sets none of its properties, so any filter,
        /// title or file name has to be set before each use.
        /// </summary>
        private System.Windows.Forms.OpenFileDialog openFileDialog1;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem2;
        private System.Windows.Forms.ToolStripMenuItem 元画像の回転RToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem3;
        private System.Windows.Forms.ToolStripMenuItem 終了XToolStripMenuItem;
        private System.Windows.Forms.ToolStripContainer toolStripContainer1;
        /// <summary>
        /// This dialog, printDialog1 and pageSetupDialog1 all take pd as their Document, so paper
        /// and margins chosen in page setup carry over to preview and printing, and all three draw
        /// through the same pd_PrintPage handler.
        /// </summary>
        private System.Windows.Forms.PrintPreviewDialog printPreviewDialog1;
        private System.Windows.Forms.ToolStripMenuItem 関連付けKToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem テンプレートTToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 帳票DToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem テンプレートTToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem 帳票DToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem 印刷PToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem 印刷プレビューVToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem ページ設定ToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem4;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem5;
        /// <summary>
        /// The spelling of this field matches the Name string and the Click handler name set in
        /// InitializeComponent; renaming it means changing all three.
        /// </summary>
        private System.Windows.Forms.ToolStripButton toolStripButtonNewTaemplate;
        private System.Windows.Forms.ToolStripButton toolStripButtonOpenTemplate;
        private System.Windows.Forms.PrintDialog printDialog1;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripButton toolStripButtonPrint;
        private System.Windows.Forms.ToolStripButton toolStripButtonPreview;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripButton toolStripButtonLabelText;
        private System.Windows.Forms.ToolStripButton toolStripButtonCheck;
        private System.Windows.Forms.ToolStripButton toolStripButtonOption;
        private System.Windows.Forms.PageSetupDialog pageSetupDialog1;
        private System.Drawing.Printing.PrintDocument pd;
        private System.Windows.Forms.ToolStripMenuItem 表示VToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem ズームZToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 背景画像を非表示HToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
        private System.Windows.Forms.ToolStripMenuItem 選択コントロールの複製VToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 背景画像の変更BToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 新規作成NToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 編集EToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem 戻るRToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator5;
        private System.Windows.Forms.ToolStripMenuItem ラベルテキスト自動サイズ調整追加モードToolStripMenuItem;
        private System.Windows.Forms.StatusStrip statusStrip1;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel1;
        private System.Windows.Forms.ToolStripMenuItem チェックボックス自動配置モードToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 幅優先ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 高さ優先ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem コントロールの選択ToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem6;
        private System.Windows.Forms.ToolStripButton toolStripButtonAutoWidth;
        private System.Windows.Forms.ToolStripButton toolStripButtonAutoCheck;
        private System.Windows.Forms.ToolStripButton toolStripButtonControlArea;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator6;
        private System.Windows.Forms.ToolStripButton toolStripButtonAutoHeight;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.ToolStripMenuItem 背景画像の印刷調整IToolStripMenuItem;
        /// <summary>
        /// Page navigation items start hidden; the page-number box has AutoSize off with a fixed 40
        /// by 25 size, reacts on KeyDown, and the max-page label starts as "/1".
        /// </summary>
        private System.Windows.Forms.ToolStripSeparator toolStripSeparatorPages;
        private System.Windows.Forms.ToolStripButton toolStripButtonPageStart;
        private System.Windows.Forms.ToolStripButton toolStripButtonPageLast;
        private System.Windows.Forms.ToolStripButton toolStripButtonPageNext;
        private System.Windows.Forms.ToolStripButton toolStripButtonPageEnd;
        private System.Windows.Forms.ToolStripTextBox toolStripTextBoxPageNow;
        private System.Windows.Forms.ToolStripLabel toolStripLabelPageMax;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem7;
        private System.Windows.Forms.ToolStripMenuItem CSVファイルから項目の読込ToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem8;
        /// <summary>
        /// Scrolling host from DocControlLib: docked to fill the content panel of
        /// toolStripContainer1, with AutoScroll on, it holds pictureBox1 and panel2, both placed at
        /// (0, 0).
        /// </summary>
        private DocControlLib.CustomPanel panel1;
        private System.Windows.Forms.ToolStripMenuItem CSVファイルから内容の読込ToolStripMenuItem;
        /// <summary>
        /// The only public component field, so code outside Form1 can reach the drawing surface;
        /// its Paint, mouse and Resize events are wired to Form1 handlers.
        /// </summary>
        public System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.ToolStripButton toolStripButtonControlBlock;
        private System.Windows.Forms.ToolStripButton toolStripButtonWolf;
        #endregion

        /// <summary>
        /// Win32 INI reader: copies the value of lpEntryName in section lpApplicationName of
        /// lpFileName into lpReturnedString, or lpDefault if the key is absent, and returns the
        /// count of characters copied, not counting the terminator. nSize is the buffer length in
        /// characters, so the StringBuilder needs at least that capacity.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("kernel32.dll")]
        public static extern int GetPrivateProfileString(
        string lpApplicationName,	// セクション名
        string lpEntryName,		// キー名
        string lpDefault,		// 規定値
        System.Text.StringBuilder lpReturnedString,	// 情報を格納するバッファ
        uint nSize,			// 情報バッファのサイズ
        string lpFileName		// INIファイルのパス
        );

        #region 変数定義
        /// <summary>
        /// PostgreSQL connection via Npgsql; it has no initializer, so it stays null until
        /// assigned.
        /// </summary>
        Npgsql.NpgsqlConnection conn;

        // 背景画像（テンプレート）の表示、非表示
        private bool gIsHideImage = false;

        // 印刷処理用
        private Image gPrintImage;
        /// <summary>
        /// Both print flags start false; gPrintStartX and gPrintStartY are floats, matching the
        /// float coordinates that System.Drawing printing uses.
        /// </summary>
        private bool gIsPrintPreview = false;  // 印刷プレビューか？
        private bool gIsPrinting = false;      // 印刷中か？
        private float gPrintStartX;
        private float gPrintStartY;
        private PrinterSettings prtSets;

        // 変倍フラグ
        private bool gFixedRate = false;

        private int gTopPositionPx;
        private int gLeftPositionPx;

        private int gTopPositionMm;
        private int gLeftPositionMm;


        private DocControlUnit gDCUnit;

        private DocControlLib.DocControl gFocusControl;

        //CSVファイルから読込んだデータを格納
        private IList csvList;

        /// <summary>
        /// Non-generic IList like csvList, so entries come back as object and must be cast on read;
        /// it is null until a list is assigned.
        /// </summary>
        private IList csvDataList;

        // ドキュメント(false)of テンプレート(true)
        private bool bDocument = false;

        private int gLabelTextCount;

        #region -----Enum-----
        /// <summary>
        /// ファイルモード
        /// </summary>
        public int FileMode;
        /// <summary>
        /// 編集モード
        /// </summary>
        public int EditMode;

        /// <summary>
        /// ラベルテキスト自動サイズ調整追加モード
        /// </summary>
        private bool gIsAutoResizeLabelTextAddMode = false;
        /// <summary>
        /// チェックボックス自動配置モード
        /// </summary>
        private bool gIsAutoCheckBoxAddMode = false;
        /// <summary>
        /// コントロール範囲選択モード
        /// </summary>
        private bool gIsControlSelectMode = false;
        /// <summary>
        /// 1桁項目自動配置モード
        /// </summary>
        private bool gIsControlBlockMode = false;

        #endregion


        #region -----チェックボックスの属性情報-----
        /// <summary>
        /// チェックボックスのマウスイベントで使用
        /// </summary>
        private Point pStart = new Point();
        /// <summary>
        /// Point is a struct, so pStart and pEnd begin at (0, 0) and are copied by value on
        /// assignment.
        /// </summary>
        private Point pEnd = new Point();
        private bool bCheckMode = false;
        private bool bSelectMode = false;
        private CheckBoxOnGraphic checkBoxInfo;
        /// <summary>
        /// Non-generic and null until assigned; check for null or create it before adding entries.
        /// </summary>
        private IList boxInfoList;

        #endregion


        #region -----1桁項目自動配置モードの属性情報-----
        // ブロック機能始点
        private bool bBlockMode = false;
        private BlockBoxOnGraphic blockBoxInfo;

        // ブロック用リスト
        private IList blockboxInfoList;
        #endregion

        #region 他クラスのインスタンス化
        /// <summary>
        /// Field initializers such as this one run before the constructor body, so these helper
        /// objects already exist when InitializeComponent runs.
        /// </summary>
        private SetUpInfo setUpInfo = new SetUpInfo();
        #endregion

        #region グレースケール画像処理用変数
        private GrayScaleImage imgProcessing = new GrayScaleImage();

        #endregion

        #region ラベルテキスト貼り付け用
        WolfTextBox wolfTextBox = new WolfTextBox();
        #endregion

        #region 自動横幅配置モード用変数
        // 自動横幅配置モード用
        // テキスト文書のラップ方(true(幅優先):作成順にテキスト幅が画像の横幅を超えたら改行(上から下に表示)．false(高さ優先):複数列構成で、テキスト高さが画像縦幅を超えたら改行(右から左に表示))
        private bool gTextPriorWidth;   // 幅優先用
        private bool gTextPriorHeight;  //  高さ優先用
        /// <summary>
        /// Array of strings; null until filled, so its Length cannot be read before then.
        /// </summary>
        private string[] sPTIDs;   // ピボット用出力となる「PTIDs」列から文字列を配列に格納
        #endregion

        #region フォーム宣言
        /// <summary>
        /// Reference to a second form; null until assigned, and it must be checked before use.
        /// </summary>
        private Form10 frm10;
        #endregion

        #endregion
    }
}
