using System;

namespace Pelbevel.MyMath {
	// =================================================================
	/// <summary>
	/// 数学库中的算法所抛出的异常
	/// </summary>
	public class MyMathException : Exception {
		/// <summary>
		/// 以出错信息构造
		/// </summary>
		/// <param name="message">出错信息</param>
		public MyMathException(string message) : base(message) {}
	}
	// =================================================================
}
