// Stand-in for Unity's bridge to the Android Java side (the activity's analytics, sound pool and
// in-app purchase): each call is recorded and written as a line, and nothing answers. The store
// never calls back, so nothing is ever bought through it.
using System.Linq;

namespace UnityEngine
{
	public class AndroidJavaObject
	{
		public void Call(string methodName, params object[] args)
		{
			Engine.Record(string.Join(" ", new object[] { "android", methodName }.Concat(args).Select(arg => arg ?? "null")));
		}

		public T Call<T>(string methodName, params object[] args)
		{
			Call(methodName, args);
			return default(T);
		}
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass(string className)
		{
		}

		/// <summary>
		/// A static object field (such as UnityPlayer's currentActivity) is an object of the Java
		/// side; any other field reads as its default.
		/// </summary>
		public T GetStatic<T>(string fieldName)
		{
			return typeof(T) == typeof(AndroidJavaObject) ? (T)(object)new AndroidJavaObject() : default(T);
		}
	}
}
