namespace Pelbevel.MyMath.Matrix {
	// =================================================================
	/// <summary>
	/// VectorD 是双精度向量
	/// </summary>
	public class VectorD {
		/// <summary>
		/// 向量的元素
		/// </summary>
		private double[]	_v;

		/// <summary>
		/// 构造一个给定长度的向量
		/// </summary>
		/// <param name="length">长度</param>
		public VectorD(int length) {
			_v = new double[length];
		}

		/// <summary>
		/// 索引器，第 i 个元素
		/// </summary>
		public double this[int i] {
			get {
				return _v[i];
			}
			set {
				_v[i] = value;
			}
		}

		/// <summary>
		/// 向量的长度
		/// </summary>
		public int Length {
			get {
				return _v.Length;
			}
		}
	}
	// =================================================================
}
