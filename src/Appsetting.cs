/*
 * Per-map tables indexed by data type 0–3 are shared by the grid and the printout, along with the
 * mapping from a cell value to its printed fill colour.
 */
using Microsoft.VisualBasic.CompilerServices;
using System;
using System.Drawing;

namespace Fireplus_DATA_Editer_GROMJC75_PRO
{
	[StandardModule]
	internal sealed class Appsetting
	{
		public static int[] SPDCOLUM = new int[] { 21, 21, 21, 21 };
		public static int[] SPDRESOLUTION = new int[] { 500, 500, 500, 500 };
		public static string[] MAPFORM_TITLE = new string[] { "FUEL MAP", "FUEL TIME MAP", "IGNITION MAP", "IGNITION OFFSET MAP" };
		public static float graphColor_saturation = 0.5f;

		//値の色 COLOR_MIN:青～COLOR_MAX:赤
		public static Color igtocolor(decimal value, float saturation, int dataType)
		{
			decimal min = ModelSetting.COLOR_MIN[dataType];
			decimal max = ModelSetting.COLOR_MAX[dataType];
			// The value is clamped into [min, max] and scaled to 0–1. Hue then runs from 4 (blue)
			// to 0 (red), so at saturation 0.5 the minimum gives (128,128,255) and the maximum
			// (255,128,128). Equal bounds make the decimal division throw.
			float rate = (float)((Math.Min(Math.Max(value, min), max) - min) / (max - min));
			float hue = 4f * (1f - rate);
			Func<int, int> rgb = n =>
			{
				float k = (n + hue) % 6f;
				return (int)Math.Round(255f * (1f - saturation * Math.Max(0f, Math.Min(Math.Min(k, 4f - k), 1f))));
			};
			return Color.FromArgb(rgb(5), rgb(3), rgb(1));
		}
	}
}
