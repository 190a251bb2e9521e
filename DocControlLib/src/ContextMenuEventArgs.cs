/*
 * Tells a listener which bulk edit a context-menu command or the Delete key asks for.
 * DocControlUnit reads Kind and applies that edit across the members of the multi-selection.
 */
using System;

namespace DocControlLib
{
	/// <summary>
	/// コンテキストメニューから一括編集を依頼するイベント
	/// </summary>
	public delegate void ContextMenuEventHandler(object sender, ContextMenuEventArgs e);

	/// <summary>
	/// 一括編集の種類
	/// </summary>
	public enum ContextMenuEventArgsKind {
		Design,
		Font,
		Transparency,
		Align,
		Delete,
		整列左,
		整列上,
		同サイズ幅,
		同サイズ高さ,
		同サイズ両方,
		Block,
		CSV
	}

	public class ContextMenuEventArgs : EventArgs {
		private ContextMenuEventArgsKind kind;

		public ContextMenuEventArgs(ContextMenuEventArgsKind kind) {
			this.kind = kind;
		}

		public ContextMenuEventArgsKind Kind {
			get {
				return kind;
			}
		}
	}
}
