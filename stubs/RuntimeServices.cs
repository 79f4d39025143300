// Stand-in for Boo.Lang.Runtime.RuntimeServices, the runtime of the scripts' original language.
namespace Boo.Lang.Runtime
{
	public static class RuntimeServices
	{
		public static string op_Addition(string lhs, object rhs) { return lhs + rhs; }

		public static bool ToBool(object value)
		{
			if (value == null) return false;
			if (value is bool b) return b;
			if (value is UnityEngine.Object o) return o;
			if (value is string s) return s.Length > 0;
			if (value is System.IConvertible c) return c.ToDouble(null) != 0;
			return true;
		}
	}
}
