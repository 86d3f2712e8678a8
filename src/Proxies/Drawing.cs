using System;

/// <summary>Guess: folds two channels into one level (the largest).</summary>
internal static class cbs
{
	public static int lmh(int first, int second) => Math.Max(first, second);
}
