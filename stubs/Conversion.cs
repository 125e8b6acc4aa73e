// Stand-in for Microsoft.VisualBasic.Conversion, which the NuGet package Microsoft.VisualBasic lacks: only Int(decimal), as pd_PrintPage calls it.
namespace Microsoft.VisualBasic
{
	/// <summary>
	/// Only a decimal overload exists here; Microsoft.VisualBasic's Conversion.Int also accepts
	/// double, single, integer and object.
	/// </summary>
	internal static class Conversion
	{
		//小数点以下切り捨て(負の数は小さい方へ)
		public static decimal Int(decimal Number)
		{
			return System.Math.Floor(Number);
		}
	}
}
