/*
 * Holds the per-row run records that WolfTextBox works on, a comparer that orders them by row, and
 * a table of run lists keyed by box name.
 */
using System;
using System.Collections;

namespace WindowsApplication1
{
/// <summary>
/// One white run on row Y, from SX to EX inclusive. DeltaS and DeltaE hold the change in SX and EX
/// from the previous row; getDelta sets them and split reads them.
/// </summary>
internal class ScanInfo
{
	private int sy;
	private int sx;
	private int ex;
	private int ds;
	private int de;
	public int Y
	{
		get{ return this.sy; }
		set{ this.sy = value; }
	}
	public int SX
	{
		get{ return this.sx; }
		set{ this.sx = value; }
	}
	public int EX
	{
		get{ return this.ex; }
		set{ this.ex = value; }
	}
	public int DeltaS
	{
		get{ return this.ds; }
		set{ this.ds = value; }
	}
	public int DeltaE
	{
		get{ return this.de; }
		set{ this.de = value; }
	}

	public override string ToString()
	{
		return "{" + sx + "," + sy + "}, {" + ex + "," + sy + "}; {" + ds + "," + de + "}";
	}
}

internal class CompareY : IComparer
{
	public int Compare(Object s0, Object s1)
	{
		// Orders runs by ascending Y; subtracting the two values is enough for image row indices.
		return ((ScanInfo)s0).Y - ((ScanInfo)s1).Y;
	}

}
	/// ****************************************
	/// <summary>
	/// key: boxName  value: scanList
	/// </summary>
	/// ****************************************
	public class WolfTextBoxTable
	{
		/// <summary>
		/// Created on the first Add, so Find, Delete and DeleteAll treat a table that was never
		/// filled as empty.
		/// </summary>
		private Hashtable	scanListTable;

		public WolfTextBoxTable(){}

		public void Add(String boxName, ArrayList scanList)
		{
			if(scanListTable == null)
			{
				scanListTable = new Hashtable();
			}
			// Hashtable.Add throws ArgumentException when boxName is already stored.
			scanListTable.Add(boxName, scanList);
		}

		public ArrayList Find(String boxName)
		{
			if(scanListTable != null && scanListTable.ContainsKey(boxName))
			{
				return (ArrayList)scanListTable[boxName];
			}
			return null;
		}

		public void Delete(String boxName)
		{
			if(scanListTable != null && scanListTable.ContainsKey(boxName))
			{
				scanListTable.Remove(boxName);
			}
		}

		public void DeleteAll()
		{
			if(scanListTable != null)
			{
				scanListTable.Clear();
			}
		}
	}
}
