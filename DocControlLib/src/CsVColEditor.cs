/*
 * A list box that fills the control and holds CSV field names. Rows replaces or copies out the
 * whole list. Row selects a name or reads the current selection, returning an empty string when
 * nothing is selected.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace CsVColumnEditor
{
	/// <summary>
	/// CSVの項目名から関連付ける項目を選ぶ一覧
	/// </summary>
	public class CsVColEditor : UserControl
	{
		private ListBox listBox1;

		public CsVColEditor() {
			listBox1 = new ListBox();
			listBox1.Dock = DockStyle.Fill;
			listBox1.IntegralHeight = false;
			this.Controls.Add(listBox1);
		}

		/// <summary>
		/// CSVの項目名一覧
		/// </summary>
		public string[] Rows {
			get {
				string[] rows = new string[listBox1.Items.Count];
				listBox1.Items.CopyTo(rows, 0);
				return rows;
			}
			set {
				listBox1.Items.Clear();
				listBox1.Items.AddRange(value);
			}
		}

		/// <summary>
		/// 選択中の項目名（未選択は ""）
		/// </summary>
		public string Row {
			get {
				return listBox1.SelectedIndex < 0 ? "" : listBox1.SelectedItem.ToString();
			}
			set {
				// A name that is not in the list gives index -1, and setting index -1 clears the
				// selection. Null is first turned into an empty string, so it also clears the
				// selection unless an empty entry is listed.
				listBox1.SelectedIndex = listBox1.Items.IndexOf(value ?? "");
			}
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public string SelRow {
			set {
				Row = value;
			}
		}
	}
}
