/*
 * Finds roughly square boxes outlined in dark pixels within a region of a bitmap. getList stores
 * the region and a fresh result list in fields, and getBlockBox then quarters the region
 * recursively and probes each quarter's midpoint. At each midpoint, detectBlockBox combines scanX
 * and scanY, which walk outward to the nearest dark pixel in each direction. A candidate is added
 * to the shared list only if isBox finds it near square and isEqualsBox finds no repeat, and
 * getList then orders the list left to right for wide regions or top to bottom otherwise.
 */
using System;
using System.Collections;
using System.Drawing;

namespace WindowsApplication1 {


	/// <summary>
	/// 箱判定クラス
	/// </summary>
	public class BlockBoxOnGraphic {

		/// <summary>自ボックス見つける時必要倍率X</summary>
		private float gMagX;

		/// <summary>自ボックス見つける時必要倍率Y</summary>
		private float gMagY;

		/// <summary>bitmapオブジェクト</summary>
		private Bitmap bitmap;

		/// <summary>判定領域</summary>
		private BlockBoxInfo region;

		/// <summary>相対座標集合</summary>
		private ArrayList boxList;

		
		/// <summary>最小サイズ</summary>
		private int MIN = 20;

		/// <summary>最小探査</summary>
		private int MIN_SIZE = 10;

		/// <summary>コンストラクタ</summary>
		public BlockBoxOnGraphic(Bitmap bitmap, float magX, float magY) {
			// bitmap
			this.bitmap = bitmap;
			// The magnifications scale the minimum span in scanX and scanY and the duplicate
			// tolerance in isEqualsBox; with magX 1.5 a box needs at least 15 pixels of width, and
			// edges within 1.5 pixels count as the same.
			this.gMagX = magX;
			this.gMagY = magY;
		}

		/// <summary>箱リスト取得</summary>
		/// <param name="boxInfo">箱情報</param>
		/// <returns>箱リスト</returns>
		public ArrayList getList(BlockBoxInfo boxInfo) {
			// Every later scan is clamped to this region, even inside small quarters. boxList is
			// reset here because getBlockBox and isEqualsBox read it and append to it, so
			// getBlockBox needs getList to have run first.
			this.region = boxInfo;
			this.boxList = new ArrayList();

			// 箱取得
			getBlockBox(boxInfo);

			// 横基準ソート
			if (Math.Abs(boxInfo.EndX - boxInfo.StartX) > Math.Abs(boxInfo.EndY - boxInfo.StartY)) {
				// ソート
				for (int j = 0; j < boxList.Count - 1; j++) {
					// Any later element that starts further left is moved in front of det, and det
					// is re-read so later elements compare against the new front. Example StartX
					// 50, 30, 10: 30 moves first giving 30, 50, 10, then 10 moves giving 10, 30,
					// 50.
					BlockBoxInfo det = (BlockBoxInfo) boxList[j];
					for (int i = j + 1; i < boxList.Count; i++) {
						BlockBoxInfo cmp = (BlockBoxInfo) boxList[i];
						if (cmp.StartX < det.StartX) {

							boxList.RemoveAt(i);
							boxList.Insert(j, cmp);
							det = (BlockBoxInfo) boxList[j];

						}
					}
				}
				// 縦基準ソート
			} else {
				// ソート
				for (int j = 0; j < boxList.Count - 1; j++) {
					BlockBoxInfo det = (BlockBoxInfo) boxList[j];
					for (int i = j + 1; i < boxList.Count; i++) {
						BlockBoxInfo cmp = (BlockBoxInfo) boxList[i];
						if (cmp.StartY < det.StartY) {
							boxList.RemoveAt(i);
							boxList.Insert(j, cmp);
							det = (BlockBoxInfo) boxList[j];

						}
					}
				}
			}

			// 戻り値
			return boxList;
		}

		/// <summary>箱取得</summary>
		/// <param name="r">箱情報</param>
		public void getBlockBox(BlockBoxInfo r) {

			// 中点座標
			Point middle = new Point();

			// 横縦幅
			int xLength = (r.EndX - r.StartX) / 2;
			// Halving rounds down, so a region 201 wide gets xLength 100 and its right quarters
			// keep the extra column. Recursion below stops only when both halves are under MIN
			// (20), so an 80 by 30 region (halves 40 and 15) is still split.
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
			BlockBoxInfo det = detectBlockBox(middle);

			// 正しい箱かどうかの判定
			if (det != null && isBox(det) && !isEqualsBox(det)) {
				// 登録
				boxList.Add(det);
			}

			// 左上エリア
			BlockBoxInfo leftUp = new BlockBoxInfo(r.StartX, r.StartY, r.StartX + xLength, r.StartY + yLength);
			// Quarters share border lines and are visited depth-first, so one box is usually
			// probed from many midpoints and isEqualsBox keeps only its first detection.
			getBlockBox(leftUp);

			// 右上エリア
			BlockBoxInfo rightUp = new BlockBoxInfo(r.StartX + xLength, r.StartY, r.EndX, r.StartY + yLength);
			getBlockBox(rightUp);

			// 右下エリア
			BlockBoxInfo rightDown = new BlockBoxInfo(r.StartX + xLength, r.StartY + yLength, r.EndX, r.EndY);
			getBlockBox(rightDown);

			// 左下エリア
			BlockBoxInfo leftDown = new BlockBoxInfo(r.StartX, r.StartY + yLength, r.StartX + xLength, r.EndY);
			getBlockBox(leftDown);
		}

		/// <summary>箱サイズ取得</summary>
		/// <returns>箱サイズ</returns>
		private BlockBoxInfo detectBlockBox(Point p) {

			// 戻り値の箱情報
			BlockBoxInfo r = new BlockBoxInfo(-1, -1, -1, -1);

			// Xを中心に上下左右に探索
			r = scanX(p, r);
			// Yを中心に上下左右に探索
			r = scanY(p, r);

			// 探査失敗エラー
			if (r.StartX < 0 || r.StartY < 0 || r.EndX < 0 || r.EndY < 0) {
				// A -1 means some direction met the region or image edge without a dark pixel, or
				// its span was too short.
				return null;
			}

			return r;
		}

		/// <summary>箱をチェック</summary>
		/// <param name="p">判定始点</param>
		/// <param name="r">箱サイズ</param>
		private BlockBoxInfo scanY(Point p, BlockBoxInfo r) {

			/* 上探査 */
			for (int y = p.Y; region.StartY <= y && 0 <= y; y--) {
				// A pixel counts as an edge when red, green and blue are all below 196; the scan
				// starts at the probe itself, so a dark probe pixel gives zero height.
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
				// With gMagY 2 the limit is 20, so a 19-pixel height is reset and 20 passes. An
				// end a scan never found is already -1, and detectBlockBox rejects it whether or
				// not this check resets it.
				r.EndY = -1;
				r.StartY = -1;
			}
			return r;
		}

		/// <summary>箱をチェック</summary>
		/// <param name="p">判定始点</param>
		/// <param name="r">箱サイズ</param>
		private BlockBoxInfo scanX(Point p, BlockBoxInfo r) {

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
		private bool isEqualsBox(BlockBoxInfo r) {
			// Duplicates need all four edges closer than the magnification; with gMag 2 a box
			// shifted one pixel is dropped, and one shifted two pixels is kept.
			foreach (BlockBoxInfo q in boxList) {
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
		private bool isBox(BlockBoxInfo r) {
			/* 箱内外をチェック */
			if (
				r.EndX - r.StartX > 0 &&
				r.EndY - r.StartY > 0 &&
				Math.Abs((r.EndX - r.StartX) - (r.EndY - r.StartY)) < 20) {
				// Width and height must be positive and differ by under 20 pixels, so 100 by 85
				// passes and 100 by 75 fails.
				return true;
			}

			return false;
		}

	}

	/// <summary>
	/// 箱座標保存・計算クラス
	/// </summary>
	public class BlockBoxInfo {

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
		public BlockBoxInfo(int sx, int sy, int ex, int ey) {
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
			// Gives {sx,sy},{ex,ey},{width,height}, e.g. {10,20},{60,80},{50,60}.
			return "{" + sx + "," + sy + "},{" + ex + "," + ey + "},{" + (ex - sx) + "," + (ey - sy) + "}";
		}
	}
}
