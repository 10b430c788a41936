// Stand-in for Unity's UnityScript runtime (Boo.Lang, UnityScript.Lang), which NuGet does not
// serve: only the members that the game's scripts, converted from UnityScript, call.
using System;
using System.Collections;

namespace Boo.Lang.Runtime
{
	public static class RuntimeServices
	{
		// UnityScript's + with a string on the left joins the right side's text to it.
		public static string op_Addition(string lhs, object rhs)
		{
			return lhs + rhs;
		}

		public static object Coerce(object value, Type toType)
		{
			if (value == null || toType.IsInstanceOfType(value))
				return value;
			return Convert.ChangeType(value, toType);
		}
	}
}

namespace UnityScript.Lang
{
	public static class UnityRuntimeServices
	{
		public static IEnumerator GetEnumerator(object collection)
		{
			return ((IEnumerable)collection).GetEnumerator();
		}

		// Writes a loop variable back into its collection; only value types need that, and the
		// game loops over objects alone, so nothing is written.
		public static void Update(IEnumerator enumerator, object value)
		{
		}
	}

	public static class UnityBuiltins
	{
		public static int parseInt(float value)
		{
			return (int)value;
		}
	}
}
