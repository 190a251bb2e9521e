/*
 * Opens a template for a new document and renders its pages for printing. A template is bound
 * either to patient IDs picked from a database dialog, or to a CSV file the user chooses; either
 * way the canvas is reset, the template is loaded, the page-navigation controls are set up and the
 * window title is updated. MakePrintImage draws one page into the cached gPrintImage bitmap: the
 * background image first, then every printable text label, checked checkbox and checked circle,
 * scaled from screen coordinates. The bitmap is built only while gPrintImage is null, so
 * DeletePrintImage must run between pages. pd_PrintPage builds that bitmap, fits it into the
 * printable frame, swaps in the next page's controls, and decides whether more pages follow.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Printing;
using System.Drawing.Imaging;
using System.IO;
using Npgsql;
using NpgsqlTypes;
using System.Collections;

using DocControlLib;
using Ionic.Zip;

namespace WindowsApplication1
{
	/// <summary>
	/// BRILELIX 帳票ﾃﾝﾌﾟﾚｰﾄｴﾃﾞｨﾀ
	/// </summary>
	public partial class Form1 : System.Windows.Forms.Form
	{
		#region イベントハンドラー
		private void 印刷設定ToolStripMenuItem_Click(object sender, EventArgs e)
		{
		}

		/// <summary>
		/// 新規帳票ﾌｧｲﾙ選択を行う
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void 帳票DToolStripMenuItem_Click(object sender, EventArgs e)
		{
			// The dialog filter accepts only .wdt templates, and the file-name code further down
			// relies on that four-character extension.
			OpenFileDialog dlg = new OpenFileDialog();
			dlg.Filter = "WDTファイル(*.wdt)|*.wdt";
			dlg.Title = "テンプレートファイルを開く";
			dlg.RestoreDirectory = true;
			if (dlg.ShowDialog() == DialogResult.OK)
			{
				// CSVファイルに関連付けられたﾃﾝﾌﾟﾚｰﾄﾌｧｲﾙか判断する
				if (CheckCsv(dlg.FileName) == false)
				{
					// Clearing both lists first means the single-ID path below leaves sPTIDs null,
					// and that null later selects the single-ID overload of ReadTemplateXML.
					sPTIDs = null;
					csvList = null;

					// A string sender is taken directly as the patient ID, so the ID picker dialog
					// is skipped.
					if (sender is string)
					{
						sPTID = (string)sender;
					}
					else
					{
						// ﾜｰﾌﾟﾛDBから抽出
						Form3 frm = new Form3();
						if (frm.ShowDialog() == DialogResult.Cancel)		// ﾀﾞｲｱﾛｸﾞ表示
						{
							// Cancelling the picker gives up on the whole form: FileMode is set to
							// -1 and the form is closed before anything is loaded.
							FileMode = -1;
							this.Close();
							return;
						}

						sPTIDs = frm.SelectedPTIDs;
						if (sPTIDs != null)
						{
							// The first selected ID becomes the current page's ID. When the dialog
							// returns no IDs, an empty string is used instead.
							sPTID = sPTIDs[0];
						}
						else
						{
							sPTID = "";
						}
					}

					// Any earlier connection is closed before ConnectWolfDB opens a fresh one for
					// the template read. Every exit path below that follows the load closes it
					// again.
					if (conn != null)
					{
						conn.Close();
					}

					ConnectWolfDB();

					this.Cursor = Cursors.WaitCursor;
					this.pictureBox1.Visible = false;
					// 100%表示に戻す
					this.iZoomSetting = Form1.ZOOM_NORMAL;

					// １枚表示に戻しておく
					this.pictureBox1.SizeMode = PictureBoxSizeMode.StretchImage;

					// Removing the previous template's controls and zeroing the label counter must
					// happen before the read, which adds the new controls to pictureBox1.
					pictureBox1.Controls.Clear();
					gLabelTextCount = 0;
					// 自動で文書入力フィールドとして設定するコントロールの初期化
					InitAutoSetControl();
					// ﾃﾝﾌﾟﾚｰﾄﾌｧｲﾙを開く
					if (sPTIDs == null)
					{
						// The overload depends on sPTIDs: a single ID when it is null, otherwise
						// the whole array, one entry per page.
						ReadTemplateXML(dlg.FileName, true, sPTID);

					}
					else
					{
						ReadTemplateXML(dlg.FileName, true, sPTIDs);
					}

					// 新しいﾌｧｲﾙ名
					psTemplateFileName = dlg.FileName;
					// Four characters are cut from the end (the ".wdt" extension), then the
					// patient ID is appended. For example, C:\t\form.wdt with ID 123 becomes
					// C:\t\form-123.wdd.
					psTemplateFileName = psTemplateFileName.Substring(0, psTemplateFileName.Length - 4) + "-" + sPTID + ".wdd";

					// 背景画像を開いていなかったら終了 (no file open: toolbar, menus and connection as before any open)
					if (this.pictureBox1.Image == null)
					{
						// Without a background image, the toolbar is put back into its no-document
						// state and the method returns before any page controls are shown.
						ToolBarActive(false, false);
						this.pictureBox1.Visible = true;
						if (conn != null)
						{
							conn.Close();
						}
						return;
					}

					// オリジナル画像ｻｲｽﾞの取得
					if (pictureBox1.Image != null)
					{
						// 印刷単位はmmなのでｲﾒｰｼﾞ解像度とあわせるためにｽｹｰﾙﾌｧｸﾀを取得しておく
						gImageSizeOrg = GetImageSizeOrigin(psImageFileName);
					}
					// ﾂｰﾙﾊﾞｰを有効に
					ToolBarActive(false, true);

					// The page-switch controls appear only when two or more IDs were selected.
					// Each ID is one page, so three IDs give gPageMax 3.
					if (sPTIDs != null && sPTIDs.Length > 1)
					{
						// 複数帳票の切り替え用ｺﾝﾄﾛｰﾙ表示
						this.toolStripSeparatorPages.Visible = true;
						this.toolStripButtonPageStart.Visible = true;
						this.toolStripButtonPageLast.Visible = true;
						this.toolStripButtonPageNext.Visible = true;
						this.toolStripButtonPageEnd.Visible = true;
						this.toolStripTextBoxPageNow.Visible = true;
						this.toolStripLabelPageMax.Visible = true;

						gPageNow = 1;
						gPageMax = sPTIDs.Length;
						this.toolStripTextBoxPageNow.Text = gPageNow.ToString();
						this.toolStripLabelPageMax.Text = "/" + gPageMax;
					}

					this.pictureBox1.Visible = true;
					// カーソルを戻す
					this.Cursor = Cursors.Default;

					// Only the part after the last backslash is shown. For example,
					// C:\t\form-123.wdd shows as form-123.wdd.
					string fileName = this.psTemplateFileName.Substring(this.psTemplateFileName.LastIndexOf(@"\") + 1);
					this.Text = sTitle + " [新規帳票：" + fileName + "][患者番号：" + sPTID + "]";
					// The side form is told the patient ID and reloaded, so it shows data for the
					// record that was just opened.
					frm10.PatientID = sPTID;
					frm10.ReLoad();

					// ﾃﾝﾌﾟﾚｰﾄﾌｧｲﾙを開いたかどうかの判定用
					bDocument = true;

					// 閉じる
					if (conn != null)
					{
						conn.Close();
					}

				}
				else
				{
					// In the CSV branch no database connection is opened; the data comes only from
					// the CSV file the user picks next.
					MessageBox.Show("CSVファイルの項目が関連付けられています。読込CSVファイルを指定して下さい。\r\n読込CSVの一行目はテンプレート作成時に使用したCSVの項目名を設定してください。", "BRILELIX");
					string selectCSVFile = SelectCSVFile();

					// 作成するCsvを指定しない場合は終了する
					if (selectCSVFile == null)
					{
						// If no CSV file is picked, the form is closed exactly as it is when the
						// ID picker is cancelled.
						FileMode = -1;
						this.Close();
						return;
					}

					// csvDataList is nulled before ReadTemplateXML_CSV, which is expected to fill
					// it. The Count check further down reads it without a null test.
					csvDataList = null;
					pictureBox1.Controls.Clear();
					gLabelTextCount = 0;
					ReadTemplateXML_CSV(dlg.FileName, selectCSVFile, true);

					// 新しいﾌｧｲﾙ名
					psTemplateFileName = dlg.FileName;
					// Unlike the ID branch, no suffix is added: form.wdt simply becomes form.wdd.
					psTemplateFileName = psTemplateFileName.Substring(0, psTemplateFileName.Length - 4) + ".wdd";

					// CSVﾌｧｲﾙ名の取得
					string sCsv = dlg.FileName;
					// psTemplateFileName has the same length as dlg.FileName, since ".wdt" was
					// swapped for ".wdd". Cutting four characters therefore strips the extension,
					// and the next line keeps only the bare file name, which is shown in the
					// title.
					sCsv = sCsv.Substring(0, psTemplateFileName.Length - 4);
					sCsv = sCsv.Substring(sCsv.LastIndexOf(@"\") + 1);

					// 背景画像を開いていなかったら終了 (no file open: toolbar, menus and connection as before any open)
					if (this.pictureBox1.Image == null)
					{
						ToolBarActive(false, false);
						this.pictureBox1.Visible = true;
						if (conn != null)
						{
							conn.Close();
						}
						return;
					}

					// オリジナル画像ｻｲｽﾞの取得
					if (pictureBox1.Image != null)
					{
						// 印刷単位はmmなのでｲﾒｰｼﾞ解像度とあわせるためにｽｹｰﾙﾌｧｸﾀを取得しておく
						gImageSizeOrg = GetImageSizeOrigin(psImageFileName);
					}
					// ﾂｰﾙﾊﾞｰを有効に
					ToolBarActive(false, true);

					// csv最大数が２以上だったら、因子の切り替えを表示させる
					if (csvDataList.Count > 1)
					{
						// 複数帳票の切り替え用ｺﾝﾄﾛｰﾙ表示
						this.toolStripSeparatorPages.Visible = true;
						this.toolStripButtonPageStart.Visible = true;
						this.toolStripButtonPageLast.Visible = true;
						this.toolStripButtonPageNext.Visible = true;
						this.toolStripButtonPageEnd.Visible = true;
						this.toolStripTextBoxPageNow.Visible = true;
						this.toolStripLabelPageMax.Visible = true;

						// ボタン押下時の判定 1スタートのためcsvDataListのカウント数より一つ減らしたものを最大数とする。
						gPageNow = 1;
						// For example, a csvDataList with 4 entries gives gPageMax 3, and pages
						// are numbered 1 to 3.
						gPageMax = csvDataList.Count - 1;
						this.toolStripTextBoxPageNow.Text = gPageNow.ToString();
						this.toolStripLabelPageMax.Text = "/" + gPageMax;
					}

					this.pictureBox1.Visible = true;
					// カーソルを戻す
					this.Cursor = Cursors.Default;

					string fileName = this.psTemplateFileName.Substring(this.psTemplateFileName.LastIndexOf(@"\") + 1);
					this.Text = sTitle + " [新規帳票：" + fileName + "][CSVファイル：" + sCsv + "]";

					// ﾃﾝﾌﾟﾚｰﾄﾌｧｲﾙを開いたかどうかの判定用
					bDocument = true;
				}
			}
		}

		/// <summary>
		/// CSVファイル名の取得処理
		/// </summary>
		/// <returns></returns>
		private string SelectCSVFile()
		{
			// Returns the chosen CSV path, or null when the file dialog is cancelled.
			OpenFileDialog dlg = new OpenFileDialog();
			dlg.Filter = "CSVﾌｧｲﾙ(*.csv)|*.csv|ﾃｷｽﾄﾌｧｲﾙ(*.txt)|*.txt";
			dlg.Title = "CSVファイルを開く";
			dlg.RestoreDirectory = true;
			if (dlg.ShowDialog() == DialogResult.Cancel)
			{
				return null;
			}
			else
			{
				// Form8 is given the file and the template's csvList, so it can check the file
				// before it is accepted.
				Form8 frm8 = new Form8();
				frm8.sFilename = dlg.FileName;
				frm8.csvList = csvList;
				if (frm8.ShowDialog() == DialogResult.Cancel)			// ﾀﾞｲｱﾛｸﾞ表示
				{
					// Cancelling Form8 does not abort; the method calls itself and shows the file
					// dialog again, until a file is accepted or the file dialog is cancelled.
					return SelectCSVFile();
				}
				else
				{
					return dlg.FileName;
				}
			}
		}
		#endregion

		#region プライベートメソッド
		/// <summary>
		/// PrintDocument に表示するイメージを作成する
		/// </summary>
		/// <param name="iControls"></param>
		private void MakePrintImage(System.Collections.ICollection iControls)
		{
			// 画像がセットされていないときは作成しない
			if (pictureBox1.Image == null)
			{
				return;
			}

			// 中間テーブルの図面データを使う場合はここで終わる
			if (gPrintImage != null)
			{
				return;
			}

			// The collection is copied once into a list, so the loop can index it whether it holds
			// the picture box's live controls or a stored page's controls.
			System.Collections.ArrayList aList = new ArrayList(iControls);

			// The bitmap is the original image size divided by PRINT_ZOOM, rounded to the nearest
			// pixel by adding 0.5 before truncating. For example, 1239.6 becomes 1240.
			gPrintImage = new Bitmap((int)(gImageSizeOrg.Width / PRINT_ZOOM + 0.5f), (int)(gImageSizeOrg.Height / PRINT_ZOOM + 0.5f));


			// This Graphics draws into the shared gPrintImage and is disposed at the end of the
			// method. The quality settings affect every drawing call below.
			Graphics g = Graphics.FromImage(gPrintImage);
			g.Clear(Color.White);
			g.CompositingQuality = System.Drawing.Drawing2D.CompositingQuality.HighQuality;
			g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
			g.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;
			g.PixelOffsetMode = System.Drawing.Drawing2D.PixelOffsetMode.HighQuality;

			// 背景画像を描画する
			if (gIsHideImage == false)
			{
				// The background is shifted by the template's pixel offsets times the
				// magnification factors and stretched by the width and height percentages. At 100%
				// it fills the bitmap exactly.
				g.DrawImage(pictureBox1.Image, new RectangleF(gLeftPositionPx * gMagX, gTopPositionPx * gMagY, gPrintImage.Width * (gWidthPercent / 100.0f), gPrintImage.Height * (gHeightPercent / 100.0f)));
			}

			// 文書プロパティの描画
			for (int i = 0; i < aList.Count; i++)
			{
				//
				// 文書ｺﾝﾄﾛｰﾙ
				//
				if (aList[i] is DocControlLib.LabelText)
				{
					LabelText ctl = (LabelText)aList[i];

					// 印刷対象でなければ描画しない
					if (ctl.UnPrint)
					{
						continue;
					}

					// フォーマット
					StringFormat sFormat = new StringFormat();

					// 位置および寸法
					RectangleF rect1 = new RectangleF();
					// This measuring size is never used by the code below.
					SizeF sz1 = new SizeF(10000, 10000);

					// The clone keeps the on-screen font, because FontSize is enlarged just below
					// and the clone is assigned back once the label is drawn.
					Font fnt = (Font)ctl.Font.Clone();

					// Every control is mapped the same way: the screen value is adjusted for the
					// current zoom by CalcZoom, multiplied by the magnification and divided by
					// PRINT_ZOOM. The result is then shifted by the image origin and scaled by the
					// image percentages, like the background.
					rect1.X = (CalcZoom(ctl.Left, iZoomSetting) * gMagX) / PRINT_ZOOM;
					rect1.Y = (CalcZoom(ctl.Top, iZoomSetting) * gMagY) / PRINT_ZOOM;
					rect1.Width = (CalcZoom(ctl.Width, iZoomSetting) * gMagX) / PRINT_ZOOM;
					rect1.Height = (CalcZoom(ctl.Height, iZoomSetting) * gMagY) / PRINT_ZOOM;

					//文字ﾌｫﾝﾄサイズを印刷用に拡大
					ctl.FontSize = (ctl.FontSize * this.gMag) / PRINT_ZOOM;

					// 画像原点調整
					rect1.X += gLeftPositionPx * gMagX;
					rect1.Y += gTopPositionPx * gMagY;
					//また画像拡大ｻｲｽﾞ調整
					rect1.Width *= gWidthPercent / 100.0f;
					rect1.Height *= gHeightPercent / 100.0f;

					//わずかに余裕を持たせる
					rect1.Width -= gMagX;
					// Shrinking by one magnification unit keeps text of a label that touches its
					// border from spilling past it.
					rect1.Height -= gMagY;

					// Design holds two digit characters: the first is the horizontal alignment and
					// the second the vertical one, and both are compared against HorizontalEnum
					// values. A non-digit makes int.Parse throw, and a string shorter than two
					// characters makes Substring throw.
					int foreInt = int.Parse(ctl.Design.Substring(0, 1));
					int lowInt = int.Parse(ctl.Design.Substring(1, 1));
					string msg = ctl.TextMessage;
					bool isYokoPitchNormal = ctl.YokoPitchNormal;
					bool isTatePitchNormal = ctl.TatePitchNormal;
					bool isNormalYPitch = ctl.YokoPitchNormal;
					bool isNormalTPitch = ctl.TatePitchNormal;
					bool isMojiInRegion = ctl.MojiInRegion;
					// Labels are always printed in black, whatever colour they have on screen.
					Brush br = Brushes.Black;

					// 背景透過設定
					if (ctl.Transparency == false)
					{
						// 背景白で塗りつぶし
						g.FillRectangle(Brushes.White, rect1);
					}

					//縦方向配置
					if (lowInt == (int)Define.HorizontalEnum.LEFT)		//上
					{
						sFormat.LineAlignment = StringAlignment.Near;
					}
					else if (lowInt == (int)Define.HorizontalEnum.CENTER)		//中
					{
						sFormat.LineAlignment = StringAlignment.Center;
					}
					else if (lowInt == (int)Define.HorizontalEnum.RIGHT)		//下
					{
						sFormat.LineAlignment = StringAlignment.Far;
					}

					//横方向配置
					if (foreInt == (int)Define.HorizontalEnum.LEFT)		//左
					{
						sFormat.Alignment = StringAlignment.Near;
					}
					else if (foreInt == (int)Define.HorizontalEnum.CENTER)		//中
					{
						sFormat.Alignment = StringAlignment.Center;
					}
					else if (foreInt == (int)Define.HorizontalEnum.RIGHT)		//右
					{
						sFormat.Alignment = StringAlignment.Far;
					}
					// Lines are split only on CRLF. A multi-line label draws each line separately
					// on the custom path below.
					string[] sLines = SeparateLine(msg);
					bool isMultiLine = sLines.Length > 1 ? true : false;

					// GDI+ DrawString cannot justify text or apply a custom pitch. Labels with
					// justified alignment on either axis, a non-normal horizontal or vertical
					// pitch, or MojiInRegion set take the custom path; all others are drawn in one
					// DrawString call.
					if (foreInt == (int)Define.HorizontalEnum.JUSTIFIED ||
					   !isYokoPitchNormal ||
					   lowInt == (int)Define.HorizontalEnum.JUSTIFIED ||
					   !isTatePitchNormal ||
					   isMojiInRegion == true)
					{
						// Justified axes start at the near edge, and the gaps added by the pitch
						// helpers spread the text across the rectangle.
						if (foreInt == (int)Define.HorizontalEnum.JUSTIFIED)
						{
							sFormat.Alignment = StringAlignment.Near;
						}
						if (lowInt == (int)Define.HorizontalEnum.JUSTIFIED)
						{
							sFormat.LineAlignment = StringAlignment.Near;
						}

						float tlWidth = this.GetTextLineWidth(ctl, g, msg, rect1, sFormat);
						float tlHeight = this.GetTextLineHeight(ctl, g, msg, sFormat);
						SizeF sizeText = new SizeF(tlWidth, tlHeight);
						// When text already fills or overflows a label justified on both axes,
						// there is no space to spread, so it is drawn normally. MojiInRegion
						// labels still go through the per-character path.
						if (tlWidth >= rect1.Width && foreInt == (int)Define.HorizontalEnum.JUSTIFIED
							&& tlHeight >= rect1.Height && lowInt == (int)Define.HorizontalEnum.JUSTIFIED
							&& !isMojiInRegion)
						{
							g.DrawString(msg, ctl.Font, br, rect1, sFormat);
						}
						else
						{
							if (lowInt == (int)Define.HorizontalEnum.JUSTIFIED
								&& isMultiLine == false)
							{
								// いったん中央配置にしておく
								sFormat.LineAlignment = StringAlignment.Center;
							}
							// A single line justified only vertically needs no per-character
							// layout: it is drawn vertically centred in one call.
							if (lowInt == (int)Define.HorizontalEnum.JUSTIFIED && isMultiLine == false && foreInt != (int)Define.HorizontalEnum.JUSTIFIED)
							{
								g.DrawString(msg, ctl.Font, br, rect1, sFormat);	// 1行
							}
							else
							{
								PointF pt = new PointF(rect1.X, rect1.Y);
								// When alignment is centre, right or bottom on either axis, both
								// alignments are forced to Near, and DrawStartPointF works out the
								// offset from the Design codes itself. The block's overall start
								// is then nudged left and down by one magnification unit.
								if (isMultiLine == true || !isNormalYPitch || !isNormalTPitch)
								{
									if (foreInt == (int)Define.HorizontalEnum.CENTER
										|| foreInt == (int)Define.HorizontalEnum.RIGHT
										|| lowInt == (int)Define.HorizontalEnum.CENTER
										|| lowInt == (int)Define.HorizontalEnum.RIGHT)
									{
										// いったん左揃えにして
										sFormat.Alignment = StringAlignment.Near;
										sFormat.LineAlignment = StringAlignment.Near;
										pt = DrawStartPointF(ctl, g, msg, rect1, sFormat, sizeText, isMultiLine);
										pt.X -= gMagX;
										pt.Y += gMagY;
									}
								}
								// The vertical pitch is computed once for the whole block and
								// added below every line.
								float tatePitch = CalcTatePitch(ctl, g, rect1, sFormat, sLines, tlHeight);

								// The block's start Y is only used for the first line. Each later
								// line starts one font height plus tatePitch lower. For example, a
								// font height of 20 and a pitch of 5 move each line down by 25.
								rect1.Y = pt.Y;
								for (int k = 0; k < sLines.Length; k++)
								{
									float yokoPitch = CalcYokoPitch(ctl, g, rect1, sFormat, sLines[k], tlHeight);

									// Each line gets its own X start, which it centres or
									// right-aligns within the rectangle, and is then drawn one
									// character at a time with yokoPitch added after each
									// character.
									pt = DrawStartPointF(ctl, g, sLines[k], rect1, sFormat, sizeText, false);
									sizeText = DrawTextLine(ctl, g, sLines[k], br, rect1, sFormat, pt.X, yokoPitch);

									rect1.Y += (ctl.Font.Height + tatePitch);
								}
							}
						}
					}
					else
					{
						// 通常描画
						g.DrawString(msg, ctl.Font, br, rect1, sFormat);	
					}

					// Assigning the clone back restores the label's font size on screen after it
					// was enlarged for printing.
					ctl.Font = fnt;
					// 寸法は元に戻さない
					sFormat.Dispose();
				}

				//
				// ﾁｪｯｸﾎﾞｯｸｽ
				//
				else if (aList[i] is DocControlLib.CustomCheckbox)
				{
					CustomCheckbox ctl = (CustomCheckbox)aList[i];

					// 印刷対象でなければ描画しない
					if (ctl.UnPrint)
					{
						continue;
					}

					// 位置および寸法
					RectangleF rect1 = new RectangleF();
					// Checkboxes use the same coordinate mapping as labels, but without the
					// one-unit shrink.
					rect1.X = (CalcZoom(ctl.Left, iZoomSetting) * gMagX) / PRINT_ZOOM;
					rect1.Y = (CalcZoom(ctl.Top, iZoomSetting) * gMagY) / PRINT_ZOOM;
					rect1.Width = (CalcZoom(ctl.Width, iZoomSetting) * gMagX) / PRINT_ZOOM;
					rect1.Height = (CalcZoom(ctl.Height, iZoomSetting) * gMagY) / PRINT_ZOOM;

					// 画像原点調整
					rect1.X += gLeftPositionPx * gMagX;
					rect1.Y += gTopPositionPx * gMagY;
					//また画像拡大ｻｲｽﾞ調整
					rect1.Width *= gWidthPercent / 100.0f;
					rect1.Height *= gHeightPercent / 100.0f;

					// チェック時は描画
					if (ctl.Checked == true)
					{
						//ﾁｪｯｸﾎﾞｯｸｽの外枠が隠れる
						rect1.X += 1.0f;
						// The mark is inset 1 unit on each side so the printed box border stays
						// visible. For example, a width of 20 becomes 18.
						rect1.Y += 1.0f;

						//わずかに余裕を持たせる
						rect1.Width -= 2.0f;
						rect1.Height -= 2.0f;

						// The mark's line width is scaled the same way as the coordinates:
						// LineSize times gMag divided by PRINT_ZOOM.
						CustomCheckbox.DrawMark(g, rect1, ctl.CheckStyle, (ctl.LineSize * gMag) / PRINT_ZOOM);
					}
				}


				//
				// 丸印
				//
				else if (aList[i] is DocControlLib.CustomCircle)
				{
					CustomCircle ctl = (CustomCircle)aList[i];

					// 印刷対象でなければ描画しない
					if (ctl.UnPrint)
					{
						continue;
					}

					// 位置および寸法
					RectangleF rect1 = new RectangleF();
					rect1.X = (CalcZoom(ctl.Left, iZoomSetting) * gMagX) / PRINT_ZOOM;
					rect1.Y = (CalcZoom(ctl.Top, iZoomSetting) * gMagY) / PRINT_ZOOM;
					rect1.Width = (CalcZoom(ctl.Width, iZoomSetting) * gMagX) / PRINT_ZOOM;
					rect1.Height = (CalcZoom(ctl.Height, iZoomSetting) * gMagY) / PRINT_ZOOM;

					// 画像原点調整
					rect1.X += gLeftPositionPx * gMagX;
					rect1.Y += gTopPositionPx * gMagY;
					//また画像拡大ｻｲｽﾞ調整
					rect1.Width *= gWidthPercent / 100.0f;
					rect1.Height *= gHeightPercent / 100.0f;

					// チェック時は描画
					if (ctl.Checked == true)
					{
						//ﾁｪｯｸﾎﾞｯｸｽの外枠が隠れる
						rect1.X += 2.0f;
						// Circles are inset 2 units per side, twice the checkbox inset.
						rect1.Y += 2.0f;

						//わずかに余裕を持たせる
						rect1.Width -= 4.0f;
						rect1.Height -= 4.0f;

						//線の幅 を内側に持ってくる
						int lineSpace = (int)((ctl.LineSize * gMag) / PRINT_ZOOM);
						rect1.X += (lineSpace / 2);
						rect1.Y += (lineSpace / 2);
						rect1.Width -= lineSpace;
						rect1.Height -= lineSpace;

						// 線を描く
						Pen p = new Pen(Color.Black, lineSpace);

						g.DrawEllipse(p, rect1);

						p.Dispose();

					}
				}
			}
			// gPrintImage is left in place, so later calls return early until DeletePrintImage
			// clears it.
			g.Dispose();          
		}

        /// <summary>
        /// Draws a translucent red "SAMPLE" diagonally across printImage through g, plus the word
        /// BRILELIX near each of the four corners.
        /// </summary>
        private void DrawTrialString(Graphics g, Image printImage)
        {
            string drawText = "SAMPLE";
            float alpha = 0.8f;
            int drawAeraWidth = (int)(printImage.Width * 0.7f);
            int drawAreaHeight = (int)(printImage.Height * 0.7f);
            // The 1x1 bitmap only provides a Graphics object for measuring text before anything is
            // drawn on g.
            Bitmap dmy = new Bitmap(1, 1);
            Graphics g2 = Graphics.FromImage(dmy);
            Font drawFont = null;
            // The font grows by one point at a time from 51, until the text reaches 70% of the
            // image width or its line height reaches 70% of the image height. The loop has no
            // other exit, and the size one point smaller, in bold, is then used.
            for (int fontSize = 51; ; fontSize++)
            {
                //フォントの取得
                if (drawFont != null)
                {
                    drawFont.Dispose();
                }
                drawFont = new Font("ＭＳ ゴシック", fontSize);
                SizeF textSize = g2.MeasureString(drawText, drawFont);
                int tateAreaWidth = (int)textSize.Width;
                int tateAreaHeight = (int)drawFont.GetHeight(g2);
                if ((tateAreaWidth >= drawAeraWidth) || (tateAreaHeight >= drawAreaHeight))
                {
                    //一回り小さいフォントを取得
                    drawFont.Dispose();
                    drawFont = new Font("ＭＳ ゴシック", fontSize - 1, FontStyle.Bold);
                    SizeF tateTextSize = g2.MeasureString(drawText, drawFont);
                    tateAreaWidth = (int)tateTextSize.Width;
                    tateAreaHeight = (int)drawFont.GetHeight(g2);
                   
                    //この試し刷りする領域に文字を描画する画像 
                    Bitmap tateImage = new Bitmap(tateAreaWidth, tateAreaHeight);

                    Graphics gText = Graphics.FromImage(tateImage);

                    gText.DrawString(drawText, drawFont, Brushes.Red, 0, 0);
                    //元画像を回転
                    double drawAngle = System.Math.PI / 4 * -1.0;
                    //傾いた文字を描画する時の四角形の四点の座標を求める
                    float pointX = printImage.Width * 0.17f, pointY = printImage.Width * 0.55f;
                    if (printImage.Width < printImage.Height)
                    {
                        //タテ位置を360度回転した時のベースラインまで調整
                        //  余弦定理にて求めるこもできるが高さ/4つた値を設定
                        pointY += printImage.Height / 4;
                    }

                    // DrawImage takes three points: the upper-left, upper-right and lower-left
                    // corners of the destination parallelogram. The upper-right point lies along
                    // the angle at the bitmap's width, and the lower-left point lies perpendicular
                    // to it at the bitmap's height.
                    float pointX2 = pointX + tateImage.Width * (float)Math.Cos(drawAngle);
                    float pointY2 = pointY + tateImage.Width * (float)Math.Sin(drawAngle);
                    float pointX3 = pointX - tateImage.Height * (float)Math.Sin(drawAngle);
                    float pointY3 = pointY + tateImage.Height * (float)Math.Cos(drawAngle);
                    PointF[] points = {
				                          new PointF(pointX,pointY),
										  new PointF(pointX2,pointY2),
										  new PointF(pointX3, pointY3)
					                  };

                    //アルファブレンドする色
                    //ColorMatrixオブジェクトを作成
                    ColorMatrix cmx = new ColorMatrix();
                    //ColorMatrixのMatrix33、Matrix00、Matrix11、Matrix22、
                    //Matrix44メンバにアルファ値を設定する
                    //Matrix33プロパティが内部の不透明度
                    cmx.Matrix00 = 1.0f;
                    cmx.Matrix11 = 1.0f;
                    cmx.Matrix22 = 1.0f;
                    // Matrix33 scales the alpha channel, so 0.8 draws the text at 80% opacity
                    // while the colour channels stay at 1.
                    cmx.Matrix33 = alpha;
                    cmx.Matrix44 = 1.0f;
                    //ImageAttributesオブジェクトを作成し、
                    //ImageAttributes.SetColorMatrixメソッドで
                    //問題の色を設定する
                    System.Drawing.Imaging.ImageAttributes ia =
                        new System.Drawing.Imaging.ImageAttributes();
                    ia.SetColorMatrix(cmx);
                    //２枚合わせた画像に 色文字の画像を重ねて色を変換したのをDrawImageします
                    g.DrawImage(tateImage, points,
                        new RectangleF(0, 0, tateAreaWidth, tateAreaHeight),
                        GraphicsUnit.Pixel, ia);
                    gText.Dispose();
                    tateImage.Dispose();
                    break;
                }
            }
            // 回りにも印として表示する
            int loc = 160;
            int fontPrint = 40;
            drawFont.Dispose();
            drawFont = new Font("ＭＳ ゴシック", fontPrint);
            int tW = (int)g2.MeasureString("BRILELIX", drawFont).Width;
            int tH = (int)drawFont.GetHeight(g2);
            // 255 × 0.8 gives an alpha of 204 (the fraction is truncated), so the corner text
            // matches the diagonal text's opacity.
            Brush drawBrush = (Brush)new SolidBrush(System.Drawing.Color.FromArgb((int)(255.0f * alpha), System.Drawing.Color.Red));
            g.DrawString("BRILELIX", drawFont, drawBrush, loc, loc);
            g.DrawString("BRILELIX", drawFont, drawBrush, loc, printImage.Height - loc - tH);
            g.DrawString("BRILELIX", drawFont, drawBrush, printImage.Width - loc - tW, loc);
            g.DrawString("BRILELIX", drawFont, drawBrush, printImage.Width - loc - tW, printImage.Height - loc - tH);
            drawBrush.Dispose();
            drawFont.Dispose();
            g2.Dispose();
            dmy.Dispose();
        }

		/// <summary>
		/// 指定した 1 行の文字列の幅を計測する
		/// </summary>
		/// <param name="c"></param>
		/// <param name="g"></param>
		/// <param name="text"></param>
		/// <param name="layoutRect"></param>
		/// <param name="strFormat"></param>
		/// <returns></returns>
		private float GetTextLineWidth(LabelText c, Graphics g, string text, RectangleF layoutRect, StringFormat strFormat)
		{
			// Returns the width of the measured bounds of the whole string laid out in layoutRect,
			// or 0 if no region comes back. It replaces the measurable character ranges on
			// strFormat as a side effect.
			float wd = 0f;
			CharacterRange[] ranges = new CharacterRange[1];
			ranges[0] = new CharacterRange(0, text.Length);
			strFormat.SetMeasurableCharacterRanges(ranges);
			Region[] regions = g.MeasureCharacterRanges(text, c.Font, layoutRect, strFormat);
			if (regions.Length > 0)
			{
				wd = regions[0].GetBounds(g).Width;
			}

			return wd;
		}
		
		/// <summary>
		/// 指定した複数行の文字列の高さを計測する
		/// </summary>
		/// <param name="c"></param>
		/// <param name="g"></param>
		/// <param name="text"></param>
		/// <param name="strFormat"></param>
		/// <returns></returns>
		private float GetTextLineHeight(LabelText c, Graphics g, string text, StringFormat strFormat)
		{
			// The height is the font height times the number of CRLF-separated lines, ignoring any
			// pitch. For example, a font height of 16 and 3 lines give 48.
			string[] sep = SeparateLine(text);
			return (float)c.Font.Height * sep.Length;
		}

		/// <summary>
		/// 複数行の場合に改行位置で分割した文字列配列を返す
		/// </summary>
		/// <param name="text"></param>
		/// <returns></returns>
		private string[] SeparateLine(string text)
		{
			// Only CRLF splits the text, so a lone LF stays inside a line. Empty entries are kept,
			// so "" gives one empty line and a trailing CRLF adds one.
			string[] sep = { "\r\n" };
			return text.Split(sep, StringSplitOptions.None);
		}

		/// <summary>
		/// 複数行の文字列配列から最長の文字列を返す
		/// </summary>
		/// <param name="lines"></param>
		/// <returns></returns>
		private string GetLongestLine(string[] lines)
		{
			// The array is assumed to be non-empty; a single line is returned as it is.
			if (lines.Length <= 1) return lines[0];

			string longest = "";
			for (int i = 0; i < lines.Length; i++)
			{
				// The strict comparison keeps the first of several lines of equal maximum length.
				if (longest.Length < lines[i].Length)
				{
					longest = lines[i];
				}
			}
			return longest;
		}

		/// <summary>
		/// 1行の文字列を描画する
		/// </summary>
		/// <param name="c"></param>
		/// <param name="g"></param>
		/// <param name="text"></param>
		/// <param name="brush"></param>
		/// <param name="layoutRect"></param>
		/// <param name="strFormat"></param>
		/// <param name="xStart"></param>
		/// <param name="xSpace"></param>
		/// <returns></returns>
        private SizeF DrawTextLine(LabelText c, Graphics g, string text, Brush brush,
            RectangleF layoutRect, StringFormat strFormat,
            float xStart, float xSpace)
        {
            // Each character is drawn with the rectangle's left edge moved to x. Its own width is
            // then measured within the full string, and x advances by that width plus xSpace. For
            // example, characters 10 wide with xSpace 5 start at 0, 15, 30.
            float x = xStart;
            SizeF retSize = new SizeF();
            for (int i = 0; i < text.Length; i++)
            {
                layoutRect.X = x;
                g.DrawString(text.Substring(i, 1), c.Font, brush, layoutRect, strFormat);

                // サイズの取得
                CharacterRange[] ranges = new CharacterRange[1];
                ranges[0] = new CharacterRange(i, 1);
                strFormat.SetMeasurableCharacterRanges(ranges);
                Region[] regions = g.MeasureCharacterRanges(text, c.Font, layoutRect, strFormat);
                if (regions.Length > 0)
                {
                    retSize.Width = regions[0].GetBounds(g).Width;
                    retSize.Height = regions[0].GetBounds(g).Height;
                }
                x += retSize.Width + xSpace;
            }
            // Returns the measured size of the last character only, not of the whole line. Empty
            // text returns a zero size.
            return retSize;
        }

		/// <summary>
		/// 1文字ごとに描画する開始位置を求める
		/// </summary>
		/// <param name="c"></param>
		/// <param name="g"></param>
		/// <param name="text"></param>
		/// <param name="layoutRect"></param>
		/// <param name="strFormat"></param>
		/// <returns></returns>
        private PointF DrawStartPointF(LabelText c, Graphics g, string text, 
            RectangleF layoutRect, StringFormat strFormat, SizeF drawSize,
            bool isMultiLine)
        {
            // Returns the top-left point where the text starts so that it is centred or aligned
            // right or bottom within layoutRect, according to the two Design digits. Left, top and
            // justified alignments keep the rectangle's corner.
            int foreInt = int.Parse(c.Design.Substring(0, 1));
            int lowInt = int.Parse(c.Design.Substring(1, 1));

            // サイズの取得
            SizeF retSize = g.MeasureString(text, c.Font, new SizeF(10000, 10000), strFormat);

            PointF startPoint = new PointF(layoutRect.X, layoutRect.Y);

            string cLongTx = text;
            if (isMultiLine == true)
            {
                string[] strLines = SeparateLine(text);
                // 複数行の高さも含める
                retSize.Height += (CalcTatePitch(c, g, layoutRect, strFormat, strLines, drawSize.Height) + 2.0f) * (strLines.Length - 1);
                cLongTx = GetLongestLine(strLines);
            }
            // 文字ピッチは加算しておく
            retSize.Width += (CalcYokoPitch(c, g, layoutRect, strFormat, cLongTx, drawSize.Width) + 2.0f) * (cLongTx.Length - 1);

            // 縦方向の位置決め
            if (lowInt == (int)Define.HorizontalEnum.CENTER)     //縦方向　中
            {
                // For example, a height of 100 with text 40 high moves the start down by 30. If
                // the text is taller than the rectangle and the start ends at or above 0, it is
                // nudged down by 1.
                startPoint.Y += (layoutRect.Height - retSize.Height) / 2.0f;
                if (startPoint.Y <= 0)
                {
                    startPoint.Y += 1.0f;
                }
            }
            else if (lowInt == (int)Define.HorizontalEnum.RIGHT)	//縦方向　下
            {
                startPoint.Y += (layoutRect.Height - retSize.Height);
            }

            //横方向配置
            if (foreInt == (int)Define.HorizontalEnum.CENTER) 	//横方向　中
            {
                // For example, a width of 200 with text 120 wide moves the start right by 40.
                startPoint.X += (layoutRect.Width - retSize.Width) / 2.0f;
                if (startPoint.X <= 0)
                {
                    startPoint.X += 1.0f;
                }
            }
            else if (foreInt == (int)Define.HorizontalEnum.RIGHT)		//横方向　右
            {
                startPoint.X += (layoutRect.Width - retSize.Width);
            }

            return startPoint;
        }

        /// <summary>
        /// Returns the extra space to add between lines. When vertically justified and the text is
        /// shorter than the rectangle, the leftover height is spread over the gaps; otherwise the
        /// label's custom pitch is used if it is not normal, else 0. For example, a height of 100,
        /// ySize 60 and 3 lines give 20.
        /// </summary>
        private float CalcTatePitch(LabelText c, Graphics g, RectangleF layoutRect, StringFormat strFormat, string[] lines, float ySize)
        {
            int foreInt = int.Parse(c.Design.Substring(0, 1));
            int lowInt = int.Parse(c.Design.Substring(1, 1));
            // TatePitch is a string parsed as a float; a value that is not a number throws here,
            // even when the pitch is not used.
            float tatePitch = float.Parse(c.TatePitch);

            float pitch = 0;
            if ((lowInt == (int)Define.HorizontalEnum.JUSTIFIED)
                && (ySize < layoutRect.Height))
            {
                pitch = (layoutRect.Height - ySize) / (lines.Length - 1);
            }
            else if (c.TatePitchNormal == false)
            {
                pitch = tatePitch;
            }

            return pitch;
        }

        /// <summary>
        /// Works like CalcTatePitch but horizontally, per line: the leftover width is spread across
        /// the gaps between characters. For example, a width of 200, a measured 140 and 4
        /// characters give 20.
        /// </summary>
        private float CalcYokoPitch(LabelText c, Graphics g, RectangleF layoutRect, StringFormat strFormat, string line, float xSize)
        {
            int foreInt = int.Parse(c.Design.Substring(0, 1));
            int lowInt = int.Parse(c.Design.Substring(1, 1));
            float yokoPitch = float.Parse(c.YokoPitch);

            float pitch = 0;
            // The xSize passed in is replaced by a fresh measurement of this line in layoutRect.
            xSize = this.GetTextLineWidth(c, g, line, layoutRect, strFormat);
            if ((foreInt == (int)Define.HorizontalEnum.JUSTIFIED)
                && (xSize < layoutRect.Width))
            {
                pitch = (layoutRect.Width - xSize) / (line.Length - 1);
            }
            else if (c.YokoPitchNormal == false)
            {
                pitch = yokoPitch;
            }

            return pitch;
        }

        /// <summary>
        /// 印刷用のイメージを削除する
        /// </summary>
        private void DeletePrintImage()
        {
            // Disposing and nulling the bitmap lets the next MakePrintImage call build a fresh
            // one, since that method does nothing while gPrintImage is set.
            if (gPrintImage == null)
            {
                return;
            }
            gPrintImage.Dispose();
            gPrintImage = null;
        }

        /// <summary>
        /// 用紙の枠に収まるページサイズを取得する
        /// </summary>
        /// <param name="e"></param>
        void pd_PrintPage(object sender, System.Drawing.Printing.PrintPageEventArgs e)
        {
            // Display units are hundredths of an inch on a printer. gScale then scales the whole
            // page.
            e.Graphics.PageUnit = System.Drawing.GraphicsUnit.Display;
            // libgdiplus ignores PageScale in Display units; a world scale is the same on .NET.
            // Mono hands every page the same Graphics, so the scale of the page before is reset first.
            e.Graphics.ResetTransform();
            e.Graphics.ScaleTransform(gScale, gScale);
            e.Graphics.Clear(Color.White);
            e.Graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
            e.Graphics.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;
            // Pages are normally drawn from the controls on screen. With several pages and an
            // all-pages or page-range print, the stored controls of page gPrintPageNow, counted
            // from 1, are used instead.
            ICollection iControls = pictureBox1.Controls;
            // テンプレートとCSVデータがあった場合で複数ページファイルがある場合はContorolを入れ替える
            if (gPageMax > 1)
            {
                if (prtSets.PrintRange == PrintRange.AllPages || prtSets.PrintRange == PrintRange.SomePages)
                {
                    iControls = (ICollection)gPageContents[gPrintPageNow - 1];
                }
            }
            // プリンタのﾌﾟﾛﾊﾟﾃｨから印刷可能領域を取得
            float x = 0.0f;    // 任意の単位
            float y = 0.0f;    // 任意の単位

            // Converting from Display (hundredths of an inch) to thousandths and dividing by 10
            // gives hundredths again. For example, an offset of 25 becomes 250 and then 25.
            x = (float)(PrinterUnitConvert.Convert(prtSets.DefaultPageSettings.PrintableArea.Left, PrinterUnit.Display, PrinterUnit.ThousandthsOfAnInch) / 10);
            y = (float)(PrinterUnitConvert.Convert(prtSets.DefaultPageSettings.PrintableArea.Top, PrinterUnit.Display, PrinterUnit.ThousandthsOfAnInch) / 10);
            // A nonzero printable-area offset below 20 is raised to 20; an offset of exactly 0 is
            // left unchanged.
            if (x != 0.0f && x < 20)
            {
                x = 20.0f;
            }

            if (y != 0.0f && y < 20)
            {
                y = 20.0f;
            }

            // The bitmap and the frame are built at the start of each page, because every branch
            // at the end resets gIsPrinting to false.
            if (gIsPrinting == false)
            {
                gIsPrinting = true;
                // 描画グラフィックス作成
                MakePrintImage(iControls);

                System.Drawing.Printing.PageSettings aPgSets =
                    e.PageSettings;
                Rectangle pageBounds = aPgSets.Bounds;
                System.Drawing.Printing.Margins pageMargin =
                    aPgSets.Margins;

                // Each side of the frame uses the larger of the printable-area offset and the page
                // margin, times gMag. The right and bottom edges are the page size minus that
                // larger value.
                if (x > pageMargin.Left)
                {
                    gPageSize.X = x * gMag;
                }
                else
                {
                    gPageSize.X = pageMargin.Left * gMag;
                }
                if (y > pageMargin.Top)
                {
                    gPageSize.Y = y * gMag;
                }
                else
                {
                    gPageSize.Y = pageMargin.Top * gMag;
                }
                if (x > pageMargin.Right)
                {
                    gPageSize.Width = (pageBounds.Width - x) * gMag;
                }
                else
                {
                    gPageSize.Width = (pageBounds.Width - pageMargin.Right) * gMag;
                }
                if (y > pageMargin.Bottom)
                {
                    gPageSize.Height = (pageBounds.Height - y) * gMag;
                }
                else
                {
                    gPageSize.Height = (pageBounds.Height - pageMargin.Bottom) * gMag;
                }
            }

            // The frame is saved before the adjustment below, so the image can be shifted back by
            // the amount that adjustment removes.
            RectangleF imgFrameSize = new RectangleF(gPageSize.X, gPageSize.Y, gPageSize.Width, gPageSize.Height);

            //プレビュー画面じゃないとき
            if (!((PrintDocument)sender).PrintController.IsPreview)
            {
                //記事のソースが間違いなのでしっかり調整する
                if (gPageSize.X == x * gMag)
                {
                    gPageSize.X = 0.0f;
                }
                if (gPageSize.Y == y * gMag)
                {
                    gPageSize.Y = 0.0f;
                }
            }

            // The frame is drawn by clipping: under Mono, DrawImage with a source rectangle
            // prints 100/72 too large.
            e.Graphics.SetClip(gPageSize);
            // The bitmap is drawn at its own pixel size, one pixel per Display unit before the
            // gScale transform, and only the part inside the clip shows.
            e.Graphics.DrawImage(gPrintImage, gPageSize.X - imgFrameSize.X, gPageSize.Y - imgFrameSize.Y, gPrintImage.Width, gPrintImage.Height);

            if (gPageMax > 1)
            {
                if (prtSets.PrintRange == PrintRange.AllPages || prtSets.PrintRange == PrintRange.SomePages)
                {
                    // In a multi-page print, the image is freed and the page counter advanced, and
                    // further pages are requested until gPrintPageMax has been printed.
                    gIsPrinting = false;
                    DeletePrintImage();
                    gPrintPageNow++;
                    if (gPrintPageNow <= gPrintPageMax)
                    {
                        e.HasMorePages = true;
                    }
                    else
                    {
                        e.HasMorePages = false;
                    }
                }
                else
                {
                    // For other print ranges only one page is printed, and the print start offsets
                    // are reset for the next job.
                    gPrintStartY = 0;
                    gPrintStartX = 0;
                    e.HasMorePages = false;
                    gIsPrinting = false;
                    DeletePrintImage();
                }
            }
            else
            {
                // Single-page templates always stop after one page and leave no bitmap or start
                // offsets behind.
                gPrintStartY = 0;            
                gPrintStartX = 0;
                    
                e.HasMorePages = false;

                gIsPrinting = false;
                DeletePrintImage();
            }
        }
        #endregion
    }
}
