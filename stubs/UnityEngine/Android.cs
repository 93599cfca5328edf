// Stand-in for Unity's Java bridge (no engine here): there is no Java virtual machine, so creating a
// Java class or object throws what the engine throws for a class it cannot find.
using System;

namespace UnityEngine
{
	public sealed class AndroidJavaException : Exception
	{
		internal AndroidJavaException(string message) : base(message) { }
	}

	public class AndroidJavaObject : IDisposable
	{
		readonly string className;

		public AndroidJavaObject(string className, params object[] args) : this(className) { }
		internal AndroidJavaObject(string className) { this.className = className; throw NotFound(); }

		AndroidJavaException NotFound() { return new AndroidJavaException("java.lang.ClassNotFoundException: " + className); }

		public void Call(string methodName, params object[] args) { throw NotFound(); }
		public T Call<T>(string methodName, params object[] args) { throw NotFound(); }
		public void CallStatic(string methodName, params object[] args) { throw NotFound(); }
		public T CallStatic<T>(string methodName, params object[] args) { throw NotFound(); }
		public T Get<T>(string fieldName) { throw NotFound(); }
		public void Set<T>(string fieldName, T val) { throw NotFound(); }
		public T GetStatic<T>(string fieldName) { throw NotFound(); }
		public void SetStatic<T>(string fieldName, T val) { throw NotFound(); }
		public void Dispose() { }
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass(string className) : base(className) { }
	}
}
