/*
 * Lists patients from DSM001 whose PTINF_PTID starts with the typed text and returns the chosen
 * numbers. The list loads once on Load and again on each 検索 click, both through LoadPatients. OK
 * carries DialogResult.OK, and its Click handler runs before the dialog closes. That handler fills
 * selectedPTIDs from the selected rows, or from the typed text when no row is selected, and
 * SelectedPTIDs then exposes that array.
 */
namespace WindowsApplication1
{
    using System;
    using System.Drawing;
    using System.Windows.Forms;
    using Npgsql;

    /// <summary>
    /// 帳票を作る患者を WOLF DB (DSM001) から選ぶ。複数選択で複数ページ。
    /// 何も選ばずに患者番号を入力した時はその番号を使う。
    /// </summary>
    public class Form3 : Form
    {
        private string[] selectedPTIDs;
        private Label labelID;
        private TextBox textBoxID;
        private Button button検索;
        private ListView listView1;
        private ColumnHeader columnHeaderID;
        private ColumnHeader columnHeaderName;
        private Button buttonOK;
        private Button buttonキャンセル;

        public Form3()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// 選択された患者番号。未選択かつ未入力なら null。
        /// </summary>
        public string[] SelectedPTIDs
        {
            get
            {
                return this.selectedPTIDs;
            }
        }

        /// <summary>
        /// 入力した番号で始まる患者を一覧にする。
        /// </summary>
        private void LoadPatients()
        {
            // Cleared first, so a failed query leaves an empty list rather than the previous
            // results.
            this.listView1.Items.Clear();
            try
            {
                using (NpgsqlConnection conn = new NpgsqlConnection(Form1.WolfConnectionString()))
                {
                    conn.Open();
                    NpgsqlCommand cmd = new NpgsqlCommand("SELECT PTINF_PTID, PTINF_NAME FROM DSM001 WHERE PTINF_PTID LIKE @id ORDER BY PTINF_PTID", conn);
                    // Prefix match: "12" becomes "12%", and an empty box gives "%", which lists
                    // every row. The text goes in as a parameter, not spliced into the SQL.
                    cmd.Parameters.AddWithValue("@id", this.textBoxID.Text.Trim() + "%");
                    using (NpgsqlDataReader dr = cmd.ExecuteReader())
                    {
                        while (dr.Read())
                        {
                            this.listView1.Items.Add(new ListViewItem(new string[] { dr.GetValue(0).ToString(), dr.GetValue(1).ToString() }));
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("WOLF DBから患者を取得できませんでした。\r\n" + ex.Message, "BRILELIX");
            }
        }

        private void Form3_Load(object sender, EventArgs e)
        {
            this.LoadPatients();
        }

        private void button検索_Click(object sender, EventArgs e)
        {
            this.LoadPatients();
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            if (this.listView1.SelectedItems.Count > 0)
            {
                this.selectedPTIDs = new string[this.listView1.SelectedItems.Count];
                for (int i = 0; i < this.selectedPTIDs.Length; i++)
                {
                    // An item's Text is its first column, PTINF_PTID.
                    this.selectedPTIDs[i] = this.listView1.SelectedItems[i].Text;
                }
            }
            else if (this.textBoxID.Text.Trim() != "")
            {
                // A typed number is returned even if the search found no such patient.
                this.selectedPTIDs = new string[] { this.textBoxID.Text.Trim() };
            }
        }

        /// <summary>
        /// AcceptButton is OK, so Enter in the text box confirms instead of searching.
        /// </summary>
        private void InitializeComponent()
        {
            this.labelID = new Label();
            this.textBoxID = new TextBox();
            this.button検索 = new Button();
            this.listView1 = new ListView();
            this.columnHeaderID = new ColumnHeader();
            this.columnHeaderName = new ColumnHeader();
            this.buttonOK = new Button();
            this.buttonキャンセル = new Button();
            this.SuspendLayout();
            this.labelID.AutoSize = true;
            this.labelID.Location = new Point(12, 15);
            this.labelID.Name = "labelID";
            this.labelID.Text = "患者番号(&P):";
            this.textBoxID.Location = new Point(90, 12);
            this.textBoxID.Name = "textBoxID";
            this.textBoxID.Size = new Size(110, 19);
            this.textBoxID.TabIndex = 0;
            this.button検索.Location = new Point(206, 10);
            this.button検索.Name = "button検索";
            this.button検索.Size = new Size(66, 23);
            this.button検索.TabIndex = 1;
            this.button検索.Text = "検索(&S)";
            this.button検索.UseVisualStyleBackColor = true;
            this.button検索.Click += new EventHandler(this.button検索_Click);
            this.columnHeaderID.Text = "患者番号";
            this.columnHeaderID.Width = 120;
            this.columnHeaderName.Text = "氏名";
            this.columnHeaderName.Width = 110;
            this.listView1.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.listView1.Columns.AddRange(new ColumnHeader[] { this.columnHeaderID, this.columnHeaderName });
            this.listView1.FullRowSelect = true;
            this.listView1.HideSelection = false;
            this.listView1.Location = new Point(12, 40);
            this.listView1.Name = "listView1";
            this.listView1.Size = new Size(260, 260);
            this.listView1.TabIndex = 2;
            this.listView1.View = View.Details;
            this.buttonOK.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.buttonOK.DialogResult = DialogResult.OK;
            this.buttonOK.Location = new Point(116, 310);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new Size(75, 23);
            this.buttonOK.TabIndex = 3;
            this.buttonOK.Text = "OK";
            this.buttonOK.UseVisualStyleBackColor = true;
            this.buttonOK.Click += new EventHandler(this.buttonOK_Click);
            this.buttonキャンセル.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.buttonキャンセル.DialogResult = DialogResult.Cancel;
            this.buttonキャンセル.Location = new Point(197, 310);
            this.buttonキャンセル.Name = "buttonキャンセル";
            this.buttonキャンセル.Size = new Size(75, 23);
            this.buttonキャンセル.TabIndex = 4;
            this.buttonキャンセル.Text = "キャンセル";
            this.buttonキャンセル.UseVisualStyleBackColor = true;
            this.AcceptButton = this.buttonOK;
            this.CancelButton = this.buttonキャンセル;
            this.AutoScaleDimensions = new SizeF(6f, 12f);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(284, 345);
            this.Controls.Add(this.labelID);
            this.Controls.Add(this.textBoxID);
            this.Controls.Add(this.button検索);
            this.Controls.Add(this.listView1);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.buttonキャンセル);
            this.MinimizeBox = false;
            this.Name = "Form3";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "患者選択";
            this.Load += new EventHandler(this.Form3_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
