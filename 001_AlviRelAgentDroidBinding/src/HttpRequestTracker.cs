/*
 * Bridges a Java HTTP-request tracking interface to managed code, with calls in both directions.
 * Managed callers go through the public members: each lazily looks up a JNI method ID against the
 * object's concrete class, marshals its arguments into `JValue`s, calls Java, and wraps the
 * result. Java callers into a managed implementation come in through the static `n_*` functions,
 * which find the managed object and re-enter the same interface members. The `With*` methods
 * return a tracker, so they can be chained; `ReportDone` takes no result. Shared state is the
 * per-instance `class_ref` and method-ID cache, and the static delegate cache.
 */
using System;
using Android.Runtime;
using Java.Interop;

#pragma warning disable 1591

namespace AlviRel.Agent.Droid.Binding {
	// Metadata.xml XPath interface reference: path="/api/package[@name='com.alvirel.eumagent.runtime']/interface[@name='HttpRequestTracker']"
	[global::Android.Runtime.Register ("com/alvirel/eumagent/runtime/HttpRequestTracker", DoNotGenerateAcw=true)]
	internal class IHttpRequestTrackerInvoker : global::Java.Lang.Object, global::AlviRel.Agent.Droid.Binding.IHttpRequestTracker {

		/// <summary>
		/// Handle of the Java interface itself, taken from `_members`. Only `Validate` reads it, to
		/// check that a handle implements the interface before the wrapper is built.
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
		/// Unlike `java_class_ref`, this is the concrete runtime class of the wrapped object. The
		/// constructor fetches it and keeps it as a global reference.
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
		/// Wraps a raw handle as the interface type. `transfer` decides whether the wrapper takes
		/// over the reference or only borrows it.
		/// </summary>
		public static global::AlviRel.Agent.Droid.Binding.IHttpRequestTracker GetObject (IntPtr handle, global::Android.Runtime.JniHandleOwnership transfer)
		{
			return global::Java.Lang.Object.GetObject<IHttpRequestTracker> (handle, transfer);
		}
		/// <summary>
		/// Global reference to this object's runtime class. It is set in the constructor and
		/// released in `Dispose`. Every method-ID lookup below resolves against it, so IDs come
		/// from the concrete class rather than the interface.
		/// </summary>
		IntPtr class_ref;

		/// <summary>
		/// This runs inside the `base(...)` argument, so it executes before the object exists. A
		/// handle whose Java object does not implement the interface throws `InvalidCastException`
		/// naming the actual Java class. A valid handle passes through unchanged.
		/// </summary>
		static IntPtr Validate (IntPtr handle)
		{
			if (!global::Android.Runtime.JNIEnv.IsInstanceOf (handle, java_class_ref))
				throw new global::System.InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
						global::Android.Runtime.JNIEnv.GetClassNameFromInstance (handle),
						"com.alvirel.eumagent.runtime.HttpRequestTracker"));
			return handle;
		}

		/// <summary>
		/// Releases the class global reference at most once. Zeroing the field means a second
		/// `Dispose` skips the delete instead of freeing the reference twice. The base call then
		/// releases the instance handle itself.
		/// </summary>
		protected override void Dispose (bool disposing)
		{
			if (this.class_ref != IntPtr.Zero)
				global::Android.Runtime.JNIEnv.DeleteGlobalRef (this.class_ref);
			this.class_ref = IntPtr.Zero;
			base.Dispose (disposing);
		}

		/// <summary>
		/// `Handle` is only usable after the base constructor has run, so the class lookup has to
		/// happen in the body. `GetObjectClass` returns a local reference, which is only valid
		/// until the current native frame returns. It is therefore promoted to a global one, and
		/// the local copy is deleted right away so it does not pile up.
		/// </summary>
		public IHttpRequestTrackerInvoker (IntPtr handle, global::Android.Runtime.JniHandleOwnership transfer) : base (Validate (handle), transfer)
		{
			IntPtr local_ref0 = global::Android.Runtime.JNIEnv.GetObjectClass (((global::Java.Lang.Object) this).Handle);
			this.class_ref = global::Android.Runtime.JNIEnv.NewGlobalRef (local_ref0);
			global::Android.Runtime.JNIEnv.DeleteLocalRef (local_ref0);
		}

		/// <summary>
		/// One delegate shared by all instances, built the first time its handler is requested and
		/// reused after that.
		/// </summary>
		static Delegate cb_getError;
#pragma warning disable 0169
		/// <summary>
		/// Creates the delegate lazily. `JNINativeWrapper.CreateDelegate` wraps `n_GetError` so
		/// that Java can call it as a native method.
		/// </summary>
		static Delegate GetGetErrorHandler ()
		{
			if (cb_getError == null)
				cb_getError = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetError);
			return cb_getError;
		}

		/// <summary>
		/// Java-to-managed path. The `this` reference belongs to the JNI call, so it is borrowed
		/// with `DoNotTransfer`. The managed string goes back as a fresh local reference that Java
		/// owns once the call returns.
		/// </summary>
		static IntPtr n_GetError (IntPtr jnienv, IntPtr native__this)
		{
			global::AlviRel.Agent.Droid.Binding.IHttpRequestTracker __this = global::Java.Lang.Object.GetObject<AlviRel.Agent.Droid.Binding.IHttpRequestTracker> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.NewString (__this.Error);
		}
#pragma warning restore 0169

		/// <summary>
		/// Per-instance cache of the method ID; zero means it has not been looked up yet. The
		/// lookup cost is paid once per wrapper, not once per call.
		/// </summary>
		IntPtr id_getError;
		/// <summary>
		/// The descriptor `()Ljava/lang/String;` means no arguments and a `String` result. With
		/// `TransferLocalRef`, `GetString` converts the returned local reference and frees it.
		/// </summary>
		public string Error {
			get {
				if (id_getError == IntPtr.Zero)
					id_getError = JNIEnv.GetMethodID (class_ref, "getError", "()Ljava/lang/String;");
				return JNIEnv.GetString (JNIEnv.CallObjectMethod (((global::Java.Lang.Object) this).Handle, id_getError), JniHandleOwnership.TransferLocalRef);
			}
		}

		static Delegate cb_getException;
#pragma warning disable 0169
		static Delegate GetGetExceptionHandler ()
		{
			if (cb_getException == null)
				cb_getException = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetException);
			return cb_getException;
		}

		/// <summary>
		/// Wraps whatever `Exception` the managed implementation reports into a new local reference
		/// for Java to receive.
		/// </summary>
		static IntPtr n_GetException (IntPtr jnienv, IntPtr native__this)
		{
			global::AlviRel.Agent.Droid.Binding.IHttpRequestTracker __this = global::Java.Lang.Object.GetObject<AlviRel.Agent.Droid.Binding.IHttpRequestTracker> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.Exception);
		}
#pragma warning restore 0169

		IntPtr id_getException;
		/// <summary>
		/// The returned local reference is handed to the wrapper with `TransferLocalRef`. A Java
		/// null result comes back as managed null.
		/// </summary>
		public global::Java.Lang.Exception Exception {
			get {
				if (id_getException == IntPtr.Zero)
					id_getException = JNIEnv.GetMethodID (class_ref, "getException", "()Ljava/lang/Exception;");
				return global::Java.Lang.Object.GetObject<global::Java.Lang.Exception> (JNIEnv.CallObjectMethod (((global::Java.Lang.Object) this).Handle, id_getException), JniHandleOwnership.TransferLocalRef);
			}
		}

		static Delegate cb_getInstrumentationSource;
#pragma warning disable 0169
		static Delegate GetGetInstrumentationSourceHandler ()
		{
			if (cb_getInstrumentationSource == null)
				cb_getInstrumentationSource = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetInstrumentationSource);
			return cb_getInstrumentationSource;
		}

		/// <summary>
		/// Same borrowing and return rules as `n_GetError`, for the instrumentation-source string.
		/// </summary>
		static IntPtr n_GetInstrumentationSource (IntPtr jnienv, IntPtr native__this)
		{
			global::AlviRel.Agent.Droid.Binding.IHttpRequestTracker __this = global::Java.Lang.Object.GetObject<AlviRel.Agent.Droid.Binding.IHttpRequestTracker> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.NewString (__this.InstrumentationSource);
		}
#pragma warning restore 0169

		IntPtr id_getInstrumentationSource;
		/// <summary>
		/// Same lookup-call-convert pattern as `Error`, against `getInstrumentationSource`.
		/// </summary>
		public string InstrumentationSource {
			get {
				if (id_getInstrumentationSource == IntPtr.Zero)
					id_getInstrumentationSource = JNIEnv.GetMethodID (class_ref, "getInstrumentationSource", "()Ljava/lang/String;");
				return JNIEnv.GetString (JNIEnv.CallObjectMethod (((global::Java.Lang.Object) this).Handle, id_getInstrumentationSource), JniHandleOwnership.TransferLocalRef);
			}
		}

		static Delegate cb_getRequestContentLength;
#pragma warning disable 0169
		static Delegate GetGetRequestContentLengthHandler ()
		{
			if (cb_getRequestContentLength == null)
				cb_getRequestContentLength = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetRequestContentLength);
			return cb_getRequestContentLength;
		}

		/// <summary>
		/// The length is a boxed `Long` reference, not a primitive, so it crosses as a handle and
		/// can be null.
		/// </summary>
		static IntPtr n_GetRequestContentLength (IntPtr jnienv, IntPtr native__this)
		{
			global::AlviRel.Agent.Droid.Binding.IHttpRequestTracker __this = global::Java.Lang.Object.GetObject<AlviRel.Agent.Droid.Binding.IHttpRequestTracker> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.RequestContentLength);
		}
#pragma warning restore 0169

		IntPtr id_getRequestContentLength;
		/// <summary>
		/// The result is typed as `Java.Lang.Long` rather than `long`, so an absent length can come
		/// back as null instead of a number.
		/// </summary>
		public global::Java.Lang.Long RequestContentLength {
			get {
				if (id_getRequestContentLength == IntPtr.Zero)
					id_getRequestContentLength = JNIEnv.GetMethodID (class_ref, "getRequestContentLength", "()Ljava/lang/Long;");
				return global::Java.Lang.Object.GetObject<global::Java.Lang.Long> (JNIEnv.CallObjectMethod (((global::Java.Lang.Object) this).Handle, id_getRequestContentLength), JniHandleOwnership.TransferLocalRef);
			}
		}

		static Delegate cb_getRequestHeaderFields;
#pragma warning disable 0169
		static Delegate GetGetRequestHeaderFieldsHandler ()
		{
			if (cb_getRequestHeaderFields == null)
				cb_getRequestHeaderFields = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetRequestHeaderFields);
			return cb_getRequestHeaderFields;
		}

		/// <summary>
		/// Returns the managed implementation's map as a local JNI handle. The map stays a Java
		/// object and is not copied into a managed collection.
		/// </summary>
		static IntPtr n_GetRequestHeaderFields (IntPtr jnienv, IntPtr native__this)
		{
			global::AlviRel.Agent.Droid.Binding.IHttpRequestTracker __this = global::Java.Lang.Object.GetObject<AlviRel.Agent.Droid.Binding.IHttpRequestTracker> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.RequestHeaderFields);
		}
#pragma warning restore 0169

		IntPtr id_getRequestHeaderFields;
		/// <summary>
		/// Returns an `IMap` wrapper around the Java map. Reading its entries later goes back
		/// through JNI each time.
		/// </summary>
		public global::Java.Util.IMap RequestHeaderFields {
			get {
				if (id_getRequestHeaderFields == IntPtr.Zero)
					id_getRequestHeaderFields = JNIEnv.GetMethodID (class_ref, "getRequestHeaderFields", "()Ljava/util/Map;");
				return global::Java.Lang.Object.GetObject<global::Java.Util.IMap> (JNIEnv.CallObjectMethod (((global::Java.Lang.Object) this).Handle, id_getRequestHeaderFields), JniHandleOwnership.TransferLocalRef);
			}
		}

		static Delegate cb_getResponseCode;
#pragma warning disable 0169
		static Delegate GetGetResponseCodeHandler ()
		{
			if (cb_getResponseCode == null)
				cb_getResponseCode = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int>) n_GetResponseCode);
			return cb_getResponseCode;
		}

		/// <summary>
		/// A primitive `int` travels by value, so no JNI reference is created or returned here.
		/// </summary>
		static int n_GetResponseCode (IntPtr jnienv, IntPtr native__this)
		{
			global::AlviRel.Agent.Droid.Binding.IHttpRequestTracker __this = global::Java.Lang.Object.GetObject<AlviRel.Agent.Droid.Binding.IHttpRequestTracker> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.ResponseCode;
		}
#pragma warning restore 0169

		IntPtr id_getResponseCode;
		/// <summary>
		/// The descriptor `()I` selects `CallIntMethod`, whose value comes back directly with no
		/// reference to free. For example, a Java result of 404 arrives here as the `int` 404.
		/// </summary>
		public int ResponseCode {
			get {
				if (id_getResponseCode == IntPtr.Zero)
					id_getResponseCode = JNIEnv.GetMethodID (class_ref, "getResponseCode", "()I");
				return JNIEnv.CallIntMethod (((global::Java.Lang.Object) this).Handle, id_getResponseCode);
			}
		}

		static Delegate cb_getResponseContentLength;
#pragma warning disable 0169
		static Delegate GetGetResponseContentLengthHandler ()
		{
			if (cb_getResponseContentLength == null)
				cb_getResponseContentLength = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetResponseContentLength);
			return cb_getResponseContentLength;
		}

		/// <summary>
		/// Boxed response length, passed back as a local handle. It may be null, as with the
		/// request length.
		/// </summary>
		static IntPtr n_GetResponseContentLength (IntPtr jnienv, IntPtr native__this)
		{
			global::AlviRel.Agent.Droid.Binding.IHttpRequestTracker __this = global::Java.Lang.Object.GetObject<AlviRel.Agent.Droid.Binding.IHttpRequestTracker> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.ResponseContentLength);
		}
#pragma warning restore 0169

		IntPtr id_getResponseContentLength;
		/// <summary>
		/// Mirrors `RequestContentLength`, reading `getResponseContentLength`. Null means Java
		/// returned no value.
		/// </summary>
		public global::Java.Lang.Long ResponseContentLength {
			get {
				if (id_getResponseContentLength == IntPtr.Zero)
					id_getResponseContentLength = JNIEnv.GetMethodID (class_ref, "getResponseContentLength", "()Ljava/lang/Long;");
				return global::Java.Lang.Object.GetObject<global::Java.Lang.Long> (JNIEnv.CallObjectMethod (((global::Java.Lang.Object) this).Handle, id_getResponseContentLength), JniHandleOwnership.TransferLocalRef);
			}
		}

		static Delegate cb_getResponseHeaderFields;
#pragma warning disable 0169
		static Delegate GetGetResponseHeaderFieldsHandler ()
		{
			if (cb_getResponseHeaderFields == null)
				cb_getResponseHeaderFields = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetResponseHeaderFields);
			return cb_getResponseHeaderFields;
		}

		static IntPtr n_GetResponseHeaderFields (IntPtr jnienv, IntPtr native__this)
		{
			global::AlviRel.Agent.Droid.Binding.IHttpRequestTracker __this = global::Java.Lang.Object.GetObject<AlviRel.Agent.Droid.Binding.IHttpRequestTracker> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.ResponseHeaderFields);
		}
#pragma warning restore 0169

		IntPtr id_getResponseHeaderFields;
		/// <summary>
		/// Mirrors `RequestHeaderFields`, reading the response map through
		/// `getResponseHeaderFields`.
		/// </summary>
		public global::Java.Util.IMap ResponseHeaderFields {
			get {
				if (id_getResponseHeaderFields == IntPtr.Zero)
					id_getResponseHeaderFields = JNIEnv.GetMethodID (class_ref, "getResponseHeaderFields", "()Ljava/util/Map;");
				return global::Java.Lang.Object.GetObject<global::Java.Util.IMap> (JNIEnv.CallObjectMethod (((global::Java.Lang.Object) this).Handle, id_getResponseHeaderFields), JniHandleOwnership.TransferLocalRef);
			}
		}

		static Delegate cb_getThrowable;
#pragma warning disable 0169
		static Delegate GetGetThrowableHandler ()
		{
			if (cb_getThrowable == null)
				cb_getThrowable = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetThrowable);
			return cb_getThrowable;
		}

		/// <summary>
		/// Hands the managed implementation's `Throwable` back to Java as a new local reference.
		/// </summary>
		static IntPtr n_GetThrowable (IntPtr jnienv, IntPtr native__this)
		{
			global::AlviRel.Agent.Droid.Binding.IHttpRequestTracker __this = global::Java.Lang.Object.GetObject<AlviRel.Agent.Droid.Binding.IHttpRequestTracker> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.Throwable);
		}
#pragma warning restore 0169

		IntPtr id_getThrowable;
		/// <summary>
		/// The descriptor's return type is `java.lang.Throwable`, which is wider than the
		/// `Exception` property above. Each property calls its own Java getter.
		/// </summary>
		public global::Java.Lang.Throwable Throwable {
			get {
				if (id_getThrowable == IntPtr.Zero)
					id_getThrowable = JNIEnv.GetMethodID (class_ref, "getThrowable", "()Ljava/lang/Throwable;");
				return global::Java.Lang.Object.GetObject<global::Java.Lang.Throwable> (JNIEnv.CallObjectMethod (((global::Java.Lang.Object) this).Handle, id_getThrowable), JniHandleOwnership.TransferLocalRef);
			}
		}

		static Delegate cb_getURL;
#pragma warning disable 0169
		static Delegate GetGetURLHandler ()
		{
			if (cb_getURL == null)
				cb_getURL = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetURL);
			return cb_getURL;
		}

		static IntPtr n_GetURL (IntPtr jnienv, IntPtr native__this)
		{
			global::AlviRel.Agent.Droid.Binding.IHttpRequestTracker __this = global::Java.Lang.Object.GetObject<AlviRel.Agent.Droid.Binding.IHttpRequestTracker> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The managed `URL` is a Java peer, so its handle is what goes back to Java.
			return JNIEnv.ToLocalJniHandle (__this.URL);
		}
#pragma warning restore 0169

		IntPtr id_getURL;
		/// <summary>
		/// Wraps the returned `java.net.URL` reference and takes over the local reference it came
		/// in.
		/// </summary>
		public global::Java.Net.URL URL {
			get {
				if (id_getURL == IntPtr.Zero)
					id_getURL = JNIEnv.GetMethodID (class_ref, "getURL", "()Ljava/net/URL;");
				return global::Java.Lang.Object.GetObject<global::Java.Net.URL> (JNIEnv.CallObjectMethod (((global::Java.Lang.Object) this).Handle, id_getURL), JniHandleOwnership.TransferLocalRef);
			}
		}

		static Delegate cb_reportDone;
#pragma warning disable 0169
		/// <summary>
		/// The delegate is an `Action` because the Java method returns void.
		/// </summary>
		static Delegate GetReportDoneHandler ()
		{
			if (cb_reportDone == null)
				cb_reportDone = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_ReportDone);
			return cb_reportDone;
		}

		/// <summary>
		/// Finds the managed object and forwards the call. Nothing is returned, so no reference is
		/// created.
		/// </summary>
		static void n_ReportDone (IntPtr jnienv, IntPtr native__this)
		{
			global::Java.Lang.Object.GetObject<AlviRel.Agent.Droid.Binding.IHttpRequestTracker> (jnienv, native__this, JniHandleOwnership.DoNotTransfer).ReportDone ();
		}
#pragma warning restore 0169

		IntPtr id_reportDone;
		/// <summary>
		/// The descriptor `()V` means no arguments and no result. `CallVoidMethod` therefore needs
		/// no argument block.
		/// </summary>
		public void ReportDone ()
		{
			if (id_reportDone == IntPtr.Zero)
				id_reportDone = JNIEnv.GetMethodID (class_ref, "reportDone", "()V");
			JNIEnv.CallVoidMethod (((global::Java.Lang.Object) this).Handle, id_reportDone);
		}

		static Delegate cb_setStartTime_J;
#pragma warning disable 0169
		static Delegate GetSetStartTime_JHandler ()
		{
			if (cb_setStartTime_J == null)
				cb_setStartTime_J = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, long>) n_SetStartTime_J);
			return cb_setStartTime_J;
		}

		/// <summary>
		/// The Java `long` arrives as a managed `long` value and is forwarded unchanged.
		/// </summary>
		static void n_SetStartTime_J (IntPtr jnienv, IntPtr native__this, long p0)
		{
			global::Java.Lang.Object.GetObject<AlviRel.Agent.Droid.Binding.IHttpRequestTracker> (jnienv, native__this, JniHandleOwnership.DoNotTransfer).SetStartTime (p0);
		}
#pragma warning restore 0169

		IntPtr id_setStartTime_J;
		/// <summary>
		/// In the descriptor `(J)V`, `J` is the JNI code for `long`: one `long` argument and a void
		/// result.
		/// </summary>
		public unsafe void SetStartTime (long p0)
		{
			if (id_setStartTime_J == IntPtr.Zero)
				id_setStartTime_J = JNIEnv.GetMethodID (class_ref, "setStartTime", "(J)V");
			// Room for exactly one argument on the stack. It lives only for this call and needs no
			// heap allocation or cleanup.
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0);
			JNIEnv.CallVoidMethod (((global::Java.Lang.Object) this).Handle, id_setStartTime_J, __args);
		}

		static Delegate cb_withError_Ljava_lang_String_;
#pragma warning disable 0169
		static Delegate GetWithError_Ljava_lang_String_Handler ()
		{
			if (cb_withError_Ljava_lang_String_ == null)
				cb_withError_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_WithError_Ljava_lang_String_);
			return cb_withError_Ljava_lang_String_;
		}

		/// <summary>
		/// The incoming Java string is borrowed with `DoNotTransfer` because the JNI call owns it.
		/// The returned tracker goes back as a new local reference.
		/// </summary>
		static IntPtr n_WithError_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::AlviRel.Agent.Droid.Binding.IHttpRequestTracker __this = global::Java.Lang.Object.GetObject<AlviRel.Agent.Droid.Binding.IHttpRequestTracker> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.WithError (p0));
		}
#pragma warning restore 0169

		IntPtr id_withError_Ljava_lang_String_;
		/// <summary>
		/// The string argument needs its own Java reference, so the order matters. The reference is
		/// created, used by the call, and deleted only after `CallObjectMethod` returns and the
		/// result is wrapped. Deleting it earlier would pass a dead reference.
		/// </summary>
		public unsafe global::AlviRel.Agent.Droid.Binding.IHttpRequestTracker WithError (string p0)
		{
			if (id_withError_Ljava_lang_String_ == IntPtr.Zero)
				id_withError_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "withError", "(Ljava/lang/String;)Lcom/alvirel/eumagent/runtime/HttpRequestTracker;");
			IntPtr native_p0 = JNIEnv.NewString (p0);
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (native_p0);
			// The tracker Java returns is wrapped and returned, so calls can be chained on
			// whatever instance Java gives back.
			global::AlviRel.Agent.Droid.Binding.IHttpRequestTracker __ret = global::Java.Lang.Object.GetObject<global::AlviRel.Agent.Droid.Binding.IHttpRequestTracker> (JNIEnv.CallObjectMethod (((global::Java.Lang.Object) this).Handle, id_withError_Ljava_lang_String_, __args), JniHandleOwnership.TransferLocalRef);
			// Frees the local reference made by `NewString`. Without this, each call would hold
			// one more reference until the native frame ends.
			JNIEnv.DeleteLocalRef (native_p0);
			return __ret;
		}

		static Delegate cb_withInstrumentationSource_Ljava_lang_String_;
#pragma warning disable 0169
		static Delegate GetWithInstrumentationSource_Ljava_lang_String_Handler ()
		{
			if (cb_withInstrumentationSource_Ljava_lang_String_ == null)
				cb_withInstrumentationSource_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_WithInstrumentationSource_Ljava_lang_String_);
			return cb_withInstrumentationSource_Ljava_lang_String_;
		}

		/// <summary>
		/// Same shape as `n_WithError_Ljava_lang_String_`, forwarding to
		/// `WithInstrumentationSource`.
		/// </summary>
		static IntPtr n_WithInstrumentationSource_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::AlviRel.Agent.Droid.Binding.IHttpRequestTracker __this = global::Java.Lang.Object.GetObject<AlviRel.Agent.Droid.Binding.IHttpRequestTracker> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.WithInstrumentationSource (p0));
		}
#pragma warning restore 0169

		IntPtr id_withInstrumentationSource_Ljava_lang_String_;
		/// <summary>
		/// Same string lifecycle as `WithError`: create the string reference, call Java, wrap the
		/// result, then delete the string reference.
		/// </summary>
		public unsafe global::AlviRel.Agent.Droid.Binding.IHttpRequestTracker WithInstrumentationSource (string p0)
		{
			if (id_withInstrumentationSource_Ljava_lang_String_ == IntPtr.Zero)
				id_withInstrumentationSource_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "withInstrumentationSource", "(Ljava/lang/String;)Lcom/alvirel/eumagent/runtime/HttpRequestTracker;");
			IntPtr native_p0 = JNIEnv.NewString (p0);
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (native_p0);
			global::AlviRel.Agent.Droid.Binding.IHttpRequestTracker __ret = global::Java.Lang.Object.GetObject<global::AlviRel.Agent.Droid.Binding.IHttpRequestTracker> (JNIEnv.CallObjectMethod (((global::Java.Lang.Object) this).Handle, id_withInstrumentationSource_Ljava_lang_String_, __args), JniHandleOwnership.TransferLocalRef);
			JNIEnv.DeleteLocalRef (native_p0);
			return __ret;
		}

		static Delegate cb_withRequestContentLength_Ljava_lang_Long_;
#pragma warning disable 0169
		static Delegate GetWithRequestContentLength_Ljava_lang_Long_Handler ()
		{
			if (cb_withRequestContentLength_Ljava_lang_Long_ == null)
				cb_withRequestContentLength_Ljava_lang_Long_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_WithRequestContentLength_Ljava_lang_Long_);
			return cb_withRequestContentLength_Ljava_lang_Long_;
		}

		/// <summary>
		/// The incoming `Long` is wrapped as a borrowed reference. A Java null becomes managed null
		/// before it reaches `WithRequestContentLength`.
		/// </summary>
		static IntPtr n_WithRequestContentLength_Ljava_lang_Long_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::AlviRel.Agent.Droid.Binding.IHttpRequestTracker __this = global::Java.Lang.Object.GetObject<AlviRel.Agent.Droid.Binding.IHttpRequestTracker> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Java.Lang.Long p0 = global::Java.Lang.Object.GetObject<global::Java.Lang.Long> (native_p0, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.WithRequestContentLength (p0));
		}
#pragma warning restore 0169

		IntPtr id_withRequestContentLength_Ljava_lang_Long_;
		/// <summary>
		/// Object arguments are not copied into new Java references; the existing handle is passed
		/// directly. That is why, unlike the string methods, nothing is deleted afterward.
		/// </summary>
		public unsafe global::AlviRel.Agent.Droid.Binding.IHttpRequestTracker WithRequestContentLength (global::Java.Lang.Long p0)
		{
			if (id_withRequestContentLength_Ljava_lang_Long_ == IntPtr.Zero)
				id_withRequestContentLength_Ljava_lang_Long_ = JNIEnv.GetMethodID (class_ref, "withRequestContentLength", "(Ljava/lang/Long;)Lcom/alvirel/eumagent/runtime/HttpRequestTracker;");
			JValue* __args = stackalloc JValue [1];
			// A null `Long` is sent as `IntPtr.Zero`, which Java sees as null.
			__args [0] = new JValue (p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
			return global::Java.Lang.Object.GetObject<global::AlviRel.Agent.Droid.Binding.IHttpRequestTracker> (JNIEnv.CallObjectMethod (((global::Java.Lang.Object) this).Handle, id_withRequestContentLength_Ljava_lang_Long_, __args), JniHandleOwnership.TransferLocalRef);
		}

		static Delegate cb_withRequestHeaderFields_Ljava_util_Map_;
#pragma warning disable 0169
		static Delegate GetWithRequestHeaderFields_Ljava_util_Map_Handler ()
		{
			if (cb_withRequestHeaderFields_Ljava_util_Map_ == null)
				cb_withRequestHeaderFields_Ljava_util_Map_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_WithRequestHeaderFields_Ljava_util_Map_);
			return cb_withRequestHeaderFields_Ljava_util_Map_;
		}

		static IntPtr n_WithRequestHeaderFields_Ljava_util_Map_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::AlviRel.Agent.Droid.Binding.IHttpRequestTracker __this = global::Java.Lang.Object.GetObject<AlviRel.Agent.Droid.Binding.IHttpRequestTracker> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The incoming Java map is wrapped as `IMap` without taking ownership of the caller's
			// reference.
			global::Java.Util.IMap p0 = global::Java.Lang.Object.GetObject<global::Java.Util.IMap> (native_p0, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.WithRequestHeaderFields (p0));
		}
#pragma warning restore 0169

		IntPtr id_withRequestHeaderFields_Ljava_util_Map_;
		/// <summary>
		/// Sending a map only borrows the wrapper's handle, so there is nothing to delete after the
		/// call.
		/// </summary>
		public unsafe global::AlviRel.Agent.Droid.Binding.IHttpRequestTracker WithRequestHeaderFields (global::Java.Util.IMap p0)
		{
			if (id_withRequestHeaderFields_Ljava_util_Map_ == IntPtr.Zero)
				id_withRequestHeaderFields_Ljava_util_Map_ = JNIEnv.GetMethodID (class_ref, "withRequestHeaderFields", "(Ljava/util/Map;)Lcom/alvirel/eumagent/runtime/HttpRequestTracker;");
			JValue* __args = stackalloc JValue [1];
			// The cast to `Java.Lang.Object` is what gives access to `Handle`. An `IMap`
			// implementation not derived from it makes this cast throw `InvalidCastException`.
			__args [0] = new JValue (p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
			return global::Java.Lang.Object.GetObject<global::AlviRel.Agent.Droid.Binding.IHttpRequestTracker> (JNIEnv.CallObjectMethod (((global::Java.Lang.Object) this).Handle, id_withRequestHeaderFields_Ljava_util_Map_, __args), JniHandleOwnership.TransferLocalRef);
		}

		static Delegate cb_withResponseCode_I;
#pragma warning disable 0169
		static Delegate GetWithResponseCode_IHandler ()
		{
			if (cb_withResponseCode_I == null)
				cb_withResponseCode_I = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int, IntPtr>) n_WithResponseCode_I);
			return cb_withResponseCode_I;
		}

		/// <summary>
		/// The status code arrives as a plain `int` and is forwarded by value.
		/// </summary>
		static IntPtr n_WithResponseCode_I (IntPtr jnienv, IntPtr native__this, int p0)
		{
			global::AlviRel.Agent.Droid.Binding.IHttpRequestTracker __this = global::Java.Lang.Object.GetObject<AlviRel.Agent.Droid.Binding.IHttpRequestTracker> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.WithResponseCode (p0));
		}
#pragma warning restore 0169

		IntPtr id_withResponseCode_I;
		/// <summary>
		/// The descriptor `(I)L...HttpRequestTracker;` takes one `int` and returns a tracker. The
		/// `int` goes into the `JValue` directly, with no reference to manage.
		/// </summary>
		public unsafe global::AlviRel.Agent.Droid.Binding.IHttpRequestTracker WithResponseCode (int p0)
		{
			if (id_withResponseCode_I == IntPtr.Zero)
				id_withResponseCode_I = JNIEnv.GetMethodID (class_ref, "withResponseCode", "(I)Lcom/alvirel/eumagent/runtime/HttpRequestTracker;");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0);
			return global::Java.Lang.Object.GetObject<global::AlviRel.Agent.Droid.Binding.IHttpRequestTracker> (JNIEnv.CallObjectMethod (((global::Java.Lang.Object) this).Handle, id_withResponseCode_I, __args), JniHandleOwnership.TransferLocalRef);
		}

		static Delegate cb_withResponseContentLength_Ljava_lang_Long_;
#pragma warning disable 0169
		static Delegate GetWithResponseContentLength_Ljava_lang_Long_Handler ()
		{
			if (cb_withResponseContentLength_Ljava_lang_Long_ == null)
				cb_withResponseContentLength_Ljava_lang_Long_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_WithResponseContentLength_Ljava_lang_Long_);
			return cb_withResponseContentLength_Ljava_lang_Long_;
		}

		static IntPtr n_WithResponseContentLength_Ljava_lang_Long_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::AlviRel.Agent.Droid.Binding.IHttpRequestTracker __this = global::Java.Lang.Object.GetObject<AlviRel.Agent.Droid.Binding.IHttpRequestTracker> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Java.Lang.Long p0 = global::Java.Lang.Object.GetObject<global::Java.Lang.Long> (native_p0, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.WithResponseContentLength (p0));
		}
#pragma warning restore 0169

		IntPtr id_withResponseContentLength_Ljava_lang_Long_;
		/// <summary>
		/// Same borrowed-handle rule as `WithRequestContentLength`, applied to the response length.
		/// </summary>
		public unsafe global::AlviRel.Agent.Droid.Binding.IHttpRequestTracker WithResponseContentLength (global::Java.Lang.Long p0)
		{
			if (id_withResponseContentLength_Ljava_lang_Long_ == IntPtr.Zero)
				id_withResponseContentLength_Ljava_lang_Long_ = JNIEnv.GetMethodID (class_ref, "withResponseContentLength", "(Ljava/lang/Long;)Lcom/alvirel/eumagent/runtime/HttpRequestTracker;");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
			return global::Java.Lang.Object.GetObject<global::AlviRel.Agent.Droid.Binding.IHttpRequestTracker> (JNIEnv.CallObjectMethod (((global::Java.Lang.Object) this).Handle, id_withResponseContentLength_Ljava_lang_Long_, __args), JniHandleOwnership.TransferLocalRef);
		}

		static Delegate cb_withResponseHeaderFields_Ljava_util_Map_;
#pragma warning disable 0169
		static Delegate GetWithResponseHeaderFields_Ljava_util_Map_Handler ()
		{
			if (cb_withResponseHeaderFields_Ljava_util_Map_ == null)
				cb_withResponseHeaderFields_Ljava_util_Map_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_WithResponseHeaderFields_Ljava_util_Map_);
			return cb_withResponseHeaderFields_Ljava_util_Map_;
		}

		static IntPtr n_WithResponseHeaderFields_Ljava_util_Map_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::AlviRel.Agent.Droid.Binding.IHttpRequestTracker __this = global::Java.Lang.Object.GetObject<AlviRel.Agent.Droid.Binding.IHttpRequestTracker> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Java.Util.IMap p0 = global::Java.Lang.Object.GetObject<global::Java.Util.IMap> (native_p0, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.WithResponseHeaderFields (p0));
		}
#pragma warning restore 0169

		IntPtr id_withResponseHeaderFields_Ljava_util_Map_;
		/// <summary>
		/// Same borrowed-handle rule as `WithRequestHeaderFields`, applied to the response header
		/// map.
		/// </summary>
		public unsafe global::AlviRel.Agent.Droid.Binding.IHttpRequestTracker WithResponseHeaderFields (global::Java.Util.IMap p0)
		{
			if (id_withResponseHeaderFields_Ljava_util_Map_ == IntPtr.Zero)
				id_withResponseHeaderFields_Ljava_util_Map_ = JNIEnv.GetMethodID (class_ref, "withResponseHeaderFields", "(Ljava/util/Map;)Lcom/alvirel/eumagent/runtime/HttpRequestTracker;");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
			return global::Java.Lang.Object.GetObject<global::AlviRel.Agent.Droid.Binding.IHttpRequestTracker> (JNIEnv.CallObjectMethod (((global::Java.Lang.Object) this).Handle, id_withResponseHeaderFields_Ljava_util_Map_, __args), JniHandleOwnership.TransferLocalRef);
		}

		static Delegate cb_withStatusLine_Ljava_lang_String_;
#pragma warning disable 0169
		static Delegate GetWithStatusLine_Ljava_lang_String_Handler ()
		{
			if (cb_withStatusLine_Ljava_lang_String_ == null)
				cb_withStatusLine_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_WithStatusLine_Ljava_lang_String_);
			return cb_withStatusLine_Ljava_lang_String_;
		}

		/// <summary>
		/// Converts the borrowed status-line string and forwards it to `WithStatusLine`.
		/// </summary>
		static IntPtr n_WithStatusLine_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::AlviRel.Agent.Droid.Binding.IHttpRequestTracker __this = global::Java.Lang.Object.GetObject<AlviRel.Agent.Droid.Binding.IHttpRequestTracker> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.WithStatusLine (p0));
		}
#pragma warning restore 0169

		IntPtr id_withStatusLine_Ljava_lang_String_;
		/// <summary>
		/// Follows the `WithError` lifecycle: one string reference is created before the call and
		/// deleted after the result is wrapped.
		/// </summary>
		public unsafe global::AlviRel.Agent.Droid.Binding.IHttpRequestTracker WithStatusLine (string p0)
		{
			if (id_withStatusLine_Ljava_lang_String_ == IntPtr.Zero)
				id_withStatusLine_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "withStatusLine", "(Ljava/lang/String;)Lcom/alvirel/eumagent/runtime/HttpRequestTracker;");
			IntPtr native_p0 = JNIEnv.NewString (p0);
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (native_p0);
			global::AlviRel.Agent.Droid.Binding.IHttpRequestTracker __ret = global::Java.Lang.Object.GetObject<global::AlviRel.Agent.Droid.Binding.IHttpRequestTracker> (JNIEnv.CallObjectMethod (((global::Java.Lang.Object) this).Handle, id_withStatusLine_Ljava_lang_String_, __args), JniHandleOwnership.TransferLocalRef);
			JNIEnv.DeleteLocalRef (native_p0);
			return __ret;
		}

		static Delegate cb_withThrowable_Ljava_lang_Throwable_;
#pragma warning disable 0169
		static Delegate GetWithThrowable_Ljava_lang_Throwable_Handler ()
		{
			if (cb_withThrowable_Ljava_lang_Throwable_ == null)
				cb_withThrowable_Ljava_lang_Throwable_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_WithThrowable_Ljava_lang_Throwable_);
			return cb_withThrowable_Ljava_lang_Throwable_;
		}

		/// <summary>
		/// The throwable argument is wrapped as `Java.Lang.Throwable` from a borrowed reference.
		/// </summary>
		static IntPtr n_WithThrowable_Ljava_lang_Throwable_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::AlviRel.Agent.Droid.Binding.IHttpRequestTracker __this = global::Java.Lang.Object.GetObject<AlviRel.Agent.Droid.Binding.IHttpRequestTracker> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Java.Lang.Throwable p0 = global::Java.Lang.Object.GetObject<global::Java.Lang.Throwable> (native_p0, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.WithThrowable (p0));
		}
#pragma warning restore 0169

		IntPtr id_withThrowable_Ljava_lang_Throwable_;
		/// <summary>
		/// Passes an existing `Throwable`'s handle without creating a new reference. A null
		/// argument is sent to Java as null.
		/// </summary>
		public unsafe global::AlviRel.Agent.Droid.Binding.IHttpRequestTracker WithThrowable (global::Java.Lang.Throwable p0)
		{
			if (id_withThrowable_Ljava_lang_Throwable_ == IntPtr.Zero)
				id_withThrowable_Ljava_lang_Throwable_ = JNIEnv.GetMethodID (class_ref, "withThrowable", "(Ljava/lang/Throwable;)Lcom/alvirel/eumagent/runtime/HttpRequestTracker;");
			JValue* __args = stackalloc JValue [1];
			// Here the cast goes to `Java.Lang.Throwable` rather than `Java.Lang.Object`.
			// `Java.Lang.Throwable` derives from `System.Exception`, not from `Java.Lang.Object`,
			// so it exposes `Handle` through its own type.
			__args [0] = new JValue (p0 == null ? IntPtr.Zero : ((global::Java.Lang.Throwable) p0).Handle);
			return global::Java.Lang.Object.GetObject<global::AlviRel.Agent.Droid.Binding.IHttpRequestTracker> (JNIEnv.CallObjectMethod (((global::Java.Lang.Object) this).Handle, id_withThrowable_Ljava_lang_Throwable_, __args), JniHandleOwnership.TransferLocalRef);
		}

		static Delegate cb_withURL_Ljava_net_URL_;
#pragma warning disable 0169
		static Delegate GetWithURL_Ljava_net_URL_Handler ()
		{
			if (cb_withURL_Ljava_net_URL_ == null)
				cb_withURL_Ljava_net_URL_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_WithURL_Ljava_net_URL_);
			return cb_withURL_Ljava_net_URL_;
		}

		static IntPtr n_WithURL_Ljava_net_URL_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::AlviRel.Agent.Droid.Binding.IHttpRequestTracker __this = global::Java.Lang.Object.GetObject<AlviRel.Agent.Droid.Binding.IHttpRequestTracker> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Java.Net.URL p0 = global::Java.Lang.Object.GetObject<global::Java.Net.URL> (native_p0, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.WithURL (p0));
		}
#pragma warning restore 0169

		IntPtr id_withURL_Ljava_net_URL_;
		/// <summary>
		/// Sends the `URL`'s own handle, or a Java null when `p0` is null. Nothing is created, so
		/// nothing is freed.
		/// </summary>
		public unsafe global::AlviRel.Agent.Droid.Binding.IHttpRequestTracker WithURL (global::Java.Net.URL p0)
		{
			if (id_withURL_Ljava_net_URL_ == IntPtr.Zero)
				id_withURL_Ljava_net_URL_ = JNIEnv.GetMethodID (class_ref, "withURL", "(Ljava/net/URL;)Lcom/alvirel/eumagent/runtime/HttpRequestTracker;");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
			return global::Java.Lang.Object.GetObject<global::AlviRel.Agent.Droid.Binding.IHttpRequestTracker> (JNIEnv.CallObjectMethod (((global::Java.Lang.Object) this).Handle, id_withURL_Ljava_net_URL_, __args), JniHandleOwnership.TransferLocalRef);
		}

		static Delegate cb_withUserData_Ljava_lang_String_Ljava_lang_String_;
#pragma warning disable 0169
		static Delegate GetWithUserData_Ljava_lang_String_Ljava_lang_String_Handler ()
		{
			if (cb_withUserData_Ljava_lang_String_Ljava_lang_String_ == null)
				cb_withUserData_Ljava_lang_String_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr, IntPtr>) n_WithUserData_Ljava_lang_String_Ljava_lang_String_);
			return cb_withUserData_Ljava_lang_String_Ljava_lang_String_;
		}

		/// <summary>
		/// Both strings are borrowed from the Java caller and converted before forwarding.
		/// </summary>
		static IntPtr n_WithUserData_Ljava_lang_String_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
		{
			global::AlviRel.Agent.Droid.Binding.IHttpRequestTracker __this = global::Java.Lang.Object.GetObject<AlviRel.Agent.Droid.Binding.IHttpRequestTracker> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			string p1 = JNIEnv.GetString (native_p1, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.WithUserData (p0, p1));
		}
#pragma warning restore 0169

		IntPtr id_withUserData_Ljava_lang_String_Ljava_lang_String_;
		/// <summary>
		/// The descriptor takes two `String`s and returns a tracker. Each string gets its own new
		/// local reference.
		/// </summary>
		public unsafe global::AlviRel.Agent.Droid.Binding.IHttpRequestTracker WithUserData (string p0, string p1)
		{
			if (id_withUserData_Ljava_lang_String_Ljava_lang_String_ == IntPtr.Zero)
				id_withUserData_Ljava_lang_String_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "withUserData", "(Ljava/lang/String;Ljava/lang/String;)Lcom/alvirel/eumagent/runtime/HttpRequestTracker;");
			IntPtr native_p0 = JNIEnv.NewString (p0);
			IntPtr native_p1 = JNIEnv.NewString (p1);
			// Two argument slots, in the order the descriptor lists them: `p0` first, then `p1`.
			JValue* __args = stackalloc JValue [2];
			__args [0] = new JValue (native_p0);
			__args [1] = new JValue (native_p1);
			global::AlviRel.Agent.Droid.Binding.IHttpRequestTracker __ret = global::Java.Lang.Object.GetObject<global::AlviRel.Agent.Droid.Binding.IHttpRequestTracker> (JNIEnv.CallObjectMethod (((global::Java.Lang.Object) this).Handle, id_withUserData_Ljava_lang_String_Ljava_lang_String_, __args), JniHandleOwnership.TransferLocalRef);
			// Every string reference created above is deleted here: two created, two deleted.
			// Removing either delete leaves a reference alive until the native frame ends.
			JNIEnv.DeleteLocalRef (native_p0);
			JNIEnv.DeleteLocalRef (native_p1);
			return __ret;
		}

		static Delegate cb_withUserDataBoolean_Ljava_lang_String_Ljava_lang_Boolean_;
#pragma warning disable 0169
		static Delegate GetWithUserDataBoolean_Ljava_lang_String_Ljava_lang_Boolean_Handler ()
		{
			if (cb_withUserDataBoolean_Ljava_lang_String_Ljava_lang_Boolean_ == null)
				cb_withUserDataBoolean_Ljava_lang_String_Ljava_lang_Boolean_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr, IntPtr>) n_WithUserDataBoolean_Ljava_lang_String_Ljava_lang_Boolean_);
			return cb_withUserDataBoolean_Ljava_lang_String_Ljava_lang_Boolean_;
		}

		/// <summary>
		/// The name is a borrowed string. The `Boolean` value is wrapped as a `Java.Lang.Boolean`
		/// and may be null.
		/// </summary>
		static IntPtr n_WithUserDataBoolean_Ljava_lang_String_Ljava_lang_Boolean_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
		{
			global::AlviRel.Agent.Droid.Binding.IHttpRequestTracker __this = global::Java.Lang.Object.GetObject<AlviRel.Agent.Droid.Binding.IHttpRequestTracker> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			global::Java.Lang.Boolean p1 = global::Java.Lang.Object.GetObject<global::Java.Lang.Boolean> (native_p1, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.WithUserDataBoolean (p0, p1));
		}
#pragma warning restore 0169

		IntPtr id_withUserDataBoolean_Ljava_lang_String_Ljava_lang_Boolean_;
		/// <summary>
		/// Mixed arguments: only the string needs a new local reference. The `Boolean` borrows its
		/// existing handle, so the method deletes exactly one reference afterward.
		/// </summary>
		public unsafe global::AlviRel.Agent.Droid.Binding.IHttpRequestTracker WithUserDataBoolean (string p0, global::Java.Lang.Boolean p1)
		{
			if (id_withUserDataBoolean_Ljava_lang_String_Ljava_lang_Boolean_ == IntPtr.Zero)
				id_withUserDataBoolean_Ljava_lang_String_Ljava_lang_Boolean_ = JNIEnv.GetMethodID (class_ref, "withUserDataBoolean", "(Ljava/lang/String;Ljava/lang/Boolean;)Lcom/alvirel/eumagent/runtime/HttpRequestTracker;");
			IntPtr native_p0 = JNIEnv.NewString (p0);
			JValue* __args = stackalloc JValue [2];
			__args [0] = new JValue (native_p0);
			// A null `Boolean` is sent as Java null, not as `false`.
			__args [1] = new JValue (p1 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p1).Handle);
			global::AlviRel.Agent.Droid.Binding.IHttpRequestTracker __ret = global::Java.Lang.Object.GetObject<global::AlviRel.Agent.Droid.Binding.IHttpRequestTracker> (JNIEnv.CallObjectMethod (((global::Java.Lang.Object) this).Handle, id_withUserDataBoolean_Ljava_lang_String_Ljava_lang_Boolean_, __args), JniHandleOwnership.TransferLocalRef);
			JNIEnv.DeleteLocalRef (native_p0);
			return __ret;
		}

		static Delegate cb_withUserDataDate_Ljava_lang_String_Ljava_util_Date_;
#pragma warning disable 0169
		static Delegate GetWithUserDataDate_Ljava_lang_String_Ljava_util_Date_Handler ()
		{
			if (cb_withUserDataDate_Ljava_lang_String_Ljava_util_Date_ == null)
				cb_withUserDataDate_Ljava_lang_String_Ljava_util_Date_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr, IntPtr>) n_WithUserDataDate_Ljava_lang_String_Ljava_util_Date_);
			return cb_withUserDataDate_Ljava_lang_String_Ljava_util_Date_;
		}

		/// <summary>
		/// Same pattern as the `Boolean` variant, wrapping a `java.util.Date` as the value.
		/// </summary>
		static IntPtr n_WithUserDataDate_Ljava_lang_String_Ljava_util_Date_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
		{
			global::AlviRel.Agent.Droid.Binding.IHttpRequestTracker __this = global::Java.Lang.Object.GetObject<AlviRel.Agent.Droid.Binding.IHttpRequestTracker> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			global::Java.Util.Date p1 = global::Java.Lang.Object.GetObject<global::Java.Util.Date> (native_p1, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.WithUserDataDate (p0, p1));
		}
#pragma warning restore 0169

		IntPtr id_withUserDataDate_Ljava_lang_String_Ljava_util_Date_;
		/// <summary>
		/// One created reference for the name and one borrowed handle for the `Date`, so exactly
		/// one delete follows the call.
		/// </summary>
		public unsafe global::AlviRel.Agent.Droid.Binding.IHttpRequestTracker WithUserDataDate (string p0, global::Java.Util.Date p1)
		{
			if (id_withUserDataDate_Ljava_lang_String_Ljava_util_Date_ == IntPtr.Zero)
				id_withUserDataDate_Ljava_lang_String_Ljava_util_Date_ = JNIEnv.GetMethodID (class_ref, "withUserDataDate", "(Ljava/lang/String;Ljava/util/Date;)Lcom/alvirel/eumagent/runtime/HttpRequestTracker;");
			IntPtr native_p0 = JNIEnv.NewString (p0);
			JValue* __args = stackalloc JValue [2];
			__args [0] = new JValue (native_p0);
			__args [1] = new JValue (p1 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p1).Handle);
			global::AlviRel.Agent.Droid.Binding.IHttpRequestTracker __ret = global::Java.Lang.Object.GetObject<global::AlviRel.Agent.Droid.Binding.IHttpRequestTracker> (JNIEnv.CallObjectMethod (((global::Java.Lang.Object) this).Handle, id_withUserDataDate_Ljava_lang_String_Ljava_util_Date_, __args), JniHandleOwnership.TransferLocalRef);
			JNIEnv.DeleteLocalRef (native_p0);
			return __ret;
		}

		static Delegate cb_withUserDataDouble_Ljava_lang_String_Ljava_lang_Double_;
#pragma warning disable 0169
		static Delegate GetWithUserDataDouble_Ljava_lang_String_Ljava_lang_Double_Handler ()
		{
			if (cb_withUserDataDouble_Ljava_lang_String_Ljava_lang_Double_ == null)
				cb_withUserDataDouble_Ljava_lang_String_Ljava_lang_Double_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr, IntPtr>) n_WithUserDataDouble_Ljava_lang_String_Ljava_lang_Double_);
			return cb_withUserDataDouble_Ljava_lang_String_Ljava_lang_Double_;
		}

		/// <summary>
		/// Same pattern with a boxed `Double` value, which may be null.
		/// </summary>
		static IntPtr n_WithUserDataDouble_Ljava_lang_String_Ljava_lang_Double_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
		{
			global::AlviRel.Agent.Droid.Binding.IHttpRequestTracker __this = global::Java.Lang.Object.GetObject<AlviRel.Agent.Droid.Binding.IHttpRequestTracker> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			global::Java.Lang.Double p1 = global::Java.Lang.Object.GetObject<global::Java.Lang.Double> (native_p1, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.WithUserDataDouble (p0, p1));
		}
#pragma warning restore 0169

		IntPtr id_withUserDataDouble_Ljava_lang_String_Ljava_lang_Double_;
		/// <summary>
		/// Same lifecycle as `WithUserDataBoolean`: one string reference is created and freed, and
		/// the `Double` handle is borrowed.
		/// </summary>
		public unsafe global::AlviRel.Agent.Droid.Binding.IHttpRequestTracker WithUserDataDouble (string p0, global::Java.Lang.Double p1)
		{
			if (id_withUserDataDouble_Ljava_lang_String_Ljava_lang_Double_ == IntPtr.Zero)
				id_withUserDataDouble_Ljava_lang_String_Ljava_lang_Double_ = JNIEnv.GetMethodID (class_ref, "withUserDataDouble", "(Ljava/lang/String;Ljava/lang/Double;)Lcom/alvirel/eumagent/runtime/HttpRequestTracker;");
			IntPtr native_p0 = JNIEnv.NewString (p0);
			JValue* __args = stackalloc JValue [2];
			__args [0] = new JValue (native_p0);
			__args [1] = new JValue (p1 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p1).Handle);
			global::AlviRel.Agent.Droid.Binding.IHttpRequestTracker __ret = global::Java.Lang.Object.GetObject<global::AlviRel.Agent.Droid.Binding.IHttpRequestTracker> (JNIEnv.CallObjectMethod (((global::Java.Lang.Object) this).Handle, id_withUserDataDouble_Ljava_lang_String_Ljava_lang_Double_, __args), JniHandleOwnership.TransferLocalRef);
			JNIEnv.DeleteLocalRef (native_p0);
			return __ret;
		}

		static Delegate cb_withUserDataLong_Ljava_lang_String_Ljava_lang_Long_;
#pragma warning disable 0169
		static Delegate GetWithUserDataLong_Ljava_lang_String_Ljava_lang_Long_Handler ()
		{
			if (cb_withUserDataLong_Ljava_lang_String_Ljava_lang_Long_ == null)
				cb_withUserDataLong_Ljava_lang_String_Ljava_lang_Long_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr, IntPtr>) n_WithUserDataLong_Ljava_lang_String_Ljava_lang_Long_);
			return cb_withUserDataLong_Ljava_lang_String_Ljava_lang_Long_;
		}

		/// <summary>
		/// Same pattern with a boxed `Long` value, which may be null.
		/// </summary>
		static IntPtr n_WithUserDataLong_Ljava_lang_String_Ljava_lang_Long_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
		{
			global::AlviRel.Agent.Droid.Binding.IHttpRequestTracker __this = global::Java.Lang.Object.GetObject<AlviRel.Agent.Droid.Binding.IHttpRequestTracker> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			global::Java.Lang.Long p1 = global::Java.Lang.Object.GetObject<global::Java.Lang.Long> (native_p1, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.WithUserDataLong (p0, p1));
		}
#pragma warning restore 0169

		IntPtr id_withUserDataLong_Ljava_lang_String_Ljava_lang_Long_;
		/// <summary>
		/// Same lifecycle as the other typed user-data methods. The `Long` handle is borrowed, and
		/// only the name's reference is deleted.
		/// </summary>
		public unsafe global::AlviRel.Agent.Droid.Binding.IHttpRequestTracker WithUserDataLong (string p0, global::Java.Lang.Long p1)
		{
			if (id_withUserDataLong_Ljava_lang_String_Ljava_lang_Long_ == IntPtr.Zero)
				id_withUserDataLong_Ljava_lang_String_Ljava_lang_Long_ = JNIEnv.GetMethodID (class_ref, "withUserDataLong", "(Ljava/lang/String;Ljava/lang/Long;)Lcom/alvirel/eumagent/runtime/HttpRequestTracker;");
			IntPtr native_p0 = JNIEnv.NewString (p0);
			JValue* __args = stackalloc JValue [2];
			__args [0] = new JValue (native_p0);
			__args [1] = new JValue (p1 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p1).Handle);
			global::AlviRel.Agent.Droid.Binding.IHttpRequestTracker __ret = global::Java.Lang.Object.GetObject<global::AlviRel.Agent.Droid.Binding.IHttpRequestTracker> (JNIEnv.CallObjectMethod (((global::Java.Lang.Object) this).Handle, id_withUserDataLong_Ljava_lang_String_Ljava_lang_Long_, __args), JniHandleOwnership.TransferLocalRef);
			JNIEnv.DeleteLocalRef (native_p0);
			return __ret;
		}
		/// <summary>
		/// Names the Java interface for this invoker. `java_class_ref`, `JniPeerMembers` and
		/// `ThresholdType` all read this one static table, and the type's static initialization
		/// fills it before any of them reads it.
		/// </summary>
		internal static readonly JniPeerMembers _members = new JniPeerMembers ("com/alvirel/eumagent/runtime/HttpRequestTracker", typeof (IHttpRequestTrackerInvoker));
	}
}
#pragma warning restore 1591
