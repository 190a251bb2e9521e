/*
 * A tool window that lists field values for one patient. ReLoad reads categories and items from
 * Form2.ReadDBItemList, queries each category table through Npgsql with the patient ID as a
 * parameter, and fills a two-column list. Insert, by button or double-click, writes the selected
 * value into FocusControl when that control is a LabelText. Becoming visible always reloads. A
 * close by the user only hides the window, so the patient, the focus control and the list persist.
 */
namespace WindowsApplication1
{
    using System;
    using System.Data;
    using System.Drawing;
    using System.Windows.Forms;
    using Npgsql;

    /// <summary>
    /// WOLFデータ。患者の DBItemList.xml の項目の値を一覧にし、選んだ値を FocusControl に挿入する。
    /// 閉じても破棄せずに隠す。
    /// </summary>
    public class Form10 : Form
    {
        private string patientID = "";
        private DocControlLib.DocControl focusControl;
        private Panel panelOption;
        private Label labelID;
        private TextBox textBoxID;
        private Button button表示;
        private ListView listView1;
        private ColumnHeader columnHeaderItem;
        private ColumnHeader columnHeaderValue;
        private Label labelStatus;
        private Button button挿入;

        public Form10()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// true で患者番号の入力欄を隠す (患者は呼出し側が設定する)。
        /// </summary>
        public bool HideOption
        {
            set
            {
                this.panelOption.Visible = !value;
            }
        }

        public DocControlLib.DocControl FocusControl
        {
            set
            {
                this.focusControl = value;
            }
        }

        public string PatientID
        {
            set
            {
                // Null becomes an empty string, which ReLoad treats as no patient.
                this.patientID = value ?? "";
            }
        }

        /// <summary>
        /// PatientID の患者の項目値を WOLF DB から読み直す。
        /// 計算項目(AGE, BMI, YAKUREKI, KENSA)は対象外。
        /// </summary>
        public void ReLoad()
        {
            this.listView1.Items.Clear();
            this.textBoxID.Text = this.patientID;
            this.labelStatus.Text = "患者番号：" + this.patientID;
            // With no patient, the list stays empty and the status shows only the prefix.
            if (this.patientID == "")
            {
                return;
            }

            try
            {
                using (DataSet dataSet = Form2.ReadDBItemList())
                using (NpgsqlConnection conn = new NpgsqlConnection(Form1.WolfConnectionString()))
                {
                    conn.Open();
                    foreach (DataRow category in dataSet.Tables["Category"].Rows)
                    {
                        string table = category["Table"].ToString();
                        string key = category["PmKey"].ToString();
                        // Table and key names are concatenated into the SQL text, so categories
                        // whose names fail Form1.IsSqlIdentifier are skipped. Only the ID is
                        // passed as a parameter.
                        if (!Form1.IsSqlIdentifier(table) || !Form1.IsSqlIdentifier(key))
                        {
                            continue;
                        }

                        foreach (DataRow item in dataSet.Tables[table].Rows)
                        {
                            string field = item["Field"].ToString();
                            // Computed fields are skipped. For DSM999 the field name is only a
                            // parameter value, so it is exempt from the identifier check.
                            if (field == "AGE" || field == "BMI" || field == "YAKUREKI" || field == "KENSA" || (table != "DSM999" && !Form1.IsSqlIdentifier(field)))
                            {
                                continue;
                            }

                            // DSM999 は項目名をキーにして ENV_SETTING を読む
                            string sql = "SELECT " + field + " FROM " + table + " WHERE " + key + " = @id";
                            string id = this.patientID;
                            // For example, an item whose Field is FOO runs SELECT ENV_SETTING FROM
                            // DSM999 WHERE key = @id with @id set to FOO, not to the patient ID.
                            if (table == "DSM999")
                            {
                                sql = "SELECT ENV_SETTING FROM DSM999 WHERE " + key + " = @id";
                                id = field;
                            }

                            // 存在しない列などで失敗した項目は飛ばす
                            try
                            {
                                NpgsqlCommand cmd = new NpgsqlCommand(sql, conn);
                                cmd.Parameters.AddWithValue("@id", id);
                                using (NpgsqlDataReader dr = cmd.ExecuteReader())
                                {
                                    // Every returned row adds a list line, so one item can appear
                                    // several times. DateTime values are shown as yyyy/MM/dd, and
                                    // a database null shows as an empty string.
                                    while (dr.Read())
                                    {
                                        object value = dr.GetValue(0);
                                        this.listView1.Items.Add(new ListViewItem(new string[] { item["ItemName"].ToString(), value is DateTime ? ((DateTime)value).ToString("yyyy/MM/dd") : value.ToString() }));
                                    }
                                }
                            }
                            catch (NpgsqlException)
                            {
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Any other failure, such as a connection error or a table missing from the data
                // set, ends the load and keeps the rows added so far.
                this.labelStatus.Text = "WOLFデータを取得できませんでした。" + ex.Message;
            }
        }

        private void button表示_Click(object sender, EventArgs e)
        {
            // The trimmed text becomes the patient, and ReLoad then writes it back into the box.
            this.PatientID = this.textBoxID.Text.Trim();
            this.ReLoad();
        }

        private void button挿入_Click(object sender, EventArgs e)
        {
            DocControlLib.LabelText lt = this.focusControl as DocControlLib.LabelText;
            if (lt == null || this.listView1.SelectedItems.Count == 0)
            {
                return;
            }

            // SubItems[1] is the value column.
            lt.SText = this.listView1.SelectedItems[0].SubItems[1].Text;
            lt.Refresh();
        }

        private void Form10_VisibleChanged(object sender, EventArgs e)
        {
            // 表示する時に現在の患者で読み直す (PatientID だけ設定されて ReLoad されない呼出しがある)
            if (this.Visible)
            {
                this.ReLoad();
            }
        }

        private void Form10_FormClosing(object sender, FormClosingEventArgs e)
        {
            // ユーザーが閉じた時は隠すだけ (Form1 の終了は止めない)
            if (e.CloseReason == CloseReason.UserClosing)
            {
                // Cancelling and hiding keeps this instance for reuse. Other close reasons, such
                // as the application exiting, go ahead.
                e.Cancel = true;
                this.Hide();
            }
        }

        private void InitializeComponent()
        {
            this.panelOption = new Panel();
            this.labelID = new Label();
            this.textBoxID = new TextBox();
            this.button表示 = new Button();
            this.listView1 = new ListView();
            this.columnHeaderItem = new ColumnHeader();
            this.columnHeaderValue = new ColumnHeader();
            this.labelStatus = new Label();
            this.button挿入 = new Button();
            this.panelOption.SuspendLayout();
            this.SuspendLayout();
            this.panelOption.Controls.Add(this.labelID);
            this.panelOption.Controls.Add(this.textBoxID);
            this.panelOption.Controls.Add(this.button表示);
            this.panelOption.Dock = DockStyle.Top;
            this.panelOption.Name = "panelOption";
            this.panelOption.Size = new Size(384, 34);
            this.labelID.AutoSize = true;
            this.labelID.Location = new Point(9, 11);
            this.labelID.Name = "labelID";
            this.labelID.Text = "患者番号(&P):";
            this.textBoxID.Location = new Point(87, 8);
            this.textBoxID.Name = "textBoxID";
            this.textBoxID.Size = new Size(110, 19);
            this.textBoxID.TabIndex = 0;
            this.button表示.Location = new Point(203, 6);
            this.button表示.Name = "button表示";
            this.button表示.Size = new Size(66, 23);
            this.button表示.TabIndex = 1;
            this.button表示.Text = "表示(&D)";
            this.button表示.UseVisualStyleBackColor = true;
            this.button表示.Click += new EventHandler(this.button表示_Click);
            this.columnHeaderItem.Text = "項目";
            this.columnHeaderItem.Width = 140;
            this.columnHeaderValue.Text = "値";
            this.columnHeaderValue.Width = 220;
            this.listView1.Columns.AddRange(new ColumnHeader[] { this.columnHeaderItem, this.columnHeaderValue });
            this.listView1.Dock = DockStyle.Fill;
            this.listView1.FullRowSelect = true;
            this.listView1.HideSelection = false;
            this.listView1.MultiSelect = false;
            this.listView1.Name = "listView1";
            this.listView1.TabIndex = 2;
            this.listView1.View = View.Details;
            this.listView1.DoubleClick += new EventHandler(this.button挿入_Click);
            this.labelStatus.AutoEllipsis = true;
            this.labelStatus.Dock = DockStyle.Bottom;
            this.labelStatus.Name = "labelStatus";
            this.labelStatus.Size = new Size(384, 20);
            this.labelStatus.TextAlign = ContentAlignment.MiddleLeft;
            this.button挿入.Dock = DockStyle.Bottom;
            this.button挿入.Name = "button挿入";
            this.button挿入.Size = new Size(384, 25);
            this.button挿入.TabIndex = 3;
            this.button挿入.Text = "挿入(&I)";
            this.button挿入.UseVisualStyleBackColor = true;
            this.button挿入.Click += new EventHandler(this.button挿入_Click);
            this.AutoScaleDimensions = new SizeF(6f, 12f);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(384, 480);
            this.Controls.Add(this.listView1);
            this.Controls.Add(this.button挿入);
            this.Controls.Add(this.labelStatus);
            this.Controls.Add(this.panelOption);
            this.MinimizeBox = false;
            this.Name = "Form10";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.Manual;
            this.Text = "WOLFデータ";
            this.FormClosing += new FormClosingEventHandler(this.Form10_FormClosing);
            this.VisibleChanged += new EventHandler(this.Form10_VisibleChanged);
            this.panelOption.ResumeLayout(false);
            this.panelOption.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
