/*
 * Finds small near-square boxes drawn with dark pixels, using the scheme of BlockBoxOnGraphic with
 * smaller limits. getList stores the region and a fresh list in fields, and getCheckBox quarters
 * the region recursively and probes each midpoint. detectCheckBox combines scanX and scanY, which
 * walk out from the midpoint to the nearest dark pixel. Candidates that pass isBox and are not
 * repeats go into the shared list, which is returned in discovery order without sorting.
 */
using System;
using System.Collections;
using System.Drawing;

namespace WindowsApplication1 {


	public class CheckBoxOnGraphic {
		/// <summary>自ボックス見つける時必要倍率X</summary>
		private float gMagX;

		/// <summary>自ボックス見つける時必要倍率Y</summary>
		private float gMagY;

		/// <summary>bitmapオブジェクト</summary>
		private Bitmap bitmap;

		/// <summary>判定領域</summary>
		private CheckBoxInfo region;

		/// <summary>相対座標集合</summary>
		private ArrayList boxList;

		/// <summary>最小サイズ</summary>
		private int MIN = 12;

		/// <summary>最小探査</summary>
		private int MIN_SIZE = 6;

		/// <summary>コンストラクタ</summary>
		public CheckBoxOnGraphic(Bitmap bitmap, float magX, float magY) {
			// bitmap
			this.bitmap = bitmap;
			// magX and magY scale both the minimum span (MIN_SIZE 6) and the duplicate tolerance;
			// with magX 2 a box needs at least 12 pixels of width.
			this.gMagX = magX;
			this.gMagY = magY;
		}

		/// <summary>箱リスト取得</summary>
		/// <param name="boxInfo">箱情報</param>
		/// <returns>箱リスト</returns>
		public ArrayList getList(CheckBoxInfo boxInfo) {
			// Boxes come back in recursion order: the whole region's midpoint first, then
			// depth-first through the upper-left, upper-right, lower-right and lower-left
			// quarters.
			this.region = boxInfo;
			this.boxList = new ArrayList();

			// 箱取得
			getCheckBox(boxInfo);

			// 戻り値
			return boxList;
		}

		/// <summary>箱取得</summary>
		/// <param name="r">箱情報</param>
		public void getCheckBox(CheckBoxInfo r) {

			// 中点座標
			Point middle = new Point();

			// 横縦幅
			int xLength = (r.EndX - r.StartX) / 2;
			// Recursion ends once both halves are under MIN (12), that is, for regions under 24
			// pixels each way. A 30 by 20 region has halves 15 and 10, so it is split once more,
			// and its 15 by 10 quarters stop.
			int yLength = (r.EndY - r.StartY) / 2;

			// 最小限の処理
			if (xLength < MIN && yLength < MIN) {
				// 終了
				return;
			}

			// 中点座標
			middle.X = r.StartX + xLength;
			middle.Y = r.StartY + yLength;

			// 箱エリアの処理
			CheckBoxInfo det = detectCheckBox(middle);

			// 正しい箱かどうかの判定
			if (det != null && isBox(det) && !isEqualsBox(det)) {
				// 登録
				boxList.Add(det);
			}

			// 左上エリア
			CheckBoxInfo leftUp = new CheckBoxInfo(r.StartX, r.StartY, r.StartX + xLength, r.StartY + yLength);
			// Each quarter re-probes its own midpoint, so one check box is typically found many
			// times, and isEqualsBox filters the repeats.
			getCheckBox(leftUp);

			// 右上エリア
			CheckBoxInfo rightUp = new CheckBoxInfo(r.StartX + xLength, r.StartY, r.EndX, r.StartY + yLength);
			getCheckBox(rightUp);

			// 右下エリア
			CheckBoxInfo rightDown = new CheckBoxInfo(r.StartX + xLength, r.StartY + yLength, r.EndX, r.EndY);
			getCheckBox(rightDown);

			// 左下エリア
			CheckBoxInfo leftDown = new CheckBoxInfo(r.StartX, r.StartY + yLength, r.StartX + xLength, r.EndY);
			getCheckBox(leftDown);
		}

		/// <summary>箱サイズ取得</summary>
		/// <returns>箱サイズ</returns>
		private CheckBoxInfo detectCheckBox(Point p) {

			// 戻り値の箱情報
			CheckBoxInfo r = new CheckBoxInfo(-1, -1, -1, -1);

			// Xを中心に上下左右に探索
			r = scanX(p, r);
			// Yを中心に上下左右に探索
			r = scanY(p, r);

			// 探査失敗エラー
			if (r.StartX < 0 || r.StartY < 0 || r.EndX < 0 || r.EndY < 0) {
				// null when any direction found no dark pixel inside the getList region, or a span
				// fell below the size limit.
				return null;
			}

			return r;
		}

		/// <summary>箱をチェック</summary>
		/// <param name="p">判定始点</param>
		/// <param name="r">箱サイズ</param>
		private CheckBoxInfo scanY(Point p, CheckBoxInfo r) {

			/* 上探査 */
			for (int y = p.Y; region.StartY <= y && 0 <= y; y--) {
				// Scans are clamped to the region given to getList, not to the current quarter, so
				// a probe can reach edges outside its quarter. An edge is a pixel whose red, green
				// and blue are all below 196.
				Color color = bitmap.GetPixel(p.X, y);
				if (color.R < 196 && color.G < 196 && color.B < 196) {
					r.StartY = y;
					break;
				}
			}

			/* 下探査 */
			for (int y = p.Y; y < region.EndY && y < bitmap.Height; y++) {
				Color color = bitmap.GetPixel(p.X, y);
				if (color.R < 196 && color.G < 196 && color.B < 196) {
					r.EndY = y;
					break;
				}
			}

			// 大きさがちゃんとあるかどうか
			if (
				(r.EndY - r.StartY) < MIN_SIZE * gMagY
			) {
				// With gMagY 1, heights under 6 pixels are rejected; a dark probe pixel gives
				// height 0, which fails whenever the limit is positive.
				r.EndY = -1;
				r.StartY = -1;
			}
			return r;
		}

		/// <summary>箱をチェック</summary>
		/// <param name="p">判定始点</param>
		/// <param name="r">箱サイズ</param>
		private CheckBoxInfo scanX(Point p, CheckBoxInfo r) {

			/* 右探査 */
			for (int x = p.X; x <= region.EndX && x < bitmap.Width; x++) {
				Color color = bitmap.GetPixel(x, p.Y);
				if (color.R < 196 && color.G < 196 && color.B < 196) {
					r.EndX = x;
					break;
				}
			}

			/* 左探査 */
			for (int x = p.X; region.StartX <= x && 0 <= x; x--) {
				Color color = bitmap.GetPixel(x, p.Y);
				if (color.R < 196 && color.G < 196 && color.B < 196) {
					r.StartX = x;
					break;
				}
			}

			// 大きさがちゃんとあるかどうか
			if (
				(r.EndX - r.StartX) < MIN_SIZE * gMagX
			) {
				r.EndX = -1;
				r.StartX = -1;
			}
			return r;
		}

		/// <summary>重複箱かどうかの判定</summary>
		/// <param name="r">判定箱</param>
		/// <returns>有無</returns>
		private bool isEqualsBox(CheckBoxInfo r) {
			// A candidate is a repeat when all four edges lie within gMagX or gMagY of a stored
			// box.
			foreach (CheckBoxInfo q in boxList) {
				if (
					Math.Abs(q.StartX - r.StartX) < gMagX &&
					Math.Abs(q.StartY - r.StartY) < gMagY &&
					Math.Abs(q.EndX - r.EndX) < gMagX &&
					Math.Abs(q.EndY - r.EndY) < gMagY) {
					// 重複
					return true;
				}
			}
			// 重複していない
			return false;
		}

		/// <summary>箱の判定</summary>
		/// <param name="r">判定エリア</param>
		/// <returns>判定</returns>
		private bool isBox(CheckBoxInfo r) {
			/* 箱内外をチェック */
			if (
				r.EndX - r.StartX > 0 &&
				r.EndY - r.StartY > 0 &&
				Math.Abs((r.EndX - r.StartX) - (r.EndY - r.StartY)) < 5) {
				// The squareness tolerance is 5 pixels here, so 20 by 16 passes and 20 by 14
				// fails.
				return true;
			}

			return false;
		}

	}

	/// <summary>
	/// 箱座標保存・計算クラス
	/// </summary>
	public class CheckBoxInfo {

		#region 箱の座標情報

		/// <summary>箱左上横座標</summary>
		private int sx;

		/// <summary>箱左上縦座標</summary>
		private int sy;

		/// <summary>箱右下横座標</summary>
		private int ex;

		/// <summary>箱右下縦座標</summary>
		private int ey;

		#endregion

		//===========================================================

		#region constructor

		/// <summary>コンストラクタ（デフォルト）</summary>
		/// <param name="sx">箱左上横座標</param>
		/// <param name="sy">箱左上縦座標</param>
		/// <param name="ex">箱右下横座標</param>
		/// <param name="ey">箱右下縦座標</param>
		public CheckBoxInfo(int sx, int sy, int ex, int ey) {
			// Values are kept as given. -1 marks an edge not found yet, and scanX and scanY
			// overwrite the fields through the setters.
			this.sx = sx;
			this.sy = sy;
			this.ex = ex;
			this.ey = ey;
		}

		#endregion

		//===========================================================

		#region Property

		/// <summary>箱左上横座標</summary>
		public int StartX {
			set {
				this.sx = value;
			}
			get {
				return sx;
			}
		}

		/// <summary>箱左上縦座標</summary>
		public int StartY {
			set {
				this.sy = value;
			}
			get {
				return sy;
			}
		}

		/// <summary>箱右下横座標</summary>
		public int EndX {
			set {
				this.ex = value;
			}
			get {
				return ex;
			}
		}

		/// <summary>箱右下縦座標</summary>
		public int EndY {
			set {
				this.ey = value;
			}
			get {
				return ey;
			}
		}

		#endregion

		//===========================================================

		public override string ToString() {
			return "{" + sx + "," + sy + "},{" + ex + "," + ey + "},{" + (ex - sx) + "," + (ey - sy) + "}";
		}

	}

}
