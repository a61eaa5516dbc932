// Stand-in for the parts of UnityScript's runtime (Boo.Lang) that the compiled scripts call; no
// registry serves Boo.Lang. Written from this project's callers; not Boo's code.
using System;

namespace Boo.Lang.Runtime
{
	public static class RuntimeServices
	{
		/// <summary>The string joined with the value's text.</summary>
		public static string op_Addition(string lhs, object rhs) => lhs + rhs;

		/// <summary>True where both are the same value; numbers compare by value.</summary>
		public static bool EqualityOperator(object lhs, object rhs) =>
			IsNumber(lhs) && IsNumber(rhs) ? Convert.ToDouble(lhs) == Convert.ToDouble(rhs) : Equals(lhs, rhs);

		static bool IsNumber(object value) => value is IConvertible c && c.GetTypeCode() >= TypeCode.SByte && c.GetTypeCode() <= TypeCode.Decimal;
	}
}
