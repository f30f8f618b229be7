// Stand-in for the Unity engine's Android bridge. There is no Java VM here: each object keeps
// the calls made on it, and a static field gives the same object (for a string, its qualified
// name) for the same class and field each time, so that what was started on the current
// activity can be read afterwards.
using System.Collections.Generic;

namespace UnityEngine
{
	public class AndroidJavaObject
	{
		private static readonly Dictionary<string, object> statics = new Dictionary<string, object>();

		public readonly string className;

		public readonly List<(string method, object[] args)> calls = new List<(string, object[])>();

		public AndroidJavaObject(string className, params object[] args) => this.className = className;

		public T Call<T>(string methodName, params object[] args)
		{
			Call(methodName, args);
			return default(T);
		}

		public void Call(string methodName, params object[] args) => calls.Add((methodName, args));

		public T GetStatic<T>(string fieldName)
		{
			string field = className + "." + fieldName;
			if (!statics.ContainsKey(field))
			{
				statics[field] = typeof(T) == typeof(string) ? field : new AndroidJavaObject(field);
			}
			return (T)statics[field];
		}
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass(string className) : base(className)
		{
		}
	}
}
