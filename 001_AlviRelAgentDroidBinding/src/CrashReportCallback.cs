/*
 * Lets managed code call a Java object that implements the CrashReportCallback interface through
 * JNI, and lets Java calls reach a managed implementation. The constructor validates the handle
 * and caches a global reference to the object's runtime class. OnCrashesReported converts a
 * managed collection of CrashReportSummary into a Java collection for the call.
 * n_OnCrashesReported_Ljava_util_Collection_ converts in the other direction before calling the
 * managed implementation. Dispose releases the cached class reference.
 */
using System;
using Android.Runtime;
using Java.Interop;

#pragma warning disable 1591

namespace AlviRel.Agent.Droid.Binding {
	// Metadata.xml XPath interface reference: path="/api/package[@name='com.alvirel.eumagent.runtime']/interface[@name='CrashReportCallback']"
	[global::Android.Runtime.Register ("com/alvirel/eumagent/runtime/CrashReportCallback", DoNotGenerateAcw=true)]
	internal class ICrashReportCallbackInvoker : global::Java.Lang.Object, global::AlviRel.Agent.Droid.Binding.ICrashReportCallback {

		/// <summary>
		/// Interface class reference used only by Validate to check the incoming handle.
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

		public static global::AlviRel.Agent.Droid.Binding.ICrashReportCallback GetObject (IntPtr handle, global::Android.Runtime.JniHandleOwnership transfer)
		{
			return global::Java.Lang.Object.GetObject<ICrashReportCallback> (handle, transfer);
		}
		/// <summary>
		/// Global reference to the concrete class of the wrapped object. The constructor creates
		/// it, method lookups use it, and Dispose deletes it.
		/// </summary>
		IntPtr class_ref;

		/// <summary>
		/// Rejects, with InvalidCastException, any handle whose Java object does not implement
		/// CrashReportCallback, before the base constructor runs.
		/// </summary>
		static IntPtr Validate (IntPtr handle)
		{
			if (!global::Android.Runtime.JNIEnv.IsInstanceOf (handle, java_class_ref))
				throw new global::System.InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
						global::Android.Runtime.JNIEnv.GetClassNameFromInstance (handle),
						"com.alvirel.eumagent.runtime.CrashReportCallback"));
			return handle;
		}

		/// <summary>
		/// class_ref is set to zero after deletion, so a second Dispose does not delete it again.
		/// </summary>
		protected override void Dispose (bool disposing)
		{
			if (this.class_ref != IntPtr.Zero)
				global::Android.Runtime.JNIEnv.DeleteGlobalRef (this.class_ref);
			this.class_ref = IntPtr.Zero;
			base.Dispose (disposing);
		}

		/// <summary>
		/// The local class reference is promoted to a global one so it outlives this JNI frame,
		/// then released.
		/// </summary>
		public ICrashReportCallbackInvoker (IntPtr handle, global::Android.Runtime.JniHandleOwnership transfer) : base (Validate (handle), transfer)
		{
			IntPtr local_ref0 = global::Android.Runtime.JNIEnv.GetObjectClass (((global::Java.Lang.Object) this).Handle);
			this.class_ref = global::Android.Runtime.JNIEnv.NewGlobalRef (local_ref0);
			global::Android.Runtime.JNIEnv.DeleteLocalRef (local_ref0);
		}

		static Delegate cb_onCrashesReported_Ljava_util_Collection_;
#pragma warning disable 0169
		/// <summary>
		/// Creates the Java-to-managed wrapper delegate on first request and returns the same
		/// instance afterward.
		/// </summary>
		static Delegate GetOnCrashesReported_Ljava_util_Collection_Handler ()
		{
			if (cb_onCrashesReported_Ljava_util_Collection_ == null)
				cb_onCrashesReported_Ljava_util_Collection_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_OnCrashesReported_Ljava_util_Collection_);
			return cb_onCrashesReported_Ljava_util_Collection_;
		}

		/// <summary>
		/// Wraps the Java receiver without taking ownership, converts the Java collection argument,
		/// and forwards it to the managed implementation.
		/// </summary>
		static void n_OnCrashesReported_Ljava_util_Collection_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::AlviRel.Agent.Droid.Binding.ICrashReportCallback __this = global::Java.Lang.Object.GetObject<AlviRel.Agent.Droid.Binding.ICrashReportCallback> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The Java collection is exposed as an ICollection of CrashReportSummary.
			// DoNotTransfer leaves ownership of native_p0 with the Java caller.
			global::System.Collections.Generic.ICollection<global::AlviRel.Agent.Droid.Binding.CrashReportSummary> p0 = global::Android.Runtime.JavaCollection<global::AlviRel.Agent.Droid.Binding.CrashReportSummary>.FromJniHandle (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.OnCrashesReported (p0);
		}
#pragma warning restore 0169

		IntPtr id_onCrashesReported_Ljava_util_Collection_;
		/// <summary>
		/// Method ID is cached per instance and looked up from class_ref on first call.
		/// </summary>
		public unsafe void OnCrashesReported (global::System.Collections.Generic.ICollection<global::AlviRel.Agent.Droid.Binding.CrashReportSummary> p0)
		{
			if (id_onCrashesReported_Ljava_util_Collection_ == IntPtr.Zero)
				id_onCrashesReported_Ljava_util_Collection_ = JNIEnv.GetMethodID (class_ref, "onCrashesReported", "(Ljava/util/Collection;)V");
			// Converts p0 into a Java collection handle owned by this method, which is why it is
			// deleted after the call.
			IntPtr local_p0 = global::Android.Runtime.JavaCollection<global::AlviRel.Agent.Droid.Binding.CrashReportSummary>.ToLocalJniHandle (p0);
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (local_p0);
			JNIEnv.CallVoidMethod (((global::Java.Lang.Object) this).Handle, id_onCrashesReported_Ljava_util_Collection_, __args);
			// Deleting the local reference right after the call keeps repeated calls from filling
			// the JNI local reference table.
			JNIEnv.DeleteLocalRef (local_p0);
		}
		/// <summary>
		/// Binds the JNI name of CrashReportCallback to this invoker type. java_class_ref,
		/// JniPeerMembers and ThresholdType all read from it.
		/// </summary>
		internal static readonly JniPeerMembers _members = new JniPeerMembers ("com/alvirel/eumagent/runtime/CrashReportCallback", typeof (ICrashReportCallbackInvoker));
	}
}
#pragma warning restore 1591
