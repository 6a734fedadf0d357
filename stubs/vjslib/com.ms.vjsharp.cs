// Stand-in for the J# runtime (vjslib): com.ms.vjsharp.cor, .lang and .util, only the members
// this program calls, with Java's semantics.
using System;

namespace com.ms.vjsharp.cor
{
	/// <summary>Marks the Java access flags of a converted member; it carries no behaviour.</summary>
	[AttributeUsage(AttributeTargets.All)]
	public sealed class JavaFlagsAttribute : Attribute
	{
		public JavaFlagsAttribute(int flags)
		{
		}
	}
}

namespace com.ms.vjsharp.lang
{
	public sealed class StringImpl
	{
		public static int lastIndexOf(string s, string str)
		{
			return s.LastIndexOf(str, StringComparison.Ordinal);
		}

		/// <summary>Java's substring: from beginIndex up to, not including, endIndex.</summary>
		public static string substring(string s, int beginIndex, int endIndex)
		{
			return s.Substring(beginIndex, endIndex - beginIndex);
		}

		public static int length(string s)
		{
			return s.Length;
		}
	}
}

namespace com.ms.vjsharp.util
{
	public sealed class Utilities
	{
		/// <summary>Java's float to int cast: toward zero, NaN gives 0, out of range saturates.</summary>
		public static int floatToInt(float f)
		{
			if (float.IsNaN(f))
				return 0;
			if (f >= int.MaxValue)
				return int.MaxValue;
			if (f <= int.MinValue)
				return int.MinValue;
			return (int)f;
		}
	}
}
