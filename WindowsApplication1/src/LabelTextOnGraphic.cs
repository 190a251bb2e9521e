/*
 * Measures the vertical extent of the colour region around a seed pixel. GetBox resets start, end
 * and the narrowest-span record, and ScanY then finds the seed row's span with ScanX. It walks up
 * and down the seed column until the colour changes or, without IsMaxRegion, until the span's left
 * boundary column matches the seed colour. GetBoxInfo returns null when start or end is still the
 * empty point.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;

namespace WindowsApplication1 {
	/// <summary>
	/// ラベル付け
	/// </summary>
	public class LabelTextOnGraphic {

		/// <summary>bitmapオブジェクト</summary>
		private Bitmap bitmap;

		/// <summary>ラベル付け条件</summary>
		private bool maxRegion;
		/// <summary>
		/// When true, each matching row's span goes to UpdateMinSpan, and the walk ends only on a
		/// colour change in the seed column.
		/// </summary>
		public bool IsMaxRegion {
			get {
				return maxRegion;
			}
			set {
				this.maxRegion = value;
			}
		}

		/// <summary>RGB他 Diff値</summary>
		private int RGB = 64;

		/// <summary>最小length差分</summary>
		private int MIN = 14;

		/// <summary>開始座標</summary>
		private Point start;

		/// <summary>終了座標</summary>
		private Point end;

		/// <summary>最小Span</summary>
		private Span minSpan;

		/// <summary>コンストラクタ</summary>
		public LabelTextOnGraphic(Bitmap bitmap) {
			// bitmap
			this.bitmap = bitmap;
		}

		/// <summary>境界線箱座標取得</summary>
		/// <param name="seed">始点座標</param>
		/// <returns>境界情報</returns>
		public BoxInfo GetBox(Point seed) {
			start = new Point();
			end = new Point();
			// minSpan starts at length int.MaxValue, so the first span recorded replaces it.
			minSpan = new Span(0, int.MaxValue);

			// 縦方向の解析
			ScanY(seed);

			return GetBoxInfo();
		}

		/// <summary>縦方向スキャン</summary>
		/// <param name="p">始点座標</param>
		private void ScanY(Point p) {
			// 始点座標色情報
			Color initColor = bitmap.GetPixel(p.X, p.Y);

			// 始点と同じ色の長さ情報を取得
			Span initSpan = ScanX(p.X, p.Y, initColor);

			// 失敗なら復帰
			if (initSpan.Left < 0 || initSpan.Right < 0) {
				// A side that matched to the image edge stays -1; returning here leaves start and
				// end empty, so GetBox yields null.
				return;
			}

			// 最小長アップデート
			UpdateMinSpan(initSpan);

			// 始点から上部を解析
			for (int i = p.Y - 1; 0 <= i; i--) {
				// 色が違っていたらそこで終了
				if (!IsEqualsColor(initColor, bitmap.GetPixel(p.X, i))) {
					// 終点確定
					start.Y = i + 1;
					// start.Y is the topmost matching row; if every row up to 0 matches, start.Y
					// stays 0 and GetBoxInfo returns null.
					break;
				}

				// 最大領域
				if (maxRegion) {
					// 色が同じなので、右左の座標を確認
					UpdateMinSpan(ScanX(p.X, i, initColor));
					continue;
				}

				// 左境界の位置が始点と同じ色になったら終了
				if (IsEqualsColor(initColor, bitmap.GetPixel(initSpan.Left, i))) {
					// 終点確定
					start.Y = i + 1;
					break;
				}
			}

			// 始点から下部を解析
			for (int i = p.Y + 1; i < bitmap.Height; i++) {
				// 色が違っていたらそこで終了
				if (!IsEqualsColor(initColor, bitmap.GetPixel(p.X, i))) {
					// 始点確定
					end.Y = i - 1;
					break;
				}

				// 最大領域
				if (maxRegion) {
					// 色が同じなので、右左の座標を確認
					UpdateMinSpan(ScanX(p.X, i, initColor));
					continue;
				}

				// 左境界の位置が始点と同じ色になったら終了
				if (IsEqualsColor(initColor, bitmap.GetPixel(initSpan.Left, i))) {
					// 始点確定
					end.Y = i - 1;
					break;
				}
			}
		}

		/// <summary>横方向スキャン</summary>
		/// <param name="sx">始点座標</param>
		/// <param name="sy">始点座標</param>
		/// <param name="c">色情報</param>
		/// <returns>箱座標</returns>
		private Span ScanX(int sx, int sy, Color c) {
			// 戻り値
			Span span = new Span(-1, -1);

			#region Xを右に解析
			for (int x = sx; x < bitmap.Width; x++) {
				// 色が違うかどうか
				if (!IsEqualsColor(c, bitmap.GetPixel(x, sy))) {
					// 終点座標
					span.Right = x;
					// Right is the first column at or after sx whose colour differs, and stays -1
					// if the row matches to the image edge.
					break;
				}
			}
			#endregion
			#region Xを左に解析
			for (int x = (sx - 1); 0 <= x; x--) {
				// 色が違うかどうか
				if (!IsEqualsColor(c, bitmap.GetPixel(x, sy))) {
					// 左座標情報
					span.Left = x;
					break;
				}
			}
			#endregion

			// 戻り値
			return span;
		}

		/// <summary>色一致判定</summary>
		/// <param name="c1">色情報１</param>
		/// <param name="c2">色情報２</param>
		/// <returns>有無</returns>
		private bool IsEqualsColor(Color c1, Color c2) {
			// Each channel may differ by up to 64: (100,100,100) matches (164,100,100) but not
			// (165,100,100).
			if (
				Math.Abs(c1.R - c2.R) > RGB ||
				Math.Abs(c1.G - c2.G) > RGB ||
				Math.Abs(c1.B - c2.B) > RGB) {
				// 色が違う
				return false;
			}

			// 色は同じ
			return true;
		}

		/// <summary>リージョンの長さ確認</summary>
		/// <param name="currSpan">現在の長さ情報</param>
		/// <param name="initSpan">初期の長さ情報</param>
		/// <returns>可否</returns>
		private bool IsEqualsSpan(Span currSpan, Span initSpan) {
			// Lengths differing by at most 13 count as equal, e.g. 40 and 52, and the current span
			// is then offered as the new minimum.
			if (Math.Abs(currSpan.Length - initSpan.Length) < MIN) {
				UpdateMinSpan(currSpan);
				return true;
			}

			return false;
		}

		/// <summary>最小長アップデート</summary>
		/// <param name="span">長さ情報</param>
		private void UpdateMinSpan(Span span) {
			if (minSpan.Length > span.Length) {
				minSpan.Right = span.Right;
				minSpan.Left = span.Left;
			}
		}

		/// <summary>境界情報</summary>
		/// <returns>境界情報</returns>
		private BoxInfo GetBoxInfo() {

			// エラー処理
			if (start.IsEmpty || end.IsEmpty) {
				// nullを返す
				return null;
			}

			return new BoxInfo();
		}

	}

	/// <summary>
	/// 長さ情報
	/// </summary>
	class Span {
		/// <summary>左情報</summary>
		private int lx;

		/// <summary>右情報</summary>
		private int rx;

		/// <summary>コンストラクタ</summary>
		public Span(int lx, int rx) {
			this.lx = lx;
			this.rx = rx;
		}

		/// <summary>左情報アクセサ</summary>
		public int Left {
			get {
				return lx;
			}
			set {
				lx = value;
			}
		}

		/// <summary>右情報アクセサ</summary>
		public int Right {
			get {
				return rx;
			}
			set {
				rx = value;
			}
		}

		/// <summary>長さ情報</summary>
		public int Length {
			get {
				// Both ends are boundary pixels, so Left 10 and Right 21 give Length 11 for the 10
				// matching pixels 11 to 20.
				return rx - lx;
			}
		}

		public override string ToString() {
			return "{" + lx + "," + rx + ";" + (rx - lx) + "}";
		}
	}

}
