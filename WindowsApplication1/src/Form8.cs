/*
 * Checks that the first row of the CSV at sFilename contains every name in csvList[0], the
 * template's header row. Form1.csvParser reads the file on Load. A failed read or a missing name
 * leaves OK disabled, so the dialog can then only be cancelled.
 */
namespace WindowsApplication1
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Windows.Forms;

    /// <summary>
    /// 読込CSVの一行目にテンプレートのCSV項目(csvList[0])がすべてあるか確認する。
    /// すべてある時だけ OK を押せる。
    /// </summary>
    public class Form8 : Form
    {
        public string sFilename;
        public IList csvList;
        private Label labelFile;
        private TextBox textBoxFile;
        private Label labelResult;
        private Button buttonOK;
        private Button buttonキャンセル;

        public Form8()
        {
            this.InitializeComponent();
        }

        private void Form8_Load(object sender, EventArgs e)
        {
            this.textBoxFile.Text = this.sFilename;
            IList rows = Form1.csvParser(this.sFilename);
            if (rows == null || rows.Count == 0)
            {
                this.labelResult.Text = "ファイルの読込みに失敗しました。";
                return;
            }

            // テンプレートの項目のうちCSVの一行目にないもの
            string[] header = (string[])rows[0];
            List<string> missing = new List<string>();
            foreach (string item in (string[])this.csvList[0])
            {
                // Names must match exactly, case included; order and extra columns don't matter.
                // Example: template {ID, Name} passes against {Name, Age, ID} but reports ID
                // against {id, Name}.
                if (Array.IndexOf(header, item) < 0)
                {
                    missing.Add(item);
                }
            }

            if (missing.Count > 0)
            {
                this.labelResult.Text = "読込CSVの一行目はテンプレート作成時に使用したCSVの項目名を設定してください。\r\n見つからない項目：" + string.Join(", ", missing.ToArray());
                return;
            }

            this.labelResult.Text = "テンプレートの項目がすべて見つかりました。";
            this.buttonOK.Enabled = true;
            // Enter confirms only once the check has passed.
            this.AcceptButton = this.buttonOK;
        }

        private void InitializeComponent()
        {
            this.labelFile = new Label();
            this.textBoxFile = new TextBox();
            this.labelResult = new Label();
            this.buttonOK = new Button();
            this.buttonキャンセル = new Button();
            this.SuspendLayout();
            this.labelFile.AutoSize = true;
            this.labelFile.Location = new Point(12, 15);
            this.labelFile.Name = "labelFile";
            this.labelFile.Text = "CSVファイル:";
            this.textBoxFile.Location = new Point(90, 12);
            this.textBoxFile.Name = "textBoxFile";
            this.textBoxFile.ReadOnly = true;
            this.textBoxFile.Size = new Size(290, 19);
            this.textBoxFile.TabStop = false;
            this.labelResult.Location = new Point(12, 42);
            this.labelResult.Name = "labelResult";
            this.labelResult.Size = new Size(368, 60);
            this.buttonOK.DialogResult = DialogResult.OK;
            this.buttonOK.Enabled = false;
            this.buttonOK.Location = new Point(224, 110);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new Size(75, 23);
            this.buttonOK.TabIndex = 0;
            this.buttonOK.Text = "OK";
            this.buttonOK.UseVisualStyleBackColor = true;
            this.buttonキャンセル.DialogResult = DialogResult.Cancel;
            this.buttonキャンセル.Location = new Point(305, 110);
            this.buttonキャンセル.Name = "buttonキャンセル";
            this.buttonキャンセル.Size = new Size(75, 23);
            this.buttonキャンセル.TabIndex = 1;
            this.buttonキャンセル.Text = "キャンセル";
            this.buttonキャンセル.UseVisualStyleBackColor = true;
            this.CancelButton = this.buttonキャンセル;
            this.AutoScaleDimensions = new SizeF(6f, 12f);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(392, 145);
            this.Controls.Add(this.labelFile);
            this.Controls.Add(this.textBoxFile);
            this.Controls.Add(this.labelResult);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.buttonキャンセル);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Form8";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "CSVファイルの確認";
            this.Load += new EventHandler(this.Form8_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
