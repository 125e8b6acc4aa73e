/*
 * Holds one data model's fixed settings: feature flags, version thresholds, value and color
 * ranges, TPS and idle limits, thermistor constants and a default dwell table. As a Visual Basic
 * standard module with only static members, other code reads these values directly, with no
 * instance or setup call.
 */
using Microsoft.VisualBasic.CompilerServices;

namespace Fireplus_DATA_Editer_GROMJC75_PRO
{
	[StandardModule]
	internal sealed class ModelSetting
	{
		public const bool DEMO = false;
		public const bool MODE = true;
		public const string ENIGMA_NAME = "ENIGMA Fire+V";
		public const string DATAMODEL = "GROM_JC75";
		public const string CONNECTSTRING = "Hv11";
		public const string USE_DIGITAL_IN = "PitInLimiter";
		public const int RPM_WARNING = 0;
		public const bool HAS_TEMP_ALL = true;
		public const int IGNORE_VERSION = 310;
		public const int HAS_TEMP_VERSION = 200;
		public const bool HAS_REPLACER_ALL = false;
		public const int HAS_REPLACER_VERSION = 999;
		/// <summary>
		/// The min and max arrays are parallel, so each index pairs a minimum with the maximum at
		/// the same index; for example, index 0 spans -7500 to 4000. Unlike the constants, these
		/// array elements can be changed by any caller.
		/// </summary>
		public static decimal[] VALUE_MIN = new decimal[] { -7500L, 0m, 0m, -20L };
		public static decimal[] COLOR_MIN = new decimal[] { -7500L, 0m, 0m, -20L };
		public static decimal[] VALUE_MAX = new decimal[] { 4000L, 24000L, 70L, 20L };
		/// <summary>
		/// Differs from VALUE_MAX only at index 2, where it stops at 60 instead of 70.
		/// </summary>
		public static decimal[] COLOR_MAX = new decimal[] { 4000L, 24000L, 60L, 20L };
		public static decimal[] SUBFORM_Y_MAX = new decimal[] { 3276.7m, 3276.7m, 20L, 10L };
		public static decimal[] SUBFORM_Y_MIN = new decimal[] { -3276.8m, -3276.8m, 0m, -10L };
		public const int SUBFULLRPM = 9000;
		public const int SUBFULLRPMHIS = 100;
		public const int REVLIMITHIS = 10;
		public const string SUBFULLOLD_VERSION = "20140119";
		public const int SUBFULLRPM_OLD = 9300;
		/// <summary>
		/// Each initial TPS value lies inside its window below: 384 is within 0 to 1535, and 3603
		/// is within 2560 to 4000.
		/// </summary>
		public const int INIT_TPS_LOW = 384;
		public const int INIT_TPS_HIGH = 3603;
		public const int TPS_LOW_UNDER = 0;
		public const int TPS_LOW_UPPER = 1535;
		public const int TPS_HI_UNDER = 2560;
		public const int TPS_HI_UPPER = 4000;
		public const float R25 = 2186f; //25℃でのサーミスター抵抗値
		public const float B = 3386f; //絶対温度差特性を示す定数
		public const float T0 = 273.15f; //絶対零度[℃]
		public const float RS = 1500f; //サーミスターに直列に入っている抵抗器の抵抗値
		public const float Vmax = 4092f; //温度センサー入力電圧MAX
		public const float RS_engineStop = 0f;
		public const string TEMPERATURE_TYPE = "Oil";
		public const int IDLE_LOW = -100;
		public const int IDLE_HI = 100;
		public const bool IDLE_SYNC = false;
		/// <summary>
		/// Thirty-three entries that never increase, falling from 13 to 2.
		/// </summary>
		public static decimal[] DWELL_INIT = new decimal[] { 13L,
			13L, 13L, 13L, 12L, 11L,
			10.5m, 9.8m, 8.7m, 7.8m, 6.9m, 6.1m, 5.6m, 5.1m, 4.6m, 4.3m, 4L, 3.7m,
			3.5m, 3.4m, 3.2m, 3L, 3L, 2.9m, 2.8m, 2.7m, 2.6m, 2.5m, 2.4m, 2.3m,
			2.2m, 2.1m, 2L };
	}
}
