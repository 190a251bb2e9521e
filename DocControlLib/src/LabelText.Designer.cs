using System;

namespace DocControlLib
{
	partial class LabelText
	{
		/// <summary> 
		/// 必要なデザイナ変数です
		/// </summary>
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.ToolTip toolTip1;

		/// <summary> 
		/// 使用中のリソースをすべてクリーンアップします
		/// </summary>
		/// <param name="disposing">マネージ リソースを破棄する場合は true を指定し、その他の場合は false を指定します</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region コンポーネント デザイナの生成コード

		/// <summary> 
		/// デザイナ サポートに必要なメソッドです。このメソッドの内容を 
		/// コード エディタで変更しないでください。
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DocControlLib.LabelText));
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.入力候補一覧LToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.wOLFデータToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem3 = new System.Windows.Forms.ToolStripSeparator();
            this.プロパティRToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.wOLFDB項目ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.cSV項目VToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.マス1文字設定1ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.マス1文字右詰めToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.フォントFToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.配置ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.横位置HToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.左寄せLToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.中央揃えToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.右詰めRToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.均等割付ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.縦位置VToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.左詰めLToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.中央揃えCToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.右詰めRToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.均等割付EToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.透過OToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripSeparator();
            this.関連付けKToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.関連付け解除CToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem2 = new System.Windows.Forms.ToolStripSeparator();
            this.整列JToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.左LToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.上TToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.同じサイズに揃えるMToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.幅WToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.高さHToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.両方BToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.桁項目設定ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator複数選択 = new System.Windows.Forms.ToolStripSeparator();
            this.複製CToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.削除DToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.textBox1 = new System.Windows.Forms.TextBox();
            this.fontDialog1 = new System.Windows.Forms.FontDialog();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.contextMenuStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.入力候補一覧LToolStripMenuItem,
            this.wOLFデータToolStripMenuItem,
            this.toolStripMenuItem3,
            this.プロパティRToolStripMenuItem,
            this.wOLFDB項目ToolStripMenuItem,
            this.cSV項目VToolStripMenuItem,
            this.マス1文字設定1ToolStripMenuItem,
            this.マス1文字右詰めToolStripMenuItem,
            this.toolStripSeparator1,
            this.フォントFToolStripMenuItem,
            this.配置ToolStripMenuItem,
            this.透過OToolStripMenuItem,
            this.toolStripMenuItem1,
            this.関連付けKToolStripMenuItem,
            this.関連付け解除CToolStripMenuItem,
            this.toolStripMenuItem2,
            this.整列JToolStripMenuItem,
            this.同じサイズに揃えるMToolStripMenuItem,
            this.桁項目設定ToolStripMenuItem,
            this.toolStripSeparator複数選択,
            this.複製CToolStripMenuItem,
            this.削除DToolStripMenuItem});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new System.Drawing.Size(211, 408);
            this.contextMenuStrip1.Opening += new System.ComponentModel.CancelEventHandler(this.contextMenuStrip1_Opening);
            this.contextMenuStrip1.Closing += new System.Windows.Forms.ToolStripDropDownClosingEventHandler(this.contextMenuStrip1_Closing);
            // 
            // 入力候補一覧LToolStripMenuItem
            // 
            this.入力候補一覧LToolStripMenuItem.Name = "入力候補一覧LToolStripMenuItem";
            this.入力候補一覧LToolStripMenuItem.Size = new System.Drawing.Size(210, 22);
            this.入力候補一覧LToolStripMenuItem.Text = "入力候補一覧(&L)";
            this.入力候補一覧LToolStripMenuItem.Visible = false;
            this.入力候補一覧LToolStripMenuItem.Click += new System.EventHandler(this.入力候補一覧LToolStripMenuItem_Click);
            // 
            // wOLFデータToolStripMenuItem
            // 
            this.wOLFデータToolStripMenuItem.Name = "wOLFデータToolStripMenuItem";
            this.wOLFデータToolStripMenuItem.Size = new System.Drawing.Size(210, 22);
            this.wOLFデータToolStripMenuItem.Text = "WOLFデータ(&W)";
            this.wOLFデータToolStripMenuItem.Visible = false;
            this.wOLFデータToolStripMenuItem.Click += new System.EventHandler(this.wOLFデータToolStripMenuItem_Click);
            // 
            // toolStripMenuItem3
            // 
            this.toolStripMenuItem3.Name = "toolStripMenuItem3";
            this.toolStripMenuItem3.Size = new System.Drawing.Size(207, 6);
            this.toolStripMenuItem3.Visible = false;
            // 
            // プロパティRToolStripMenuItem
            // 
            this.プロパティRToolStripMenuItem.Name = "プロパティRToolStripMenuItem";
            this.プロパティRToolStripMenuItem.Size = new System.Drawing.Size(210, 22);
            this.プロパティRToolStripMenuItem.Text = "プロパティ(&P)";
            this.プロパティRToolStripMenuItem.Click += new System.EventHandler(this.プロパティRToolStripMenuItem_Click);
            // 
            // wOLFDB項目ToolStripMenuItem
            // 
            this.wOLFDB項目ToolStripMenuItem.Name = "wOLFDB項目ToolStripMenuItem";
            this.wOLFDB項目ToolStripMenuItem.Size = new System.Drawing.Size(210, 22);
            this.wOLFDB項目ToolStripMenuItem.Text = "WOLFDB項目(&W)";
            // 
            // cSV項目VToolStripMenuItem
            // 
            this.cSV項目VToolStripMenuItem.Name = "cSV項目VToolStripMenuItem";
            this.cSV項目VToolStripMenuItem.Size = new System.Drawing.Size(210, 22);
            this.cSV項目VToolStripMenuItem.Text = "CSV項目(&V)";
            this.cSV項目VToolStripMenuItem.Visible = false;
            // 
            // マス1文字設定1ToolStripMenuItem
            // 
            this.マス1文字設定1ToolStripMenuItem.Name = "マス1文字設定1ToolStripMenuItem";
            this.マス1文字設定1ToolStripMenuItem.Size = new System.Drawing.Size(210, 22);
            this.マス1文字設定1ToolStripMenuItem.Text = "1マス1文字設定(&1)";
            this.マス1文字設定1ToolStripMenuItem.Visible = false;
            // 
            // マス1文字右詰めToolStripMenuItem
            // 
            this.マス1文字右詰めToolStripMenuItem.Name = "マス1文字右詰めToolStripMenuItem";
            this.マス1文字右詰めToolStripMenuItem.Size = new System.Drawing.Size(210, 22);
            this.マス1文字右詰めToolStripMenuItem.Tag = "SET_RIGHT";
            this.マス1文字右詰めToolStripMenuItem.Text = "1マス1文字設定時右詰め(&G)";
            this.マス1文字右詰めToolStripMenuItem.Visible = false;
            this.マス1文字右詰めToolStripMenuItem.Click += new System.EventHandler(this.マス1文字右詰めToolStripMenuItem_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(207, 6);
            // 
            // フォントFToolStripMenuItem
            // 
            this.フォントFToolStripMenuItem.Name = "フォントFToolStripMenuItem";
            this.フォントFToolStripMenuItem.Size = new System.Drawing.Size(210, 22);
            this.フォントFToolStripMenuItem.Text = "フォント(&F)";
            this.フォントFToolStripMenuItem.Click += new System.EventHandler(this.フォントFToolStripMenuItem_Click);
            // 
            // 配置ToolStripMenuItem
            // 
            this.配置ToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.横位置HToolStripMenuItem,
            this.縦位置VToolStripMenuItem});
            this.配置ToolStripMenuItem.Name = "配置ToolStripMenuItem";
            this.配置ToolStripMenuItem.Size = new System.Drawing.Size(210, 22);
            this.配置ToolStripMenuItem.Text = "配置(&A)";
            // 
            // 横位置HToolStripMenuItem
            // 
            this.横位置HToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.左寄せLToolStripMenuItem,
            this.中央揃えToolStripMenuItem,
            this.右詰めRToolStripMenuItem,
            this.均等割付ToolStripMenuItem});
            this.横位置HToolStripMenuItem.Name = "横位置HToolStripMenuItem";
            this.横位置HToolStripMenuItem.Size = new System.Drawing.Size(122, 22);
            this.横位置HToolStripMenuItem.Text = "横位置(&H)";
            // 
            // 左寄せLToolStripMenuItem
            // 
            this.左寄せLToolStripMenuItem.Checked = true;
            this.左寄せLToolStripMenuItem.CheckState = System.Windows.Forms.CheckState.Checked;
            this.左寄せLToolStripMenuItem.Name = "左寄せLToolStripMenuItem";
            this.左寄せLToolStripMenuItem.Size = new System.Drawing.Size(133, 22);
            this.左寄せLToolStripMenuItem.Text = "左詰め(&L)";
            this.左寄せLToolStripMenuItem.Click += new System.EventHandler(this.左寄せLToolStripMenuItem_Click);
            // 
            // 中央揃えToolStripMenuItem
            // 
            this.中央揃えToolStripMenuItem.Name = "中央揃えToolStripMenuItem";
            this.中央揃えToolStripMenuItem.Size = new System.Drawing.Size(133, 22);
            this.中央揃えToolStripMenuItem.Text = "中央揃え(&C)";
            this.中央揃えToolStripMenuItem.Click += new System.EventHandler(this.中央揃えToolStripMenuItem_Click);
            // 
            // 右詰めRToolStripMenuItem
            // 
            this.右詰めRToolStripMenuItem.Name = "右詰めRToolStripMenuItem";
            this.右詰めRToolStripMenuItem.Size = new System.Drawing.Size(133, 22);
            this.右詰めRToolStripMenuItem.Text = "右詰め(&R)";
            this.右詰めRToolStripMenuItem.Click += new System.EventHandler(this.右詰めRToolStripMenuItem_Click);
            // 
            // 均等割付ToolStripMenuItem
            // 
            this.均等割付ToolStripMenuItem.Name = "均等割付ToolStripMenuItem";
            this.均等割付ToolStripMenuItem.Size = new System.Drawing.Size(133, 22);
            this.均等割付ToolStripMenuItem.Text = "均等割付(&E)";
            this.均等割付ToolStripMenuItem.Click += new System.EventHandler(this.均等割付ToolStripMenuItem_Click);
            // 
            // 縦位置VToolStripMenuItem
            // 
            this.縦位置VToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.左詰めLToolStripMenuItem,
            this.中央揃えCToolStripMenuItem,
            this.右詰めRToolStripMenuItem1,
            this.均等割付EToolStripMenuItem});
            this.縦位置VToolStripMenuItem.Name = "縦位置VToolStripMenuItem";
            this.縦位置VToolStripMenuItem.Size = new System.Drawing.Size(122, 22);
            this.縦位置VToolStripMenuItem.Text = "縦位置(&V)";
            // 
            // 左詰めLToolStripMenuItem
            // 
            this.左詰めLToolStripMenuItem.Name = "左詰めLToolStripMenuItem";
            this.左詰めLToolStripMenuItem.Size = new System.Drawing.Size(133, 22);
            this.左詰めLToolStripMenuItem.Text = "上詰め(&U)";
            this.左詰めLToolStripMenuItem.Click += new System.EventHandler(this.左詰めLToolStripMenuItem_Click);
            // 
            // 中央揃えCToolStripMenuItem
            // 
            this.中央揃えCToolStripMenuItem.Checked = true;
            this.中央揃えCToolStripMenuItem.CheckState = System.Windows.Forms.CheckState.Checked;
            this.中央揃えCToolStripMenuItem.Name = "中央揃えCToolStripMenuItem";
            this.中央揃えCToolStripMenuItem.Size = new System.Drawing.Size(133, 22);
            this.中央揃えCToolStripMenuItem.Text = "中央揃え(&C)";
            this.中央揃えCToolStripMenuItem.Click += new System.EventHandler(this.中央揃えCToolStripMenuItem_Click);
            // 
            // 右詰めRToolStripMenuItem1
            // 
            this.右詰めRToolStripMenuItem1.Name = "右詰めRToolStripMenuItem1";
            this.右詰めRToolStripMenuItem1.Size = new System.Drawing.Size(133, 22);
            this.右詰めRToolStripMenuItem1.Text = "下詰め(&D)";
            this.右詰めRToolStripMenuItem1.Click += new System.EventHandler(this.右詰めRToolStripMenuItem1_Click);
            // 
            // 均等割付EToolStripMenuItem
            // 
            this.均等割付EToolStripMenuItem.Name = "均等割付EToolStripMenuItem";
            this.均等割付EToolStripMenuItem.Size = new System.Drawing.Size(133, 22);
            this.均等割付EToolStripMenuItem.Text = "均等割付(&E)";
            this.均等割付EToolStripMenuItem.Click += new System.EventHandler(this.均等割付EToolStripMenuItem_Click);
            // 
            // 透過OToolStripMenuItem
            // 
            this.透過OToolStripMenuItem.Name = "透過OToolStripMenuItem";
            this.透過OToolStripMenuItem.Size = new System.Drawing.Size(210, 22);
            this.透過OToolStripMenuItem.Text = "透過(&O)";
            this.透過OToolStripMenuItem.Click += new System.EventHandler(this.透過OToolStripMenuItem_Click);
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.Size = new System.Drawing.Size(207, 6);
            this.toolStripMenuItem1.Visible = false;
            // 
            // 関連付けKToolStripMenuItem
            // 
            this.関連付けKToolStripMenuItem.Name = "関連付けKToolStripMenuItem";
            this.関連付けKToolStripMenuItem.Size = new System.Drawing.Size(210, 22);
            this.関連付けKToolStripMenuItem.Text = "関連付け(&R)";
            this.関連付けKToolStripMenuItem.Visible = false;
            this.関連付けKToolStripMenuItem.Click += new System.EventHandler(this.関連付けKToolStripMenuItem_Click);
            // 
            // 関連付け解除CToolStripMenuItem
            // 
            this.関連付け解除CToolStripMenuItem.Enabled = false;
            this.関連付け解除CToolStripMenuItem.Name = "関連付け解除CToolStripMenuItem";
            this.関連付け解除CToolStripMenuItem.Size = new System.Drawing.Size(210, 22);
            this.関連付け解除CToolStripMenuItem.Text = "関連付け解除(&C)";
            this.関連付け解除CToolStripMenuItem.Visible = false;
            this.関連付け解除CToolStripMenuItem.Click += new System.EventHandler(this.関連付け解除CToolStripMenuItem_Click);
            // 
            // toolStripMenuItem2
            // 
            this.toolStripMenuItem2.Name = "toolStripMenuItem2";
            this.toolStripMenuItem2.Size = new System.Drawing.Size(207, 6);
            // 
            // 整列JToolStripMenuItem
            // 
            this.整列JToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.左LToolStripMenuItem,
            this.上TToolStripMenuItem});
            this.整列JToolStripMenuItem.Name = "整列JToolStripMenuItem";
            this.整列JToolStripMenuItem.Size = new System.Drawing.Size(210, 22);
            this.整列JToolStripMenuItem.Text = "整列(&J)";
            this.整列JToolStripMenuItem.Visible = false;
            // 
            // 左LToolStripMenuItem
            // 
            this.左LToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("左LToolStripMenuItem.Image")));
            this.左LToolStripMenuItem.Name = "左LToolStripMenuItem";
            this.左LToolStripMenuItem.Size = new System.Drawing.Size(97, 22);
            this.左LToolStripMenuItem.Text = "左(&L)";
            this.左LToolStripMenuItem.Click += new System.EventHandler(this.左LToolStripMenuItem_Click);
            // 
            // 上TToolStripMenuItem
            // 
            this.上TToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("上TToolStripMenuItem.Image")));
            this.上TToolStripMenuItem.Name = "上TToolStripMenuItem";
            this.上TToolStripMenuItem.Size = new System.Drawing.Size(97, 22);
            this.上TToolStripMenuItem.Text = "上(&T)";
            this.上TToolStripMenuItem.Click += new System.EventHandler(this.上TToolStripMenuItem_Click);
            // 
            // 同じサイズに揃えるMToolStripMenuItem
            // 
            this.同じサイズに揃えるMToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.幅WToolStripMenuItem,
            this.高さHToolStripMenuItem,
            this.両方BToolStripMenuItem});
            this.同じサイズに揃えるMToolStripMenuItem.Name = "同じサイズに揃えるMToolStripMenuItem";
            this.同じサイズに揃えるMToolStripMenuItem.Size = new System.Drawing.Size(210, 22);
            this.同じサイズに揃えるMToolStripMenuItem.Text = "同じサイズに揃える(&M)";
            this.同じサイズに揃えるMToolStripMenuItem.Visible = false;
            // 
            // 幅WToolStripMenuItem
            // 
            this.幅WToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("幅WToolStripMenuItem.Image")));
            this.幅WToolStripMenuItem.Name = "幅WToolStripMenuItem";
            this.幅WToolStripMenuItem.Size = new System.Drawing.Size(110, 22);
            this.幅WToolStripMenuItem.Text = "幅(&W)";
            this.幅WToolStripMenuItem.Click += new System.EventHandler(this.幅WToolStripMenuItem_Click);
            // 
            // 高さHToolStripMenuItem
            // 
            this.高さHToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("高さHToolStripMenuItem.Image")));
            this.高さHToolStripMenuItem.Name = "高さHToolStripMenuItem";
            this.高さHToolStripMenuItem.Size = new System.Drawing.Size(110, 22);
            this.高さHToolStripMenuItem.Text = "高さ(&H)";
            this.高さHToolStripMenuItem.Click += new System.EventHandler(this.高さHToolStripMenuItem_Click);
            // 
            // 両方BToolStripMenuItem
            // 
            this.両方BToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("両方BToolStripMenuItem.Image")));
            this.両方BToolStripMenuItem.Name = "両方BToolStripMenuItem";
            this.両方BToolStripMenuItem.Size = new System.Drawing.Size(110, 22);
            this.両方BToolStripMenuItem.Text = "両方(&B)";
            this.両方BToolStripMenuItem.Click += new System.EventHandler(this.両方BToolStripMenuItem_Click);
            // 
            // 桁項目設定ToolStripMenuItem
            // 
            this.桁項目設定ToolStripMenuItem.Name = "桁項目設定ToolStripMenuItem";
            this.桁項目設定ToolStripMenuItem.Size = new System.Drawing.Size(210, 22);
            this.桁項目設定ToolStripMenuItem.Text = "1桁項目設定(&B)";
            this.桁項目設定ToolStripMenuItem.Visible = false;
            this.桁項目設定ToolStripMenuItem.Click += new System.EventHandler(this.桁項目設定ToolStripMenuItem_Click);
            // 
            // toolStripSeparator複数選択
            // 
            this.toolStripSeparator複数選択.Name = "toolStripSeparator複数選択";
            this.toolStripSeparator複数選択.Size = new System.Drawing.Size(207, 6);
            this.toolStripSeparator複数選択.Visible = false;
            // 
            // 複製CToolStripMenuItem
            // 
            this.複製CToolStripMenuItem.Name = "複製CToolStripMenuItem";
            this.複製CToolStripMenuItem.Size = new System.Drawing.Size(210, 22);
            this.複製CToolStripMenuItem.Text = "複製(&C)";
            this.複製CToolStripMenuItem.Click += new System.EventHandler(this.複製CToolStripMenuItem_Click);
            // 
            // 削除DToolStripMenuItem
            // 
            this.削除DToolStripMenuItem.Name = "削除DToolStripMenuItem";
            this.削除DToolStripMenuItem.Size = new System.Drawing.Size(210, 22);
            this.削除DToolStripMenuItem.Text = "削除(&D)";
            this.削除DToolStripMenuItem.Click += new System.EventHandler(this.削除DToolStripMenuItem_Click);
            // 
            // textBox1
            // 
            this.textBox1.BackColor = System.Drawing.Color.Azure;
            this.textBox1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.textBox1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.textBox1.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.textBox1.ImeMode = System.Windows.Forms.ImeMode.Hiragana;
            this.textBox1.Location = new System.Drawing.Point(0, 0);
            this.textBox1.Margin = new System.Windows.Forms.Padding(0);
            this.textBox1.Multiline = true;
            this.textBox1.Name = "textBox1";
            this.textBox1.Size = new System.Drawing.Size(180, 32);
            this.textBox1.TabIndex = 1;
            this.textBox1.Visible = false;
            this.textBox1.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBox1_KeyDown);
            this.textBox1.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBox1_KeyPress);
            // 
            // toolTip1
            // 
            this.toolTip1.AutoPopDelay = 3000;
            this.toolTip1.InitialDelay = 500;
            this.toolTip1.ReshowDelay = 100;
            // 
            // LabelText
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.ContextMenuStrip = this.contextMenuStrip1;
            this.Controls.Add(this.textBox1);
            this.Name = "LabelText";
            this.Size = new System.Drawing.Size(180, 32);
            this.Load += new System.EventHandler(this.UserControl1_Load);
            this.DoubleClick += new System.EventHandler(this.UserControl1_DoubleClick);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.UserControl1_Paint);
            this.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.UserControl1_PreviewKeyDown);
            this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.UserControl1_MouseMove);
            this.Leave += new System.EventHandler(this.UserControl1_Leave);
            this.KeyUp += new System.Windows.Forms.KeyEventHandler(this.UserControl1_KeyUp);
            this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.UserControl1_MouseDown);
            this.Enter += new System.EventHandler(this.UserControl1_Enter);
            this.MouseUp += new System.Windows.Forms.MouseEventHandler(this.UserControl1_MouseUp);
            this.MouseEnter += new System.EventHandler(this.LabelText_MouseEnter);
            this.contextMenuStrip1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
		}
		#endregion

		public System.Windows.Forms.TextBox textBox1;
		private System.Windows.Forms.ToolStripMenuItem 入力候補一覧LToolStripMenuItem;
		private System.Windows.Forms.ToolStripSeparator toolStripMenuItem3;
		private System.Windows.Forms.ToolStripMenuItem 均等割付EToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem 関連付けKToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem 関連付け解除CToolStripMenuItem;
		private System.Windows.Forms.ToolStripSeparator toolStripMenuItem2;
		private System.Windows.Forms.ToolStripMenuItem プロパティRToolStripMenuItem;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
		private System.Windows.Forms.ToolStripMenuItem 整列JToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem 左LToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem 上TToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem 同じサイズに揃えるMToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem 幅WToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem 高さHToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem 両方BToolStripMenuItem;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator複数選択;
		private System.Windows.Forms.ToolStripMenuItem 複製CToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem wOLFデータToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem wOLFDB項目ToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem 桁項目設定ToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem cSV項目VToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem マス1文字設定1ToolStripMenuItem;
		public System.Windows.Forms.ToolStripMenuItem マス1文字右詰めToolStripMenuItem;
	}
}
