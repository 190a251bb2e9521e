/*
 * Opens and saves .wdd documents and .wdt templates, sets up and runs printing, switches the
 * editing modes, loads item names from a CSV file, and draws a drag rectangle over pictureBox1.
 * Opening either kind of file clears shared state (patient IDs, CSV list, zoom, the controls on
 * pictureBox1) before ReadTemplateXML fills the picture box, and bDocument then records which kind
 * is open. The save handlers use bDocument and the file extension to choose between overwriting
 * and a save-as dialog. The four mode flags are kept so that switching one on switches the others
 * off, with menu items and toolbar buttons mirroring each flag. Printing sets gPrintPageNow and
 * gPrintPageMax from the chosen range before pd prints.
 */
using System;
using System.Text;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Collections;
using System.Windows.Forms;
using System.Data.SqlClient;
using Npgsql;
using System.IO;
using System.Drawing.Imaging;
using System.Drawing.Printing;
using DocControlLib;
using Ionic.Zip;
using Microsoft.VisualBasic.FileIO; 

namespace WindowsApplication1
{
    public partial class Form1 : System.Windows.Forms.Form
    {
       //帳票を開く
        private void 帳票DToolStripMenuItem1_Click(object sender, System.EventArgs e)
        {
            // Opens a .wdd document. State from any earlier file is cleared first, and the
            // database connection is reopened for the read, then closed again on both the
            // abandoned and the successful path.
            OpenFileDialog ofd = new OpenFileDialog();
            //ダイアログのフィルタを設定
            ofd.Filter = "WDDファイル(*.wdd)|*.wdd";
            ofd.Title = "帳票ファイルを開く";
            ofd.RestoreDirectory = true;
            if (ofd.ShowDialog() == DialogResult.OK)
            {
                //文書を開始
                //帳票を開くときにはSTetsuko_detailも一旦クローズしておく変数初期化する
                sPTIDs = null;
                csvList = null;
                // Any connection left from an earlier file is closed before ConnectWolfDB runs.
                if (conn != null)
                {
                    conn.Close();
                }
                ConnectWolfDB();

                // The picture box stays hidden while its controls are removed and rebuilt. Zoom
                // goes back to normal with a stretched image, so every opening starts from the
                // same display state.
                this.Cursor = Cursors.WaitCursor;
                this.pictureBox1.Visible = false;
                iZoomSetting = ZOOM_NORMAL;
                pictureBox1.SizeMode = PictureBoxSizeMode.StretchImage;
                this.pictureBox1.Controls.Clear();
                // Every control is about to be replaced, so the label text counter and the
                // auto-set controls start over.
                gLabelTextCount = 0;
                InitAutoSetControl();

                // ReadTemplateXML gets an empty patient ID. The title bar and frm10 later show
                // whatever sPTID holds after the read.
                sPTID = "";//もともとSTETSUKO_DETAILにあったもの

                ReadTemplateXML(ofd.FileName, true, sPTID);

                // The name is recorded before the image check, so even an abandoned opening leaves
                // psTemplateFileName set to this file.
                psTemplateFileName = ofd.FileName;
                // Without a background image the opening was abandoned and nothing is on screen:
                // the toolbar and menus go back to no file open, so nothing empty is saved or
                // printed under the file's name, and the connection is closed.
                if (pictureBox1.Image == null)
                {
                    ToolBarActive(false, false);
                    this.pictureBox1.Visible = true;
                    if (conn != null)
                    {
                        conn.Close();
                    }
                    return;
                }
                if (pictureBox1.Image != null)
                {
                    // Keeps the size read from psImageFileName in gImageSizeOrg.
                    gImageSizeOrg = GetImageSizeOrigin(psImageFileName);
                }

                // Documents pass false as the first argument and templates pass true, so the
                // toolbar follows the kind of file open. The abandoned path above passes false for
                // both.
                ToolBarActive(false, true);
                pictureBox1.Visible = true;
                this.Cursor = Cursors.Default;
                //文書名表示
                string sFileName = psTemplateFileName.Substring(psTemplateFileName.LastIndexOf("\\") + 1);
                this.Text = sTitle + " [帳票編集：" + sFileName + "][患者番号：" + sPTID + "]";
                //患者ID表示
                frm10.PatientID = sPTID;
                frm10.ReLoad();
                if (conn != null)
                {
                    conn.Close();
                }
                // Set only after a successful load. The save handlers read it to pick the .wdd
                // filter and title and to allow overwriting a .wdd file.
                bDocument = true;
            }
        }

        //テンプレートを開く。
        private void テンプレートTToolStripMenuItem1_Click(object sender, System.EventArgs e)
        {

            // Opens a .wdt template. No database connection is used, and a missing background
            // image does not abort the opening: the user is told the image file was not found and
            // is asked to pick it through the background change, while the template stays open for
            // editing.
            OpenFileDialog ofd = new OpenFileDialog();
            //ダイアログのフィルタを設定
            ofd.Filter = "WDTファイル(*.wdt)|*.wdt";
            ofd.Title = "テンプレートファイルを開く";
            ofd.RestoreDirectory = true;
            if (ofd.ShowDialog() == DialogResult.OK)
            {
                //テンプレートを開くときには変数初期化する
                sPTIDs = null;
                csvList = null;
                gLabelTextCount = 0;
                //テンプレートを開始
                this.Cursor = Cursors.WaitCursor;
                this.pictureBox1.Visible = false;
                iZoomSetting = ZOOM_NORMAL;
                pictureBox1.SizeMode = PictureBoxSizeMode.StretchImage;
                this.pictureBox1.Controls.Clear();
                gLabelTextCount = 0;
                InitAutoSetControl();

                // Called without the document flag or patient ID that the document opening passes.
                ReadTemplateXML(ofd.FileName);
                psTemplateFileName = ofd.FileName;
                if (pictureBox1.Image == null)
                {
                    MessageBox.Show("背景画像ファイルが見つかりません。\r\nファイルが削除されたか移動された可能性があります。\r\n背景画像の変更を選択し、背景画像ファイルを指定して下さい。");
                }

                if (pictureBox1.Image != null)
                {
                    gImageSizeOrg = GetImageSizeOrigin(psImageFileName);
                }

                //テンプレート名表示
                string sFileName = psTemplateFileName.Substring(psTemplateFileName.LastIndexOf("\\") + 1);
                this.Text = sTitle + " [テンプレート編集：" + sFileName + "]";
                // Runs even when the image is missing, so the menus and toolbar are usable for
                // choosing a new background.
                ToolBarActive(true, true);
                this.pictureBox1.Visible = true;
                this.Cursor = Cursors.Default;
                // Marks template mode for the save handlers, and clears the patient ID after the
                // read so no ID carries over from a document.
                bDocument = false;
                sPTID = "";
            }
        }

        /// <summary>
        /// Overwrites the current file only when its extension matches the open mode: .wdt with
        /// bDocument false, or .wdd with bDocument true. Otherwise, and when no file name is set
        /// yet, it falls through to save as. For example, "FORM.WDD" lowercases to ".wdd" and is
        /// overwritten while a document is open.
        /// </summary>
        private void 上書き保存SToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            if (psTemplateFileName != "")
            {
                string sExtension = Path.GetExtension(psTemplateFileName).ToLower();
                if ((sExtension == ".wdt" && bDocument == false) || (sExtension == ".wdd" && bDocument == true))
                {
                    //複数ページ帳票？
                    if (gPageMax > 1 && bDocument == true)
                    {
                        SaveDocSelectDialog frm = new SaveDocSelectDialog();
                        if (frm.ShowDialog() == DialogResult.Cancel)
                        {
                            frm.Dispose();
                            return;
                        }
                        if (frm.SaveType == 1)//すべて保存
                        {
                            frm.Dispose();
                            CreateAllTemplateXML(psTemplateFileName);
                            return;
                        }
                    }
                    CreateTemplateXML(psTemplateFileName);

                }
                else
                {
                    名前を付けて保存AToolStripMenuItem_Click(sender, e);
                    return;
                }

            }
            else
            {
                名前を付けて保存AToolStripMenuItem_Click(sender, e);
                return;
            }
        }

        /// <summary>
        /// Writes the open template or document under a name chosen in a dialog, then makes that
        /// file the current one.
        /// </summary>
        private void 名前を付けて保存AToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            SaveFileDialog sfd;
            //複数ページ帳票？
            if (gPageMax > 1 && bDocument == true)
            {
                SaveDocSelectDialog frm = new SaveDocSelectDialog();
                if (frm.ShowDialog() == DialogResult.Cancel)
                {
                    frm.Dispose();
                    return;
                }
                if (frm.SaveType == 1)//すべて保存
                {
                    frm.Dispose();
                    CreateAllTemplateXML(psTemplateFileName);
                    return;
                }
            }

            sfd = new SaveFileDialog();

            // The filter and title follow bDocument, so a template is offered as .wdt and a
            // document as .wdd.
            if (bDocument == false)
            {
                //ダイアログのフィルタを設定
                sfd.Filter = "WDTファイル(*.wdt)|*.wdt";
                sfd.Title = "テンプレートファイルの保存";

            }
            else
            {
                sfd.Filter = "WDDファイル(*.wdd)|*.wdd";
                sfd.Title = "帳票ファイルの保存";
            }
            sfd.RestoreDirectory = true;
            // With AddExtension, a name typed without an extension gets the filter's extension, so
            // the overwrite check later finds ".wdt" or ".wdd".
            sfd.AddExtension = true;
            if (psTemplateFileName != "")
            {
                // Only the file name part of the current file is proposed.
                sfd.FileName = Path.GetFileName(psTemplateFileName);
            }
            if (sfd.ShowDialog() == DialogResult.OK)
            {
                CreateTemplateXML(sfd.FileName);
                // Updated after the write, so later overwrite saves go to the new file.
                this.psTemplateFileName = sfd.FileName;

                string sFileName = psTemplateFileName.Substring(psTemplateFileName.LastIndexOf("\\") + 1);
                // The document title repeats the patient number shown when the document was
                // opened.
                if (bDocument == false)
                {
                    this.Text = sTitle + " [" + sFileName + "]";
                }
                else
                {
                    this.Text = sTitle + " [帳票編集：" + sFileName + "][患者番号：" + sPTID + "]";
                }


            }
        }

        /// <summary>
        /// prtSets is shared by the page setup dialog and the print dialog's document. Cancelling
        /// leaves it unchanged, and OK copies the new settings back into both.
        /// </summary>
        private void ページ設定ToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            pageSetupDialog1.PrinterSettings = prtSets;
            if (pageSetupDialog1.ShowDialog() == DialogResult.OK)
            {
                prtSets = pageSetupDialog1.PrinterSettings;
                printDialog1.Document.PrinterSettings = prtSets;
            }
        }

        /// <summary>
        /// Prints every page or a chosen range. Nothing happens without a background image.
        /// </summary>
        private void 印刷PToolStripMenuItem1_Click(object sender, System.EventArgs e)
        {
            if (pictureBox1.Image == null)
            {
                return;
            }
            try
            {
                // Pages differ only when there is more than one page. The page being edited is
                // stored first, so its latest contents are part of what gets printed.
                if (gPageMax != gPageMin)
                {
                    SavePageContents(gPageNow);
                }

                printDialog1.PrinterSettings = prtSets;
                printDialog1.Document = pd;
                // Printed from Mono's preview, pd still has the preview's controller in a status dialog.
                if (pd.PrintController is PrintControllerWithStatusDialog && pd.PrintController.IsPreview)
                {
                    pd.PrintController = new StandardPrintController();
                }
                // The document takes both the shared printer settings and the page settings from
                // the page setup dialog.
                printDialog1.Document.PrinterSettings = prtSets;
                printDialog1.Document.DefaultPageSettings = pageSetupDialog1.PageSettings;


                // The dialog always opens on all pages with one copy. The range boxes are
                // prefilled with gPageMin to gPageMax, and a range may be chosen.
                printDialog1.PrinterSettings.PrintRange = System.Drawing.Printing.PrintRange.AllPages;
                printDialog1.PrinterSettings.MinimumPage = 1;
                printDialog1.PrinterSettings.FromPage = this.gPageMin;
                printDialog1.PrinterSettings.ToPage = this.gPageMax;
                printDialog1.AllowSomePages = true;
                printDialog1.PrinterSettings.Copies = 1;
                if (printDialog1.ShowDialog() == DialogResult.OK)
                {
                    // Marks this run as real printing rather than preview.
                    gIsPrintPreview = false;
                    //1インチはハードマージン(プリンタにより差がある)
                    float iX = printDialog1.Document.DefaultPageSettings.HardMarginX;
                    float iY = printDialog1.Document.DefaultPageSettings.HardMarginY;

                    // The user's choices are kept in prtSets, so page setup and the next print
                    // start from them.
                    prtSets = printDialog1.PrinterSettings;
                    printDialog1.Document.PrinterSettings = prtSets;

                    // With OriginAtMargins true, drawing coordinates start at the page margins
                    // rather than at the paper's corner.
                    printDialog1.Document.OriginAtMargins = true;



                    // Chooses the pages to print. All pages gives 1 to gPageMax. Some pages gives
                    // FromPage to ToPage, so choosing 2 to 3 sets now 2 and max 3. Any other range
                    // keeps 1 and 1, a single page.
                    gPrintPageMax = 1;
                    gPrintPageNow = 1;
                    if (prtSets.PrintRange == PrintRange.AllPages)
                    {
                        gPrintPageMax = this.gPageMax;

                    }
                    else if (prtSets.PrintRange == PrintRange.SomePages)
                    {
                        gPrintPageMax = prtSets.ToPage;
                        gPrintPageNow = prtSets.FromPage;
                    }
                    // Starts the print job on pd, whose page handlers read the page counters set
                    // above.
                    printDialog1.Document.Print();
                }
            }
            catch (Exception)
            {
                // Any exception from the dialogs or from Print ends here and is reported as no
                // printer being set up.
                MessageBox.Show("プリンタが設定されていないため印刷できません。", "印刷設定エラー");
                return;
            }
        }


        /// <summary>
        /// Toggles width priority. Switching it on also switches on the label text auto-size mode
        /// and shows it in the status bar, and switching it off clears both. Only one of width and
        /// height priority can be on at a time.
        /// </summary>
        private void 幅優先ToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            if (!gTextPriorWidth)
            {
                this.gTextPriorWidth = true;
                幅優先ToolStripMenuItem.Checked = true;
                this.gIsAutoResizeLabelTextAddMode = true;
                this.toolStripButtonAutoWidth.Checked = true;
                ラベルテキスト自動サイズ調整追加モードToolStripMenuItem.Checked = true;

                this.toolStripStatusLabel1.Text = "ラベルテキスト自動サイズ調整追加モード中(幅優先)";
                // Switching on turns off height priority, checkbox auto-placement, control
                // selection and block selection, so only one placing or selecting mode is active.
                if (gTextPriorHeight)
                {
                    this.gTextPriorHeight = false;
                    高さ優先ToolStripMenuItem.Checked = false;
                    this.toolStripButtonAutoHeight.Checked = false;
                }
                if (gIsAutoCheckBoxAddMode)
                {
                    this.gIsAutoCheckBoxAddMode = false;
                    チェックボックス自動配置モードToolStripMenuItem.Checked = false;
                    this.toolStripButtonAutoCheck.Checked = false;
                }
                if (gIsControlSelectMode)
                {
                    this.gIsControlSelectMode = false;
                    this.toolStripButtonControlArea.Checked = false;
                    コントロールの選択ToolStripMenuItem.Checked = false;
                    pictureBox1.Cursor = Cursors.Default;
                }
                // The block mode check comes last, so its return skips nothing.
                if (gIsControlBlockMode)
                {
                    this.gIsControlBlockMode = false;
                    this.toolStripButtonControlBlock.Checked = false;
                    pictureBox1.Cursor = Cursors.Default;
                    return;
                }
            }
            else
            {
                this.gTextPriorWidth = false;
                this.toolStripButtonAutoWidth.Checked = false;
                幅優先ToolStripMenuItem.Checked = false;
                this.gIsAutoResizeLabelTextAddMode = false;
                ラベルテキスト自動サイズ調整追加モードToolStripMenuItem.Checked = false;
                this.toolStripStatusLabel1.Text = "";
            }
        }

        /// <summary>
        /// Toggles height priority. It mirrors width priority: switching it on also switches on the
        /// label text auto-size mode, and switching it off clears that mode.
        /// </summary>
        private void 高さ優先ToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            if (!gTextPriorHeight)
            {
                this.gTextPriorHeight = true;
                高さ優先ToolStripMenuItem.Checked = true;
                this.toolStripButtonAutoHeight.Checked = true;
                this.gIsAutoResizeLabelTextAddMode = true;
                ラベルテキスト自動サイズ調整追加モードToolStripMenuItem.Checked = true;

                this.toolStripStatusLabel1.Text = "ラベルテキスト自動サイズ調整追加モード中(高さ優先)";

                // Turns off width priority so that only one priority is set.
                if (gTextPriorWidth)
                {
                    this.gTextPriorWidth = false;
                    幅優先ToolStripMenuItem.Checked = false;
                    this.toolStripButtonAutoWidth.Checked = false;
                }
                if (gIsAutoCheckBoxAddMode)
                {
                    this.gIsAutoCheckBoxAddMode = false;
                    チェックボックス自動配置モードToolStripMenuItem.Checked = false;
                    this.toolStripButtonAutoCheck.Checked = false;
                }
                if (gIsControlSelectMode)
                {
                    this.gIsControlSelectMode = false;
                    this.toolStripButtonControlArea.Checked = false;
                    コントロールの選択ToolStripMenuItem.Checked = false;
                    pictureBox1.Cursor = Cursors.Default;
                }
                if (gIsControlBlockMode)
                {
                    this.gIsControlBlockMode = false;
                    this.toolStripButtonControlBlock.Checked = false;
                    pictureBox1.Cursor = Cursors.Default;
                    return;
                }
            }
            else
            {
                this.gTextPriorHeight = false;
                高さ優先ToolStripMenuItem.Checked = false;
                this.toolStripButtonAutoHeight.Checked = false;
                this.gIsAutoResizeLabelTextAddMode = false;
                ラベルテキスト自動サイズ調整追加モードToolStripMenuItem.Checked = false;
                this.toolStripStatusLabel1.Text = "";
            }
        }

        /// <summary>
        /// Toggles checkbox auto-placement, with its own status message.
        /// </summary>
        private void チェックボックス自動配置モードToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            if (!gIsAutoCheckBoxAddMode)
            {
                this.gIsAutoCheckBoxAddMode = true;
                チェックボックス自動配置モードToolStripMenuItem.Checked = true;
                this.toolStripButtonAutoCheck.Checked = true;
                this.toolStripStatusLabel1.Text = MSG_AUTO_CHECKBOX_ADD_MODE;

                // Switching on drops the label text auto-size mode together with both of its
                // priorities and their menu items and buttons.
                if (gIsAutoResizeLabelTextAddMode)
                {
                    this.gIsAutoResizeLabelTextAddMode = false;
                    this.gTextPriorWidth = false;
                    this.gTextPriorHeight = false;
                    幅優先ToolStripMenuItem.Checked = false;
                    this.toolStripButtonAutoWidth.Checked = false;
                    高さ優先ToolStripMenuItem.Checked = false;
                    this.toolStripButtonAutoHeight.Checked = false;
                    ラベルテキスト自動サイズ調整追加モードToolStripMenuItem.Checked = false;
                }
                if (gIsControlSelectMode)
                {
                    this.gIsControlSelectMode = false;
                    this.toolStripButtonControlArea.Checked = false;
                    コントロールの選択ToolStripMenuItem.Checked = false;
                    pictureBox1.Cursor = Cursors.Default;
                }
                if (gIsControlBlockMode)
                {
                    this.gIsControlBlockMode = false;
                    this.toolStripButtonControlBlock.Checked = false;
                    pictureBox1.Cursor = Cursors.Default;
                    return;
                }
            }
            else
            {
                this.gIsAutoCheckBoxAddMode = false;
                幅優先ToolStripMenuItem.Checked = false;
                this.toolStripButtonAutoWidth.Checked = false;
                高さ優先ToolStripMenuItem.Checked = false;
                this.toolStripButtonAutoHeight.Checked = false;
                チェックボックス自動配置モードToolStripMenuItem.Checked = false;
                this.toolStripButtonAutoCheck.Checked = false;
                this.toolStripStatusLabel1.Text = "";
            }
        }

        /// <summary>
        /// Toggles control selection. While it is on, the picture box shows a cross cursor for
        /// dragging a selection area.
        /// </summary>
        private void コントロールの選択ToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            if (!gIsControlSelectMode)
            {
                this.gIsControlSelectMode = true;
                this.toolStripButtonControlArea.Checked = true;
                コントロールの選択ToolStripMenuItem.Checked = true;
                this.toolStripStatusLabel1.Text = MSG_CONTROL_SELECT_MODE;
                pictureBox1.Cursor = Cursors.Cross;

                // Switching on turns off the other three modes, and the label text mode drops both
                // priorities.
                if (gIsAutoResizeLabelTextAddMode)
                {
                    this.gIsAutoResizeLabelTextAddMode = false;
                    this.gTextPriorWidth = false;
                    this.gTextPriorHeight = false;
                    幅優先ToolStripMenuItem.Checked = false;
                    this.toolStripButtonAutoWidth.Checked = false;
                    高さ優先ToolStripMenuItem.Checked = false;
                    this.toolStripButtonAutoHeight.Checked = false;
                    ラベルテキスト自動サイズ調整追加モードToolStripMenuItem.Checked = false;
                }
                if (gIsAutoCheckBoxAddMode)
                {
                    this.gIsAutoCheckBoxAddMode = false;
                    チェックボックス自動配置モードToolStripMenuItem.Checked = false;
                    this.toolStripButtonAutoCheck.Checked = false;
                }
                if (gIsControlBlockMode)
                {
                    this.gIsControlBlockMode = false;
                    this.toolStripButtonControlBlock.Checked = false;
                    return;
                }
            }
            else
            {
                this.gIsControlSelectMode = false;
                this.toolStripButtonControlArea.Checked = false;
                コントロールの選択ToolStripMenuItem.Checked = false;
                pictureBox1.Cursor = Cursors.Default;
                this.toolStripStatusLabel1.Text = "";
            }
        }

        /// <summary>
        /// Toggles block selection. It has only a toolbar button, no menu item, and uses a cross
        /// cursor like control selection.
        /// </summary>
        private void toolStripButtonControlBlock_Click(object sender, System.EventArgs e)
        {
            if (!gIsControlBlockMode)
            {
                this.gIsControlBlockMode = true;
                this.toolStripButtonControlBlock.Checked = true;
                this.toolStripStatusLabel1.Text = MSG_CONTROL_BLOCK_MODE;
                pictureBox1.Cursor = Cursors.Cross;

                // Switching on turns off the other three modes. Control selection's cursor is not
                // reset here because the cross cursor is set again above.
                if (gIsAutoResizeLabelTextAddMode)
                {
                    this.gIsAutoResizeLabelTextAddMode = false;
                    this.gTextPriorWidth = false;
                    this.gTextPriorHeight = false;
                    幅優先ToolStripMenuItem.Checked = false;
                    this.toolStripButtonAutoWidth.Checked = false;
                    高さ優先ToolStripMenuItem.Checked = false;
                    this.toolStripButtonAutoHeight.Checked = false;
                    ラベルテキスト自動サイズ調整追加モードToolStripMenuItem.Checked = false;
                }
                if (gIsAutoCheckBoxAddMode)
                {
                    this.gIsAutoCheckBoxAddMode = false;
                    チェックボックス自動配置モードToolStripMenuItem.Checked = false;
                    this.toolStripButtonAutoCheck.Checked = false;
                }
                if (gIsControlSelectMode)
                {
                    this.gIsControlSelectMode = false;
                    this.toolStripButtonControlArea.Checked = false;
                    コントロールの選択ToolStripMenuItem.Checked = false;
                    return;
                }
            }
            else
            {
                this.gIsControlBlockMode = false;
                this.toolStripButtonControlBlock.Checked = false;
                pictureBox1.Cursor = Cursors.Default;
                this.toolStripStatusLabel1.Text = "";
            }
        }

        /// <summary>
        /// Binds every label text on the picture box to the column names in the first row of a CSV
        /// file. The confirmation warns that this drops database associations and that the two
        /// cannot be used together; Cancel stops before any file is chosen.
        /// </summary>
        private void CSVファイルから項目の読込ToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            if (MessageBox.Show("一行目に項目名が記載されたCSVファイルを読み込んでください。\r\nCSVを読み込むとWOLF DBに関連付けられた設定は無効になります。\r\nCSVとWOLF DBの関連付けは同時に使用できませんのでご注意ください。", "BRILELIX", MessageBoxButtons.OKCancel) == DialogResult.Cancel)
            {
                return;
            }
            OpenFileDialog ofd = new OpenFileDialog();
            //ダイアログのフィルタを設定
            ofd.Filter = "CSVﾌｧｲﾙ(*.csv)|*.csv|ﾃｷｽﾄﾌｧｲﾙ(*.txt)|*.txt";
            ofd.Title = "CSVファイルを開く";
            ofd.RestoreDirectory = true;
            if (ofd.ShowDialog() == DialogResult.OK)
            {
                // csvParser returns null on any read failure. A file with no rows is reported
                // separately, and csvList is reset to null so other code does not see an empty
                // list as a CSV.
                csvList = csvParser(ofd.FileName);
                if (csvList == null)
                {
                    MessageBox.Show("ファイルの読込みに失敗しました。\r\nフォーマットが正しくないかファイルが存在しない可能性があります。", "CSV読込エラー");
                    return;
                }
                if (csvList.Count == 0)
                {
                    MessageBox.Show("項目が見つかりません。", "CSV読込エラー");
                    csvList = null;
                    return;
                }
                // The first row holds the item names, so a header "氏名,年齢" gives {"氏名","年齢"}. Each
                // label text loses its database binding, gets StringIndex -1 for no column chosen,
                // receives those names, and is redrawn in CSV mode.
                string[] data = (string[])csvList[0];
                for (int cnt = 0; cnt < pictureBox1.Controls.Count; cnt++)
                {
                    if (pictureBox1.Controls[cnt] is LabelText)
                    {
                        LabelText lt = (LabelText)pictureBox1.Controls[cnt];
                        lt.DataBind = "";
                        lt.StringIndex = -1;
                        lt.CsvList = data;
                        lt.CsvMode = true;
                        lt.Refresh();
                    }
                }
                // CSVモード時には関連付けメニューを表示しない
                関連付けKToolStripMenuItem.Visible = false;
                toolStripMenuItem2.Visible = false;
            }
        }

        /// <summary>
        /// Reads a Shift_JIS comma-separated file into a list with one string array per row. An
        /// empty file gives an empty list, and any exception closes the parser and returns null
        /// instead of throwing.
        /// </summary>
        internal static IList csvParser(string csvFilename)
        {
            IList retList = new ArrayList();
            TextFieldParser parser = null;
            try
            {
                parser = new TextFieldParser(csvFilename, Encoding.GetEncoding("Shift_JIS"));
                parser.TextFieldType = FieldType.Delimited;
                parser.SetDelimiters(",");

                // Spaces are kept, so a field " a " stays " a ".
                parser.TrimWhiteSpace = false;

                // 最後の行まで繰り返し
                while (parser.EndOfData == false)
                {
                    // Each row becomes its own array, and rows may differ in length.
                    retList.Add(parser.ReadFields());
                }
                // 後始末
                parser.Close();
                return retList;
            }
            catch (Exception)
            {
                if (parser != null)
                {
                    parser.Close();
                }
                return null;
            }
        }

        private void Form1_KeyUp(object sender, KeyEventArgs e)
        {

        }

        /// <summary>
        /// The Paint event fires after PictureBox has drawn its image. Clearing to white here hides
        /// the background, while the child controls paint themselves and stay visible.
        /// </summary>
        private void pictureBox1_Paint(object sender, PaintEventArgs e)
        {
            if (gIsHideImage)
            {
                e.Graphics.Clear(Color.White);
            }
        }

        /// <summary>
        /// While a check, select or block drag is active, moves the drag rectangle to follow the
        /// mouse. Reversible lines invert the screen, so drawing the same rectangle a second time
        /// erases it. The old rectangle from pStart to pEnd is erased, a new one to the mouse is
        /// drawn, and pEnd is updated.
        /// </summary>
        private void pictureBox1_MouseMove(object sender, MouseEventArgs e)
        {
            if (bCheckMode)
            {
                // Equal points are treated as nothing drawn yet, so the erase is skipped.
                if (pStart != pEnd)
                {
                    // DrawReversibleLine works in screen coordinates, so both corners are
                    // converted from picture box coordinates.
                    Point pStartScreen = pictureBox1.PointToScreen(pStart);
                    Point pEndScreen = pictureBox1.PointToScreen(pEnd);

                    ControlPaint.DrawReversibleLine(new Point(pStartScreen.X, pStartScreen.Y), new Point(pEndScreen.X, pStartScreen.Y), Color.White);
                    ControlPaint.DrawReversibleLine(new Point(pStartScreen.X, pEndScreen.Y), new Point(pStartScreen.X, pStartScreen.Y), Color.White);
                    ControlPaint.DrawReversibleLine(new Point(pEndScreen.X, pStartScreen.Y), new Point(pEndScreen.X, pEndScreen.Y), Color.White);
                    ControlPaint.DrawReversibleLine(new Point(pStartScreen.X, pEndScreen.Y), new Point(pEndScreen.X, pEndScreen.Y), Color.White);
                }
                //標線を引く
                Graphics g = pictureBox1.CreateGraphics();
                Pen myPen = new Pen(Color.Black, 1);
                Point pStartScreen2 = pictureBox1.PointToScreen(pStart);
                Point pEndScreen2 = pictureBox1.PointToScreen(e.Location);

                // Draws the four edges of the new rectangle. With pStart (10,10) and the mouse at
                // (60,45), these are the top and bottom edges from x 10 to 60 and the sides from y
                // 10 to 45.
                ControlPaint.DrawReversibleLine(new Point(pStartScreen2.X, pStartScreen2.Y), new Point(pEndScreen2.X, pStartScreen2.Y), Color.White);
                ControlPaint.DrawReversibleLine(new Point(pStartScreen2.X, pEndScreen2.Y), new Point(pStartScreen2.X, pStartScreen2.Y), Color.White);
                ControlPaint.DrawReversibleLine(new Point(pEndScreen2.X, pStartScreen2.Y), new Point(pEndScreen2.X, pEndScreen2.Y), Color.White);
                ControlPaint.DrawReversibleLine(new Point(pStartScreen2.X, pEndScreen2.Y), new Point(pEndScreen2.X, pEndScreen2.Y), Color.White);
                myPen.Dispose();
                g.Dispose();

                // The next move erases this rectangle using pEnd.
                pEnd = e.Location;
                return;
            }
            // Select and block drags use the same rectangle drawing as the check drag.
            if (bSelectMode || bBlockMode)
            {
                if (pStart != pEnd)
                {
                    Point pStartScreen = pictureBox1.PointToScreen(pStart);
                    Point pEndScreen = pictureBox1.PointToScreen(pEnd);

                    ControlPaint.DrawReversibleLine(new Point(pStartScreen.X, pStartScreen.Y), new Point(pEndScreen.X, pStartScreen.Y), Color.White);
                    ControlPaint.DrawReversibleLine(new Point(pStartScreen.X, pEndScreen.Y), new Point(pStartScreen.X, pStartScreen.Y), Color.White);
                    ControlPaint.DrawReversibleLine(new Point(pEndScreen.X, pStartScreen.Y), new Point(pEndScreen.X, pEndScreen.Y), Color.White);
                    ControlPaint.DrawReversibleLine(new Point(pStartScreen.X, pEndScreen.Y), new Point(pEndScreen.X, pEndScreen.Y), Color.White);
                }
                //標線を引く
                Graphics g = pictureBox1.CreateGraphics();
                Pen myPen = new Pen(Color.Black, 1);
                Point pStartScreen2 = pictureBox1.PointToScreen(pStart);
                Point pEndScreen2 = pictureBox1.PointToScreen(e.Location);

                ControlPaint.DrawReversibleLine(new Point(pStartScreen2.X, pStartScreen2.Y), new Point(pEndScreen2.X, pStartScreen2.Y), Color.White);
                ControlPaint.DrawReversibleLine(new Point(pStartScreen2.X, pEndScreen2.Y), new Point(pStartScreen2.X, pStartScreen2.Y), Color.White);
                ControlPaint.DrawReversibleLine(new Point(pEndScreen2.X, pStartScreen2.Y), new Point(pEndScreen2.X, pEndScreen2.Y), Color.White);
                ControlPaint.DrawReversibleLine(new Point(pStartScreen2.X, pEndScreen2.Y), new Point(pEndScreen2.X, pEndScreen2.Y), Color.White);
                myPen.Dispose();
                g.Dispose();

                pEnd = e.Location;
                return;
            }
            // With no drag active, finds the first CustomCircle strictly under the mouse. A circle
            // at (100,100) with size 20 matches x and y from 101 to 119. That circle gets
            // TransparentControl(false), and the return means at most one circle is handled per
            // move.
            for (int loop = 0; loop < pictureBox1.Controls.Count; loop++)
            {
                if (pictureBox1.Controls[loop] is CustomCircle)
                {
                    CustomCircle c = (CustomCircle)pictureBox1.Controls[loop];
                    if (c.Location.X < e.X && c.Location.X + c.Width > e.X && c.Location.Y < e.Y && c.Location.Y + c.Height > e.Y)
                    {
                        c.TransparentControl(false);
                        return;
                    }
                }
            }
        }

    }
}
