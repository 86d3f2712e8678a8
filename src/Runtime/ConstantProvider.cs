using System.Collections.Generic;

/// <summary>
/// The numbers the code reads by index: one int table, one float table and one double table.
/// Each index stands for one value everywhere; the values are worked out from their uses.
/// </summary>
internal static class ConstantProvider
{
	private static readonly Dictionary<int, int> Ints = new Dictionary<int, int>
	{
		[0] = 1, [1] = 0x2F1A6C31, [2] = 0x5B8E03D2, [3] = 3, [5] = 0, [6] = 16, [7] = 2, [8] = 50, [9] = 46,
		[10] = 13, [11] = 14, [16] = 64, [17] = 141, [19] = 12, [20] = 8, [21] = 32, [24] = 37, [25] = 90, [27] = 68,
		[30] = 4, [31] = 5, [32] = 255, [33] = 100, [40] = 65535, [41] = 2020,
		// Notification codes: the host stand-in's SystemNotificationCode uses the same numbers.
		[42] = 10, [43] = 201, [44] = 202, [45] = 203, [46] = 188, [47] = 70, [48] = 18, [49] = 204,
		// Class id parts: line effect, line set; the host stand-in's sample scene uses the same numbers.
		[50] = 0x3C6E2B11, [51] = 0x1D7A5E42, [52] = 0x46F21C03, [53] = 0x0B9D7354,
		[54] = 6, [55] = 7, [57] = 9, [58] = 20, [59] = 22, [60] = 21, [61] = 19, [62] = 11, [63] = 17, [64] = 15,
		[65] = 23, [66] = 24, [67] = 27, [68] = 25, [69] = 26, [70] = 29, [71] = 31,
		// Material class id parts (this product's material; double-sided and multi/sub part A) and the material super class.
		[72] = 0x7A4C1E05, [73] = 0x2E95B736, [74] = 0x51A3, [75] = 0x52B4, [76] = 38, [77] = 28, [78] = 30,
		[79] = 65536, [80] = 0x6D01, [81] = 39, [85] = -10, [93] = 131072, [95] = 110, [96] = 150, [97] = 210,
		[99] = 170, [101] = 40, [104] = 1048576, [106] = 4096, [107] = 440, [108] = 190, [109] = 61,
		[110] = 189, [111] = 1000000, [112] = 426, [113] = 149, [114] = 420, [115] = 123, [116] = 88, [117] = 159,
		[118] = 183, [119] = 277, [120] = 155, [121] = 75, [122] = 358, [123] = 128, [124] = 160,
		[162] = int.MaxValue, [163] = '+', [164] = '-', [165] = '*', [166] = '/', [167] = 12288, [168] = ')',
		[169] = 256, [170] = '#', [171] = '$', [173] = 120, [174] = 65, [175] = 93, [176] = 121,
	};

	private static readonly Dictionary<int, float> Floats = new Dictionary<int, float>
	{
		[0] = 96f, [4] = 6f, [6] = 0f, [7] = 255f, [8] = 1f, [9] = 2f, [10] = 9f, [11] = 7f, [12] = 20f, [13] = 5f,
		[14] = 16f, [15] = 3f, [16] = 440f, [17] = 190f, [18] = 29f, [19] = 40f, [20] = 30f, [21] = 12f, [22] = 10f,
		[24] = 0.5f, [25] = 45f, [26] = 195f, [27] = 0.4f, [33] = 14f,
	};

	private static readonly Dictionary<int, double> Doubles = new Dictionary<int, double>
	{
		[0] = 0.0, [1] = 2.0, [2] = 0.5, [3] = double.MaxValue, [4] = 1.0, [5] = 1e-5, [6] = int.MaxValue, [7] = 1e6,
	};

	public static int GetInt(int index) => Ints[index];

	public static float GetFloat(int index) => Floats[index];

	public static double GetDouble(int index) => Doubles[index];
}
