/*
 * Exposes a Java instrumentation class's static API to managed Android code by forwarding each
 * call across JNI. Every method turns its arguments into JNI values, calls the Java static method
 * or field through the shared _members table using a name-plus-signature key, and wraps any
 * returned Java reference in a managed interface. Strings become JNI local references, and each
 * method deletes them in a finally block. Managed peer objects are passed by handle and held
 * reachable with GC.KeepAlive until the Java call returns. BeginCall and BeginHttpRequest hand out
 * tracker wrappers, and EndCall takes a call tracker back.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace AlviRel.Agent.Droid.Binding
{
	// Metadata.xml XPath class reference: path="/api/package[@name='com.alvirel.eumagent.runtime']/class[@name='Instrumentation']"
	[global::Android.Runtime.Register ("com/alvirel/eumagent/runtime/Instrumentation", DoNotGenerateAcw=true)]
	public class Instrumentation : global::Java.Lang.Object {
		// Metadata.xml XPath field reference: path="/api/package[@name='com.alvirel.eumagent.runtime']/class[@name='Instrumentation']/field[@name='initializationStarted']"
		[Register ("initializationStarted")]
		public static bool InitializationStarted {
			// Reads the Java static boolean field; the ".Z" suffix is the JNI type code for
			// boolean, and the field is looked up by that name-plus-signature key rather than by
			// name alone.
			get { return _members.StaticFields.GetBooleanValue ("initializationStarted.Z"); }
			// Writes straight through to the Java static field, so Java code reading it sees the
			// new value at once.
			set { _members.StaticFields.SetValue ("initializationStarted.Z", value); }
		}

		/// <summary>
		/// The one member table for the bound Java class; every field, method and property below
		/// resolves its JNI IDs through it, so the class path string must match the Java class
		/// exactly or every lookup fails.
		/// </summary>
		internal static readonly JniPeerMembers _members = new XAPeerMembers ("com/alvirel/eumagent/runtime/Instrumentation", typeof (Instrumentation));

		/// <summary>
		/// Raw JNI class handle of the bound Java class, taken from the same member table.
		/// </summary>
		internal static IntPtr class_ref {
			get {
				// The handle belongs to the member table's peer type and must not be deleted by
				// callers.
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		/// <summary>
		/// Hands the runtime this class's member table, so base-class machinery resolves members
		/// against the same Java class as the static methods here.
		/// </summary>
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// The JNI class at which the runtime switches between virtual and non-virtual dispatch for
		/// wrappers of this type.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		/// <summary>
		/// The managed type paired with ThresholdClass; the runtime compares a wrapper's actual
		/// type against it to choose the dispatch mode.
		/// </summary>
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Wraps an existing Java reference. transfer says whether the wrapper takes over, copies
		/// or ignores ownership of that reference. The constructor is protected, so instances come
		/// only from the runtime or a subclass wrapping a reference.
		/// </summary>
		protected Instrumentation (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.alvirel.eumagent.runtime']/class[@name='Instrumentation']/method[@name='beginCall' and count(parameter)=4 and parameter[1][@type='boolean'] and parameter[2][@type='java.lang.String'] and parameter[3][@type='java.lang.String'] and parameter[4][@type='java.lang.Object...']]"
		[Register ("beginCall", "(ZLjava/lang/String;Ljava/lang/String;[Ljava/lang/Object;)Lcom/alvirel/eumagent/runtime/CallTracker;", "")]
		public static unsafe global::AlviRel.Agent.Droid.Binding.ICallTracker BeginCall (bool p0, string p1, string p2, params global::Java.Lang.Object[] p3)
		{
			// Each NewString call creates a JNI local reference holding a Java copy of the string;
			// a null string gives IntPtr.Zero, which Java receives as null.
			IntPtr native_p1 = JNIEnv.NewString (p1);
			IntPtr native_p2 = JNIEnv.NewString (p2);
			// NewArray builds a new Java Object[] from the managed elements; a null array gives
			// IntPtr.Zero.
			IntPtr native_p3 = JNIEnv.NewArray (p3);
			global::AlviRel.Agent.Droid.Binding.ICallTracker __retval;
			try {
				// One JNI argument slot per Java parameter, in Java order: boolean, String,
				// String, Object[].
				JniArgumentValue* __args = stackalloc JniArgumentValue [4];
				__args [0] = new JniArgumentValue (p0);
				__args [1] = new JniArgumentValue (native_p1);
				__args [2] = new JniArgumentValue (native_p2);
				__args [3] = new JniArgumentValue (native_p3);
				// In the key, Z is boolean, L...; an object type and [ an array; this descriptor
				// selects the four-parameter overload among the Java beginCall methods.
				var __rm = _members.StaticMethods.InvokeObjectMethod ("beginCall.(ZLjava/lang/String;Ljava/lang/String;[Ljava/lang/Object;)Lcom/alvirel/eumagent/runtime/CallTracker;", __args);
				// TransferLocalRef lets the wrapper take over the returned local reference, so it
				// is not deleted here; a null result handle yields a null tracker.
				__retval = global::Java.Lang.Object.GetObject<global::AlviRel.Agent.Droid.Binding.ICallTracker> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				// The finally block runs even when the Java call throws, so the local references
				// are freed on both paths.
				JNIEnv.DeleteLocalRef (native_p1);
				JNIEnv.DeleteLocalRef (native_p2);
				// The null check matters because native_p3 is IntPtr.Zero when p3 is null, and
				// there is then nothing to copy back or delete.
				if (p3 != null) {
					// Copies the Java array's elements back into p3, so any slot the Java side
					// replaced is visible in the caller's array before the local array is deleted.
					JNIEnv.CopyArray (native_p3, p3);
					JNIEnv.DeleteLocalRef (native_p3);
				}
			}
			// Keeps p3 and its elements reachable until after the copy-back, so their Java handles
			// stay valid for the whole call.
			global::System.GC.KeepAlive (p3);
			return __retval;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.alvirel.eumagent.runtime']/class[@name='Instrumentation']/method[@name='beginCall' and count(parameter)=3 and parameter[1][@type='java.lang.String'] and parameter[2][@type='java.lang.String'] and parameter[3][@type='java.lang.Object...']]"
		[Register ("beginCall", "(Ljava/lang/String;Ljava/lang/String;[Ljava/lang/Object;)Lcom/alvirel/eumagent/runtime/CallTracker;", "")]
		public static unsafe global::AlviRel.Agent.Droid.Binding.ICallTracker BeginCall (string p0, string p1, params global::Java.Lang.Object[] p2)
		{
			// Same marshalling as the boolean overload above, minus the leading flag: two strings
			// and a varargs Object[] become three JNI slots.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			IntPtr native_p1 = JNIEnv.NewString (p1);
			IntPtr native_p2 = JNIEnv.NewArray (p2);
			global::AlviRel.Agent.Droid.Binding.ICallTracker __retval;
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [3];
				__args [0] = new JniArgumentValue (native_p0);
				__args [1] = new JniArgumentValue (native_p1);
				__args [2] = new JniArgumentValue (native_p2);
				// Without a leading Z, this key resolves to the three-parameter Java beginCall.
				var __rm = _members.StaticMethods.InvokeObjectMethod ("beginCall.(Ljava/lang/String;Ljava/lang/String;[Ljava/lang/Object;)Lcom/alvirel/eumagent/runtime/CallTracker;", __args);
				__retval = global::Java.Lang.Object.GetObject<global::AlviRel.Agent.Droid.Binding.ICallTracker> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				JNIEnv.DeleteLocalRef (native_p0);
				JNIEnv.DeleteLocalRef (native_p1);
				if (p2 != null) {
					// Writes the Java array's contents back into p2 before its local reference is
					// released.
					JNIEnv.CopyArray (native_p2, p2);
					JNIEnv.DeleteLocalRef (native_p2);
				}
			}
			global::System.GC.KeepAlive (p2);
			return __retval;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.alvirel.eumagent.runtime']/class[@name='Instrumentation']/method[@name='beginHttpRequest' and count(parameter)=1 and parameter[1][@type='java.net.URL']]"
		[Register ("beginHttpRequest", "(Ljava/net/URL;)Lcom/alvirel/eumagent/runtime/HttpRequestTracker;", "")]
		public static unsafe global::AlviRel.Agent.Droid.Binding.IHttpRequestTracker BeginHttpRequest (global::Java.Net.URL p0)
		{
			// No strings to create, so no try/finally is needed; the URL is passed as its existing
			// Java handle.
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			// A null URL is passed as IntPtr.Zero, which Java receives as null.
			__args [0] = new JniArgumentValue (p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
			var __rm = _members.StaticMethods.InvokeObjectMethod ("beginHttpRequest.(Ljava/net/URL;)Lcom/alvirel/eumagent/runtime/HttpRequestTracker;", __args);
			// The returned tracker's local reference is taken over by the wrapper; a null handle
			// yields null.
			var __retval = global::Java.Lang.Object.GetObject<global::AlviRel.Agent.Droid.Binding.IHttpRequestTracker> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			// Keeps the managed URL wrapper alive until after the call, so its Java handle cannot
			// be released while Java is still using it.
			global::System.GC.KeepAlive (p0);
			return __retval;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.alvirel.eumagent.runtime']/class[@name='Instrumentation']/method[@name='blockScreenshots' and count(parameter)=0]"
		[Register ("blockScreenshots", "()V", "")]
		public static unsafe void BlockScreenshots ()
		{
			// A null argument pointer is passed because the Java method has no parameters.
			_members.StaticMethods.InvokeVoidMethod ("blockScreenshots.()V", null);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.alvirel.eumagent.runtime']/class[@name='Instrumentation']/method[@name='changeAppKey' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("changeAppKey", "(Ljava/lang/String;)V", "")]
		public static unsafe void ChangeAppKey (string p0)
		{
			// The key string becomes a local reference that must be deleted after the call.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_p0);
				_members.StaticMethods.InvokeVoidMethod ("changeAppKey.(Ljava/lang/String;)V", __args);
			} finally {
				// Deleting the local reference here keeps repeated calls from filling the JNI
				// local reference table.
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.alvirel.eumagent.runtime']/class[@name='Instrumentation']/method[@name='createCrashReport' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='java.lang.String']]"
		[Register ("createCrashReport", "(Ljava/lang/String;Ljava/lang/String;)I", "")]
		public static unsafe int CreateCrashReport (string p0, string p1)
		{
			// Both strings are converted before the try block; each is a separate local reference
			// released in the finally.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			IntPtr native_p1 = JNIEnv.NewString (p1);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (native_p0);
				__args [1] = new JniArgumentValue (native_p1);
				// InvokeInt32Method returns the Java int directly, so no wrapping or ownership
				// transfer is needed.
				var __rm = _members.StaticMethods.InvokeInt32Method ("createCrashReport.(Ljava/lang/String;Ljava/lang/String;)I", __args);
				// The return value is already in hand when the finally block deletes the two local
				// references.
				return __rm;
			} finally {
				JNIEnv.DeleteLocalRef (native_p0);
				JNIEnv.DeleteLocalRef (native_p1);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.alvirel.eumagent.runtime']/class[@name='Instrumentation']/method[@name='disableInstrumentation' and count(parameter)=1 and parameter[1][@type='long']]"
		[Register ("disableInstrumentation", "(J)V", "")]
		public static unsafe void DisableInstrumentation (long p0)
		{
			// The long is passed by value in a JNI slot; J is the JNI code for long.
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (p0);
			_members.StaticMethods.InvokeVoidMethod ("disableInstrumentation.(J)V", __args);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.alvirel.eumagent.runtime']/class[@name='Instrumentation']/method[@name='endCall' and count(parameter)=1 and parameter[1][@type='com.alvirel.eumagent.runtime.CallTracker']]"
		[Register ("endCall", "(Lcom/alvirel/eumagent/runtime/CallTracker;)V", "")]
		public static unsafe void EndCall (global::AlviRel.Agent.Droid.Binding.ICallTracker p0)
		{
			// A null tracker is passed as IntPtr.Zero.
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			// The interface is cast to Java.Lang.Object to reach its JNI handle.
			__args [0] = new JniArgumentValue (p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
			_members.StaticMethods.InvokeVoidMethod ("endCall.(Lcom/alvirel/eumagent/runtime/CallTracker;)V", __args);
			// Keeps the tracker wrapper alive until Java has finished with its handle.
			global::System.GC.KeepAlive (p0);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.alvirel.eumagent.runtime']/class[@name='Instrumentation']/method[@name='endCall' and count(parameter)=2 and parameter[1][@type='com.alvirel.eumagent.runtime.CallTracker'] and parameter[2][@type='java.lang.Object']]"
		[Register ("endCall", "(Lcom/alvirel/eumagent/runtime/CallTracker;Ljava/lang/Object;)V", "")]
		public static unsafe void EndCall (global::AlviRel.Agent.Droid.Binding.ICallTracker p0, global::Java.Lang.Object p1)
		{
			// This overload adds an arbitrary Java object as a second argument; it uses the same
			// null-to-zero handling as the tracker.
			JniArgumentValue* __args = stackalloc JniArgumentValue [2];
			__args [0] = new JniArgumentValue (p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
			__args [1] = new JniArgumentValue (p1 == null ? IntPtr.Zero : p1.Handle);
			_members.StaticMethods.InvokeVoidMethod ("endCall.(Lcom/alvirel/eumagent/runtime/CallTracker;Ljava/lang/Object;)V", __args);
			global::System.GC.KeepAlive (p0);
			// Both wrappers are held alive until the call completes, since only their raw handles
			// were passed.
			global::System.GC.KeepAlive (p1);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.alvirel.eumagent.runtime']/class[@name='Instrumentation']/method[@name='leaveBreadcrumb' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("leaveBreadcrumb", "(Ljava/lang/String;)V", "")]
		public static unsafe void LeaveBreadcrumb (string p0)
		{
			// String-only overload of the breadcrumb call; its local reference is freed in the
			// finally.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_p0);
				_members.StaticMethods.InvokeVoidMethod ("leaveBreadcrumb.(Ljava/lang/String;)V", __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.alvirel.eumagent.runtime']/class[@name='Instrumentation']/method[@name='leaveBreadcrumb' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='int']]"
		[Register ("leaveBreadcrumb", "(Ljava/lang/String;I)V", "")]
		public static unsafe void LeaveBreadcrumb (string p0, int p1)
		{
			IntPtr native_p0 = JNIEnv.NewString (p0);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (native_p0);
				__args [1] = new JniArgumentValue (p1);
				_members.StaticMethods.InvokeVoidMethod ("leaveBreadcrumb.(Ljava/lang/String;I)V", __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.alvirel.eumagent.runtime']/class[@name='Instrumentation']/method[@name='reportError' and count(parameter)=1 and parameter[1][@type='java.lang.Throwable']]"
		[Register ("reportError", "(Ljava/lang/Throwable;)V", "")]
		public static unsafe void ReportError (global::Java.Lang.Throwable p0)
		{
			// The Throwable is passed by handle; null reaches Java as null.
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (p0 == null ? IntPtr.Zero : p0.Handle);
			_members.StaticMethods.InvokeVoidMethod ("reportError.(Ljava/lang/Throwable;)V", __args);
			global::System.GC.KeepAlive (p0);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.alvirel.eumagent.runtime']/class[@name='Instrumentation']/method[@name='reportError' and count(parameter)=2 and parameter[1][@type='java.lang.Throwable'] and parameter[2][@type='int']]"
		[Register ("reportError", "(Ljava/lang/Throwable;I)V", "")]
		public static unsafe void ReportError (global::Java.Lang.Throwable p0, int p1)
		{
			// Same as the single-argument overload, plus an int passed by value.
			JniArgumentValue* __args = stackalloc JniArgumentValue [2];
			__args [0] = new JniArgumentValue (p0 == null ? IntPtr.Zero : p0.Handle);
			__args [1] = new JniArgumentValue (p1);
			_members.StaticMethods.InvokeVoidMethod ("reportError.(Ljava/lang/Throwable;I)V", __args);
			// Only p0 needs KeepAlive, because the int argument is a plain value.
			global::System.GC.KeepAlive (p0);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.alvirel.eumagent.runtime']/class[@name='Instrumentation']/method[@name='reportMetric' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='long']]"
		[Register ("reportMetric", "(Ljava/lang/String;J)V", "")]
		public static unsafe void ReportMetric (string p0, long p1)
		{
			// The metric name becomes a local reference, and the long value rides in the second
			// slot.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (native_p0);
				__args [1] = new JniArgumentValue (p1);
				_members.StaticMethods.InvokeVoidMethod ("reportMetric.(Ljava/lang/String;J)V", __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.alvirel.eumagent.runtime']/class[@name='Instrumentation']/method[@name='restartAgent' and count(parameter)=0]"
		[Register ("restartAgent", "()V", "")]
		public static unsafe void RestartAgent ()
		{
			// Takes no arguments and returns nothing, so there is nothing to marshal or free.
			_members.StaticMethods.InvokeVoidMethod ("restartAgent.()V", null);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.alvirel.eumagent.runtime']/class[@name='Instrumentation']/method[@name='screenshotsBlocked' and count(parameter)=0]"
		[Register ("screenshotsBlocked", "()Z", "")]
		public static unsafe bool ScreenshotsBlocked ()
		{
			// InvokeBooleanMethod converts the Java boolean result straight into a managed bool.
			return _members.StaticMethods.InvokeBooleanMethod ("screenshotsBlocked.()Z", null);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.alvirel.eumagent.runtime']/class[@name='Instrumentation']/method[@name='setUserData' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='java.lang.String']]"
		[Register ("setUserData", "(Ljava/lang/String;Ljava/lang/String;)V", "")]
		public static unsafe void SetUserData (string p0, string p1)
		{
			// Both the key and the value are Java strings, so both need local references and both
			// are deleted in the finally.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			IntPtr native_p1 = JNIEnv.NewString (p1);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (native_p0);
				__args [1] = new JniArgumentValue (native_p1);
				_members.StaticMethods.InvokeVoidMethod ("setUserData.(Ljava/lang/String;Ljava/lang/String;)V", __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_p0);
				JNIEnv.DeleteLocalRef (native_p1);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.alvirel.eumagent.runtime']/class[@name='Instrumentation']/method[@name='setUserDataBoolean' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='java.lang.Boolean']]"
		[Register ("setUserDataBoolean", "(Ljava/lang/String;Ljava/lang/Boolean;)V", "")]
		public static unsafe void SetUserDataBoolean (string p0, global::Java.Lang.Boolean p1)
		{
			// The value is a boxed Java Boolean rather than a primitive, so null is passed as
			// IntPtr.Zero instead of being rejected.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (native_p0);
				__args [1] = new JniArgumentValue (p1 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p1).Handle);
				_members.StaticMethods.InvokeVoidMethod ("setUserDataBoolean.(Ljava/lang/String;Ljava/lang/Boolean;)V", __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_p0);
				// KeepAlive sits in the finally here rather than after the call; either way the
				// wrapper stays reachable until the Java call ends.
				global::System.GC.KeepAlive (p1);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.alvirel.eumagent.runtime']/class[@name='Instrumentation']/method[@name='setUserDataDate' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='java.util.Date']]"
		[Register ("setUserDataDate", "(Ljava/lang/String;Ljava/util/Date;)V", "")]
		public static unsafe void SetUserDataDate (string p0, global::Java.Util.Date p1)
		{
			// Same pattern as SetUserDataBoolean, with a Java Date value passed by handle.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (native_p0);
				__args [1] = new JniArgumentValue (p1 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p1).Handle);
				_members.StaticMethods.InvokeVoidMethod ("setUserDataDate.(Ljava/lang/String;Ljava/util/Date;)V", __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_p0);
				global::System.GC.KeepAlive (p1);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.alvirel.eumagent.runtime']/class[@name='Instrumentation']/method[@name='setUserDataDouble' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='java.lang.Double']]"
		[Register ("setUserDataDouble", "(Ljava/lang/String;Ljava/lang/Double;)V", "")]
		public static unsafe void SetUserDataDouble (string p0, global::Java.Lang.Double p1)
		{
			// Same pattern, with a boxed Java Double value.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (native_p0);
				__args [1] = new JniArgumentValue (p1 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p1).Handle);
				_members.StaticMethods.InvokeVoidMethod ("setUserDataDouble.(Ljava/lang/String;Ljava/lang/Double;)V", __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_p0);
				global::System.GC.KeepAlive (p1);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.alvirel.eumagent.runtime']/class[@name='Instrumentation']/method[@name='setUserDataLong' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='java.lang.Long']]"
		[Register ("setUserDataLong", "(Ljava/lang/String;Ljava/lang/Long;)V", "")]
		public static unsafe void SetUserDataLong (string p0, global::Java.Lang.Long p1)
		{
			// Same pattern, with a boxed Java Long value.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (native_p0);
				__args [1] = new JniArgumentValue (p1 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p1).Handle);
				_members.StaticMethods.InvokeVoidMethod ("setUserDataLong.(Ljava/lang/String;Ljava/lang/Long;)V", __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_p0);
				global::System.GC.KeepAlive (p1);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.alvirel.eumagent.runtime']/class[@name='Instrumentation']/method[@name='shutdownAgent' and count(parameter)=0]"
		[Register ("shutdownAgent", "()V", "")]
		public static unsafe void ShutdownAgent ()
		{
			// Takes no arguments, so a null argument pointer is passed.
			_members.StaticMethods.InvokeVoidMethod ("shutdownAgent.()V", null);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.alvirel.eumagent.runtime']/class[@name='Instrumentation']/method[@name='start' and count(parameter)=1 and parameter[1][@type='com.alvirel.eumagent.runtime.AgentConfiguration']]"
		[Register ("start", "(Lcom/alvirel/eumagent/runtime/AgentConfiguration;)V", "")]
		public static unsafe void Start (global::AlviRel.Agent.Droid.Binding.AgentConfiguration p0)
		{
			// The configuration object is passed by handle; null becomes IntPtr.Zero.
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
			_members.StaticMethods.InvokeVoidMethod ("start.(Lcom/alvirel/eumagent/runtime/AgentConfiguration;)V", __args);
			// Keeps the configuration wrapper alive through the call.
			global::System.GC.KeepAlive (p0);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.alvirel.eumagent.runtime']/class[@name='Instrumentation']/method[@name='start' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='android.content.Context']]"
		[Register ("start", "(Ljava/lang/String;Landroid/content/Context;)V", "")]
		public static unsafe void Start (string p0, global::Android.Content.Context p1)
		{
			// The string is marshalled as a local reference; the Context is passed by its existing
			// handle and needs only KeepAlive.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (native_p0);
				__args [1] = new JniArgumentValue (p1 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p1).Handle);
				_members.StaticMethods.InvokeVoidMethod ("start.(Ljava/lang/String;Landroid/content/Context;)V", __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_p0);
				global::System.GC.KeepAlive (p1);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.alvirel.eumagent.runtime']/class[@name='Instrumentation']/method[@name='start' and count(parameter)=3 and parameter[1][@type='java.lang.String'] and parameter[2][@type='android.content.Context'] and parameter[3][@type='boolean']]"
		[Register ("start", "(Ljava/lang/String;Landroid/content/Context;Z)V", "")]
		public static unsafe void Start (string p0, global::Android.Content.Context p1, bool p2)
		{
			// Adds a boolean slot after the Context; the trailing Z in the key picks this
			// overload.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [3];
				__args [0] = new JniArgumentValue (native_p0);
				__args [1] = new JniArgumentValue (p1 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p1).Handle);
				__args [2] = new JniArgumentValue (p2);
				_members.StaticMethods.InvokeVoidMethod ("start.(Ljava/lang/String;Landroid/content/Context;Z)V", __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_p0);
				global::System.GC.KeepAlive (p1);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.alvirel.eumagent.runtime']/class[@name='Instrumentation']/method[@name='start' and count(parameter)=3 and parameter[1][@type='java.lang.String'] and parameter[2][@type='android.content.Context'] and parameter[3][@type='java.lang.String']]"
		[Register ("start", "(Ljava/lang/String;Landroid/content/Context;Ljava/lang/String;)V", "")]
		public static unsafe void Start (string p0, global::Android.Content.Context p1, string p2)
		{
			// Two strings need two local references; the Context between them is passed by handle.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			IntPtr native_p2 = JNIEnv.NewString (p2);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [3];
				__args [0] = new JniArgumentValue (native_p0);
				__args [1] = new JniArgumentValue (p1 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p1).Handle);
				__args [2] = new JniArgumentValue (native_p2);
				// The trailing Ljava/lang/String; in the key separates this overload from the
				// boolean one above.
				_members.StaticMethods.InvokeVoidMethod ("start.(Ljava/lang/String;Landroid/content/Context;Ljava/lang/String;)V", __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_p0);
				JNIEnv.DeleteLocalRef (native_p2);
				global::System.GC.KeepAlive (p1);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.alvirel.eumagent.runtime']/class[@name='Instrumentation']/method[@name='start' and count(parameter)=4 and parameter[1][@type='java.lang.String'] and parameter[2][@type='android.content.Context'] and parameter[3][@type='java.lang.String'] and parameter[4][@type='boolean']]"
		[Register ("start", "(Ljava/lang/String;Landroid/content/Context;Ljava/lang/String;Z)V", "")]
		public static unsafe void Start (string p0, global::Android.Content.Context p1, string p2, bool p3)
		{
			// Combines the two previous overloads: two local-reference strings, a Context handle
			// and a trailing boolean.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			IntPtr native_p2 = JNIEnv.NewString (p2);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [4];
				__args [0] = new JniArgumentValue (native_p0);
				__args [1] = new JniArgumentValue (p1 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p1).Handle);
				__args [2] = new JniArgumentValue (native_p2);
				__args [3] = new JniArgumentValue (p3);
				_members.StaticMethods.InvokeVoidMethod ("start.(Ljava/lang/String;Landroid/content/Context;Ljava/lang/String;Z)V", __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_p0);
				JNIEnv.DeleteLocalRef (native_p2);
				global::System.GC.KeepAlive (p1);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.alvirel.eumagent.runtime']/class[@name='Instrumentation']/method[@name='startFromHybrid' and count(parameter)=3 and parameter[1][@type='com.alvirel.eumagent.runtime.AgentConfiguration'] and parameter[2][@type='java.lang.String'] and parameter[3][@type='java.lang.String']]"
		[Register ("startFromHybrid", "(Lcom/alvirel/eumagent/runtime/AgentConfiguration;Ljava/lang/String;Ljava/lang/String;)V", "")]
		public static unsafe void StartFromHybrid (global::AlviRel.Agent.Droid.Binding.AgentConfiguration p0, string p1, string p2)
		{
			// The configuration comes first and is passed by handle, while the two following
			// strings become local references.
			IntPtr native_p1 = JNIEnv.NewString (p1);
			IntPtr native_p2 = JNIEnv.NewString (p2);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [3];
				__args [0] = new JniArgumentValue (p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				__args [1] = new JniArgumentValue (native_p1);
				__args [2] = new JniArgumentValue (native_p2);
				_members.StaticMethods.InvokeVoidMethod ("startFromHybrid.(Lcom/alvirel/eumagent/runtime/AgentConfiguration;Ljava/lang/String;Ljava/lang/String;)V", __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_p1);
				JNIEnv.DeleteLocalRef (native_p2);
				// p0 is kept alive in the finally because only its raw handle went to Java.
				global::System.GC.KeepAlive (p0);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.alvirel.eumagent.runtime']/class[@name='Instrumentation']/method[@name='startNextSession' and count(parameter)=0]"
		[Register ("startNextSession", "()V", "")]
		public static unsafe void StartNextSession ()
		{
			// Takes no arguments and returns nothing.
			_members.StaticMethods.InvokeVoidMethod ("startNextSession.()V", null);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.alvirel.eumagent.runtime']/class[@name='Instrumentation']/method[@name='startSessionFrame' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("startSessionFrame", "(Ljava/lang/String;)Lcom/alvirel/eumagent/runtime/SessionFrame;", "")]
		public static unsafe global::AlviRel.Agent.Droid.Binding.ISessionFrame StartSessionFrame (string p0)
		{
			// The frame name is converted before the try block so the finally can always delete
			// it.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_p0);
				var __rm = _members.StaticMethods.InvokeObjectMethod ("startSessionFrame.(Ljava/lang/String;)Lcom/alvirel/eumagent/runtime/SessionFrame;", __args);
				// The wrapper is built from the returned local reference before the finally
				// deletes the name string, and a null result gives a null frame.
				return global::Java.Lang.Object.GetObject<global::AlviRel.Agent.Droid.Binding.ISessionFrame> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.alvirel.eumagent.runtime']/class[@name='Instrumentation']/method[@name='startTimer' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("startTimer", "(Ljava/lang/String;)V", "")]
		public static unsafe void StartTimer (string p0)
		{
			// The timer name is sent as a fresh Java string each call and freed right after.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_p0);
				_members.StaticMethods.InvokeVoidMethod ("startTimer.(Ljava/lang/String;)V", __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.alvirel.eumagent.runtime']/class[@name='Instrumentation']/method[@name='stopTimer' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("stopTimer", "(Ljava/lang/String;)V", "")]
		public static unsafe void StopTimer (string p0)
		{
			// Marshals the same way as StartTimer; the two calls share nothing on the managed
			// side, only the string passed in.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_p0);
				_members.StaticMethods.InvokeVoidMethod ("stopTimer.(Ljava/lang/String;)V", __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.alvirel.eumagent.runtime']/class[@name='Instrumentation']/method[@name='takeScreenshot' and count(parameter)=0]"
		[Register ("takeScreenshot", "()V", "")]
		public static unsafe void TakeScreenshot ()
		{
			// Takes no arguments, so a null argument pointer is passed.
			_members.StaticMethods.InvokeVoidMethod ("takeScreenshot.()V", null);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.alvirel.eumagent.runtime']/class[@name='Instrumentation']/method[@name='unblockScreenshots' and count(parameter)=0]"
		[Register ("unblockScreenshots", "()V", "")]
		public static unsafe void UnblockScreenshots ()
		{
			// Takes no arguments and returns nothing, like BlockScreenshots.
			_members.StaticMethods.InvokeVoidMethod ("unblockScreenshots.()V", null);
		}
	}
}
