/*
 * Shows a fixed dialog that edits a height and width percentage, a lock flag, and a top and left
 * offset in millimetres. The caller sets the properties, shows the form, and reads them back
 * afterwards. Load copies the fields into the spinners and checkbox, and each change handler
 * writes its control's value straight back into its field. Both buttons only carry a DialogResult,
 * so the fields keep whatever was last entered, even after Cancel. With the lock on, an edit to
 * either percentage is copied unchanged into the other, so both end up equal.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing.Printing;
using System.Drawing.Text;
using System.Xml.Serialization;

using Ionic.Zip;
using Npgsql;

namespace WindowsApplication1
{
	///  **************************************************************************
	///　<summary>
	///  	イメージの大きさと位置を調整するフォーム
	///		縦横比は固定／非固定を選ぶ事ができる
	///  </summary>
	/// 
	///  <create>2006/08/08</create>
	///  <update></update>
	///  **************************************************************************
	public class AjustImage : System.Windows.Forms.Form
	{
		//インスタンス変数＆プロパティ
		//	縦倍率(初期値：100％)
		private float gHeightPercent = 100;
		//	横倍率(初期値：100％)
		private float gWidthPercent = 100;

		/// <summary>
		///		縦倍率(％)
		/// </summary>
		/// <value>1以上 かつ 999以下の値</value>
		public float HeightPercent
		{
			// This is read after the dialog closes. Writing it after Load changes only the field,
			// not the spinner, so the next edit in either percentage spinner overwrites it.
			get{ return gHeightPercent; }
			set{ gHeightPercent = value; }
		}

		/// <summary>
		///		横倍率(％)
		/// </summary>
		/// <value>1以上 かつ 999以下の値</value>
		public float WidthPercent
		{
			// Same rules as HeightPercent. With the lock on, any change to the height spinner also
			// overwrites this value.
			get{ return gWidthPercent; }
			set{ gWidthPercent = value; }
		}
		//	伸縮時に縦横比を固定する
		private bool gFixedRate = false;
		/// <summary>
		///		縦横比を固定
		/// </summary>
		/// <value>true/false</value>
		public bool FixedRate
		{
			// Load applies this to the checkbox. While it is true, each percentage handler copies
			// its value into the other.
			get{ return gFixedRate; }
			set{ gFixedRate = value; }
		}
		//	上位置(mm)
		private int gTopPosition = 0;
		/// <summary>
		///		上位置(mm)
		/// </summary>
		/// <value>値</value>
		public int TopPosition
		{
			// Load puts this into a spinner limited to -999 to 999, so a value outside that range
			// throws there.
			get{ return gTopPosition; }
			set{ gTopPosition = value; }
		}
		//	左位置(mm)
		private int gLeftPosition = 0;
		/// <summary>
		///		左位置(mm)
		/// </summary>
		/// <value>値</value>
		public int LeftPosition
		{
			get{ return gLeftPosition; }
			set{ gLeftPosition = value; }
		}

		/// <summary>
		/// InitializeComponent gives these buttons DialogResult values and no click handlers, so
		/// they close a modal form without undoing the values the handlers have already stored.
		/// </summary>
		private System.Windows.Forms.Button buttonキャンセル;
		private System.Windows.Forms.Button buttonOK;
		private System.Windows.Forms.GroupBox groupBox倍率;
		private System.Windows.Forms.Label labelPercent;
		private System.Windows.Forms.Label label高さ;
		/// <summary>
		/// Both percentage spinners allow 1 to 999 with two decimal places. The handlers cast the
		/// decimal to float, so a value such as 12.34 is held as the nearest float.
		/// </summary>
		private System.Windows.Forms.NumericUpDown numericUpDown高さ;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label幅;
		private System.Windows.Forms.NumericUpDown numericUpDown幅;
		private System.Windows.Forms.GroupBox groupBox位置;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label3;
		/// <summary>
		/// The position spinners have no decimal places, so their handlers' int casts lose nothing.
		/// </summary>
		private System.Windows.Forms.NumericUpDown numericUpDown左;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Label label上;
		private System.Windows.Forms.NumericUpDown numericUpDown上;
		private System.Windows.Forms.CheckBox checkBox縦横比固定;
		/// <summary>
		///		必要なデザイナ変数です。
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		///		コンストラクタ
		/// </summary>
		public AjustImage()
		{
			//
			// Windows フォーム デザイナ サポートに必要です。
			//
			InitializeComponent();
		}

		/// <summary>
		///		使用されているリソースに後処理を実行します。
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows フォーム デザイナで生成されたコード
		/// <summary>
		///		デザイナ サポートに必要なメソッドです。
		///     このメソッドの内容をコード エディタで変更しないでください。
		/// </summary>
		private void InitializeComponent()
		{
			this.buttonキャンセル = new System.Windows.Forms.Button();
			this.buttonOK = new System.Windows.Forms.Button();
			this.groupBox倍率 = new System.Windows.Forms.GroupBox();
			this.checkBox縦横比固定 = new System.Windows.Forms.CheckBox();
			this.label1 = new System.Windows.Forms.Label();
			this.label幅 = new System.Windows.Forms.Label();
			this.numericUpDown幅 = new System.Windows.Forms.NumericUpDown();
			this.labelPercent = new System.Windows.Forms.Label();
			this.label高さ = new System.Windows.Forms.Label();
			this.numericUpDown高さ = new System.Windows.Forms.NumericUpDown();
			this.groupBox位置 = new System.Windows.Forms.GroupBox();
			this.label2 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.numericUpDown左 = new System.Windows.Forms.NumericUpDown();
			this.label4 = new System.Windows.Forms.Label();
			this.label上 = new System.Windows.Forms.Label();
			this.numericUpDown上 = new System.Windows.Forms.NumericUpDown();
			this.groupBox倍率.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDown幅)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDown高さ)).BeginInit();
			this.groupBox位置.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDown左)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDown上)).BeginInit();
			this.SuspendLayout();
			// 
			// buttonキャンセル
			// 
			this.buttonキャンセル.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.buttonキャンセル.Location = new System.Drawing.Point(153, 181);
			this.buttonキャンセル.Name = "buttonキャンセル";
			this.buttonキャンセル.Size = new System.Drawing.Size(75, 23);
			this.buttonキャンセル.TabIndex = 1;
			this.buttonキャンセル.Text = "キャンセル";
			this.buttonキャンセル.UseVisualStyleBackColor = true;
			// 
			// buttonOK
			// 
			this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.buttonOK.Location = new System.Drawing.Point(64, 181);
			this.buttonOK.Name = "buttonOK";
			this.buttonOK.Size = new System.Drawing.Size(75, 23);
			this.buttonOK.TabIndex = 0;
			this.buttonOK.Text = "OK";
			this.buttonOK.UseVisualStyleBackColor = true;
			// 
			// groupBox倍率
			// 
			this.groupBox倍率.Controls.Add(this.checkBox縦横比固定);
			this.groupBox倍率.Controls.Add(this.label1);
			this.groupBox倍率.Controls.Add(this.label幅);
			this.groupBox倍率.Controls.Add(this.numericUpDown幅);
			this.groupBox倍率.Controls.Add(this.labelPercent);
			this.groupBox倍率.Controls.Add(this.label高さ);
			this.groupBox倍率.Controls.Add(this.numericUpDown高さ);
			this.groupBox倍率.Location = new System.Drawing.Point(12, 12);
			this.groupBox倍率.Name = "groupBox倍率";
			this.groupBox倍率.Size = new System.Drawing.Size(268, 84);
			this.groupBox倍率.TabIndex = 5;
			this.groupBox倍率.TabStop = false;
			this.groupBox倍率.Text = "伸縮";
			// 
			// checkBox縦横比固定
			// 
			this.checkBox縦横比固定.AutoSize = true;
			this.checkBox縦横比固定.Location = new System.Drawing.Point(14, 54);
			this.checkBox縦横比固定.Name = "checkBox縦横比固定";
			this.checkBox縦横比固定.Size = new System.Drawing.Size(128, 16);
			this.checkBox縦横比固定.TabIndex = 2;
			this.checkBox縦横比固定.Text = "縦横比を固定する(&A)";
			this.checkBox縦横比固定.UseVisualStyleBackColor = true;
			this.checkBox縦横比固定.CheckedChanged += new System.EventHandler(this.checkBox縦横比固定_CheckedChanged);
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(238, 26);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(11, 12);
			this.label1.TabIndex = 10;
			this.label1.Text = "%";
			// 
			// label幅
			// 
			this.label幅.AutoSize = true;
			this.label幅.Location = new System.Drawing.Point(143, 26);
			this.label幅.Name = "label幅";
			this.label幅.Size = new System.Drawing.Size(36, 12);
			this.label幅.TabIndex = 9;
			this.label幅.Text = "幅(&W):";
			// 
			// numericUpDown幅
			// 
			this.numericUpDown幅.DecimalPlaces = 2;
			this.numericUpDown幅.Location = new System.Drawing.Point(181, 23);
			this.numericUpDown幅.Maximum = new decimal(new int[] {
            999,
            0,
            0,
            0});
			this.numericUpDown幅.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
			this.numericUpDown幅.Name = "numericUpDown幅";
			this.numericUpDown幅.Size = new System.Drawing.Size(58, 19);
			this.numericUpDown幅.TabIndex = 1;
			this.numericUpDown幅.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.numericUpDown幅.Value = new decimal(new int[] {
            100,
            0,
            0,
            0});
			this.numericUpDown幅.ValueChanged += new System.EventHandler(this.numericUpDown幅_ValueChanged);
			// 
			// labelPercent
			// 
			this.labelPercent.AutoSize = true;
			this.labelPercent.Location = new System.Drawing.Point(116, 26);
			this.labelPercent.Name = "labelPercent";
			this.labelPercent.Size = new System.Drawing.Size(11, 12);
			this.labelPercent.TabIndex = 7;
			this.labelPercent.Text = "%";
			// 
			// label高さ
			// 
			this.label高さ.AutoSize = true;
			this.label高さ.Location = new System.Drawing.Point(12, 26);
			this.label高さ.Name = "label高さ";
			this.label高さ.Size = new System.Drawing.Size(43, 12);
			this.label高さ.TabIndex = 6;
			this.label高さ.Text = "高さ(&H):";
			// 
			// numericUpDown高さ
			// 
			this.numericUpDown高さ.DecimalPlaces = 2;
			this.numericUpDown高さ.Location = new System.Drawing.Point(59, 23);
			this.numericUpDown高さ.Maximum = new decimal(new int[] {
            999,
            0,
            0,
            0});
			this.numericUpDown高さ.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
			this.numericUpDown高さ.Name = "numericUpDown高さ";
			this.numericUpDown高さ.Size = new System.Drawing.Size(58, 19);
			this.numericUpDown高さ.TabIndex = 0;
			this.numericUpDown高さ.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.numericUpDown高さ.Value = new decimal(new int[] {
            100,
            0,
            0,
            0});
			this.numericUpDown高さ.ValueChanged += new System.EventHandler(this.numericUpDown高さ_ValueChanged);
			// 
			// groupBox位置
			// 
			this.groupBox位置.Controls.Add(this.label2);
			this.groupBox位置.Controls.Add(this.label3);
			this.groupBox位置.Controls.Add(this.numericUpDown左);
			this.groupBox位置.Controls.Add(this.label4);
			this.groupBox位置.Controls.Add(this.label上);
			this.groupBox位置.Controls.Add(this.numericUpDown上);
			this.groupBox位置.Location = new System.Drawing.Point(12, 102);
			this.groupBox位置.Name = "groupBox位置";
			this.groupBox位置.Size = new System.Drawing.Size(268, 62);
			this.groupBox位置.TabIndex = 12;
			this.groupBox位置.TabStop = false;
			this.groupBox位置.Text = "位置";
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(238, 26);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(23, 12);
			this.label2.TabIndex = 10;
			this.label2.Text = "mm";
			// 
			// label3
			// 
			this.label3.AutoSize = true;
			this.label3.Location = new System.Drawing.Point(143, 26);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(33, 12);
			this.label3.TabIndex = 9;
			this.label3.Text = "左(&L):";
			// 
			// numericUpDown左
			// 
			this.numericUpDown左.Location = new System.Drawing.Point(181, 23);
			this.numericUpDown左.Maximum = new decimal(new int[] {
            999,
            0,
            0,
            0});
			this.numericUpDown左.Minimum = new decimal(new int[] {
            999,
            0,
            0,
            -2147483648});
			this.numericUpDown左.Name = "numericUpDown左";
			this.numericUpDown左.Size = new System.Drawing.Size(58, 19);
			this.numericUpDown左.TabIndex = 1;
			this.numericUpDown左.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.numericUpDown左.ValueChanged += new System.EventHandler(this.numericUpDown左_ValueChanged);
			// 
			// label4
			// 
			this.label4.AutoSize = true;
			this.label4.Location = new System.Drawing.Point(116, 26);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(23, 12);
			this.label4.TabIndex = 7;
			this.label4.Text = "mm";
			// 
			// label上
			// 
			this.label上.AutoSize = true;
			this.label上.Location = new System.Drawing.Point(12, 26);
			this.label上.Name = "label上";
			this.label上.Size = new System.Drawing.Size(34, 12);
			this.label上.TabIndex = 6;
			this.label上.Text = "上(&T):";
			// 
			// numericUpDown上
			// 
			this.numericUpDown上.Location = new System.Drawing.Point(59, 23);
			this.numericUpDown上.Maximum = new decimal(new int[] {
            999,
            0,
            0,
            0});
			this.numericUpDown上.Minimum = new decimal(new int[] {
            999,
            0,
            0,
            -2147483648});
			this.numericUpDown上.Name = "numericUpDown上";
			this.numericUpDown上.Size = new System.Drawing.Size(58, 19);
			this.numericUpDown上.TabIndex = 0;
			this.numericUpDown上.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.numericUpDown上.ValueChanged += new System.EventHandler(this.numericUpDown上_ValueChanged);
			// 
			// AjustImage
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(292, 215);
			this.Controls.Add(this.groupBox位置);
			this.Controls.Add(this.groupBox倍率);
			this.Controls.Add(this.buttonキャンセル);
			this.Controls.Add(this.buttonOK);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "AjustImage";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.Text = "画像の調整";
			this.Load += new System.EventHandler(this.AjustImage_Load);
			this.groupBox倍率.ResumeLayout(false);
			this.groupBox倍率.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDown幅)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDown高さ)).EndInit();
			this.groupBox位置.ResumeLayout(false);
			this.groupBox位置.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDown左)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDown上)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		/// ****************************************
		/// <summary>
		///		高さ倍率コントロール値変更イベントハンドラ
		///		値をプロパティに格納し、固定の場合は
		///		もう一方のコントロールの値を変更する
		/// </summary>
		/// 
		/// <create>2006/08/08</create>
		/// <update></update>
		/// ****************************************
		private void numericUpDown高さ_ValueChanged(object sender, System.EventArgs e)
		{
			// The field is written first, so it holds the new height even when the lock then
			// copies that value across.
			gHeightPercent = (float)this.numericUpDown高さ.Value;
			if( gFixedRate )
			{
				// Setting the width spinner raises numericUpDown幅_ValueChanged, which stores the
				// same number again. For example, entering 150 leaves both fields and both
				// spinners at 150; the earlier ratio is not kept.
				gWidthPercent = (float)this.numericUpDown高さ.Value;
				this.numericUpDown幅.Value = this.numericUpDown高さ.Value;
			}			
		}
		/// ****************************************
		/// <summary>
		///		幅倍率コントロール値変更イベントハンドラ
		///		値をプロパティに格納し、固定の場合は
		///		もう一方のコントロールの値を変更する
		/// </summary>
		/// 
		/// <create>2006/08/08</create>
		/// <update></update>
		/// ****************************************
		private void numericUpDown幅_ValueChanged(object sender, System.EventArgs e)
		{
			gWidthPercent = (float)this.numericUpDown幅.Value;
			if( gFixedRate )
			{
				// This mirrors the height handler: the width value goes into the height field and
				// spinner, and the height handler then writes back the same number.
				gHeightPercent = (float)this.numericUpDown幅.Value;
				this.numericUpDown高さ.Value = this.numericUpDown幅.Value;
			}			
		}
		/// ****************************************
		/// <summary>
		///		縦横比固定チェックボックスチェック状態変更
		///		イベントハンドラ
		///		値をプロパティに格納する
		/// </summary>
		/// 
		/// <create>2006/08/08</create>
		/// <update></update>
		/// ****************************************
		private void checkBox縦横比固定_CheckedChanged(object sender, System.EventArgs e)
		{
			// Turning the lock on changes neither value by itself. Different percentages stay
			// different until one of them is next edited.
			gFixedRate = this.checkBox縦横比固定.Checked;
		}
		/// ****************************************
		/// <summary>
		///		上位置コントロール値変更イベントハンドラ
		///		値をプロパティに格納する
		/// </summary>
		/// 
		/// <create>2006/08/08</create>
		/// <update></update>
		/// ****************************************
		private void numericUpDown上_ValueChanged(object sender, System.EventArgs e)
		{
			gTopPosition = (int)this.numericUpDown上.Value;
		}
		/// ****************************************
		/// <summary>
		///		左位置コントロール値変更イベントハンドラ
		///		値をプロパティに格納する
		/// </summary>
		/// 
		/// <create>2006/08/08</create>
		/// <update></update>
		/// ****************************************
		private void numericUpDown左_ValueChanged(object sender, System.EventArgs e)
		{
			gLeftPosition = (int)this.numericUpDown左.Value;
		}
		/// ****************************************
		/// <summary>
		///		フォームロード時のイベントハンドラ
		///		プロパティの値でコントロールの値を設定する
		/// </summary>
		/// 
		/// <create>2006/08/08</create>
		/// <update></update>
		/// ****************************************
		private void AjustImage_Load(object sender, System.EventArgs e)
		{
			// Setting Value to anything outside 1 to 999 throws ArgumentOutOfRangeException, so
			// HeightPercent and WidthPercent must be given within that range before the form
			// loads.
			// The ratio is unlocked while both percentages are loaded, so neither handler copies
			// one over the other; the caller's FixedRate is restored with the checkbox.
			bool fixedRate = this.gFixedRate;
			this.gFixedRate = false;
			this.numericUpDown高さ.Value = (decimal)gHeightPercent;
			this.numericUpDown幅.Value = (decimal)gWidthPercent;
			this.checkBox縦横比固定.Checked = this.gFixedRate = fixedRate;
			// The position spinners are set last, and their handlers store the same values back
			// into the fields.
			this.numericUpDown上.Value = this.gTopPosition;
			this.numericUpDown左.Value = this.gLeftPosition;
		} 
	}
}
