/*
 * Saves the on-screen page as a template archive and loads templates and CSV data back onto the
 * screen. CreateTemplateXML builds an XML document from form-level fields, the page setup and each
 * supported control. It writes that XML and a page image into a Temp folder under the startup
 * path, and MakeZipFile packs both into the target file; CreateAllTemplateXML repeats this for
 * every page in gPageContents. On the way back, CheckCsv and ExtractZip unpack an archive into the
 * same Temp folder, and IsPathInFolder filters its entries. The Temp folder, csvList, csvDataList
 * and gPageContents carry state between these calls.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Text;
namespace WindowsApplication1
{
    public partial class Form1 : System.Windows.Forms.Form
    {
        // テンプレートファイルのを「.wdd」名称XMLへ保存する
        private void CreateTemplateXML(string sFileName, System.Collections.ICollection iControls, string sPatientID)
        {
            // 砂時計
            Cursor = System.Windows.Forms.Cursors.WaitCursor;

            // テンポラリフォルダの用意
            String sTempFolder = System.Windows.Forms.Application.StartupPath + "\\Temp";
            // The XML and the image are staged here before zipping, so the folder must exist
            // before either file is written; CheckCsv and ExtractZip reuse the same folder when
            // reading.
            if (System.IO.Directory.Exists(sTempFolder) == false)
            {
                System.IO.Directory.CreateDirectory(sTempFolder);
            }


            // A snapshot of the passed collection, so the loop below indexes a fixed list even if
            // the caller's collection is a live control collection.
            ArrayList controlList = new ArrayList(iControls);
            
            System.Xml.XmlDocument xDoc = new System.Xml.XmlDocument();

            // XML宣言を作成
            xDoc.AppendChild(xDoc.CreateXmlDeclaration("1.0", "Shift_JIS", null));
            // Element order under the root is BuildNumber, PatientID (document mode only),
            // ImageFile, PrintSetting, CsvList (template mode only), then one element per
            // supported control in collection order.
            System.Xml.XmlElement root = xDoc.CreateElement("WOLFDocumentToolTemplate");
            xDoc.AppendChild(root);

            System.Xml.XmlElement build = xDoc.CreateElement("BuildNumber");
            root.AppendChild(build);

            build.AppendChild(xDoc.CreateTextNode(gBuildNumber));

            // PatientID is written only when bDocument is set; in template mode the sPatientID
            // argument is ignored.
            if (bDocument)
            {
                System.Xml.XmlElement eld = xDoc.CreateElement("PatientID");
                root.AppendChild(eld);
                eld.AppendChild(xDoc.CreateTextNode(sPatientID));
            }



            System.Xml.XmlElement el2 = xDoc.CreateElement("ImageFile");
            root.AppendChild(el2);
            String sFile = "";
            String sWriteFile = "";       
            // Template mode names the image after the target file, while document mode keeps the
            // source image's own file name. Example for template mode: sFileName "C:\out\form.wdd"
            // gives "C:\out\form.bmp", the staged copy "<startup>\Temp\form.bmp", and the element
            // text "\form.bmp". sFileName must contain a '.', or LastIndexOf returns -1 and
            // Substring throws.
            if (!bDocument)
            {
                sFile = "";
                // xmlと拡張子を合わせる
                sFile = sFileName.Substring(0, sFileName.LastIndexOf('.')) + ".bmp";


                sWriteFile = sTempFolder + "\\" + System.IO.Path.GetFileName(sFile);
                // コピー元と同じだった時は、コピーしない
                if (sWriteFile != psImageFileName)
                {
                    // The copy overwrites any earlier staged image of the same name. The guard
                    // above compares path strings exactly, so the same file written with a
                    // different case or form is still copied onto itself.
                    System.IO.File.Copy(psImageFileName, sWriteFile, true);
                }
                // Only a leading backslash plus the bare file name is stored, so the XML does not
                // depend on the folder the archive is later unpacked into.
                sFile = "\\" + System.IO.Path.GetFileName(sFile);
            }
            else
            {
                // ドキュメントで出力した時は、DOCUMENTの絵を張り付ける
                sWriteFile = sTempFolder + "\\" + System.IO.Path.GetFileName(psImageFileName);

                // コピー元と同じだった時は、コピーしない
                if (psImageFileName != sWriteFile)
                {
                    System.IO.File.Copy(psImageFileName, sWriteFile, true);
                }

                // The zip step rebuilds the image path from sWriteFile, so that path and this
                // element text name the same file.
                sFile = "\\" + System.IO.Path.GetFileName(psImageFileName);
            }
            el2.AppendChild(xDoc.CreateTextNode(sFile));
            // Each view setting is stored with ToString() of the form field, in the current
            // culture's format; the reader must parse these values in the same way.
            System.Xml.XmlAttribute atr15 = xDoc.CreateAttribute("DPI");
            atr15.InnerText = giDpi.ToString();
            el2.Attributes.Append(atr15);
            System.Xml.XmlAttribute atr17 = xDoc.CreateAttribute("Width");
            atr17.InnerText = gViewImageSize.Width.ToString();
            el2.Attributes.Append(atr17);
            System.Xml.XmlAttribute atr18 = xDoc.CreateAttribute("Height");
            atr18.InnerText = gViewImageSize.Height.ToString();
            el2.Attributes.Append(atr18);
            System.Xml.XmlAttribute atr20 = xDoc.CreateAttribute("ViewMode");
            atr20.InnerText = giViewMode.ToString();
            el2.Attributes.Append(atr20);
            System.Xml.XmlAttribute atr22 = xDoc.CreateAttribute("HeightPercent");
            atr22.InnerText = gHeightPercent.ToString();
            el2.Attributes.Append(atr22);
            System.Xml.XmlAttribute atr23 = xDoc.CreateAttribute("WidthPercent");
            atr23.InnerText = gWidthPercent.ToString();
            el2.Attributes.Append(atr23);
            System.Xml.XmlAttribute atr24 = xDoc.CreateAttribute("FixedRate");
            atr24.InnerText = gFixedRate.ToString();
            el2.Attributes.Append(atr24);
            System.Xml.XmlAttribute atr25 = xDoc.CreateAttribute("TopPosition");
            atr25.InnerText = gTopPositionMm.ToString();
            el2.Attributes.Append(atr25);
            System.Xml.XmlAttribute atr26 = xDoc.CreateAttribute("LeftPosition");
            atr26.InnerText = gLeftPositionMm.ToString();
            el2.Attributes.Append(atr26);

            // 印刷設定
            System.Xml.XmlElement el3 = xDoc.CreateElement("PrintSetting");

            // The printer settings come from the page setup dialog's current PageSettings. The
            // four margins are System.Drawing.Printing.Margins values, in hundredths of an inch.
            System.Drawing.Printing.PageSettings pSet = pageSetupDialog1.PageSettings;

            System.Drawing.Printing.Margins oMargin = pSet.Margins;
            System.Xml.XmlAttribute At3top = xDoc.CreateAttribute("T");
            At3top.InnerText = oMargin.Top.ToString();
            el3.Attributes.Append(At3top);
            System.Xml.XmlAttribute At3bottom = xDoc.CreateAttribute("B");
            At3bottom.InnerText = oMargin.Bottom.ToString();
            el3.Attributes.Append(At3bottom);
            System.Xml.XmlAttribute At3Left = xDoc.CreateAttribute("L");
            At3Left.InnerText = oMargin.Left.ToString();
            el3.Attributes.Append(At3Left);
            System.Xml.XmlAttribute At3Right = xDoc.CreateAttribute("R");
            At3Right.InnerText = oMargin.Right.ToString();
            el3.Attributes.Append(At3Right);

            System.Xml.XmlAttribute pAt4 = xDoc.CreateAttribute("Landscape");
            // Landscape is written as "True" or "False", and PaperSize as the PaperKind enum name,
            // for example "A4", not as a number.
            pAt4.InnerText = pSet.Landscape.ToString();
            el3.Attributes.Append(pAt4);
            System.Xml.XmlAttribute pAt5 = xDoc.CreateAttribute("PaperSize");
            pAt5.InnerText = pSet.PaperSize.Kind.ToString(); // 用紙サイズ
            el3.Attributes.Append(pAt5);
            root.AppendChild(el3);

            // CSVファイル
            if (!bDocument)
            {   
                // Only csvList[0], taken as the row of column names, is written: one CsvItem per
                // column, in column order. CheckCsv reads these back into a one-row csvList. A
                // null or empty csvList writes no CsvList element.
                if (csvList != null && csvList.Count > 0)
                {
                    System.Xml.XmlElement cl_el = xDoc.CreateElement("CsvList");
                    root.AppendChild(cl_el);

                    String[] csvListRow = (String[])csvList[0];
                    for (int i = 0; i < csvListRow.Length; i++)
                    {
                        System.Xml.XmlElement ci_el = xDoc.CreateElement("CsvItem");
                        cl_el.AppendChild(ci_el);

                        ci_el.AppendChild(xDoc.CreateTextNode(csvListRow[i].ToString()));
                    }
                }
            }

            // Only LabelText, CustomCheckbox and CustomCircle controls are saved; any other
            // control in the collection produces no element.
            for (int i = 0; i < controlList.Count; i++)
            {
                if (controlList[i] is DocControlLib.LabelText)
                {
                    DocControlLib.LabelText Lt = (DocControlLib.LabelText)controlList[i];

                    System.Xml.XmlElement el = xDoc.CreateElement("LabelText");

                    System.Xml.XmlAttribute atr1 = xDoc.CreateAttribute("X");
                    atr1.InnerText = Lt.Left.ToString();
                    // At ZOOM_NORMAL the raw Left is stored; otherwise the value is replaced by
                    // the result of CalcZoom for the current zoom setting and ZOOM_NORMAL. The
                    // same rule is applied to Y, W and H for every control type.
                    if (iZoomSetting != ZOOM_NORMAL)
                    {
                        atr1.InnerText = CalcZoom(Lt.Left, iZoomSetting, ZOOM_NORMAL).ToString();
                    }
                    el.Attributes.Append(atr1);
                    System.Xml.XmlAttribute atr2 = xDoc.CreateAttribute("Y");
                    atr2.InnerText = Lt.Top.ToString();
                    if (iZoomSetting != ZOOM_NORMAL)
                    {
                        atr2.InnerText = CalcZoom(Lt.Top, iZoomSetting, ZOOM_NORMAL).ToString();
                    }
                    el.Attributes.Append(atr2);
                    System.Xml.XmlAttribute atr3 = xDoc.CreateAttribute("W");
                    atr3.InnerText = Lt.Width.ToString();
                    if (iZoomSetting != ZOOM_NORMAL)
                    {
                        atr3.InnerText = CalcZoom(Lt.Width, iZoomSetting, ZOOM_NORMAL).ToString();
                    }
                    el.Attributes.Append(atr3);
                    System.Xml.XmlAttribute atr4 = xDoc.CreateAttribute("H");
                    atr4.InnerText = Lt.Height.ToString();
                    if (iZoomSetting != ZOOM_NORMAL)
                    {
                        atr4.InnerText = CalcZoom(Lt.Height, iZoomSetting, ZOOM_NORMAL).ToString();
                    }
                    el.Attributes.Append(atr4);

                    System.Xml.XmlAttribute at5 = xDoc.CreateAttribute("Font");
                    at5.InnerText = Lt.FontName;
                    el.Attributes.Append(at5);
                    System.Xml.XmlAttribute at6 = xDoc.CreateAttribute("fSize");
                    at6.InnerText = Lt.FontSize.ToString();
                    el.Attributes.Append(at6);
                    System.Xml.XmlAttribute at7 = xDoc.CreateAttribute("fStyle");
                    at7.InnerText = Lt.FontStyle.ToString();
                    el.Attributes.Append(at7);
                    System.Xml.XmlAttribute at8 = xDoc.CreateAttribute("Design");
                    at8.InnerText = Lt.Design;
                    el.Attributes.Append(at8);
                    System.Xml.XmlAttribute at71 = xDoc.CreateAttribute("YokoPitchNormal");
                    at71.InnerText = Lt.YokoPitchNormal.ToString();
                    el.Attributes.Append(at71);
                    System.Xml.XmlAttribute at72 = xDoc.CreateAttribute("TatePitchNormal");
                    at72.InnerText = Lt.TatePitchNormal.ToString();
                    el.Attributes.Append(at72);
                    System.Xml.XmlAttribute at9 = xDoc.CreateAttribute("YokoPitch");
                    at9.InnerText = Lt.YokoPitch;
                    el.Attributes.Append(at9);
                    System.Xml.XmlAttribute at10 = xDoc.CreateAttribute("TatePitch");
                    at10.InnerText = Lt.TatePitch;
                    el.Attributes.Append(at10);
                    System.Xml.XmlAttribute at11 = xDoc.CreateAttribute("DisplayForm");
                    at11.InnerText = Lt.DisplayForm.ToString();
                    el.Attributes.Append(at11);
                    System.Xml.XmlAttribute at12 = xDoc.CreateAttribute("MojiInRegion");
                    at12.InnerText = Lt.MojiInRegion.ToString();
                    el.Attributes.Append(at12);
                    System.Xml.XmlAttribute at13 = xDoc.CreateAttribute("Digits");
                    at13.InnerText = Lt.Digits.ToString();
                    el.Attributes.Append(at13);
                    System.Xml.XmlAttribute at14 = xDoc.CreateAttribute("Comma");
                    at14.InnerText = Lt.Comma.ToString();
                    el.Attributes.Append(at14);
                    System.Xml.XmlAttribute at15 = xDoc.CreateAttribute("Currency");
                    at15.InnerText = Lt.Currency.ToString();
                    el.Attributes.Append(at15);
                    System.Xml.XmlAttribute at16 = xDoc.CreateAttribute("CurSign");
                    at16.InnerText = Lt.CurSign;
                    el.Attributes.Append(at16);
                    System.Xml.XmlAttribute at17 = xDoc.CreateAttribute("DateFormat");
                    at17.InnerText = Lt.DateFormat;
                    el.Attributes.Append(at17);
                    System.Xml.XmlAttribute at171 = xDoc.CreateAttribute("Today");
                    at171.InnerText = Lt.Today.ToString();
                    el.Attributes.Append(at171);
                    // Binding attributes are written only for a label with a non-empty, non-null
                    // DataBind. An unbound label saves no DataBind, Table, Field, Key, Convert,
                    // StringIndex or SetRight.
                    if (Lt.DataBind != "" && Lt.DataBind != null)
                    {
                        System.Xml.XmlAttribute at18 = xDoc.CreateAttribute("DataBind");
                        at18.InnerText = Lt.DataBind;
                        el.Attributes.Append(at18);
                        System.Xml.XmlAttribute at19 = xDoc.CreateAttribute("Table");

                        // In CSV mode the table is the fixed name "CSVItem" and the field is the
                        // DataBind text itself. Without CSV data the label's own TableName and
                        // FieldName are used.
                        if (csvList != null && csvList.Count > 0)
                        {
                            at19.InnerText = "CSVItem";
                        }
                        else
                        {
                            at19.InnerText = Lt.TableName;
                        }
                        el.Attributes.Append(at19);
                        System.Xml.XmlAttribute at20 = xDoc.CreateAttribute("Field");
                        if (csvList != null && csvList.Count > 0)
                        {
                            at20.InnerText = Lt.DataBind;
                        }
                        else
                        {
                            at20.InnerText = Lt.FieldName;
                        }

                        el.Attributes.Append(at20);
                        System.Xml.XmlAttribute at21 = xDoc.CreateAttribute("Key");
                        at21.InnerText = Lt.PrimaryKey;
                        el.Attributes.Append(at21);
                        System.Xml.XmlAttribute at22 = xDoc.CreateAttribute("Convert");
                        at22.InnerText = Lt.ConvertString;
                        el.Attributes.Append(at22);
                        // StringIndex is omitted when negative. ReadTemplateXML_CSV treats a
                        // non-negative index as "show one character of the value".
                        if (Lt.StringIndex >= 0)
                        {
                            System.Xml.XmlAttribute at23 = xDoc.CreateAttribute("StringIndex");
                            at23.InnerText = Lt.StringIndex.ToString();
                            el.Attributes.Append(at23);
                        }
                        System.Xml.XmlAttribute at4 = xDoc.CreateAttribute("SetRight");
                        at4.InnerText = Lt.SetRight.ToString();
                        el.Attributes.Append(at4);

                    }
                    System.Xml.XmlAttribute at20_2 = xDoc.CreateAttribute("Transparency");
                    at20_2.InnerText = Lt.Transparency.ToString();
                    el.Attributes.Append(at20_2);

                    System.Xml.XmlElement elMessage = xDoc.CreateElement("TextMessage");
                    // The label text goes into a child element rather than an attribute, so line
                    // breaks inside SText are kept as element content.
                    elMessage.AppendChild(xDoc.CreateTextNode(Lt.SText));

                    el.AppendChild(elMessage);

                    System.Xml.XmlAttribute at29 = xDoc.CreateAttribute("UnWrite");
                    at29.InnerText = Lt.UnWrite.ToString();
                    el.Attributes.Append(at29);

                    System.Xml.XmlAttribute at31 = xDoc.CreateAttribute("UnPrint");
                    at31.InnerText = Lt.UnPrint.ToString();
                    el.Attributes.Append(at31);

                    System.Xml.XmlAttribute at34 = xDoc.CreateAttribute("Relation");
                    at34.InnerText = Lt.Relation.ToString();
                    el.Attributes.Append(at34);

                    // コントロールの名称
                    // テンプレート画面で使用
                    System.Xml.XmlAttribute at35 = xDoc.CreateAttribute("Name");
                    // The control name is saved so the template screen can identify the control.
                    at35.InnerText = Lt.ControlName.ToString();
                    el.Attributes.Append(at35);

                    // プルダウンリストを保持する
                    if (Lt.DataBind == "" && Lt.DataCount > 0)
                    {
                        for (int iDataCount = 0; iDataCount < Lt.DataCount; iDataCount++)
                        {
                            // Empty entries are skipped, so on reload the list is shorter and the
                            // positions of the remaining items shift down.
                            if (Lt.GetDataAt(iDataCount) != "")
                            {
                                System.Xml.XmlElement el31 = xDoc.CreateElement("DataList");
                                el31.AppendChild(xDoc.CreateTextNode(Lt.GetDataAt(iDataCount)));
                                el.AppendChild(el31);
                            }
                        }
                    }

                    root.AppendChild(el);
                }
                else if (controlList[i] is DocControlLib.CustomCheckbox)
                {
                    DocControlLib.CustomCheckbox cc = (DocControlLib.CustomCheckbox)controlList[i];

                    System.Xml.XmlElement el41 = xDoc.CreateElement("CustomCheckbox");

                    System.Xml.XmlAttribute atx1 = xDoc.CreateAttribute("X");
                    atx1.InnerText = cc.Left.ToString();
                    if (iZoomSetting != ZOOM_NORMAL)
                    {
                        atx1.InnerText = CalcZoom(cc.Left, iZoomSetting, ZOOM_NORMAL).ToString();
                    }
                    el41.Attributes.Append(atx1);
                    System.Xml.XmlAttribute aty1 = xDoc.CreateAttribute("Y");
                    aty1.InnerText = cc.Top.ToString();
                    if (iZoomSetting != ZOOM_NORMAL)
                    {
                        aty1.InnerText = CalcZoom(cc.Top, iZoomSetting, ZOOM_NORMAL).ToString();
                    }
                    el41.Attributes.Append(aty1);
                    System.Xml.XmlAttribute atw1 = xDoc.CreateAttribute("W");
                    atw1.InnerText = cc.Width.ToString();
                    if (iZoomSetting != ZOOM_NORMAL)
                    {
                        atw1.InnerText = CalcZoom(cc.Width, iZoomSetting, ZOOM_NORMAL).ToString();
                    }
                    el41.Attributes.Append(atw1);
                    System.Xml.XmlAttribute ath1 = xDoc.CreateAttribute("H");
                    ath1.InnerText = cc.Height.ToString();
                    if (iZoomSetting != ZOOM_NORMAL)
                    {
                        ath1.InnerText = CalcZoom(cc.Height, iZoomSetting, ZOOM_NORMAL).ToString();
                    }
                    el41.Attributes.Append(ath1);
                    System.Xml.XmlAttribute atc1 = xDoc.CreateAttribute("Check");
                    atc1.InnerText = cc.Checked.ToString();
                    el41.Attributes.Append(atc1);
                    System.Xml.XmlAttribute ats1 = xDoc.CreateAttribute("Style");
                    ats1.InnerText = cc.CheckStyle.ToString();
                    el41.Attributes.Append(ats1);

                    System.Xml.XmlAttribute at31 = xDoc.CreateAttribute("UnPrint");
                    at31.InnerText = cc.UnPrint.ToString();
                    el41.Attributes.Append(at31);

                    //グループのチェックボックスの情報を持つ
                    System.Xml.XmlAttribute at32 = xDoc.CreateAttribute("Group");
                    // The checkbox's Grouping value and GroupName are both stored, so grouped
                    // checkboxes can be matched up again after loading.
                    at32.InnerText = cc.Grouping.ToString();
                    el41.Attributes.Append(at32);

                    System.Xml.XmlAttribute at33 = xDoc.CreateAttribute("GroupName");
                    at33.InnerText = cc.GroupName.ToString();
                    el41.Attributes.Append(at33);

                    // root(Document)に結合
                    root.AppendChild(el41);

                }
                else if (controlList[i] is DocControlLib.CustomCircle)
                {
                    DocControlLib.CustomCircle cc = (DocControlLib.CustomCircle)controlList[i];

                    System.Xml.XmlElement el41 = xDoc.CreateElement("CustomCircle");

                    System.Xml.XmlAttribute atx1 = xDoc.CreateAttribute("X");
                    atx1.InnerText = cc.Left.ToString();
                    if (iZoomSetting != ZOOM_NORMAL)
                    {
                        atx1.InnerText = CalcZoom(cc.Left, iZoomSetting, ZOOM_NORMAL).ToString();
                    }
                    el41.Attributes.Append(atx1);
                    System.Xml.XmlAttribute aty1 = xDoc.CreateAttribute("Y");
                    aty1.InnerText = cc.Top.ToString();
                    if (iZoomSetting != ZOOM_NORMAL)
                    {
                        aty1.InnerText = CalcZoom(cc.Top, iZoomSetting, ZOOM_NORMAL).ToString();
                    }
                    el41.Attributes.Append(aty1);
                    System.Xml.XmlAttribute atw1 = xDoc.CreateAttribute("W");
                    atw1.InnerText = cc.Width.ToString();
                    if (iZoomSetting != ZOOM_NORMAL)
                    {
                        atw1.InnerText = CalcZoom(cc.Width, iZoomSetting, ZOOM_NORMAL).ToString();
                    }
                    el41.Attributes.Append(atw1);
                    System.Xml.XmlAttribute ath1 = xDoc.CreateAttribute("H");
                    ath1.InnerText = cc.Height.ToString();
                    if (iZoomSetting != ZOOM_NORMAL)
                    {
                        ath1.InnerText = CalcZoom(cc.Height, iZoomSetting, ZOOM_NORMAL).ToString();
                    }
                    el41.Attributes.Append(ath1);
                    System.Xml.XmlAttribute atc1 = xDoc.CreateAttribute("Check");
                    atc1.InnerText = cc.Checked.ToString();
                    el41.Attributes.Append(atc1);
                    // For circles the extra attribute is the line thickness, stored under the name
                    // "Size"; the Group and GroupName attributes follow the same format as for
                    // checkboxes.
                    System.Xml.XmlAttribute at32 = xDoc.CreateAttribute("Size");
                    at32.InnerText = cc.LineSize.ToString();
                    el41.Attributes.Append(at32);
                    System.Xml.XmlAttribute at31 = xDoc.CreateAttribute("UnPrint");
                    at31.InnerText = cc.UnPrint.ToString();
                    el41.Attributes.Append(at31);


                    //グループのチェックボックスの情報を持つ
                    System.Xml.XmlAttribute at33 = xDoc.CreateAttribute("Group");
                    at33.InnerText = cc.Grouping.ToString();
                    el41.Attributes.Append(at33);
                    System.Xml.XmlAttribute at34 = xDoc.CreateAttribute("GroupName");
                    at34.InnerText = cc.GroupName.ToString();
                    el41.Attributes.Append(at34);

                    // root(Document)に結合
                    root.AppendChild(el41);


                }
            }

            // ZIPファイルの作成
            try
            {
                // The old target is removed before anything is written. If saving the XML or
                // zipping fails afterwards, the previous archive is already gone.
                if (System.IO.File.Exists(sFileName))
                {
                    System.IO.File.Delete(sFileName);
                }


                // The XML takes the target's base name with ".xml" and is staged in Temp. Example:
                // "C:\out\form.wdd" gives "<startup>\Temp\form.xml". The image path is rebuilt
                // from sWriteFile so that it points at the copy made above.
                String sTempXmlFileName = sFileName.Substring(0, sFileName.LastIndexOf('.')) + ".xml";
                sTempXmlFileName = sTempFolder + "\\" + System.IO.Path.GetFileName(sTempXmlFileName);
                string sTempBMPFile = sTempFolder + "\\" + System.IO.Path.GetFileName(sWriteFile);

                xDoc.Save(sTempXmlFileName);

                // MakeZipFile reports its own errors and does not rethrow, so this method cannot
                // tell whether the archive was created.
                MakeZipFile(sFileName, sTempFolder, sTempXmlFileName, sTempBMPFile);
            }
            catch (System.Xml.XmlException ex)
            {
                // Only XmlException is caught here. Other exceptions, such as I/O errors from Save
                // or Delete, go to the caller after the finally block restores the cursor.
                System.Windows.Forms.MessageBox.Show("ファイルの読込に失敗しました。", "XML読込エラー");
            }
            finally
            {

                Cursor = System.Windows.Forms.Cursors.Default;
            }
        }

        /// <summary>
        /// Packs the staged XML and image into sFileName and shows any exception in a message box
        /// instead of throwing it. The archive is a standard zip, so both staged files must exist
        /// before this method is called.
        /// </summary>
        private void MakeZipFile(string sFileName, string sTempFolder, String sTempXMLFilem, String sTempBMPFile)
        {
            try
            {

                #region ファイル圧縮
                // Entry names are encoded in Shift_JIS, the same encoding ExtractZip uses when
                // reading, so non-ASCII file names come back unchanged. Level9 selects the
                // strongest DEFLATE compression.
                using (Ionic.Zip.ZipFile myZip = new Ionic.Zip.ZipFile(System.Text.Encoding.GetEncoding("shift_jis")))
                {
                    myZip.CompressionLevel = Ionic.Zlib.CompressionLevel.Level9;

                    // The empty directory argument puts both files at the archive root. ExtractZip
                    // relies on this when it joins the Temp folder and the entry name.
                    myZip.AddFile(sTempXMLFilem, "");
                    myZip.AddFile(sTempBMPFile, "");

                    if (System.IO.File.Exists(sFileName))
                    {
                        System.IO.File.Delete(sFileName);
                    }
                    myZip.Save(sFileName);
                }

                #endregion
            }
            catch (System.Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(ex.Message, "ZIP作成失敗");
            }
        }
        /// <summary>
        /// Unpacks sZipFile into sTempFolder and returns the full path of the extracted XML file.
        /// It returns "" when no entry ends up counted as XML or when extraction fails, after
        /// telling the user with a message box. CheckCsv treats "" as "not a template".
        /// </summary>
        private String ExtractZip(string sZipFile, string sTempFolder)
        {
            string sXmlFileName = "";
            try
            {
                #region ファイル解凍
                using (Ionic.Zip.ZipFile myZip = Ionic.Zip.ZipFile.Read(sZipFile, new Ionic.Zip.ReadOptions { Encoding = System.Text.Encoding.GetEncoding("shift_jis") }))
                {
                    try
                    {
                        // Overwriting is allowed because the Temp folder is shared and normally
                        // still holds files from earlier saves or loads.
                        myZip.ExtractExistingFile = Ionic.Zip.ExtractExistingFileAction.OverwriteSilently;

                        foreach (Ionic.Zip.ZipEntry zEntry in myZip)
                        {
                            // テンポラリフォルダの外を指すエントリは展開しない
                            if (!IsPathInFolder(sTempFolder, sTempFolder + "\\" + zEntry.FileName))
                            {
                                continue;
                            }

                            // Any entry whose name contains ".xml" after its first character is
                            // counted. When several match, the last one in archive order becomes
                            // the returned file.
                            if (zEntry.FileName.LastIndexOf(".xml") > 0)
                            {
                                sXmlFileName = sTempFolder + "\\" + zEntry.FileName;
                            }

                            //-----------ZIPファイルの解凍できないバグ-----------
                            // 置き換えを行う前に、テンポラリのフォルダ化にファイルを削除しておく
                            if (System.IO.File.Exists(sTempFolder + "\\" + zEntry.FileName) == true)
                            {
                                System.IO.File.Delete(sTempFolder + "\\" + zEntry.FileName);
                            }

                            // Extract rebuilds the entry's stored path under sTempFolder. Entries
                            // written by MakeZipFile have no directory part, so they land directly
                            // in Temp.
                            zEntry.Extract(sTempFolder);
                        }
                    }
                    catch { }
                }

                if (sXmlFileName == "")
                {
                    System.Windows.Forms.MessageBox.Show("テンプレートファイルではありません");
                }

                #endregion
            }
            catch (System.Exception ex)
            {
                System.Windows.Forms.MessageBox.Show("解凍に失敗しました。圧縮形式でないか、テンプレートファイルではありません\r\n" + ex.Message);
            }

            return sXmlFileName; 
        }

        /// <summary>
        /// Returns true only when sPath resolves to a location strictly inside sFolder. GetFullPath
        /// collapses "." and ".." segments first. The trailing separator on the base stops a
        /// sibling such as "Temp2" from matching "Temp". The comparison ignores case, matching
        /// Windows file names, and any path error gives false.
        /// </summary>
        private static bool IsPathInFolder(string sFolder, string sPath)
        {
            try
            {
                string sBase = System.IO.Path.GetFullPath(sFolder).TrimEnd('\\', '/') + System.IO.Path.DirectorySeparatorChar;
                string sFull = System.IO.Path.GetFullPath(sPath);
                return sFull.StartsWith(sBase, StringComparison.OrdinalIgnoreCase);
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Returns false both for a file that is not a zip and for any exception thrown while
        /// checking, such as a missing file.
        /// </summary>
        private bool CheckZip(string sZipFile)
        {
            bool bResult =false;
            try
            {
                bResult = Ionic.Zip.ZipFile.IsZipFile(sZipFile);

            }
            catch
            {
            }
            return bResult;
        }

        // 病名ドキュメント用 保存
        private void CreateAllTemplateXML(string sFileName)
        {
            System.Windows.Forms.FolderBrowserDialog folderBrowserDialog = new System.Windows.Forms.FolderBrowserDialog();
            folderBrowserDialog.Description = "帳票ファイルを保存するフォルダを選択してください。";

            if (System.Windows.Forms.DialogResult.OK == folderBrowserDialog.ShowDialog())
            {
                // ファイルの保存場所
                 #region チェック

                    String sGetPath =folderBrowserDialog.SelectedPath + "\\";
                    String sBareFileName;
                    sBareFileName = sFileName;
                    
                        // Only the bare file name is kept from sFileName, so every page is written
                        // into the chosen folder whatever path the name came with.
                        int idx = sBareFileName.LastIndexOfAny(new char[] { '\\', '/' });
                        if (idx >= 0)
                        {
                            sBareFileName = sBareFileName.Substring(idx + 1);
                        }
                   

                #endregion



                for (int i = 0; i < gPageContents.Count; i++)
                {

                    String fileName = "";
                    if (sPTIDs != null)
                    {
                        // The name keeps everything up to and including the last '-' and then adds
                        // the page's ID. Example: "form-A.wdd" with ID "123" gives "form-123".
                        // With no '-', LastIndexOf gives -1, the +1 makes it 0, and the name is
                        // the ID alone.
                        fileName = sBareFileName.Substring(0, sBareFileName.LastIndexOf("-") + 1) + sPTIDs[i];
                    }
                    else if (csvDataList != null)
                    {
                        // The last four characters, taken to be the extension, are removed and the
                        // 1-based page number is appended. Example: "form.wdd" gives "form-1",
                        // "form-2" and so on.
                        fileName = sBareFileName.Substring(0, sBareFileName.Length - 4) + "-" + (i + 1).ToString();
                    }

                    fileName += ".wdd";
                    // テンプレートファイルのを「.wdd」名称XMLへ保存する
                    CreateTemplateXML(sGetPath + fileName, (ICollection)gPageContents[i], sPTIDs != null ? sPTIDs[i] : sPTID);
                }
                System.Windows.Forms.MessageBox.Show("保存しました","BRILELIX");
            }
        }

        // テンプレートファイルを読込む
        // 拡張子「.wdd」名称XMLから作成する
        private void ReadTemplateXML(string sFileName)
        {
            // Loads a template with no lock and an empty patient ID, through the string overload.
            ReadTemplateXML(sFileName, false, "");
        }

        // 指定患者の病名の情報でコントロールを画面にセットする
        private void ReadTemplateXML(string sFileName, bool Lock, string[] PTIDs)
        {
            // 複数ページある時の情報を削除
            gPageContents.Clear();

            // The first ID loads the template itself onto the screen. PTIDs must not be empty, or
            // indexing [0] throws.
            ReadTemplateXML(sFileName, Lock, PTIDs[0]);

            // 次ページ以降の分を取得
            if (1 < PTIDs.Length)
            {
                // For a multi-ID load, ReadTemplateXMLControlValues is called once for each entry
                // of PTIDs, in array order.
                foreach (String pt in PTIDs)
                {
                    ReadTemplateXMLControlValues(sFileName, Lock, pt);
                }
            }            

            // Relations between labels are applied only after all IDs have been read.
            ReflectRelationAllLabelText();
            
        }

        // CSVからのデータでコントロールを画面にセットする
        private void ReadTemplateXML_CSV(string sFileName, string sCsvFileName, bool Lock)
        {
            // Clears earlier pages, loads the template layout, and then parses the CSV file. Row 0
            // of csvDataList holds the column names and rows 1 and up hold the data.
            gPageContents.Clear();

            ReadTemplateXML(sFileName, Lock, "");

            csvDataList = csvParser(sCsvFileName);

            // A CSV with no rows at all stops the load after the message. The template layout
            // loaded above stays on screen.
            if (csvDataList.Count == 0)
            {
                System.Windows.Forms.MessageBox.Show("項目が見つかりません。", "CSV読込エラー");
                return;
            }

            // Each data row, starting at row 1, is read by ReadTemplateCSVControlValues as a
            // separate page; the header row 0 is skipped. A file with only a header therefore adds
            // no pages.
            for (int i = 1; i < csvDataList.Count; i++)
            {
                ReadTemplateCSVControlValues(sFileName, Lock, i);
            }

            // 2行目以上があるとき
            if (csvDataList.Count > 1)
            {
                string[] csvListRow = (string[])csvDataList[0];
                // Only labels placed directly in pictureBox1 are filled. Each label's FieldName is
                // compared with the column names in order, and the first matching column wins.
                for (int iControlsCount = 0; iControlsCount < pictureBox1.Controls.Count; iControlsCount++)
                {
                    if (pictureBox1.Controls[iControlsCount] is DocControlLib.LabelText)
                    {
                        DocControlLib.LabelText Lt = (DocControlLib.LabelText)pictureBox1.Controls[iControlsCount];

                        for (int i = 0; i < csvListRow.Length; i++)
                        {
                            // CSV読込ではバインド文字列は項目名
                            if (Lt.FieldName == csvListRow[i])
                            {
                                // The page shown on screen always takes its values from the first
                                // data row, row 1.
                                // A row with fewer fields than the header leaves the missing ones empty.
                                string[] csvDataRow1 = (String[])csvDataList[1];
                                Lt.SText = i < csvDataRow1.Length ? csvDataRow1[i] : "";
                                Lt.CsvMode = true;
                                // With a non-negative StringIndex the label shows a single
                                // character. Example: value "12345" with StringIndex 1 gives "2",
                                // counting from the left, or "4" with SetRight, where 5 - 1 - 1 =
                                // 3 counts from the right. A value no longer than StringIndex
                                // becomes "".
                                if (Lt.StringIndex >= 0)
                                {
                                    if (Lt.SText.Length > Lt.StringIndex)
                                    {

                                        if (Lt.SetRight)
                                        {  //表決まりの位置がずれる場合はこっちをonにする
                                            Lt.SText = Lt.SText.Substring(Lt.SText.Length - 1 - Lt.StringIndex, 1);
                                        }
                                        else
                                        {
                                            Lt.SText = Lt.SText.Substring(Lt.StringIndex, 1);
                                        }
                                    }
                                    else
                                    {
                                        Lt.SText = "";
                                    }
                                }
                                break;
                            }
                        }
                    }

                }
            }

            // Relations between labels are applied last, so they see the CSV values written above.
            ReflectRelationAllLabelText();
        }

        /// <summary>
        /// Returns true when the given template, zipped or plain XML, holds a CsvList element. In
        /// that case csvList is rebuilt with one row: the column names. Any exception on the way
        /// makes the result false.
        /// </summary>
        private bool CheckCsv(string sFileName)
        {
            bool bResult = false;

            try
            {
                System.Xml.XmlDocument xDoc = new System.Xml.XmlDocument();
                // With no resolver, loading does not fetch external DTDs or entities that the XML
                // refers to.
                xDoc.XmlResolver = null;

                // テンポラリフォルダの用意
                String sTempFolder = System.Windows.Forms.Application.StartupPath + "\\Temp";
                if (System.IO.Directory.Exists(sTempFolder) == false)
                {
                    System.IO.Directory.CreateDirectory(sTempFolder);
                }

                #region ファイル解凍

                if (CheckZip(sFileName) == true)
                {
                    //------------解凍の問題------------
                    // コピーしたファイルを指定していないので正しく解凍されていなかった
                    String sTempZip = sTempFolder + "\\" + System.IO.Path.GetFileName(sFileName);
                    // The archive is copied into Temp first and extracted from there. The
                    // overwrite flag replaces an earlier copy of the same name.
                    System.IO.File.Copy(sFileName, sTempZip, true);

                    String sResult = ExtractZip(sTempZip, sTempFolder);
                    if (sResult == "")
                    {
                        // An archive without an XML entry returns here, before the Temp copy is
                        // deleted, so that copy stays in the folder.
                        return false;
                    }
                    sFileName = sResult;

                    if (System.IO.File.Exists(sTempZip) == true)
                    {
                        System.IO.File.Delete(sTempZip);
                    }

                }

                #endregion

                // sFileName now points either at the extracted XML or, for a file that is not a
                // zip, at the original file loaded as plain XML.
                xDoc.Load(sFileName);

                // Indexing a node list past its end returns null rather than throwing, so a
                // template without CsvList reaches the false result here.
                System.Xml.XmlNode cl_el = xDoc.GetElementsByTagName("CsvList")[0];
                if (cl_el != null)
                {
                    bResult = true;
                   
                    csvList = new ArrayList();
                    // All CsvItem elements in the document are collected, in document order, into
                    // one string array. Example: three items "A", "", "C" give {"A", "", "C"}.
                    System.Xml.XmlNodeList inputNodeS = xDoc.GetElementsByTagName("CsvItem");
                    string[] items = new string[inputNodeS.Count];

                    // インデックス番号0からノードを取り出す
                    for (int j = 0; j < inputNodeS.Count; j++)
                    {
                        System.Xml.XmlNode inputNode = inputNodeS[j];
                        // An empty CsvItem element has no child text node, and it is stored as ""
                        // so the column positions stay aligned with the saved header.
                        if (inputNode.ChildNodes[0] == null)
                        {
                            items[j] = "";
                        }
                        else
                        {
                            items[j] = inputNode.ChildNodes[0].InnerText;
                        }
                    }
                    csvList.Add(items);
                }
                return bResult;
            }
            catch
            {
                return false;
            }

        }
    }
}
