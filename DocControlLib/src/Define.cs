using System;

namespace DocControlLib
{
	/// <summary>
	/// 配置とチェック形式の定義
	/// </summary>
	public static class Define
	{
		/// <summary>
		/// 配置（LabelText.Design の各桁の値。縦位置では LEFT が上、RIGHT が下）
		/// </summary>
		public enum HorizontalEnum {
			LEFT = 0,
			CENTER = 1,
			RIGHT = 2,
			JUSTIFIED = 3
		}

		/// <summary>
		/// チェックボックスの印（ファイルに数値で保存される）
		/// </summary>
		public enum CheckStyle {
			CHECK = 0,
			CROSS = 1,
			SLASH = 2,
			RECT = 3
		}
	}
}
