// Stand-in for Unity's Android bridge (not Unity itself): a Java class is the class of that full
// name among the stand-ins, and Java calls a proxy's methods by name.
using System;
using System.Reflection;

namespace UnityEngine {
	/// <summary>
	/// A handle to a Java object.
	/// </summary>
	public class AndroidJavaObject {
	}

	public class AndroidJavaClass : AndroidJavaObject {
		readonly Type type;

		public AndroidJavaClass(string className) {
			type = typeof(AndroidJavaClass).Assembly.GetType(className, true);
		}

		public void CallStatic(string methodName, params object[] args) {
			type.GetMethod(methodName).Invoke(null, BindingFlags.DoNotWrapExceptions, null, args, null);
		}

		public FieldType GetStatic<FieldType>(string fieldName) {
			return (FieldType)type.GetField(fieldName).GetValue(null);
		}
	}

	public class AndroidJavaProxy {
		public readonly string javaInterface;

		public AndroidJavaProxy(string javaInterface) {
			this.javaInterface = javaInterface;
		}

		/// <summary>
		/// As Java calls through the interface: the proxy's method of that name, private or not.
		/// </summary>
		public virtual AndroidJavaObject Invoke(string methodName, object[] args) {
			GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).Invoke(this, BindingFlags.DoNotWrapExceptions, null, args, null);
			return null;
		}
	}
}
