/*
 * Lets managed code call a Java object that implements the CallTracker interface through JNI, and
 * lets Java call back into a managed implementation. The constructor checks the handle against the
 * interface type and keeps a global reference to the object's runtime class. Each managed method
 * looks up its JNI method ID from that cached class on first use, then calls the Java method on
 * the wrapped handle. The static n_ methods handle the other direction: Java calls reach them
 * through the delegates returned by the Get...Handler methods, and they find the managed peer and
 * forward to it. Dispose releases the cached class reference before base disposal.
 */
using System;
using Android.Runtime;
using Java.Interop;

#pragma warning disable 1591

namespace AlviRel.Agent.Droid.Binding {
	// Metadata.xml XPath interface reference: path="/api/package[@name='com.alvirel.eumagent.runtime']/interface[@name='CallTracker']"
	[global::Android.Runtime.Register ("com/alvirel/eumagent/runtime/CallTracker", DoNotGenerateAcw=true)]
	internal class ICallTrackerInvoker : global::Java.Lang.Object, global::AlviRel.Agent.Droid.Binding.ICallTracker {

		/// <summary>
		/// Class reference of the CallTracker interface itself, taken from _members. Validate uses
		/// it for the instance check; it differs from class_ref, which is the concrete class of the
		/// wrapped object.
		/// </summary>
		static IntPtr java_class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get {
				return _members;
			}
		}

		/// <summary>
		/// Returns the concrete runtime class of this instance rather than the interface type.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get {
				return class_ref;
			}
		}

		protected override global::System.Type ThresholdType {
			get {
				return _members.ManagedPeerType;
			}
		}

		/// <summary>
		/// Returns the managed peer for the handle. Whether the existing JNI reference is kept,
		/// released or adopted depends on transfer.
		/// </summary>
		public static global::AlviRel.Agent.Droid.Binding.ICallTracker GetObject (IntPtr handle, global::Android.Runtime.JniHandleOwnership transfer)
		{
			return global::Java.Lang.Object.GetObject<ICallTracker> (handle, transfer);
		}
		/// <summary>
		/// Global reference owned by this instance. The constructor creates it, every method ID
		/// lookup uses it, and Dispose deletes it and resets it to zero.
		/// </summary>
		IntPtr class_ref;

		/// <summary>
		/// Runs inside the base constructor call, so a handle whose Java object does not implement
		/// CallTracker throws InvalidCastException before any peer state is set up. The message
		/// includes the actual Java class name.
		/// </summary>
		static IntPtr Validate (IntPtr handle)
		{
			if (!global::Android.Runtime.JNIEnv.IsInstanceOf (handle, java_class_ref))
				throw new global::System.InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
						global::Android.Runtime.JNIEnv.GetClassNameFromInstance (handle),
						"com.alvirel.eumagent.runtime.CallTracker"));
			return handle;
		}

		/// <summary>
		/// Resetting class_ref to zero after deleting it stops a second Dispose call from deleting
		/// the same global reference again.
		/// </summary>
		protected override void Dispose (bool disposing)
		{
			if (this.class_ref != IntPtr.Zero)
				global::Android.Runtime.JNIEnv.DeleteGlobalRef (this.class_ref);
			this.class_ref = IntPtr.Zero;
			base.Dispose (disposing);
		}

		/// <summary>
		/// GetObjectClass returns a local reference that is valid only in the current JNI frame. It
		/// is promoted to a global reference so later calls can use it, and the local reference is
		/// deleted right away so it does not occupy the local reference table.
		/// </summary>
		public ICallTrackerInvoker (IntPtr handle, global::Android.Runtime.JniHandleOwnership transfer) : base (Validate (handle), transfer)
		{
			IntPtr local_ref0 = global::Android.Runtime.JNIEnv.GetObjectClass (((global::Java.Lang.Object) this).Handle);
			this.class_ref = global::Android.Runtime.JNIEnv.NewGlobalRef (local_ref0);
			global::Android.Runtime.JNIEnv.DeleteLocalRef (local_ref0);
		}

		/// <summary>
		/// Holds the wrapper delegate for Java-to-managed calls of reportCallEnded. It is created
		/// on first request and reused after that.
		/// </summary>
		static Delegate cb_reportCallEnded;
#pragma warning disable 0169
		static Delegate GetReportCallEndedHandler ()
		{
			if (cb_reportCallEnded == null)
				cb_reportCallEnded = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_ReportCallEnded);
			return cb_reportCallEnded;
		}

		/// <summary>
		/// Java calls this with the calling thread's JNI environment and the Java instance.
		/// DoNotTransfer leaves ownership of that reference with the Java caller.
		/// </summary>
		static void n_ReportCallEnded (IntPtr jnienv, IntPtr native__this)
		{
			global::Java.Lang.Object.GetObject<AlviRel.Agent.Droid.Binding.ICallTracker> (jnienv, native__this, JniHandleOwnership.DoNotTransfer).ReportCallEnded ();
		}
#pragma warning restore 0169

		/// <summary>
		/// Zero until the first call. The lookup uses this instance's class_ref, so each invoker
		/// instance caches its own ID.
		/// </summary>
		IntPtr id_reportCallEnded;
		public void ReportCallEnded ()
		{
			if (id_reportCallEnded == IntPtr.Zero)
				id_reportCallEnded = JNIEnv.GetMethodID (class_ref, "reportCallEnded", "()V");
			JNIEnv.CallVoidMethod  (((global::Java.Lang.Object) this).Handle, id_reportCallEnded);
		}

		static Delegate cb_reportCallEndedWithException_Ljava_lang_Exception_;
#pragma warning disable 0169
		static Delegate GetReportCallEndedWithException_Ljava_lang_Exception_Handler ()
		{
			if (cb_reportCallEndedWithException_Ljava_lang_Exception_ == null)
				cb_reportCallEndedWithException_Ljava_lang_Exception_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_ReportCallEndedWithException_Ljava_lang_Exception_);
			return cb_reportCallEndedWithException_Ljava_lang_Exception_;
		}

		/// <summary>
		/// Wraps both the Java receiver and the exception argument without taking ownership of
		/// either reference, then forwards to the managed implementation.
		/// </summary>
		static void n_ReportCallEndedWithException_Ljava_lang_Exception_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::AlviRel.Agent.Droid.Binding.ICallTracker __this = global::Java.Lang.Object.GetObject<AlviRel.Agent.Droid.Binding.ICallTracker> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Java.Lang.Exception p0 = global::Java.Lang.Object.GetObject<global::Java.Lang.Exception> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.ReportCallEndedWithException (p0);
		}
#pragma warning restore 0169

		IntPtr id_reportCallEndedWithException_Ljava_lang_Exception_;
		/// <summary>
		/// A null p0 is passed as a zero handle, so the Java method receives null.
		/// </summary>
		public unsafe void ReportCallEndedWithException (global::Java.Lang.Exception p0)
		{
			if (id_reportCallEndedWithException_Ljava_lang_Exception_ == IntPtr.Zero)
				id_reportCallEndedWithException_Ljava_lang_Exception_ = JNIEnv.GetMethodID (class_ref, "reportCallEndedWithException", "(Ljava/lang/Exception;)V");
			// A single-slot argument block on the stack. It lives only for the duration of this
			// call.
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0 == null ? IntPtr.Zero : ((global::Java.Lang.Throwable) p0).Handle);
			JNIEnv.CallVoidMethod (((global::Java.Lang.Object) this).Handle, id_reportCallEndedWithException_Ljava_lang_Exception_, __args);
		}

		static Delegate cb_reportCallEndedWithReturnValue_Ljava_lang_Object_;
#pragma warning disable 0169
		static Delegate GetReportCallEndedWithReturnValue_Ljava_lang_Object_Handler ()
		{
			if (cb_reportCallEndedWithReturnValue_Ljava_lang_Object_ == null)
				cb_reportCallEndedWithReturnValue_Ljava_lang_Object_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_ReportCallEndedWithReturnValue_Ljava_lang_Object_);
			return cb_reportCallEndedWithReturnValue_Ljava_lang_Object_;
		}

		static void n_ReportCallEndedWithReturnValue_Ljava_lang_Object_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::AlviRel.Agent.Droid.Binding.ICallTracker __this = global::Java.Lang.Object.GetObject<AlviRel.Agent.Droid.Binding.ICallTracker> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Java.Lang.Object p0 = global::Java.Lang.Object.GetObject<global::Java.Lang.Object> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.ReportCallEndedWithReturnValue (p0);
		}
#pragma warning restore 0169

		IntPtr id_reportCallEndedWithReturnValue_Ljava_lang_Object_;
		/// <summary>
		/// A null p0 is sent as a zero handle, which Java sees as null.
		/// </summary>
		public unsafe void ReportCallEndedWithReturnValue (global::Java.Lang.Object p0)
		{
			if (id_reportCallEndedWithReturnValue_Ljava_lang_Object_ == IntPtr.Zero)
				id_reportCallEndedWithReturnValue_Ljava_lang_Object_ = JNIEnv.GetMethodID (class_ref, "reportCallEndedWithReturnValue", "(Ljava/lang/Object;)V");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
			JNIEnv.CallVoidMethod (((global::Java.Lang.Object) this).Handle, id_reportCallEndedWithReturnValue_Ljava_lang_Object_, __args);
		}

		static Delegate cb_setStartTime_J;
#pragma warning disable 0169
		static Delegate GetSetStartTime_JHandler ()
		{
			if (cb_setStartTime_J == null)
				cb_setStartTime_J = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, long>) n_SetStartTime_J);
			return cb_setStartTime_J;
		}

		static void n_SetStartTime_J (IntPtr jnienv, IntPtr native__this, long p0)
		{
			global::Java.Lang.Object.GetObject<AlviRel.Agent.Droid.Binding.ICallTracker> (jnienv, native__this, JniHandleOwnership.DoNotTransfer).SetStartTime (p0);
		}
#pragma warning restore 0169

		IntPtr id_setStartTime_J;
		/// <summary>
		/// The managed long maps directly to the Java long in the "(J)V" signature, so the value is
		/// passed without conversion.
		/// </summary>
		public unsafe void SetStartTime (long p0)
		{
			if (id_setStartTime_J == IntPtr.Zero)
				id_setStartTime_J = JNIEnv.GetMethodID (class_ref, "setStartTime", "(J)V");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0);
			JNIEnv.CallVoidMethod (((global::Java.Lang.Object) this).Handle, id_setStartTime_J, __args);
		}

		static Delegate cb_withArguments_arrayLjava_lang_Object_;
#pragma warning disable 0169
		static Delegate GetWithArguments_arrayLjava_lang_Object_Handler ()
		{
			if (cb_withArguments_arrayLjava_lang_Object_ == null)
				cb_withArguments_arrayLjava_lang_Object_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_WithArguments_arrayLjava_lang_Object_);
			return cb_withArguments_arrayLjava_lang_Object_;
		}

		/// <summary>
		/// Copies the Java array into a managed array and calls the implementation. It then writes
		/// the managed elements back into native_p0, so element changes made by the implementation
		/// are visible to the Java caller. The returned tracker becomes a local handle for Java.
		/// </summary>
		static IntPtr n_WithArguments_arrayLjava_lang_Object_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::AlviRel.Agent.Droid.Binding.ICallTracker __this = global::Java.Lang.Object.GetObject<AlviRel.Agent.Droid.Binding.ICallTracker> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Java.Lang.Object[] p0 = (global::Java.Lang.Object[]) global::Android.Runtime.JNIEnv.GetArray (native_p0, JniHandleOwnership.DoNotTransfer, typeof (global::Java.Lang.Object));
			IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.WithArguments (p0));
			if (p0 != null)
				JNIEnv.CopyArray (p0, native_p0);
			return __ret;
		}
#pragma warning restore 0169

		IntPtr id_withArguments_arrayLjava_lang_Object_;
		/// <summary>
		/// Builds a Java Object[] from p0. For example, WithArguments(a, b) sends a two-element
		/// array. After the call, the Java array contents are copied back into p0, so elements
		/// replaced on the Java side show up in the caller's array. The returned tracker is wrapped
		/// with TransferLocalRef, so the wrapper owns that local reference.
		/// </summary>
		public unsafe global::AlviRel.Agent.Droid.Binding.ICallTracker WithArguments (params global::Java.Lang.Object[] p0)
		{
			if (id_withArguments_arrayLjava_lang_Object_ == IntPtr.Zero)
				id_withArguments_arrayLjava_lang_Object_ = JNIEnv.GetMethodID (class_ref, "withArguments", "([Ljava/lang/Object;)Lcom/alvirel/eumagent/runtime/CallTracker;");
			IntPtr native_p0 = JNIEnv.NewArray (p0);
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (native_p0);
			global::AlviRel.Agent.Droid.Binding.ICallTracker __ret = global::Java.Lang.Object.GetObject<AlviRel.Agent.Droid.Binding.ICallTracker> (JNIEnv.CallObjectMethod  (((global::Java.Lang.Object) this).Handle, id_withArguments_arrayLjava_lang_Object_, __args), JniHandleOwnership.TransferLocalRef);
			// The copy-back and release of the temporary Java array happen only when p0 is
			// non-null.
			if (p0 != null) {
				JNIEnv.CopyArray (native_p0, p0);
				JNIEnv.DeleteLocalRef (native_p0);
			}
			return __ret;
		}
		/// <summary>
		/// Binds the JNI name of CallTracker to this invoker type. java_class_ref, JniPeerMembers
		/// and ThresholdType all read from it.
		/// </summary>
		internal static readonly JniPeerMembers _members = new JniPeerMembers ("com/alvirel/eumagent/runtime/CallTracker", typeof (ICallTrackerInvoker));
	}
}
#pragma warning restore 1591
