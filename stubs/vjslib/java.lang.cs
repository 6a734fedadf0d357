// Stand-in for the J# runtime (vjslib): java.lang.StringBuffer, Math and Float, only the members
// this program calls. Numbers are written and read culture-invariant, as Java does.
using System.Globalization;

namespace java.lang
{
	public class StringBuffer
	{
		private readonly System.Text.StringBuilder text = new System.Text.StringBuilder();

		public virtual StringBuffer append(string s)
		{
			text.Append(s ?? "null");
			return this;
		}

		public virtual StringBuffer append(int i)
		{
			text.Append(i.ToString(CultureInfo.InvariantCulture));
			return this;
		}

		public virtual StringBuffer append(long l)
		{
			text.Append(l.ToString(CultureInfo.InvariantCulture));
			return this;
		}

		public virtual StringBuffer append(float f)
		{
			text.Append(Float.toString(f));
			return this;
		}

		public override string ToString()
		{
			return text.ToString();
		}
	}

	public sealed class Math
	{
		/// <summary>Java's rounding: half values go up, so 2.5 gives 3 and -2.5 gives -2.</summary>
		public static int round(float f)
		{
			if (float.IsNaN(f))
				return 0;
			return com.ms.vjsharp.util.Utilities.floatToInt((float)System.Math.Floor(f + 0.5));
		}

		public static int abs(int i)
		{
			return i < 0 ? -i : i;
		}
	}

	public sealed class Float
	{
		private readonly float value;

		private Float(float value)
		{
			this.value = value;
		}

		public static Float valueOf(string s)
		{
			return new Float(float.Parse(s.Trim(), NumberStyles.Float, CultureInfo.InvariantCulture));
		}

		public float floatValue()
		{
			return value;
		}

		/// <summary>Java writes a whole float with ".0", e.g. 10.0.</summary>
		internal static string toString(float f)
		{
			if (float.IsNaN(f) || float.IsInfinity(f))
				return float.IsNaN(f) ? "NaN" : (f > 0 ? "Infinity" : "-Infinity");
			string s = f.ToString("R", CultureInfo.InvariantCulture);
			return s.IndexOf('.') < 0 && s.IndexOf('E') < 0 ? s + ".0" : s;
		}
	}
}
