using System;
using System.Collections;

namespace Pelbevel.MyMath.NetProgramming {
	// ============================================================
	/// <summary>
	/// Edges 是一边集
	/// </summary>
	public class Edges {
		/// <summary>
		/// Edges are held by reference; copies from the indexer share the same Edge objects, so
		/// changing a weight changes the set.
		/// </summary>
		private	ArrayList	_edges;

		/// <summary>
		/// 根据是否带箭头进行构造
		/// </summary>
		/// <param name="withArrow">是否带箭头</param>
		public Edges(bool withArrow) {
			_edges = new ArrayList();

			_withArrow = withArrow;
		}

		/// <summary>
		/// 索引器，以位置进行访问，取得边集中某一位置上的边。
		/// </summary>
		public Edge this[int i] {
			get {
				return (Edge)_edges[i];
			}
		}

		/// <summary>
		/// 边集的长度
		/// </summary>
		public int	Length {
			get {
				return _edges.Count;
			}
		}

		private	bool	_withArrow;			// 标记是否带箭头

		/// <summary>
		/// 标记是否带箭头
		/// </summary>
		public	bool	WithArrow {
			get {
				return _withArrow;
			}
		}

		/// <summary>
		/// 在边集中加入一条边
		/// </summary>
		/// <param name="edge">边</param>
		/// <returns>如果边集中已包含该边则返回 false，否则返回 true</returns>
		public bool Add(Edge edge) {
			// A duplicate is refused: when _withArrow is true the same ordered pair counts,
			// otherwise either order of the same two vertices counts.
			for(int i=0;i<_edges.Count;i++) {
				Edge e = (Edge)_edges[i];
				if(_withArrow) {
					if(e.Src == edge.Src && e.Dest == edge.Dest)
						return false;
				}
				else {
					if( (e.Src==edge.Src && e.Dest == edge.Dest) ||
						(e.Src == edge.Dest && e.Dest == edge.Src))
						return false;
				}
			}

			_edges.Add(edge);

			return true;
		}

		/// <summary>
		/// 移除
		/// </summary>
		/// <param name="src">起点</param>
		/// <param name="dest">终点</param>
		/// <returns>成功则返回 true，否则返回 false</returns>
		public bool	Remove(int src,int dest) {
			for(int i=0;i<_edges.Count;i++) {
				Edge e= (Edge)_edges[i];
				if(_withArrow) {
					if(e.Src == src && e.Dest == dest) {
						_edges.RemoveAt(i);
						return true;
					}
				}
				else {
					if( (e.Src==src && e.Dest == dest) || (e.Src == dest && e.Dest == src)) {
						_edges.RemoveAt(i);
						return true;
					}
				}
			}
			return false;
		}

		/// <summary>
		/// 以位置方式移除某一条边
		/// </summary>
		/// <param name="index">边在边集中的位置</param>
		/// <returns>成功则返回 true，否则返回 false</returns>
		public bool	Remove(int index) {
			if(index>=0 && index<_edges.Count) {
				_edges.RemoveAt(index);
				return true;
			}
			return false;
		}

		/// <summary>
		/// 复制构造函数
		/// </summary>
		/// <param name="egs">边集</param>
		public Edges(Edges egs) {
			_edges = new ArrayList();
			for(int i=0;i<egs._edges.Count;i++) {
				Edge	e = (Edge)egs._edges[i];
				Edge	edge = new Edge();
				edge.Src = e.Src;
				edge.Dest = e.Dest;
				edge.weight = e.weight;
				_edges.Add(edge);
			}
			_withArrow = egs._withArrow;
		}

		/// <summary>
		/// 由网络图中生成一个边集
		/// </summary>
		/// <param name="gc">网络图形</param>
		public Edges(NetGraphics gc) {
			// Takes the list built by GetAllEdges as its own store.
			_edges = gc.GetAllEdges();
			_withArrow = gc.WithArrow;
		}

		#region 排序
		/// <summary>
		/// 对当前边集按权值排序
		/// </summary>
		/// <param name="desc">是否按降序排序，如果该值为假，则按升序排序</param>
		public void Sort(bool desc) {
			// Simple exchange sort, quadratic in the number of edges; NaN weights never compare
			// greater or less, so they are never swapped.
			for(int i=0;i<_edges.Count-1;i++) {
				for(int j=i+1;j<_edges.Count;j++) {
					if(desc) {
						if(((Edge)_edges[i]).weight < ((Edge)_edges[j]).weight) {
							Edge	e = (Edge)_edges[i];
							_edges[i] = _edges[j];
							_edges[j] = e;
						}
					} else {
						if(((Edge)_edges[i]).weight > ((Edge)_edges[j]).weight) {
							Edge	e = (Edge)_edges[i];
							_edges[i] = _edges[j];
							_edges[j] = e;
						}
					}
				}
			}
		}

		/// <summary>
		/// 对当前边集按权值排序，且去除无效的边，无效边是指其权值为 NaN 的边（双向图中
		/// 是指一个方向的边）
		/// </summary>
		/// <param name="desc">是否按降序排序，如果该值为假，则按升序排序</param>
		public void SortWithoutDuplicate(bool desc) {
			this.Sort(desc);

			// When _withArrow is false, Add already rejects the reverse pair, so no opposite pairs
			// can be present.
			if(!_withArrow)			// 如果是无向的，则不存在重复的边
				return;

			// 将同一对顶点（无序）对中排在后面的边置为 NaN
			int		i, j;

			// After sorting, the first of each opposite pair stays and the later one is marked
			// NaN, then all NaN edges are dropped.
			for(i=0;i<_edges.Count-1;i++) {
				Edge	e1 = (Edge)_edges[i];
				if(double.IsNaN(e1.weight)) 
					continue;

				for(j=i+1;j<_edges.Count;j++) {
					Edge	e2 = (Edge)_edges[j];
					if(double.IsNaN(e2.weight))
						continue;
					if(e1.Src == e2.Dest && e1.Dest == e2.Src) {
						// 如果是同一对向量将免一个置为 NaN
						e2.weight = double.NaN;
					}
				}
			}

			ArrayList	list = new ArrayList();
			for(i=0;i<_edges.Count;i++) {
				Edge	e = (Edge)_edges[i];
				if(!double.IsNaN(e.weight))
					list.Add(e);
			}
			
			_edges = list;
		}
		#endregion

		#region 边集中所对应的顶点
		/// <summary>
		/// 求得当前的边集中存在的所有的顶点
		/// </summary>
		/// <returns>所有的顶点</returns>
		public	int[]	GetAllApexes() {
			bool	find = false;
			int		i=0;

			// 最多有 2*_edges.Count 
			int[]	res = new int[_edges.Count*2];
			for(i=0;i<res.Length;i++)
				res[i] = -1;

			int	j;

			i = 0;
			for(j=0;j<_edges.Count;j++) {
				find = false;
				Edge	e = (Edge)_edges[j];
				for(int k=0;k<res.Length;k++) {
					if(e.Src == res[k]) {
						find = true;
						break;
					}
				}
				if(!find)
					res[i++] = e.Src;

				find = false;
				for(int k=0;k<res.Length;k++) {
					if(e.Dest == res[k]) {
						find = true;
						break;
					}
				}
				if(!find)
					res[i++] = e.Dest;
			}

			int[]	res1 = new int[i];
			for(int k=0;k<i;k++)
				res1[k] = res[k];

			return res1;
		}

		/// <summary>
		/// 判断边集中有没有不插入顶点的连通的边
		/// </summary>
		public bool	IsConnected() {
			// 求得所有的顶点。
			int[]	all = this.GetAllApexes();

			// 标记是否已检查过该结点了。
			bool[]	flags = new bool[all.Length];
			// With no edges there is no vertex, and so none that is cut off.
			if(all.Length>0)
				flags[0] = true;

			// 对每一条边去找每一个顶点与其相邻的顶点
			// An edge marks its ends only when one of them is marked already; each round over the
			// edges marks at least one more vertex while any can be reached, so all.Length rounds
			// reach them all.
			for(int n=0;n<all.Length;n++) {
				for(int i=0;i<_edges.Count;i++) {
					Edge	e = (Edge)_edges[i];
					bool	near = flags[Array.IndexOf(all,e.Src)] || flags[Array.IndexOf(all,e.Dest)];
					for(int k=0;k<all.Length;k++) {
						// 如果找到了与顶点 all[k] 相邻的端点。
						if(near && (all[k] == e.Src || all[k] == e.Dest)) {
							// 则检查的顶点中都会查到
							flags[k] = true;	// all[k] 已与第一个顶点相连了。
						}
					}
				}
			}

			// 如果发生有些顶点不在当前的集合中。则说明该顶点不与其它点相连。
			for(int j=0;j<flags.Length;j++) {
				if(!flags[j])
					return false;
			}
			return true;
		}

		/// <summary>
		/// 求得边集中某二顶点之间的权
		/// </summary>
		/// <param name="src">起点</param>
		/// <param name="dest">终点</param>
		/// <returns>边的权</returns>
		public	double	WeightOfEdge(int src,int dest) {
			for(int i=0;i<this.Length;i++) {
				Edge	edge = (Edge)_edges[i];
				// 无向的边集中二顶点的顺序不论
				if(edge.Src == src && edge.Dest == dest || !_withArrow && edge.Src == dest && edge.Dest == src) {
					return edge.weight;
				}
			}
			return double.NaN;
		}

		/// <summary>
		/// Changes the weight of the first edge matching src-&gt;dest, in either order when the set
		/// has no arrows; returns false when no such edge exists.
		/// </summary>
		public bool	SetEdgeWeight(int src,int dest,double w) {
			for(int i=0;i<this.Length;i++) {
				Edge	edge = (Edge)_edges[i];
				if(edge.Src == src && edge.Dest == dest || !_withArrow && edge.Src == dest && edge.Dest == src) {
					edge.weight = w;
					return true;
				}
			}
			return false;
		}
		
		#region 检查边集中是否包含回路
		/// <summary>
		/// 检查边集中是否有回路
		/// </summary>
		/// <param name="index">检查指定的边，由该边所关联的边检查起</param>
		/// <returns>如果包含有回路则返回 true，否则返回 false</returns>
		public	bool	InLoop(int index) {
			// 求得与该边相关的所有的边（通过上下文相连的）
			Edges		egs = GetConnectedEdges(index);
				
			// 求得顶点集
			ArrayList	apex = new ArrayList();

			for(int i=0;i<egs.Length;i++) {
				Edge	e = egs[i];
				// 在顶点集中查找起点
				bool	find = false;
				for(int j=0;j<apex.Count;j++) {
					if(e.Src == (int)apex[j]) {
						find = true;
						break;
					}
				}
				if(!find) 
					apex.Add(e.Src);

				// 在顶点集中查找终点
				find = false;
				for(int j=0;j<apex.Count;j++) {
					if(e.Dest == (int)apex[j]) {
						find = true;
						break;
					}
				}
				if(!find)
					apex.Add(e.Dest);
			}

			// A connected set of edges with no more vertices than edges must contain a loop; a
			// tree on n vertices has n-1 edges.
			if(apex.Count <= egs.Length) 
				return true;
			return false;
		}
		#endregion

		#region 在边集中求得与某一条边相关的边
		/// <summary>
		/// 在边集中求得与某一条边相关的边。即通过上下文相连的边。
		/// </summary>
		/// <param name="index">边在边集中的位置</param>
		/// <returns>相关的边</returns>
		public Edges	GetConnectedEdges(int index) {
			Edges		edges = new Edges(_withArrow);
			
			ArrayList	stack = new ArrayList();

			stack.Add(_edges[index]);
			edges.Add((Edge)_edges[index]);

			// Depth-first gathering of every edge that shares a vertex, directly or through other
			// edges, with the starting edge; direction is ignored for linking.
			while(stack.Count>0) {
				Edge	e = (Edge)stack[stack.Count-1];
				stack.RemoveAt(stack.Count-1);
				for(int i=0;i<_edges.Count;i++) {
					Edge	edge = (Edge)_edges[i];
					if(edge.Src == e.Src && edge.Dest == e.Dest)
						continue;
					if(!_withArrow) {
						if(edge.Src == e.Dest && edge.Dest == e.Src)
							continue;
					}
					if(edge.Src == e.Src || edge.Src == e.Dest ||
						edge.Dest == e.Src || edge.Dest == e.Dest) {

						// 检查边集中是否存在
						bool	find = false;
						for(int j=0;j<edges.Length;j++) {
							// Presence is checked by reference, so an equal but separate Edge
							// object would be treated as new.
							if(edge == edges[j]) {
								find = true;
								break;
							}
						}
						if(!find) {
							// 如果没有找到，则将其加入到栈中，并且加入到 边集中。
							stack.Add(edge);
							edges.Add(edge);
						}
					}
				}
			}
			return edges;
		}
		#endregion
		#endregion
	}
	// ============================================================
}
