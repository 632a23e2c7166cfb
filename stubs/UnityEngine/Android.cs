// Plain stand-in for Unity's Android bridge (AndroidJavaObject, AndroidJavaClass, AndroidJNIHelper): there is
// no device or Java VM here. Each call is recorded in EngineHost.androidCalls as "receiver.method(args)"; a
// static field read gives "Class.FIELD" (a string or an object of that name), and an object that a call
// returns is named after the call that made it, so later calls show where their arguments came from.
using System;

namespace UnityEngine {
	public class AndroidJavaObject {
		readonly string name;

		public AndroidJavaObject(string className, params object[] args) : this(className) {
			Record("new " + className, args);
		}

		// An object named by what made it; nothing recorded.
		protected AndroidJavaObject(string name) {
			this.name = name;
		}

		public void Call(string methodName, params object[] args) {
			Record(name + "." + methodName, args);
		}

		public ReturnType Call<ReturnType>(string methodName, params object[] args) {
			return Result<ReturnType>(Record(name + "." + methodName, args));
		}

		public ReturnType CallStatic<ReturnType>(string methodName, params object[] args) {
			return Result<ReturnType>(Record(name + "." + methodName, args));
		}

		public FieldType GetStatic<FieldType>(string fieldName) {
			return Result<FieldType>(name + "." + fieldName);
		}

		public override string ToString() {
			return name;
		}

		static string Record(string call, object[] args) {
			call += "(" + string.Join(", ", args) + ")";
			EngineHost.androidCalls.Add(call);
			return call;
		}

		static T Result<T>(string name) {
			if (typeof(T) == typeof(string)) return (T)(object)name;
			if (typeof(T) == typeof(AndroidJavaObject)) return (T)(object)new AndroidJavaObject(name);
			return default(T);
		}
	}

	public class AndroidJavaClass : AndroidJavaObject {
		public AndroidJavaClass(string className) : base(className) {
		}
	}

	public static class AndroidJNIHelper {
		public static bool debug;
	}
}
