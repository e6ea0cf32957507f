// Stand-in for the Boo runtime (Boo.Lang.dll) that code converted from UnityScript calls:
// RuntimeServices.op_Addition is UnityScript's `+` on strings.
using System;
using System.Globalization;

namespace Boo.Lang.Runtime
{
	public static class RuntimeServices
	{
		public static string op_Addition(string lhs, string rhs)
		{
			return (lhs ?? "") + (rhs ?? "");
		}

		public static string op_Addition(string lhs, object rhs)
		{
			return (lhs ?? "") + Text(rhs);
		}

		public static string op_Addition(object lhs, string rhs)
		{
			return Text(lhs) + (rhs ?? "");
		}

		// A value as UnityScript printed it on the phone (Mono, English locale): null as "",
		// float with 7 significant digits, double with 15, others by their invariant ToString.
		static string Text(object value)
		{
			if (value == null) return "";
			if (value is float f) return f.ToString("G7", CultureInfo.InvariantCulture);
			if (value is double d) return d.ToString("G15", CultureInfo.InvariantCulture);
			if (value is IFormattable formattable) return formattable.ToString(null, CultureInfo.InvariantCulture);
			return value.ToString() ?? "";
		}
	}
}
