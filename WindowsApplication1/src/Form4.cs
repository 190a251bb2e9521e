/*
 * Runs a zoom dialog with 75, 100 and 200 percent presets plus a free value from 1 to 500, all
 * held in one integer. Picking a preset or changing the spin box writes ZoomSetting, and its
 * setter calls initZoomSetting to bring every control in line with the new value. The
 * isZoomSetting flag stops the control events raised by that update from looping back into the
 * setter. Setting ZoomSetting from outside syncs the controls the same way. OK and Cancel both
 * just close, and each button's DialogResult tells the caller which one was pressed.
 */
namespace WindowsApplication1
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    public class Form4 : Form
    {
        private IContainer components;
        private GroupBox groupBox1;
        private RadioButton radioButton75;
        private RadioButton radioButton100;
        private RadioButton radioButton200;
        private Button buttonOK;
        private Button buttonキャンセル;
        private NumericUpDown numericUpDown1;
        private Label label任意;
        private Label labelPercent;
        /// <summary>
        /// Hidden radio button in the same group box as the presets, so checking it clears
        /// whichever visible preset was checked.
        /// </summary>
        private RadioButton radioButtonDummy;
        /// <summary>
        /// True only while initZoomSetting is writing to the controls.
        /// </summary>
        private bool isZoomSetting;
        /// <summary>
        /// Starts at 100, but the constructor does not sync the controls to it: the hidden button
        /// stays checked and the spin box stays at 1 until ZoomSetting is set.
        /// </summary>
        private int iZoomSetting = 100;

        public Form4()
        {
            this.InitializeComponent();
        }

        public int ZoomSetting
        {
            get
            {
                return this.iZoomSetting;
            }
            set
            {
                // The value changes as soon as the user picks, before OK or Cancel. After Cancel,
                // a caller has to go by the dialog result rather than by this property.
                this.iZoomSetting = value;
                this.initZoomSetting(this.iZoomSetting);
            }
        }

        private void radioButton200_CheckedChanged(object sender, EventArgs e)
        {
            // CheckedChanged also fires on the button being unchecked; only the newly checked
            // button sets the zoom.
            if (this.isZoomSetting || !this.radioButton200.Checked)
            {
                return;
            }

            this.ZoomSetting = 200;
        }

        private void radioButton100_CheckedChanged(object sender, EventArgs e)
        {
            if (this.isZoomSetting || !this.radioButton100.Checked)
            {
                return;
            }

            this.ZoomSetting = 100;
        }

        private void radioButton75_CheckedChanged(object sender, EventArgs e)
        {
            if (this.isZoomSetting || !this.radioButton75.Checked)
            {
                return;
            }

            this.ZoomSetting = 75;
        }

        private void numericUpDown1_ValueChanged(object sender, EventArgs e)
        {
            if (this.isZoomSetting)
            {
                return;
            }

            // A value typed here that matches a preset checks that preset through the setter, e.g.
            // 75 checks radioButton75.
            this.ZoomSetting = (int)this.numericUpDown1.Value;
        }

        /// <summary>
        /// Both buttons only close the form; the DialogResult assigned in InitializeComponent is
        /// what tells OK and Cancel apart.
        /// </summary>
        private void buttonOK_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void buttonキャンセル_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void initZoomSetting(int zoom)
        {
            // Setting the controls below raises CheckedChanged and ValueChanged. The flag makes
            // those handlers return, so this method does not re-enter itself through the
            // ZoomSetting setter.
            this.isZoomSetting = true;
            switch (zoom)
            {
                case 100:
                    this.radioButton100.Checked = true;
                    this.numericUpDown1.Value = new decimal(100);
                    break;

                case 75:
                    this.radioButton75.Checked = true;
                    this.numericUpDown1.Value = new decimal(75);
                    break;

                case 200:
                    this.radioButton200.Checked = true;
                    this.numericUpDown1.Value = new decimal(200);
                    break;

                default:
                    // Any value other than 75, 100 or 200 checks the hidden radio button, so no
                    // visible preset appears selected.
                    this.radioButtonDummy.Checked = true;
                    // The spin box accepts 1 to 500; a zoom outside that range makes this
                    // assignment throw.
                    this.numericUpDown1.Value = zoom;
                    break;
            }

            this.isZoomSetting = false;
        }

        private void Form4_Load(object sender, EventArgs e)
        {
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// The spin box range of 1 to 500 and the initially checked hidden button set here are the
        /// limits and the fallback that initZoomSetting relies on.
        /// </summary>
        private void InitializeComponent()
        {
            this.groupBox1 = new GroupBox();
            this.labelPercent = new Label();
            this.label任意 = new Label();
            this.numericUpDown1 = new NumericUpDown();
            this.radioButton75 = new RadioButton();
            this.radioButton100 = new RadioButton();
            this.radioButton200 = new RadioButton();
            this.radioButtonDummy = new RadioButton();
            this.buttonOK = new Button();
            this.buttonキャンセル = new Button();
            this.groupBox1.SuspendLayout();
            this.numericUpDown1.BeginInit();
            this.SuspendLayout();
            this.groupBox1.Controls.Add(this.labelPercent);
            this.groupBox1.Controls.Add(this.label任意);
            this.groupBox1.Controls.Add(this.numericUpDown1);
            this.groupBox1.Controls.Add(this.radioButton75);
            this.groupBox1.Controls.Add(this.radioButton100);
            this.groupBox1.Controls.Add(this.radioButton200);
            this.groupBox1.Controls.Add(this.radioButtonDummy);
            this.groupBox1.Location = new Point(10, 12);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new Size(180, 131);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "倍率";
            this.labelPercent.AutoSize = true;
            this.labelPercent.Location = new Point(106, 98);
            this.labelPercent.Name = "labelPercent";
            this.labelPercent.Size = new Size(11, 12);
            this.labelPercent.TabIndex = 4;
            this.labelPercent.Text = "%";
            this.label任意.AutoSize = true;
            this.label任意.Location = new Point(9, 95);
            this.label任意.Name = "label任意";
            this.label任意.Size = new Size(46, 12);
            this.label任意.TabIndex = 3;
            this.label任意.Text = "任意(&E):";
            this.numericUpDown1.Location = new Point(61, 93);
            this.numericUpDown1.Maximum = new decimal(new int[] { 500, 0, 0, 0 });
            this.numericUpDown1.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.numericUpDown1.Name = "numericUpDown1";
            this.numericUpDown1.Size = new Size(44, 19);
            this.numericUpDown1.TabIndex = 2;
            this.numericUpDown1.TextAlign = HorizontalAlignment.Right;
            this.numericUpDown1.Value = new decimal(new int[] { 1, 0, 0, 0 });
            this.numericUpDown1.ValueChanged += new EventHandler(this.numericUpDown1_ValueChanged);
            this.radioButton75.AutoSize = true;
            this.radioButton75.Location = new Point(11, 63);
            this.radioButton75.Name = "radioButton75";
            this.radioButton75.Size = new Size(55, 16);
            this.radioButton75.TabIndex = 0;
            this.radioButton75.TabStop = true;
            this.radioButton75.Text = "75%(&7)";
            this.radioButton75.UseVisualStyleBackColor = true;
            this.radioButton75.CheckedChanged += new EventHandler(this.radioButton75_CheckedChanged);
            this.radioButton100.AutoSize = true;
            this.radioButton100.Location = new Point(11, 41);
            this.radioButton100.Name = "radioButton100";
            this.radioButton100.Size = new Size(61, 16);
            this.radioButton100.TabIndex = 0;
            this.radioButton100.TabStop = true;
            this.radioButton100.Text = "100%(&1)";
            this.radioButton100.UseVisualStyleBackColor = true;
            this.radioButton100.CheckedChanged += new EventHandler(this.radioButton100_CheckedChanged);
            this.radioButton200.AutoSize = true;
            this.radioButton200.Location = new Point(11, 19);
            this.radioButton200.Name = "radioButton200";
            this.radioButton200.Size = new Size(61, 16);
            this.radioButton200.TabIndex = 0;
            this.radioButton200.TabStop = true;
            this.radioButton200.Text = "200%(&2)";
            this.radioButton200.UseVisualStyleBackColor = true;
            this.radioButton200.CheckedChanged += new EventHandler(this.radioButton200_CheckedChanged);
            this.radioButtonDummy.AutoSize = true;
            this.radioButtonDummy.Checked = true;
            this.radioButtonDummy.Location = new Point(61, 94);
            this.radioButtonDummy.Name = "radioButtonDummy";
            this.radioButtonDummy.Size = new Size(61, 16);
            this.radioButtonDummy.TabIndex = 5;
            this.radioButtonDummy.Text = "Dummy";
            this.radioButtonDummy.UseVisualStyleBackColor = true;
            this.radioButtonDummy.Visible = false;
            this.buttonOK.DialogResult = DialogResult.OK;
            this.buttonOK.Location = new Point(22, 158);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new Size(75, 23);
            this.buttonOK.TabIndex = 1;
            this.buttonOK.Text = "OK";
            this.buttonOK.UseVisualStyleBackColor = true;
            this.buttonOK.Click += new EventHandler(this.buttonOK_Click);
            this.buttonキャンセル.DialogResult = DialogResult.Cancel;
            this.buttonキャンセル.Location = new Point(103, 158);
            this.buttonキャンセル.Name = "buttonキャンセル";
            this.buttonキャンセル.Size = new Size(75, 23);
            this.buttonキャンセル.TabIndex = 2;
            this.buttonキャンセル.Text = "キャンセル";
            this.buttonキャンセル.UseVisualStyleBackColor = true;
            this.buttonキャンセル.Click += new EventHandler(this.buttonキャンセル_Click);
            this.AutoScaleDimensions = new SizeF(6f, 12f);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(201, 194);
            this.Controls.Add(this.buttonキャンセル);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.groupBox1);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Form4";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Text = "ズーム";
            this.Load += new EventHandler(this.Form4_Load);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.numericUpDown1.EndInit();
            this.ResumeLayout(false);
        }
    }
}
