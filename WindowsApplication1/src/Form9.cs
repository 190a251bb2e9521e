/*
 * Edits a width and height in mm, each 1 to 999, copying them into the spin boxes on Load and back
 * on OK.
 */
namespace WindowsApplication1
{
    using System;
    using System.Drawing;
    using System.Windows.Forms;

    /// <summary>
    /// ﾕｰｻﾞｰ定義ｻｲｽﾞ(mm)の入力。キャンセル時は iWidth, iHeight を変更しない。
    /// </summary>
    public class Form9 : Form
    {
        public int iWidth;
        public int iHeight;
        private Label labelWidth;
        private Label labelHeight;
        private NumericUpDown numericUpDownWidth;
        private NumericUpDown numericUpDownHeight;
        private Button buttonOK;
        private Button buttonキャンセル;

        public Form9()
        {
            this.InitializeComponent();
        }

        private void Form9_Load(object sender, EventArgs e)
        {
            // Values outside 1–999 throw here, so iWidth and iHeight must be set in range before
            // the dialog is shown.
            this.numericUpDownWidth.Value = this.iWidth;
            this.numericUpDownHeight.Value = this.iHeight;
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            // Click runs before the dialog closes; DecimalPlaces is 0, so the casts lose nothing.
            this.iWidth = (int)this.numericUpDownWidth.Value;
            this.iHeight = (int)this.numericUpDownHeight.Value;
        }

        private void InitializeComponent()
        {
            this.labelWidth = new Label();
            this.labelHeight = new Label();
            this.numericUpDownWidth = new NumericUpDown();
            this.numericUpDownHeight = new NumericUpDown();
            this.buttonOK = new Button();
            this.buttonキャンセル = new Button();
            this.numericUpDownWidth.BeginInit();
            this.numericUpDownHeight.BeginInit();
            this.SuspendLayout();
            this.labelWidth.AutoSize = true;
            this.labelWidth.Location = new Point(12, 15);
            this.labelWidth.Name = "labelWidth";
            this.labelWidth.Text = "幅(&W) mm:";
            this.numericUpDownWidth.Location = new Point(90, 12);
            this.numericUpDownWidth.Maximum = new decimal(999);
            this.numericUpDownWidth.Minimum = new decimal(1);
            this.numericUpDownWidth.Name = "numericUpDownWidth";
            this.numericUpDownWidth.Size = new Size(60, 19);
            this.numericUpDownWidth.TabIndex = 0;
            this.labelHeight.AutoSize = true;
            this.labelHeight.Location = new Point(12, 43);
            this.labelHeight.Name = "labelHeight";
            this.labelHeight.Text = "高さ(&H) mm:";
            this.numericUpDownHeight.Location = new Point(90, 40);
            this.numericUpDownHeight.Maximum = new decimal(999);
            this.numericUpDownHeight.Minimum = new decimal(1);
            this.numericUpDownHeight.Name = "numericUpDownHeight";
            this.numericUpDownHeight.Size = new Size(60, 19);
            this.numericUpDownHeight.TabIndex = 1;
            this.buttonOK.DialogResult = DialogResult.OK;
            this.buttonOK.Location = new Point(12, 75);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new Size(75, 23);
            this.buttonOK.TabIndex = 2;
            this.buttonOK.Text = "OK";
            this.buttonOK.UseVisualStyleBackColor = true;
            this.buttonOK.Click += new EventHandler(this.buttonOK_Click);
            this.buttonキャンセル.DialogResult = DialogResult.Cancel;
            this.buttonキャンセル.Location = new Point(97, 75);
            this.buttonキャンセル.Name = "buttonキャンセル";
            this.buttonキャンセル.Size = new Size(75, 23);
            this.buttonキャンセル.TabIndex = 3;
            this.buttonキャンセル.Text = "キャンセル";
            this.buttonキャンセル.UseVisualStyleBackColor = true;
            this.AcceptButton = this.buttonOK;
            this.CancelButton = this.buttonキャンセル;
            this.AutoScaleDimensions = new SizeF(6f, 12f);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(184, 110);
            this.Controls.Add(this.labelWidth);
            this.Controls.Add(this.numericUpDownWidth);
            this.Controls.Add(this.labelHeight);
            this.Controls.Add(this.numericUpDownHeight);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.buttonキャンセル);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Form9";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "ﾕｰｻﾞｰ定義ｻｲｽﾞ";
            this.Load += new EventHandler(this.Form9_Load);
            this.numericUpDownWidth.EndInit();
            this.numericUpDownHeight.EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
