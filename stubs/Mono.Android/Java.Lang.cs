// Stands in for Xamarin.Android's java.lang peers (Java.Lang.Object, Throwable, Exception, Long, Double, Boolean):
// a peer is the managed object that holds a global reference to its Java object in the stand-in Java VM.
using System;
using Android.Runtime;
using Java.Interop;

namespace Java.Lang
{
	[Register ("java/lang/Object", DoNotGenerateAcw = true)]
	public class Object : IJavaObject, IDisposable
	{
		static readonly JniPeerMembers _members = new XAPeerMembers ("java/lang/Object", typeof (Object));

		public Object (IntPtr handle, JniHandleOwnership transfer)
		{
			SetHandle (handle, transfer);
		}

		public IntPtr Handle { get; private set; }

		public virtual JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		protected virtual IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		protected virtual Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		protected void SetHandle (IntPtr value, JniHandleOwnership transfer)
		{
			Handle = JavaVM.Attach (this, value, transfer);
		}

		public static T GetObject<T> (IntPtr handle, JniHandleOwnership transfer) where T : class, IJavaObject
		{
			return (T) JavaVM.GetObject (handle, transfer, typeof (T));
		}

		public static T GetObject<T> (IntPtr jnienv, IntPtr handle, JniHandleOwnership transfer) where T : class, IJavaObject
		{
			return GetObject<T> (handle, transfer);
		}

		public void Dispose ()
		{
			Dispose (true);
			GC.SuppressFinalize (this);
		}

		protected virtual void Dispose (bool disposing)
		{
			JavaVM.Detach (this, Handle);
			Handle = IntPtr.Zero;
		}
	}

	[Register ("java/lang/Throwable", DoNotGenerateAcw = true)]
	public class Throwable : System.Exception, IJavaObject, IDisposable
	{
		public Throwable (IntPtr handle, JniHandleOwnership transfer)
		{
			Handle = JavaVM.Attach (this, handle, transfer);
		}

		public Throwable (string message)
			: base (message)
		{
			Handle = JavaVM.Attach (this, JavaVM.NewObject ("java/lang/Throwable", "(Ljava/lang/String;)V", message), JniHandleOwnership.TransferLocalRef);
		}

		public IntPtr Handle { get; private set; }

		// A Java throwable for a managed exception: its message is the exception's text, type, message and stack.
		public static Throwable FromException (System.Exception e)
		{
			// A null exception fails here with a NullReferenceException from e.ToString ().
			// Xamarin.Android's FromException throws ArgumentNullException instead. A managed
			// exception also becomes a plain java/lang/Throwable of its text here, where
			// Xamarin.Android wraps it in a JavaProxyThrowable.
			return e as Throwable ?? new Throwable (e.ToString ());
		}

		public void Dispose ()
		{
			JavaVM.Detach (this, Handle);
			Handle = IntPtr.Zero;
		}
	}

	[Register ("java/lang/Exception", DoNotGenerateAcw = true)]
	public class Exception : Throwable
	{
		public Exception (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) { }
	}

	[Register ("java/lang/Long", DoNotGenerateAcw = true)]
	public sealed class Long : Object
	{
		public Long (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) { }
	}

	[Register ("java/lang/Double", DoNotGenerateAcw = true)]
	public sealed class Double : Object
	{
		public Double (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) { }
	}

	[Register ("java/lang/Boolean", DoNotGenerateAcw = true)]
	public sealed class Boolean : Object
	{
		public Boolean (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) { }
	}
}
