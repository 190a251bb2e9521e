/*
 * Template editor window that loads a background image, places label, check box and option
 * controls on pictureBox1, and prints or previews the result. Toolbar buttons forward to the
 * matching menu handlers, so each action lives in one handler. A new template and a background
 * change both pass through a file dialog, an optional PDF step in Form6 that yields a temporary
 * file, and Form5, which returns the file, paper and scale settings. iZoomSetting must always
 * match the sizes actually on screen, because ZoomAllControls uses it as the starting zoom. After
 * any size or position change, GetEditBounds is read again and handed to the controls and the
 * unit.
 */
using System;
using System.Drawing;
using System.Collections;
using System.Windows.Forms;
using System.Drawing.Imaging;
using System.Drawing.Printing;
using Npgsql;

using Microsoft.Win32;

namespace WindowsApplication1 {
	public partial class Form1 : System.Windows.Forms.Form {
		private string gBuildNumber = Application.ProductVersion;

		private string sTitle = "BRILELIX";
		private string psImageFileName = "";
		private string psTemplateFileName = "";
		/// <summary>
		/// Starts at 100 and is replaced by Form5's PrintDPI when a template is created or its
		/// background is changed.
		/// </summary>
		private int giDpi = 100;
		/// <summary>
		/// Stays at -1 until a template is created; it then holds Form5's PaperSize value.
		/// </summary>
		private int giViewMode = -1;

		private RectangleF gPageSize = new RectangleF();
		private float gScale = 1.0F;
		private float gMag = 1.0F;
		private float gMagX = 1.0F;
		private float gMagY = 1.0F;
		/// <summary>
		/// Current zoom percentage of the picture box and its controls. It is passed as oldZoom to
		/// ZoomAllControls, so it must be updated right after every rescale.
		/// </summary>
		private int iZoomSetting = ZOOM_NORMAL;

		private Size gImageSizeOrg = new Size();
		/// <summary>
		/// Picture box size at 100% as returned by Form5; ResetPictureBox scales it by the width
		/// and height percentages.
		/// </summary>
		private Size gViewImageSize = new Size();

		/// <summary>
		/// Percentages applied to gViewImageSize in ResetPictureBox; for example, a width of 800 at
		/// 50 gives 400.
		/// </summary>
		private float gHeightPercent = 100.0F;
		private float gWidthPercent = 100.0F;

		private string sPTID = "";
		/// <summary>
		/// Page range used by the navigation buttons; ToolBarActive sets both the current page and
		/// the maximum back to 1.
		/// </summary>
		private int gPageMin = 1;
		private int gPageMax = 1;
		private int gPageNow = 1;
		private ArrayList gPageContents = new ArrayList();
		/// <summary>
		/// Print page range, filled from PrinterSettings.PrintRange each time the preview opens.
		/// </summary>
		private int gPrintPageMax = 1;
		private int gPrintPageNow = 1;
		
		//コマンドライン引数
		private string[] args = new string[]{};

		/// <summary>
		/// Creates the one-stroke unit, image processing, setup info and text helper, then makes
		/// frm10 an owned form, so it stays above this window and closes with it.
		/// </summary>
		public Form1() {
			InitializeComponent();
			gDCUnit = new DocControlLib.DocControlUnit();
			gDCUnit.OnCopyControl += new System.EventHandler(this.選択コントロールの複製VToolStripMenuItem_Click); ;

			imgProcessing = new GrayScaleImage();
			setUpInfo = initSetUpInfo();
			wolfTextBox = new WolfTextBox();
			
			this.Text = "BRILELIX";
			
			frm10 = new Form10();
			frm10.HideOption = true;
			this.AddOwnedForm(frm10);
		}

		/// <summary>
		/// StartByOptions reads this in Form1_Load, so it must be set before the form loads.
		/// </summary>
		public string[] Args {
			get {return this.args;}
			set {this.args = value;}
		}
		
		
		/// <summary>
		/// Replaces the first button of the print preview dialog's toolbar with this form's print
		/// and page-setup buttons, so both run through this form's handlers.
		/// </summary>
		private void Form1_Load(object sender, System.EventArgs e){
			ToolStripButton tsb_print = new ToolStripButton();
			tsb_print.ToolTipText = "印刷";
			tsb_print.Image = this.toolStripButtonPrint.Image;
			tsb_print.Click += new EventHandler(this.印刷PToolStripMenuItem1_Click);

			ToolStripButton tsb_pageSetup = new ToolStripButton();
			tsb_pageSetup.ToolTipText = "ページ設定";
			tsb_pageSetup.Image = this.toolStripButtonPreview.Image;
			tsb_pageSetup.Click += new EventHandler(this.ページ設定ToolStripMenuItem_Click);

			// On .NET the preview toolbar is a ToolStrip in Controls[1]; it removes the first item
			// and puts print at position 0 and page setup at position 1.
			ToolStrip pvts = printPreviewDialog1.Controls[1] as ToolStrip;
			if (pvts != null) {
				pvts.Items.RemoveAt(0);
				pvts.Items.Insert(0, tsb_print);
				pvts.Items.Insert(1, tsb_pageSetup);
			}
			// Under Mono the toolbar is an old ToolBar in Controls[0]; a button gets its place only
			// after Add and Remove, and its Tag carries the button it stands for.
			ToolBar pvtb = printPreviewDialog1.Controls[0] as ToolBar;
			if (pvts == null && pvtb != null) {
				pvtb.Buttons.RemoveAt(0);
				// Each button is inserted at position 0, page setup first and then print, so print
				// ends up first, the same order as the ToolStrip path.
				foreach (ToolStripButton b in new ToolStripButton[] { tsb_pageSetup, tsb_print }) {
					ToolBarButton tbb = new ToolBarButton();
					tbb.Text = b.ToolTipText;
					tbb.Tag = b;
					pvtb.Buttons.Add(tbb);
					pvtb.Buttons.Remove(tbb);
					pvtb.Buttons.Insert(0, tbb);
				}
				// A click on the old-style toolbar is passed on to the ToolStripButton kept in the
				// Tag.
				pvtb.ButtonClick += delegate(object s, ToolBarButtonClickEventArgs a) {
					if (a.Button.Tag is ToolStripButton) ((ToolStripButton)a.Button.Tag).PerformClick();
				};
			}

			// Created before StartByOptions runs. Its PaperSizes are searched when a template is
			// set up, and the preview gets it as the document's printer settings.
			prtSets = new PrinterSettings();
			StartByOptions(this.Args);
		}

		/// <summary>
		/// Tracks the focused control and builds the one-stroke unit. A right click outside the
		/// unit empties it, and a Ctrl+left click adds the clicked control. On an empty unit, that
		/// click first adds the previously focused control as well. Any other click empties the
		/// unit only when NoAction returns true.
		/// </summary>
		private void ControlSelect_MouseClick(object sender, System.Windows.Forms.MouseEventArgs e) {
			DocControlLib.DocControl focusControl = ((DocControlLib.DocControl)sender);
			// On the very first click there is no earlier focus, so the clicked control stands in
			// as the seed of the unit.
			if (gFocusControl == null) {
				gFocusControl = focusControl;
			}

			if (e.Button == System.Windows.Forms.MouseButtons.Right && gDCUnit.Contains((UserControl)sender) == false) {
				//一筆書きにないコントロールをクリックした時にユニットの解除
				gDCUnit.RemoveAll();
			} else if (e.Button == System.Windows.Forms.MouseButtons.Left && (Control.ModifierKeys & Keys.Control) == Keys.Control) {
				//一筆書きの登録
				if (gDCUnit.IsEmpty() == true) {
					gDCUnit.Add(gFocusControl);
					// An option circle that seeds the unit is switched to transparent drawing.
					if (gFocusControl is DocControlLib.CustomCircle) {
						DocControlLib.CustomCircle cci = (DocControlLib.CustomCircle)gFocusControl;
						cci.TransparentControl(true);
					}
				}

				gDCUnit.Add(focusControl);

				//座標の開始位置を更新して再設定する
				// The start coordinates of the unit change as controls join, so its bounds are set
				// again.
				gDCUnit.ParentBounds = GetEditBounds();
			} else {
				//操作取消状態であれば一筆書き選択解除
				if (gDCUnit.NoAction() == true)
					gDCUnit.RemoveAll();
			}

			// Focus moves on every branch, so the next Ctrl+click seeds a new unit with this
			// control; frm10 follows the same focus.
			gFocusControl = focusControl;
			frm10.FocusControl = focusControl;
		}

		/// <summary>
		/// Each toolbar button below only calls the menu handler with the same action.
		/// </summary>
		private void toolStripButtonNewTaemplate_Click(object sender, System.EventArgs e) {
			テンプレートTToolStripMenuItem_Click(sender, e);
		}

		private void toolStripButtonNewDocument_Click(object sender, System.EventArgs e) {
			帳票DToolStripMenuItem_Click(sender, e);
		}

		private void toolStripButtonOpenTemplate_Click(object sender, System.EventArgs e) {
			テンプレートTToolStripMenuItem1_Click(sender, e);
		}

		private void toolStripButtonOpenDocument_Click(object sender, System.EventArgs e) {
			帳票DToolStripMenuItem1_Click(sender, e);
		}

		private void toolStripButtonSave_Click(object sender, System.EventArgs e) {
			上書き保存SToolStripMenuItem_Click(sender, e);
		}

		private void toolStripButtonSaveAs_Click(object sender, System.EventArgs e) {
			名前を付けて保存AToolStripMenuItem_Click(sender, e);
		}

		private void toolStripButtonPrint_Click(object sender, System.EventArgs e) {
			印刷PToolStripMenuItem1_Click(sender, e);
		}

		private void toolStripButtonPreview_Click(object sender, System.EventArgs e) {
			印刷プレビューVToolStripMenuItem_Click(sender, e);
		}

		private void toolStripButtonLabelText_Click(object sender, System.EventArgs e) {
			ラベルテキストの追加LToolStripMenuItem_Click(sender, e);
		}

		private void toolStripButtonCheck_Click(object sender, System.EventArgs e) {
			チェックボックスの追加CToolStripMenuItem_Click(sender, e);
		}

		private void toolStripButtonOption_Click(object sender, System.EventArgs e) {
			オプションボタンの追加OToolStripMenuItem_Click(sender, e);
		}

		private void toolStripButtonAutoWidth_Click(object sender, System.EventArgs e) {
			幅優先ToolStripMenuItem_Click(sender, e);
		}

		private void toolStripButtonAutoHeight_Click(object sender, System.EventArgs e) {
			高さ優先ToolStripMenuItem_Click(sender, e);
		}

		private void toolStripButtonAutoCheck_Click(object sender, System.EventArgs e) {
			チェックボックス自動配置モードToolStripMenuItem_Click(sender, e);
		}

		private void toolStripButtonControlArea_Click(object sender, System.EventArgs e) {
			コントロールの選択ToolStripMenuItem_Click(sender, e);
		}

		/// <summary>
		/// Start and End jump straight to the range limits. PageLast steps back one page and
		/// PageNext forward one, each guarded so they never ask for a page outside
		/// gPageMin..gPageMax.
		/// </summary>
		private void toolStripButtonPageStart_Click(object sender, System.EventArgs e) {
			LoadPageContents(gPageMin);
		}

		private void toolStripButtonPageLast_Click(object sender, System.EventArgs e) {
			if(gPageNow > gPageMin) {
				LoadPageContents(gPageNow - 1);
			}
		}

		private void toolStripButtonPageNext_Click(object sender, System.EventArgs e) {
			if(gPageNow < gPageMax) {
				LoadPageContents(gPageNow + 1);
			}
		}

		private void toolStripButtonPageEnd_Click(object sender, System.EventArgs e) {
			LoadPageContents(gPageMax);
		}

		/// <summary>
		/// Only Enter acts. Text that is not an integer, or that falls outside the range, shows a
		/// message and keeps the current page; with pages 1 to 3, typing 4 is rejected.
		/// </summary>
		private void toolStripTextBoxPageNow_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e) {
			// Enterが押されたか調べる
			if (e.KeyCode == Keys.Return) {
				//現在ページ取得
				int iPage;
				
				//遷移先ページのチェック
				if (!int.TryParse(this.toolStripTextBoxPageNow.Text, out iPage) || (iPage < gPageMin || iPage > gPageMax)) {
					MessageBox.Show("不正なページ指定です。", "BRILELIX");
					return;
				}
				
				LoadPageContents(iPage);
			}
		}
		
		/// <summary>
		/// Places frm10 on the right half of the working area of the screen this form is on. For
		/// example, with a working area 1920 wide starting at 0, it gets width 960 and left 960, at
		/// full height.
		/// </summary>
		private void toolStripButtonWolf_Click(object sender, System.EventArgs e) {
			if (frm10 != null) {
				Rectangle workingArea = Screen.GetWorkingArea(Screen.GetBounds(this));
				frm10.Width = workingArea.Width / 2;
				frm10.Height = workingArea.Height;
				frm10.Left = workingArea.Left + frm10.Width;
				frm10.Top = workingArea.Top;
				frm10.Show();
			}
		}
		
		/// <summary>
		/// ToolFlg shows the editing tools, and MenuFlg the save and print items. The page
		/// navigation controls are always hidden here, and the page count starts again at one page.
		/// </summary>
		private void ToolBarActive(bool ToolFlg, bool MenuFlg) {
			toolStripSeparator1.Visible = MenuFlg;
			toolStripSeparator2.Visible = MenuFlg;
			toolStripSeparator3.Visible = ToolFlg;
			toolStripSeparator6.Visible = ToolFlg;

			toolStripButtonSave.Visible = MenuFlg;
			toolStripButtonSaveAs.Visible = MenuFlg;
			toolStripButtonPrint.Visible = MenuFlg;
			toolStripButtonPreview.Visible = MenuFlg;

			toolStripButtonLabelText.Visible = ToolFlg;
			toolStripButtonCheck.Visible = ToolFlg;
			toolStripButtonOption.Visible = ToolFlg;
			toolStripButtonAutoWidth.Visible = ToolFlg;
			toolStripButtonAutoHeight.Visible = ToolFlg;
			toolStripButtonAutoCheck.Visible = ToolFlg;
			toolStripButtonControlArea.Visible = ToolFlg;
			toolStripButtonControlBlock.Visible = ToolFlg;
			// The Wolf button is the opposite of the editing tools: visible only while they are
			// hidden.
			toolStripButtonWolf.Visible = !ToolFlg;
			
			this.toolStripSeparatorPages.Visible = false;
			this.toolStripButtonPageStart.Visible = false;
			this.toolStripButtonPageLast.Visible = false;
			this.toolStripButtonPageNext.Visible = false;
			this.toolStripButtonPageEnd.Visible = false;
			this.toolStripTextBoxPageNow.Visible = false;
			this.toolStripLabelPageMax.Visible = false;
			gPageNow = 1;
			gPageMax = 1;

			背景画像の変更BToolStripMenuItem.Enabled = ToolFlg;
			背景画像の印刷調整IToolStripMenuItem.Enabled = ToolFlg;
			CSVファイルから項目の読込ToolStripMenuItem.Enabled = ToolFlg;
			上書き保存SToolStripMenuItem.Enabled = MenuFlg;
			名前を付けて保存AToolStripMenuItem.Enabled = MenuFlg;
			印刷PToolStripMenuItem1.Enabled = MenuFlg;
			印刷プレビューVToolStripMenuItem.Enabled = MenuFlg;
			ページ設定ToolStripMenuItem.Enabled = MenuFlg;
			
			編集EToolStripMenuItem.Visible = ToolFlg;
			表示VToolStripMenuItem.Visible = MenuFlg;
		}

		private void 終了XToolStripMenuItem_Click(object sender, System.EventArgs e) {
			this.Close();
		}

		/// <summary>
		/// Creates a new template from an image or PDF. sPTIDs and the label counter are cleared as
		/// soon as a file is picked, even if a later dialog is cancelled. Once Form5 returns a
		/// file, the controls are cleared, the image and page settings are loaded, and both tool
		/// groups are shown.
		/// </summary>
		private void テンプレートTToolStripMenuItem_Click(object sender, System.EventArgs e) {
			String sFile = "";
			String sTempFileName = "";
			OpenFileDialog ofd = new OpenFileDialog();
			
			// The PDF filter is offered only when this LocalMachine registry key exists; the key
			// is closed right after the check.
			Microsoft.Win32.RegistryKey key = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(@"Software\GPL Ghostscript");
			if(key == null) {
				ofd.Filter = "BMPファイル(*.bmp)|*.bmp"
				+ "|JPGファイル(*.jpg;*.jpeg)|*.jpg;*.jpeg"
				+ "|PNGファイル(*.png)|*.png";
			}
			else {
				ofd.Filter = "BMPファイル(*.bmp)|*.bmp"
				+ "|JPGファイル(*.jpg;*.jpeg)|*.jpg;*.jpeg"
				+ "|PNGファイル(*.png)|*.png"
				+ "|PDFファイル(*.pdf)|*.pdf";
			}
			if(key != null) {
				key.Close();
			}
			ofd.Title = "元となるファイルを選択してください";
			ofd.RestoreDirectory = true;

			if (ofd.ShowDialog() == DialogResult.OK) {
				sPTIDs = null;
				gLabelTextCount = 0;
				sTempFileName = "";
				sFile = ofd.FileName; 
				// The extension is checked by the last three characters, ignoring case, so "a.Pdf"
				// also goes to Form6.
				if(sFile.Substring(ofd.FileName.Length - 3).ToUpper() == "PDF") {
					Form6 frm6 = new Form6();
					frm6.sFileName = sFile;
					// Cleared first so that cancelling Form6 leaves an empty name and the method
					// returns at the next check.
					sFile = "";
					if(frm6.ShowDialog() == DialogResult.OK) {
						sFile = frm6.sFileName;
						sTempFileName = sFile;
					}
				}
				if(sFile == "") {
					return;
				}

				Form5 frm = new Form5();
				frm.pictureBox1.Load(sFile);
				frm.ShowDialog();
				// The temporary file from the PDF step is deleted once Form5 closes, whether or
				// not a file was chosen there.
				if(sTempFileName != "") {
					System.IO.File.Delete(sTempFileName);
				}
				// An empty FileName means nothing was chosen in Form5; the current image and
				// controls stay as they are.
				if(frm.FileName != "") {
					this.Cursor = Cursors.WaitCursor;
					this.pictureBox1.Visible = false;
					this.iZoomSetting = ZOOM_NORMAL;
					this.pictureBox1.Controls.Clear();
					
					//ラベルテキストカウンタのクリア
					gLabelTextCount = 0;

					//大きさ優先設定の初期化
					InitAutoSetControl();

					//元の画像ファイル名を取得
					// The image reads its data from the stream for as long as it lives, so the file is
					// read into memory and that stream stays with the image.
					this.pictureBox1.Image = System.Drawing.Image.FromStream(new System.IO.MemoryStream(System.IO.File.ReadAllBytes(frm.FileName)), false, false);
					psImageFileName = frm.FileName;
					psTemplateFileName = "";
					//プリンタが勝手に拡大しないよう余白指定
					PageSettings ps = pageSetupDialog1.PageSettings;
					Margins ms = ps.Margins;
					ms.Top = 0;
					ms.Left = 0;
					ms.Right = 0;
					ms.Bottom = 0;

					//用紙の印刷条件を設定
					ps.Landscape = PrintUtil.IsLandscape(frm.PaperSize);
					// Enum.Parse turns the name from GetPaperKind into a PaperKind. The first
					// printer paper size of that kind is used; when the printer has none, the
					// previous paper size stays.
					PaperKind Kind = (PaperKind)Enum.Parse(typeof(PaperKind), PrintUtil.GetPaperKind(frm.PaperSize));
					for (int i = 0; i < prtSets.PaperSizes.Count; i++) {
						if (Kind == prtSets.PaperSizes[i].Kind) {
							ps.PaperSize = prtSets.PaperSizes[i];
							break;
						}
					}
					gImageSizeOrg = GetImageSizeOrigin(psImageFileName);
					this.giDpi = frm.PrintDPI;
					this.gMag = frm.Mag;
					this.gMagX = frm.MagX;
					this.gMagY = frm.MagY;
					this.gScale = frm.ViewScale;
					this.giViewMode = frm.PaperSize;
					
					// Form5's view size becomes both the box size and the 100% size kept for
					// ResetPictureBox.
					this.pictureBox1.ClientSize = new Size(frm.ViewSize.Width, frm.ViewSize.Height);
					this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
					this.gViewImageSize.Width = frm.ViewSize.Width;
					this.gViewImageSize.Height = frm.ViewSize.Height;

					ToolBarActive(true, true);
					this.pictureBox1.Visible = true;
					this.Cursor = Cursors.Default;
					
					// Marks the window as a new, unsaved template. Clearing csvList means labels
					// added from now on do not start in CSV mode.
					this.Text = sTitle + " [新規テンプレート]";
					this.bDocument = false;
					sPTID = "";
					csvList = null;
				}
				frm.Dispose();
			}
		}

		/// <summary>
		/// Swaps the background image of the current template but keeps its controls. Unlike a new
		/// template, the label counter, sPTIDs and toolbar state are left alone. Cancelling Form6
		/// returns at once.
		/// </summary>
		private void 背景画像の変更BToolStripMenuItem_Click(object sender, System.EventArgs e) {
			String sFile = "";
			String sTempFileName = "";
			OpenFileDialog ofd = new OpenFileDialog();

			Microsoft.Win32.RegistryKey key = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(@"Software\GPL Ghostscript");
			if(key == null) {
				ofd.Filter = "BMPファイル(*.bmp)|*.bmp"
				+ "|JPGファイル(*.jpg;*.jpeg)|*.jpg;*.jpeg"
				+ "|PNGファイル(*.png)|*.png";
			}
			else {
				ofd.Filter = "BMPファイル(*.bmp)|*.bmp"
				+ "|JPGファイル(*.jpg;*.jpeg)|*.jpg;*.jpeg"
				+ "|PNGファイル(*.png)|*.png"
				+ "|PDFファイル(*.pdf)|*.pdf";
			}
			if(key != null) {
				key.Close();
			}
			ofd.Title = "元となるファイルを選択してください";
			ofd.RestoreDirectory = true;

			if (ofd.ShowDialog() == DialogResult.OK) {
				sTempFileName = "";
				sFile = ofd.FileName; 
				if(sFile.Substring(ofd.FileName.Length - 3).ToUpper() == "PDF") {
					Form6 frm6 = new Form6();
					frm6.sFileName = sFile;
					if(frm6.ShowDialog() != DialogResult.OK) {
						return;
					}
					sFile = frm6.sFileName;
					sTempFileName = sFile;
				}
				if(sFile == "") {
					return;
				}
				Form5 frm = new Form5();
				frm.pictureBox1.Load(sFile);
				frm.ShowDialog();
				if(sTempFileName != "") {
					System.IO.File.Delete(sTempFileName);
				}
				if(frm.FileName != "") {
					this.Cursor = Cursors.WaitCursor;
					this.pictureBox1.Visible = false;

					//イメージを解放
					pictureBox1.Image = null;

					//コントロールを元のサイズに戻す
					if (this.iZoomSetting != ZOOM_NORMAL)
					{
						this.ZoomAllControls(this.iZoomSetting, ZOOM_NORMAL);
						this.iZoomSetting = ZOOM_NORMAL;
					}

					//画像の読込み
					// The image reads its data from the stream for as long as it lives, so the file is
					// read into memory and that stream stays with the image.
					this.pictureBox1.Image = System.Drawing.Image.FromStream(new System.IO.MemoryStream(System.IO.File.ReadAllBytes(frm.FileName)), false, false);
					psImageFileName = frm.FileName;
					psTemplateFileName = "";
					//プリンタが勝手に拡大しないよう余白指定
					PageSettings ps = pageSetupDialog1.PageSettings;
					Margins ms = ps.Margins;
					ms.Top = 0;
					ms.Left = 0;
					ms.Right = 0;
					ms.Bottom = 0;

					//用紙の印刷条件を設定
					ps.Landscape = PrintUtil.IsLandscape(frm.PaperSize);
					PaperKind Kind = (PaperKind)Enum.Parse(typeof(PaperKind), PrintUtil.GetPaperKind(frm.PaperSize));
					for (int i = 0; i < prtSets.PaperSizes.Count; i++) {
						if (Kind == prtSets.PaperSizes[i].Kind) {
							ps.PaperSize = prtSets.PaperSizes[i];
							break;
						}
					}
					gImageSizeOrg = GetImageSizeOrigin(psImageFileName);
					this.giDpi = frm.PrintDPI;
					this.gMag = frm.Mag;
					this.gMagX = frm.MagX;
					this.gMagY = frm.MagY;
					this.gScale = frm.ViewScale;
					this.giViewMode = frm.PaperSize;
					
					this.pictureBox1.ClientSize = new Size(frm.ViewSize.Width, frm.ViewSize.Height);
					this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
					this.gViewImageSize.Width = frm.ViewSize.Width;
					this.gViewImageSize.Height = frm.ViewSize.Height;
					
					//大きさ優先設定の初期化
					InitAutoSetControl();
					this.pictureBox1.Visible = true;
					this.Cursor = Cursors.Default;
				}
				frm.Dispose();
			}
		}

		/// <summary>
		/// Copies the current print adjustment into the dialog and takes the values back on OK. It
		/// converts the millimetre offsets to pixels, resizes and moves the picture box, then gives
		/// every control and the unit the new edit bounds.
		/// </summary>
		private void 背景画像の印刷調整IToolStripMenuItem_Click(object sender, System.EventArgs e) {
			AjustImage ajust = new AjustImage();

			//現在の値を設定する
			ajust.HeightPercent = gHeightPercent;
			ajust.WidthPercent = gWidthPercent;
			ajust.FixedRate = gFixedRate;
			ajust.TopPosition = gTopPositionMm;
			ajust.LeftPosition = gLeftPositionMm;

			if (ajust.ShowDialog() == DialogResult.OK) {
				gHeightPercent = ajust.HeightPercent;
				gWidthPercent = ajust.WidthPercent;
				gFixedRate = ajust.FixedRate;
				gTopPositionMm = ajust.TopPosition;
				gLeftPositionMm = ajust.LeftPosition;
				// Rounding goes half away from zero, so a converted 12.5 pixels becomes 13, not
				// 12.
				gLeftPositionPx = (int)Math.Round(PrintUtil.ConvertPxFromMm(gLeftPositionMm), MidpointRounding.AwayFromZero);
				gTopPositionPx = (int)Math.Round(PrintUtil.ConvertPxFromMm(gTopPositionMm), MidpointRounding.AwayFromZero);


				ResetPictureBox();

				Rectangle parentBounds = GetEditBounds();
				// Every child is cast to DocControl, so pictureBox1 may hold only DocControl
				// instances.
				for (int i = 0; i < pictureBox1.Controls.Count; i++) {
					DocControlLib.DocControl control = (DocControlLib.DocControl)pictureBox1.Controls[i];
					control.ParentBounds = parentBounds;
				}

				//一筆書きも再設定する
				gDCUnit.ParentBounds = parentBounds;
			}
		}

		/// <summary>
		/// Sizes the picture box from the 100% view size times the percentages, truncated. For
		/// example, 800x600 at 50% width and 100% height gives 400x600. It places the box at the
		/// pixel offsets. The zoom is reset to normal first, so the controls are rescaled to 100%
		/// before the box gets its new size.
		/// </summary>
		private void ResetPictureBox() {
			Size newSize = new Size((int)(gViewImageSize.Width * (gWidthPercent / 100.0F)),
												(int)(gViewImageSize.Height * (gHeightPercent / 100.0F)));
			Point newPoint = new Point(gLeftPositionPx, gTopPositionPx);

			//画像の表示倍率設定拡大率を等倍にしてから表示サイズと表示位置を変更する
			this.ZoomAllControls(iZoomSetting, ZOOM_NORMAL);
			this.iZoomSetting = ZOOM_NORMAL;
			this.pictureBox1.ClientSize = newSize;
			this.pictureBox1.Location = newPoint;
		}


		/// <summary>
		/// Adds a label at the edit location, numbered from the shared counter and set to the
		/// current zoom. When CSV rows are loaded, the first row is its CSV list.
		/// </summary>
		private void ラベルテキストの追加LToolStripMenuItem_Click(object sender, System.EventArgs e) {
			DocControlLib.LabelText lt = new DocControlLib.LabelText();
			//ControlSelect_MouseClickイベントはここで登録
			lt.MouseClick += new MouseEventHandler(this.ControlSelect_MouseClick);
			lt.OnCopyControl += new System.EventHandler(this.選択コントロールの複製VToolStripMenuItem_Click);

			gLabelTextCount += 1;
			lt.ControlName = gLabelTextCount.ToString();

			if (csvList != null && csvList.Count > 0) {
				// The first CSV entry is used only if it is a string array; otherwise the label
				// gets null.
				lt.CsvList = csvList[0] as string[];
				lt.CsvMode = true;
			}
			pictureBox1.Controls.Add(lt);
			//ラベルテキストの背景を一番下位に設定
			pictureBox1.Controls.SetChildIndex(lt, 0);
			// Location, zoom and bounds are set after Add, once the label is a child of the
			// picture box.
			lt.Location = GetEditLocation();
			lt.Zoom = this.iZoomSetting;

			lt.ParentBounds = GetEditBounds();
		}

		/// <summary>
		/// Adds a check box at the edit location, wired for selection and copying like a label.
		/// </summary>
		private void チェックボックスの追加CToolStripMenuItem_Click(object sender, System.EventArgs e) {
			DocControlLib.CustomCheckbox ck = new DocControlLib.CustomCheckbox();
			ck.MouseClick += new MouseEventHandler(this.ControlSelect_MouseClick);
			ck.OnCopyControl += new System.EventHandler(this.選択コントロールの複製VToolStripMenuItem_Click);

			pictureBox1.Controls.Add(ck);
			//ラベルテキストの背景を一番下位に設定
			pictureBox1.Controls.SetChildIndex(ck, 0);
			ck.Location = GetEditLocation();

			ck.ParentBounds = GetEditBounds();
			pictureBox1.Refresh();
		}

		/// <summary>
		/// Adds an option circle at the edit location, wired the same way as the check box.
		/// </summary>
		private void オプションボタンの追加OToolStripMenuItem_Click(object sender, System.EventArgs e) {
			DocControlLib.CustomCircle op = new DocControlLib.CustomCircle();
			op.MouseClick += new System.Windows.Forms.MouseEventHandler(this.ControlSelect_MouseClick);
			op.OnCopyControl += new System.EventHandler(this.選択コントロールの複製VToolStripMenuItem_Click);

			pictureBox1.Controls.Add(op);
			//ラベルテキストの背景を一番下位に設定
			pictureBox1.Controls.SetChildIndex(op, 0);
			op.Location = GetEditLocation();

			op.ParentBounds = GetEditBounds();
			pictureBox1.Refresh();
		}

		/// <summary>
		/// Clones every focused or selected control, last child first. Clones are collected and
		/// added only after the loop, so they are not visited again. Labels among them get new
		/// counter numbers. With nothing selected, a message is shown.
		/// </summary>
		private void 選択コントロールの複製VToolStripMenuItem_Click(object sender, System.EventArgs e) {
			ArrayList arCont = new ArrayList();
			for (int i = pictureBox1.Controls.Count - 1; i >= 0; i--) {
				DocControlLib.DocControl c = (DocControlLib.DocControl)pictureBox1.Controls[i];
				if (c.hasFocus == true || c.Selected != 0) {
					DocControlLib.DocControl cc = c.Clone();
					cc.MouseClick += new MouseEventHandler(this.ControlSelect_MouseClick);
					cc.OnCopyControl += new System.EventHandler(this.選択コントロールの複製VToolStripMenuItem_Click);

					// Each clone starts at the edit location. When a unit exists, its offset from
					// the unit's top-left corner is kept. For example, a unit at top 100 with a
					// control at top 130 gives a clone 30 below the edit location.
					cc.Location = GetEditLocation();
					if (gDCUnit.Count > 0) {
						cc.Top += c.Top - gDCUnit.Top;
						cc.Left += c.Left - gDCUnit.Left;
					}

					cc.ParentBounds = GetEditBounds();
					arCont.Add(cc);
				}
			}

			if (arCont.Count > 0) {
				foreach (DocControlLib.DocControl c in arCont) {
					if (c is DocControlLib.LabelText) {
						gLabelTextCount += 1;
						((DocControlLib.LabelText)c).ControlName = gLabelTextCount.ToString();
					}
					pictureBox1.Controls.Add(c);
					//ラベルテキストの背景を一番下位に設定
					pictureBox1.Controls.SetChildIndex(c, 0);
				}
				pictureBox1.Refresh();
			} else {
				MessageBox.Show("コントロールが選択されていません。", "BRILELIX");
			}
		}

		/// <summary>
		/// Opens the zoom dialog with the current setting and rescales only when the chosen zoom
		/// differs.
		/// </summary>
		private void ズームZToolStripMenuItem_Click(object sender, System.EventArgs e) {
			Form4 frm = new Form4();

			frm.ZoomSetting = iZoomSetting;
			if (frm.ShowDialog() == DialogResult.OK) {
				int iNewZoom = frm.ZoomSetting;
				if (iNewZoom != iZoomSetting) {
					this.ZoomAllControls(iZoomSetting, iNewZoom);
					iZoomSetting = iNewZoom;
				}
			}
			frm.Dispose();
		}

		/// <summary>
		/// Rescales the picture box and every child control from oldZoom to newZoom. The 2-pixel
		/// border is left out of the scaling; for example, width 802 going from 100 to 200 becomes
		/// 800*2+2 = 1602. The bounds are read after the box is resized, so each control gets the
		/// new ones.
		/// </summary>
		private void ZoomAllControls(int oldZoom, int newZoom) {
			//ズーム後にスクロールがあると意図した位置を表示しないのでスクロールは先に戻しておく
			this.panel1.AutoScrollPosition = new Point(0, 0);
			Size s = this.pictureBox1.Size;
			s.Width = this.CalcZoom(s.Width - 2, oldZoom, newZoom) + 2; 	//線の部分を加味する
			s.Height = this.CalcZoom(s.Height - 2, oldZoom, newZoom) + 2; 	//線の部分を加味する
			this.pictureBox1.Size = s;
			//PictureBoxの大きさを決めてから拡大率を修正する。
			this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			//座標の開始位置を更新する
			Rectangle parentBounds = GetEditBounds();
			for (int c = 0; c < this.pictureBox1.Controls.Count; c++) {
				//this.pictureBox1.Controls[c]は、Controlクラスでもあるため、DocControlにキャストします
				DocControlLib.DocControl dc = (DocControlLib.DocControl)this.pictureBox1.Controls[c];
				dc.Left = this.CalcZoom(dc.Left, oldZoom, newZoom);
				dc.Top = this.CalcZoom(dc.Top, oldZoom, newZoom);
				dc.Width = this.CalcZoom(dc.Width, oldZoom, newZoom);
				dc.Height = this.CalcZoom(dc.Height, oldZoom, newZoom);
				dc.Zoom = this.CalcZoom(dc.Zoom, oldZoom, newZoom);
				dc.ParentBounds = parentBounds;
			}
			this.pictureBox1.Refresh();
		}

		/// <summary>
		/// Converts a value at the given zoom back to its 100% size.
		/// </summary>
		private int CalcZoom(double origin, double zoom) {
			return CalcZoom(origin, zoom, ZOOM_NORMAL);
		}

		private int CalcZoom(double origin, double oldZoom, double newZoom) {
			// This rescales a value from one zoom percentage to another via its 100% size. For
			// example, 300 at zoom 150 is 200 at 100%, which is 400 at zoom 200. An oldZoom of 0
			// divides by zero.
			// Math.Round with the default mode rounds halves to even, so repeated zoom round trips
			// can drift by a pixel.
			return (int)Math.Round(origin / (oldZoom / ZOOM_NORMAL) * (newZoom / ZOOM_NORMAL), 0);
		}

		/// <summary>
		/// Toggles hiding of the background image, keeps the menu check mark in step, and repaints
		/// the box.
		/// </summary>
		private void 背景画像を非表示HToolStripMenuItem_Click(object sender, System.EventArgs e) {
			this.gIsHideImage = !this.gIsHideImage;
			this.背景画像を非表示HToolStripMenuItem.Checked = this.gIsHideImage;
			this.pictureBox1.Refresh();
		}

		private void Relation_Click(object sender, System.EventArgs e) {
			関連付けKToolStripMenuItem_Click(sender, e);
		}

		/// <summary>
		/// Applies Form2's binding choice. Mode 0 binds the first focused label to the chosen view,
		/// table, field, conversion and key. Mode 1 adds a new numbered label for each checked
		/// field in the tree; these labels get no location here. Other modes change nothing.
		/// </summary>
		private void 関連付けKToolStripMenuItem_Click(object sender, System.EventArgs e) {
			Form2 frm = new Form2();

			frm.ShowDialog();

			Rectangle parentBounds = GetEditBounds();
			if (frm.rMode == 0) {
				//テキストボックス
				for (int i = 0; i < pictureBox1.Controls.Count; i++) {
					if (pictureBox1.Controls[i] is DocControlLib.LabelText) {
						DocControlLib.LabelText lt = (DocControlLib.LabelText)pictureBox1.Controls[i];
						if (lt.hasFocus == true) {
							lt.DataBind = frm.sViewName;
							lt.TableName = frm.sTableName;
							lt.FieldName = frm.sItemName;
							lt.ConvertString = frm.sConvert;
							lt.PrimaryKey = frm.sPmKey;
							lt.ParentBounds = parentBounds;
							lt.Refresh();
							break;
						}
					}
				}
			} else if (frm.rMode == 1) {
				// Top-level nodes are tables: Name is the table and ImageKey the primary key.
				// Their children are fields: Text is the binding, Name the field and ImageKey the
				// conversion string.
				for (int i = 0; i < frm.treeView1.Nodes.Count; i++) {
					for (int j = 0; j < frm.treeView1.Nodes[i].Nodes.Count; j++) {
						if (frm.treeView1.Nodes[i].Nodes[j].Checked == true) {
							DocControlLib.LabelText lt = new DocControlLib.LabelText();
							lt.MouseClick += new MouseEventHandler(this.ControlSelect_MouseClick);
							lt.OnCopyControl += new System.EventHandler(this.選択コントロールの複製VToolStripMenuItem_Click);

							lt.DataBind = frm.treeView1.Nodes[i].Nodes[j].Text;
							lt.TableName = frm.treeView1.Nodes[i].Name;
							lt.FieldName = frm.treeView1.Nodes[i].Nodes[j].Name;
							lt.ConvertString = frm.treeView1.Nodes[i].Nodes[j].ImageKey;
							lt.PrimaryKey = frm.treeView1.Nodes[i].ImageKey;
							lt.ParentBounds = parentBounds;
							gLabelTextCount += 1;
							lt.ControlName = gLabelTextCount.ToString();
							pictureBox1.Controls.Add(lt);
							//ラベルテキストの背景を一番下位に設定
							pictureBox1.Controls.SetChildIndex(lt, 0);
						}
					}
				}
			}
			frm.Dispose();
		}

		/// <summary>
		/// Shows the print preview while gIsPrintPreview is true. With more than one page, the
		/// current page is saved first, so the preview sees its latest edits. The print range comes
		/// from the printer settings: all pages gives 1 to gPageMax, some pages gives FromPage to
		/// ToPage, anything else a single page. Any exception is reported as a missing printer, and
		/// the flag is cleared either way.
		/// </summary>
		private void 印刷プレビューVToolStripMenuItem_Click(object sender, System.EventArgs e) {
			this.gIsPrintPreview = true;
			if (pictureBox1.Image != null) {
				try {
					if (gPageMax != gPageMin) {
						SavePageContents(gPageNow);
					}

					// printPreviewDialog1.Document is given the same printer settings and page
					// setup that are used for printing.
					printPreviewDialog1.Document.PrinterSettings = this.prtSets;
					printPreviewDialog1.Document.DefaultPageSettings = this.pageSetupDialog1.PageSettings;
					printPreviewDialog1.Document.OriginAtMargins = true;

					gPrintPageMax = 1;
					gPrintPageNow = 1;
					if (this.prtSets.PrintRange == PrintRange.AllPages) {
						gPrintPageMax = this.gPageMax;
					}else if (this.prtSets.PrintRange == PrintRange.SomePages) {
						gPrintPageMax = this.prtSets.ToPage;
						gPrintPageNow = this.prtSets.FromPage;
					}
					// Mono's print dialog wraps pd's controller in a status dialog, and Mono's preview then
					// prints with it instead of its own and keeps its own afterwards. .NET restores it itself.
					PrintController pdController = pd.PrintController;
					pd.PrintController = new StandardPrintController();
					this.printPreviewDialog1.ShowDialog();
					pd.PrintController = pdController;
				}
				catch (Exception) {
					MessageBox.Show("プリンタが設定されていないためプレビューできません。", "印刷設定エラー");
				}
			}
			this.gIsPrintPreview = false;
		}
	}
}
