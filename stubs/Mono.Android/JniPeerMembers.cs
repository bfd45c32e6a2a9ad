// Stands in for Java.Interop's member access of Xamarin.Android (JniPeerMembers and XAPeerMembers with their
// static/instance methods and fields, JniType, JniObjectReference, JniArgumentValue): each call goes to the
// stand-in Java VM, which journals it and answers the declared type's default or a new object.
using System;
using System.Runtime.InteropServices;
using Android.Runtime;

namespace Java.Interop
{
	[StructLayout (LayoutKind.Explicit)]
	public struct JniArgumentValue
	{
		[FieldOffset (0)] internal bool z;
		[FieldOffset (0)] internal sbyte b;
		[FieldOffset (0)] internal char c;
		[FieldOffset (0)] internal short s;
		[FieldOffset (0)] internal int i;
		[FieldOffset (0)] internal long j;
		[FieldOffset (0)] internal float f;
		[FieldOffset (0)] internal double d;
		[FieldOffset (0)] internal IntPtr l;

		public JniArgumentValue (bool value) { this = default; z = value; }
		public JniArgumentValue (int value) { this = default; i = value; }
		public JniArgumentValue (long value) { this = default; j = value; }
		public JniArgumentValue (IntPtr value) { this = default; l = value; }
	}

	public struct JniObjectReference
	{
		public JniObjectReference (IntPtr handle)
		{
			Handle = handle;
		}

		public IntPtr Handle { get; }
	}

	public sealed class JniType
	{
		readonly string name;
		JniObjectReference? peerReference;

		internal JniType (string name)
		{
			this.name = name;
		}

		// a global reference to the class object
		public JniObjectReference PeerReference {
			get {
				// Any class name gets a class object here, on first use of PeerReference.
				// Java.Interop's JniType looks its class up when it is constructed and throws for
				// one the VM cannot find.
				if (peerReference == null)
					peerReference = new JniObjectReference (JavaVM.NewReference (JavaVM.ClassOf (name)));
				return peerReference.Value;
			}
		}
	}

	public class JniPeerMembers
	{
		public JniPeerMembers (string jniPeerTypeName, Type managedPeerType)
		{
			JniPeerTypeName = jniPeerTypeName;
			ManagedPeerType = managedPeerType;
			JniPeerType = new JniType (jniPeerTypeName);
			StaticMethods = new JniStaticMethods (jniPeerTypeName);
			InstanceMethods = new JniInstanceMethods (jniPeerTypeName);
			StaticFields = new JniStaticFields (jniPeerTypeName);
			InstanceFields = new JniInstanceFields (jniPeerTypeName);
			JavaVM.RegisterPeerType (jniPeerTypeName, managedPeerType);
		}

		public string JniPeerTypeName { get; }
		public Type ManagedPeerType { get; }
		public JniType JniPeerType { get; }
		public JniStaticMethods StaticMethods { get; }
		public JniInstanceMethods InstanceMethods { get; }
		public JniStaticFields StaticFields { get; }
		public JniInstanceFields InstanceFields { get; }

		public sealed unsafe class JniStaticMethods
		{
			readonly string className;

			internal JniStaticMethods (string className)
			{
				this.className = className;
			}

			public void InvokeVoidMethod (string encodedMember, JniArgumentValue* parameters)
			{
				JavaVM.Invoke (className, null, encodedMember, parameters);
			}

			public bool InvokeBooleanMethod (string encodedMember, JniArgumentValue* parameters)
			{
				return (bool) JavaVM.Invoke (className, null, encodedMember, parameters);
			}

			public int InvokeInt32Method (string encodedMember, JniArgumentValue* parameters)
			{
				return (int) JavaVM.Invoke (className, null, encodedMember, parameters);
			}

			public JniObjectReference InvokeObjectMethod (string encodedMember, JniArgumentValue* parameters)
			{
				return new JniObjectReference (JavaVM.ToReference (JavaVM.Invoke (className, null, encodedMember, parameters)));
			}
		}

		public sealed unsafe class JniInstanceMethods
		{
			readonly string className;

			internal JniInstanceMethods (string className)
			{
				this.className = className;
			}

			public JniObjectReference InvokeVirtualObjectMethod (string encodedMember, IJavaObject self, JniArgumentValue* parameters)
			{
				return new JniObjectReference (JavaVM.ToReference (JavaVM.Invoke (className, JavaVM.Deref (self.Handle), encodedMember, parameters)));
			}
		}

		public sealed class JniStaticFields
		{
			readonly string className;

			internal JniStaticFields (string className)
			{
				this.className = className;
			}

			public bool GetBooleanValue (string encodedMember)
			{
				return (bool) JavaVM.GetField (className, null, encodedMember);
			}

			public void SetValue (string encodedMember, bool value)
			{
				JavaVM.SetField (className, null, encodedMember, value);
			}
		}

		public sealed class JniInstanceFields
		{
			readonly string className;

			internal JniInstanceFields (string className)
			{
				this.className = className;
			}

			public JniObjectReference GetObjectValue (string encodedMember, IJavaObject self)
			{
				return new JniObjectReference (JavaVM.ToReference (JavaVM.GetField (className, JavaVM.Deref (self.Handle), encodedMember)));
			}

			public bool GetBooleanValue (string encodedMember, IJavaObject self)
			{
				return (bool) JavaVM.GetField (className, JavaVM.Deref (self.Handle), encodedMember);
			}

			public int GetInt32Value (string encodedMember, IJavaObject self)
			{
				return (int) JavaVM.GetField (className, JavaVM.Deref (self.Handle), encodedMember);
			}

			public void SetValue (string encodedMember, IJavaObject self, JniObjectReference value)
			{
				JavaVM.SetField (className, JavaVM.Deref (self.Handle), encodedMember, JavaVM.Deref (value.Handle));
			}

			public void SetValue (string encodedMember, IJavaObject self, bool value)
			{
				JavaVM.SetField (className, JavaVM.Deref (self.Handle), encodedMember, value);
			}

			public void SetValue (string encodedMember, IJavaObject self, int value)
			{
				JavaVM.SetField (className, JavaVM.Deref (self.Handle), encodedMember, value);
			}
		}
	}

	public class XAPeerMembers : JniPeerMembers
	{
		public XAPeerMembers (string jniPeerTypeName, Type managedPeerType)
			: base (jniPeerTypeName, managedPeerType)
		{
		}
	}
}
