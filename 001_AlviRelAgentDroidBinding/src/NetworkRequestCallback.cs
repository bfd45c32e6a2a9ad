/*
 * Wraps a Java object that implements the NetworkRequestCallback interface so managed code can
 * call it, and lets Java call into a managed implementation. The constructor checks the handle
 * against the interface class and then keeps a global reference to the object's own runtime class.
 * OnNetworkRequest looks up its Java method on that class, caches the ID, and makes the call
 * through JNI. In the other direction, the cached delegate routes a Java call into
 * n_OnNetworkRequest, which finds the managed peer and forwards the tracker. Dispose releases the
 * class reference.
 */
using System;
using Android.Runtime;
using Java.Interop;

#pragma warning disable 1591

namespace AlviRel.Agent.Droid.Binding {
	// Metadata.xml XPath interface reference: path="/api/package[@name='com.alvirel.eumagent.runtime']/interface[@name='NetworkRequestCallback']"
	[global::Android.Runtime.Register ("com/alvirel/eumagent/runtime/NetworkRequestCallback", DoNotGenerateAcw=true)]
	internal class INetworkRequestCallbackInvoker : global::Java.Lang.Object, global::AlviRel.Agent.Droid.Binding.INetworkRequestCallback {

		/// <summary>
		/// This is the interface class shared by all invokers, and Validate checks handles against
		/// it; class_ref is instead the concrete class of one wrapped object.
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
		/// Returns the per-instance concrete class, not the interface class, so lookups resolve
		/// against the object's real type.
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

		public static global::AlviRel.Agent.Droid.Binding.INetworkRequestCallback GetObject (IntPtr handle, global::Android.Runtime.JniHandleOwnership transfer)
		{
			return global::Java.Lang.Object.GetObject<INetworkRequestCallback> (handle, transfer);
		}
		/// <summary>
		/// Holds a JNI global reference owned by this instance; it is zero before construction
		/// finishes and after Dispose.
		/// </summary>
		IntPtr class_ref;

		/// <summary>
		/// Runs inside the base constructor call, so a handle to a foreign object throws
		/// InvalidCastException before any reference is stored.
		/// </summary>
		static IntPtr Validate (IntPtr handle)
		{
			if (!global::Android.Runtime.JNIEnv.IsInstanceOf (handle, java_class_ref))
				throw new global::System.InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
						global::Android.Runtime.JNIEnv.GetClassNameFromInstance (handle),
						"com.alvirel.eumagent.runtime.NetworkRequestCallback"));
			return handle;
		}

		/// <summary>
		/// Zeroing after the delete means a second Dispose skips DeleteGlobalRef instead of freeing
		/// the same reference twice.
		/// </summary>
		protected override void Dispose (bool disposing)
		{
			if (this.class_ref != IntPtr.Zero)
				global::Android.Runtime.JNIEnv.DeleteGlobalRef (this.class_ref);
			this.class_ref = IntPtr.Zero;
			base.Dispose (disposing);
		}

		public INetworkRequestCallbackInvoker (IntPtr handle, global::Android.Runtime.JniHandleOwnership transfer) : base (Validate (handle), transfer)
		{
			// GetObjectClass returns a local reference; it is promoted to a global one so it
			// outlives the current JNI frame, and the local is then freed at once.
			IntPtr local_ref0 = global::Android.Runtime.JNIEnv.GetObjectClass (((global::Java.Lang.Object) this).Handle);
			this.class_ref = global::Android.Runtime.JNIEnv.NewGlobalRef (local_ref0);
			global::Android.Runtime.JNIEnv.DeleteLocalRef (local_ref0);
		}

		/// <summary>
		/// The delegate is created once and then reused for every Java call of this method.
		/// </summary>
		static Delegate cb_onNetworkRequest_Lcom_alvirel_eumagent_runtime_HttpRequestTracker_;
#pragma warning disable 0169
		static Delegate GetOnNetworkRequest_Lcom_alvirel_eumagent_runtime_HttpRequestTracker_Handler ()
		{
			if (cb_onNetworkRequest_Lcom_alvirel_eumagent_runtime_HttpRequestTracker_ == null)
				cb_onNetworkRequest_Lcom_alvirel_eumagent_runtime_HttpRequestTracker_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, bool>) n_OnNetworkRequest_Lcom_alvirel_eumagent_runtime_HttpRequestTracker_);
			return cb_onNetworkRequest_Lcom_alvirel_eumagent_runtime_HttpRequestTracker_;
		}

		/// <summary>
		/// DoNotTransfer on both handles means the call borrows Java's references and never deletes
		/// them.
		/// </summary>
		static bool n_OnNetworkRequest_Lcom_alvirel_eumagent_runtime_HttpRequestTracker_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::AlviRel.Agent.Droid.Binding.INetworkRequestCallback __this = global::Java.Lang.Object.GetObject<AlviRel.Agent.Droid.Binding.INetworkRequestCallback> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::AlviRel.Agent.Droid.Binding.IHttpRequestTracker p0 = global::Java.Lang.Object.GetObject<global::AlviRel.Agent.Droid.Binding.IHttpRequestTracker> (native_p0, JniHandleOwnership.DoNotTransfer);
			return __this.OnNetworkRequest (p0);
		}
#pragma warning restore 0169

		IntPtr id_onNetworkRequest_Lcom_alvirel_eumagent_runtime_HttpRequestTracker_;
		public unsafe bool OnNetworkRequest (global::AlviRel.Agent.Droid.Binding.IHttpRequestTracker p0)
		{
			// The method ID is resolved once per instance against class_ref and then reused.
			if (id_onNetworkRequest_Lcom_alvirel_eumagent_runtime_HttpRequestTracker_ == IntPtr.Zero)
				id_onNetworkRequest_Lcom_alvirel_eumagent_runtime_HttpRequestTracker_ = JNIEnv.GetMethodID (class_ref, "onNetworkRequest", "(Lcom/alvirel/eumagent/runtime/HttpRequestTracker;)Z");
			JValue* __args = stackalloc JValue [1];
			// A null tracker is passed to Java as a null reference (IntPtr.Zero).
			__args [0] = new JValue (p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
			return JNIEnv.CallBooleanMethod (((global::Java.Lang.Object) this).Handle, id_onNetworkRequest_Lcom_alvirel_eumagent_runtime_HttpRequestTracker_, __args);
		}
		/// <summary>
		/// This maps the Java type name to this managed type; java_class_ref and JniPeerMembers
		/// read it.
		/// </summary>
		internal static readonly JniPeerMembers _members = new JniPeerMembers ("com/alvirel/eumagent/runtime/NetworkRequestCallback", typeof (INetworkRequestCallbackInvoker));
	}
}
#pragma warning restore 1591
