/*
 * Finds a text box in a binary image around a seed point on a white pixel; a zero byte counts as
 * black. scan collects the white run in the seed row and in every row above and below it that is
 * reachable through the seed's column. Each run must be bounded by black on both sides. azScan
 * sorts these runs by row. With priority set, it splits them where an edge jumps by at least
 * getDelta's threshold, merges small groups with join, and keeps the group holding the seed.
 * select turns the chosen rows into a BoxInfo, ignoring runs of outlying width and rejecting boxes
 * below the minimum size. The rows of the last accepted box can be stored by name with add and
 * re-split later with devideBox.
 */
using System;
using System.Drawing;
using System.Collections;
using System.Windows.Forms;
using System.Drawing.Printing;
using System.Drawing.Text;
using System.Xml.Serialization;

using System.Data.OleDb;

namespace WindowsApplication1{
///  *************************************************
///　<summary>
///  	テキストボックスの処理を実装するクラス<br>
///		始点からスキャンした led を返す
///  </summary>
/// 
/// <create>2005/12/25</create>
/// <update></update>
///  *************************************************
public class WolfTextBox
{
	/// <summary>
	/// BinaryImage must be set before a scan. BMPWidth and BMPHeight bound the scan loops
	/// separately from the array bounds that isBlack checks.
	/// </summary>
	private byte[,] binaryImage;
	private int bmpWidth;
	private int bmpHeight;

	private int minHeight;
	private int minWidth;
	private bool wPriority;

	private ArrayList scanList;
	private WolfTextBoxTable boxTable;
	private ArrayList textBoxList;

	public WolfTextBox()
	{
	}

	public BoxInfo getBox(Point seedPoint, SetUpInfo setUpInfo)
	{
		if(isBlack(seedPoint.X, seedPoint.Y))
		{
			MessageBox.Show("線の上は指定できません。始点を再指定してください。");
			return null;
		}
		init(setUpInfo);
		scan(seedPoint);
		return azScan(seedPoint);
	}

	public BoxInfo getBlockBox(Point seedPoint, SetUpInfo setUpInfo)
	{
		// This does the same as getBox, but returns null without a message when the seed is black.
		if(isBlack(seedPoint.X, seedPoint.Y))
		{
			return null;
		}
		init(setUpInfo);
		scan(seedPoint);
		return azScan(seedPoint);
	}

	/// <summary>
	/// boxTable is created by init, so this needs an earlier getBox or getBlockBox, and each later
	/// scan starts an empty table. textBoxList is whichever list select last accepted a row from.
	/// </summary>
	public void add(String boxName)
	{
		this.boxTable.Add(boxName, textBoxList);
	}

	public BoxInfo devideBox(Point seed, String boxName)
	{
		// Find returns null for an unknown name; that null reaches select, which returns null.
		scanList = boxTable.Find(boxName);
		ArrayList rList;
		if(wPriority && scanList != null)
		{
			// This recomputes the threshold on the stored rows, which rewrites their DeltaS and
			// DeltaE, and picks the group holding seed without calling join.
			rList = inBoxing(seed, split(getDelta()));
		}
		else
		{
			rList = scanList;
		}
		return select(rList);
	}

	private void init(SetUpInfo inf)
	{
		// With no image the scan finds no row, and getBox returns null after the message.
		scanList = new ArrayList();
		if(binaryImage == null)
		{
			MessageBox.Show("画像データがありません。");
			return;
		}
		this.minHeight = inf.minHeight;
		this.minWidth = inf.minWidth;
		this.wPriority = inf.priority;
		Console.WriteLine(ToString());
		boxTable = new WolfTextBoxTable();
	}

	private void scan(Point p)
	{
		Console.WriteLine("SEED:" + p.ToString());
		ScanInfo info;
		if((info = scanX(p.X,p.Y)) == null)
		{
			return;
		}
		scanList.Add(info);
		scanY(p.X, p.Y);
	}

	private ScanInfo scanX(int sx, int sy)
	{
		int ex = -1, start = -1;
		// Walks right from sx; ex is the last white pixel before the first black one, so black at
		// x 57 gives ex 56. With no black before bmpWidth the row is open and the method returns
		// null; the leftward walk below applies the same rule.
		for (int j = sx; j < bmpWidth; j++)
		{
			if (isBlack(j, sy))
			{
				ex = j - 1;
				break;
			}
		}
		if (ex < 0)
		{
			return null;
		}
		for (int j = sx; j >= 0; j--)
		{
			if (isBlack(j, sy))
			{
				start = j + 1;
				break;
			}
		}
		if (start < 0)
		{
			return null;
		}
		ScanInfo output = new ScanInfo();
		output.Y = sy;
		output.SX = start;
		output.EX = ex;
		return output; 
	}

	private void scanY(int sx, int sy)
	{
		ScanInfo info;
		// 頭から始点まで
		for (int i = sy-1; i >= 0; i--)
		{
			if (isBlack(sx, i))
			{
				break;
			}
			if ( (info = scanX(sx, i)) == null )
			{
				break;
			}
			scanList.Add(info);
		}
		// 始点からおしり
		for (int i = sy+1; i < bmpHeight; i++)
		{
			if (isBlack(sx, i))
			{
				return;
			}
			if ((info = scanX(sx, i)) == null)
			{
				break;
			}
			scanList.Add(info);
		}
	}

	private BoxInfo azScan(Point p)
	{
		ArrayList rList;
		// Sorting puts the rows in top-to-bottom order, which getDelta and split rely on when they
		// compare neighbours.
		scanList.Sort(new CompareY());
		if(wPriority)
		{
			rList = inBoxing(p, join(split(getDelta())));
		}
		else
		{
			rList = scanList;
		}
		return select(rList);
	}
	
	/// <summary>
	/// Stores in each row the change in SX and EX from the row before it, sorts the absolute
	/// changes, and returns the value just above the widest gap between sorted neighbours. For
	/// example, changes 0,0,1,1,12,14 give gaps 0,1,0,11,2; the widest gap, 11, comes before 12, so
	/// the threshold is 12. Fewer than two rows give 0.
	/// </summary>
	private int getDelta()
	{
		ArrayList wList = new ArrayList();
		for(int i=0; i<scanList.Count-1; i++)
		{
			ScanInfo ssi = (ScanInfo)scanList[i];
			ScanInfo esi = (ScanInfo)scanList[i+1];
			esi.DeltaS = esi.SX - ssi.SX;
			esi.DeltaE = esi.EX - ssi.EX;
			wList.Add(Math.Abs(esi.DeltaS));
			wList.Add(Math.Abs(esi.DeltaE));
		}
		wList.Sort();
		if(wList.Count > 0)
		{
			int deltaCounter = wList.Count;
			int[] deltaList = new int[deltaCounter-1];
			for(int i=0; i<deltaCounter-1; i++)
			{
				deltaList[i] = (int)wList[i] - (int)wList[i+1];
			}
			int max = Int32.MinValue;
			int index = 0;
			for(int i=0; i<deltaList.Length; i++)
			{
				if(Math.Abs(deltaList[i]) > max)
				{
					max = Math.Abs(deltaList[i]);
					index = i + 1;
				}
			}
			Console.WriteLine("DELTA:" + wList[index]);
			return (int)wList[index];
		}
		return 0;
	}

	/// ****************************************
	/// ArrayList scanList(文字画像を含む ) を
	/// ArrayList{rList}=ArrayList{scanList, ..} に分割する
	/// </summary>
	/// ****************************************
	private ArrayList split(int delta)
	{
		ArrayList rList = new ArrayList();
		if(delta == 0)
		{
			rList.Add(scanList);
		}
		else
		{
			int top = 0;
			int counter = 0;
			foreach(ScanInfo nextSi in scanList)
			{
				// A row whose start or end moved by at least delta starts a new group. With
				// threshold 12, five rows whose changes are 0,0,1,12,0 split into rows 0 to 2 and
				// rows 3 to 4. If the first row qualifies, an empty group is added, which inBoxing
				// skips.
				if(Math.Abs(nextSi.DeltaS) >= delta ||
					Math.Abs(nextSi.DeltaE) >= delta)
				{
					rList.Add(new ArrayList(scanList.GetRange(top, counter)));
					top = top + counter;
					counter = 0;
				}
				counter ++;
			}
			rList.Add(new ArrayList(scanList.GetRange(top, counter)));
		}
		printRlist(rList);
		return rList;
	}

	private void printRlist(ArrayList rlist)
	{
		int counter = 0;
		foreach(ArrayList slist in rlist)
		{
			Console.WriteLine("--[" + ++counter + "]--");
			foreach(ScanInfo si in slist)
			{
				Console.WriteLine(si.ToString());
			}
		}
	}

	private void printSlist(ArrayList slist)
	{
		foreach(ScanInfo si in slist)
		{
			Console.WriteLine(si.ToString());
		}
	}
	/// ****************************************
	/// ArrayList{rList}=ArrayList{scanList, ..}
	/// の各要素 scanList を前後の要素とジョインする
	/// </summary>
	/// ****************************************
	private ArrayList join(ArrayList rList)
	{
		if(rList == null || rList.Count < 3)
		{
			return rList;
		}
		// Only inner groups of fewer than three rows are merge candidates. When isJoin agrees, the
		// previous, current and next groups become one, and join runs again on the shortened list.
		for(int i=1; i<rList.Count-1; i++)
		{
			ArrayList curlist = (ArrayList)rList[i];
			//要素が隣に対して小さい場合:マージ候補
			if(curlist.Count < 3)
			{
				ArrayList prelist = (ArrayList)rList[i-1];
				ArrayList nxtlist = (ArrayList)rList[i+1];
				if(isJoin(prelist, curlist, nxtlist))
				{
					//マージ先が大きい場合:要素を削除
					if(i < rList.Count-1)
					{
						curlist.AddRange(nxtlist);
						rList.Remove(nxtlist);
					}
					if(i > 0)
					{
						prelist.AddRange(curlist);
						rList.Remove(curlist);
					}
					join(rList);
				}
			}
		}
		return rList;
	}

	private bool isJoin(ArrayList prelist, ArrayList curlist, ArrayList nxtlist)
	{
		// Compares widths across the group boundaries: the last row of the previous group, and the
		// first rows of the current and next groups. The result is true when the width drops and
		// then does not drop further, or rises and then does not rise further. For example, widths
		// 20, 5, 20 give differences 15 and -15, so the groups join.
		ScanInfo b = (ScanInfo)prelist[prelist.Count-1];
		ScanInfo s = (ScanInfo)curlist[0];
		ScanInfo n = (ScanInfo)nxtlist[0];
		int bh, ch, nh;
		bh = (b.EX - b.SX);
		ch = (s.EX - s.SX);
		nh = (n.EX - n.SX);
		Console.WriteLine("幅符号{" + (bh - ch) + "," + (ch - nh) + "}");
		if( ((bh - ch) > 0 && (ch - nh) <= 0) ||
			((bh - ch) < 0 && (ch - nh) >= 0) )
		{
			return true;
		}
		return false;
	}

	private BoxInfo select(ArrayList slist)
	{
		if(slist == null || slist.Count == 0 )
		{
			return null;
		}
		// Rows whose width differs from the mean by more than twice the rounded deviation are only
		// logged. The remaining rows shrink the box to the largest SX and the smallest EX. For
		// example, seven widths of 10 and one of 80 give mean 18 and deviation 24, so 80 is 62
		// off, which exceeds 48, and that row is dropped.
		int[] sigma = getSigma(slist);
		int avg = sigma[0];
		int max = 2 * sigma[1];
		int sx = Int32.MinValue;
		int ex = Int32.MaxValue;
		foreach(ScanInfo si in slist)
		{
			int abs = Math.Abs(avg - (si.EX - si.SX));
			if( abs > max )
			{
				Console.WriteLine( si.ToString() + ", 偏差[" + abs + "]");
			}
			else
			{
				//Boxをきめるながれ
				textBoxList = slist;	//add box 用
				if(sx < si.SX)
				{
					sx = si.SX;
				}
				if(ex > si.EX)
				{
					ex = si.EX;
				}
			}
		}
		//Boxをきめるながれ
		Point wp = new Point();
		BoxInfo boxInfo = new BoxInfo();
		wp.X = sx;
		// The top and bottom come from the first and last rows, including rows that were dropped
		// for width.
		wp.Y = ((ScanInfo)slist[0]).Y;
		boxInfo.Start = wp;
		wp.X = ex;
		wp.Y = ((ScanInfo)slist[slist.Count-1]).Y;
		boxInfo.End = wp;
		Console.WriteLine("BOX:" + boxInfo.Start.ToString() + ", " + boxInfo.End.ToString());

		// Width and height count pixels inclusively, so a box spanning x 10 to 19 is 10 wide.
		if(wp.X - boxInfo.Start.X + 1 < minWidth ||
				wp.Y - boxInfo.Start.Y + 1 < minHeight )
		{
			return null;
		}
		return boxInfo;
	}

	private int[] getSigma(ArrayList slist)
	{
		// Uses integer arithmetic: the mean and the mean of squares are truncated, the variance is
		// their difference, and the deviation is rounded half up.
		int sum = 0;
		int sgm = 0;
		foreach(ScanInfo si in slist)
		{
			int s = si.EX - si.SX;
			sum += s;
			sgm += s*s;
		}
		int avg = sum / slist.Count;
		int savg = sgm / slist.Count;
		int d = savg - avg*avg;
		double sd = Math.Sqrt(d);
		Console.WriteLine("平均[" + avg + "], 分散[" + d + "], 標準偏差[" + sd + "]");
		int[] output = new int[2];
		output[0] = avg;
		output[1] = (int)(sd+0.5);
		return output;
	}

	private ArrayList inBoxing(Point p, ArrayList rlist)
	{
		foreach(ArrayList list in rlist)
		{
			if(list.Count == 0)
			{
				continue;
			}
			// Tests the seed against the first row's SX, the last row's EX and the Y of those two
			// rows. The first group that contains the seed wins; if none does, the result is null
			// and select returns null.
			ScanInfo sfs = (ScanInfo)list[0];
			ScanInfo sfe = (ScanInfo)list[list.Count-1];
			if( (sfs.SX <= p.X && p.X <= sfe.EX) &&
				(sfs.Y <= p.Y && p.Y <= sfe.Y) )
			{
				return list;
			}
		}
		return null;
	}

	private bool isBlack(int x, int y)
	{
		// Only upper bounds are checked; a negative coordinate indexes the array and throws.
		// Without an image nothing is black.
		if(binaryImage == null || x >= binaryImage.GetLength(0) || y >= binaryImage.GetLength(1) )
		{
			return false;
		}
		if(binaryImage[x,y] == 0)
		{
			return true;
		}
		return false;
	}

	public Byte[,] BinaryImage
	{
		get { return binaryImage; }
		set { binaryImage = value; }
	}

	public int BMPWidth
	{
		get { return this.bmpWidth; }
		set { bmpWidth = value; }
	}

	public int BMPHeight
	{
		get { return this.bmpHeight; }
		set { bmpHeight = value; }
	}

	public int MinHeight
	{
		get { return this.minHeight; }
		set { minHeight = value; }
	}

	public int MinWidth
	{
		get { return this.minWidth; }
		set { minWidth = value; }
	}


	public override string ToString()
	{
		return "{minW,minH}={" + minWidth + "," + minHeight + "}";
	}
}
}
