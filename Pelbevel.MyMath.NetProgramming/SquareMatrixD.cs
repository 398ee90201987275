using System;
using System.Globalization;
using System.Text;

namespace Pelbevel.MyMath.Matrix {
	// =================================================================
	/// <summary>
	/// SquareMatrixD 是 n x n 的双精度方阵
	/// </summary>
	public class SquareMatrixD {
		/// <summary>
		/// 矩阵的元素
		/// </summary>
		private double[,]	_m;

		/// <summary>
		/// 构造一个 n x n 的方阵
		/// </summary>
		/// <param name="n">阶数</param>
		public SquareMatrixD(int n) {
			_m = new double[n,n];
		}

		/// <summary>
		/// 由字符串构造方阵，每行一行（以换行或 ; 分隔），行中的元素以空格、制表符或逗号分隔，
		/// NaN 写作 NaN。这是 ToString 的逆过程。
		/// </summary>
		/// <param name="str">矩阵的字符串表示</param>
		public SquareMatrixD(string str) {
			string[]	rows = str.Split(new char[] {'\n','\r',';'},StringSplitOptions.RemoveEmptyEntries);
			int			n = 0;
			for(int i=0;i<rows.Length;i++) {
				if(rows[i].Trim().Length>0)
					rows[n++] = rows[i];
			}

			_m = new double[n,n];
			for(int i=0;i<n;i++) {
				string[]	items = rows[i].Split(new char[] {' ','\t',','},StringSplitOptions.RemoveEmptyEntries);
				if(items.Length != n)
					throw new MyMathException("Error: SquareMatrixD(string) --- row " + i + " has " + items.Length + " elements, " + n + " expected");
				for(int j=0;j<n;j++)
					_m[i,j] = double.Parse(items[j],CultureInfo.InvariantCulture);
			}
		}

		/// <summary>
		/// 由数组构造方阵，p[i][j] 为第 i 行第 j 列的元素
		/// </summary>
		/// <param name="p">矩阵的数组表示</param>
		public SquareMatrixD(double[][] p) {
			_m = new double[p.Length,p.Length];
			for(int i=0;i<p.Length;i++) {
				for(int j=0;j<p.Length;j++)
					_m[i,j] = p[i][j];
			}
		}

		/// <summary>
		/// 复制构造函数
		/// </summary>
		/// <param name="m">被复制的方阵</param>
		public SquareMatrixD(SquareMatrixD m) {
			_m = (double[,])m._m.Clone();
		}

		/// <summary>
		/// 索引器，第 i 行第 j 列的元素
		/// </summary>
		public double this[int i,int j] {
			get {
				return _m[i,j];
			}
			set {
				_m[i,j] = value;
			}
		}

		/// <summary>
		/// 行数
		/// </summary>
		public int Rows {
			get {
				return _m.GetLength(0);
			}
		}

		/// <summary>
		/// 列数
		/// </summary>
		public int Cols {
			get {
				return _m.GetLength(1);
			}
		}

		/// <summary>
		/// 每行一行，元素以空格分隔；"R" 格式使 SquareMatrixD(string) 读回同样的值
		/// </summary>
		/// <returns>字符串</returns>
		public override string ToString() {
			StringBuilder	sb = new StringBuilder();
			for(int i=0;i<Rows;i++) {
				for(int j=0;j<Cols;j++) {
					if(j>0)
						sb.Append(' ');
					sb.Append(_m[i,j].ToString("R",CultureInfo.InvariantCulture));
				}
				sb.Append("\r\n");
			}
			return sb.ToString();
		}
	}
	// =================================================================
}
