/*
 * Loads a saved form template or filled document from an XML file, which may arrive zipped, and
 * turns it into form state and positioned controls. A zipped file is first copied to a Temp folder
 * under the startup folder and extracted, and loading continues from the extracted file.
 * ReadTemplateXML sets up the on-screen page: background image, scale, margins and paper, CSV
 * header, and label, checkbox and circle controls. The two batch readers build the same kinds of
 * controls into a list appended to gPageContents. All readers share the builder methods, which
 * keep gLabelTextCount and gDCUnit.GroupCount at the highest number seen.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Printing;
using System.Drawing.Imaging;
using System.IO;
using System.Xml;
using System.Xml.XPath;
using Ionic.Zip;
using Npgsql;

namespace WindowsApplication1
{
	/// <summary>
	/// Form1 
	/// は、ユーザーから見えるフォームを表します。
	/// </summary>
	public partial class Form1 : System.Windows.Forms.Form
	{
		#region 印刷用
		/// <summary>
		/// Fills the form from one template: the background image and its layout attributes, then
		/// scale factors, page settings, the CSV header, and finally controls added to pictureBox1.
		/// Lock marks the controls read-only and makes a missing image an error. PTID is used
		/// unless a .wdd file carries its own PatientID. Only XmlException is caught here; parse
		/// errors from int.Parse, bool.Parse or Enum.Parse, and missing required attributes, reach
		/// the caller.
		/// </summary>
		private void ReadTemplateXML(string sFileName, bool Lock, string PTID)
		{
			// The finally block resets the cursor, including after the early returns inside the
			// try.
			this.Cursor = Cursors.WaitCursor;

			try
			{
				// Cleared first so that a template whose image cannot be found leaves no image
				// from the previous load.
				pictureBox1.Image = null;
				XmlDocument wdtXmlDoc = new XmlDocument();
				// With no resolver, external DTDs and entities named in the file are not fetched
				// during Load.
				wdtXmlDoc.XmlResolver = null;
				// ".wdd" marks a saved document rather than a template; ToLower makes ".WDD" match
				// as well.
				bool isDocFile = Path.GetExtension(sFileName).ToLower() == ".wdd";
				bool isZip = false;

				// プログラム起動フォルダ配下Tempフォルダの存在確認
				string tempPath = Application.StartupPath + "\\Temp";
				if(!Directory.Exists(tempPath))
				{
					Directory.CreateDirectory(tempPath);
				}
				// Zipかどうかの確認
				isZip = CheckZip(sFileName);
				// CheckZip looks at the file itself, so a zipped template is recognised whatever
				// its extension.
				if(isZip)
				{
					// 一時フォルダにコピー
					string tempfileName = tempPath + "\\" + Path.GetFileName(sFileName);
					// The copy overwrites any earlier file of the same name left in Temp.
					File.Copy(sFileName, tempfileName, true);
					// 解凍
					string unzipFile = ExtractZip(tempfileName, tempPath);
					// An empty result means extraction gave no file to load, so loading stops with
					// no message from here.
					if(unzipFile == "")
					{
						return;
					}
					// From here on sFileName names the extracted XML, so the image lookup below
					// searches Temp and not the archive's folder.
					sFileName = unzipFile;
					// コピーしたZipファイルは削除
					if(File.Exists(tempfileName))
					{
					    File.Delete(tempfileName);
					}
				}
				
				// A malformed file throws XmlException, which is caught at the end with a generic
				// message.
				wdtXmlDoc.Load(sFileName);

				//***Versionを読み込む
				XmlNode version = wdtXmlDoc.GetElementsByTagName("Version")[0];
				//***PatientIDを読み込む
				XmlNode wdtPatientID = wdtXmlDoc.GetElementsByTagName("PatientID")[0];
				// The patient ID comes from the file only for a .wdd file that has a PatientID
				// element; an empty element leaves it as "". Every other case takes the PTID
				// argument.
				sPTID = "";
				if(wdtPatientID != null && isDocFile !=false) {
					if(wdtPatientID.FirstChild != null) {
						sPTID = wdtPatientID.FirstChild.InnerText;
	 				}
				} else {
					sPTID = PTID;
				}
				
				//Viewsize設定
				//***背景画像を読み込む
				XmlNode wdtImageFile = wdtXmlDoc.GetElementsByTagName("ImageFile")[0];
				// Reset before reading so that a template without ImageFile, or without a DPI
				// attribute, falls back to the normal zoom.
				giDpi = ZOOM_NORMAL;
				if(wdtImageFile != null) 
				{
					// An ImageFile element must have a text child, or FirstChild is null here.
					psImageFileName = wdtImageFile.FirstChild.InnerText;
					if(isZip)
					{
						// Only the file name is kept and placed in Temp, where extraction put it:
						// "C:\img\bg.png" becomes tempPath + "\bg.png".
						if(psImageFileName.LastIndexOf('\\') >= 0)
						{
							psImageFileName = tempPath + psImageFileName.Substring(psImageFileName.LastIndexOf('\\'));
						}
						else
						{
							psImageFileName = tempPath + "\\" + psImageFileName;
						}
					}
					else
					{
						// The stored directory is ignored and the image is expected next to the
						// template: template "D:\t\a.wdt" with image "C:\x\bg.png" gives
						// "D:\t\bg.png".
						psImageFileName = Path.GetDirectoryName(sFileName) + "\\" + Path.GetFileName(psImageFileName);
					}
					
					
					if(System.IO.File.Exists(psImageFileName))
					{
						// The image keeps reading its stream, so it gets the file's bytes in memory.
						pictureBox1.Image = Image.FromStream(new MemoryStream(File.ReadAllBytes(psImageFileName)), false, false);
					}
					else if(Lock)
					{
						// For a document, the image belongs to the template it was made from, so
						// the user can point to that template's folder instead. A missing image
						// without Lock just leaves the page with no image.
						if(isDocFile)
						{
							this.Cursor = Cursors.Default;
							MessageBox.Show("背景画像ファイルが見つかりません。\r\n元となるテンプレートファイルが削除されたか移動された可能性があります。\r\nテンプレートを指定し直して下さい。", "BRILELIX");
							var openTemplateDialog = new OpenFileDialog();
							openTemplateDialog.Filter = "WDTファイル(*.wdt)|*.wdt";
							openTemplateDialog.Title = "テンプレートファイルを開く";
							openTemplateDialog.RestoreDirectory = true;
							if(openTemplateDialog.ShowDialog() == DialogResult.OK)
							{
								// Only the folder of the chosen template is used, combined with
								// the image file name stored in the document.
								psImageFileName = Path.GetDirectoryName(openTemplateDialog.FileName) + "\\" + Path.GetFileName(psImageFileName);
								if(System.IO.File.Exists(psImageFileName))
								{
									pictureBox1.Image = Image.FromStream(new MemoryStream(File.ReadAllBytes(psImageFileName)), false, false);
								}
								else
								{
									MessageBox.Show("このテンプレートの背景画像ファイルが見つかりません。\r\nファイルが削除されたか移動された可能性があります。\r\nテンプレートを確認して下さい。\r\n\r\n帳票の読み込みを中断します。", "BRILELIX");
									return;
								}
							}
							else
							{
								MessageBox.Show("テンプレートファイルが指定されませんでした。\r\n帳票の読み込みを中断します。", "BRILELIX");
								return;
							}
						}
						else
						{
							this.Cursor = Cursors.Default;
							MessageBox.Show("背景画像ファイルが見つかりません。\r\nファイルが削除されたか移動された可能性があります。\r\nテンプレートの読み込みを中断します。","BRILELIX");
							return;
						}
					}

					// 解像度
					XmlAttribute wdtDpi = wdtImageFile.Attributes["DPI"];
					if(wdtDpi != null) {
						// The ImageFile attributes below are optional, and each one is read only
						// when present.
						giDpi = int.Parse(wdtDpi.InnerText);
					}
					// 幅
					XmlAttribute wdtWidth = wdtImageFile.Attributes["Width"];
					if(wdtWidth != null) {
						// The width sets both the stored view size and the picture box client
						// area, and the height below does the same.
						gViewImageSize.Width = int.Parse(wdtWidth.InnerText);
						Size pbSize = pictureBox1.ClientSize;
						pbSize.Width = int.Parse(wdtWidth.InnerText);
						pictureBox1.ClientSize = pbSize;
					}
					// 高さ
					XmlAttribute wdtHeight = wdtImageFile.Attributes["Height"];
					if(wdtHeight != null) {
						gViewImageSize.Height = int.Parse(wdtHeight.InnerText);
						Size pbSize = pictureBox1.ClientSize;
						pbSize.Height = int.Parse(wdtHeight.InnerText);
						pictureBox1.ClientSize = pbSize;
					}
					// 表示モード
					XmlAttribute wdtViewMode = wdtImageFile.Attributes["ViewMode"];
					if(wdtViewMode != null) {
						// Left unchanged when the attribute is absent, so the previous template's
						// mode stays in effect.
						giViewMode = int.Parse(wdtViewMode.InnerText);
					}
					
					// テンプレートの高さ
					XmlAttribute wdtHeightPercent = wdtImageFile.Attributes["HeightPercent"];
					if(wdtHeightPercent != null) {
						// Percent values use the current culture's number format, and 100 is the
						// default when the attribute is absent.
						gHeightPercent = float.Parse(wdtHeightPercent.InnerText);
					} else {
						gHeightPercent = 100;
					}
					
					// テンプレートの幅
					XmlAttribute wdtWidthPercent = wdtImageFile.Attributes["WidthPercent"];
					if(wdtWidthPercent != null) {
						gWidthPercent = float.Parse(wdtWidthPercent.InnerText);
					} else {
						gWidthPercent = 100;
					}
					
					// テンプレートの位置の固定
					XmlAttribute wdtFixedRate = wdtImageFile.Attributes["FixedRate"];
					if(wdtFixedRate != null) {
						// Absent means positions are not fixed.
						gFixedRate = bool.Parse(wdtFixedRate.InnerText);
					} else {
						gFixedRate = false;
					}
					
					// テンプレートの上位置
					XmlAttribute wdtTopPosition = wdtImageFile.Attributes["TopPosition"];
					if(wdtTopPosition != null) {
						gTopPositionMm = int.Parse(wdtTopPosition.InnerText);
						// The stored value is in millimetres, and the pixel value is rounded
						// halves-away, so a result of 12.5 px becomes 13.
						gTopPositionPx = (int)Math.Round((PrintUtil.ConvertPxFromMm(gTopPositionMm)), MidpointRounding.AwayFromZero);
					} else {
						gTopPositionMm = 0;
						gTopPositionPx = 0;
					}
					
					// テンプレートの左位置
					XmlAttribute wdtLeftPosition = wdtImageFile.Attributes["LeftPosition"];
					if(wdtLeftPosition != null) {
						gLeftPositionMm = int.Parse(wdtLeftPosition.InnerText);
						gLeftPositionPx = (int)Math.Round((PrintUtil.ConvertPxFromMm(gLeftPositionMm)), MidpointRounding.AwayFromZero);
					} else {
						gLeftPositionMm = 0;
						gLeftPositionPx = 0;
					}
				}

				#region 画像調整
				// Stays empty when there is no image, so gDCUnit.ParentBounds becomes an empty
				// rectangle.
				Rectangle pbRect = new Rectangle();

				// 画像の比率・サイズを設定
				if(pictureBox1.Image != null) 
				{
					// PictureBoxにフォームサイズと画像の横幅を合わせる設定
					Size pbSize = pictureBox1.ClientSize;
					// pbSize is a copy of ClientSize, so this compares width with height: the
					// longer side sets the scale. With an 800x600 client and a 1600-wide image,
					// gScale is 0.5 and gMag is 2.
					if (pbSize.Width > pictureBox1.ClientSize.Height) {
						gScale = (float)pictureBox1.ClientSize.Width / pictureBox1.Image.Width;
						gMag = (float)pictureBox1.Image.Width / pictureBox1.ClientSize.Width;
					} else {
						gScale = (float)pictureBox1.ClientSize.Height / pictureBox1.Image.Height;
						gMag = (float)pictureBox1.Image.Height / pictureBox1.ClientSize.Height;
					}
					// Per-axis ratios of image pixels to client pixels, taken whichever side
					// decided gScale.
					gMagX = (float)pictureBox1.Image.Width / pictureBox1.ClientSize.Width;
					gMagY = (float)pictureBox1.Image.Height / pictureBox1.ClientSize.Height;

					// 背景画像のサイズを元にフォームサイズを変更
					ResetPictureBox();
					// 編集エリアの大きさを取得する
					pbRect = GetEditBounds();
				}
				gDCUnit.ParentBounds = pbRect;
				#endregion

				//***PrintSettingを読み込む
				XmlNode wdtPrint = wdtXmlDoc.GetElementsByTagName("PrintSetting")[0];
				// PrintSetting and its T, B, L, R, Landscape and PaperSize attributes are
				// required, and a missing one ends in a NullReferenceException.
				PageSettings ps = pageSetupDialog1.PageSettings;
				Margins margin = ps.Margins;
				XmlAttribute wdtMargin;
				// マージン上設定
				wdtMargin = wdtPrint.Attributes["T"];
				// Margins use the PageSettings units, which are hundredths of an inch.
				margin.Top = int.Parse(wdtMargin.InnerText);
				// マージン下設定
				wdtMargin = wdtPrint.Attributes["B"];
				margin.Bottom = int.Parse(wdtMargin.InnerText);
				// マージン左設定
				wdtMargin = wdtPrint.Attributes["L"];
				margin.Left = int.Parse(wdtMargin.InnerText);
				// マージン右設定
				wdtMargin = wdtPrint.Attributes["R"];
				margin.Right = int.Parse(wdtMargin.InnerText);
				// テンプレートの向き設定
				XmlAttribute wdtLandscape = wdtPrint.Attributes["Landscape"];
				ps.Landscape = bool.Parse(wdtLandscape.InnerText);

				// サイズ取得
				XmlAttribute wdtPaperSize = wdtPrint.Attributes["PaperSize"];
				// Enum.Parse accepts either a PaperKind name or its number.
				PaperKind kind = (PaperKind)Enum.Parse(typeof(PaperKind), wdtPaperSize.InnerText);
				// プリンタドライバがサポートするサイズから同じ設定のサイズを引いてきて設定
				for(int paperCnt = 0; paperCnt < prtSets.PaperSizes.Count; paperCnt++)
				{
					if(kind == prtSets.PaperSizes[paperCnt].Kind)
					{
						ps.PaperSize = prtSets.PaperSizes[paperCnt];
						break;
					}
				}

				// ここで、pictureBoxのサイズ、向きを再調整する
				if(giViewMode < 0)
				{
					// A negative view mode sizes the picture box from the paper name and
					// orientation, replacing the size set from the ImageFile attributes.
					pictureBox1.ClientSize = PrintUtil.GetClientSize(wdtPaperSize.InnerText, ps.Landscape);
				}

				// パラメータ設定終了したので登録
				ps.Margins = margin;
				// Written back as a whole so the dialog holds the new margins and paper.
				pageSetupDialog1.PageSettings = ps;
				//印刷のために'Stretch'
				pictureBox1.SizeMode = PictureBoxSizeMode.StretchImage;

				#region csv関連付情報設定
				// ***CSV関連付情報を読み込む
				XmlNode wdtCsvList = wdtXmlDoc.GetElementsByTagName("CsvList")[0];
				if(wdtCsvList != null) {
					// Replaced only when the template has a CsvList element; otherwise csvList
					// keeps whatever the form held before.
					csvList = new ArrayList();
					//***CSV列を読み込む
					XmlNodeList wdtCsvItemList = wdtXmlDoc.GetElementsByTagName("CsvItem");
					// Every CsvItem in the document goes, in order, into a single header row, and
					// an item with no text becomes "".
					string[] csvItem = new string[wdtCsvItemList.Count];
					for(int cnt = 0; cnt < wdtCsvItemList.Count; cnt++) {
						XmlNode wdtCsvItem = wdtCsvItemList[cnt];
						if(wdtCsvItem.ChildNodes[0] == null) {
							csvItem[cnt] = "";
						} else {
							csvItem[cnt] = wdtCsvItem.ChildNodes[0].InnerText;
						}
					}
					csvList.Add(csvItem);
					// 関連付メニューは表示しない
					関連付けKToolStripMenuItem.Visible = false;
					// Association menus are hidden because the template already carries its CSV
					// mapping.
					toolStripMenuItem2.Visible = false;
				}
				#endregion

				#region LabelText情報をテンプレートファイルから取得

				// Labels are built with sPTID as set above, so a .wdd file's own patient ID drives
				// any data lookup.
				XmlNodeList wdtControlList = wdtXmlDoc.GetElementsByTagName("LabelText");
				for(int cnt = 0; cnt < wdtControlList.Count; cnt++) {
					// LabelTextを生成し、プロパティをセットして表示する
					pictureBox1.Controls.Add(LabelTextFromXml(wdtControlList[cnt], Lock, sPTID, isDocFile));
				}

				#endregion
				#region CustomCheckBox情報をテンプレートファイルから取得
				wdtControlList = wdtXmlDoc.GetElementsByTagName("CustomCheckbox");
				for(int cnt = 0; cnt < wdtControlList.Count; cnt++) {
					// CustomCheckboxを生成し、プロパティをセットして表示する
					pictureBox1.Controls.Add(CustomCheckboxFromXml(wdtControlList[cnt], Lock));
				}

				#endregion
				
				#region CustomCircle情報をテンプレートファイルから取得
				wdtControlList = wdtXmlDoc.GetElementsByTagName("CustomCircle");
				for(int cnt = 0; cnt < wdtControlList.Count; cnt++) {
					// CustomCircleを生成し、プロパティをセットして表示する
					pictureBox1.Controls.Add(CustomCircleFromXml(wdtControlList[cnt], Lock));
				}

				#endregion

				// Each label receives the same header array and switches to CSV mode. This runs
				// after all controls exist, because it walks pictureBox1.Controls.
				if(csvList != null && csvList.Count > 0) {
					string[] headerRow = csvList[0] as string[];
					for(int cnt = 0; cnt < pictureBox1.Controls.Count; cnt++) {
						if(pictureBox1.Controls[cnt] is DocControlLib.LabelText) {
							DocControlLib.LabelText lb = (DocControlLib.LabelText)pictureBox1.Controls[cnt];
							lb.CsvList = headerRow;
							lb.CsvMode = true;
						}
					}
				}
			}
			catch(XmlException xEx)
			{
				// Only XML syntax errors are reported here.
				MessageBox.Show("ファイルの読込に失敗しました。", "XML読込エラー");
			}
			finally
			{
				this.Cursor = Cursors.Default;
			}
		}
		#endregion

		#region CSVデータ連続印刷用
		/// <summary>
		/// Builds the controls of one template into a new list and appends it to gPageContents as
		/// one page, without touching pictureBox1, the background image or page settings. PTID is
		/// passed straight to the label builder.
		/// </summary>
		private void ReadTemplateXMLControlValues(string sFileName, bool Lock, string PTID)
		{
			this.Cursor = Cursors.WaitCursor;

			try
			{
				XmlDocument wdtXmlDoc = new XmlDocument();
				wdtXmlDoc.XmlResolver = null;
				// One list per call; its position in gPageContents is the page order.
				ArrayList controlList = new ArrayList();
				bool isDocFile = Path.GetExtension(sFileName).ToLower() == ".wdd";
				bool isZip = false;

				// プログラム起動フォルダ配下Tempフォルダの存在確認
				string tempPath = Application.StartupPath + "\\Temp";
				if(!Directory.Exists(tempPath))
				{
					Directory.CreateDirectory(tempPath);
				}
				// Zipかどうかの確認
				isZip = CheckZip(sFileName);
				if(isZip)
				{
					// 一時フォルダにコピー
					string tempfileName = tempPath + "\\" + Path.GetFileName(sFileName);
					File.Copy(sFileName, tempfileName, true);
					// 解凍
					string unzipFile = ExtractZip(tempfileName, tempPath);
					if(unzipFile == "")
					{
						return;
					}
					sFileName = unzipFile;
					// コピーしたZipファイルは削除
					if(File.Exists(tempfileName))
					{
					    File.Delete(tempfileName);
					}
				}

				wdtXmlDoc.Load(sFileName);

				#region LabelText情報をテンプレートファイルから取得

				XmlNodeList wdtControlList = wdtXmlDoc.GetElementsByTagName("LabelText");
				for(int cnt = 0; cnt < wdtControlList.Count; cnt++) {
					// The builder decides on a data lookup using the form's sPTID, while the
					// lookup itself uses this PTID.
					controlList.Add(LabelTextFromXml(wdtControlList[cnt], Lock, PTID, isDocFile));
				}

				#endregion
				#region CustomCheckBox情報をテンプレートファイルから取得
				wdtControlList = wdtXmlDoc.GetElementsByTagName("CustomCheckbox");
				for(int cnt = 0; cnt < wdtControlList.Count; cnt++) {
					// CustomCheckboxを生成し、プロパティをセットしてリストに追加する
					controlList.Add(CustomCheckboxFromXml(wdtControlList[cnt], Lock));
				}
				#endregion
				#region CustomCircle情報をテンプレートファイルから取得
				wdtControlList = wdtXmlDoc.GetElementsByTagName("CustomCircle");
				for(int cnt = 0; cnt < wdtControlList.Count; cnt++) {
					// CustomCircleを生成し、プロパティをセットしてリストに追加する
					controlList.Add(CustomCircleFromXml(wdtControlList[cnt], Lock));
				}

				#endregion

				// Reached only when the whole file loads; an early return or an XmlException
				// appends no page.
				gPageContents.Add(controlList);
			}
			catch(XmlException xEx)
			{
				MessageBox.Show("ファイルの読込に失敗しました。", "XML読込エラー");
			}
			finally
			{
				this.Cursor = Cursors.Default;
			}
		}
	
		/// <summary>
		/// Like the method above, but each label with a Field attribute takes its text from CSV row
		/// index of csvDataList, whose row 0 is the header. Labels are built inline here with no
		/// database lookup, while checkboxes and circles use the shared builders.
		/// </summary>
		private void ReadTemplateCSVControlValues(string sFileName, bool Lock, int index)
		{
			this.Cursor = Cursors.WaitCursor;

			try
			{
				XmlDocument wdtXmlDoc = new XmlDocument();
				wdtXmlDoc.XmlResolver = null;
				ArrayList controlList = new ArrayList();
				bool isDocFile = Path.GetExtension(sFileName).ToLower() == ".wdd";
				bool isZip = false;

				// プログラム起動フォルダ配下Tempフォルダの存在確認
				string tempPath = Application.StartupPath + "\\Temp";
				if(!Directory.Exists(tempPath))
				{
					Directory.CreateDirectory(tempPath);
				}
				// Zipかどうかの確認
				isZip = CheckZip(sFileName);
				if(isZip)
				{
					// 一時フォルダにコピー
					string tempfileName = tempPath + "\\" + Path.GetFileName(sFileName);
					File.Copy(sFileName, tempfileName, true);
					// 解凍
					string unzipFile = ExtractZip(tempfileName, tempPath);
					if(unzipFile == "")
					{
						return;
					}
					sFileName = unzipFile;
					// コピーしたZipファイルは削除
					if(File.Exists(tempfileName))
					{
					    File.Delete(tempfileName);
					}
					}

				wdtXmlDoc.Load(sFileName);

				#region LabelText情報をテンプレートファイルから取得

				XmlNodeList wdtControlList = wdtXmlDoc.GetElementsByTagName("LabelText");
				for(int cnt = 0; cnt < wdtControlList.Count; cnt++) {
					XmlNode wdtLabelText = wdtControlList[cnt];
					// Duplicates the label builder except for the CSV fill and the missing
					// DataBind and database steps, so attribute changes must be made in both
					// places.
					DocControlLib.LabelText label = new DocControlLib.LabelText();
					XmlAttribute attribute = wdtLabelText.Attributes["X"];
					label.Left = int.Parse(attribute.InnerText);
					attribute = wdtLabelText.Attributes["Y"];
					label.Top = int.Parse(attribute.InnerText);
					attribute = wdtLabelText.Attributes["W"];
					label.Width = int.Parse(attribute.InnerText);
					attribute = wdtLabelText.Attributes["H"];
					label.Height = int.Parse(attribute.InnerText);
					attribute = wdtLabelText.Attributes["Font"];
					label.FontName = attribute.InnerText;
					attribute = wdtLabelText.Attributes["fSize"];
					label.FontSize = float.Parse(attribute.InnerText);
					attribute = wdtLabelText.Attributes["fStyle"];
					label.FontStyle = (FontStyle)Enum.Parse(typeof(FontStyle), attribute.InnerText);
					attribute = wdtLabelText.Attributes["Design"];
					label.Design = attribute.InnerText;
					attribute = wdtLabelText.Attributes["YokoPitchNormal"];
					label.YokoPitchNormal = bool.Parse(attribute.InnerText);
					attribute = wdtLabelText.Attributes["TatePitchNormal"];
					label.TatePitchNormal = bool.Parse(attribute.InnerText);
					attribute = wdtLabelText.Attributes["YokoPitch"];
					label.YokoPitch = attribute.InnerText;
					attribute = wdtLabelText.Attributes["TatePitch"];
					label.TatePitch = attribute.InnerText;
					attribute = wdtLabelText.Attributes["MojiInRegion"];
					label.MojiInRegion = bool.Parse(attribute.InnerText);

					if(Lock) { label.Lock = true; }

					attribute = wdtLabelText.Attributes["DisplayForm"];
					label.DisplayForm = int.Parse(attribute.InnerText);
					attribute = wdtLabelText.Attributes["Digits"];
					label.Digits = int.Parse(attribute.InnerText);
					attribute = wdtLabelText.Attributes["Comma"];
					label.Comma = bool.Parse(attribute.InnerText);
					attribute = wdtLabelText.Attributes["Currency"];
					label.Currency = bool.Parse(attribute.InnerText);
					attribute = wdtLabelText.Attributes["CurSign"];
					label.CurSign = attribute.InnerText;
					attribute = wdtLabelText.Attributes["DateFormat"];
					label.DateFormat = attribute.InnerText;
					// Only templates carry Today; .wdd files are read without it.
					if(!isDocFile)
					{
						attribute = wdtLabelText.Attributes["Today"];
						label.Today = bool.Parse(attribute.InnerText);
					}

					// The first child node holds the label's saved text, and any later children
					// are passed to DataAdd below.
					if(wdtLabelText.ChildNodes.Count > 0) {
						label.SText = wdtLabelText.ChildNodes[0].InnerText;
					}

					if(Lock) { label.Lock = true; }

					attribute = wdtLabelText.Attributes["Field"];
					if(attribute != null) {
						label.FieldName = attribute.InnerText;
						attribute = wdtLabelText.Attributes["Table"];
						label.TableName = attribute.InnerText;
						attribute = wdtLabelText.Attributes["Key"];
						label.PrimaryKey = attribute.InnerText;
						attribute = wdtLabelText.Attributes["Convert"];
						label.ConvertString = attribute.InnerText;
						attribute = wdtLabelText.Attributes["DataBind"];
						if(attribute != null) {
							label.DataBind = attribute.InnerText;
						}
						// More than one row means a header plus at least one data row. The header
						// is searched for a column named like the label's field.
						if (csvDataList.Count > 1) {
							string[] headerRow = csvDataList[0] as string[];
							for (int iCol = 0; iCol < headerRow.Length; iCol++)
							{
								if (label.FieldName == headerRow[iCol])
								{
									string[] data = csvDataList[index] as string[];
									// A short row gives "" instead of failing: with header
									// {"Name","Age"}, field "Age" and row {"Taro"}, column 1 is
									// past the row's end.
									label.SText = iCol < data.Length ? data[iCol] : "";
									label.CsvMode = true;
									break;
								}
							}
						}
						attribute = wdtLabelText.Attributes["StringIndex"];
						if(attribute != null) {
							label.StringIndex = int.Parse(attribute.InnerText);
						}
						attribute = wdtLabelText.Attributes["SetRight"];
						if(attribute != null) {
							label.SetRight = bool.Parse(attribute.InnerText);
						}
						if(Lock) {
							// Keeps one character of the text. For "12345" with StringIndex 1 it
							// gives "2", or "4" with SetRight, counting from the end. Text no
							// longer than StringIndex becomes "".
							if(label.StringIndex >= 0)
							{
								if (label.SText.Length > label.StringIndex)
								{
									if (label.SetRight)
									{
										label.SText = label.SText.Substring(label.SText.Length-1-label.StringIndex,1);
									}
									else
									{
										label.SText = label.SText.Substring(label.StringIndex, 1);
									}
								}
								else
								{
									label.SText = "";
								}
							}
						}
					}
					for(int i = 1; i < wdtLabelText.ChildNodes.Count; i++) {
						label.DataAdd = wdtLabelText.ChildNodes[i].InnerText;
					}

					if(Lock) { label.Lock = true; }

					attribute = wdtLabelText.Attributes["UnWrite"];
					label.UnWrite = bool.Parse(attribute.InnerText);
					attribute = wdtLabelText.Attributes["UnPrint"];
					label.UnPrint = bool.Parse(attribute.InnerText);
					attribute = wdtLabelText.Attributes["Transparency"];
					label.Transparency = bool.Parse(attribute.InnerText);

					attribute = wdtLabelText.Attributes["Relation"];
					if(attribute != null) {
						label.Relation = attribute.InnerText;
					}
					attribute = wdtLabelText.Attributes["Name"];
					if(attribute != null) {
						label.ControlName = attribute.InnerText;
						// Name must be numeric. The running maximum makes later unnamed labels get
						// the next free number.
						if(int.Parse(label.ControlName) > this.gLabelTextCount)
						{
							this.gLabelTextCount = int.Parse(label.ControlName);
						}
					}
					else
					{
						// An unnamed label gets the next number after the highest seen.
						this.gLabelTextCount++;
						label.ControlName = this.gLabelTextCount.ToString();
					}

					// ラベルコントロールにイベント追加
					label.MouseClick += new System.Windows.Forms.MouseEventHandler(this.ControlSelect_MouseClick);
					label.OnCopyControl += new EventHandler(this.選択コントロールの複製VToolStripMenuItem_Click);

					// Read once per label from the form's current edit area.
					label.ParentBounds = this.GetEditBounds();
					controlList.Add(label);
				}

				#endregion
				#region CustomCheckBox情報をテンプレートファイルから取得
				wdtControlList = wdtXmlDoc.GetElementsByTagName("CustomCheckbox");
				for(int cnt = 0; cnt < wdtControlList.Count; cnt++) {
					// CustomCheckboxを生成し、プロパティをセットしてリストに追加する
					controlList.Add(CustomCheckboxFromXml(wdtControlList[cnt], Lock));
				}
				#endregion
				#region CustomCircle情報をテンプレートファイルから取得
				wdtControlList = wdtXmlDoc.GetElementsByTagName("CustomCircle");
				for(int cnt = 0; cnt < wdtControlList.Count; cnt++) {
					// CustomCircleを生成し、プロパティをセットしてリストに追加する
					controlList.Add(CustomCircleFromXml(wdtControlList[cnt], Lock));
				}

				#endregion
				// Appended as one page, as in the method above.
				gPageContents.Add(controlList);
			}
			catch(XmlException xEx)
			{
				MessageBox.Show("ファイルの読込に失敗しました。", "XML読込エラー");
			}
			finally
			{
				this.Cursor = Cursors.Default;
			}
		}

		#endregion

		#region 共通メソッド

		/// <summary>
		/// Builds one label from a LabelText element. Most attributes are required and parsed
		/// strictly. Field-bound labels get their table, key and conversion settings and, when
		/// locked, their value from GetWolfData. The method also updates gLabelTextCount, so naming
		/// depends on the order in which labels are read.
		/// </summary>
		private DocControlLib.LabelText LabelTextFromXml(XmlNode wdtXmlControl, bool Lock, string PTID, bool isDocFile)
		{
			DocControlLib.LabelText retObj = new DocControlLib.LabelText();
			XmlAttribute attribute = wdtXmlControl.Attributes["X"];
			retObj.Left = int.Parse(attribute.InnerText);
			attribute = wdtXmlControl.Attributes["Y"];
			retObj.Top = int.Parse(attribute.InnerText);
			attribute = wdtXmlControl.Attributes["W"];
			retObj.Width = int.Parse(attribute.InnerText);
			attribute = wdtXmlControl.Attributes["H"];
			retObj.Height = int.Parse(attribute.InnerText);
			attribute = wdtXmlControl.Attributes["Font"];
			retObj.FontName = attribute.InnerText;
			attribute = wdtXmlControl.Attributes["fSize"];
			retObj.FontSize = float.Parse(attribute.InnerText);
			attribute = wdtXmlControl.Attributes["fStyle"];
			retObj.FontStyle = (FontStyle)Enum.Parse(typeof(FontStyle), attribute.InnerText);
			attribute = wdtXmlControl.Attributes["Design"];
			retObj.Design = attribute.InnerText;
			attribute = wdtXmlControl.Attributes["YokoPitchNormal"];
			retObj.YokoPitchNormal = bool.Parse(attribute.InnerText);
			attribute = wdtXmlControl.Attributes["TatePitchNormal"];
			retObj.TatePitchNormal = bool.Parse(attribute.InnerText);
			attribute = wdtXmlControl.Attributes["YokoPitch"];
			retObj.YokoPitch = attribute.InnerText;
			attribute = wdtXmlControl.Attributes["TatePitch"];
			retObj.TatePitch = attribute.InnerText;
			attribute = wdtXmlControl.Attributes["MojiInRegion"];
			retObj.MojiInRegion = bool.Parse(attribute.InnerText);

			if(Lock) { retObj.Lock = true; }

			attribute = wdtXmlControl.Attributes["DisplayForm"];
			retObj.DisplayForm = int.Parse(attribute.InnerText);
			attribute = wdtXmlControl.Attributes["Digits"];
			retObj.Digits = int.Parse(attribute.InnerText);
			attribute = wdtXmlControl.Attributes["Comma"];
			retObj.Comma = bool.Parse(attribute.InnerText);
			attribute = wdtXmlControl.Attributes["Currency"];
			retObj.Currency = bool.Parse(attribute.InnerText);
			attribute = wdtXmlControl.Attributes["CurSign"];
			retObj.CurSign = attribute.InnerText;
			attribute = wdtXmlControl.Attributes["DateFormat"];
			retObj.DateFormat = attribute.InnerText;
			// Today is read for templates only, and a .wdd file is read without it.
			if(!isDocFile)
			{
				attribute = wdtXmlControl.Attributes["Today"];
				retObj.Today = bool.Parse(attribute.InnerText);
			}

			// Saved text is the first child node's text, and any later children each go to DataAdd
			// in order.
			if(wdtXmlControl.ChildNodes.Count > 0) {
				retObj.SText = wdtXmlControl.ChildNodes[0].InnerText;
			}

			if(Lock) { retObj.Lock = true; }

			attribute = wdtXmlControl.Attributes["Field"];
			if(attribute != null) {
				retObj.FieldName = attribute.InnerText;
				attribute = wdtXmlControl.Attributes["Table"];
				retObj.TableName = attribute.InnerText;
				attribute = wdtXmlControl.Attributes["Key"];
				retObj.PrimaryKey = attribute.InnerText;
				attribute = wdtXmlControl.Attributes["Convert"];
				retObj.ConvertString = attribute.InnerText;
				attribute = wdtXmlControl.Attributes["DataBind"];
				// Without DataBind, a template's first child text serves as the binding, which
				// requires that child to exist.
				if(attribute != null) {
					retObj.DataBind = attribute.InnerText;
				}
				else if(! isDocFile)
				{
					retObj.DataBind = wdtXmlControl.ChildNodes[0].InnerText;
				}
				attribute = wdtXmlControl.Attributes["StringIndex"];
				if(attribute != null) {
					retObj.StringIndex = int.Parse(attribute.InnerText);
				}
				attribute = wdtXmlControl.Attributes["SetRight"];
				if(attribute != null) {
					retObj.SetRight = bool.Parse(attribute.InnerText);
				}
				if(Lock) {
					// The lookup runs only for locked labels, and only when the form holds a
					// patient ID or the label's table is "DSM999". The check uses the form's sPTID
					// while the lookup is passed the PTID argument.
					if(this.sPTID != "" || retObj.TableName == "DSM999") {
						GetWolfData(retObj.TableName, retObj.FieldName, retObj.PrimaryKey, PTID, retObj, isDocFile);
					}
				}

				// A saved document keeps the text it was saved with, which replaces whatever
				// GetWolfData set just above.
				if (isDocFile)
				{
					retObj.SText = wdtXmlControl.ChildNodes[0].InnerText;
					retObj.isDocFile = true;
				}
			}
			for (int i = 1; i < wdtXmlControl.ChildNodes.Count; i++) {
				retObj.DataAdd = wdtXmlControl.ChildNodes[i].InnerText;
			}
		
			if(Lock) { retObj.Lock = true; }

			attribute = wdtXmlControl.Attributes["UnWrite"];
			retObj.UnWrite = bool.Parse(attribute.InnerText);
			attribute = wdtXmlControl.Attributes["UnPrint"];
			retObj.UnPrint = bool.Parse(attribute.InnerText);
			attribute = wdtXmlControl.Attributes["Transparency"];
			retObj.Transparency = bool.Parse(attribute.InnerText);

			attribute = wdtXmlControl.Attributes["Relation"];
			if(attribute != null) {
				retObj.Relation = attribute.InnerText;
			}

			// Names are parsed as integers, and gLabelTextCount tracks the highest so unnamed
			// labels never reuse one. For example, names "3" and "7" followed by an unnamed label
			// give it "8".
			attribute = wdtXmlControl.Attributes["Name"];
			if(attribute != null) {
				retObj.ControlName = attribute.InnerText;
				if(int.Parse(retObj.ControlName) > this.gLabelTextCount)
				{
					this.gLabelTextCount = int.Parse(retObj.ControlName);
				}
			}
			else
			{
				this.gLabelTextCount++;
				retObj.ControlName = this.gLabelTextCount.ToString();
			}

			// ラベルコントロールにイベント追加
			retObj.MouseClick += new System.Windows.Forms.MouseEventHandler(this.ControlSelect_MouseClick);
			retObj.OnCopyControl += new EventHandler(this.選択コントロールの複製VToolStripMenuItem_Click);
			// Bounds come from the form's current edit area, so controls built after
			// ResetPictureBox use the new layout.
			retObj.ParentBounds = this.GetEditBounds();

retObj.frm = this.frm10;
			return retObj;
		}

		/// <summary>
		/// Builds one checkbox from a CustomCheckbox element. Position, size, Check, Style and
		/// UnPrint are required, while Group and GroupName are optional.
		/// </summary>
		private DocControlLib.CustomCheckbox CustomCheckboxFromXml(XmlNode wdtXmlControl, bool Lock)
		{
			DocControlLib.CustomCheckbox retObj = new DocControlLib.CustomCheckbox();
			XmlAttribute attribute = wdtXmlControl.Attributes["X"];
			retObj.Left = int.Parse(attribute.InnerText);
			attribute = wdtXmlControl.Attributes["Y"];
			retObj.Top = int.Parse(attribute.InnerText);
			attribute = wdtXmlControl.Attributes["W"];
			retObj.Width = int.Parse(attribute.InnerText);
			attribute = wdtXmlControl.Attributes["H"];
			retObj.Height = int.Parse(attribute.InnerText);
			attribute = wdtXmlControl.Attributes["Check"];
			retObj.Checked = bool.Parse(attribute.InnerText);
			attribute = wdtXmlControl.Attributes["Style"];
			retObj.CheckStyle = int.Parse(attribute.InnerText);
			attribute = wdtXmlControl.Attributes["UnPrint"];
			retObj.UnPrint = bool.Parse(attribute.InnerText);
			attribute = wdtXmlControl.Attributes["Group"];
			if (attribute != null) {
				retObj.Grouping = bool.Parse(attribute.InnerText);
			}
			attribute = wdtXmlControl.Attributes["GroupName"];
			if (attribute != null) {
				retObj.GroupName = attribute.InnerText;
				// GroupName is a number, and GroupCount is raised to the highest one seen:
				// GroupName "3" with GroupCount 2 makes it 3. An empty name leaves the count
				// unchanged.
				if (retObj.GroupName != "" && gDCUnit.GroupCount < int.Parse(retObj.GroupName)) {
					gDCUnit.GroupCount = int.Parse(retObj.GroupName);
				}
			}

			// Lock is set only after all properties are read.
			if(Lock) { retObj.Lock = true; }

			// チェックボックスにイベント追加
			retObj.MouseClick += new System.Windows.Forms.MouseEventHandler(this.ControlSelect_MouseClick);
			retObj.OnCopyControl += new EventHandler(this.選択コントロールの複製VToolStripMenuItem_Click);
			retObj.ParentBounds = this.GetEditBounds();
			return retObj;
		}
		#endregion
	}
}
