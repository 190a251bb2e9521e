/*
 * Asks whether to save the shown page or all pages; SaveType reads the radio buttons at call time.
 */
namespace WindowsApplication1
{
    using System;
    using System.Drawing;
    using System.Windows.Forms;

    /// <summary>
    /// 複数ページ帳票の保存方法の選択。SaveType 1 = すべてのページ、0 = 表示中のページ。
    /// </summary>
    public class SaveDocSelectDialog : Form
    {
        private RadioButton radioButtonPage;
        private RadioButton radioButtonAll;
        private Button buttonOK;
        private Button buttonキャンセル;

        public SaveDocSelectDialog()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// radioButtonPage starts checked, so this is 0 unless the user picks all pages.
        /// </summary>
        public int SaveType
        {
            get
            {
                return this.radioButtonAll.Checked ? 1 : 0;
            }
        }

        private void InitializeComponent()
        {
            this.radioButtonPage = new RadioButton();
            this.radioButtonAll = new RadioButton();
            this.buttonOK = new Button();
            this.buttonキャンセル = new Button();
            this.SuspendLayout();
            this.radioButtonPage.AutoSize = true;
            this.radioButtonPage.Checked = true;
            this.radioButtonPage.Location = new Point(16, 14);
            this.radioButtonPage.Name = "radioButtonPage";
            this.radioButtonPage.TabIndex = 0;
            this.radioButtonPage.TabStop = true;
            this.radioButtonPage.Text = "表示中のページを保存(&P)";
            this.radioButtonPage.UseVisualStyleBackColor = true;
            this.radioButtonAll.AutoSize = true;
            this.radioButtonAll.Location = new Point(16, 38);
            this.radioButtonAll.Name = "radioButtonAll";
            this.radioButtonAll.TabIndex = 1;
            this.radioButtonAll.Text = "すべてのページを保存(&A)";
            this.radioButtonAll.UseVisualStyleBackColor = true;
            this.buttonOK.DialogResult = DialogResult.OK;
            this.buttonOK.Location = new Point(40, 72);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new Size(75, 23);
            this.buttonOK.TabIndex = 2;
            this.buttonOK.Text = "OK";
            this.buttonOK.UseVisualStyleBackColor = true;
            this.buttonキャンセル.DialogResult = DialogResult.Cancel;
            this.buttonキャンセル.Location = new Point(125, 72);
            this.buttonキャンセル.Name = "buttonキャンセル";
            this.buttonキャンセル.Size = new Size(75, 23);
            this.buttonキャンセル.TabIndex = 3;
            this.buttonキャンセル.Text = "キャンセル";
            this.buttonキャンセル.UseVisualStyleBackColor = true;
            this.AcceptButton = this.buttonOK;
            this.CancelButton = this.buttonキャンセル;
            this.AutoScaleDimensions = new SizeF(6f, 12f);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(216, 108);
            this.Controls.Add(this.radioButtonPage);
            this.Controls.Add(this.radioButtonAll);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.buttonキャンセル);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SaveDocSelectDialog";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "帳票の保存";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
