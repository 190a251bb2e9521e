namespace WindowsApplication1
{
    partial class Form1
    {
        /// <summary>
        /// 必要なデザイナ変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースを破棄する場合は true を指定し、その他の場合は false を指定します。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows フォーム デザイナで生成されたコード

        /// <summary>
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Form1));
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.ファイルFToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.新規作成ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.toolStripButtonNewDocument = new System.Windows.Forms.ToolStripButton();
            this.開くOToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripSeparator();
            this.上書き保存SToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.名前を付けて保存AToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripButtonOpenDocument = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripButtonSave = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonSaveAs = new System.Windows.Forms.ToolStripButton();
            this.編集EToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ラベルテキストの追加LToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.チェックボックスの追加CToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.オプションボタンの追加OToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.toolStripMenuItem2 = new System.Windows.Forms.ToolStripSeparator();
            this.元画像の回転RToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem3 = new System.Windows.Forms.ToolStripSeparator();
            this.終了XToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripContainer1 = new System.Windows.Forms.ToolStripContainer();
            this.printPreviewDialog1 = new System.Windows.Forms.PrintPreviewDialog();
            this.関連付けKToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.テンプレートTToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.帳票DToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.テンプレートTToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.帳票DToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.印刷PToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.印刷プレビューVToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ページ設定ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem4 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripMenuItem5 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripButtonNewTaemplate = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonOpenTemplate = new System.Windows.Forms.ToolStripButton();
            this.printDialog1 = new System.Windows.Forms.PrintDialog();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripButtonPrint = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonPreview = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripButtonLabelText = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonCheck = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonOption = new System.Windows.Forms.ToolStripButton();
            this.pageSetupDialog1 = new System.Windows.Forms.PageSetupDialog();
            this.pd = new System.Drawing.Printing.PrintDocument();
            this.表示VToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ズームZToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.背景画像を非表示HToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.選択コントロールの複製VToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.背景画像の変更BToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.新規作成NToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.編集EToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.戻るRToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
            this.ラベルテキスト自動サイズ調整追加モードToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.toolStripStatusLabel1 = new System.Windows.Forms.ToolStripStatusLabel();
            this.チェックボックス自動配置モードToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.幅優先ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.高さ優先ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.コントロールの選択ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem6 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripButtonAutoWidth = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonAutoCheck = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonControlArea = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator6 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripButtonAutoHeight = new System.Windows.Forms.ToolStripButton();
            this.panel2 = new System.Windows.Forms.Panel();
            this.背景画像の印刷調整IToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparatorPages = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripButtonPageStart = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonPageLast = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonPageNext = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonPageEnd = new System.Windows.Forms.ToolStripButton();
            this.toolStripTextBoxPageNow = new System.Windows.Forms.ToolStripTextBox();
            this.toolStripLabelPageMax = new System.Windows.Forms.ToolStripLabel();
            this.toolStripMenuItem7 = new System.Windows.Forms.ToolStripSeparator();
            this.CSVファイルから項目の読込ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem8 = new System.Windows.Forms.ToolStripSeparator();
            this.panel1 = new DocControlLib.CustomPanel();
            this.CSVファイルから内容の読込ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.toolStripButtonControlBlock = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonWolf = new System.Windows.Forms.ToolStripButton();
            this.toolStripContainer1.BottomToolStripPanel.SuspendLayout();
            this.toolStripContainer1.ContentPanel.SuspendLayout();
            this.toolStripContainer1.SuspendLayout();
            this.menuStrip1.SuspendLayout();
            this.toolStrip1.SuspendLayout();
            this.statusStrip1.SuspendLayout();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // menuStrip1
            // 
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ファイルFToolStripMenuItem,
            this.編集EToolStripMenuItem,
            this.表示VToolStripMenuItem});
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new System.Drawing.Size(1016, 24);
            this.menuStrip1.TabIndex = 1;
            // 
            // ファイルFToolStripMenuItem
            // 
            this.ファイルFToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.新規作成NToolStripMenuItem,
            this.編集EToolStripMenuItem1,
            this.戻るRToolStripMenuItem,
            this.toolStripSeparator5,
            this.新規作成ToolStripMenuItem,
            this.開くOToolStripMenuItem,
            this.toolStripMenuItem1,
            this.上書き保存SToolStripMenuItem,
            this.名前を付けて保存AToolStripMenuItem,
            this.toolStripMenuItem7,
            this.CSVファイルから項目の読込ToolStripMenuItem,
            this.CSVファイルから内容の読込ToolStripMenuItem,
            this.toolStripMenuItem8,
            this.ページ設定ToolStripMenuItem,
            this.印刷プレビューVToolStripMenuItem,
            this.印刷PToolStripMenuItem1,
            this.toolStripMenuItem3,
            this.終了XToolStripMenuItem});
            this.ファイルFToolStripMenuItem.Name = "ファイルFToolStripMenuItem";
            this.ファイルFToolStripMenuItem.Text = "ファイル(&F)";
            // 新規作成・編集・戻るは、現在のファイルモード(テンプレート/帳票)で動く
            this.新規作成NToolStripMenuItem.Name = "新規作成NToolStripMenuItem";
            this.新規作成NToolStripMenuItem.Text = "新規作成(&N)";
            this.新規作成NToolStripMenuItem.Click += new System.EventHandler(this.新規作成NToolStripMenuItem_Click);
            this.編集EToolStripMenuItem1.Name = "編集EToolStripMenuItem1";
            this.編集EToolStripMenuItem1.Text = "編集(&E)";
            this.編集EToolStripMenuItem1.Click += new System.EventHandler(this.編集EToolStripMenuItem1_Click);
            this.戻るRToolStripMenuItem.Name = "戻るRToolStripMenuItem";
            this.戻るRToolStripMenuItem.Text = "戻る(&R)";
            this.戻るRToolStripMenuItem.Click += new System.EventHandler(this.戻るRToolStripMenuItem_Click);
            this.toolStripSeparator5.Name = "toolStripSeparator5";
            this.新規作成ToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.テンプレートTToolStripMenuItem,
            this.帳票DToolStripMenuItem});
            this.新規作成ToolStripMenuItem.Name = "新規作成ToolStripMenuItem";
            this.新規作成ToolStripMenuItem.Text = "新規作成";
            this.テンプレートTToolStripMenuItem.Name = "テンプレートTToolStripMenuItem";
            this.テンプレートTToolStripMenuItem.Text = "テンプレート(&T)";
            this.テンプレートTToolStripMenuItem.Click += new System.EventHandler(this.テンプレートTToolStripMenuItem_Click);
            this.帳票DToolStripMenuItem.Name = "帳票DToolStripMenuItem";
            this.帳票DToolStripMenuItem.Text = "帳票(&D)";
            this.帳票DToolStripMenuItem.Click += new System.EventHandler(this.帳票DToolStripMenuItem_Click);
            this.開くOToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.テンプレートTToolStripMenuItem1,
            this.帳票DToolStripMenuItem1});
            this.開くOToolStripMenuItem.Name = "開くOToolStripMenuItem";
            this.開くOToolStripMenuItem.Text = "開く(&O)";
            this.テンプレートTToolStripMenuItem1.Name = "テンプレートTToolStripMenuItem1";
            this.テンプレートTToolStripMenuItem1.Text = "テンプレート(&T)";
            this.テンプレートTToolStripMenuItem1.Click += new System.EventHandler(this.テンプレートTToolStripMenuItem1_Click);
            this.帳票DToolStripMenuItem1.Name = "帳票DToolStripMenuItem1";
            this.帳票DToolStripMenuItem1.Text = "帳票(&D)";
            this.帳票DToolStripMenuItem1.Click += new System.EventHandler(this.帳票DToolStripMenuItem1_Click);
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.上書き保存SToolStripMenuItem.Enabled = false;
            this.上書き保存SToolStripMenuItem.Name = "上書き保存SToolStripMenuItem";
            this.上書き保存SToolStripMenuItem.Text = "上書き保存(&S)";
            this.上書き保存SToolStripMenuItem.Click += new System.EventHandler(this.上書き保存SToolStripMenuItem_Click);
            this.名前を付けて保存AToolStripMenuItem.Enabled = false;
            this.名前を付けて保存AToolStripMenuItem.Name = "名前を付けて保存AToolStripMenuItem";
            this.名前を付けて保存AToolStripMenuItem.Text = "名前を付けて保存(&A)";
            this.名前を付けて保存AToolStripMenuItem.Click += new System.EventHandler(this.名前を付けて保存AToolStripMenuItem_Click);
            this.toolStripMenuItem7.Name = "toolStripMenuItem7";
            this.CSVファイルから項目の読込ToolStripMenuItem.Enabled = false;
            this.CSVファイルから項目の読込ToolStripMenuItem.Name = "CSVファイルから項目の読込ToolStripMenuItem";
            this.CSVファイルから項目の読込ToolStripMenuItem.Text = "CSVファイルから項目の読込";
            this.CSVファイルから項目の読込ToolStripMenuItem.Click += new System.EventHandler(this.CSVファイルから項目の読込ToolStripMenuItem_Click);
            // 内容の読込は未実装のため非表示
            this.CSVファイルから内容の読込ToolStripMenuItem.Name = "CSVファイルから内容の読込ToolStripMenuItem";
            this.CSVファイルから内容の読込ToolStripMenuItem.Text = "CSVファイルから内容の読込";
            this.CSVファイルから内容の読込ToolStripMenuItem.Visible = false;
            this.toolStripMenuItem8.Name = "toolStripMenuItem8";
            this.ページ設定ToolStripMenuItem.Enabled = false;
            this.ページ設定ToolStripMenuItem.Name = "ページ設定ToolStripMenuItem";
            this.ページ設定ToolStripMenuItem.Text = "ページ設定";
            this.ページ設定ToolStripMenuItem.Click += new System.EventHandler(this.ページ設定ToolStripMenuItem_Click);
            this.印刷プレビューVToolStripMenuItem.Enabled = false;
            this.印刷プレビューVToolStripMenuItem.Name = "印刷プレビューVToolStripMenuItem";
            this.印刷プレビューVToolStripMenuItem.Text = "印刷プレビュー(&V)";
            this.印刷プレビューVToolStripMenuItem.Click += new System.EventHandler(this.印刷プレビューVToolStripMenuItem_Click);
            this.印刷PToolStripMenuItem1.Enabled = false;
            this.印刷PToolStripMenuItem1.Name = "印刷PToolStripMenuItem1";
            this.印刷PToolStripMenuItem1.Text = "印刷(&P)";
            this.印刷PToolStripMenuItem1.Click += new System.EventHandler(this.印刷PToolStripMenuItem1_Click);
            this.toolStripMenuItem3.Name = "toolStripMenuItem3";
            this.終了XToolStripMenuItem.Name = "終了XToolStripMenuItem";
            this.終了XToolStripMenuItem.Text = "終了(&X)";
            this.終了XToolStripMenuItem.Click += new System.EventHandler(this.終了XToolStripMenuItem_Click);
            // 
            // 編集EToolStripMenuItem
            // 
            this.編集EToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ラベルテキストの追加LToolStripMenuItem,
            this.チェックボックスの追加CToolStripMenuItem,
            this.オプションボタンの追加OToolStripMenuItem,
            this.toolStripSeparator4,
            this.選択コントロールの複製VToolStripMenuItem,
            this.toolStripMenuItem6,
            this.ラベルテキスト自動サイズ調整追加モードToolStripMenuItem,
            this.チェックボックス自動配置モードToolStripMenuItem,
            this.コントロールの選択ToolStripMenuItem,
            this.toolStripMenuItem2,
            this.関連付けKToolStripMenuItem,
            this.toolStripMenuItem4,
            this.背景画像の変更BToolStripMenuItem,
            this.背景画像の印刷調整IToolStripMenuItem,
            this.元画像の回転RToolStripMenuItem});
            this.編集EToolStripMenuItem.Name = "編集EToolStripMenuItem";
            this.編集EToolStripMenuItem.Text = "編集(&E)";
            this.編集EToolStripMenuItem.Visible = false;
            this.ラベルテキストの追加LToolStripMenuItem.Name = "ラベルテキストの追加LToolStripMenuItem";
            this.ラベルテキストの追加LToolStripMenuItem.Text = "ラベルテキストの追加(&L)";
            this.ラベルテキストの追加LToolStripMenuItem.Click += new System.EventHandler(this.ラベルテキストの追加LToolStripMenuItem_Click);
            this.チェックボックスの追加CToolStripMenuItem.Name = "チェックボックスの追加CToolStripMenuItem";
            this.チェックボックスの追加CToolStripMenuItem.Text = "チェックボックスの追加(&C)";
            this.チェックボックスの追加CToolStripMenuItem.Click += new System.EventHandler(this.チェックボックスの追加CToolStripMenuItem_Click);
            this.オプションボタンの追加OToolStripMenuItem.Name = "オプションボタンの追加OToolStripMenuItem";
            this.オプションボタンの追加OToolStripMenuItem.Text = "オプションボタンの追加(&O)";
            this.オプションボタンの追加OToolStripMenuItem.Click += new System.EventHandler(this.オプションボタンの追加OToolStripMenuItem_Click);
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            this.選択コントロールの複製VToolStripMenuItem.Name = "選択コントロールの複製VToolStripMenuItem";
            this.選択コントロールの複製VToolStripMenuItem.Text = "選択コントロールの複製(&V)";
            this.選択コントロールの複製VToolStripMenuItem.Click += new System.EventHandler(this.選択コントロールの複製VToolStripMenuItem_Click);
            this.toolStripMenuItem6.Name = "toolStripMenuItem6";
            this.ラベルテキスト自動サイズ調整追加モードToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.幅優先ToolStripMenuItem,
            this.高さ優先ToolStripMenuItem});
            this.ラベルテキスト自動サイズ調整追加モードToolStripMenuItem.Name = "ラベルテキスト自動サイズ調整追加モードToolStripMenuItem";
            this.ラベルテキスト自動サイズ調整追加モードToolStripMenuItem.Text = "ラベルテキスト自動サイズ調整追加モード";
            this.幅優先ToolStripMenuItem.Name = "幅優先ToolStripMenuItem";
            this.幅優先ToolStripMenuItem.Text = "幅優先";
            this.幅優先ToolStripMenuItem.Click += new System.EventHandler(this.幅優先ToolStripMenuItem_Click);
            this.高さ優先ToolStripMenuItem.Name = "高さ優先ToolStripMenuItem";
            this.高さ優先ToolStripMenuItem.Text = "高さ優先";
            this.高さ優先ToolStripMenuItem.Click += new System.EventHandler(this.高さ優先ToolStripMenuItem_Click);
            this.チェックボックス自動配置モードToolStripMenuItem.Name = "チェックボックス自動配置モードToolStripMenuItem";
            this.チェックボックス自動配置モードToolStripMenuItem.Text = "チェックボックス自動配置モード";
            this.チェックボックス自動配置モードToolStripMenuItem.Click += new System.EventHandler(this.チェックボックス自動配置モードToolStripMenuItem_Click);
            this.コントロールの選択ToolStripMenuItem.Name = "コントロールの選択ToolStripMenuItem";
            this.コントロールの選択ToolStripMenuItem.Text = "コントロールの選択";
            this.コントロールの選択ToolStripMenuItem.Click += new System.EventHandler(this.コントロールの選択ToolStripMenuItem_Click);
            this.toolStripMenuItem2.Name = "toolStripMenuItem2";
            this.関連付けKToolStripMenuItem.Name = "関連付けKToolStripMenuItem";
            this.関連付けKToolStripMenuItem.Text = "関連付け(&K)";
            this.関連付けKToolStripMenuItem.Click += new System.EventHandler(this.関連付けKToolStripMenuItem_Click);
            this.toolStripMenuItem4.Name = "toolStripMenuItem4";
            this.背景画像の変更BToolStripMenuItem.Name = "背景画像の変更BToolStripMenuItem";
            this.背景画像の変更BToolStripMenuItem.Text = "背景画像の変更(&B)";
            this.背景画像の変更BToolStripMenuItem.Click += new System.EventHandler(this.背景画像の変更BToolStripMenuItem_Click);
            this.背景画像の印刷調整IToolStripMenuItem.Name = "背景画像の印刷調整IToolStripMenuItem";
            this.背景画像の印刷調整IToolStripMenuItem.Text = "背景画像の印刷調整(&I)";
            this.背景画像の印刷調整IToolStripMenuItem.Click += new System.EventHandler(this.背景画像の印刷調整IToolStripMenuItem_Click);
            // 元画像の回転は未実装のため非表示
            this.元画像の回転RToolStripMenuItem.Name = "元画像の回転RToolStripMenuItem";
            this.元画像の回転RToolStripMenuItem.Text = "元画像の回転(&R)";
            this.元画像の回転RToolStripMenuItem.Visible = false;
            // 
            // 表示VToolStripMenuItem
            // 
            this.表示VToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ズームZToolStripMenuItem,
            this.toolStripMenuItem5,
            this.背景画像を非表示HToolStripMenuItem});
            this.表示VToolStripMenuItem.Name = "表示VToolStripMenuItem";
            this.表示VToolStripMenuItem.Text = "表示(&V)";
            this.表示VToolStripMenuItem.Visible = false;
            this.ズームZToolStripMenuItem.Name = "ズームZToolStripMenuItem";
            this.ズームZToolStripMenuItem.Text = "ズーム(&Z)";
            this.ズームZToolStripMenuItem.Click += new System.EventHandler(this.ズームZToolStripMenuItem_Click);
            this.toolStripMenuItem5.Name = "toolStripMenuItem5";
            this.背景画像を非表示HToolStripMenuItem.Name = "背景画像を非表示HToolStripMenuItem";
            this.背景画像を非表示HToolStripMenuItem.Text = "背景画像を非表示(&H)";
            this.背景画像を非表示HToolStripMenuItem.Click += new System.EventHandler(this.背景画像を非表示HToolStripMenuItem_Click);
            // 
            // toolStrip1
            // 
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripButtonNewTaemplate,
            this.toolStripButtonOpenTemplate,
            this.toolStripButtonNewDocument,
            this.toolStripButtonOpenDocument,
            this.toolStripSeparator1,
            this.toolStripButtonSave,
            this.toolStripButtonSaveAs,
            this.toolStripSeparator2,
            this.toolStripButtonPrint,
            this.toolStripButtonPreview,
            this.toolStripSeparator3,
            this.toolStripButtonLabelText,
            this.toolStripButtonCheck,
            this.toolStripButtonOption,
            this.toolStripSeparator6,
            this.toolStripButtonAutoWidth,
            this.toolStripButtonAutoHeight,
            this.toolStripButtonAutoCheck,
            this.toolStripButtonControlArea,
            this.toolStripButtonControlBlock,
            this.toolStripButtonWolf,
            this.toolStripSeparatorPages,
            this.toolStripButtonPageStart,
            this.toolStripButtonPageLast,
            this.toolStripTextBoxPageNow,
            this.toolStripLabelPageMax,
            this.toolStripButtonPageNext,
            this.toolStripButtonPageEnd});
            this.toolStrip1.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.Flow;
            this.toolStrip1.Location = new System.Drawing.Point(0, 24);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.TabIndex = 2;
            this.toolStripButtonNewTaemplate.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolStripButtonNewTaemplate.Name = "toolStripButtonNewTaemplate";
            this.toolStripButtonNewTaemplate.Text = "新規テンプレート";
            this.toolStripButtonNewTaemplate.ToolTipText = "新規テンプレート";
            this.toolStripButtonNewTaemplate.Click += new System.EventHandler(this.toolStripButtonNewTaemplate_Click);
            this.toolStripButtonOpenTemplate.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolStripButtonOpenTemplate.Name = "toolStripButtonOpenTemplate";
            this.toolStripButtonOpenTemplate.Text = "テンプレートを開く";
            this.toolStripButtonOpenTemplate.ToolTipText = "テンプレートを開く";
            this.toolStripButtonOpenTemplate.Click += new System.EventHandler(this.toolStripButtonOpenTemplate_Click);
            this.toolStripButtonNewDocument.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolStripButtonNewDocument.Name = "toolStripButtonNewDocument";
            this.toolStripButtonNewDocument.Text = "新規帳票";
            this.toolStripButtonNewDocument.ToolTipText = "新規帳票";
            this.toolStripButtonNewDocument.Click += new System.EventHandler(this.toolStripButtonNewDocument_Click);
            this.toolStripButtonOpenDocument.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolStripButtonOpenDocument.Name = "toolStripButtonOpenDocument";
            this.toolStripButtonOpenDocument.Text = "帳票を開く";
            this.toolStripButtonOpenDocument.ToolTipText = "帳票を開く";
            this.toolStripButtonOpenDocument.Click += new System.EventHandler(this.toolStripButtonOpenDocument_Click);
            // ファイルを開くまで、保存・印刷・編集用のボタンは非表示 (ToolBarActive で切り替え)
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Visible = false;
            this.toolStripButtonSave.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolStripButtonSave.Name = "toolStripButtonSave";
            this.toolStripButtonSave.Text = "上書き保存";
            this.toolStripButtonSave.ToolTipText = "上書き保存";
            this.toolStripButtonSave.Visible = false;
            this.toolStripButtonSave.Click += new System.EventHandler(this.toolStripButtonSave_Click);
            this.toolStripButtonSaveAs.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolStripButtonSaveAs.Name = "toolStripButtonSaveAs";
            this.toolStripButtonSaveAs.Text = "名前を付けて保存";
            this.toolStripButtonSaveAs.ToolTipText = "名前を付けて保存";
            this.toolStripButtonSaveAs.Visible = false;
            this.toolStripButtonSaveAs.Click += new System.EventHandler(this.toolStripButtonSaveAs_Click);
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Visible = false;
            this.toolStripButtonPrint.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolStripButtonPrint.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButtonPrint.Image")));
            this.toolStripButtonPrint.Name = "toolStripButtonPrint";
            this.toolStripButtonPrint.Text = "印刷";
            this.toolStripButtonPrint.ToolTipText = "印刷";
            this.toolStripButtonPrint.Visible = false;
            this.toolStripButtonPrint.Click += new System.EventHandler(this.toolStripButtonPrint_Click);
            this.toolStripButtonPreview.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolStripButtonPreview.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButtonPreview.Image")));
            this.toolStripButtonPreview.Name = "toolStripButtonPreview";
            this.toolStripButtonPreview.Text = "印刷プレビュー";
            this.toolStripButtonPreview.ToolTipText = "印刷プレビュー";
            this.toolStripButtonPreview.Visible = false;
            this.toolStripButtonPreview.Click += new System.EventHandler(this.toolStripButtonPreview_Click);
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Visible = false;
            this.toolStripButtonLabelText.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolStripButtonLabelText.Name = "toolStripButtonLabelText";
            this.toolStripButtonLabelText.Text = "ラベルテキストの追加";
            this.toolStripButtonLabelText.ToolTipText = "ラベルテキストの追加";
            this.toolStripButtonLabelText.Visible = false;
            this.toolStripButtonLabelText.Click += new System.EventHandler(this.toolStripButtonLabelText_Click);
            this.toolStripButtonCheck.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolStripButtonCheck.Name = "toolStripButtonCheck";
            this.toolStripButtonCheck.Text = "チェックボックスの追加";
            this.toolStripButtonCheck.ToolTipText = "チェックボックスの追加";
            this.toolStripButtonCheck.Visible = false;
            this.toolStripButtonCheck.Click += new System.EventHandler(this.toolStripButtonCheck_Click);
            this.toolStripButtonOption.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolStripButtonOption.Name = "toolStripButtonOption";
            this.toolStripButtonOption.Text = "オプションボタンの追加";
            this.toolStripButtonOption.ToolTipText = "オプションボタンの追加";
            this.toolStripButtonOption.Visible = false;
            this.toolStripButtonOption.Click += new System.EventHandler(this.toolStripButtonOption_Click);
            this.toolStripSeparator6.Name = "toolStripSeparator6";
            this.toolStripSeparator6.Visible = false;
            this.toolStripButtonAutoWidth.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolStripButtonAutoWidth.Name = "toolStripButtonAutoWidth";
            this.toolStripButtonAutoWidth.Text = "幅優先";
            this.toolStripButtonAutoWidth.ToolTipText = "幅優先";
            this.toolStripButtonAutoWidth.Visible = false;
            this.toolStripButtonAutoWidth.Click += new System.EventHandler(this.toolStripButtonAutoWidth_Click);
            this.toolStripButtonAutoHeight.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolStripButtonAutoHeight.Name = "toolStripButtonAutoHeight";
            this.toolStripButtonAutoHeight.Text = "高さ優先";
            this.toolStripButtonAutoHeight.ToolTipText = "高さ優先";
            this.toolStripButtonAutoHeight.Visible = false;
            this.toolStripButtonAutoHeight.Click += new System.EventHandler(this.toolStripButtonAutoHeight_Click);
            this.toolStripButtonAutoCheck.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolStripButtonAutoCheck.Name = "toolStripButtonAutoCheck";
            this.toolStripButtonAutoCheck.Text = "チェックボックス自動配置";
            this.toolStripButtonAutoCheck.ToolTipText = "チェックボックス自動配置";
            this.toolStripButtonAutoCheck.Visible = false;
            this.toolStripButtonAutoCheck.Click += new System.EventHandler(this.toolStripButtonAutoCheck_Click);
            this.toolStripButtonControlArea.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolStripButtonControlArea.Name = "toolStripButtonControlArea";
            this.toolStripButtonControlArea.Text = "コントロールの選択";
            this.toolStripButtonControlArea.ToolTipText = "コントロールの選択";
            this.toolStripButtonControlArea.Visible = false;
            this.toolStripButtonControlArea.Click += new System.EventHandler(this.toolStripButtonControlArea_Click);
            this.toolStripButtonControlBlock.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolStripButtonControlBlock.Name = "toolStripButtonControlBlock";
            this.toolStripButtonControlBlock.Text = "1桁項目自動配置";
            this.toolStripButtonControlBlock.ToolTipText = "1桁項目自動配置";
            this.toolStripButtonControlBlock.Visible = false;
            this.toolStripButtonControlBlock.Click += new System.EventHandler(this.toolStripButtonControlBlock_Click);
            this.toolStripButtonWolf.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolStripButtonWolf.Name = "toolStripButtonWolf";
            this.toolStripButtonWolf.Text = "WOLFデータ";
            this.toolStripButtonWolf.ToolTipText = "WOLFデータ";
            this.toolStripButtonWolf.Visible = false;
            this.toolStripButtonWolf.Click += new System.EventHandler(this.toolStripButtonWolf_Click);
            this.toolStripSeparatorPages.Name = "toolStripSeparatorPages";
            this.toolStripSeparatorPages.Visible = false;
            this.toolStripButtonPageStart.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolStripButtonPageStart.Name = "toolStripButtonPageStart";
            this.toolStripButtonPageStart.Text = "先頭ページ";
            this.toolStripButtonPageStart.ToolTipText = "先頭ページ";
            this.toolStripButtonPageStart.Visible = false;
            this.toolStripButtonPageStart.Click += new System.EventHandler(this.toolStripButtonPageStart_Click);
            this.toolStripButtonPageLast.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolStripButtonPageLast.Name = "toolStripButtonPageLast";
            this.toolStripButtonPageLast.Text = "前ページ";
            this.toolStripButtonPageLast.ToolTipText = "前ページ";
            this.toolStripButtonPageLast.Visible = false;
            this.toolStripButtonPageLast.Click += new System.EventHandler(this.toolStripButtonPageLast_Click);
            this.toolStripTextBoxPageNow.AutoSize = false;
            this.toolStripTextBoxPageNow.Name = "toolStripTextBoxPageNow";
            this.toolStripTextBoxPageNow.Size = new System.Drawing.Size(40, 25);
            this.toolStripTextBoxPageNow.Visible = false;
            this.toolStripTextBoxPageNow.KeyDown += new System.Windows.Forms.KeyEventHandler(this.toolStripTextBoxPageNow_KeyDown);
            this.toolStripLabelPageMax.Name = "toolStripLabelPageMax";
            this.toolStripLabelPageMax.Text = "/1";
            this.toolStripLabelPageMax.Visible = false;
            this.toolStripButtonPageNext.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolStripButtonPageNext.Name = "toolStripButtonPageNext";
            this.toolStripButtonPageNext.Text = "次ページ";
            this.toolStripButtonPageNext.ToolTipText = "次ページ";
            this.toolStripButtonPageNext.Visible = false;
            this.toolStripButtonPageNext.Click += new System.EventHandler(this.toolStripButtonPageNext_Click);
            this.toolStripButtonPageEnd.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolStripButtonPageEnd.Name = "toolStripButtonPageEnd";
            this.toolStripButtonPageEnd.Text = "最終ページ";
            this.toolStripButtonPageEnd.ToolTipText = "最終ページ";
            this.toolStripButtonPageEnd.Visible = false;
            this.toolStripButtonPageEnd.Click += new System.EventHandler(this.toolStripButtonPageEnd_Click);
            // 
            // statusStrip1
            // 
            this.statusStrip1.Dock = System.Windows.Forms.DockStyle.None;
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripStatusLabel1});
            this.statusStrip1.Location = new System.Drawing.Point(0, 0);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new System.Drawing.Size(1016, 22);
            this.statusStrip1.TabIndex = 0;
            this.toolStripStatusLabel1.Name = "toolStripStatusLabel1";
            this.toolStripStatusLabel1.Size = new System.Drawing.Size(0, 17);
            // 
            // toolStripContainer1
            // 
            this.toolStripContainer1.BottomToolStripPanel.Controls.Add(this.statusStrip1);
            this.toolStripContainer1.ContentPanel.Controls.Add(this.panel1);
            this.toolStripContainer1.ContentPanel.Size = new System.Drawing.Size(1016, 663);
            this.toolStripContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.toolStripContainer1.Location = new System.Drawing.Point(0, 49);
            this.toolStripContainer1.Name = "toolStripContainer1";
            this.toolStripContainer1.Size = new System.Drawing.Size(1016, 685);
            this.toolStripContainer1.TabIndex = 0;
            // 
            // panel1
            // 
            this.panel1.AutoScroll = true;
            this.panel1.Controls.Add(this.pictureBox1);
            this.panel1.Controls.Add(this.panel2);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(1016, 663);
            this.panel1.TabIndex = 0;
            // 
            // pictureBox1
            // 
            this.pictureBox1.BackColor = System.Drawing.Color.White;
            this.pictureBox1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pictureBox1.Location = new System.Drawing.Point(0, 0);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(100, 50);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBox1.TabIndex = 0;
            this.pictureBox1.TabStop = false;
            this.pictureBox1.Paint += new System.Windows.Forms.PaintEventHandler(this.pictureBox1_Paint);
            this.pictureBox1.MouseMove += new System.Windows.Forms.MouseEventHandler(this.pictureBox1_MouseMove);
            this.pictureBox1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pictureBox1_MouseDown);
            this.pictureBox1.MouseUp += new System.Windows.Forms.MouseEventHandler(this.pictureBox1_MouseUp);
            this.pictureBox1.Resize += new System.EventHandler(this.pictureBox1_Resize);
            // 
            // panel2
            // 
            // pictureBox1 と同じ大きさで背後に置き、pictureBox1 の非表示中もスクロール範囲を保つ
            this.panel2.Location = new System.Drawing.Point(0, 0);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(100, 50);
            this.panel2.TabIndex = 1;
            // 
            // 印刷関連
            // 
            this.pd.PrintPage += new System.Drawing.Printing.PrintPageEventHandler(this.pd_PrintPage);
            this.printPreviewDialog1.Document = this.pd;
            this.printPreviewDialog1.Name = "printPreviewDialog1";
            this.printDialog1.Document = this.pd;
            this.pageSetupDialog1.Document = this.pd;
            // 
            // Form1
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1016, 734);
            // Mono の ToolStripPanel は1行に1本しか並べないため、メニューとツールバーはフォームに置く
            this.Controls.Add(this.toolStripContainer1);
            this.Controls.Add(this.toolStrip1);
            this.Controls.Add(this.menuStrip1);
            this.MainMenuStrip = this.menuStrip1;
            this.Name = "Form1";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "BRILELIX";
            this.Load += new System.EventHandler(this.Form1_Load);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Form1_FormClosing);
            this.KeyUp += new System.Windows.Forms.KeyEventHandler(this.Form1_KeyUp);
            this.toolStripContainer1.BottomToolStripPanel.ResumeLayout(false);
            this.toolStripContainer1.BottomToolStripPanel.PerformLayout();
            this.toolStripContainer1.ContentPanel.ResumeLayout(false);
            this.toolStripContainer1.ResumeLayout(false);
            this.toolStripContainer1.PerformLayout();
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
