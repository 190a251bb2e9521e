/*
 * Turns a bitmap into black and white by thresholding a weighted brightness, and can smooth parts
 * of the result with a 3 by 3 median. The Bitmap setter keeps a private copy. BinaryImage builds a
 * 0/255 array indexed [x, y] from locked pixel memory, writes it back into that copy and returns
 * it. MedianSmooth then reads and rewrites both the array and the copy, so BinaryImage or the
 * ByteImage setter must run first.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;

namespace WindowsApplication1 {

	/// <summary>
	/// 白黒情報作成
	/// </summary>
	class GrayScaleImage {

		/// <summary>bmp情報</summary>
		private Bitmap bmp;

		/// <summary>閾値</summary>
		private byte threshold;

		/// <summary>ピクセル情報</summary>
		private byte [,] binaryImage;
		
		/// <summary>bmp情報</summary>
		private int w;

		/// <summary>bmp情報</summary>
		private int h;

		/// <summary>ピクセルの間隔</summary>
		private int offset;

		/// <summary>ピクセル情報</summary>
		private BitmapData img;

		/// <summary>ピクセル情報</summary>
		private byte[] color = new byte[9];


		/// <summary>赤情報</summary>
		private int constR = 306;
		/// <summary>緑情報</summary>
		private int constG = 601;
		/// <summary>青情報</summary>
		private int constB = 117;


        public Byte[,] ByteImage
        {
            set { binaryImage = value; }
            get
            {
                return this.binaryImage;
            }
        }


		/// <summary>infor:img bitmap設定</summary>
		public System.Drawing.Image Bitmap {
			set {
				if(bmp != null) {
					bmp.Dispose();
					bmp = null;
				}
				// The old copy is disposed first; bitmaps returned by BinaryImage and MedianSmooth
				// are that same object.
				bmp = new Bitmap(value);
			}
		}

		/// <summary>白黒画像作成</summary>
		/// <param name="threshold">閾値</param>
		/// <returns>画像</returns>
		public Bitmap BinaryImage(int threshold) {
			init();
			this.threshold = checkThreshold(threshold);
			binaryImage = getBinaryImage();
			return setGrayScale(binaryImage);
		}

		/// <summary>スレッドの閾値を確認</summary>
		/// <param name="threshold">閾値</param>
		/// <returns></returns>
		private byte checkThreshold(int threshold) {
			// The cast keeps only the low byte, so 300 becomes 44 and, in the default unchecked
			// context, -1 becomes 255.
			return (byte) threshold;
		}

		/// <summary>初期化</summary>
		private void init() {
			w = bmp.Width;
			h = bmp.Height;
			// offset is bytes per pixel, e.g. 3 for 24-bit and 4 for 32-bit formats; the loops
			// touch bytes 0 to 2 of each pixel, so at least three are needed.
			offset = System.Drawing.Image.GetPixelFormatSize(bmp.PixelFormat) / 8;
		}

		/// <summary>bitmapロック</summary>
		private void bmpLock() {
			img = bmp.LockBits(new Rectangle(0, 0, bmp.Width, bmp.Height),
				ImageLockMode.ReadWrite,
				bmp.PixelFormat);
		}

		/// <summary>bitmapアンロック</summary>
		private void bmpUnLock() {
			bmp.UnlockBits(img);
		}

		/// <summary>白黒値を取得</summary>
		/// <returns>白黒値</returns>
		unsafe private byte[,] getBinaryImage() {
			byte value;
			byte[,] res = new byte[w, h];

			// 計算時間
			DateTime strTime = System.DateTime.Now;

			// ロック
			bmpLock();

			// Stride can exceed the packed row width; 10 pixels at 3 bytes make 30 bytes, and with
			// a stride of 32 the padding of 2 is skipped after each row.
			int padding = img.Stride - (w * offset);
			byte* top = (byte*) (void*) img.Scan0;
			for(int y = 0 ; y < h ; ++y) {
				for(int x = 0 ; x < w ; ++x) {
					// Bytes are taken as blue, green, red, the GDI+ memory order. The weights sum
					// to 1024, so the value stays within 0 to 255: pure red gives 306*255/1024 =
					// 76, which becomes 0 at threshold 128.
					value = (byte) ((constB * top[0] + constG * top[1] + constR * top[2]) / 1024);

					// 閾値検査
					if(this.threshold < value) {
						res[x, y] = 255;
					} else {
						res[x, y] = 0;
					}
					// 次の列へ
					top += offset;
				}
				// 次の行へ
				top += padding;
			}

			// アンロック
			bmpUnLock();

			// 計算時間
			TimeSpan calcTime = System.DateTime.Now - strTime;
			System.Console.WriteLine("２値化時間[" + calcTime.Minutes + ":" + calcTime.Seconds + "." + calcTime.Milliseconds + "]");

			return res;
		}

		/// <summary>白黒れべる情報から３色の情報に戻す</summary>
		/// <param name="depth">白黒情報</param>
		/// <returns>３色情報</returns>
		unsafe private Bitmap setGrayScale(byte[,] depth) {

			// 計算時間
			DateTime strTime = System.DateTime.Now;

			// ロック
			bmpLock();

			byte value;
			int padding = img.Stride - (w * offset);
			byte* top = (byte*) (void*) img.Scan0;
			for(int y = 0 ; y < h ; ++y) {
				for(int x = 0 ; x < w ; ++x) {
					value = depth[x, y];
					// Only the three colour bytes are written, so the fourth byte of a 32-bit
					// pixel keeps its value.
					top[0] = top[1] = top[2] = value;
					// 次の列へ
					top += offset;
				}
				// 次の行へ
				top += padding;
			}

			// アンロック
			bmpUnLock();

			// 計算時間
			TimeSpan calcTime = System.DateTime.Now - strTime;
			System.Console.WriteLine("戻し時間[" + calcTime.Minutes + ":" + calcTime.Seconds + "." + calcTime.Milliseconds + "]");

			return bmp;
		}

		/// <summary>中央値メディアンフィルタ処理</summary>
		/// <param name="sx">始点X</param>
		/// <param name="sy">始点Y</param>
		/// <param name="ex">終点X</param>
		/// <param name="ey">終点Y</param>
		/// <returns>中央値処理したbitmap</returns>
		public Bitmap MedianSmooth(int sx, int sy, int ex, int ey) {
			Console.WriteLine("領域：始点{" + sx + "," + sy + "}, 終点{" + ex + "," + ey + "}");

			// start
			for(int x = sx ; x <= ex ; x++) {
				for(int y = sy ; y <= ey ; y++) {
					// The neighbour reads need x and y of at least 1, with ex and ey short of the
					// last column and row, or the array index throws. binaryImage is updated as
					// the loop goes, column by column, so later pixels see neighbours that are
					// already smoothed.
					getBinaryValue(x, y);
					byte val = median(color);
					bmp.SetPixel(x, y, Color.FromArgb(val, val, val));
					// 中央値で白黒情報を更新
					binaryImage[x, y] = val;
				}
			}
			// end
			return bmp;
		}

		/// <summary>中央値取得</summary>
		/// <param name="val">注目点を含む近傍の画素値</param>
		/// <returns>中央値</returns>
		private byte median(byte[] val) {

			byte tmp;

			for(int i = 0 ; i < val.Length - 1 ; i++) {
				for(int j = 0 ; j < val.Length - 1 ; j++) {
					if(val[j + 1] < val[j]) {
						tmp = val[j + 1];
						val[j + 1] = val[j];
						val[j] = tmp;
					}
				}
			}

			// The shared buffer is bubble-sorted in place, and index 4 is the middle of nine
			// values; on binary data this is a majority vote, so five 0s and four 255s give 0.
			return val[4];
		}

		/// <summary>周りに色情報取得</summary>
		/// <param name="x">評価先座標</param>
		/// <param name="y">評価先座標</param>
		private void getBinaryValue(int x, int y) {
			color[0] = binaryImage[x - 1, y - 1];
			color[1] = binaryImage[x, y - 1];
			color[2] = binaryImage[x + 1, y - 1];
			color[3] = binaryImage[x - 1, y];
			color[4] = binaryImage[x, y];
			color[5] = binaryImage[x + 1, y];
			color[6] = binaryImage[x - 1, y + 1];
			color[7] = binaryImage[x, y + 1];
			color[8] = binaryImage[x + 1, y + 1];
		}
	}
}
