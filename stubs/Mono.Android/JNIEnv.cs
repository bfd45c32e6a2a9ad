// Stands in for Xamarin.Android's Android.Runtime JNI bridge (JNIEnv, JValue, JNINativeWrapper, JniHandleOwnership,
// IJavaObject, RegisterAttribute): references, strings, arrays and method calls go to the stand-in Java VM.
using System;
using System.Runtime.InteropServices;
using Java.Interop;

namespace Android.Runtime
{
	/// <summary>
	/// Xamarin.Android's JniHandleOwnership also has a DoNotRegister value; this stub defines only
	/// the three transfer values.
	/// </summary>
	public enum JniHandleOwnership
	{
		DoNotTransfer = 0,
		TransferLocalRef = 1,
		TransferGlobalRef = 2,
	}

	public interface IJavaObject : IDisposable
	{
		IntPtr Handle { get; }
	}

	[AttributeUsage (AttributeTargets.Class | AttributeTargets.Interface | AttributeTargets.Method | AttributeTargets.Property
			| AttributeTargets.Field | AttributeTargets.Constructor, AllowMultiple = false, Inherited = false)]
	public sealed class RegisterAttribute : Attribute
	{
		public RegisterAttribute (string name)
		{
			Name = name;
		}

		public RegisterAttribute (string name, string signature, string connector)
			: this (name)
		{
			Signature = signature;
			Connector = connector;
		}

		public string Name { get; }
		public string Signature { get; }
		// for an interface, the name of its Invoker type
		public string Connector { get; }
		public bool DoNotGenerateAcw { get; set; }
	}

	/// <summary>
	/// Xamarin.Android's JValue also has constructors for the other Java primitive types (sbyte,
	/// char, short, float, double) and for IJavaObject. This stub can pack only bool, int, long and
	/// IntPtr arguments.
	/// </summary>
	[StructLayout (LayoutKind.Explicit)]
	public struct JValue
	{
		[FieldOffset (0)] JniArgumentValue value;

		public JValue (bool value) { this.value = new JniArgumentValue (value); }
		public JValue (int value) { this.value = new JniArgumentValue (value); }
		public JValue (long value) { this.value = new JniArgumentValue (value); }
		public JValue (IntPtr value) { this.value = new JniArgumentValue (value); }
	}

	public static class JNINativeWrapper
	{
		// Java never calls back into managed code on the stand-in host: the delegate is kept as it is.
		public static Delegate CreateDelegate (Delegate dlg)
		{
			return dlg;
		}
	}

	public static unsafe class JNIEnv
	{
		public static IntPtr NewString (string text)
		{
			return text == null ? IntPtr.Zero : JavaVM.NewReference (JavaVM.NewInstance ("java/lang/String", text));
		}

		public static string GetString (IntPtr value, JniHandleOwnership transfer)
		{
			var text = (string) JavaVM.Deref (value)?.Value;
			JavaVM.Release (value, transfer);
			return text;
		}

		public static IntPtr NewGlobalRef (IntPtr jobject)
		{
			return JavaVM.NewReference (JavaVM.Deref (jobject));
		}

		public static void DeleteGlobalRef (IntPtr jobject)
		{
			JavaVM.DeleteReference (jobject);
		}

		public static void DeleteLocalRef (IntPtr jobject)
		{
			JavaVM.DeleteReference (jobject);
		}

		public static IntPtr ToLocalJniHandle (IJavaObject value)
		{
			return value == null ? IntPtr.Zero : JavaVM.NewReference (JavaVM.Deref (value.Handle));
		}

		public static IntPtr GetObjectClass (IntPtr jobject)
		{
			return JavaVM.NewReference (JavaVM.ClassOf (JavaVM.Deref (jobject).Class));
		}

		public static bool IsInstanceOf (IntPtr obj, IntPtr clazz)
		{
			return JavaVM.IsInstanceOf (JavaVM.Deref (obj), (string) JavaVM.Deref (clazz).Value);
		}

		public static string GetClassNameFromInstance (IntPtr jobject)
		{
			return JavaVM.Deref (jobject).Class.Replace ('/', '.');
		}

		public static IntPtr GetMethodID (IntPtr kls, string name, string signature)
		{
			return JavaVM.MethodId ((string) JavaVM.Deref (kls).Value, name, signature);
		}

		public static void CallVoidMethod (IntPtr jobject, IntPtr jmethod)
		{
			JavaVM.CallMethod (jobject, jmethod, null);
		}

		public static void CallVoidMethod (IntPtr jobject, IntPtr jmethod, JValue* parms)
		{
			JavaVM.CallMethod (jobject, jmethod, (JniArgumentValue*) parms);
		}

		public static bool CallBooleanMethod (IntPtr jobject, IntPtr jmethod, JValue* parms)
		{
			return (bool) JavaVM.CallMethod (jobject, jmethod, (JniArgumentValue*) parms);
		}

		public static int CallIntMethod (IntPtr jobject, IntPtr jmethod)
		{
			return (int) JavaVM.CallMethod (jobject, jmethod, null);
		}

		public static IntPtr CallObjectMethod (IntPtr jobject, IntPtr jmethod)
		{
			return JavaVM.ToReference (JavaVM.CallMethod (jobject, jmethod, null));
		}

		public static IntPtr CallObjectMethod (IntPtr jobject, IntPtr jmethod, JValue* parms)
		{
			return JavaVM.ToReference (JavaVM.CallMethod (jobject, jmethod, (JniArgumentValue*) parms));
		}

		public static IntPtr NewArray (Java.Lang.Object [] array)
		{
			if (array == null)
				return IntPtr.Zero;
			var instance = JavaVM.NewInstance ("[Ljava/lang/Object;");
			instance.Items = new System.Collections.Generic.List<object> ();
			foreach (var item in array)
				instance.Items.Add (JavaVM.ToJava (item));
			return JavaVM.NewReference (instance);
		}

		public static Array GetArray (IntPtr array_ptr, JniHandleOwnership transfer, Type element_type)
		{
			var instance = JavaVM.Deref (array_ptr);
			if (instance == null)
				return null;
			var array = Array.CreateInstance (element_type, instance.Items.Count);
			for (int i = 0; i < array.Length; i++)
				array.SetValue (JavaVM.FromJava (instance.Items [i], element_type), i);
			JavaVM.Release (array_ptr, transfer);
			return array;
		}

		public static void CopyArray (IntPtr src, Java.Lang.Object [] dest)
		{
			var items = JavaVM.Deref (src).Items;
			for (int i = 0; i < dest.Length && i < items.Count; i++)
				dest [i] = (Java.Lang.Object) JavaVM.FromJava (items [i], typeof (Java.Lang.Object));
		}

		public static void CopyArray (Java.Lang.Object [] src, IntPtr dest)
		{
			var items = JavaVM.Deref (dest).Items;
			for (int i = 0; i < src.Length && i < items.Count; i++)
				items [i] = JavaVM.ToJava (src [i]);
		}
	}

	public static class ResourceIdManager
	{
		// On a device this rewrites the resource ids of library assemblies to the application's final ones; the
		// stand-in host has the application's Resource.Designer.cs alone, whose ids are already final.
		public static void UpdateIdValues ()
		{
		}
	}
}
