/*
 * Builds a two-level tree from DBItemList.xml beside the executable and records the user's choice
 * in public fields. Load reads the Category table: each row becomes a parent node keyed by its
 * Table value, and the rows of the table with that name become its child nodes keyed by Field.
 * Node ImageKey carries data rather than an image: a parent's holds PmKey and a child's holds
 * Convert. The button handlers copy these node values into rMode and the string fields, then close
 * the dialog; after Cancel the strings stay null.
 */
namespace WindowsApplication1
{
    using System;
    using System.Data;
    using System.Drawing;
    using System.IO;
    using System.Text;
    using System.Windows.Forms;
    using System.Xml;

    /// <summary>
    /// 関連付け。DBItemList.xml の項目をツリーで選ぶ。
    /// rMode 0 = 選択項目を関連付け、1 = チェック項目を一括作成、-1 = キャンセル。
    /// </summary>
    public class Form2 : Form
    {
        public TreeView treeView1;
        public int rMode = -1;
        public string sViewName;
        public string sTableName;
        public string sItemName;
        public string sConvert;
        public string sPmKey;
        private Button button関連付け;
        private Button button一括作成;
        private Button buttonキャンセル;

        public Form2()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// 実行ファイルの横の DBItemList.xml を読む (PropertyForm1 と同じ読み方)。
        /// </summary>
        internal static DataSet ReadDBItemList()
        {
            // The DTD is ignored and the resolver is null, so a DOCTYPE does not stop the read and
            // no external resource is loaded; Encoding.Default reads the file in the system's ANSI
            // code page.
            DataSet dataSet = new DataSet();
            XmlReaderSettings settings = new XmlReaderSettings();
            settings.DtdProcessing = DtdProcessing.Ignore;
            settings.XmlResolver = null;
            using (StreamReader reader = new StreamReader(Application.StartupPath + "\\DBItemList.xml", Encoding.Default))
            using (XmlReader xmlReader = XmlReader.Create(reader, settings))
            {
                dataSet.ReadXml(xmlReader);
            }

            return dataSet;
        }

        private void Form2_Load(object sender, EventArgs e)
        {
            // 親ノード: Name=テーブル, ImageKey=主キー。子ノード: Name=フィールド, ImageKey=Convert
            try
            {
                using (DataSet dataSet = ReadDBItemList())
                {
                    foreach (DataRow category in dataSet.Tables["Category"].Rows)
                    {
                        TreeNode node = this.treeView1.Nodes.Add(category["Table"].ToString(), category["CategoryName"].ToString(), category["PmKey"].ToString());
                        // A Category row whose Table has no matching table gives null here, and
                        // the loop then throws into the catch below, keeping the nodes added so
                        // far.
                        DataTable itemTable = dataSet.Tables[category["Table"].ToString()];
                        foreach (DataRow item in itemTable.Rows)
                        {
                            // Item tables with three or fewer columns have no Convert column, so
                            // their child nodes get an empty ImageKey.
                            node.Nodes.Add(item["Field"].ToString(), item["ItemName"].ToString(), itemTable.Columns.Count > 3 ? item["Convert"].ToString() : "");
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("ＤＢ項目リストの作成に失敗しました。\r\n" + ex.Message);
            }
        }

        private void button関連付け_Click(object sender, EventArgs e)
        {
            TreeNode node = this.treeView1.SelectedNode;
            // A null Parent means a category node was picked, and it has no field to link.
            if (node == null || node.Parent == null)
            {
                MessageBox.Show("関連付ける項目を選択してください。", "BRILELIX");
                return;
            }

            this.sViewName = node.Text;
            this.sTableName = node.Parent.Name;
            this.sItemName = node.Name;
            this.sConvert = node.ImageKey;
            this.sPmKey = node.Parent.ImageKey;
            this.rMode = 0;
            // Setting DialogResult closes the modal dialog.
            this.DialogResult = DialogResult.OK;
        }

        private void button一括作成_Click(object sender, EventArgs e)
        {
            // Only the mode is recorded here; the checked nodes remain in the public treeView1.
            this.rMode = 1;
            this.DialogResult = DialogResult.OK;
        }

        private void InitializeComponent()
        {
            this.treeView1 = new TreeView();
            this.button関連付け = new Button();
            this.button一括作成 = new Button();
            this.buttonキャンセル = new Button();
            this.SuspendLayout();
            this.treeView1.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.treeView1.CheckBoxes = true;
            this.treeView1.HideSelection = false;
            this.treeView1.Location = new Point(12, 12);
            this.treeView1.Name = "treeView1";
            this.treeView1.Size = new Size(260, 300);
            this.treeView1.TabIndex = 0;
            this.button関連付け.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.button関連付け.Location = new Point(12, 322);
            this.button関連付け.Name = "button関連付け";
            this.button関連付け.Size = new Size(80, 23);
            this.button関連付け.TabIndex = 1;
            this.button関連付け.Text = "関連付け(&K)";
            this.button関連付け.UseVisualStyleBackColor = true;
            this.button関連付け.Click += new EventHandler(this.button関連付け_Click);
            this.button一括作成.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.button一括作成.Location = new Point(102, 322);
            this.button一括作成.Name = "button一括作成";
            this.button一括作成.Size = new Size(80, 23);
            this.button一括作成.TabIndex = 2;
            this.button一括作成.Text = "一括作成(&B)";
            this.button一括作成.UseVisualStyleBackColor = true;
            this.button一括作成.Click += new EventHandler(this.button一括作成_Click);
            this.buttonキャンセル.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.buttonキャンセル.DialogResult = DialogResult.Cancel;
            this.buttonキャンセル.Location = new Point(192, 322);
            this.buttonキャンセル.Name = "buttonキャンセル";
            this.buttonキャンセル.Size = new Size(80, 23);
            this.buttonキャンセル.TabIndex = 3;
            this.buttonキャンセル.Text = "キャンセル";
            this.buttonキャンセル.UseVisualStyleBackColor = true;
            this.CancelButton = this.buttonキャンセル;
            this.AutoScaleDimensions = new SizeF(6f, 12f);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(284, 357);
            this.Controls.Add(this.treeView1);
            this.Controls.Add(this.button関連付け);
            this.Controls.Add(this.button一括作成);
            this.Controls.Add(this.buttonキャンセル);
            this.MinimizeBox = false;
            this.Name = "Form2";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "関連付け";
            this.Load += new EventHandler(this.Form2_Load);
            this.ResumeLayout(false);
        }
    }
}
