/*
 * A modal pick list. ShowDialog(LabelText) fills the list from the label's DataList and blocks.
 * Double-click, OK or Enter writes the selected entry to the label's SText and closes with
 * DialogResult.OK.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace DocControlLib
{
	/// <summary>
	/// 入力候補一覧。選んだ候補をラベルテキストの文字列にする
	/// </summary>
	public class DataListForm1 : Form
	{
		private ListBox listBox1;
		private Button buttonOK;
		private Button buttonキャンセル;
		private LabelText parent = null;

		public DataListForm1() {
			InitializeComponent();
		}

		private void InitializeComponent() {
			this.listBox1 = new ListBox();
			this.buttonOK = new Button();
			this.buttonキャンセル = new Button();
			this.SuspendLayout();
			this.listBox1.Location = new Point(8, 8);
			this.listBox1.Size = new Size(276, 196);
			this.listBox1.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			this.listBox1.DoubleClick += new EventHandler(this.buttonOK_Click);
			this.buttonOK.Location = new Point(128, 212);
			this.buttonOK.Size = new Size(75, 23);
			this.buttonOK.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			this.buttonOK.Text = "OK";
			this.buttonOK.Click += new EventHandler(this.buttonOK_Click);
			this.buttonキャンセル.Location = new Point(209, 212);
			this.buttonキャンセル.Size = new Size(75, 23);
			this.buttonキャンセル.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			this.buttonキャンセル.Text = "キャンセル";
			this.buttonキャンセル.DialogResult = DialogResult.Cancel;
			this.AcceptButton = this.buttonOK;
			this.CancelButton = this.buttonキャンセル;
			this.ClientSize = new Size(292, 243);
			this.Controls.Add(this.listBox1);
			this.Controls.Add(this.buttonOK);
			this.Controls.Add(this.buttonキャンセル);
			this.FormBorderStyle = FormBorderStyle.SizableToolWindow;
			this.StartPosition = FormStartPosition.CenterParent;
			this.Text = "入力候補一覧";
			this.ResumeLayout(false);
		}

		public void ShowDialog(LabelText parent) {
			this.parent = parent;
			listBox1.Items.AddRange(parent.DataList.ToArray());
			base.ShowDialog();
		}

		private void buttonOK_Click(object sender, EventArgs e) {
			// With nothing selected, the dialog stays open.
			if (listBox1.SelectedIndex < 0) {
				return;
			}
			parent.SText = listBox1.SelectedItem.ToString();
			this.DialogResult = DialogResult.OK;
			this.Close();
		}
	}
}
