namespace Pelbevel.MyMath.NetProgramming {
	// =================================================================
	/// <summary>
	/// 与图形相关的数据结构，Edge 表示边
	/// </summary>
	public class Edge {
		/// <summary>
		/// 起点
		/// </summary>
		public int		Src;

		/// <summary>
		/// 终点
		/// </summary>
		public int		Dest;

		/// <summary>
		/// 权值
		/// </summary>
		public double	weight;

		/// <summary>
		/// 默认构造函数
		/// </summary>
		public Edge() {}
	}
	// =================================================================
}
