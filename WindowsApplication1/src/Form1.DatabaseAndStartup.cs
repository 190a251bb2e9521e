/*
 * Builds circle controls from template XML, keeps one list of controls per page, and fills label
 * texts from PostgreSQL queries. It also opens the database connection from an ini file, picks the
 * start-up mode from command-line arguments, and works out the editable area from the print
 * offsets. The shared form state ties these together: conn, pictureBox1.Controls, gPageContents
 * with gPageNow, FileMode, sPTID and psTemplateFileName. GetWolfData needs conn to be open
 * already. In StartByOptions, the document paths close conn and reopen it before ReadTemplateXML,
 * and close it again once the load is done.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using Npgsql;

using DocControlLib;
using Ionic.Zip;

using System.Text.RegularExpressions;


namespace WindowsApplication1
{
	public partial class Form1 : Form
	{
#region プロパティリード

/// <summary>
/// Reads X, Y, W and H for position and size, plus Check, Size and UnPrint. All seven are required:
/// a missing one fails at InnerText with a NullReferenceException, and bad text fails the Parse
/// call. Group and GroupName are optional. The click and copy handlers are wired so the loaded
/// circle behaves like one placed in the editor.
/// </summary>
private CustomCircle CustomCircleFromXml(XmlNode wdtXmlControl, bool Lock)
		{
			CustomCircle circle = new CustomCircle();
			XmlAttribute attribute = wdtXmlControl.Attributes["X"];
			circle.Left = int.Parse(attribute.InnerText);
			attribute = wdtXmlControl.Attributes["Y"];
			circle.Top = int.Parse(attribute.InnerText);
			attribute = wdtXmlControl.Attributes["W"];
			circle.Width = int.Parse(attribute.InnerText);
			attribute = wdtXmlControl.Attributes["H"];
			circle.Height = int.Parse(attribute.InnerText);
			attribute = wdtXmlControl.Attributes["Check"];
			circle.Checked = bool.Parse(attribute.InnerText);
			attribute = wdtXmlControl.Attributes["Size"];
			circle.LineSize = int.Parse(attribute.InnerText);
			attribute = wdtXmlControl.Attributes["UnPrint"];
			circle.UnPrint = bool.Parse(attribute.InnerText);

			//コントロールの一括選択
			attribute = wdtXmlControl.Attributes["Group"];
			if(attribute != null)
			{
				circle.Grouping = Boolean.Parse(attribute.InnerText);
			}
			attribute = wdtXmlControl.Attributes["GroupName"];
			if(attribute != null)
			{
				circle.GroupName = attribute.InnerText;
				// A non-empty GroupName must parse as an integer or a FormatException is thrown.
				// GroupCount only ever rises. For example, loading circles in groups "2" and "5"
				// into a count of 0 leaves it at 5.
				if(circle.GroupName != "" && gDCUnit.GroupCount < int.Parse(circle.GroupName))
				{
                    gDCUnit.GroupCount = int.Parse(circle.GroupName);
				}
			}
						
			// A false Lock leaves the control's own default in place rather than forcing it off.
			if (Lock)
			{
				circle.Lock = true;
			}
			circle.MouseClick += new MouseEventHandler(this.ControlSelect_MouseClick);
			circle.OnCopyControl += new EventHandler(this.選択コントロールの複製VToolStripMenuItem_Click);
			// ParentBounds is taken once, at load time, from the current scroll and offset state
			// in GetEditBounds.
			circle.ParentBounds = this.GetEditBounds();
			return circle;
		}
        /// <summary>
        /// Covers the page shown in the picture box, then the stored page lists from index 1
        /// upward. Index 0 of gPageContents is not visited by this loop.
        /// </summary>
        private void ReflectRelationAllLabelText()
		{
			if((pictureBox1.Controls != null) && (pictureBox1.Controls.Count > 0))
			{
				this.ReflectRelationAllLabelTextSub(pictureBox1.Controls);
			}
			if((gPageContents != null) && (gPageContents.Count > 1))
			{
				for(int i = 1; i < gPageContents.Count; i++)
				{
					this.ReflectRelationAllLabelTextSub((ICollection)gPageContents[i]);
				}
			}
	}
        private void ReflectRelationAllLabelTextSub(ICollection iControls)
		{
            // The loop walks a copy of the collection. RelationDrawMojiretsu still gets the
            // original collection, so changes it makes there do not disturb the loop.
            ArrayList list = new ArrayList(iControls);
            
			for(int i = 0; i < list.Count; i++)
			{
				if(list[i] is LabelText)
				{
					LabelText labelText = (LabelText)list[i];
					// Only labels whose Relation is the empty string are redrawn here.
					if(labelText.Relation == "")
					{
						labelText.RelationDrawMojiretsu(iControls);
					}
				}
			}
		}
        /// <summary>
        /// pageNum is 1-based, so page 1 maps to index 0. The stored list is emptied and refilled
        /// in the picture box's child order. Every child is cast to DocControl, so any other child
        /// type throws InvalidCastException.
        /// </summary>
        private void SavePageContents(int pageNum)
		{
			pageNum--;
			ArrayList list = (ArrayList)gPageContents[pageNum];
			list.Clear();
			for(int i = 0; i < pictureBox1.Controls.Count; i++)
			{
				list.Add((DocControl)pictureBox1.Controls[i]);
			}
			pictureBox1.Refresh();
		}
        /// <summary>
        /// The current page is saved before gPageNow changes and before Controls.Clear. If the
        /// order were reversed, the outgoing page would be stored empty.
        /// </summary>
        private void LoadPageContents(int pageNum)
		{
			this.SavePageContents(gPageNow);
			gPageNow = pageNum;
			toolStripTextBoxPageNow.Text = gPageNow.ToString();
			pageNum--;
			ArrayList list = (ArrayList)gPageContents[pageNum];
			pictureBox1.Invalidate();
			pictureBox1.Controls.Clear();
            // Without CSV data, each page belongs to the patient ID at the same zero-based index
            // in sPTIDs. Title, file name and the frm10 view follow that patient.
            if( csvDataList == null || csvDataList.Count < 1 )
            {
                sPTID = sPTIDs[pageNum];
			    // Replaces everything after the last '-' with the new ID. For example,
			    // "C:\d\form-123.wdd" with ID 456 becomes "C:\d\form-456.wdd". With no '-',
			    // LastIndexOf gives -1 and the whole path becomes just the ID plus ".wdd".
			    psTemplateFileName = psTemplateFileName.Substring(0, psTemplateFileName.LastIndexOf(@"-") + 1) + sPTID + ".wdd";
			    string Himei = psTemplateFileName.Substring(psTemplateFileName.LastIndexOf(@"\") + 1);
			    this.Text = sTitle + " [新規帳票：" + Himei + "][患者番号：" + sPTID + "]";
			    frm10.PatientID = sPTID;
			    frm10.ReLoad();
            }
			for(int i = 0; i < list.Count; i++)
			{
				pictureBox1.Controls.Add((Control)list[i]);
			}
			pictureBox1.Update();
		}
        /// <summary>
        /// Runs one query for a field and writes the result into labelText. Multi-row fields append
        /// every row through DataAdd. Other fields put only the first row into SText. DocFlg false
        /// clears the label's three text properties before querying. Any exception ends the method
        /// without a message, and conn must already be open.
        /// </summary>
        private void GetWolfData(string sTable, string sField, string sKey, string sKeyValue, DocControlLib.LabelText labelText, bool DocFlg)
        {
            try
            {
                bool bPuralReturn = false;
                // These field names return one line per row instead of a single value.
                if (sField == "PTBYO_BYOMEI" || sField == "PTBYO_SRYYMD" || sField == "PTBYO_TENKIYMD"
                    || sField == "PTBYO_TENKIKBN" || sField == "HKNNAME" || sField == "HKNJANUM"
                    || sField == "KIGO" || sField == "NUM" || sField == "HONKZKKBN" || sField == "HIHKNJANAME"
                     || sField == "KOHNAME" || sField == "JKYSNUM" || sField == "FTNJANUM"
                     || sField == "TEKSTYMD" || sField == "TEKEDYMD")
                {
                    bPuralReturn = true;
                }
                // This return happens before the clearing step, so an empty key value leaves the
                // label's current text untouched. DSM999 is exempt because its lookup value comes
                // from sField.
                if (sTable != "DSM999" && sKeyValue == "")
                {
                    return;
                }
                if(!DocFlg)
                {
                    labelText.TextMessage = "";
                    labelText.textBox1.Text = "";
                    labelText.SText = "";
                }
                // NO_TABLE returns after the clearing step, so with DocFlg false the label ends up
                // empty.
                if(sTable == "NO_TABLE")
                {
                    return;
                }
                // Table, key and field names are joined straight into the SQL text, so each must
                // pass IsSqlIdentifier. For DSM999, sField is a quoted value rather than a column
                // and is not checked.
                if (!IsSqlIdentifier(sTable) || !IsSqlIdentifier(sKey) || (sTable != "DSM999" && !IsSqlIdentifier(sField)))
                {
                    return;
                }
                // Doubling single quotes keeps the value inside its SQL literal, so O'Neil becomes
                // O''Neil.
                string sKeyValueSql = (sKeyValue ?? "").Replace("'", "''");
                string sSql = "SELECT " + sField + " FROM " + sTable + " WHERE " + sKey + " = '" + sKeyValueSql + "'";
                if (sField == "AGE")
                {
                    // Yields the year part of the interval from birthday to today, that is, the
                    // patient's completed years of age.
                    sSql = "SELECT EXTRACT(YEAR FROM AGE(CURRENT_DATE, PTINF_BIRTHDAY)) FROM DSM001 WHERE PTINF_PTID = '" + sKeyValueSql + "'";
                }
                else if (sField == "BMI")
                {
                    // BMI is weight / (height/100)^2. For 60 and 170 that is 60 / 2.89, about
                    // 20.76. Rows with an empty weight or height are excluded so the casts do not
                    // fail. ROUND keeps the quotient within System.Decimal (Npgsql throws on more digits).
                    sSql = "SELECT ROUND(CAST(PTPHY_WEIGHT AS DEC) / ((CAST(PTPHY_HEIGHT AS DEC)/ 100) * (CAST(PTPHY_HEIGHT AS DEC)/ 100)), 20) AS BMI FROM DS2001 WHERE PTPHY_PTID = '" + sKeyValueSql + "' AND PTPHY_WEIGHT <> '' AND PTPHY_HEIGHT <> '' ORDER BY PTPHY_SRYYMDHMS DESC";
                }
                else if (sField == "YAKUREKI")
                {
                    // Each row is the name, then quantity plus unit when both are non-empty, then
                    // the day count followed by "日分". The day count is left out for the listed
                    // SRY_SRYKBN values. Rows are newest first.
                    sSql = "SELECT SRY_SRYMEI || ' ' || CASE WHEN COALESCE(SRY_TERMID, '') != '' AND COALESCE(SRY_SRYSURYO, '') != '' THEN (SRY_SRYSURYO || SRY_TERMID || ' ') ELSE '' END || CASE WHEN COALESCE(SRY_SRYKAISU, '') != '' AND SRY_SRYKBN != '23' AND SRY_SRYKBN != '14' AND SRY_SRYKBN != '31' AND SRY_SRYKBN != '32' AND SRY_SRYKBN != '33' AND SRY_SRYKBN != '34' THEN (SRY_SRYKAISU || '日分') ELSE '' END AS YAKUREKI FROM DS1002 WHERE SRY_PTID = '" + sKeyValueSql + "' AND (SRY_SRYKBN = '21' OR SRY_SRYKBN = '22' OR SRY_SRYKBN = '23' OR SRY_SRYKBN = '14' OR SRY_SRYKBN = '29') AND (SRY_SRYCD LIKE '6%' OR (SRY_SRYKBN = '14' AND ((SRY_SRYCD LIKE '058%') OR (SRY_SRYCD LIKE '059%') OR (SRY_SRYCD LIKE '7%')))) ORDER BY SRY_SRYYMD DESC, SRY_RENNUM";
                    bPuralReturn = true;
                }
                else if (sField == "KENSA")
                {
                    // Joins the two tables on request ID and date. Each row is "date name
                    // value+unit", newest first, with missing name, value or unit treated as
                    // empty.
                    sSql = "SELECT DS00023.UKEBI_DAY || ' ' || COALESCE(KENSA_JIS_NAM, '') || ' ' || COALESCE(KEKKACHI, '') || COALESCE(TANI_NAM, '') AS KENSA FROM DS00021, DS00023 WHERE DS00021.KANJAID_COD = '" + sKeyValueSql + "' AND DS00021.IRAIID_COD = DS00023.IRAIID_COD AND DS00021.UKEBI_DAY = DS00023.UKEBI_DAY ORDER BY DS00023.UKEBI_DAY DESC, DS00023.IRAIID_COD, KENSAKMK_COD, BUNYA_COD, DS00023.Reserve1, DS00023.Reserve2, DS00023.Reserve3";
                    bPuralReturn = true;
                }
                else if (sTable == "DSM999")
                {
                    // Here sKey names the lookup column and sField is its value. Only the first
                    // ENV_SETTING row is used.
                    sSql = "SELECT ENV_SETTING FROM " + sTable + " WHERE " + sKey + " = '" + (sField ?? "").Replace("'", "''") + "'";
                    bPuralReturn = false;
                }
                else if (sTable == "DS2001")
                {
					// Picks the newest non-empty value of the field as a single result.
					sSql = "SELECT " + sField + " FROM " + sTable + " WHERE " + sKey + " = '" + sKeyValueSql + "' AND " + sField + " <> '' ORDER BY PTPHY_SRYYMDHMS DESC";
					bPuralReturn = false;
				}
				else if ( sTable == "DSH001" )
                {
					// Skips empty values and rows with SAKJOKBN '1'. bPuralReturn keeps whatever
					// the field list above set.
					sSql = "SELECT " + sField + " FROM " + sTable + " WHERE " + sKey + " = '" + sKeyValueSql + "' AND " + sField + " <> '' AND SAKJOKBN <> '1'";
                }
                else if ( sTable == "DSH002" )
                {
					sSql = "SELECT " + sField + " FROM " + sTable + " WHERE " + sKey + " = '" + sKeyValueSql + "' AND " + sField + " <> '' AND SAKJOKBN <> '1'";
                }
                // Set before any row is read, so the label knows which mode the following DataAdd
                // or SText writes belong to.
                labelText.PluralDataBind = bPuralReturn;
                NpgsqlCommand cmd = new NpgsqlCommand(sSql, conn);
                NpgsqlDataReader dr = cmd.ExecuteReader();
                if (dr != null)
                {
					string sData = null;
					int nCnt = 0;
                    while (dr.Read())
                    {
						// Turns the markers $0 to $4 back into line break, comma, semicolon,
						// single quote and double quote. For example, "a$1b" becomes "a,b".
						sData = dr.GetValue(0).ToString().Replace("$0", "\r\n").Replace("$1", ",").Replace("$2", ";").Replace("$3", "'").Replace("$4", "\"");
						// Date columns are shown as yyyy/MM/dd whatever the culture's default
						// format. Text that fails TryParse is kept as is.
						if( dr.GetDataTypeName(0).ToString() == "date" )
						{
							DateTime dt;
							if( DateTime.TryParse( sData, out dt ) )
							{
								sData = string.Format( "{0:yyyy/MM/dd}",dt );
							}
						}
                        if ( sTable == "DSH001" || sTable == "DSH002" )
                        {
                            // For these two tables, the two values listed are shown as an empty
                            // string.
                            if ( sData == "99999999" || sData == "99991231" )
                            {
                                sData = "";
                            }
                        }
                        if (bPuralReturn)
                        {
                            if (labelText.ConvertString != null && labelText.ConvertString != "")
                            {
                                // ConvertString holds "value|display" pairs separated by ';'. With
                                // "1|Yes;2|No" and data "2", the label gets "No". Regex.Escape
                                // makes characters such as '.' in the data match literally. A
                                // value with no pair is added unchanged.
                                Regex reg = new Regex("(?:^|;)" + Regex.Escape(sData) + @"\|(.*?)(?:$|;)");
                                Match m = reg.Match(labelText.ConvertString);
                                if (m.Success)
                                {
                                    labelText.DataAdd = m.Groups[1].Value;
                                }
                                else
                                {
                                    labelText.DataAdd = sData;
                                }
                            }
                            else
                            {
                                labelText.DataAdd = sData;
                            }
                        }
                        else
                        {
							// Single-value fields take only the first row, and the break stops the
							// read loop.
							labelText.SText = sData;
							// StringIndex picks one character. For "12345" with index 1, left
							// counting gives "2". With SetRight the position is 5-1-1=3, which
							// gives "4". An index at or past the length leaves "".
							if(labelText.StringIndex >= 0)
							{
								//文字列の指定文字は1桁で、取り出し位置は0からの取りだし
								string TempStr = labelText.SText;
								if(TempStr.Length > labelText.StringIndex)
								{
									//2桁目以降で分割出力する文字列が数字の場合の処理を追加
									if(labelText.SetRight)
										labelText.SText = TempStr.Substring(TempStr.Length-1-labelText.StringIndex ,1);
									else
										labelText.SText = TempStr.Substring(labelText.StringIndex ,1);
								}
								else
									labelText.SText = "";
							}
							break;
                        }
						// Only multi-row reads reach this count, since single reads break out
						// before it.
						nCnt++;
                    }
                    // When a multi-row query returns exactly one row, that value also goes into
                    // SText with the same character pick. With zero rows, SText is not touched
                    // here.
                    if (bPuralReturn && nCnt == 1)
                    {
						labelText.SText = sData;
						if(labelText.StringIndex >= 0)
						{
							//文字列の指定文字は1桁で、取り出し位置は0からの取りだし
							string TempStr = labelText.SText;
							if(TempStr.Length > labelText.StringIndex)
							{
								//2桁目以降で分割出力する文字列が数字の場合の処理を追加
								if(labelText.SetRight)
									labelText.SText = TempStr.Substring(TempStr.Length-1-labelText.StringIndex ,1);
								else
									labelText.SText = TempStr.Substring(labelText.StringIndex ,1);
							}
							else
								labelText.SText = "";
						}
					}
                }
                // The reader is closed so the connection can run the next command, since Npgsql
                // allows one open reader per connection.
                dr.Close();
            }
            catch (Exception e)
            {
            }
        }
        /// <summary>
        /// Accepts a name that starts with a letter or '_' and continues with letters, digits, '_'
        /// or '$'. One optional dot-qualified part is allowed. "public.DSM001" passes, while
        /// "1abc", "a-b", "a.b.c" and null fail.
        /// </summary>
        internal static bool IsSqlIdentifier(string name)
        {
            return name != null && Regex.IsMatch(name, @"^[\p{L}_][\p{L}\p{N}_$]*(\.[\p{L}_][\p{L}\p{N}_$]*)?$");
        }
        /// <summary>
        /// WOLFDB.ini から WOLF DB の接続文字列を作る (Form3, Form10 も使用)。
        /// </summary>
        internal static string WolfConnectionString()
        {
            // Values come from the ini file in the startup folder, with the defaults given when a
            // key is absent. The 1024-character buffers bound how much of each value is read. The
            // port is fixed at 5432.
            StringBuilder strIP = new StringBuilder(1024);
            StringBuilder strID = new StringBuilder(1024);
            StringBuilder strPass = new StringBuilder(1024);
            GetPrivateProfileString("基本動作設定", "DB_SERVER_IP", "localhost", strIP, (uint)strIP.Capacity, Application.StartupPath + @"\WOLFDB.ini");
            GetPrivateProfileString("基本動作設定", "DB_USER_ID", "postgres", strID, (uint)strID.Capacity, Application.StartupPath + @"\WOLFDB.ini");
            GetPrivateProfileString("基本動作設定", "DB_SERVER_PASS", "postgres", strPass, (uint)strPass.Capacity, Application.StartupPath + @"\WOLFDB.ini");
            return "Server=" + strIP + ";Port=5432;User Id=" + strID + ";Password=" + strPass + ";Database=wolf";
        }
        /// <summary>
        /// Replaces conn every time. If Open fails, a message is shown and conn is left as a
        /// connection that is not open, not null, so callers still have to check State.
        /// </summary>
        private void ConnectWolfDB()
        {
            try
            {
                conn = new NpgsqlConnection();

                conn = new NpgsqlConnection(WolfConnectionString());
                conn.Open();
            }
            catch (Exception e)
            {
                MessageBox.Show("WOLF DBに接続できませんでした。\r\n" + e.Message, "BRILELIX");
            }
        }
        /// <summary>
        /// Returns ENV_SETTING for the item name through a bound parameter. The result is "" when
        /// there is no row, the value is NULL, or any step fails, including the reopen attempt
        /// after a failed connect.
        /// </summary>
        private string getDSM999(string sKey)
        {
            string sSql = "SELECT ENV_SETTING FROM DSM999 WHERE ENV_ITEM_NAME = @key";
            string sRetVal = "";

            try
            {
                if (conn == null) ConnectWolfDB();
                if (conn.State != ConnectionState.Open) conn.Open();

                using (var cmd = new NpgsqlCommand(sSql, conn))
                {
                    cmd.Parameters.AddWithValue("@key", sKey ?? "");
                    NpgsqlDataReader dr = cmd.ExecuteReader();

                    if (dr != null)
                    {
                        if( dr.Read() && !dr.IsDBNull(0 ) )
                        {
                            sRetVal = dr.GetString(0);
                        }

                        dr.Close();
                        dr.Dispose();
                    }
                }
            }
            catch
            {
            }

            return sRetVal;
        }
        /// <summary>
        /// Hands the image to imgProcessing, applies GRAY_SCALE_THRESHOLD, and stores the resulting
        /// byte image on wolfTextBox. Errors are shown in a message box and not rethrown.
        /// </summary>
        private void ToGrayScaleImage(Image image)
        {
            try
            {
                //256階調モノクロ
                imgProcessing.Bitmap = image;
                imgProcessing.BinaryImage(GRAY_SCALE_THRESHOLD);
                wolfTextBox.BinaryImage = imgProcessing.ByteImage;
            }
            catch (Exception e)
            {
				MessageBox.Show(e.Message);
            }
        }
        /// <summary>
        /// Minimum label size comes from the LABELTEXT constants, with priority set to true.
        /// </summary>
        private SetUpInfo initSetUpInfo()
        {
            SetUpInfo t = new SetUpInfo();
            t.minHeight = LABELTEXT_HEIGHT_MIN;
            t.minWidth = LABELTEXT_WIDTH_MIN;
            t.priority = true;
            return t;
        }
        /// <summary>
        /// Turns off each of the three placement or selection modes that is active, along with its
        /// menu and toolbar check marks. The status label is cleared in every case.
        /// </summary>
        private void InitAutoSetControl()
        {
            // 自動配置モードをいったん解除
            //フォーム右下の座標表示をクリア
            toolStripStatusLabel1.Text = "";

            if (gIsAutoResizeLabelTextAddMode)
            {
                gIsAutoResizeLabelTextAddMode = false;
                gTextPriorWidth = false;
                gTextPriorHeight = false;
                幅優先ToolStripMenuItem.Checked = false;
                toolStripButtonAutoWidth.Checked = false;
                高さ優先ToolStripMenuItem.Checked = false;
                toolStripButtonAutoHeight.Checked = false;
                ラベルテキスト自動サイズ調整追加モードToolStripMenuItem.Checked = false;
            }
            if (gIsAutoCheckBoxAddMode)
            {
                gIsAutoCheckBoxAddMode = false;
                toolStripButtonAutoCheck.Checked = false;
                チェックボックス自動配置モードToolStripMenuItem.Checked = false;
            }
			if (gIsControlSelectMode)
            {
                gIsControlSelectMode = false;
                toolStripButtonControlArea.Checked = false;
                コントロールの選択ToolStripMenuItem.Checked = false;
            }

        }
        /// <summary>
        /// args[0] is not read. With three or more arguments, [1] and [2] may be template then
        /// patient, patient then template, or a patient alone. With two, [1] is a template or a
        /// patient. With fewer, nothing is opened. An extension other than .wdt, .wdd or none also
        /// leads to no action.
        /// </summary>
        private void StartByOptions(string[] args)
        {
            string sPtId = "";
            string sTemplateFileName = "";
            string sExt = "";

			if ( args.Length >= 3 )
			{
				string sArg = args[1];
				try
				{
					// ToLower lets ".WDT" match. If GetExtension throws on an invalid path, the
					// exception is caught and sExt stays "".
					sExt = Path.GetExtension(sArg).ToLower();
				}
				catch ( System.Exception e )
				{
				}

				if ( sExt == ".wdt" || sExt == ".wdd" )
				{
					sTemplateFileName = sArg;
					sPtId = args[2];
				}
				else if ( sExt == "" )
				{
					sPtId = sArg;

					sArg = args[2];
					try
					{
						sExt = Path.GetExtension(sArg).ToLower();
					}
					catch ( System.Exception e )
					{
					}

					if ( sExt == ".wdt" || sExt == ".wdd" )
					{
						sTemplateFileName = sArg;
					}
					else
					{
						// Document mode by patient ID: the ID is passed as the sender to the
						// new-document handler, and no file is read here.
						FileMode = 1;
						//帳票帳票モードで、患者IDの入力値をコンストラクタに渡す
						帳票DToolStripMenuItem_Click( sPtId , null );
						return;
					}
				}
			}
			else if ( args.Length == 2 )
			{
				string sArg = args[1];
				try
				{
					sExt = Path.GetExtension(sArg).ToLower();
				}
				catch ( System.Exception e )
				{
				}

				if ( sExt == ".wdt" || sExt == ".wdd" )
				{
					sTemplateFileName = sArg;
				}
				else
				{
					sPtId = sArg;
					FileMode = 1;
					//帳票帳票モードで、患者IDの入力値をコンストラクタに渡す
					帳票DToolStripMenuItem_Click( sPtId , null );
					return;
				}
			}
			// A named template file that does not exist produces a message and stops start-up
			// processing.
			if ( sTemplateFileName != "" )
			{
				if (!File.Exists(sTemplateFileName))
				{   //ARG_TEMPLATE_FILE_NAMEのファイルが存在しないとき、その旨表示して終了
					MessageBox.Show("'" + sTemplateFileName + "'は存在しません。", "BRILELIX");
					return;
				}
			}

			// A .wdt with a patient ID starts a new document from that template, with the database
			// open during the load. A .wdt without an ID opens the template for editing, with
			// FileMode 0 and no database connection.
			if (sExt == ".wdt")
			{
				if ( sPtId != "" )
				{
					sPTID = sPtId;	//外部引数に患者IDがあればWDTに上書きする

					// frm900からのパラメータで接続済みの可能性があるので ここで１度閉じる
					if(conn != null) conn.Close();

					ConnectWolfDB();

					this.Cursor = Cursors.WaitCursor;
					pictureBox1.Visible = false;
					pictureBox1.SizeMode = PictureBoxSizeMode.StretchImage;
					ReadTemplateXML(sTemplateFileName,true,sPTID);	//読込中にフォームのWDTを引数で指定されたWDTと取り替えるため
	                
					// Removing the 4-character ".wdt" and adding "-ID.wdd" turns "C:\t\form.wdt"
					// with ID 123 into "C:\t\form-123.wdd".
					psTemplateFileName = sTemplateFileName.Substring( 0 , sTemplateFileName.Length-4 ) + @"-" + sPTID + ".wdd" ;
					// A null image means ReadTemplateXML failed and has shown its own message.
					// Visibility is restored and the connection is closed before returning.
					if( pictureBox1.Image == null )
					{
						//ここでメッセージは表示しない。
						//失敗時はReadTemplateXMLの中でメッセージ
						pictureBox1.Visible = true;
						if(conn != null) conn.Close();
						return;
					}
					if ( pictureBox1.Image != null )
					{
						// The original image size is kept for later scaling, and
						// GetImageSizeOrigin also refreshes the binary image as a side effect.
						gImageSizeOrg = this.GetImageSizeOrigin(psImageFileName);
					}
					ToolBarActive( false , true );
					pictureBox1.Visible = true;
					this.Cursor = Cursors.Default;
				
					string Himei = psTemplateFileName.Substring(psTemplateFileName.LastIndexOf(@"\") + 1);
					this.Text = sTitle + " [新規帳票：" + Himei + "][患者番号：" + sPTID + "]";

					frm10.PatientID = sPTID;

					if(conn != null) conn.Close();

					bDocument = true;
					FileMode = 1;
				}
				else
				{
					this.Cursor = Cursors.WaitCursor;
					//フォームの表示をいったん取り止める
					pictureBox1.Visible = false;
					pictureBox1.SizeMode = PictureBoxSizeMode.StretchImage;
					ReadTemplateXML(sTemplateFileName);
					psTemplateFileName = sTemplateFileName ;
					if( pictureBox1.Image == null )
					{
						// Unlike the document paths, a missing background image here only shows a
						// message, and the template still opens for editing.
						MessageBox.Show("背景画像ファイルが見つかりません。\r\nファイルが削除されたか移動された可能性があります。\r\n背景画像の変更を選択し、背景画像ファイルを指定して下さい。", "BRILELIX");
					}
					if ( pictureBox1.Image != null )
					{
						gImageSizeOrg = this.GetImageSizeOrigin(psImageFileName);
					}
					string Henshu = psTemplateFileName.Substring(psTemplateFileName.LastIndexOf(@"\") + 1);
					this.Text = sTitle + " [" + Henshu + "]";
					ToolBarActive( true , true );
					pictureBox1.Visible = true;
					this.Cursor = Cursors.Default;
					bDocument = false;
					FileMode = 0;
				}
			}
			else if (sExt == ".wdd")
			{
				if(conn != null) conn.Close();

				ConnectWolfDB();

				this.Cursor = Cursors.WaitCursor;
				pictureBox1.Visible = false;
				pictureBox1.SizeMode = PictureBoxSizeMode.StretchImage;
				ReadTemplateXML(sTemplateFileName,true,sPTID);	//読込中にフォームのWDTを引数で指定されたWDTと取り替えるため
				psTemplateFileName = sTemplateFileName ;
				if( pictureBox1.Image == null )
				{
					//ここでメッセージは表示しない。
					//失敗時はReadTemplateXMLの中でメッセージ
					pictureBox1.Visible = true;
					if(conn != null) conn.Close();
					return;
				}
				if ( pictureBox1.Image != null )
				{
					gImageSizeOrg = this.GetImageSizeOrigin(psImageFileName);
				}
				ToolBarActive( false , true );
				pictureBox1.Visible = true;
				this.Cursor = Cursors.Default;
				
				string Himei = psTemplateFileName.Substring(psTemplateFileName.LastIndexOf(@"\") + 1);
				this.Text = sTitle + " [帳票編集：" + Himei + "][患者番号：" + sPTID + "]";

				frm10.PatientID = sPTID;

				if(conn != null) conn.Close();

				bDocument = true;
				FileMode = 1;
			}
		}
        private Size GetImageSizeOrigin(string filename)
        {
            //画像サイズ取得 (GetFullPath: MONO_IOMAP does not reach native code, the Temp path's '\' become '/')
            Bitmap bmp = new Bitmap(Path.GetFullPath(filename));
            this.ToGrayScaleImage(bmp);
            Size imageSize = bmp.Size;
            bmp.Dispose();

            return imageSize;
        }
        /// <summary>
        /// Start and end points are inclusive, so width is End-Start+1. For example, StartX 10 and
        /// EndX 29 give 20. A match needs the exact position and size of an existing
        /// CustomCheckbox.
        /// </summary>
        private bool isResiteredCheckBoxList(CheckBoxInfo cbox)
        {
            if (pictureBox1.Controls.Count == 0)
            {
                return false;
            }
            for (int idx1 = 0; idx1 < pictureBox1.Controls.Count; idx1++)
            {
                if (pictureBox1.Controls[idx1] is CustomCheckbox)
                {
                    CustomCheckbox checkBox = (CustomCheckbox)pictureBox1.Controls[idx1];
                    if (cbox.StartX == checkBox.Left && cbox.StartY == checkBox.Top && (cbox.EndX - cbox.StartX + 1) == checkBox.Width && (cbox.EndY - cbox.StartY + 1) == checkBox.Height)
                    {
                        return true;
                    }
                }
            }
            return false;
        }
        private bool isResiteredBlockBoxList(BlockBoxInfo blockBox)
        {
            //返却値true：該当のコントロールはすでに登録済み
            if (pictureBox1.Controls.Count == 0)
            {
                return false;
            }
            // The test is the same as for check boxes but compares against LabelText controls,
            // using inclusive end points.
            for (int idx1 = 0; idx1 < pictureBox1.Controls.Count; idx1++)
            {
                if (pictureBox1.Controls[idx1] is LabelText)
                {
                    LabelText labelText = (LabelText)pictureBox1.Controls[idx1];
                    if (blockBox.StartX == labelText.Left && blockBox.StartY == labelText.Top && (blockBox.EndX - blockBox.StartX + 1) == labelText.Width && (blockBox.EndY - blockBox.StartY + 1) == labelText.Height)
                    {
                        return true;
                    }
                }
            }
            return false;
        }
        /// <summary>
        /// Swaps coordinates on each axis so pStart becomes the top-left corner and pEnd the
        /// bottom-right. For example, (50,10) and (20,40) become (20,10) and (50,40).
        /// </summary>
        private void checkPoint()
        {
            int diffX = pEnd.X - pStart.X;
            int diffY = pEnd.Y - pStart.Y;
            int wk = 0;
            if (diffX >= 0 && diffY >= 0)
            {
                return;
            }
            else if (diffX >= 0 && diffY < 0)
            {
                //Y交換
                wk = pStart.Y;
                pStart.Y = pEnd.Y;
                pEnd.Y = wk;
                return;
            }
            else if (diffX < 0 && diffY >= 0)
            {
                //X交換
                wk = pStart.X;
                pStart.X = pEnd.X;
                pEnd.X = wk;
                return;
            }
            else if (diffX < 0 && diffY < 0)
            {
                //X,Y交換
                wk = pStart.Y;
                pStart.Y = pEnd.Y;
                pEnd.Y = wk;
                wk = pStart.X;
                pStart.X = pEnd.X;
                pEnd.X = wk;
                return;
            }
        }
        /// <summary>
        /// Negating AutoScrollPosition gives the scrolled-in origin. A negative offset adds its
        /// size: scroll 100 with offset -30 gives 130. A positive offset is subtracted with a floor
        /// of 0: scroll 100 with offset 30 gives 70, and scroll 20 with offset 30 gives 0.
        /// </summary>
        public Point GetEditLocation()
		{
			Point orgin = new Point(0, 0);
			orgin.X = this.panel1.AutoScrollPosition.X * -1;
			orgin.Y = this.panel1.AutoScrollPosition.Y * -1;
			// Orginに対してレイアウトの内容を調整
			if (gLeftPositionPx <= 0)
			{
				//プリンタの左位置補正がマイナスの場合として計算
				orgin.X += gLeftPositionPx * -1;
			}
			else
			{
				//プレビューの左位置補正がプラスの場合として計算
				orgin.X = orgin.X > gLeftPositionPx ? orgin.X - gLeftPositionPx : 0;
			}
			if (gTopPositionPx <= 0)
			{
				//プリンタの上位置補正がマイナスの場合として計算
				orgin.Y += gTopPositionPx * -1;
			}
			else
			{
				//プレビューの上位置補正がプラスの場合として計算
				orgin.Y = orgin.Y > gTopPositionPx ? orgin.Y - gTopPositionPx : 0;
			}
			return orgin;
		}
        /// <summary>
        /// Width example: with client width 800, a left offset of -30 gives width 770 at X 30. With
        /// an offset of 50 and an image width of 820, 820 &lt; 850, so the width drops by 30 to 770
        /// at X 0. Height follows the same rules.
        /// </summary>
        public Rectangle GetEditBounds()
		{
			//編集領域座標取得
			Size clientSize = pictureBox1.ClientSize;

			//プレビュー座標位置補正からの表示可能サイズの調整
			if (gLeftPositionPx < 0)
			{
				//プリンタの左位置補正がマイナスでイメージ画面の外となるため、表示可能サイズを小さくする
				clientSize.Width += gLeftPositionPx;
			}
			else if (gViewImageSize.Width < clientSize.Width + gLeftPositionPx)
			{
				//プレビューの左位置補正がプラスでイメージが小さくなった場合、表示可能サイズを小さくする
				clientSize.Width -= (clientSize.Width + gLeftPositionPx - gViewImageSize.Width);
			}
			if (gTopPositionPx < 0)
			{
				//プリンタの上位置補正がマイナスでイメージ画面の外となるため、表示可能サイズを小さくする
				clientSize.Height += gTopPositionPx;
			}
			else if (gViewImageSize.Height < clientSize.Height + gTopPositionPx)
			{
				//プレビューの上位置補正がプラスでイメージが小さくなった場合、表示可能サイズを小さくする
				clientSize.Height -= (clientSize.Height + gTopPositionPx - gViewImageSize.Height);
			}

			Point location = new Point(0, 0);
			if (gLeftPositionPx < 0)
			{
				location.X -= gLeftPositionPx;
			}
			if (gTopPositionPx < 0)
			{
				location.Y -= gTopPositionPx;
			}
			return new Rectangle(location, clientSize);
		}
        #endregion

#region Fメニュー
		/// <summary>
		/// FileMode 0 starts a new template and FileMode 1 a new document. The confirmation appears
		/// only when an image is loaded, and answering No does nothing. Other FileMode values are
		/// ignored.
		/// </summary>
		private void 新規作成NToolStripMenuItem_Click(object sender, EventArgs e)
		{
            if (FileMode == 0)
            {
                if (this.pictureBox1.Image != null)
                {
                    if (MessageBox.Show("保存されていないテンプレートは破棄されますがよろしいですか？", "BRILELIX", MessageBoxButtons.YesNo) == DialogResult.Yes)
                    {
                        this.テンプレートTToolStripMenuItem_Click(sender, e);
                    }
                }
                else
                {
                    this.テンプレートTToolStripMenuItem_Click(sender, e);
                }
            }
            else if (FileMode == 1)
            {
                if (this.pictureBox1.Image != null)
                {
                    if (MessageBox.Show("保存されていない帳票は破棄されますがよろしいですか？", "BRILELIX", MessageBoxButtons.YesNo) == DialogResult.Yes)
                    {
                        this.帳票DToolStripMenuItem_Click(sender, e);
                    }
                }
                else
                {
                    this.帳票DToolStripMenuItem_Click(sender, e);
                }
            }
		}
        /// <summary>
        /// Same dispatch as the new-file menu, but it goes to the open-for-edit handlers of
        /// template and document mode.
        /// </summary>
        private void 編集EToolStripMenuItem1_Click(object sender, EventArgs e)
		{
            if (FileMode == 0)
            {
                if (this.pictureBox1.Image != null)
                {
                    if (MessageBox.Show("保存されていない帳票は破棄されますがよろしいですか？", "BRILELIX", MessageBoxButtons.YesNo) == DialogResult.Yes)
                    {
                        this.テンプレートTToolStripMenuItem1_Click(sender, e);
                    }
                }
                else
                {
                    this.テンプレートTToolStripMenuItem1_Click(sender, e);
                }
            }
            else if (FileMode == 1)
            {
                if (this.pictureBox1.Image != null)
                {
                    if (MessageBox.Show("保存されていない帳票は破棄されますがよろしいですか？", "BRILELIX", MessageBoxButtons.YesNo) == DialogResult.Yes)
                    {
                        this.帳票DToolStripMenuItem1_Click(sender, e);
                    }
                }
                else
                {
                    this.帳票DToolStripMenuItem1_Click(sender, e);
                }
            }
		}
        /// <summary>
        /// The prompt appears only when an image is loaded in mode 0 or 1, and No cancels the
        /// close. Cleanup runs only when the close was not cancelled, whether by this prompt or
        /// already by another handler.
        /// </summary>
        private void Form1_FormClosing(object sender, FormClosingEventArgs e)
        {
            String msg = "";
            if (this.pictureBox1.Image != null)
            {
                //テンプレートモードの場合
                if (FileMode == 0)
                {
                    msg = "保存されていないテンプレートは破棄されますがよろしいですか？";
                }
                else if (FileMode == 1)
                {
                    msg = "保存されていない帳票は破棄されますがよろしいですか？";
                }
            }
			if( msg != "" )
			{
                if (MessageBox.Show(msg, "BRILELIX", MessageBoxButtons.YesNo) == DialogResult.No)
                {
                    e.Cancel = true;
                }
            }
			try
			{
                if( ! e.Cancel )
                {
					psImageFileName = "";
					psTemplateFileName = "";
					sPTID = "";
					sPTIDs = null;
					csvDataList = null;
					gDCUnit = null;
					imgProcessing = null;
					wolfTextBox = null;
					this.pictureBox1.Image = null;
					this.pictureBox1.Controls.Clear();
					setUpInfo = null;
					// Only files directly inside the startup folder's Temp directory are deleted.
					// A file that cannot be deleted is skipped, and the rest are still tried.
					string path = System.Windows.Forms.Application.StartupPath + @"\Temp";
					if(Directory.Exists(path))
					{
						string[] files = Directory.GetFiles(path ,"*" ,System.IO.SearchOption.TopDirectoryOnly);
						for(int i = 0; i < files.Length;i++)
						{
							try
							{
								File.Delete(files[i]);
							}
							catch
							{
							}
						}
					
					}
                }
            }
            catch
            {
            }
        }
		private void 戻るRToolStripMenuItem_Click(object sender, EventArgs e)
		{
			// Close raises FormClosing, so the unsaved-data prompt and Temp cleanup happen on this
			// path too.
			Close();
		}
#endregion
	}
}
