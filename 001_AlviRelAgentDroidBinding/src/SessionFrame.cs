/*
 * Wraps a Java object that implements the SessionFrame interface so managed code can call end and
 * updateName, and lets Java calls on a managed implementation reach it. As the
 * NetworkRequestCallback invoker does, it validates the handle, holds a global reference to the
 * object's concrete class, and resolves each method ID once per instance. Each Java-to-managed
 * path goes from a cached delegate to an n_ method, which looks up the managed peer and calls the
 * interface member. The string argument to updateName is converted in both directions.
 */
using System;
using Android.Runtime;
using Java.Interop;

#pragma warning disable 1591

namespace AlviRel.Agent.Droid.Binding {
	// Metadata.xml XPath interface reference: path="/api/package[@name='com.alvirel.eumagent.runtime']/interface[@name='SessionFrame']"
	[global::Android.Runtime.Register ("com/alvirel/eumagent/runtime/SessionFrame", DoNotGenerateAcw=true)]
	internal class ISessionFrameInvoker : global::Java.Lang.Object, global::AlviRel.Agent.Droid.Binding.ISessionFrame {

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
		/// Returns the concrete class held by this instance, so method lookups see the wrapped
		/// object's real type.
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

		public static global::AlviRel.Agent.Droid.Binding.ISessionFrame GetObject (IntPtr handle, global::Android.Runtime.JniHandleOwnership transfer)
		{
			return global::Java.Lang.Object.GetObject<ISessionFrame> (handle, transfer);
		}
		/// <summary>
		/// This global reference belongs to this instance and is released by Dispose.
		/// </summary>
		IntPtr class_ref;

		static IntPtr Validate (IntPtr handle)
		{
			// The check runs before the base constructor stores the handle, so a mismatched object
			// throws InvalidCastException and is never wrapped.
			if (!global::Android.Runtime.JNIEnv.IsInstanceOf (handle, java_class_ref))
				throw new global::System.InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
						global::Android.Runtime.JNIEnv.GetClassNameFromInstance (handle),
						"com.alvirel.eumagent.runtime.SessionFrame"));
			return handle;
		}

		/// <summary>
		/// After the reference is freed the field is set to zero, so a repeated Dispose does
		/// nothing here.
		/// </summary>
		protected override void Dispose (bool disposing)
		{
			if (this.class_ref != IntPtr.Zero)
				global::Android.Runtime.JNIEnv.DeleteGlobalRef (this.class_ref);
			this.class_ref = IntPtr.Zero;
			base.Dispose (disposing);
		}

		public ISessionFrameInvoker (IntPtr handle, global::Android.Runtime.JniHandleOwnership transfer) : base (Validate (handle), transfer)
		{
			// The local class reference from GetObjectClass is turned into a global one that lives
			// as long as the wrapper, and the local is then deleted.
			IntPtr local_ref0 = global::Android.Runtime.JNIEnv.GetObjectClass (((global::Java.Lang.Object) this).Handle);
			this.class_ref = global::Android.Runtime.JNIEnv.NewGlobalRef (local_ref0);
			global::Android.Runtime.JNIEnv.DeleteLocalRef (local_ref0);
		}

		static Delegate cb_end;
#pragma warning disable 0169
		/// <summary>
		/// The delegate is built on the first request and the cached copy is returned after that.
		/// </summary>
		static Delegate GetEndHandler ()
		{
			if (cb_end == null)
				cb_end = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_End);
			return cb_end;
		}

		/// <summary>
		/// The handle is borrowed (DoNotTransfer), so this call never frees Java's reference to the
		/// object.
		/// </summary>
		static void n_End (IntPtr jnienv, IntPtr native__this)
		{
			global::Java.Lang.Object.GetObject<AlviRel.Agent.Droid.Binding.ISessionFrame> (jnienv, native__this, JniHandleOwnership.DoNotTransfer).End ();
		}
#pragma warning restore 0169

		IntPtr id_end;
		public void End ()
		{
			// The ID for end, which has signature ()V, is looked up once on class_ref and cached
			// in id_end.
			if (id_end == IntPtr.Zero)
				id_end = JNIEnv.GetMethodID (class_ref, "end", "()V");
			JNIEnv.CallVoidMethod (((global::Java.Lang.Object) this).Handle, id_end);
		}

		static Delegate cb_updateName_Ljava_lang_String_;
#pragma warning disable 0169
		static Delegate GetUpdateName_Ljava_lang_String_Handler ()
		{
			if (cb_updateName_Ljava_lang_String_ == null)
				cb_updateName_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_UpdateName_Ljava_lang_String_);
			return cb_updateName_Ljava_lang_String_;
		}

		static void n_UpdateName_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::AlviRel.Agent.Droid.Binding.ISessionFrame __this = global::Java.Lang.Object.GetObject<AlviRel.Agent.Droid.Binding.ISessionFrame> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The Java string becomes a managed string, and the borrowed handle is left to Java.
			string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.UpdateName (p0);
		}
#pragma warning restore 0169

		IntPtr id_updateName_Ljava_lang_String_;
		public unsafe void UpdateName (string p0)
		{
			if (id_updateName_Ljava_lang_String_ == IntPtr.Zero)
				id_updateName_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "updateName", "(Ljava/lang/String;)V");
			// NewString creates a local Java string that this method owns; it stays alive through
			// the call and is deleted straight after it.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (native_p0);
			JNIEnv.CallVoidMethod (((global::Java.Lang.Object) this).Handle, id_updateName_Ljava_lang_String_, __args);
			JNIEnv.DeleteLocalRef (native_p0);
		}
		/// <summary>
		/// This ties the Java type name to this invoker type for the java_class_ref and
		/// JniPeerMembers lookups.
		/// </summary>
		internal static readonly JniPeerMembers _members = new JniPeerMembers ("com/alvirel/eumagent/runtime/SessionFrame", typeof (ISessionFrameInvoker));
	}
}
#pragma warning restore 1591
