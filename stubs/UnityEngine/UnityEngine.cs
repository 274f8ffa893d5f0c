// Stand-in for Unity's UnityEngine and Android's Java side, which don't run here: only the members
// that the framework calls. No Java VM runs: each Java call is logged and answers its type's default.
using System;

namespace UnityEngine
{
	public static class Debug
	{
		public static void Log(object message)
		{
			Console.WriteLine(message);
		}
	}


	public class AndroidJavaObject
	{
		private string mClassName;

		public AndroidJavaObject(string className, params object[] args)
		{
			mClassName = className;
		}

		private T LogCall<T>(string methodName, object[] args)
		{
			Debug.Log(mClassName + "." + methodName + "(" + string.Join(", ", args) + ")");
			// Every call answers default(T) in this stub, whereas Unity returns the Java method's
			// result.
			return default(T);
		}

		public void Call(string methodName, params object[] args)
		{
			LogCall<object>(methodName, args);
		}

		public void CallStatic(string methodName, params object[] args)
		{
			LogCall<object>(methodName, args);
		}

		public T CallStatic<T>(string methodName, params object[] args)
		{
			return LogCall<T>(methodName, args);
		}

		public T GetStatic<T>(string fieldName)
		{
			return LogCall<T>(fieldName, new object[0]);
		}
	}


	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass(string className)
			: base(className)
		{
		}
	}


	public class AndroidJavaProxy
	{
		public AndroidJavaProxy(string javaInterface)
		{
		}
	}
}
