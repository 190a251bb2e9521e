namespace WindowsApplication1
{
    using System;
    using System.Drawing;

    /// <summary>
    /// 用紙サイズの変換。paperIndex は Form5 の用紙コンボの番号
    /// (0 A4縦, 1 A4横, 2 A3縦, 3 A3横, 4 A5縦, 5 A5横, 6 B4縦, 7 B4横, 8 B5縦, 9 B5横, 10 ﾕｰｻﾞｰ定義)。
    /// </summary>
    public static class PrintUtil
    {
        private static readonly string[] PAPER_KINDS = new string[] { "A4", "A3", "A5", "B4", "B5" };

        /// <summary>
        /// 横向きなら true。ﾕｰｻﾞｰ定義(10)は縦扱い。
        /// </summary>
        public static bool IsLandscape(int paperIndex)
        {
            return paperIndex != 10 && (paperIndex % 2) == 1;
        }

        /// <summary>
        /// PaperKind の名前を返す。ﾕｰｻﾞｰ定義や範囲外は "Custom"。
        /// </summary>
        public static string GetPaperKind(int paperIndex)
        {
            if (paperIndex < 0 || paperIndex >= 10)
            {
                return "Custom";
            }

            return PAPER_KINDS[paperIndex / 2];
        }

        /// <summary>
        /// mm を 96dpi の画面ピクセルに変換する。
        /// </summary>
        public static float ConvertPxFromMm(int mm)
        {
            return mm / 25.4f * 96f;
        }

        /// <summary>
        /// 用紙の 96dpi での表示サイズ (Form5 の _DPI 定数と同じ値)。不明な用紙は A4。
        /// </summary>
        public static Size GetClientSize(string paperKindName, bool landscape)
        {
            Size size;
            switch (paperKindName)
            {
                case "A3":
                    size = new Size(1123, 1587);
                    break;

                case "A5":
                    size = new Size(559, 794);
                    break;

                case "B4":
                    size = new Size(971, 1376);
                    break;

                case "B5":
                    size = new Size(688, 971);
                    break;

                default:
                    size = new Size(794, 1123);
                    break;
            }

            return landscape ? new Size(size.Height, size.Width) : size;
        }
    }
}
