using System;
using System.Collections;
using Pelbevel.MyMath.Matrix;

// 本名字空间包括对图形的数据结构，及其不同的相关算法。
namespace Pelbevel.MyMath.NetProgramming {
	/// <summary>
	/// NetGraphics 的摘要说明。
	/// 这是网络图的数据结构，以矩阵的形式表示，
	/// 其对角线上的他均为 NaN，且[i,j]位置的值表示
	/// 顶点 i到j的边的权，如果不存在边，则该位置为 NaN。
	/// 本类基本功能：生成图形，判断图形的连通性，图形
	/// 的顶点个数，与最小生成树算法
	/// </summary>
	public class NetGraphics {
		/// <summary>
		/// 数据成员，矩阵表示
		/// </summary>
		private SquareMatrixD	_g;
		/// <summary>
		/// 标记是否带箭头
		/// </summary>
		private bool			_withArrow;

		/// <summary>
		/// 顶点个数
		/// </summary>
		public int		ApexCount {
			// Vertex count is the matrix width; the matrix is square, so rows and columns always
			// agree.
			get {
				return _g.Cols;
			}
		}
		#region 构造函数
		/// <summary>
		/// 构造函数
		/// </summary>
		/// <param name="vNumber">顶点个数</param>
		/// <param name="arrow">标记带不带箭头</param>
		public NetGraphics(int vNumber, bool arrow) {
			_g = new SquareMatrixD(vNumber);
			_withArrow = arrow;
		}

		/// <summary>
		/// 构造函数
		/// </summary>
		/// <param name="str">矩阵的字符串表示</param>
		/// <param name="arrow">标记带不带箭头</param>
		public NetGraphics(string str, bool arrow) {
			_g = new SquareMatrixD(str);
			_withArrow = arrow;
		}

		/// <summary>
		/// 构造函数
		/// </summary>
		/// <param name="p">矩阵的数组表示</param>
		/// <param name="arrow">标记带不带箭头</param>
		public NetGraphics(double[][] p, bool arrow) {
			_g = new SquareMatrixD(p);
			_withArrow = arrow;
		}

		/// <summary>
		/// 复制构造函数
		/// </summary>
		/// <param name="p">被复制的图形</param>
		public NetGraphics(NetGraphics p) {
			_g = new SquareMatrixD(p._g);
			_withArrow = p._withArrow;
		}

		/// <summary>
		/// 以一个边集构造一个网络图形
		/// </summary>
		/// <param name="edges">边集</param>
		public NetGraphics(Edges edges) {
			// The matrix is sized from the largest vertex number seen in the edge set, so vertices
			// are taken as zero-based and dense; an edge set with vertices 0, 2 and 5 gives a 6x6
			// matrix where 1, 3 and 4 have no edges.
			int [] all = edges.GetAllApexes();

			int max = 0;
			for(int i=0;i<all.Length;i++) {
				if(max<all[i])
					max = all[i];
			}

			_g = new SquareMatrixD(max+1);
			_withArrow = edges.WithArrow;

			// This constructor puts 0 on the diagonal; the degree methods pass over the diagonal
			// cell.
			for(int i=0;i<_g.Rows;i++) {
				for(int j=0;j<_g.Cols;j++) {
					if(i==j)
						_g[i,j] = 0;
					else
						_g[i,j] = double.NaN;
				}
			}

			for(int i=0;i<edges.Length;i++) {
				_g[edges[i].Src,edges[i].Dest] = edges[i].weight;
			}
		}
		#endregion

		#region ToString 函数
		/// <summary>
		/// 重载 ToString 的函数
		/// </summary>
		/// <returns>字符串</returns>
		public override string ToString() {
			return _g.ToString();
		}
		#endregion

		/// <summary>
		/// 是否有箭头
		/// </summary>
		public bool		WithArrow {
			get {
				return _withArrow;
			}
		}

		/// <summary>
		/// 索引器，求得二个顶点之间边的权，如果没有直接相连则
		/// 为 NaN，并且也可以设定某二个顶点之间的值。
		/// </summary>
		public double this[int i,int j] {
			get {
				return _g[i,j];
			}
			set {
				_g[i,j] = value;
			}
		}

		#region 是否连通
		/// <summary>
		/// 判断一给定的图形是否连通
		/// </summary>
		/// <returns>如果图形连通，则返回 true，否则返回 false</returns>
		public bool	IsConnected() {
			// Search starts from vertex 0 and treats an entry in either direction as a link, so a
			// directed graph counts as connected when it is weakly connected; a graph with no
			// vertices fails at flag[0].
			bool [] flag = new bool[_g.Rows];
			flag[0] = true;

			ArrayList queue = new ArrayList();
			queue.Add(0);
			
			while(queue.Count>0) {
				// Items are taken from the front of the list, so the search runs breadth-first.
				int i = Convert.ToInt32(queue[0]);
				queue.RemoveAt(0);
				for(int j=0;j<_g.Cols;j++) {
					if(!double.IsNaN(_g[i,j]) || !double.IsNaN(_g[j,i])) {
						if(!flag[j]) {
							flag[j] = true;
							queue.Add(j);
						}
					}
				}
			}

			for(int i=0;i<flag.Length;i++) {
				if(!flag[i])
					return false;
			}

			return true;
		}
		#endregion

		#region 顶点的度，出、入度
		/// <summary>
		/// 点的出度
		/// </summary>
		/// <param name="vertex">给定的顶点</param>
		/// <returns>顶点的出度</returns>
		public int OutDegree(int vertex) {
			int sum = 0;
			for(int j=0;j<_g.Cols;j++) {
				if(j!=vertex && !double.IsNaN(_g[vertex,j]))
					sum++;
			}

			return sum;
		}
		
		/// <summary>
		/// 点的入度
		/// </summary>
		/// <param name="vertex">给定的顶点</param>
		/// <returns>顶点的入度</returns>
		public int InDegree(int vertex) {
			int sum = 0;
			for(int j=0;j<_g.Cols;j++) {
				if(j!=vertex && !double.IsNaN(_g[j,vertex]))
					sum++;
			}

			return sum;
		}

		/// <summary>
		/// 点的度
		/// </summary>
		/// <param name="vertex">顶点</param>
		/// <returns>顶点的度</returns>
		public int Degree(int vertex) {
			return InDegree(vertex) + OutDegree(vertex);
		}
		#endregion

		#region 欧拉图形
		/// <summary>
		/// 判断当前图形是否是欧拉图
		/// </summary>
		/// <returns>如果是欧拉图，则返回 true，否则返回 false</returns>
		public bool IsEuler() {
			// Euler test: when _withArrow is true every vertex needs in-degree equal to
			// out-degree, otherwise every vertex needs an even number of edges; the matrix of an
			// undirected graph holds both directions of each edge, so that is its out-degree.
			if(_withArrow) {
				for(int i=0;i<_g.Rows;i++) {
					if(InDegree(i) != OutDegree(i))
						return false;
				}
			} else {
				for(int i=0;i<_g.Rows;i++) {
					if(OutDegree(i)%2 == 1)
						return false;
				}
			}
			return true;
		}

		
		#endregion

		#region 取出图中的所有边
		/// <summary>
		/// 获得图内所有的边，如果是有向图则只取出一对的顶点中的
		/// 一条。
		/// </summary>
		/// <returns>边集</returns>
		public ArrayList	GetAllEdges() {
			ArrayList	res = new ArrayList();

			// When _withArrow is true every off-diagonal entry becomes its own edge, so a pair i,j
			// with entries both ways yields two edges; otherwise only the upper triangle is read.
			if(_withArrow) {
				for(int i=0;i<_g.Rows;i++) {
					for(int j=0;j<_g.Cols;j++) {
						if(!double.IsNaN(_g[i,j]) && i!=j) {
							Edge	edge = new Edge();
							edge.Src = i;
							edge.Dest = j;
							edge.weight = _g[i,j];
							res.Add(edge);
						}
					}
				}
			} else {
				for(int i=0;i<_g.Rows-1;i++) {
					for(int j=i+1;j<_g.Cols;j++) {
						if(!double.IsNaN(_g[i,j])) {
							Edge	edge = new Edge();
							edge.Src = i;
							edge.Dest = j;
							edge.weight = _g[i,j];
							res.Add(edge);
						}
					}
				}
			}
			return res;
		}
		#endregion

		#region 最小生成树
		/// <summary>
		/// 生成当前图形最小的生成树
		/// </summary>
		/// <param name="res">返回的生成树，当然是以边集的形式</param>
		/// <returns>成功则返回 true，否则返回 false</returns>
		public bool MinGeneratingTree(out Edges	res) {
			// Kruskal style: edges are taken lightest first, and any edge that closes a loop with
			// those already kept is dropped again.
			res = new Edges(_withArrow);

			if(!IsConnected()) {
				return false;
			}
			
			Edges edges = new Edges(this);
			// Sorting ascending keeps the lighter of two opposite edges, since
			// SortWithoutDuplicate discards the later one of each pair.
			edges.SortWithoutDuplicate(false);

			for(int i=0;i<edges.Length;i++) {
				res.Add(edges[i]);
				if(res.InLoop(res.Length-1)) {
					res.Remove(res.Length-1);
				}
			}

			return true;
		}
		#endregion

		#region 网络图中最短线路问题
		/// <summary>
		/// 网络图中最短线路问题，它是通过调用迪克特拉算法，得到从
		/// src 开始到各顶点的最短线路（权值之和），然后以递归的形
		/// 式从 dest 找回 src，以求得一条最短距离。
		/// </summary>
		/// <param name="src">起始顶点</param>
		/// <param name="dest">终点顶点</param>
		/// <returns>由起点到终点之间的路径</returns>
		public Edges	MinRoad(int src,int dest) {
			int	i;

			int	cur = dest;									// 当前顶点从终点开始
			int	count = ApexCount;
			
			// The route is rebuilt backwards from dest, stepping to any j other than cur (its
			// diagonal 0 would match itself) whose distance plus the edge weight equals the
			// current distance exactly; with floating weights an exact match is needed for a step
			// to be found.
			double [] len = MinRoadLength(src);

			Edges		res = new Edges(true);
			
			// A simple route has at most count edges, so count backward steps are enough; if the
			// loop ends without reaching src, no route exists.
			for(i=0;i<count;i++) {							// 至多 count 次就可以了
				for(int j=0;j<count;j++) {
					if(j!=cur && !double.IsNaN(len[j]) && !double.IsNaN(_g[j,cur]) &&
						len[j]+_g[j,cur] == len[cur]) {
						Edge	e = new Edge();
						e.Src = j;
						e.Dest = cur;
						e.weight = _g[j,cur];
						res.Add(e);

						cur = j;							// 既然找到了，就将前顶点改为刚找到的顶点
						break;
					}
				}
				if(cur == src) {							// 当当前的顶点收敛到起点时，就说明已找完了
					break;
				}
			}
			// i reaches count only when the loop ran out without the break at cur == src.
			if(i>=count) {									// i 大于 count 说明找不到
				throw new MyMathException("Error: NetGraphics.MinRoad(src,dest) --- No road from src to desc");
			}
		
			return res;
		}

		/// <summary>
		/// 由给定的顶点开始计算各点的最短线路
		/// </summary>
		/// <param name="src">起始顶点</param>
		/// <returns>到其它结点的最短距离</returns>
		public	double []	MinRoadLength(int src) {
			int	i, j, k;
			int count = ApexCount;
			double [] newLen = new double[count];
			double [] oldLen = new double[count];
		
			// 首先将 newLen 长度设为 src 到其它各顶点的长度
			for(j=0;j<count;j++) {
				// Starting distances are the direct edge weights from src; NaN means not reached
				// yet, and newLen[src] starts at 0 whether the diagonal holds 0 or NaN.
				newLen[j] = j==src ? 0.0 : _g[src,j];
				oldLen[j] = newLen[j];
			}
				
			// 计算到各个顶点的最近距离
			for(k=0;k<count;k++) {		// 最多有 count 次迭代
				for(j=0;j<count;j++) {	// 每一个顶点都作为终点
					for(i=0;i<count;i++) {
						if(!double.IsNaN(_g[i,j]) && !double.IsNaN(newLen[i])) {
							if(double.IsNaN(newLen[j]))
								newLen[j] = newLen[i]+_g[i,j];
							else {
								if(newLen[j] > newLen[i]+_g[i,j]) 
									newLen[j] = newLen[i]+_g[i,j];
							}
						}
					}
				}
				// 判断是否所有的顶点的长度都不发生变化
				for(j=0;j<count;j++) {
					// Two NaNs compare unequal, so this check treats a pair that is NaN in both
					// arrays as unchanged.
					if(!(double.IsNaN(newLen[j]) && double.IsNaN(oldLen[j])) && newLen[j] != oldLen[j])
						break;
				}

				if(j>=count)
					break;

				for(j=0;j<count;j++) {
					oldLen[j] = newLen[j];
				}
			}

			// If count full passes still change a distance, some loop keeps lowering it, which
			// only a loop of negative total weight can do.
			if(k>=count) {
				// 大于 count，则说明一定存在着回路，且其回路上的距离是负的
				throw new MyMathException("there exists loop with minus road length");
			}

			return newLen;
		}
		#endregion

		#region 最大（小）流量问题
		/// <summary>
		/// 求得给定的网络图中给定相关二顶点之间的最大流量
		/// </summary>
		/// <param name="s">源点</param>
		/// <param name="t">收点</param>
		/// <param name="flow">流向</param>
		/// <param name="shears">流向中的割边集</param>
		/// <returns>最大流量</returns>
		public double GetMaxFlow(int s,int t,out Edges flow,out Edges shears) {
			// Flow starts as a copy of every arc set to zero flow; an edge without arrow is taken as
			// two arcs, so that it can carry flow either way.
			NetGraphics arcs = new NetGraphics(this);
			arcs._withArrow = true;
			flow = new Edges(arcs);
			shears = new Edges(_withArrow);

			for(int i=0;i<flow.Length;i++) {
				flow[i].weight = 0.0;
			}

			while(true) {
				int	i, j;
				// Label l[j] holds "+i" when j was reached forward along i->j with spare capacity,
				// or "-i" when reached backward along j->i carrying flow, and "#" for the source;
				// d[j] holds the smallest spare amount along the labelled path.
				string []	l = new string[ApexCount];
				double[]	d = new double[ApexCount];
				bool []		r = new bool[ApexCount];

				for(i=0;i<d.Length;i++) {
					d[i] = double.MaxValue;
					l[i] = null;
				}

				for(i=0;i<r.Length;i++) {
					r[i] = false;
				}

				l[s] = "#";							// 由源点 s 开始

				bool	find = false;
				i = s;
				// 双循环求得从源点 s 到各个顶点的最大流量
				for(int k=0;k<ApexCount;k++) {
					for(j=0;j<ApexCount;j++) {
						if(l[j] == null) {
							// 如果是由 i 指向 j 的边
							if(!double.IsNaN(_g[j,i])) {
								// 求得弧上的流量
								double f = flow.WeightOfEdge(j,i);
								if(f>0.0) {
									d[j] = Math.Min(f,d[i]);
									l[j] = "-" + i;
									if(j==t) {		// 如果已到终点 t，则退出两重循环
										find = true;
										break;
									}
								}
							}

							// 如果是由 j 指向 i 的边
							if(!double.IsNaN(_g[i,j])) {
								double f = flow.WeightOfEdge(i,j);
								if(f<_g[i,j]) {
									d[j] = Math.Min(_g[i,j]-f,d[i]);
									l[j] = "+" + i;
									if(j==t) {		// 如果已到终点 t，则退出两重循环
										find = true;
										break;
									}
								}
							}
						}
					}
					if(find)
						break;
					// After vertex i is scanned it is marked, and the next labelled but unscanned
					// vertex becomes i.
					r[i] = true;
					for(int c=0;c<ApexCount;c++) {
						if(!r[c] && l[c] != null) {
							i = c;
							break;
						}
					}
				}

				// When t cannot be labelled, the labelled vertices form the source side, and every
				// edge with exactly one labelled end is a cut edge reported with its full
				// capacity.
				if(!find) {		// 不能到达 t
					// 求得割边流
					for(i=0;i<flow.Length;i++) {
						if(l[flow[i].Src] != null && l[flow[i].Dest] == null || 
							l[flow[i].Dest] != null && l[flow[i].Src] == null) {

							Edge e = new Edge();
							e.Src = flow[i].Src;
							e.Dest = flow[i].Dest;
							e.weight = _g[flow[i].Src,flow[i].Dest];
							shears.Add(e);
						}
					}

					// The maximum flow is taken as flow leaving s minus flow entering s.
					double sum = 0.0;

					for(i=0;i<ApexCount;i++) {
						if(!double.IsNaN(flow.WeightOfEdge(s,i)))
							sum += flow.WeightOfEdge(s,i);
					}
					
					for(i=0;i<ApexCount;i++) {
						if(!double.IsNaN(flow.WeightOfEdge(i,s)))
							sum -= flow.WeightOfEdge(i,s);
					}

					// An edge without arrow is given back once, in the way its flow goes, with the
					// difference of the flows on its two arcs.
					if(!_withArrow) {
						Edges net = new Edges(false);
						for(i=0;i<flow.Length;i++) {
							double back = flow.WeightOfEdge(flow[i].Dest,flow[i].Src);
							if(flow[i].weight>back || flow[i].weight==back && flow[i].Src<flow[i].Dest) {
								Edge e = new Edge();
								e.Src = flow[i].Src;
								e.Dest = flow[i].Dest;
								e.weight = flow[i].weight-back;
								net.Add(e);
							}
						}
						flow = net;
					}

					return sum;
				}

				// 否则则更改流向
				int cur = t;
				bool	dir = false;

				while(cur != s) {
					if(l[cur] == null)		// 如果找不到该结点，则退出更改搜索路线
						break;

					if(l[cur][0] == '-') 
						dir = false;
					else
						dir = true;

					// Convert.ToInt32 reads the sign from "+3" or "-3", and Math.Abs drops it to
					// give the previous vertex.
					int j0 = Math.Abs(Convert.ToInt32(l[cur]));
					double f1 = flow.WeightOfEdge(j0,cur);
					if(dir) {
						flow.SetEdgeWeight(j0,cur,f1+d[t]);
					} else {
						// cur was reached backward along the arc cur->j0, so that arc gives flow back
						flow.SetEdgeWeight(cur,j0,flow.WeightOfEdge(cur,j0)-d[t]);
					}
					cur = j0;
				}
			}
		}
		#endregion

		#region 工程问题
		/// <summary>
		/// 求得最快开工的时间和最晚开工时间，以求得可能的的进度及进行操作的
		/// 进度灵活度。
		/// 其算法说明：对每一顶点 v 定义最早开工时间 EART[v]，则有公式：
		/// 
		///        ⎧      0,                     v 是起点
		///  EART[v]⎨
		///        ⎩ max{EART(u)+w(u,v)},        (u,v),(u,起点) 为有向边
		///
		/// 最晚开工时间 LART[v] 定义为可以够到最后的顶点，不影响工期的最晚可以开
		/// 工的时间。因为要求最晚开工时间，所以必须先要求出最早开工时间（拓扑）。
		/// 最后集中是最后起点的最早开工时间。其计算递推公式为：
		/// 
		/// LART[u] = min{LART[v] - w(u,v)}; 其中 (u,v) 为从 u 到 v 有向弧
		/// </summary>
		/// <param name="src">起点</param>
		/// <param name="dest">终点</param>
		/// <param name="earlyTime">各结点的最早开工时间</param>
		/// <param name="lateTime">各结点的最晚开工时间</param>
		/// <param name="keyRoad">是关键路线</param>
		/// <returns>成功则返回 true，否则返回 false</returns>
		public bool StartTime(int src,int dest,out VectorD earlyTime,out VectorD lateTime,out Edges keyRoad) {
			earlyTime = new VectorD(this.ApexCount);
			lateTime = new VectorD(this.ApexCount);

			keyRoad = new Edges(_withArrow);

			// Project timing needs directed activities, so when _withArrow is false the method
			// returns false.
			if(!_withArrow)
				// 如果是无向图则不符合工程问题的定义
				return false;

			int		i;
			for(i=0;i<earlyTime.Length;i++) {
				earlyTime[i] = double.NaN;
				lateTime[i] = double.NaN;
			}
			earlyTime[src] = 0.0;

			ArrayList	queue = new ArrayList();

			queue.Insert(0,src);

			int	apex;

			// 用来判断是否存在着回路的计数器
			int	count =  ApexCount*ApexCount, j;

			// 求得最早开工时间
			while(queue.Count>0) {
				count--;							// 计数器减一

				if(count<0) {						// 如果该值为负则说明存在着回路
					return false;
				}

				apex = (int)queue[0];				// 取得一个顶点
				
				queue.RemoveAt(0);					// 并将该顶点移除

				for(j=0;j<ApexCount;j++) {
					if(j==apex)
						continue;
					if(!double.IsNaN(_g[apex,j])) {
						if(double.IsNaN(earlyTime[j]))
							earlyTime[j] = _g[apex,j] + earlyTime[apex];
						else
							earlyTime[j] = Math.Max(earlyTime[j],_g[apex,j] + earlyTime[apex]);

						// A vertex already waiting is not pushed twice; it picks up the raised
						// time when it is popped. Vertices wait in the order they come, so an
						// acyclic graph takes at most ApexCount*ApexCount pops, while a loop
						// keeps pushing until the counter runs out.
						if(!InQueue(queue,j))
							queue.Add(j);
					}
				}
			}

			if(double.IsNaN(earlyTime[dest]))			// 不存在着工程
				return false;

			// The project length is the earliest time of dest, which also becomes its latest time;
			// latest times then flow backwards along incoming edges.
			lateTime[dest] = earlyTime[dest];

			queue.Insert(0,dest);

			// The same counter finds a loop among the vertices that lead to dest.
			count = ApexCount*ApexCount;

			// 求得最晚开工时间
			while(queue.Count>0) {
				count--;							// 计数器减一

				if(count<0) {						// 如果该值为负则说明存在着回路
					return false;
				}

				apex = (int)queue[0];				// 取得一个顶点
				queue.RemoveAt(0);

				for(j=0;j<ApexCount;j++) {
					if(j==apex)
						continue;
					if(!double.IsNaN(_g[j,apex])) {
						if(double.IsNaN(lateTime[j]))
							lateTime[j] = lateTime[apex] - _g[j,apex];
						else
							lateTime[j] = Math.Min(lateTime[j],lateTime[apex] - _g[j,apex]);

						if(!InQueue(queue,j))
							queue.Add(j);
					}
				}
			}

			// 判断图形中的各个辨是否在最后的顶点的影响之下
			for(j=0;j<ApexCount;j++) {
				// A negative latest time is turned into NaN so that vertex is kept out of the
				// critical path.
				if(!double.IsNaN(lateTime[j]) && lateTime[j]<0.0)
					// 如果不在最后的顶点的影响之下，则将其视为越界结点
					lateTime[j] = double.NaN;
			}

			// 求得关键路线
			for(i=0;i<ApexCount;i++) {
				if(!double.IsNaN(earlyTime[i]) && !double.IsNaN(lateTime[i])) {
					for(j=0;j<ApexCount;j++) {
						// An edge is critical when both ends have no slack (earliest equals
						// latest) and its weight exactly fills the gap between their earliest
						// times; the diagonal is no edge.
						if(i!=j && !double.IsNaN(_g[i,j]) && 
							!double.IsNaN(lateTime[j]) && !double.IsNaN(earlyTime[j]) &&
							earlyTime[i] == lateTime[i] && earlyTime[j] == lateTime[j] &&
							_g[i,j] == (earlyTime[j] - earlyTime[i]) ) {
							Edge	edge = new Edge();
							edge.Src = i;
							edge.Dest = j;
							edge.weight = _g[i,j];

							keyRoad.Add(edge);
						}
					}
				}
			}			
			return true;
		}

		/// <summary>
		/// 判断某一顶点是否存在于当前队列之中
		/// </summary>
		/// <param name="queue">当前的队列</param>
		/// <param name="apex">判断的顶点</param>
		/// <returns>如果当前队列中包含指定的顶点，则返回 true，否则返回 false</returns>
		private bool	InQueue(ArrayList queue,int apex) {
			for(int i=0;i<queue.Count;i++) {
				int v = (int)queue[i];
				if(v == apex)
					return true;
			}
			return false;
		}
		#endregion

	}
}
