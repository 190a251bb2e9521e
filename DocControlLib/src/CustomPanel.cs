/*
 * An auto-scrolling panel. Returning AutoScrollPosition from ScrollToControl keeps the current
 * offset when a child is activated, while AutoScroll still adds scroll bars for content that is
 * larger than the panel.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace DocControlLib
{
	/// <summary>
	/// 帳票画像を載せるスクロール領域。子コントロールがフォーカスを得てもスクロール位置を変えない
	/// </summary>
	public class CustomPanel : Panel
	{
		public CustomPanel() {
			this.AutoScroll = true;
		}

		protected override Point ScrollToControl(Control activeControl) {
			return this.AutoScrollPosition;
		}
	}
}
