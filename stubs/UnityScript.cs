// Stand-in for the UnityScript runtime (UnityScript.Lang) that the converted scripts call.
using System;

namespace UnityScript.Lang
{
	public static class UnityBuiltins
	{
		public static float parseFloat(int value)
		{
			return value;
		}
	}

	public static class Extensions
	{
		public static int get_length(Array array)
		{
			return array.Length;
		}
	}
}
