/*
 * Lets the user place a paper-shaped crop box over an image and saves the region under it as a new
 * bitmap at 300 pixels per inch. The caller assigns pictureBox1.Image before showing the form.
 * Load reads the image's DPI and selects the first paper size, which runs ChangeAreaSize to size
 * and center the red box. The mouse handlers drag the box by updating pbLeft/pbTop and repainting,
 * and the Paint handler draws it. button1_Click maps the box from screen to image pixels, scales
 * that region into a document-sized bitmap, writes it to the temp folder and closes; FileName and
 * the size and scale properties then describe the result.
 */
namespace WindowsApplication1
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Drawing.Drawing2D;
    using System.IO;
    using System.Windows.Forms;

    public class Form5 : Form
    {
        /// <summary>
        /// Screen pixels per inch, used for the view sizes.
        /// </summary>
        private const float VIEW_DPI = 96f;
        /// <summary>
        /// Paper sizes in pixels at VIEW_DPI, rounded; for example 11.692914 in × 96 = 1122.5,
        /// which becomes 1123.
        /// </summary>
        private const float A4H_DPI = 1123f;
        private const float A4W_DPI = 794f;
        private const float A3H_DPI = 1587f;
        private const float A3W_DPI = 1123f;
        private const float A5H_DPI = 794f;
        private const float A5W_DPI = 559f;
        private const float B4H_DPI = 1376f;
        private const float B4W_DPI = 971f;
        private const float B5H_DPI = 971f;
        private const float B5W_DPI = 688f;
        /// <summary>
        /// Paper sizes in inches, which is millimetres divided by 25.4 (for example 297 / 25.4 =
        /// 11.692914); each H/W pair gives the portrait height and width.
        /// </summary>
        private const float A4H_INCH = 11.692914f;
        private const float A4W_INCH = 8.267716f;
        private const float A3H_INCH = 16.535433f;
        private const float A3W_INCH = 11.692914f;
        private const float A5H_INCH = 8.267716f;
        private const float A5W_INCH = 5.8267717f;
        private const float B4H_INCH = 14.3307085f;
        private const float B4W_INCH = 10.118111f;
        private const float B5H_INCH = 10.118111f;
        private const float B5W_INCH = 7.1653543f;
        /// <summary>
        /// Output resolution; the pbDocWidth/pbDocHeight literals in ChangeAreaSize are inch sizes
        /// times this value, for example 8.267716 × 300 = 2480.315.
        /// </summary>
        private const float DOC_DPI = 300f;
        /// <summary>
        /// Crop box position and size in picture box client pixels; ChangeAreaSize sets the size
        /// and centers the box, and dragging moves pbLeft/pbTop.
        /// </summary>
        private float pbWidth;
        private float pbHeight;
        private float pbTop;
        private float pbLeft;
        /// <summary>
        /// Screen pixels per view pixel for the box in ChangeAreaSize; button1_Click overwrites it
        /// with the image's display zoom.
        /// </summary>
        private float pbZoom;
        /// <summary>
        /// Image horizontal resolution rounded to an integer, set in Load.
        /// </summary>
        private int pbDpi;
        /// <summary>
        /// Pixel size of the image as it was loaded.
        /// </summary>
        private int pbDocOrgWidth;
        private int pbDocOrgHeight;
        /// <summary>
        /// Offset of the displayed image inside the picture box under Zoom mode, computed in
        /// button1_Click.
        /// </summary>
        private float pbDocLeft;
        private float pbDocTop;
        /// <summary>
        /// Output bitmap size at DOC_DPI, before rounding.
        /// </summary>
        private float pbDocWidth;
        private float pbDocHeight;
        /// <summary>
        /// Paper size in pixels at VIEW_DPI.
        /// </summary>
        private int pbViewWidth;
        private int pbViewHeight;
        /// <summary>
        /// Paper size in pixels at the image's own resolution, pbDpi.
        /// </summary>
        private int pbAreaWidth;
        private int pbAreaHeight;
        /// <summary>
        /// True from a left press inside the box until the next mouse-up; during a drag wX/wY hold
        /// the last pointer position.
        /// </summary>
        private bool bMoveControl;
        private int wX;
        private int wY;
        private IContainer components;
        private Label label1;
        private ComboBox comboBox1;
        private Button button1;
        public PictureBox pictureBox1;
        private Label label2;
        /// <summary>
        /// Custom paper size in millimetres, kept between openings of the size dialog.
        /// </summary>
        private int iUserWidth = 100;
        private int iUserHeight = 100;
        /// <summary>
        /// Stays empty unless button1_Click saved a crop.
        /// </summary>
        private string filename = "";

        public Form5()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Requires pictureBox1.Image to be assigned already. Setting SelectedIndex fires
        /// comboBox1_SelectedIndexChanged, which sizes the box.
        /// </summary>
        private void Form5_Load(object sender, EventArgs e)
        {
            // Adding 0.5 before the cast rounds to the nearest integer, so 299.9 becomes 300.
            this.pbDpi = (int)(this.pictureBox1.Image.HorizontalResolution + 0.5f);
            this.pbDocOrgWidth = this.pictureBox1.Image.Width;
            this.pbDocOrgHeight = this.pictureBox1.Image.Height;
            this.comboBox1.SelectedIndex = 0;
            this.filename = "";
        }

        /// <summary>
        /// Draws straight onto the control surface, so the rectangle is not kept; pictureBox1_Paint
        /// draws it again on every repaint.
        /// </summary>
        private void DrawAreaBox()
        {
            Graphics graphics = this.pictureBox1.CreateGraphics();
            Pen pen = new Pen(Color.Red, 1f);
            graphics.DrawRectangle(pen, this.pbLeft, this.pbTop, this.pbWidth, this.pbHeight);
            pen.Dispose();
        }

        /// <summary>
        /// When no drag is active, sets the form cursor to SizeAll while the pointer is strictly
        /// inside the box; pictureBox1_MouseDown checks that cursor to decide whether to start a
        /// drag.
        /// </summary>
        private void pictureBox1_MouseMove(object sender, MouseEventArgs e)
        {
            if (!this.bMoveControl)
            {
                if ((((e.X > this.pbLeft) && (e.X < (this.pbLeft + this.pbWidth))) && (e.Y > this.pbTop)) && (e.Y < (this.pbTop + this.pbHeight)))
                {
                    this.Cursor = Cursors.SizeAll;
                }
                else
                {
                    this.Cursor = Cursors.Default;
                }
            }
            else
            {
                // Adds only the movement since the last event: a pointer going from x = 50 to 53
                // moves the box 3 pixels right. wX/wY then advance, so the next change is measured
                // from here.
                if (this.wX != e.X)
                {
                    this.pbLeft += e.X - this.wX;
                }

                if (this.wY != e.Y)
                {
                    this.pbTop += e.Y - this.wY;
                }

                this.wX = e.X;
                this.wY = e.Y;
                // Invalidate triggers pictureBox1_Paint, which draws the box at its new place.
                this.pictureBox1.Invalidate();
            }
        }

        /// <summary>
        /// Draws the box on every repaint; the control itself paints the image in Zoom mode
        /// underneath it.
        /// </summary>
        private void pictureBox1_Paint(object sender, PaintEventArgs e)
        {
            Graphics graphics = e.Graphics;
            Pen pen = new Pen(Color.Red, 1f);
            graphics.DrawRectangle(pen, this.pbLeft, this.pbTop, this.pbWidth, this.pbHeight);
            pen.Dispose();
        }

        /// <summary>
        /// The start point is recorded for any button, so the first drag change is measured from
        /// the press.
        /// </summary>
        private void pictureBox1_MouseDown(object sender, MouseEventArgs e)
        {
            this.wX = e.X;
            this.wY = e.Y;
            // Only pictureBox1_MouseMove sets SizeAll, and only while the pointer is inside the
            // box, so a drag can start only from inside it.
            if ((this.Cursor == Cursors.SizeAll) && (e.Button == MouseButtons.Left))
            {
                this.bMoveControl = true;
            }
            else
            {
                this.bMoveControl = false;
            }
        }

        private void pictureBox1_MouseUp(object sender, MouseEventArgs e)
        {
            this.bMoveControl = false;
        }

        /// <summary>
        /// Resets the cursor when the pointer moves over the form itself rather than over the
        /// picture box.
        /// </summary>
        private void Form5_MouseMove(object sender, MouseEventArgs e)
        {
            this.Cursor = Cursors.Default;
        }

        private void comboBox1_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The last item is the custom size. This test and the literal case 10 in
            // ChangeAreaSize agree only while the list has 11 items with the custom one last.
            if (this.comboBox1.SelectedIndex == (this.comboBox1.Items.Count - 1))
            {
                // The dialog opens with the previous millimetre size filled in; if it returns a
                // zero width or height, the old size is kept.
                Form9 form9 = new Form9();
                form9.iWidth = this.iUserWidth;
                form9.iHeight = this.iUserHeight;
                form9.ShowDialog();
                if ((form9.iWidth != 0) && (form9.iHeight != 0))
                {
                    this.iUserWidth = form9.iWidth;
                    this.iUserHeight = form9.iHeight;
                    this.label2.Text = this.iUserWidth.ToString() + "mm × " + this.iUserHeight.ToString() + "mm";
                }
                form9.Dispose();

                this.pictureBox1.Invalidate();
                this.label2.Visible = true;
            }
            else
            {
                this.label2.Visible = false;
            }

            // Runs for every selection, including the custom one after its dialog closes.
            this.ChangeAreaSize();
        }

        /// <summary>
        /// Sizes and centers the crop box for the selected paper and records the paper's pixel
        /// sizes at 96, 300 and the image DPI. The zoom maps a long side of 1123 view pixels onto
        /// the shorter client side: a 320 × 320 client gives 320 / 1123 ≈ 0.285, so an A4 portrait
        /// box is about 226 × 320.
        /// </summary>
        private void ChangeAreaSize()
        {
            float viewHeight;
            float viewWidth;
            float widthInch;
            float heightInch;
            if (this.pictureBox1.ClientSize.Width >= this.pictureBox1.ClientSize.Height)
            {
                this.pbZoom = this.pictureBox1.ClientSize.Height / A4H_DPI;
            }
            else
            {
                this.pbZoom = this.pictureBox1.ClientSize.Width / A4H_DPI;
            }

            switch (this.comboBox1.SelectedIndex)
            {
                case 0:
                    // Each listed paper uses the A4 box shape, with the sides swapped for
                    // landscape; the paper choice changes only the document, view and area sizes.
                    this.pbWidth = this.pbZoom * A4W_DPI;
                    this.pbHeight = this.pbZoom * A4H_DPI;
                    this.pbDocWidth = 2480.315f;
                    this.pbDocHeight = 3507.874f;
                    this.pbViewWidth = 794;
                    this.pbViewHeight = 1123;
                    this.pbAreaWidth = (int)(this.pbDpi * A4W_INCH);
                    this.pbAreaHeight = (int)(this.pbDpi * A4H_INCH);
                    break;

                case 1:
                    this.pbWidth = this.pbZoom * A4H_DPI;
                    this.pbHeight = this.pbZoom * A4W_DPI;
                    this.pbDocWidth = 3507.874f;
                    this.pbDocHeight = 2480.315f;
                    this.pbViewWidth = 1123;
                    this.pbViewHeight = 794;
                    this.pbAreaWidth = (int)(this.pbDpi * A4H_INCH);
                    this.pbAreaHeight = (int)(this.pbDpi * A4W_INCH);
                    break;

                case 2:
                    this.pbWidth = this.pbZoom * A4W_DPI;
                    this.pbHeight = this.pbZoom * A4H_DPI;
                    this.pbDocWidth = 3507.874f;
                    this.pbDocHeight = 4960.63f;
                    this.pbViewWidth = 1123;
                    this.pbViewHeight = 1587;
                    this.pbAreaWidth = (int)(this.pbDpi * A3W_INCH);
                    this.pbAreaHeight = (int)(this.pbDpi * A3H_INCH);
                    break;

                case 3:
                    this.pbWidth = this.pbZoom * A4H_DPI;
                    this.pbHeight = this.pbZoom * A4W_DPI;
                    this.pbDocWidth = 4960.63f;
                    this.pbDocHeight = 3507.874f;
                    this.pbViewWidth = 1587;
                    this.pbViewHeight = 1123;
                    this.pbAreaWidth = (int)(this.pbDpi * A3H_INCH);
                    this.pbAreaHeight = (int)(this.pbDpi * A3W_INCH);
                    break;

                case 4:
                    this.pbWidth = this.pbZoom * A4W_DPI;
                    this.pbHeight = this.pbZoom * A4H_DPI;
                    this.pbDocWidth = 1748.0315f;
                    this.pbDocHeight = 2480.315f;
                    this.pbViewWidth = 559;
                    this.pbViewHeight = 794;
                    this.pbAreaWidth = (int)(this.pbDpi * A5W_INCH);
                    this.pbAreaHeight = (int)(this.pbDpi * A5H_INCH);
                    break;

                case 5:
                    this.pbWidth = this.pbZoom * A4H_DPI;
                    this.pbHeight = this.pbZoom * A4W_DPI;
                    this.pbDocWidth = 2480.315f;
                    this.pbDocHeight = 1748.0315f;
                    this.pbViewWidth = 794;
                    this.pbViewHeight = 559;
                    this.pbAreaWidth = (int)(this.pbDpi * A5H_INCH);
                    this.pbAreaHeight = (int)(this.pbDpi * A5W_INCH);
                    break;

                case 6:
                    this.pbWidth = this.pbZoom * A4W_DPI;
                    this.pbHeight = this.pbZoom * A4H_DPI;
                    this.pbDocWidth = 3035.433f;
                    this.pbDocHeight = 4299.213f;
                    this.pbViewWidth = 971;
                    this.pbViewHeight = 1376;
                    this.pbAreaWidth = (int)(this.pbDpi * B4W_INCH);
                    this.pbAreaHeight = (int)(this.pbDpi * B4H_INCH);
                    break;

                case 7:
                    this.pbWidth = this.pbZoom * A4H_DPI;
                    this.pbHeight = this.pbZoom * A4W_DPI;
                    this.pbDocWidth = 4299.213f;
                    this.pbDocHeight = 3035.433f;
                    this.pbViewWidth = 1376;
                    this.pbViewHeight = 971;
                    this.pbAreaWidth = (int)(this.pbDpi * B4H_INCH);
                    this.pbAreaHeight = (int)(this.pbDpi * B4W_INCH);
                    break;

                case 8:
                    this.pbWidth = this.pbZoom * A4W_DPI;
                    this.pbHeight = this.pbZoom * A4H_DPI;
                    this.pbDocWidth = 2149.6064f;
                    this.pbDocHeight = 3035.433f;
                    this.pbViewWidth = 688;
                    this.pbViewHeight = 971;
                    this.pbAreaWidth = (int)(this.pbDpi * B5W_INCH);
                    this.pbAreaHeight = (int)(this.pbDpi * B5H_INCH);
                    break;

                case 9:
                    this.pbWidth = this.pbZoom * A4H_DPI;
                    this.pbHeight = this.pbZoom * A4W_DPI;
                    this.pbDocWidth = 3035.433f;
                    this.pbDocHeight = 2149.6064f;
                    this.pbViewWidth = 971;
                    this.pbViewHeight = 688;
                    this.pbAreaWidth = (int)(this.pbDpi * B5H_INCH);
                    this.pbAreaHeight = (int)(this.pbDpi * B5W_INCH);
                    break;

                case 10:
                    // Custom size: 100 mm is 3.937 in, which gives 377.95 view pixels (stored as
                    // 377), 1181.1 document pixels and about 108 box pixels at zoom 0.285.
                    widthInch = this.iUserWidth / 25.4f;
                    heightInch = this.iUserHeight / 25.4f;
                    viewWidth = widthInch * VIEW_DPI;
                    viewHeight = heightInch * VIEW_DPI;
                    this.pbWidth = this.pbZoom * viewWidth;
                    this.pbHeight = this.pbZoom * viewHeight;
                    this.pbDocWidth = DOC_DPI * widthInch;
                    this.pbDocHeight = DOC_DPI * heightInch;
                    this.pbViewWidth = (int)viewWidth;
                    this.pbViewHeight = (int)viewHeight;
                    this.pbAreaWidth = (int)(this.pbDpi * widthInch);
                    this.pbAreaHeight = (int)(this.pbDpi * heightInch);
                    break;
            }

            // Centers the box, for example (320 − 226.3) / 2 ≈ 46.9 from the left and 0 from the
            // top; any earlier drag position is dropped, including on resize.
            this.pbLeft = (this.pictureBox1.ClientSize.Width - this.pbWidth) / 2f;
            this.pbTop = (this.pictureBox1.ClientSize.Height - this.pbHeight) / 2f;
            this.pictureBox1.Invalidate();
        }

        /// <summary>
        /// Crops the image under the box into a new bitmap of pbDocWidth × pbDocHeight pixels,
        /// saves it and closes the form.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            // Draws from a copy of the displayed image.
            Bitmap image = new Bitmap(this.pictureBox1.Image);
            float srcLeft = (this.pictureBox1.ClientSize.Width - this.pbWidth) / 2f;
            float srcTop = (this.pictureBox1.ClientSize.Height - this.pbHeight) / 2f;
            // Zoom mode shows the image at the smaller of the two client-to-image ratios and
            // centers it. For a 2480 × 3508 image in a 320 × 320 client, zoomY ≈ 0.0912 wins, the
            // image shows at 226.2 × 320, and the left offset is 46.9.
            float zoomX = ((float)this.pictureBox1.ClientSize.Width) / this.pictureBox1.Image.Width;
            float zoomY = ((float)this.pictureBox1.ClientSize.Height) / this.pictureBox1.Image.Height;
            if (zoomX <= zoomY)
            {
                this.pbDocTop = (this.pictureBox1.ClientSize.Height - (zoomX * this.pictureBox1.Image.Height)) / 2f;
                this.pbDocLeft = (this.pictureBox1.ClientSize.Width - (zoomX * this.pictureBox1.Image.Width)) / 2f;
                this.pbZoom = zoomX;
            }
            else
            {
                this.pbDocTop = (this.pictureBox1.ClientSize.Height - (zoomY * this.pictureBox1.Image.Height)) / 2f;
                this.pbDocLeft = (this.pictureBox1.ClientSize.Width - (zoomY * this.pictureBox1.Image.Width)) / 2f;
                this.pbZoom = zoomY;
            }

            // Converts the box's top-left corner from client pixels to image pixels; in the
            // example above a box at (46.9, 0) maps to (0, 0).
            srcLeft = (this.pbLeft - this.pbDocLeft) / this.pbZoom;
            srcTop = (this.pbTop - this.pbDocTop) / this.pbZoom;
            int docWidth = (int)(this.pbDocWidth + 0.5f);
            int docHeight = (int)(this.pbDocHeight + 0.5f);
            // ScaleThis is image pixels per document pixel along the paper's long side. The source
            // region therefore spans the full image height for portrait paper, or the full width
            // for landscape, in the paper's proportions.
            int srcWidth = (int)(this.pbDocWidth * this.ScaleThis);
            int srcHeight = (int)(this.pbDocHeight * this.ScaleThis);
            Bitmap docImage = new Bitmap(docWidth, docHeight);
            Graphics graphics = Graphics.FromImage(docImage);
            graphics.SmoothingMode = SmoothingMode.HighQuality;
            graphics.InterpolationMode = InterpolationMode.HighQualityBicubic;
            // For the custom size, the source is exactly the on-screen box converted back to image
            // pixels.
            if (this.comboBox1.SelectedIndex == (this.comboBox1.Items.Count - 1))
            {
                srcWidth = (int)(this.pbWidth / this.pbZoom);
                srcHeight = (int)(this.pbHeight / this.pbZoom);
            }

            // Source coordinates are cut to whole pixels, and the region is stretched to the
            // output size with bicubic interpolation.
            graphics.DrawImage(image, new RectangleF(0f, 0f, docWidth, docHeight), new RectangleF((int)srcLeft, (int)srcTop, srcWidth, srcHeight), GraphicsUnit.Pixel);
            // The same temp path is used on every call; FileName returns it to the caller.
            this.filename = Path.Combine(Path.GetTempPath(), "wolfdocuty.bmp");
            docImage.Save(this.filename);
            graphics.Dispose();
            docImage.Dispose();
            image.Dispose();
            this.Close();
        }

        private void Form5_Resize(object sender, EventArgs e)
        {
            this.ChangeAreaSize();
        }

        /// <summary>
        /// Detaches the image from the picture box; ScaleThis needs that image, so it can only be
        /// read before the form closes.
        /// </summary>
        private void Form5_FormClosing(object sender, FormClosingEventArgs e)
        {
            this.pictureBox1.Image = null;
        }

        /// <summary>
        /// Disposes the designer's component container along with the form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the controls and wires every event handler. The order of the combo box items sets
        /// the indexes that ChangeAreaSize switches on, and the picture box's Zoom mode is what the
        /// letterbox math in button1_Click assumes.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(Form5));
            this.label1 = new Label();
            this.comboBox1 = new ComboBox();
            this.button1 = new Button();
            this.pictureBox1 = new PictureBox();
            this.label2 = new Label();
            ((ISupportInitialize)this.pictureBox1).BeginInit();
            this.SuspendLayout();
            this.label1.AutoSize = true;
            this.label1.Location = new Point(12, 19);
            this.label1.Name = "label1";
            this.label1.Size = new Size(88, 12);
            this.label1.TabIndex = 1;
            this.label1.Text = "テンプレートサイズ";
            this.comboBox1.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboBox1.FormattingEnabled = true;
            this.comboBox1.Items.AddRange(new object[] { "A4縦", "A4横", "A3縦", "A3横", "A5縦", "A5横", "B4縦", "B4横", "B5縦", "B5横", "ﾕｰｻﾞｰ定義ｻｲｽﾞ" });
            this.comboBox1.Location = new Point(106, 16);
            this.comboBox1.Name = "comboBox1";
            this.comboBox1.Size = new Size(115, 20);
            this.comboBox1.TabIndex = 2;
            this.comboBox1.SelectedIndexChanged += new EventHandler(this.comboBox1_SelectedIndexChanged);
            this.button1.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.button1.Location = new Point(257, 378);
            this.button1.Name = "button1";
            this.button1.Size = new Size(75, 23);
            this.button1.TabIndex = 3;
            this.button1.Text = "取込";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new EventHandler(this.button1_Click);
            this.pictureBox1.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.pictureBox1.BackgroundImageLayout = ImageLayout.Zoom;
            this.pictureBox1.BorderStyle = BorderStyle.FixedSingle;
            this.pictureBox1.Location = new Point(12, 52);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new Size(320, 320);
            this.pictureBox1.SizeMode = PictureBoxSizeMode.Zoom;
            this.pictureBox1.TabIndex = 0;
            this.pictureBox1.TabStop = false;
            this.pictureBox1.MouseMove += new MouseEventHandler(this.pictureBox1_MouseMove);
            this.pictureBox1.MouseDown += new MouseEventHandler(this.pictureBox1_MouseDown);
            this.pictureBox1.Paint += new PaintEventHandler(this.pictureBox1_Paint);
            this.pictureBox1.MouseUp += new MouseEventHandler(this.pictureBox1_MouseUp);
            this.label2.AutoSize = true;
            this.label2.Location = new Point(234, 19);
            this.label2.Name = "label2";
            this.label2.Size = new Size(0, 12);
            this.label2.TabIndex = 4;
            this.label2.Visible = false;
            this.AutoScaleDimensions = new SizeF(6f, 12f);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(344, 411);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.comboBox1);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.pictureBox1);
            this.Icon = (Icon)resources.GetObject("$this.Icon");
            this.Name = "Form5";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "取込範囲指定";
            this.Load += new EventHandler(this.Form5_Load);
            this.FormClosing += new FormClosingEventHandler(this.Form5_FormClosing);
            this.Resize += new EventHandler(this.Form5_Resize);
            this.MouseMove += new MouseEventHandler(this.Form5_MouseMove);
            ((ISupportInitialize)this.pictureBox1).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        public string FileName
        {
            get
            {
                return this.filename;
            }
        }

        /// <summary>
        /// Index into the combo box list, from 0 to 10, where 10 is the custom size.
        /// </summary>
        public int PaperSize
        {
            get
            {
                return this.comboBox1.SelectedIndex;
            }
        }

        /// <summary>
        /// Paper size in pixels at 96 per inch, for example 794 × 1123 for A4 portrait.
        /// </summary>
        public Size ViewSize
        {
            get
            {
                return new Size(this.pbViewWidth, this.pbViewHeight);
            }
        }

        /// <summary>
        /// The image's rounded horizontal resolution, taken in Load.
        /// </summary>
        public int PrintDPI
        {
            get
            {
                return this.pbDpi;
            }
        }

        /// <summary>
        /// Uses the width for landscape view sizes and the height otherwise; a 3508-pixel-high
        /// image with A4 portrait gives 3508 / 3507.874 ≈ 1.00004.
        /// </summary>
        public float ScaleThis
        {
            get
            {
                if (this.pbViewWidth > this.pbViewHeight)
                {
                    return (this.pictureBox1.Image.Width / this.pbDocWidth);
                }

                return (this.pictureBox1.Image.Height / this.pbDocHeight);
            }
        }

        /// <summary>
        /// View pixels per rounded document pixel along the longer document side, for example 1123
        /// / 3508 ≈ 0.320 for A4 portrait.
        /// </summary>
        public float ViewScale
        {
            get
            {
                int docWidth = (int)(this.pbDocWidth + 0.5f);
                int docHeight = (int)(this.pbDocHeight + 0.5f);
                if (docWidth > docHeight)
                {
                    return (((float)this.pbViewWidth) / docWidth);
                }

                return (((float)this.pbViewHeight) / docHeight);
            }
        }

        /// <summary>
        /// Inverse of ViewScale, for example 3508 / 1123 ≈ 3.124.
        /// </summary>
        public float Mag
        {
            get
            {
                int docWidth = (int)(this.pbDocWidth + 0.5f);
                int docHeight = (int)(this.pbDocHeight + 0.5f);
                if (docWidth > docHeight)
                {
                    return (((float)docWidth) / this.pbViewWidth);
                }

                return (((float)docHeight) / this.pbViewHeight);
            }
        }

        /// <summary>
        /// Ratio for width alone, for example 2480 / 794 ≈ 3.123 for A4 portrait.
        /// </summary>
        public float MagX
        {
            get
            {
                int docWidth = (int)(this.pbDocWidth + 0.5f);
                return (((float)docWidth) / this.pbViewWidth);
            }
        }

        /// <summary>
        /// The same ratio for height, for example 3508 / 1123 ≈ 3.124.
        /// </summary>
        public float MagY
        {
            get
            {
                int docHeight = (int)(this.pbDocHeight + 0.5f);
                return (((float)docHeight) / this.pbViewHeight);
            }
        }
    }
}
