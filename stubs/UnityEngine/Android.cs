// Stand-in for Unity's Android bridge (a device, not rebuilt): an object holds its class and what it
// is given; startActivity writes the intent that it receives through Debug.Log.
using System.Collections.Generic;
using System.Text;

namespace UnityEngine
{
	public class AndroidJavaObject
	{
		protected readonly string className;
		readonly object[] given;
		readonly List<string> calls = new List<string>();

		public AndroidJavaObject(string className, params object[] args)
		{
			this.className = className;
			given = args;
		}

		/// <summary>
		/// A builder call: recorded, and the object itself is returned.
		/// </summary>
		public T Call<T>(string methodName, params object[] args)
		{
			calls.Add(methodName + "(" + Join(args) + ")");
			return (T)(object)this;
		}

		public void Call(string methodName, params object[] args)
		{
			if (methodName == "startActivity") Debug.Log("startActivity: " + args[0]);
			else calls.Add(methodName + "(" + Join(args) + ")");
		}

		static string Join(object[] args)
		{
			var parts = new List<string>();
			foreach (var arg in args) parts.Add(arg == null ? "null" : arg.ToString());
			return string.Join(", ", parts);
		}

		public override string ToString()
		{
			var text = new StringBuilder(className);
			if (given.Length > 0) text.Append("(" + Join(given) + ")");
			foreach (var call in calls) text.Append(" ." + call);
			return text.ToString();
		}
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass(string className) : base(className) { }

		/// <summary>
		/// A string field reads as "class.FIELD"; an object field is an object of that name.
		/// </summary>
		public T GetStatic<T>(string fieldName)
		{
			var name = className + "." + fieldName;
			if (typeof(T) == typeof(string)) return (T)(object)name;
			return (T)(object)new AndroidJavaObject(name);
		}

		public T CallStatic<T>(string methodName, params object[] args)
		{
			return (T)(object)new AndroidJavaObject(className + "." + methodName, args);
		}
	}
}
