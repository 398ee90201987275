/*
 * Keeps an editable network of vertices, edges and edge bend points in a DataSet, together with
 * display settings and the results of graph analyses, and draws it through a Graphics object.
 * Edits go through methods that change the Apexes, Edges or Points tables, set Modified and call
 * ClearResult, which empties the result tables and tells the owner form. Each analysis turns the
 * tables into a NetGraphics matrix indexed by row position (ToGraphics), runs it, and maps the
 * returned positions back to IDs in ResultEdges1, ResultEdges2 or ResultApexes, with ResultHeader
 * holding the result type, totals and the Calculated flag. Drawing needs gc to be set and
 * SetDrawRange to be called first, because stored coordinates are in drawing space and are shifted
 * to screen space by the draw range and margins. Save and Open write and read the whole DataSet as
 * XML with its schema inline.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Pelbevel.MyMath.NetProgramming;
using Pelbevel.MyMath.Matrix;

namespace Pelbevel.MyApp.NetProgramming
{
	public class NetData
	{

		/// <summary>
		/// Radius of a vertex circle in drawing units. It is also the half-width of the square used
		/// for hit-testing: a click at (100,100) finds a vertex at (104,97) but not one at
		/// (106,100). Edge lines are trimmed by this distance so they start and end on the circles.
		/// </summary>
		private const int APEXRESOLUTION=5;
		private const int EDGERESOLUTION=2;

		/// <summary>
		/// Holds all of the network's state. Open replaces this instance, so a reference taken
		/// earlier through DS keeps pointing at the old set.
		/// </summary>
		DataSet _ds;
		/// <summary>
		/// Set through the gc property. Every Draw method writes to it, so it must be assigned
		/// before anything is drawn.
		/// </summary>
		Graphics _gc;

		//当前窗口中可以绘图的范围
		private Rectangle _drawRange;
		/// <summary>
		/// The margins are added after the draw-range origin is subtracted in ToScreenX and
		/// ToScreenY.
		/// </summary>
		private int _topMargin;
		private int _leftMargin;
		/// <summary>
		/// Supplies the initial picture size and is told to clear its result display each time
		/// ClearResult runs.
		/// </summary>
		private Form1 _owner;

		//生成一个空的网络，参数与窗口初始的状态相同
		public NetData(Form1 owner)
		{
			_owner=owner;
			_ds=new DataSet("NetData");

			//参数表，只有一行
			DataTable t=_ds.Tables.Add("Parameters");
			// Column order matters, because the single row below is added as a positional array:
			// first these five bool columns, then the eight int columns in the order of the second
			// list.
			foreach(string name in new string[]{"Modified","withArrow","ShowApexString","ShowEdgeString","ShowResult"})
				t.Columns.Add(name,typeof(bool));
			foreach(string name in new string[]{"PushedButton","ApexIDToMove","width","height","CurApexS","CurApexT","StartApexID","EndApexID"})
				t.Columns.Add(name,typeof(int));
			// The values fill the columns in order: Modified false, arrows on, all three show
			// flags on, no tool pushed, then ApexIDToMove, width, height, CurApexS, CurApexT,
			// StartApexID and EndApexID. Since vertex IDs begin at 1, the zeros match no vertex.
			t.Rows.Add(new object[]{false,true,true,true,true,
				(int)PushedButton.none,0,owner.PictureWidth,owner.PictureHeight,0,0,0,0});

			//顶点表，ID从1开始
			t=_ds.Tables.Add("Apexes");
			// Vertices are identified by ApexID, but many methods also use the row position
			// ("index"). Positions shift after a delete while IDs do not: if IDs 1, 2 and 3 exist
			// and ID 2 is deleted, ID 3 moves to index 1.
			AddIDColumn(t,"ApexID");
			t.Columns.Add("x",typeof(int));
			t.Columns.Add("y",typeof(int));

			//边表
			t=_ds.Tables.Add("Edges");
			AddIDColumn(t,"EdgeID");
			// Src and Dest hold ApexIDs, not row positions.
			t.Columns.Add("Src",typeof(int));
			t.Columns.Add("Dest",typeof(int));
			t.Columns.Add("Weight",typeof(double));
			t.Columns.Add("Weight1",typeof(double));

			//拐点表，按顺序存放每条边的拐点
			t=_ds.Tables.Add("Points");
			t.Columns.Add("EdgeID",typeof(int));
			t.Columns.Add("x",typeof(int));
			t.Columns.Add("y",typeof(int));
			// Makes Points rows children of Edges rows through EdgeID. GetChildRows reads an
			// edge's bends in insertion order. With the default constraint that DataRelation
			// creates, removing an edge row also removes its bend rows.
			_ds.Relations.Add("FK_Edge_Points",_ds.Tables["Edges"].Columns["EdgeID"],t.Columns["EdgeID"]);

			//结果表头，只有一行
			t=_ds.Tables.Add("ResultHeader");
			t.Columns.Add("ResultType",typeof(int));
			t.Columns.Add("Calculated",typeof(bool));
			t.Columns.Add("TotalValue1",typeof(double));
			t.Columns.Add("TotalValue2",typeof(double));
			// ResultHeader always keeps exactly this one row. The result properties read Rows[0],
			// and ClearResult leaves this table alone.
			t.Rows.Add(new object[]{(int)NPResultType.Unknown,false,0.0,0.0});

			//结果中的顶点和边
			t=_ds.Tables.Add("ResultApexes");
			t.Columns.Add("ApexID",typeof(int));
			t.Columns.Add("Result1",typeof(double));
			t.Columns.Add("Result2",typeof(double));
			// ResultEdges1 and ResultEdges2 each pair an EdgeID with one value for that edge in
			// the current result.
			foreach(string name in new string[]{"ResultEdges1","ResultEdges2"})
			{
				t=_ds.Tables.Add(name);
				t.Columns.Add("EdgeID",typeof(int));
				t.Columns.Add("Result",typeof(double));
			}

			// Stops the grid views from adding or deleting rows in the four editing tables. The
			// result tables keep their default view settings.
			SetAllow();
		}

		//加入一个从1开始自动增加的ID列
		private void AddIDColumn(DataTable t,string name)
		{
			// IDs start at 1, so 0 can be used elsewhere to mean "no vertex".
			DataColumn c=t.Columns.Add(name,typeof(int));
			c.AutoIncrement=true;
			c.AutoIncrementSeed=1;
		}

		//向表中加入一行。Mono 的 DataGrid 在不允许新行的空表中加入第一行时会失去当前单元格，
		//以后再也不能选中其它单元格，所以这时暂时允许新行
		private void AddRow(DataTable t,DataRow r)
		{
			// Only the first row added to an empty table passes through a temporarily enabled
			// AllowNew; the saved value is then restored. AddPoints and the WithArrow setter call
			// Rows.Add directly and skip this step.
			bool allowNew=t.DefaultView.AllowNew;
			if(t.Rows.Count==0)
				t.DefaultView.AllowNew=true;
			t.Rows.Add(r);
			t.DefaultView.AllowNew=allowNew;
		}

		private void SetAllow()
		{
			// Must run again after Open, because the loaded DataSet has new tables with default
			// views.
			_ds.Tables["Parameters"].DefaultView.AllowDelete=false;
			_ds.Tables["Parameters"].DefaultView.AllowNew=false;
			_ds.Tables["Apexes"].DefaultView.AllowDelete=false;
			_ds.Tables["Apexes"].DefaultView.AllowNew=false;
			_ds.Tables["Edges"].DefaultView.AllowDelete=false;
			_ds.Tables["Edges"].DefaultView.AllowNew=false;
			_ds.Tables["Points"].DefaultView.AllowDelete=false;
			_ds.Tables["Points"].DefaultView.AllowNew=false;
		}

		//设置绘图范围
		public void SetDrawRange(int x,int y,int width,int height,int leftMargin,int topMargin)
		{
			// Stores the visible area in drawing coordinates. InDrawRange and the ToScreen
			// conversions both depend on it.
			this._drawRange.X=x;
			this._drawRange.Y=y;
			this._drawRange.Width=width;
			this._drawRange.Height=height;
			_leftMargin=leftMargin;
			_topMargin=topMargin;
		}

		//把绘图坐标转换成屏幕坐标
		private int ToScreenX(int x)
		{
			// For example, with the range starting at X=200 and a left margin of 10, drawing x=250
			// becomes screen x=60.
			return x-this._drawRange.Left+_leftMargin;
		}

		//把绘图坐标转换成屏幕坐标
		private int ToScreenY(int y)
		{
			return y-this._drawRange.Top+_topMargin;
		}


		//返回当前结果的类型
		public NPResultType ResultType
		{
			get
			{
				// The column is typed int, so the boxed value unboxes straight into the enum.
				return (NPResultType)_ds.Tables["ResultHeader"].Rows[0]["ResultType"];
			}
		}

		//返回当前结果的值
		public double ResultValue1
		{
			get
			{
				// This is NaN after MinRoadLength, which stores no total.
				return Convert.ToDouble(_ds.Tables["ResultHeader"].Rows[0]["TotalValue1"]);
			}
		}
		public double ResultValue2
		{
			get
			{
				return Convert.ToDouble(_ds.Tables["ResultHeader"].Rows[0]["TotalValue2"]);
			}
		}

		//修改标志---当前文档是否已经被修改，可以用来询问用户是否保存
		public bool Modified
		{
			get
			{
				// The flag lives in the Parameters row, so it is written into saved files as well.
				// Open resets it to false after loading.
				return Convert.ToBoolean(_ds.Tables["Parameters"].Rows[0]["Modified"]);
			}
			set
			{
				_ds.Tables["Parameters"].Rows[0]["Modified"]=value;
			}
		}

		//DataSet对象
		public DataSet DS
		{
			get
			{
				// Exposes the live DataSet. After Open it returns the new instance.
				return _ds;
			}
		}

		//向网络中加入一个顶点
		public int AddApexByCoordinate(int x,int y)
		{
			//如果已经有同样坐标的顶点，则返回，
			if(GetApexIDByCoordinate(x,y)!=-1) 
				return -1;
			//否则向表中加入一个新的顶点
			DataRow r=_ds.Tables["Apexes"].NewRow();
			r["x"]=x;
			r["y"]=y;
			// Because the new row is appended, the last row read below is the new vertex, and
			// column 0 is its ApexID. A position within APEXRESOLUTION of an existing vertex adds
			// nothing and returns -1.
			AddRow(_ds.Tables["Apexes"],r);
			Modified=true;
			ClearResult();
			//返回新的顶点的ID
			return Convert.ToInt32(_ds.Tables["Apexes"].Rows[_ds.Tables["Apexes"].Rows.Count-1][0]);
		}

		//检查StartIndex是否在Apexes中
		public bool StartApexIsValid()
		{
			// On a new network StartApexID is 0, which matches no row, so this returns false. It
			// also returns false after the start vertex is deleted.
			DataRow[] rows=_ds.Tables["Apexes"].Select("ApexID="+this.StartApexID.ToString());
			if(rows==null || rows.Length==0)
				return false;
			return true;
		}
		
		//检查EndIndex是否在Apexes中
		public bool EndApexIsValid()
		{
			DataRow[] rows=_ds.Tables["Apexes"].Select("ApexID="+this.EndApexID.ToString());
			if(rows==null || rows.Length==0)
				return false;
			return true;
		}

		//网络中加入一条边
		public int AddEdgeByApexIndex(int s,int t,double w)
		{
			//取两个顶点的ID号
			int apexS=Convert.ToInt32(_ds.Tables["Apexes"].Rows[s][0]);
			// s and t are row positions in Apexes and must be in range. They are converted to
			// ApexIDs here.
			int apexT=Convert.ToInt32(_ds.Tables["Apexes"].Rows[t][0]);

			return this.AddEdgeByApexID(apexS,apexT,w);
		}

		//网络中加入一条边
		public int AddEdgeByApexID(int apexS,int apexT,double w)
		{
			//如果这条边已经存在，返回-1
			if(GetEdgeIndexByApexID(apexS,apexT)!=-1)
				return -1;
			//向数据库中加入一条边=====
			DataRow r=_ds.Tables["Edges"].NewRow();
			// The duplicate check above depends on direction, so 1→2 and 2→1 can both exist.
			// Unlike AddApexByCoordinate, the return value is the new edge's row position, not its
			// EdgeID: adding a third edge returns 2.
			r["Src"]=apexS;
			r["Dest"]=apexT;
			r["Weight"]=w;
			r["Weight1"]=0;
			AddRow(_ds.Tables["Edges"],r);
			Modified=true;
			ClearResult();
			
			return _ds.Tables["Edges"].Rows.Count-1;
		}

		//删除一条边
		public void RemoveEdgeByEdgeID(int edgeID)
		{
			// An EdgeID that does not exist removes nothing, but the network is still marked
			// modified and results are cleared. Removing the edge also removes its bend points
			// through FK_Edge_Points.
			DataRow[] t=_ds.Tables["Edges"].Select("EdgeID="+edgeID.ToString());
			foreach(DataRow r in t)
			{
				_ds.Tables["Edges"].Rows.Remove(r);
			}
			Modified=true;
			ClearResult();
		}

		//得到ID为apexID的顶点在矩阵中的的index
		public int GetApexIndexByApexID(int apexID)
		{
			// Linear scan over the rows. Returns -1 when no vertex has this ID.
			for(int i=0;i<_ds.Tables["Apexes"].Rows.Count;i++)
				if(Convert.ToInt32(_ds.Tables["Apexes"].Rows[i][0])==apexID)
					return i;
			return -1;
		}

		//根据网络的index, 返回顶点的ID
		public int GetApexIDByApexIndex(int index)
		{
			// Out-of-range positions give -1 rather than throwing.
			if(index>=0 && index<_ds.Tables["Apexes"].Rows.Count)
				return Convert.ToInt32(_ds.Tables["Apexes"].Rows[index][0]);
			return -1;
		}

		//根据顶点的中心坐标，找顶点的ID
		public int GetApexIDByCoordinate(int x,int y)
		{
			//筛选出围绕此顶点一定范围内的顶点
			DataRow[] rows=_ds.Tables["Apexes"].Select(
				"x>="+(x-APEXRESOLUTION)+
				" and x<="+(x+APEXRESOLUTION)+
				" and y>="+(y-APEXRESOLUTION)+
				" and y<="+(y+APEXRESOLUTION)
				);
			// Returns the first row the Select finds inside the square (for example x 95..105 and
			// y 95..105 around (100,100)). Returns -1 when the square is empty.
			foreach (DataRow r in rows)
			{
				//如果有这样的顶点，返回ID号
				return Convert.ToInt32(r[0]);
			}
			//否则返回-1，说明当前位置没有顶点
			return -1;
		}

		//根据顶点的中心坐标。得到顶点的index
		public int GetApexIndexByCoordinate(int x,int y)
		{
			// Uses the same square test as GetApexIDByCoordinate, but scans in row order and
			// returns the position instead of the ID.
			for(int i=0;i<_ds.Tables["Apexes"].Rows.Count;i++)
			{
				DataRow r=_ds.Tables["Apexes"].Rows[i];
				if(Math.Abs(Convert.ToInt32(r["x"])-x)<=APEXRESOLUTION && Math.Abs(Convert.ToInt32(r["y"])-y)<=APEXRESOLUTION)
				{
					return i;
				}
			}
			return -1;
		}

		//删除一条边
		public void RemoveEdge(DataRow row)
		{
			//删除这条边
			_ds.Tables["Edges"].Rows.Remove(row);
			// The row must belong to the Edges table. Its bend points go with it.
			Modified=true;
			ClearResult();
		}

		//删除一条边
		public void RemoveEdgeByApexIndex(int s,int t)
		{
			//得到顶点的ID
			int apexS=Convert.ToInt32(_ds.Tables["Apexes"].Rows[s][0]);
			// s and t are row positions, turned into IDs before the directed delete.
			int apexT=Convert.ToInt32(_ds.Tables["Apexes"].Rows[t][0]);
			RemoveEdgeByApexID(apexS,apexT);
		}

		//删除一条边
		public void RemoveEdgeByApexID(int apexS,int apexT)
		{
			//到数据库中找出这条边，并删除
			DataRow[] r=_ds.Tables["Edges"].Select(
				"Src="+apexS.ToString()+" and Dest="+apexT.ToString()
				);
			// Removes only the edge going from apexS to apexT. The reverse edge stays.
			foreach (DataRow row in r)
				_ds.Tables["Edges"].Rows.Remove(row);
			Modified=true;
			ClearResult();
		}

		//删除一个顶点
		public void RemoveApexByIndex(int index)
		{
			// The index is a row position and must be in range.
			int apexID=Convert.ToInt32(_ds.Tables["Apexes"].Rows[index][0]);
			RemoveApexByApexID(apexID);
		}

		//删除一个顶点
		public void RemoveApexByApexID(int apexID)
		{
			//到数据库中找出这个结点，及与这个顶点相关的所有边，并删除
			DataRow[] rEdge=_ds.Tables["Edges"].Select(
				"Src="+apexID.ToString()+" or Dest="+apexID.ToString()
				);
			// Edges that touch the vertex are removed first, so no edge is left pointing at a
			// missing vertex. Their bend points go with them through the relation. Remaining
			// vertices keep their IDs, but their positions shift.
			foreach (DataRow r in rEdge)
			{
				_ds.Tables["Edges"].Rows.Remove(r);
			}
			DataRow[] rApex=_ds.Tables["Apexes"].Select(
				"ApexID="+apexID.ToString()
				);
			foreach (DataRow r in rApex)
			{
				_ds.Tables["Apexes"].Rows.Remove(r);
			}
			Modified=true;
			ClearResult();
		}


		//删除一个顶点
		public void RemoveApexByCoordinate(int x,int y)
		{
			// If no vertex is near (x,y), -1 is passed on. Both Selects then match nothing, but
			// Modified and ClearResult still run.
			int apexID=GetApexIDByCoordinate(x,y);
			RemoveApexByApexID(apexID);
		}

		//根据network的index得到某条边的ID
		public int GetEdgeIndexByApexIndex(int s,int t)
		{
			//取出ID
			int apexS=Convert.ToInt32(_ds.Tables["Apexes"].Rows[s][0]);
			// Returns the edge's row position in Edges, or -1 if there is no edge in this
			// direction.
			int apexT=Convert.ToInt32(_ds.Tables["Apexes"].Rows[t][0]);
			return GetEdgeIndexByApexID(apexS,apexT);
		}

		//根据顶点的ID得到某条边的ID
		public int GetEdgeIndexByApexID(int apexS,int apexT)
		{
			// Matches direction exactly and returns the first row found.
			for(int i=0;i<_ds.Tables["Edges"].Rows.Count;i++)
			{
				DataRow r=_ds.Tables["Edges"].Rows[i];
				//如果找到了这条边
				if(Convert.ToInt32(r["Src"])==apexS && Convert.ToInt32(r["Dest"])==apexT)
				{
					return i;
				}
			}
			return -1;
		}

		//根据边的ID得到此边在数据库中的index
		public int GetEdgeIndexByEdgeID(int edgeID)
		{
			// Returns the row position, or -1 when the ID is not present.
			for(int i=0;i<_ds.Tables["Edges"].Rows.Count;i++)
			{
				DataRow r=_ds.Tables["Edges"].Rows[i];
				//如果找到了这条边
				if(Convert.ToInt32(r["EdgeID"])==edgeID)
				{
					return i;
				}
			}
			return -1;
		}

		//为这条边加一些拐点
		public void AddPoints(int edgeIndex,System.Drawing.Point[] ps)
		{
			//取出这条边的ID
			DataRow r=_ds.Tables["Edges"].Rows[edgeIndex];
			// edgeIndex is a row position. The points are appended after any bends the edge
			// already has, in array order. Drawing connects them in order from the source vertex
			// toward the target vertex.
			int edgeID=Convert.ToInt32(r["EdgeID"]);

			for(int i=0;i<ps.Length;i++)
			{
				DataRow row=_ds.Tables["Points"].NewRow();
				row["EdgeID"]=edgeID;
				row["x"]=ps[i].X;
				row["y"]=ps[i].Y;
				_ds.Tables["Points"].Rows.Add(row);
			}
			Modified=true;
		}

		//Graphics对像，用来获得绘图
		public Graphics gc
		{
			// Write-only. It must be set before any Draw method is called.
			set{_gc=value;}
		}

		//用来表示当前按下了左边中的哪个工具按钮
		//参考PushedButton的定义
		public PushedButton pushedButton
		{
			get
			{
				// Stored in the Parameters row, so the selected tool is saved with the file.
				return (PushedButton)_ds.Tables["Parameters"].Rows[0]["PushedButton"];
			}
			set
			{
				_ds.Tables["Parameters"].Rows[0]["PushedButton"]=value;
			}
		}

		//边是否带箭头设置
		//设置是否带箭头
		public bool WithArrow
		{
			set 
			{
				// The flag is stored first. Turning arrows off makes every edge pair symmetric,
				// while turning them on changes no edges. Either way the network is marked
				// modified and results are cleared.
				_ds.Tables["Parameters"].Rows[0]["withArrow"]=value;
				// The count is taken before the loop, so reverse edges appended during the loop
				// are not visited themselves.
				int edgeCount=_ds.Tables["Edges"].Rows.Count;
				if(value==false)
				{
					for(int i=0;i<edgeCount;i++)
					{
						int edgeID=Convert.ToInt32(_ds.Tables["Edges"].Rows[i]["EdgeID"]);
						int apexS=Convert.ToInt32(_ds.Tables["Edges"].Rows[i]["Src"]);
						int apexT=Convert.ToInt32(_ds.Tables["Edges"].Rows[i]["Dest"]);
						double w=Convert.ToDouble(_ds.Tables["Edges"].Rows[i]["Weight"]);
						//如果反方向也有边，改变这个边的权值
						DataRow[] rs=_ds.Tables["Edges"].Select(
							"Src="+apexT.ToString()+" and Dest="+apexS.ToString());
						// When a reverse edge already exists, it takes this edge's weight. With
						// 1→2 weighing 5 and 2→1 weighing 7, the pass at 1→2 sets 2→1 to 5, and
						// the later pass at 2→1 writes 5 back to 1→2. The edge that comes first in
						// row order wins.
						if(rs.Length>0)
						{
							foreach(DataRow r in rs)
							{
								r["Weight"]=w;
							}
						}
						else //反方向无边，则生成一条反方向的边
						{
							//如果此边不存在，就生成一个
							if(this.GetEdgeIndexByApexID(apexT,apexS)==-1)
							{
								// The new reverse edge is added with Rows.Add, and its EdgeID is
								// taken from the last row.
								DataRow row=_ds.Tables["Edges"].NewRow();
								row["Src"]=apexT;
								row["Dest"]=apexS;
								row["Weight"]=w;
								_ds.Tables["Edges"].Rows.Add(row);
								//获得新边的EdgeID
								int edgeIDNew=Convert.ToInt32(_ds.Tables["Edges"].Rows[_ds.Tables["Edges"].Rows.Count-1]["EdgeID"]);
								//反方向边所有的拐点都一样
								DataRow rEdge=_ds.Tables["Edges"].Rows[i];
								// Bends come back in stored order. Point is a struct, so assigning
								// to ps[n].X changes the array element directly.
								DataRow[] rowsPoint=rEdge.GetChildRows("FK_Edge_Points");
								Point[] ps=new Point[rowsPoint.Length];
								//读出所有拐点的坐标
								int n=0;
								foreach (DataRow rPoints in rowsPoint)
								{
									int x=Convert.ToInt32(rPoints["x"]);
									int y=Convert.ToInt32(rPoints["y"]);
									ps[n].X=x;
									ps[n].Y=y;
									//图当中的拐点数目
									n++;
								}
								//反序存入数据库中
								for(int j=n-1;j>=0;j--)
								{
									DataRow r=_ds.Tables["Points"].NewRow();
									r["EdgeID"]=edgeIDNew;
									r["x"]=ps[j].X;
									r["y"]=ps[j].Y;
									_ds.Tables["Points"].Rows.Add(r);
								}
							}
						}
					}
				}
				Modified=true;
				ClearResult();
			}
			get
			{
				return Convert.ToBoolean(_ds.Tables["Parameters"].Rows[0]["withArrow"]);
			}
		}

		//将要选中并移动的顶点的ID
		public int ApexIDToMove
		{
			// 0 means no vertex is selected to move, because IDs start at 1. DrawApexByIndex also
			// checks for apexID>0.
			set{_ds.Tables["Parameters"].Rows[0]["ApexIDToMove"]=value;}
			get{return Convert.ToInt32(_ds.Tables["Parameters"].Rows[0]["ApexIDToMove"]);}
		}

		//返回顶点的数目
		public int ApexCount
		{
			get
			{
				return _ds.Tables["Apexes"].Rows.Count;
			}
		}
		//返回边的数目
		public int EdgeCount
		{
			get
			{
				return _ds.Tables["Edges"].Rows.Count;
			}
		}
		//当前内存中的DataSet保存的Width属性，用来自相应
		public int Width
		{
			get
			{
				// Initialised from the owner's picture size. Setting it marks the network as
				// modified.
				return Convert.ToInt32(_ds.Tables["Parameters"].Rows[0]["width"]);
			}
			set
			{
				_ds.Tables["Parameters"].Rows[0]["width"]=value;
				Modified=true;
			}
		}
		//当前内存中的DataSet保存的Height属性，用来自相应
		public int Height
		{
			get
			{
				return Convert.ToInt32(_ds.Tables["Parameters"].Rows[0]["height"]);
			}
			set
			{
				_ds.Tables["Parameters"].Rows[0]["height"]=value;
				Modified=true;
			}
		}
		//是否显示顶点的ID号
		public bool ShowApexString
		{
			get
			{
				return Convert.ToBoolean(_ds.Tables["Parameters"].Rows[0]["ShowApexString"]);
			}
			set
			{
				// The display flags mark the network as modified but leave results in place.
				_ds.Tables["Parameters"].Rows[0]["ShowApexString"]=value;
				Modified=true;
			}
		}
		//是否显示边的权值
		public bool ShowEdgeString
		{
			get
			{
				return Convert.ToBoolean(_ds.Tables["Parameters"].Rows[0]["ShowEdgeString"]);
			}
			set
			{
				_ds.Tables["Parameters"].Rows[0]["ShowEdgeString"]=value;
				Modified=true;
			}
		}
		//是否显示结果
		public bool ShowResult
		{
			get
			{
				return Convert.ToBoolean(_ds.Tables["Parameters"].Rows[0]["ShowResult"]);
			}
			set
			{
				_ds.Tables["Parameters"].Rows[0]["ShowResult"]=value;
				Modified=true;
			}
		}
		//当前选中的起点顶点
		public int CurApexS
		{
			get
			{
				// A vertex whose ID equals CurApexS or CurApexT is drawn blue, and the edge going
				// exactly from CurApexS to CurApexT is drawn blue.
				return Convert.ToInt32(_ds.Tables["Parameters"].Rows[0]["CurApexS"]);
			}
			set
			{
				_ds.Tables["Parameters"].Rows[0]["CurApexS"]=value;
				Modified=true;
			}
		}

		public int CurApexT
		{
			get
			{
				return Convert.ToInt32(_ds.Tables["Parameters"].Rows[0]["CurApexT"]);
			}
			set
			{
				_ds.Tables["Parameters"].Rows[0]["CurApexT"]=value;
				Modified=true;
			}
		}

		public int StartApexID
		{
			get
			{
				return Convert.ToInt32(_ds.Tables["Parameters"].Rows[0]["StartApexID"]);
			}
			set
			{
				// Only Calculated is reset; the result rows stay. DrawResult stops showing them
				// until an analysis runs again.
				_ds.Tables["Parameters"].Rows[0]["StartApexID"]=value;
				Modified=true;
				//如果变更了开始或终止顶点，则计算结果无效
				Calculated=false;
			}
		}

		public int EndApexID
		{
			get
			{
				return Convert.ToInt32(_ds.Tables["Parameters"].Rows[0]["EndApexID"]);
			}
			set
			{
				_ds.Tables["Parameters"].Rows[0]["EndApexID"]=value;
				Modified=true;
				//如果变更了开始或终止顶点，则计算结果无效
				Calculated=false;
			}
		}
		
		//根据顶点的ApexID，改变顶点的位置
		public void SetApexByApexID(int apexID,int x,int y)
		{
			// An unknown ID changes nothing.
			int index=GetApexIndexByApexID(apexID);
			if (index>=0)
			{
				SetApexByIndex(index,x,y);
			}
		}

		//根据顶点的index，改变顶点的位置
		public void SetApexByIndex(int index,int x,int y)
		{
			// Bend points and results are left as they are. Edges follow the vertex because they
			// are drawn from its current coordinates.
			DataRow r=_ds.Tables["Apexes"].Rows[index];
			r["x"]=x;
			r["y"]=y;
			Modified=true;
		}


		//用指定的画笔在指定的位置绘网络中的一个顶点
		//根据ApexID，绘一个顶点
		public void DrawApexByApexID(int apexID)
		{
			//由apexID找index
			int index=GetApexIndexByApexID(apexID);
			// Looks up the row position and draws that row.
			DrawApexByIndex(index);
		}

		//判断坐标(x,y)是否在窗口的可绘区内
		private bool InDrawRange(int x,int y)
		{
			// The comparisons are strict, so points on the border count as outside. With a range
			// of (0,0,100,100), x=99 is inside and x=0 and x=100 are not.
			if(x>_drawRange.Left && x<_drawRange.Right && y>_drawRange.Top && y<_drawRange.Bottom)
				return true;
			return false;
		}

		//在网络中绘一个指定的顶点
		//根据顶点的index，绘一个顶点
		public void DrawApexByIndex(int index)
		{
			DataRow r=_ds.Tables["Apexes"].Rows[index];
			Pen apexPen;
			int x=Convert.ToInt32(r["x"]);int y=Convert.ToInt32(r["y"]);
			
			//如果不在绘图区内的顶点，都不画
			if(InDrawRange(x,y)==false)return;

			// Skipped vertices are those whose centre lies outside the range, even if part of
			// their circle would be visible.
			int apexID=Convert.ToInt32(r["ApexID"]);

			// The current pair's blue takes priority over the start and end vertices' red. The
			// start dot and end cross below are chosen on their own, so a start vertex that is
			// also CurApexS gets a blue circle with a red dot.
			if(apexID == Convert.ToInt32(_ds.Tables["Parameters"].Rows[0]["CurApexS"]) 
					|| apexID == Convert.ToInt32(_ds.Tables["Parameters"].Rows[0]["CurApexT"]))
				apexPen=new Pen(Brushes.Blue,1.0f);
			else if (apexID == Convert.ToInt32(_ds.Tables["Parameters"].Rows[0]["StartApexID"]) 
					|| apexID == Convert.ToInt32(_ds.Tables["Parameters"].Rows[0]["EndApexID"]))
				apexPen=new Pen(Brushes.Red,1.0f);
			else
				apexPen=new Pen(Brushes.Black,1.0f);
			//绘图
			_gc.DrawEllipse(apexPen,ToScreenX(x-APEXRESOLUTION),ToScreenY(y-APEXRESOLUTION),2*APEXRESOLUTION,2*APEXRESOLUTION);
			//绘顶点上的标记
			//如果是开始顶点，在圆内画一个实心点
			if(apexID == Convert.ToInt32(_ds.Tables["Parameters"].Rows[0]["StartApexID"]))
				_gc.FillEllipse(Brushes.Red,ToScreenX(x-2),ToScreenY(y-2),5,5);
			//如果是结束顶点，在圆内画一个十字
			else if(apexID == Convert.ToInt32(_ds.Tables["Parameters"].Rows[0]["EndApexID"]))
			{
				// The cross spans the full diameter of the circle.
				_gc.DrawLine(apexPen,ToScreenX(x-APEXRESOLUTION),ToScreenY(y),ToScreenX(x+APEXRESOLUTION),ToScreenY(y));
				_gc.DrawLine(apexPen,ToScreenX(x),ToScreenY(y-APEXRESOLUTION),ToScreenX(x),ToScreenY(y+APEXRESOLUTION));
			}
			//顶点的ID标签
			if(Convert.ToBoolean(_ds.Tables["Parameters"].Rows[0]["ShowApexString"]))
			{
				Font f=new Font("Arial",8);
				// The ID label sits above and to the left of the centre.
				this._gc.DrawString(apexID.ToString(),f,Brushes.Black,ToScreenX(x-14),ToScreenY(y-16));
				f.Dispose();
			}
			//如果这个顶点将要变化位置，需要画一个小圈表示
			if(apexID>0 && apexID==Convert.ToInt32(_ds.Tables["Parameters"].Rows[0]["ApexIDToMove"]))
			{
				// A small 5×5 blue circle centred on the vertex marks it as the vertex to move.
				_gc.DrawEllipse(Pens.Blue,ToScreenX(x-2),ToScreenY(y-2),5,5);
			}
			apexPen.Dispose();
		}

		//绘所有的顶点
		public void DrawAllApexes()
		{
			// Draws vertices in row order.
			for(int i=0;i<_ds.Tables["Apexes"].Rows.Count;i++)
			{
				DrawApexByIndex(i);
			}
		}

		//绘所有的边
		public void DrawAllEdges()
		{
			//绘每一条边
			for(int i=0;i<_ds.Tables["Edges"].Rows.Count;i++)
			{
				// Without arrows, a pair of opposite edges is drawn only once: the edge from the
				// larger ID is skipped when its reverse exists. For example, 3→1 is skipped and
				// 1→3 is drawn.
				int apexS=Convert.ToInt32(_ds.Tables["Edges"].Rows[i]["Src"]);
				int apexT=Convert.ToInt32(_ds.Tables["Edges"].Rows[i]["Dest"]);
				//如果apexS、apexT作为起点终点的一条边没画，且到路径中没有apexT、apexS的边，则不画这条边
				if(apexS>apexT && !WithArrow)
				{
					DataRow[] ro=_ds.Tables["Edges"].Select("Src="+apexT.ToString()+" and Dest="+apexS.ToString());
					//如果apexT、apexS表示的边已经存在，则不画，因为不带箭头测时候是要求权值相等的
					if(ro.Length>0)
						continue;
				}
				Pen edgePen;
				// Only the edge in exactly the CurApexS→CurApexT direction turns blue.
				if(apexS==Convert.ToInt32(_ds.Tables["Parameters"].Rows[0]["CurApexS"]) 
					&& apexT==Convert.ToInt32(_ds.Tables["Parameters"].Rows[0]["CurApexT"]))
					edgePen=new Pen(Brushes.Blue,1.0f);
				else
					edgePen=new Pen(Brushes.Black,1.0f);
				// NaN tells DrawEdgeByEdgeIndex to label the edge with its own stored weight.
				DrawEdgeByEdgeIndex(i,edgePen,double.NaN);
				edgePen.Dispose();
			}
		}

		//根据分析的结果，在网络中画边
		public void DrawResult()
		{
			//如果不要求显示结果，或者没有结果，则直接返回
			if(ShowResult==false || Calculated==false)return ;
			NPResultType resultType=(NPResultType)_ds.Tables["ResultHeader"].Rows[0]["ResultType"];
			// MinRoadLength results draw only vertex labels. The other types draw result edges in
			// red with their values.
			if(resultType==NPResultType.MinGeneratingTree || resultType==NPResultType.MinRoad)
			{
				DrawResultEdges1();
			}
			else if(resultType==NPResultType.GetMaxFlow)
			{
				// Flow edges are drawn in red first, and then the cut edges are drawn in blue over
				// them.
				DrawResultEdges1();
				DrawResultEdges2();
			}
			else if(resultType==NPResultType.StartTime)
			{
				//显示两边的结果
				DrawStartTime();
				//显示边上的结果
				DrawResultEdges1();
			}
			else if(resultType==NPResultType.MinRoadLength)
			{
				//显示顶点结果
				DrawMinRoadLength();
			}
		}

		//显示最短路径问题
		private void DrawMinRoadLength()
		{
			// ResultApexes row i is paired with Apexes row i. This holds because results are
			// written in vertex order and are cleared whenever a vertex is added or removed.
			for(int i=0;i<_ds.Tables["ResultApexes"].Rows.Count;i++)
			{
				DataRow r=_ds.Tables["Apexes"].Rows[i];
				int x=Convert.ToInt32(r["x"]);int y=Convert.ToInt32(r["y"]);
				//如果不在绘图区内的边，都不画
				if(InDrawRange(x,y)==false)continue;

				Font f=new Font("Arial",8);
				_gc.DrawString(_ds.Tables["ResultApexes"].Rows[i]["Result1"].ToString(),
					f,Brushes.Blue,ToScreenX(x+14),ToScreenY(y-16));
				// Draws a short blue line under the value.
				this._gc.DrawLine(Pens.Blue,ToScreenX(x+14),ToScreenY(y-1),ToScreenX(x+28),ToScreenY(y-1));
				f.Dispose();
			}
		}
		//显示最早开始时间和最晚开始时间
		private void DrawStartTime()
		{
			// The earliest start is drawn above the line and the latest start below it.
			for(int i=0;i<_ds.Tables["ResultApexes"].Rows.Count;i++)
			{
				DataRow r=_ds.Tables["Apexes"].Rows[i];
				int x=Convert.ToInt32(r["x"]);int y=Convert.ToInt32(r["y"]);
				//如果不在绘图区内的边，都不画
				if(InDrawRange(x,y)==false)continue;

				Font f=new Font("Arial",8);
				_gc.DrawString(_ds.Tables["ResultApexes"].Rows[i]["Result1"].ToString(),
					f,Brushes.Blue,ToScreenX(x+14),ToScreenY(y-16));
				this._gc.DrawLine(Pens.Blue,ToScreenX(x+14),ToScreenY(y-1),ToScreenX(x+28),ToScreenY(y-1));
				
				_gc.DrawString(_ds.Tables["ResultApexes"].Rows[i]["Result2"].ToString(),
					f,Brushes.Blue,ToScreenX(x+14),ToScreenY(y+1));
				f.Dispose();
			}
		}

		//绘一条指定ID的边
		public void DrawEdgeByEdgeID(int edgeID)
		{
			//先由EdgeID求出此边的index
			int i=GetEdgeIndexByEdgeID(edgeID);
		}

		//绘一条指定index的边
		public void DrawEdgeByEdgeIndex(int index,Pen pen,double w)
		{
			// Accepts -1, so a lookup that failed draws nothing.
			if(index==-1)return;
			// x0,y0 hold the source centre; x1,y1 the start of the current segment; x2,y2 its end;
			// x3,y3 the end point pulled back from the target circle.
			int x1,y1,x2,y2,x0,y0,x3,y3,xPoint,yPoint;

			//绘Index起点的直线
			int apexS=Convert.ToInt32(_ds.Tables["Edges"].Rows[index]["Src"]);
			int apexT=Convert.ToInt32(_ds.Tables["Edges"].Rows[index]["Dest"]);
			//得到两点的中心坐标
			int indexS=GetApexIndexByApexID(apexS);
			int indexT=GetApexIndexByApexID(apexT);
			// Both vertices must exist in Apexes; their IDs come from Src and Dest.
			x1=Convert.ToInt32(_ds.Tables["Apexes"].Rows[indexS]["x"]);
			y1=Convert.ToInt32(_ds.Tables["Apexes"].Rows[indexS]["y"]);
			//保留起点的位置，用来画网上的权值
			x0=x1;
			y0=y1;

			DataRow re=_ds.Tables["Edges"].Rows[index];
			//得到此边色子表中的行数
			DataRow[] rows=re.GetChildRows("FK_Edge_Points");
			double zoom;
			foreach (DataRow r in rows)
			{
				//当前点的坐标
				x2=Convert.ToInt32(r["x"]);
				y2=Convert.ToInt32(r["y"]);
				//如果还没有拐点，则从起点的圆边上开始画
				if(x1==x0 && y1==y0)
				{
					// While x1,y1 is still the source centre, it is moved APEXRESOLUTION toward
					// the first bend. With the source at (0,0) and the bend at (30,40), zoom is 50
					// and the start becomes (3,4).
					zoom=Math.Sqrt((y2-y1)*(y2-y1)+(x2-x1)*(x2-x1));
					x1=(int)((x2-x1)*APEXRESOLUTION/zoom+x1);
					y1=(int)((y2-y1)*APEXRESOLUTION/zoom+y1);
				}
				// A segment is drawn when either end lies inside the draw range.
				if(InDrawRange(x1,y1) || InDrawRange(x2,y2))
					_gc.DrawLine(pen,ToScreenX(x1),ToScreenY(y1),ToScreenX(x2),ToScreenY(y2));
				//下一个起始点
				x1=x2;
				y1=y2;
			}
			//绘最后一点的直线
			x2=Convert.ToInt32(_ds.Tables["Apexes"].Rows[indexT]["x"]);
			y2=Convert.ToInt32(_ds.Tables["Apexes"].Rows[indexT]["y"]);
			// The last leg ends on the target circle. From (0,0) to a target at (30,40), x3 =
			// -30·5/50+30 = 27 and y3 = -40·5/50+40 = 36.
			zoom=Math.Sqrt((y2-y1)*(y2-y1)+(x2-x1)*(x2-x1));
			x3=(int)((x1-x2)*APEXRESOLUTION/zoom+x2);
			y3=(int)((y1-y2)*APEXRESOLUTION/zoom+y2);
			//如果此边没有拐点的话，则从起点的圆边上开始画
			if(x1==x0 && y1==y0)
			{
				// With no bends, the start is also trimmed, toward the target, using the distance
				// between the two centres.
				x1=(int)((x2-x1)*APEXRESOLUTION/zoom+x1);
				y1=(int)((y2-y1)*APEXRESOLUTION/zoom+y1);
			}

			if(InDrawRange(x1,y1)||InDrawRange(x3,y3))
				_gc.DrawLine(pen,ToScreenX(x1),ToScreenY(y1),ToScreenX(x3),ToScreenY(y3));
			//如果是有箭头的边，则绘箭头
			if (WithArrow)
			{
				// Scales the final leg to a length of 10. For a leg from (3,4) to (27,36) the
				// length is 40, so arrowZoom is 0.25 and the arrow runs from (21,28) to (27,36) as
				// a 4-pixel line.
				double arrowZoom=10/Math.Sqrt((x3-x1)*(x3-x1)+(y3-y1)*(y3-y1));
				int xArrow,yArrow;
				xArrow=x3-(int)(arrowZoom*(x3-x1));
				yArrow=y3-(int)(arrowZoom*(y3-y1));
				Pen arrowPen=new Pen(pen.Color,4);
				if(InDrawRange(xArrow,yArrow) || InDrawRange(x3,y3))
					_gc.DrawLine(arrowPen,ToScreenX(xArrow),ToScreenY(yArrow),ToScreenX(x3),ToScreenY(y3));
				arrowPen.Dispose();
			}
			//绘权值
			if (ShowEdgeString || (ShowResult && !double.IsNaN(w)))
			{
				// A label is drawn when edge strings are on, or when a result value is passed in
				// and results are shown.
				Font f=new Font("Arial",8);
				//如果有拐点，则写到中间拐点与下一点之间的位置
				if(rows.Length>0)
				{
					//绘中间拐点的权值
					int mid=rows.Length/2;
					// mid picks the middle bend. With three bends, mid is 1 and the label sits
					// between bends 1 and 2. With one bend, it sits between that bend and the
					// target centre.
					xPoint=Convert.ToInt32(rows[mid]["x"]);
					yPoint=Convert.ToInt32(rows[mid]["y"]);
					int xNext,yNext;
					//取下一个拐点的坐标
					if(mid<rows.Length-1)
					{
						xNext=Convert.ToInt32(rows[mid+1]["x"]);
						yNext=Convert.ToInt32(rows[mid+1]["y"]);
					}
					//如果是末拐点，则到终点
					else
					{
						xNext=x2;yNext=y2;
					}
					//结果为拐点和下一点的权值位置
					xPoint=(xPoint+xNext)/2;
					yPoint=(yPoint+yNext)/2;
				}
				//但如果没有拐点的话，则写到头顶点和尾部顶点的中间
				else
				{
					// Here x1,y1 is the trimmed start point, so the label goes halfway between it
					// and the target centre.
					xPoint=(x1+x2)/2;
					yPoint=(y1+y2)/2;
				}
				//绘权，但要保证绘图区在权值所在点上
				if(InDrawRange(xPoint,yPoint))
				{
					//如果没有指定权值，则写边本身的权值
					if (double.IsNaN(w))
					{
						// The value is shown with up to six significant digits, offset up and to
						// the left of the chosen point.
						_gc.DrawString(Convert.ToDouble(_ds.Tables["Edges"].Rows[index]["Weight"]).ToString("G6"),
							f,Brushes.Brown,ToScreenX(xPoint-20),ToScreenY(yPoint-10));
					}
					else
					{
						_gc.DrawString(w.ToString("G6"),
							f,Brushes.Brown,ToScreenX(xPoint-20),ToScreenY(yPoint-10));
					}
				}
				f.Dispose();
			}
		}

		//绘一条指定头尾的边，按指定的样子绘
		public void DrawEdgeByApexID(int s,int t,Pen pen)
		{
			// -1 from a missing edge reaches DrawEdgeByEdgeIndex, which then draws nothing.
			int indexToDraw=this.GetEdgeIndexByApexID(s,t);
			DrawEdgeByEdgeIndex(indexToDraw,pen,double.NaN);
		}

		//绘一条指定头尾的边，按指定的样子绘
		public void DrawEdgeByApexIndex(int s,int t,Pen pen)
		{
			int indexToDraw=this.GetEdgeIndexByApexIndex(s,t);
			DrawEdgeByEdgeIndex(indexToDraw,pen,double.NaN);
		}

		//将网络转化为图
		public NetGraphics ToGraphics()
		{
			// The matrix is indexed by vertex row position. The diagonal is 0, a missing edge is
			// NaN, and an edge gets its Weight. Arrow mode is passed as the graph's directedness.
			int apexCount=_ds.Tables["Apexes"].Rows.Count;
			NetGraphics graphics=new NetGraphics(apexCount,this.WithArrow);

			//设置图中的边
			for(int i=0;i<apexCount;i++)
			{
				int apexID=GetApexIDByApexIndex(i);
				for(int j=0;j<apexCount;j++)
				{
					if(i==j)
						graphics[i,j]=0;
					else
					{
						//初始边不存在
						double e=double.NaN;
						//如果边存在
						int apexIDToGo=GetApexIDByApexIndex(j);
						// Runs one Select per ordered pair of vertices. If several rows match, the
						// last one's weight is kept.
						DataRow[] rows=_ds.Tables["Edges"].Select(
							"Src="+apexID.ToString()+" and Dest="+apexIDToGo.ToString());
						foreach (DataRow r in rows)
						{
							e=Convert.ToDouble(r["Weight"]);
						}
						graphics[i,j]=e;
					}
				}
			}
			return graphics;
		}
		public bool IsConnected()
		{
			// Builds a fresh matrix from the current tables and passes the question on to it.
			NetGraphics graphics = this.ToGraphics();
			return graphics.IsConnected();
		}
		public bool IsEuler()
		{
			NetGraphics graphics=this.ToGraphics();
			return graphics.IsEuler();
		}

		//求最小生成树
		public bool MinGeneratingTree()
		{
			// If the analysis fails, false is returned and the previous result tables are left
			// untouched.
			NetGraphics graphics=this.ToGraphics();
			Edges edges=new Edges(WithArrow);
			//去分析
			bool r=graphics.MinGeneratingTree(out edges);
			//如果分析不成功，则返回
			if(r==false)return false;
			//如果分析成功，则写到数据库
			ClearResult();
			// The tree's edges come back as vertex positions, and ConvertEdges maps them to
			// EdgeIDs.
			ConvertEdges(edges,"ResultEdges1");
			this._ds.Tables["ResultHeader"].Rows[0]["ResultType"]=NPResultType.MinGeneratingTree;
			this._ds.Tables["ResultHeader"].Rows[0]["Calculated"]=true;
			Modified=true;

			// TotalValue1 becomes the sum of the tree's edge weights.
			CalculateTotalValue1();
			return true;
		}

		//初步计算ResultEdges1中边的权值之和，并写到ResultHeader中TotalValue1
		private void CalculateTotalValue1()
		{
			// The result is also 0 when the table is empty.
			double total=0;
			for(int i=0;i<_ds.Tables["ResultEdges1"].Rows.Count;i++)
			{
				total+=Convert.ToDouble(_ds.Tables["ResultEdges1"].Rows[i]["Result"]);
			}
			_ds.Tables["ResultHeader"].Rows[0]["TotalValue1"]=total;
		}
		//初步计算ResultEdges2中边的权值之和，并写到ResultHeader中TotalValue2
		private void CalculateTotalValue2()
		{
			double total=0;
			for(int i=0;i<_ds.Tables["ResultEdges2"].Rows.Count;i++)
			{
				total+=Convert.ToDouble(_ds.Tables["ResultEdges2"].Rows[i]["Result"]);
			}
			_ds.Tables["ResultHeader"].Rows[0]["TotalValue2"]=total;
		}

		//把Edges格式的数据转为面向DataSet的数据
		private void ConvertEdges(Edges edges,string tblName)
		{
			//先清空
			_ds.Tables[tblName].Rows.Clear();
			// Each Src and Dest in edges is a vertex row position, used here to read the ApexID.
			// The matching edge is looked up by direction. If no edge row matches, EdgeID stays 0;
			// GetEdgeIndexByEdgeID then returns -1, so the row is not drawn and it is left out of
			// the ToString listings.
			for(int i=0;i<edges.Length;i++)
			{
				//得到这条边的头尾结点
				int sApex=edges[i].Src;
				int tApex=edges[i].Dest;
				double w=edges[i].weight;
				//查找DataSet中的头尾结点ID
				int sApexID=Convert.ToInt32(_ds.Tables["Apexes"].Rows[sApex][0]);
				int tApexID=Convert.ToInt32(_ds.Tables["Apexes"].Rows[tApex][0]);

				//找到此边的ID
				DataRow[] r=_ds.Tables["Edges"].Select("Src="+sApexID.ToString()+" and Dest="+tApexID.ToString());
				//找出EdgeID只有一个
				int edgeID=0;
				// If several rows match, the last one's ID is kept.
				foreach(DataRow row in r)
				{
					edgeID=Convert.ToInt32(row["EdgeID"]);
				}
				//写到Result中
				DataRow row1=_ds.Tables[tblName].NewRow();
				row1["EdgeID"]=edgeID;
				row1["Result"]=w;
				_ds.Tables[tblName].Rows.Add(row1);
			}
		}

		public void MinRoad()
		{
			NetGraphics graphics=this.ToGraphics();
			// The start and end IDs are turned into row positions for the matrix.
			int startApex=GetApexIndexByApexID(this.StartApexID);
			int endApex=GetApexIndexByApexID(this.EndApexID);
			Edges edges=graphics.MinRoad(startApex,endApex);
			ClearResult();
			ConvertEdges(edges,"ResultEdges1");
			this._ds.Tables["ResultHeader"].Rows[0]["ResultType"]=NPResultType.MinRoad;
			// TotalValue1 becomes the sum of the path's edge values.
			CalculateTotalValue1();
			this._ds.Tables["ResultHeader"].Rows[0]["Calculated"]=true;
			Modified=true;
		}
		public void GetMaxFlow()
		{
			NetGraphics graphics=this.ToGraphics();
			int startApex=GetApexIndexByApexID(this.StartApexID);
			int endApex=GetApexIndexByApexID(this.EndApexID);
			Edges edgesInMinCut=new Edges(WithArrow);
			Edges edgesWithFlow=new Edges(WithArrow);
			//求得最大流
			double f=graphics.GetMaxFlow(startApex,endApex,out edgesWithFlow,out edgesInMinCut);
			//保存到数据库中去
			ClearResult();
			ConvertEdges(edgesWithFlow,"ResultEdges1");
			ConvertEdges(edgesInMinCut,"ResultEdges2");
			this._ds.Tables["ResultHeader"].Rows[0]["ResultType"]=NPResultType.GetMaxFlow;
			// For max flow, TotalValue1 is the flow value returned by the analysis, not a sum over
			// ResultEdges1. TotalValue2 sums the capacities of the edges in the cut.
			this._ds.Tables["ResultHeader"].Rows[0]["TotalValue1"]=f;
			CalculateTotalValue2();
			// Calculated is set to true unconditionally once the result tables are written.
			this._ds.Tables["ResultHeader"].Rows[0]["Calculated"]=true;
			Modified=true;
		}

		//不一定会成功
		public bool StartTime()
		{
			NetGraphics graphics=this.ToGraphics();
			int startApex=GetApexIndexByApexID(this.StartApexID);
			int endApex=GetApexIndexByApexID(this.EndApexID);

			// These vectors and edgesInRoad are replaced through the out parameters.
			VectorD earliestStart=new VectorD(this.ApexCount);
			VectorD latestStart=new VectorD(this.ApexCount);
			Edges edgesInRoad=new Edges(WithArrow);
			bool r=graphics.StartTime(startApex,endApex,out earliestStart,out latestStart,out edgesInRoad);
			if(r==false)return false;
			ClearResult();
			// Writes one row per vertex in row order, keyed by ApexID. This is the order
			// DrawStartTime relies on.
			for(int i=0;i<earliestStart.Length;i++)
			{
				int apexID=this.GetApexIDByApexIndex(i);
				DataRow row=_ds.Tables["ResultApexes"].NewRow();
				row["ApexID"]=apexID;
				row["Result1"]=earliestStart[i];
				row["Result2"]=latestStart[i];
				_ds.Tables["ResultApexes"].Rows.Add(row);
			}
			//保存边数据
			ConvertEdges(edgesInRoad,"ResultEdges1");
			//写最终结果
			this._ds.Tables["ResultHeader"].Rows[0]["ResultType"]=NPResultType.StartTime;

			// Sums the values of the edges in edgesInRoad.
			CalculateTotalValue1();
			this._ds.Tables["ResultHeader"].Rows[0]["Calculated"]=true;
			Modified=true;
			return true;
		}

		public void MinRoadLength()
		{
			NetGraphics graphics=this.ToGraphics();
			// Only the start vertex is used; one length is returned for each vertex position.
			int startApex=GetApexIndexByApexID(this.StartApexID);
			double[] roadLength=graphics.MinRoadLength(startApex);
			ClearResult();
			for(int i=0;i<roadLength.Length;i++)
			{
				int apexID=this.GetApexIDByApexIndex(i);
				DataRow row=_ds.Tables["ResultApexes"].NewRow();
				row["ApexID"]=apexID;
				row["Result1"]=roadLength[i];
				_ds.Tables["ResultApexes"].Rows.Add(row);
			}

			this._ds.Tables["ResultHeader"].Rows[0]["ResultType"]=NPResultType.MinRoadLength;
			// No single total applies here, so both totals are NaN and ResultValue1 and
			// ResultValue2 return NaN.
			this._ds.Tables["ResultHeader"].Rows[0]["TotalValue1"]=double.NaN;
			this._ds.Tables["ResultHeader"].Rows[0]["TotalValue2"]=double.NaN;
			Modified=true;

			this._ds.Tables["ResultHeader"].Rows[0]["Calculated"]=true;
		}

		public bool Calculated
		{
			// Set to false by ClearResult and by changing the start or end vertex. DrawResult
			// draws nothing while it is false.
			get{return Convert.ToBoolean(this._ds.Tables["ResultHeader"].Rows[0]["Calculated"]);}
			set{this._ds.Tables["ResultHeader"].Rows[0]["Calculated"]=value;}
		}

		//将结果集中的路径以字符串的形式返回
		public string ResultEdges1ToString()
		{
			// Each line is "(Src,Dest,value)" using ApexIDs, for example "(1,3,2.5)" followed by
			// CRLF. Rows whose EdgeID matches no edge add nothing.
			string s="";
			for(int i=0;i<_ds.Tables["ResultEdges1"].Rows.Count;i++)
			{
				DataRow[] r=_ds.Tables["Edges"].Select("EdgeID="+_ds.Tables["ResultEdges1"].Rows[i]["EdgeID"]);
				foreach(DataRow row in r)
				{
					s=s+"("+Convert.ToString(row["Src"])+","+
						Convert.ToString(row["Dest"])+","+
						Convert.ToDouble(_ds.Tables["ResultEdges1"].Rows[i]["Result"]).ToString("G6")+")"+"\r\n";
				}
			}
			return s;
		}
		//将结果集中的路径以字符串的形式返回
		public string ResultEdges2ToString()
		{
			// Same format as ResultEdges1ToString, built from the second result table.
			string s="";
			for(int i=0;i<_ds.Tables["ResultEdges2"].Rows.Count;i++)
			{
				DataRow[] r=_ds.Tables["Edges"].Select("EdgeID="+_ds.Tables["ResultEdges2"].Rows[i]["EdgeID"]);
				foreach(DataRow row in r)
				{
					s=s+"("+Convert.ToString(row["Src"])+","+
						Convert.ToString(row["Dest"])+","+
						Convert.ToDouble(_ds.Tables["ResultEdges2"].Rows[i]["Result"]).ToString("G6")+")"+"\r\n";
				}
			}
			return s;
		}
		//将结果集的顶点写到字符串
		public string ResultApexToString()
		{
			// For MinRoadLength each line is "(ID,length)". For StartTime it is
			// "(ID,earliest,latest)", for example "(2,4,7)".
			string s="";
			for(int i=0;i<_ds.Tables["ResultApexes"].Rows.Count;i++)
			{
				s=s+
					"("+Convert.ToString(_ds.Tables["ResultApexes"].Rows[i]["ApexID"])+",";
				if(ResultType==NPResultType.MinRoadLength)
				{
					s=s+Convert.ToString(_ds.Tables["ResultApexes"].Rows[i]["Result1"])+")"+"\r\n";
				}
				else if(ResultType==NPResultType.StartTime)
				{
					s=s+Convert.ToString(_ds.Tables["ResultApexes"].Rows[i]["Result1"])+",";
					s=s+Convert.ToString(_ds.Tables["ResultApexes"].Rows[i]["Result2"])+")"+"\r\n";
				}
			}
			return s;
		}
	
		//画网络结果1
		private void DrawResultEdges1()
		{
			// Result edges are drawn as 2-pixel red lines labelled with their result value.
			Pen p=new Pen(Brushes.Red,2.0f);
			for(int i=0;i<_ds.Tables["ResultEdges1"].Rows.Count;i++)
			{
				int index=GetEdgeIndexByEdgeID(
					Convert.ToInt32(_ds.Tables["ResultEdges1"].Rows[i]["EdgeID"]));
				DrawEdgeByEdgeIndex(index,p,Convert.ToDouble(_ds.Tables["ResultEdges1"].Rows[i]["Result"]));
			}
			p.Dispose();
		}
		//画网络结果2
		private void DrawResultEdges2()
		{
			for(int i=0;i<_ds.Tables["ResultEdges2"].Rows.Count;i++)
			{
				int index=GetEdgeIndexByEdgeID(
					Convert.ToInt32(_ds.Tables["ResultEdges2"].Rows[i]["EdgeID"]));
				// Cut edges are drawn in blue. NaN labels them with their own weight when edge
				// strings are on.
				DrawEdgeByEdgeIndex(index,Pens.Blue,double.NaN);
			}
		}

		//清空分析的结果，这时候应该重绘
		public void ClearResult()
		{
			// ResultHeader keeps its type and totals; only Calculated is reset. The owner form is
			// asked to clear its own result display.
			_ds.Tables["ResultApexes"].Rows.Clear();
			_ds.Tables["ResultEdges1"].Rows.Clear();
			_ds.Tables["ResultEdges2"].Rows.Clear();
			Calculated=false;
			_owner.ClearResult();
		}

		public void Save(string fileName)
		{
			// Modified is reset only after the write, so the saved file keeps the flag's earlier
			// value; Open resets it anyway.
			_ds.WriteXml(fileName,XmlWriteMode.WriteSchema);
			Modified=false;
		}

		public void Open(string fileName)
		{
			// Loading replaces the whole DataSet, schema included, from the file's inline schema.
			// Save writes that schema with WriteSchema, so the two go together.
			// A file that is no saved network leaves the network in hand as it was.
			DataSet ds=_ds;
			_ds=new DataSet();
			try
			{
				_ds.ReadXml(fileName,XmlReadMode.ReadSchema);
				// The new tables come with default views, so the grid restrictions are applied
				// again.
				SetAllow();
			}
			catch
			{
				_ds=ds;
				throw;
			}
			// Overrides whatever Modified value was stored in the file.
			Modified=false;
		}

		//得到数据库中的数据
		public DataTable GetTable(string tblName)
		{
			// Returns null when no table has this name.
			return _ds.Tables[tblName];
		}

		//得到当前打开的网络的范围
		public Rectangle GetGraphicFrame()
		{
			// Finds the bounding box of all vertices and bend points. Vertices at (10,20) and
			// (50,80) with no bends give Rectangle(10,20,40,60).
			int Xmin=int.MaxValue,Ymin=int.MaxValue,Xmax=0,Ymax=0;
			//求控制点所在的矩阵范围
			for(int i=0;i<_ds.Tables["Apexes"].Rows.Count;i++)
			{
				// The direct cast works because the x and y columns are typed int.
				int x=(int)_ds.Tables["Apexes"].Rows[i]["x"];
				int y=(int)_ds.Tables["Apexes"].Rows[i]["y"];
				if(x<Xmin)Xmin=x;
				if(y<Ymin)Ymin=y;
				if(x>Xmax)Xmax=x;
				if(y>Ymax)Ymax=y;
			}
			//求拐点所在的矩阵范围
			for(int i=0;i<_ds.Tables["Points"].Rows.Count;i++)
			{
				int x=(int)_ds.Tables["Points"].Rows[i]["x"];
				int y=(int)_ds.Tables["Points"].Rows[i]["y"];
				if(x<Xmin)Xmin=x;
				if(y<Ymin)Ymin=y;
				if(x>Xmax)Xmax=x;
				if(y>Ymax)Ymax=y;
			}
			return new Rectangle(Xmin,Ymin,Xmax-Xmin,Ymax-Ymin);
		}
	}
}
