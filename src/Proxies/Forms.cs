/*
 * Appends the given text as a new entry of any non-generic list.
 */
using System.Collections;

internal static class bxu
{
	public static void lek(IList items, string text) => items.Add(text);
}
