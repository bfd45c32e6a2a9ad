/*
 * Lets managed code call a Java object that implements the CollectorChannelFactory interface
 * through JNI, and lets Java calls reach a managed implementation. The constructor validates the
 * handle and caches a global reference to the object's runtime class. NewCollectorChannel looks up
 * its method ID from that class on first use and wraps the Java result. n_NewCollectorChannel
 * turns a Java call into a managed call. Dispose releases the cached class reference.
 */
using System;
using Android.Runtime;
using Java.Interop;

#pragma warning disable 1591

namespace AlviRel.Agent.Droid.Binding {
	// Metadata.xml XPath interface reference: path="/api/package[@name='com.alvirel.eumagent.runtime']/interface[@name='CollectorChannelFactory']"
	[global::Android.Runtime.Register ("com/alvirel/eumagent/runtime/CollectorChannelFactory", DoNotGenerateAcw=true)]
	internal class ICollectorChannelFactoryInvoker : global::Java.Lang.Object, global::AlviRel.Agent.Droid.Binding.ICollectorChannelFactory {

		/// <summary>
		/// Class reference of the interface itself. Validate uses it; method lookups use class_ref
		/// instead.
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

		public static global::AlviRel.Agent.Droid.Binding.ICollectorChannelFactory GetObject (IntPtr handle, global::Android.Runtime.JniHandleOwnership transfer)
		{
			return global::Java.Lang.Object.GetObject<ICollectorChannelFactory> (handle, transfer);
		}
		/// <summary>
		/// Global reference to the wrapped object's concrete class. The constructor creates it and
		/// Dispose deletes it and sets it to zero.
		/// </summary>
		IntPtr class_ref;

		/// <summary>
		/// Throws InvalidCastException, naming the actual Java class, before the base constructor
		/// sets anything up if the object does not implement CollectorChannelFactory.
		/// </summary>
		static IntPtr Validate (IntPtr handle)
		{
			if (!global::Android.Runtime.JNIEnv.IsInstanceOf (handle, java_class_ref))
				throw new global::System.InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
						global::Android.Runtime.JNIEnv.GetClassNameFromInstance (handle),
						"com.alvirel.eumagent.runtime.CollectorChannelFactory"));
			return handle;
		}

		/// <summary>
		/// Clearing class_ref after the delete keeps a repeated Dispose from deleting the global
		/// reference twice.
		/// </summary>
		protected override void Dispose (bool disposing)
		{
			if (this.class_ref != IntPtr.Zero)
				global::Android.Runtime.JNIEnv.DeleteGlobalRef (this.class_ref);
			this.class_ref = IntPtr.Zero;
			base.Dispose (disposing);
		}

		/// <summary>
		/// The class handle from GetObjectClass is a frame-local reference. It is made global so
		/// later method lookups can use it, then the local copy is released.
		/// </summary>
		public ICollectorChannelFactoryInvoker (IntPtr handle, global::Android.Runtime.JniHandleOwnership transfer) : base (Validate (handle), transfer)
		{
			IntPtr local_ref0 = global::Android.Runtime.JNIEnv.GetObjectClass (((global::Java.Lang.Object) this).Handle);
			this.class_ref = global::Android.Runtime.JNIEnv.NewGlobalRef (local_ref0);
			global::Android.Runtime.JNIEnv.DeleteLocalRef (local_ref0);
		}

		static Delegate cb_newCollectorChannel;
#pragma warning disable 0169
		static Delegate GetNewCollectorChannelHandler ()
		{
			if (cb_newCollectorChannel == null)
				cb_newCollectorChannel = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_NewCollectorChannel);
			return cb_newCollectorChannel;
		}

		/// <summary>
		/// Forwards a Java call to the managed implementation and returns its channel as a local
		/// JNI handle, which the Java caller receives as the return value.
		/// </summary>
		static IntPtr n_NewCollectorChannel (IntPtr jnienv, IntPtr native__this)
		{
			global::AlviRel.Agent.Droid.Binding.ICollectorChannelFactory __this = global::Java.Lang.Object.GetObject<AlviRel.Agent.Droid.Binding.ICollectorChannelFactory> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.NewCollectorChannel ());
		}
#pragma warning restore 0169

		/// <summary>
		/// Method ID looked up once per instance from class_ref. Zero means it has not been looked
		/// up yet.
		/// </summary>
		IntPtr id_newCollectorChannel;
		public unsafe global::AlviRel.Agent.Droid.Binding.CollectorChannel NewCollectorChannel ()
		{
			if (id_newCollectorChannel == IntPtr.Zero)
				id_newCollectorChannel = JNIEnv.GetMethodID (class_ref, "newCollectorChannel", "()Lcom/alvirel/eumagent/runtime/CollectorChannel;");
			// TransferLocalRef gives the returned CollectorChannel wrapper ownership of the local
			// reference that Java returned.
			return global::Java.Lang.Object.GetObject<global::AlviRel.Agent.Droid.Binding.CollectorChannel> (JNIEnv.CallObjectMethod  (((global::Java.Lang.Object) this).Handle, id_newCollectorChannel), JniHandleOwnership.TransferLocalRef);
		}
		/// <summary>
		/// Ties the JNI name of CollectorChannelFactory to this invoker type. java_class_ref,
		/// JniPeerMembers and ThresholdType all come from it.
		/// </summary>
		internal static readonly JniPeerMembers _members = new JniPeerMembers ("com/alvirel/eumagent/runtime/CollectorChannelFactory", typeof (ICollectorChannelFactoryInvoker));
	}
}
#pragma warning restore 1591
