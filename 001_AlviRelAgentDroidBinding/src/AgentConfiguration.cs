/*
 * Wraps a Java configuration object and its nested builder so that managed code can read and write
 * the Java object's fields and call the builder's methods through JNI. Each property and method
 * passes a constant "name.signature" string to a static _members table, which finds the matching
 * Java field or method on the registered class and performs the access. A configuration is
 * obtained by calling InvokeBuilder, chaining With* calls on the returned Builder and finishing
 * with Build, because no public constructor is declared. For each builder method, Builder also
 * keeps a lazily created delegate and an n_ entry point so that Java-side calls can reach managed
 * overrides. Local JNI references made for arguments are released in finally blocks, and managed
 * arguments passed as raw handles are kept alive until the call returns.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Android.Runtime;
using Android.Content;
using Java.Interop;

namespace AlviRel.Agent.Droid.Binding
{
	// Metadata.xml XPath class reference: path="/api/package[@name='com.alvirel.eumagent.runtime']/class[@name='AgentConfiguration']"
	[global::Android.Runtime.Register ("com/alvirel/eumagent/runtime/AgentConfiguration", DoNotGenerateAcw = true)]
	public class AgentConfiguration : global::Java.Lang.Object
	{

		// Metadata.xml XPath field reference: path="/api/package[@name='com.alvirel.eumagent.runtime']/class[@name='AgentConfiguration']/field[@name='appKey']"
		[Register ("appKey")]
		public string AppKey {
			// Reads the Java field named before the dot in the id. "Ljava/lang/String;" is that
			// field's JNI type signature, so the lookup only finds a field whose name and type
			// both match this pair.
			get {
				const string __id = "appKey.Ljava/lang/String;";
				var __v = _members.InstanceFields.GetObjectValue (__id, this);
				// GetObjectValue yields a local reference, and TransferLocalRef hands it to
				// GetString, which converts the Java string and releases the reference so repeated
				// reads do not fill the local reference table. The ! only silences the nullable
				// warning, so a null Java field still comes back as null.
				return JNIEnv.GetString (__v.Handle, JniHandleOwnership.TransferLocalRef)!;
			}
			// Writing replaces the Java field with a new Java string built from the managed value.
			// The managed string object itself is not stored.
			set {
				const string __id = "appKey.Ljava/lang/String;";
				IntPtr native_value = JNIEnv.NewString (value);
				try {
					_members.InstanceFields.SetValue (__id, this, new JniObjectReference (native_value));
				} finally {
					// The field now holds its own reference to the Java string. The local
					// reference from NewString is therefore deleted in finally, even when SetValue
					// throws, so that many writes do not pile up local references.
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.alvirel.eumagent.runtime']/class[@name='AgentConfiguration']/field[@name='applicationName']"
		[Register ("applicationName")]
		public string ApplicationName {
			// Same read and write path as AppKey; only the field name in the id differs.
			get {
				const string __id = "applicationName.Ljava/lang/String;";
				var __v = _members.InstanceFields.GetObjectValue (__id, this);
				return JNIEnv.GetString (__v.Handle, JniHandleOwnership.TransferLocalRef)!;
			}
			set {
				const string __id = "applicationName.Ljava/lang/String;";
				IntPtr native_value = JNIEnv.NewString (value);
				try {
					_members.InstanceFields.SetValue (__id, this, new JniObjectReference (native_value));
				} finally {
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.alvirel.eumagent.runtime']/class[@name='AgentConfiguration']/field[@name='autoInstrument']"
		[Register ("autoInstrument")]
		public bool AutoInstrument {
			// Boolean fields use the "Z" signature and GetBooleanValue, which returns a plain
			// bool, so there is no reference to manage on read.
			get {
				const string __id = "autoInstrument.Z";
				var __v = _members.InstanceFields.GetBooleanValue (__id, this);
				return __v;
			}
			// The bool is passed to SetValue by value. No Java object is created, so there is
			// nothing to release and the finally block stays empty.
			set {
				const string __id = "autoInstrument.Z";

				try {
					_members.InstanceFields.SetValue (__id, this, value);
				} finally {
				}
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.alvirel.eumagent.runtime']/class[@name='AgentConfiguration']/field[@name='collectorChannelFactory']"
		[Register ("collectorChannelFactory")]
		public global::AlviRel.Agent.Droid.Binding.ICollectorChannelFactory CollectorChannelFactory {
			// Reads an object field typed by an interface. GetObject returns a managed wrapper for
			// the referenced Java object, either an existing peer or a new one, and takes over the
			// local reference.
			get {
				const string __id = "collectorChannelFactory.Lcom/alvirel/eumagent/runtime/CollectorChannelFactory;";
				var __v = _members.InstanceFields.GetObjectValue (__id, this);
				return global::Java.Lang.Object.GetObject<global::AlviRel.Agent.Droid.Binding.ICollectorChannelFactory> (__v.Handle, JniHandleOwnership.TransferLocalRef)!;
			}
			set {
				const string __id = "collectorChannelFactory.Lcom/alvirel/eumagent/runtime/CollectorChannelFactory;";
				// ToLocalJniHandle makes a new local reference to the Java peer behind the managed
				// value so it can be stored in the field. That reference is deleted afterwards,
				// while the field keeps its own.
				IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
				try {
					_members.InstanceFields.SetValue (__id, this, new JniObjectReference (native_value));
				} finally {
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.alvirel.eumagent.runtime']/class[@name='AgentConfiguration']/field[@name='collectorURL']"
		[Register ("collectorURL")]
		public string CollectorURL {
			// Same string path as AppKey. The value is stored as given, and nothing on this side
			// checks that it is a well-formed URL.
			get {
				const string __id = "collectorURL.Ljava/lang/String;";
				var __v = _members.InstanceFields.GetObjectValue (__id, this);
				return JNIEnv.GetString (__v.Handle, JniHandleOwnership.TransferLocalRef)!;
			}
			// Setting a new string here only changes the Java field; anything that already read
			// the old value is not notified by this code.
			set {
				const string __id = "collectorURL.Ljava/lang/String;";
				IntPtr native_value = JNIEnv.NewString (value);
				try {
					_members.InstanceFields.SetValue (__id, this, new JniObjectReference (native_value));
				} finally {
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.alvirel.eumagent.runtime']/class[@name='AgentConfiguration']/field[@name='compileTimeInstrumentationCheck']"
		[Register ("compileTimeInstrumentationCheck")]
		public bool CompileTimeInstrumentationCheck {
			// Boolean field accessed like AutoInstrument, using the "Z" signature.
			get {
				const string __id = "compileTimeInstrumentationCheck.Z";
				var __v = _members.InstanceFields.GetBooleanValue (__id, this);
				return __v;
			}
			set {
				const string __id = "compileTimeInstrumentationCheck.Z";

				try {
					_members.InstanceFields.SetValue (__id, this, value);
				} finally {
				}
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.alvirel.eumagent.runtime']/class[@name='AgentConfiguration']/field[@name='context']"
		[Register ("context")]
		public global::Android.Content.Context Context {
			// The field's declared type is android.content.Context, so the getter returns it as a
			// managed Context wrapper.
			get {
				const string __id = "context.Landroid/content/Context;";
				var __v = _members.InstanceFields.GetObjectValue (__id, this);
				return global::Java.Lang.Object.GetObject<global::Android.Content.Context> (__v.Handle, JniHandleOwnership.TransferLocalRef)!;
			}
			set {
				const string __id = "context.Landroid/content/Context;";
				// The Context's Java peer is stored by reference through a temporary local handle,
				// which is deleted once the field holds the object.
				IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
				try {
					_members.InstanceFields.SetValue (__id, this, new JniObjectReference (native_value));
				} finally {
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.alvirel.eumagent.runtime']/class[@name='AgentConfiguration']/field[@name='crashCallback']"
		[Register ("crashCallback")]
		public global::AlviRel.Agent.Droid.Binding.ICrashReportCallback CrashCallback {
			// Interface-typed object field, read and written the same way as
			// CollectorChannelFactory.
			get {
				const string __id = "crashCallback.Lcom/alvirel/eumagent/runtime/CrashReportCallback;";
				var __v = _members.InstanceFields.GetObjectValue (__id, this);
				return global::Java.Lang.Object.GetObject<global::AlviRel.Agent.Droid.Binding.ICrashReportCallback> (__v.Handle, JniHandleOwnership.TransferLocalRef)!;
			}
			set {
				const string __id = "crashCallback.Lcom/alvirel/eumagent/runtime/CrashReportCallback;";
				// The callback's Java peer is what gets stored, so Java-side code that reads this
				// field calls into that peer.
				IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
				try {
					_members.InstanceFields.SetValue (__id, this, new JniObjectReference (native_value));
				} finally {
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.alvirel.eumagent.runtime']/class[@name='AgentConfiguration']/field[@name='crashReportingEnabled']"
		[Register ("crashReportingEnabled")]
		public bool CrashReportingEnabled {
			// Boolean field with the "Z" signature, accessed like AutoInstrument.
			get {
				const string __id = "crashReportingEnabled.Z";
				var __v = _members.InstanceFields.GetBooleanValue (__id, this);
				return __v;
			}
			set {
				const string __id = "crashReportingEnabled.Z";

				try {
					_members.InstanceFields.SetValue (__id, this, value);
				} finally {
				}
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.alvirel.eumagent.runtime']/class[@name='AgentConfiguration']/field[@name='excludedUrlPatterns']"
		[Register ("excludedUrlPatterns")]
		public global::System.Collections.ICollection ExcludedUrlPatterns {
			// The Java field is a java.util.Set, exposed here as a non-generic ICollection.
			// JavaSet.FromJniHandle wraps the Java set rather than copying its elements.
			get {
				const string __id = "excludedUrlPatterns.Ljava/util/Set;";
				var __v = _members.InstanceFields.GetObjectValue (__id, this);
				return global::Android.Runtime.JavaSet.FromJniHandle (__v.Handle, JniHandleOwnership.TransferLocalRef);
			}
			set {
				const string __id = "excludedUrlPatterns.Ljava/util/Set;";
				// JavaSet.ToLocalJniHandle gives a local handle for the collection, building a
				// Java set from its items when it is not already Java-backed. The local reference
				// is released after the field is set.
				IntPtr native_value = global::Android.Runtime.JavaSet.ToLocalJniHandle (value);
				try {
					_members.InstanceFields.SetValue (__id, this, new JniObjectReference (native_value));
				} finally {
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.alvirel.eumagent.runtime']/class[@name='AgentConfiguration']/field[@name='interactionCaptureMode']"
		[Register ("interactionCaptureMode")]
		public int InteractionCaptureMode {
			// Int fields use the "I" signature and GetInt32Value. Any int passes through
			// unchanged, and this side gives the numbers no meaning.
			get {
				const string __id = "interactionCaptureMode.I";
				var __v = _members.InstanceFields.GetInt32Value (__id, this);
				return __v;
			}
			set {
				const string __id = "interactionCaptureMode.I";

				try {
					// The int is copied by value into the Java field, so the empty finally has
					// nothing to release.
					_members.InstanceFields.SetValue (__id, this, value);
				} finally {
				}
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.alvirel.eumagent.runtime']/class[@name='AgentConfiguration']/field[@name='jsAgentAjaxEnabled']"
		[Register ("jsAgentAjaxEnabled")]
		public bool JsAgentAjaxEnabled {
			// Boolean field accessed like AutoInstrument.
			get {
				const string __id = "jsAgentAjaxEnabled.Z";
				var __v = _members.InstanceFields.GetBooleanValue (__id, this);
				return __v;
			}
			set {
				const string __id = "jsAgentAjaxEnabled.Z";

				try {
					_members.InstanceFields.SetValue (__id, this, value);
				} finally {
				}
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.alvirel.eumagent.runtime']/class[@name='AgentConfiguration']/field[@name='jsAgentInjectionEnabled']"
		[Register ("jsAgentInjectionEnabled")]
		public bool JsAgentInjectionEnabled {
			// Boolean field accessed like AutoInstrument. Note that the Java field name starts
			// with lowercase "js", which the id must match exactly.
			get {
				const string __id = "jsAgentInjectionEnabled.Z";
				var __v = _members.InstanceFields.GetBooleanValue (__id, this);
				return __v;
			}
			set {
				const string __id = "jsAgentInjectionEnabled.Z";

				try {
					_members.InstanceFields.SetValue (__id, this, value);
				} finally {
				}
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.alvirel.eumagent.runtime']/class[@name='AgentConfiguration']/field[@name='loggingLevel']"
		[Register ("loggingLevel")]
		public int LoggingLevel {
			// Int field accessed like InteractionCaptureMode. The level's numeric meaning is left
			// entirely to the Java side.
			get {
				const string __id = "loggingLevel.I";
				var __v = _members.InstanceFields.GetInt32Value (__id, this);
				return __v;
			}
			set {
				const string __id = "loggingLevel.I";

				try {
					_members.InstanceFields.SetValue (__id, this, value);
				} finally {
				}
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.alvirel.eumagent.runtime']/class[@name='AgentConfiguration']/field[@name='networkRequestCallback']"
		[Register ("networkRequestCallback")]
		public global::AlviRel.Agent.Droid.Binding.INetworkRequestCallback NetworkRequestCallback {
			// Interface-typed object field, handled like CollectorChannelFactory.
			get {
				const string __id = "networkRequestCallback.Lcom/alvirel/eumagent/runtime/NetworkRequestCallback;";
				var __v = _members.InstanceFields.GetObjectValue (__id, this);
				return global::Java.Lang.Object.GetObject<global::AlviRel.Agent.Droid.Binding.INetworkRequestCallback> (__v.Handle, JniHandleOwnership.TransferLocalRef)!;
			}
			set {
				const string __id = "networkRequestCallback.Lcom/alvirel/eumagent/runtime/NetworkRequestCallback;";
				IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
				try {
					_members.InstanceFields.SetValue (__id, this, new JniObjectReference (native_value));
				} finally {
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.alvirel.eumagent.runtime']/class[@name='AgentConfiguration']/field[@name='screenshotURL']"
		[Register ("screenshotURL")]
		public string ScreenshotURL {
			// String field, handled like AppKey. Reads return null when the Java field is unset.
			get {
				const string __id = "screenshotURL.Ljava/lang/String;";
				var __v = _members.InstanceFields.GetObjectValue (__id, this);
				return JNIEnv.GetString (__v.Handle, JniHandleOwnership.TransferLocalRef)!;
			}
			set {
				const string __id = "screenshotURL.Ljava/lang/String;";
				IntPtr native_value = JNIEnv.NewString (value);
				try {
					_members.InstanceFields.SetValue (__id, this, new JniObjectReference (native_value));
				} finally {
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.alvirel.eumagent.runtime']/class[@name='AgentConfiguration']/field[@name='screenshotsEnabled']"
		[Register ("screenshotsEnabled")]
		public bool ScreenshotsEnabled {
			// Last of the boolean fields, accessed like AutoInstrument.
			get {
				const string __id = "screenshotsEnabled.Z";
				var __v = _members.InstanceFields.GetBooleanValue (__id, this);
				return __v;
			}
			set {
				const string __id = "screenshotsEnabled.Z";

				try {
					_members.InstanceFields.SetValue (__id, this, value);
				} finally {
				}
			}
		}

		/// <summary>
		/// One member table shared by every instance of this type. It binds the Java class path to
		/// this managed type and resolves, then reuses, the field and method ids named by the
		/// "name.signature" strings above and below.
		/// </summary>
		internal static readonly JniPeerMembers _members = new XAPeerMembers ("com/alvirel/eumagent/runtime/AgentConfiguration", typeof (AgentConfiguration));

		/// <summary>
		/// Raw JNI handle of the Java class, taken from the shared member table.
		/// </summary>
		internal static IntPtr class_ref {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		/// <summary>
		/// Lets the runtime find this type's member table when it works with an instance.
		/// </summary>
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// ThresholdClass and ThresholdType report the Java class and managed type this wrapper is
		/// bound to. Both come from _members, so they stay consistent with the ids used above.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Used when an existing Java object must be wrapped, such as the result of Build.
		/// javaReference is the Java handle, and transfer says whether this wrapper takes over that
		/// reference or makes its own.
		/// </summary>
		protected AgentConfiguration (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		// This method was generated from the following Java method definition:
		//
		// public static com.alvirel.eumagent.runtime.AgentConfiguration$Builder builder()
		//
		// Metadata.xml XPath method reference: path="/api/package[@name='com.alvirel.eumagent.runtime']/class[@name='AgentConfiguration']/method[@name='builder' and count(parameter)=0]"
		[Register ("builder", "()Lcom/alvirel/eumagent/runtime/AgentConfiguration$Builder;", "")]
		public unsafe static global::AlviRel.Agent.Droid.Binding.AgentConfiguration.Builder InvokeBuilder ()
		{
			// The id joins the method name, its parameter list "()" (no parameters) and the return
			// type's JNI signature, which names the nested builder class.
			const string __id = "builder.()Lcom/alvirel/eumagent/runtime/AgentConfiguration$Builder;";
			try {
				// Static call, so there is no instance. null is passed because the method takes no
				// arguments.
				var __rm = _members.StaticMethods.InvokeObjectMethod (__id, null);
				// The returned Java builder is wrapped as a managed Builder, taking over the local
				// reference returned by the call.
				return global::Java.Lang.Object.GetObject<global::AlviRel.Agent.Droid.Binding.AgentConfiguration.Builder> (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
			} finally {
			}
		}

// Metadata.xml XPath class reference: path="/api/package[@name='com.alvirel.eumagent.runtime']/class[@name='AgentConfiguration.Builder']"
		[global::Android.Runtime.Register ("com/alvirel/eumagent/runtime/AgentConfiguration$Builder", DoNotGenerateAcw = true)]
		public class Builder : global::Java.Lang.Object
		{
			/// <summary>
			/// Builder's own member table, bound to "AgentConfiguration$Builder", where "$" is how
			/// JNI names a nested Java class. Declaring it with new keeps it separate from the
			/// outer table, so every id in Builder resolves against the builder class.
			/// </summary>
			internal static new readonly JniPeerMembers _members = new XAPeerMembers ("com/alvirel/eumagent/runtime/AgentConfiguration$Builder", typeof (Builder));

			/// <summary>
			/// JNI handle of the builder's Java class, separate from the outer class_ref.
			/// </summary>
			internal static new IntPtr class_ref {
				get { return _members.JniPeerType.PeerReference.Handle; }
			}

			public override global::Java.Interop.JniPeerMembers JniPeerMembers {
				get { return _members; }
			}

			protected override IntPtr ThresholdClass {
				get { return _members.JniPeerType.PeerReference.Handle; }
			}

			protected override global::System.Type ThresholdType {
				get { return _members.ManagedPeerType; }
			}

			/// <summary>
			/// Wraps an existing Java builder, the same way AgentConfiguration's protected
			/// constructor does. No public constructor exists, so builders come from InvokeBuilder.
			/// </summary>
			protected Builder (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
			{
			}

			/// <summary>
			/// Cached native-callable delegate for build. It stays null until the handler is first
			/// requested.
			/// </summary>
			static Delegate? cb_build;
			/// <summary>
			/// The Register attribute on Build names this method as its connector. The runtime
			/// calls it to get the delegate it registers with JNI when a managed subclass overrides
			/// Build, so that Java calls to build reach the override.
			/// </summary>
			static Delegate GetBuildHandler ()
			{
				// Creates the delegate on first request and reuses it afterwards.
				// JNINativeWrapper.CreateDelegate wraps n_Build so that a managed exception is
				// handled at the JNI boundary instead of unwinding through Java frames.
				if (cb_build == null)
					cb_build = JNINativeWrapper.CreateDelegate (new Func<IntPtr, IntPtr, IntPtr> (n_Build));
				return cb_build;
			}

			/// <summary>
			/// Entry point called from Java. jnienv is the JNI environment, and native__this is the
			/// Java builder on which build was called.
			/// </summary>
			static IntPtr n_Build (IntPtr jnienv, IntPtr native__this)
			{
				// DoNotTransfer is used because the incoming reference belongs to the JNI caller,
				// so the wrapper must not delete it.
				var __this = global::Java.Lang.Object.GetObject<global::AlviRel.Agent.Droid.Binding.AgentConfiguration.Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
				// Calls the virtual Build, so an override runs, and hands its result back to Java
				// as a new local reference owned by the Java caller.
				return JNIEnv.ToLocalJniHandle (__this.Build ());
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='com.alvirel.eumagent.runtime']/class[@name='AgentConfiguration.Builder']/method[@name='build' and count(parameter)=0]"
			[Register ("build", "()Lcom/alvirel/eumagent/runtime/AgentConfiguration;", "GetBuildHandler")]
			public virtual unsafe global::AlviRel.Agent.Droid.Binding.AgentConfiguration Build ()
			{
				// Example id: name "build", parameter list "()" and return type
				// "Lcom/alvirel/eumagent/runtime/AgentConfiguration;". Each part must match the
				// Java declaration, or the lookup fails.
				const string __id = "build.()Lcom/alvirel/eumagent/runtime/AgentConfiguration;";
				try {
					// InvokeVirtualObjectMethod dispatches virtually when this object is exactly a
					// Builder peer. For a managed subclass it calls the Java implementation
					// non-virtually, so that an override calling base.Build does not loop back
					// into itself.
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
					// Wraps the built Java configuration so its properties can read the fields the
					// builder produced.
					return global::Java.Lang.Object.GetObject<global::AlviRel.Agent.Droid.Binding.AgentConfiguration> (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
				} finally {
				}
			}

			/// <summary>
			/// Cached connector delegate for withAppKey. Every later cb_ field plays the same role
			/// for its own method.
			/// </summary>
			static Delegate? cb_withAppKey_Ljava_lang_String_;
			static Delegate GetWithAppKey_Ljava_lang_String_Handler ()
			{
				if (cb_withAppKey_Ljava_lang_String_ == null)
					cb_withAppKey_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate (new Func<IntPtr, IntPtr, IntPtr, IntPtr> (n_WithAppKey_Ljava_lang_String_));
				return cb_withAppKey_Ljava_lang_String_;
			}

			/// <summary>
			/// Java-side entry point. The incoming Java string is converted to a managed string
			/// without taking its reference, and the virtual WithAppKey is then called.
			/// </summary>
			static IntPtr n_WithAppKey_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
			{
				var __this = global::Java.Lang.Object.GetObject<global::AlviRel.Agent.Droid.Binding.AgentConfiguration.Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
				var p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
				return JNIEnv.ToLocalJniHandle (__this.WithAppKey (p0));
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='com.alvirel.eumagent.runtime']/class[@name='AgentConfiguration.Builder']/method[@name='withAppKey' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
			[Register ("withAppKey", "(Ljava/lang/String;)Lcom/alvirel/eumagent/runtime/AgentConfiguration$Builder;", "GetWithAppKey_Ljava_lang_String_Handler")]
			public virtual unsafe global::AlviRel.Agent.Droid.Binding.AgentConfiguration.Builder WithAppKey (string? p0)
			{
				// "(Ljava/lang/String;)" marks one String parameter. The return type is the
				// builder itself, which allows call chaining.
				const string __id = "withAppKey.(Ljava/lang/String;)Lcom/alvirel/eumagent/runtime/AgentConfiguration$Builder;";
				// NewString makes a local Java string for the argument. It is deleted in finally
				// whether the call returns or throws.
				IntPtr native_p0 = JNIEnv.NewString (p0);
				try {
					// stackalloc reserves one argument slot on the stack, freed when the method
					// returns, so no heap allocation is needed per call.
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_p0);
					// Calls withAppKey on the Java builder with the single prepared argument.
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
					// The Java builder returned by the call is wrapped and given back for
					// chaining.
					return global::Java.Lang.Object.GetObject<global::AlviRel.Agent.Droid.Binding.AgentConfiguration.Builder> (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
				} finally {
					// Releases the argument's local string reference now that the Java call has
					// finished.
					JNIEnv.DeleteLocalRef (native_p0);
				}
			}

			/// <summary>
			/// Connector cache for withApplicationName.
			/// </summary>
			static Delegate? cb_withApplicationName_Ljava_lang_String_;
			static Delegate GetWithApplicationName_Ljava_lang_String_Handler ()
			{
				if (cb_withApplicationName_Ljava_lang_String_ == null)
					cb_withApplicationName_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate (new Func<IntPtr, IntPtr, IntPtr, IntPtr> (n_WithApplicationName_Ljava_lang_String_));
				return cb_withApplicationName_Ljava_lang_String_;
			}

			/// <summary>
			/// Java entry point. It converts the string argument without taking ownership, then
			/// calls the virtual managed method.
			/// </summary>
			static IntPtr n_WithApplicationName_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
			{
				var __this = global::Java.Lang.Object.GetObject<global::AlviRel.Agent.Droid.Binding.AgentConfiguration.Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
				var p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
				return JNIEnv.ToLocalJniHandle (__this.WithApplicationName (p0));
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='com.alvirel.eumagent.runtime']/class[@name='AgentConfiguration.Builder']/method[@name='withApplicationName' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
			[Register ("withApplicationName", "(Ljava/lang/String;)Lcom/alvirel/eumagent/runtime/AgentConfiguration$Builder;", "GetWithApplicationName_Ljava_lang_String_Handler")]
			public virtual unsafe global::AlviRel.Agent.Droid.Binding.AgentConfiguration.Builder WithApplicationName (string? p0)
			{
				// Same string-argument pattern as WithAppKey, using the withApplicationName id.
				const string __id = "withApplicationName.(Ljava/lang/String;)Lcom/alvirel/eumagent/runtime/AgentConfiguration$Builder;";
				IntPtr native_p0 = JNIEnv.NewString (p0);
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_p0);
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
					return global::Java.Lang.Object.GetObject<global::AlviRel.Agent.Droid.Binding.AgentConfiguration.Builder> (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
				} finally {
					// Deletes the temporary Java string created for the argument.
					JNIEnv.DeleteLocalRef (native_p0);
				}
			}

			/// <summary>
			/// Connector cache for withAutoInstrument. The Func type lists the JNI environment, the
			/// Java this, the boolean argument and the returned reference.
			/// </summary>
			static Delegate? cb_withAutoInstrument_Z;
			static Delegate GetWithAutoInstrument_ZHandler ()
			{
				if (cb_withAutoInstrument_Z == null)
					cb_withAutoInstrument_Z = JNINativeWrapper.CreateDelegate (new Func<IntPtr, IntPtr, bool, IntPtr> (n_WithAutoInstrument_Z));
				return cb_withAutoInstrument_Z;
			}

			/// <summary>
			/// The boolean arrives by value, so unlike the string and object entry points, no
			/// argument wrapping is needed.
			/// </summary>
			static IntPtr n_WithAutoInstrument_Z (IntPtr jnienv, IntPtr native__this, bool p0)
			{
				var __this = global::Java.Lang.Object.GetObject<global::AlviRel.Agent.Droid.Binding.AgentConfiguration.Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
				return JNIEnv.ToLocalJniHandle (__this.WithAutoInstrument (p0));
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='com.alvirel.eumagent.runtime']/class[@name='AgentConfiguration.Builder']/method[@name='withAutoInstrument' and count(parameter)=1 and parameter[1][@type='boolean']]"
			[Register ("withAutoInstrument", "(Z)Lcom/alvirel/eumagent/runtime/AgentConfiguration$Builder;", "GetWithAutoInstrument_ZHandler")]
			public virtual unsafe global::AlviRel.Agent.Droid.Binding.AgentConfiguration.Builder WithAutoInstrument (bool p0)
			{
				// "(Z)" marks a single boolean parameter.
				const string __id = "withAutoInstrument.(Z)Lcom/alvirel/eumagent/runtime/AgentConfiguration$Builder;";
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					// The bool goes straight into the argument slot. No JNI reference is created,
					// which is why the finally block is empty.
					__args [0] = new JniArgumentValue (p0);
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
					return global::Java.Lang.Object.GetObject<global::AlviRel.Agent.Droid.Binding.AgentConfiguration.Builder> (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
				} finally {
				}
			}

			/// <summary>
			/// Connector cache for withCollectorChannelFactory.
			/// </summary>
			static Delegate? cb_withCollectorChannelFactory_Lcom_alvirel_eumagent_runtime_CollectorChannelFactory_;
			static Delegate GetWithCollectorChannelFactory_Lcom_alvirel_eumagent_runtime_CollectorChannelFactory_Handler ()
			{
				if (cb_withCollectorChannelFactory_Lcom_alvirel_eumagent_runtime_CollectorChannelFactory_ == null)
					cb_withCollectorChannelFactory_Lcom_alvirel_eumagent_runtime_CollectorChannelFactory_ = JNINativeWrapper.CreateDelegate (new Func<IntPtr, IntPtr, IntPtr, IntPtr> (n_WithCollectorChannelFactory_Lcom_alvirel_eumagent_runtime_CollectorChannelFactory_));
				return cb_withCollectorChannelFactory_Lcom_alvirel_eumagent_runtime_CollectorChannelFactory_;
			}

			/// <summary>
			/// Java entry point. The factory argument is wrapped as a managed interface without
			/// taking its reference, and a null Java argument becomes null.
			/// </summary>
			static IntPtr n_WithCollectorChannelFactory_Lcom_alvirel_eumagent_runtime_CollectorChannelFactory_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
			{
				var __this = global::Java.Lang.Object.GetObject<global::AlviRel.Agent.Droid.Binding.AgentConfiguration.Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
				var p0 = global::Java.Lang.Object.GetObject<global::AlviRel.Agent.Droid.Binding.ICollectorChannelFactory> (native_p0, JniHandleOwnership.DoNotTransfer);
				return JNIEnv.ToLocalJniHandle (__this.WithCollectorChannelFactory (p0));
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='com.alvirel.eumagent.runtime']/class[@name='AgentConfiguration.Builder']/method[@name='withCollectorChannelFactory' and count(parameter)=1 and parameter[1][@type='com.alvirel.eumagent.runtime.CollectorChannelFactory']]"
			[Register ("withCollectorChannelFactory", "(Lcom/alvirel/eumagent/runtime/CollectorChannelFactory;)Lcom/alvirel/eumagent/runtime/AgentConfiguration$Builder;", "GetWithCollectorChannelFactory_Lcom_alvirel_eumagent_runtime_CollectorChannelFactory_Handler")]
			unsafe public virtual Builder WithCollectorChannelFactory(ICollectorChannelFactory p0)
			{
				// One object parameter typed by the Java CollectorChannelFactory interface,
				// returning the builder.
				const string __id = "withCollectorChannelFactory.(Lcom/alvirel/eumagent/runtime/CollectorChannelFactory;)Lcom/alvirel/eumagent/runtime/AgentConfiguration$Builder;";
				try
				{
					JniArgumentValue* __args = stackalloc JniArgumentValue[1];
					// The managed peer's existing Handle is passed instead of a new local
					// reference, so nothing needs deleting, and null is passed as a null JNI
					// reference. The cast throws InvalidCastException if p0 implements the
					// interface without deriving from Java.Lang.Object.
					__args [0] = new JniArgumentValue (p0 == null ? IntPtr.Zero : ((Java.Lang.Object)(p0)).Handle);
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
					return Java.Lang.Object.GetObject<Builder> (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
				}
				finally
				{
					// Keeps p0 reachable until the Java call has returned. Only its raw handle is
					// in the argument slot, and collecting the peer mid-call could otherwise make
					// that handle invalid.
					GC.KeepAlive (p0);
				}
			}

			/// <summary>
			/// Connector cache for withCollectorURL.
			/// </summary>
			static Delegate? cb_withCollectorURL_Ljava_lang_String_;
			static Delegate GetWithCollectorURL_Ljava_lang_String_Handler ()
			{
				if (cb_withCollectorURL_Ljava_lang_String_ == null)
					cb_withCollectorURL_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate (new Func<IntPtr, IntPtr, IntPtr, IntPtr> (n_WithCollectorURL_Ljava_lang_String_));
				return cb_withCollectorURL_Ljava_lang_String_;
			}

			/// <summary>
			/// Java entry point: converts the string argument, then calls the virtual
			/// WithCollectorURL.
			/// </summary>
			static IntPtr n_WithCollectorURL_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
			{
				var __this = global::Java.Lang.Object.GetObject<global::AlviRel.Agent.Droid.Binding.AgentConfiguration.Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
				var p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
				return JNIEnv.ToLocalJniHandle (__this.WithCollectorURL (p0));
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='com.alvirel.eumagent.runtime']/class[@name='AgentConfiguration.Builder']/method[@name='withCollectorURL' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
			[Register ("withCollectorURL", "(Ljava/lang/String;)Lcom/alvirel/eumagent/runtime/AgentConfiguration$Builder;", "GetWithCollectorURL_Ljava_lang_String_Handler")]
			public virtual unsafe global::AlviRel.Agent.Droid.Binding.AgentConfiguration.Builder WithCollectorURL (string? p0)
			{
				// Same string-argument pattern as WithAppKey. The string is passed on unchecked.
				const string __id = "withCollectorURL.(Ljava/lang/String;)Lcom/alvirel/eumagent/runtime/AgentConfiguration$Builder;";
				IntPtr native_p0 = JNIEnv.NewString (p0);
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_p0);
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
					return global::Java.Lang.Object.GetObject<global::AlviRel.Agent.Droid.Binding.AgentConfiguration.Builder> (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
				} finally {
					// Releases the temporary Java string argument.
					JNIEnv.DeleteLocalRef (native_p0);
				}
			}

			/// <summary>
			/// Connector cache for withCompileTimeInstrumentationCheck.
			/// </summary>
			static Delegate? cb_withCompileTimeInstrumentationCheck_Z;
			static Delegate GetWithCompileTimeInstrumentationCheck_ZHandler ()
			{
				if (cb_withCompileTimeInstrumentationCheck_Z == null)
					cb_withCompileTimeInstrumentationCheck_Z = JNINativeWrapper.CreateDelegate (new Func<IntPtr, IntPtr, bool, IntPtr> (n_WithCompileTimeInstrumentationCheck_Z));
				return cb_withCompileTimeInstrumentationCheck_Z;
			}

			/// <summary>
			/// Boolean arrives by value from Java and is forwarded to the virtual managed method.
			/// </summary>
			static IntPtr n_WithCompileTimeInstrumentationCheck_Z (IntPtr jnienv, IntPtr native__this, bool p0)
			{
				var __this = global::Java.Lang.Object.GetObject<global::AlviRel.Agent.Droid.Binding.AgentConfiguration.Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
				return JNIEnv.ToLocalJniHandle (__this.WithCompileTimeInstrumentationCheck (p0));
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='com.alvirel.eumagent.runtime']/class[@name='AgentConfiguration.Builder']/method[@name='withCompileTimeInstrumentationCheck' and count(parameter)=1 and parameter[1][@type='boolean']]"
			[Register ("withCompileTimeInstrumentationCheck", "(Z)Lcom/alvirel/eumagent/runtime/AgentConfiguration$Builder;", "GetWithCompileTimeInstrumentationCheck_ZHandler")]
			public virtual unsafe global::AlviRel.Agent.Droid.Binding.AgentConfiguration.Builder WithCompileTimeInstrumentationCheck (bool p0)
			{
				// Boolean-argument pattern, as in WithAutoInstrument.
				const string __id = "withCompileTimeInstrumentationCheck.(Z)Lcom/alvirel/eumagent/runtime/AgentConfiguration$Builder;";
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (p0);
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
					return global::Java.Lang.Object.GetObject<global::AlviRel.Agent.Droid.Binding.AgentConfiguration.Builder> (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
				} finally {
				}
			}

			/// <summary>
			/// Connector cache for withContext.
			/// </summary>
			static Delegate? cb_withContext_Landroid_content_Context_;
			static Delegate GetWithContext_Landroid_content_Context_Handler ()
			{
				if (cb_withContext_Landroid_content_Context_ == null)
					cb_withContext_Landroid_content_Context_ = JNINativeWrapper.CreateDelegate (new Func<IntPtr, IntPtr, IntPtr, IntPtr> (n_WithContext_Landroid_content_Context_));
				return cb_withContext_Landroid_content_Context_;
			}

			/// <summary>
			/// Java entry point. The Context argument is wrapped without taking its reference
			/// before the virtual managed method is called.
			/// </summary>
			static IntPtr n_WithContext_Landroid_content_Context_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
			{
				var __this = global::Java.Lang.Object.GetObject<global::AlviRel.Agent.Droid.Binding.AgentConfiguration.Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
				var p0 = global::Java.Lang.Object.GetObject<global::Android.Content.Context> (native_p0, JniHandleOwnership.DoNotTransfer);
				return JNIEnv.ToLocalJniHandle (__this.WithContext (p0));
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='com.alvirel.eumagent.runtime']/class[@name='AgentConfiguration.Builder']/method[@name='withContext' and count(parameter)=1 and parameter[1][@type='android.content.Context']]"
			[Register ("withContext", "(Landroid/content/Context;)Lcom/alvirel/eumagent/runtime/AgentConfiguration$Builder;", "GetWithContext_Landroid_content_Context_Handler")]
			public virtual unsafe global::AlviRel.Agent.Droid.Binding.AgentConfiguration.Builder WithContext (global::Android.Content.Context? p0)
			{
				// One android.content.Context parameter, returning the builder.
				const string __id = "withContext.(Landroid/content/Context;)Lcom/alvirel/eumagent/runtime/AgentConfiguration$Builder;";
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					// Passes the Context's existing handle, or a null reference for null, as
					// WithCollectorChannelFactory does. No local reference is created here.
					__args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
					return global::Java.Lang.Object.GetObject<global::AlviRel.Agent.Droid.Binding.AgentConfiguration.Builder> (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
				} finally {
					// Keeps the Context wrapper alive until Java has received and used its handle.
					GC.KeepAlive (p0);
				}
			}

			/// <summary>
			/// Connector cache for withCrashCallback.
			/// </summary>
			static Delegate? cb_withCrashCallback_Lcom_alvirel_eumagent_runtime_CrashReportCallback_;
			static Delegate GetWithCrashCallback_Lcom_alvirel_eumagent_runtime_CrashReportCallback_Handler ()
			{
				if (cb_withCrashCallback_Lcom_alvirel_eumagent_runtime_CrashReportCallback_ == null)
					cb_withCrashCallback_Lcom_alvirel_eumagent_runtime_CrashReportCallback_ = JNINativeWrapper.CreateDelegate (new Func<IntPtr, IntPtr, IntPtr, IntPtr> (n_WithCrashCallback_Lcom_alvirel_eumagent_runtime_CrashReportCallback_));
				return cb_withCrashCallback_Lcom_alvirel_eumagent_runtime_CrashReportCallback_;
			}

			/// <summary>
			/// Java entry point. The callback is wrapped as ICrashReportCallback without taking its
			/// reference.
			/// </summary>
			static IntPtr n_WithCrashCallback_Lcom_alvirel_eumagent_runtime_CrashReportCallback_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
			{
				var __this = global::Java.Lang.Object.GetObject<global::AlviRel.Agent.Droid.Binding.AgentConfiguration.Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
				var p0 = global::Java.Lang.Object.GetObject<global::AlviRel.Agent.Droid.Binding.ICrashReportCallback> (native_p0, JniHandleOwnership.DoNotTransfer);
				return JNIEnv.ToLocalJniHandle (__this.WithCrashCallback (p0));
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='com.alvirel.eumagent.runtime']/class[@name='AgentConfiguration.Builder']/method[@name='withCrashCallback' and count(parameter)=1 and parameter[1][@type='com.alvirel.eumagent.runtime.CrashReportCallback']]"
			[Register ("withCrashCallback", "(Lcom/alvirel/eumagent/runtime/CrashReportCallback;)Lcom/alvirel/eumagent/runtime/AgentConfiguration$Builder;", "GetWithCrashCallback_Lcom_alvirel_eumagent_runtime_CrashReportCallback_Handler")]
			public virtual unsafe global::AlviRel.Agent.Droid.Binding.AgentConfiguration.Builder WithCrashCallback (global::AlviRel.Agent.Droid.Binding.ICrashReportCallback? p0)
			{
				// One CrashReportCallback parameter, returning the builder.
				const string __id = "withCrashCallback.(Lcom/alvirel/eumagent/runtime/CrashReportCallback;)Lcom/alvirel/eumagent/runtime/AgentConfiguration$Builder;";
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					// Raw handle of the callback's Java peer, with null mapped to a null
					// reference. The cast requires the implementation to derive from
					// Java.Lang.Object.
					__args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
					return global::Java.Lang.Object.GetObject<global::AlviRel.Agent.Droid.Binding.AgentConfiguration.Builder> (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
				} finally {
					// Keeps the callback reachable until the call has returned.
					GC.KeepAlive (p0);
				}
			}

			/// <summary>
			/// Connector cache for withCrashReportingEnabled.
			/// </summary>
			static Delegate? cb_withCrashReportingEnabled_Z;
			static Delegate GetWithCrashReportingEnabled_ZHandler ()
			{
				if (cb_withCrashReportingEnabled_Z == null)
					cb_withCrashReportingEnabled_Z = JNINativeWrapper.CreateDelegate (new Func<IntPtr, IntPtr, bool, IntPtr> (n_WithCrashReportingEnabled_Z));
				return cb_withCrashReportingEnabled_Z;
			}

			/// <summary>
			/// Boolean entry point from Java, forwarded to the virtual managed method.
			/// </summary>
			static IntPtr n_WithCrashReportingEnabled_Z (IntPtr jnienv, IntPtr native__this, bool p0)
			{
				var __this = global::Java.Lang.Object.GetObject<global::AlviRel.Agent.Droid.Binding.AgentConfiguration.Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
				return JNIEnv.ToLocalJniHandle (__this.WithCrashReportingEnabled (p0));
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='com.alvirel.eumagent.runtime']/class[@name='AgentConfiguration.Builder']/method[@name='withCrashReportingEnabled' and count(parameter)=1 and parameter[1][@type='boolean']]"
			[Register ("withCrashReportingEnabled", "(Z)Lcom/alvirel/eumagent/runtime/AgentConfiguration$Builder;", "GetWithCrashReportingEnabled_ZHandler")]
			public virtual unsafe global::AlviRel.Agent.Droid.Binding.AgentConfiguration.Builder WithCrashReportingEnabled (bool p0)
			{
				// Boolean-argument pattern, as in WithAutoInstrument.
				const string __id = "withCrashReportingEnabled.(Z)Lcom/alvirel/eumagent/runtime/AgentConfiguration$Builder;";
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (p0);
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
					return global::Java.Lang.Object.GetObject<global::AlviRel.Agent.Droid.Binding.AgentConfiguration.Builder> (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
				} finally {
				}
			}

			/// <summary>
			/// Connector cache for withExcludedUrlPatterns.
			/// </summary>
			static Delegate? cb_withExcludedUrlPatterns_Ljava_util_Set_;
			static Delegate GetWithExcludedUrlPatterns_Ljava_util_Set_Handler ()
			{
				if (cb_withExcludedUrlPatterns_Ljava_util_Set_ == null)
					cb_withExcludedUrlPatterns_Ljava_util_Set_ = JNINativeWrapper.CreateDelegate (new Func<IntPtr, IntPtr, IntPtr, IntPtr> (n_WithExcludedUrlPatterns_Ljava_util_Set_));
				return cb_withExcludedUrlPatterns_Ljava_util_Set_;
			}

			/// <summary>
			/// Java entry point. The incoming java.util.Set is exposed as a string collection
			/// without taking its reference.
			/// </summary>
			static IntPtr n_WithExcludedUrlPatterns_Ljava_util_Set_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
			{
				var __this = global::Java.Lang.Object.GetObject<global::AlviRel.Agent.Droid.Binding.AgentConfiguration.Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
				// The JavaSet<string> wrapper reads the Java set directly, so the managed method
				// sees the caller's set rather than a copy.
				var p0 = global::Android.Runtime.JavaSet<string>.FromJniHandle (native_p0, JniHandleOwnership.DoNotTransfer);
				return JNIEnv.ToLocalJniHandle (__this.WithExcludedUrlPatterns (p0));
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='com.alvirel.eumagent.runtime']/class[@name='AgentConfiguration.Builder']/method[@name='withExcludedUrlPatterns' and count(parameter)=1 and parameter[1][@type='java.util.Set']]"
			[Register ("withExcludedUrlPatterns", "(Ljava/util/Set;)Lcom/alvirel/eumagent/runtime/AgentConfiguration$Builder;", "GetWithExcludedUrlPatterns_Ljava_util_Set_Handler")]
			public virtual unsafe global::AlviRel.Agent.Droid.Binding.AgentConfiguration.Builder WithExcludedUrlPatterns (global::System.Collections.Generic.ICollection<string>? p0)
			{
				// The Java method takes a raw java.util.Set, and the managed side types it as a
				// collection of strings.
				const string __id = "withExcludedUrlPatterns.(Ljava/util/Set;)Lcom/alvirel/eumagent/runtime/AgentConfiguration$Builder;";
				// Produces a local handle for the collection, building a Java set from its items
				// when p0 is not already Java-backed.
				IntPtr native_p0 = global::Android.Runtime.JavaSet<string>.ToLocalJniHandle (p0);
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_p0);
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
					return global::Java.Lang.Object.GetObject<global::AlviRel.Agent.Droid.Binding.AgentConfiguration.Builder> (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
				} finally {
					// The local set reference is released after the call.
					JNIEnv.DeleteLocalRef (native_p0);
					// p0 is kept reachable until the call has returned.
					GC.KeepAlive (p0);
				}
			}

			/// <summary>
			/// Connector cache for withInteractionCaptureMode. Its Func carries an int where the
			/// boolean handlers carry a bool.
			/// </summary>
			static Delegate? cb_withInteractionCaptureMode_I;
			static Delegate GetWithInteractionCaptureMode_IHandler ()
			{
				if (cb_withInteractionCaptureMode_I == null)
					cb_withInteractionCaptureMode_I = JNINativeWrapper.CreateDelegate (new Func<IntPtr, IntPtr, int, IntPtr> (n_WithInteractionCaptureMode_I));
				return cb_withInteractionCaptureMode_I;
			}

			/// <summary>
			/// The int arrives by value and is forwarded unchanged.
			/// </summary>
			static IntPtr n_WithInteractionCaptureMode_I (IntPtr jnienv, IntPtr native__this, int p0)
			{
				var __this = global::Java.Lang.Object.GetObject<global::AlviRel.Agent.Droid.Binding.AgentConfiguration.Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
				return JNIEnv.ToLocalJniHandle (__this.WithInteractionCaptureMode (p0));
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='com.alvirel.eumagent.runtime']/class[@name='AgentConfiguration.Builder']/method[@name='withInteractionCaptureMode' and count(parameter)=1 and parameter[1][@type='int']]"
			[Register ("withInteractionCaptureMode", "(I)Lcom/alvirel/eumagent/runtime/AgentConfiguration$Builder;", "GetWithInteractionCaptureMode_IHandler")]
			public virtual unsafe global::AlviRel.Agent.Droid.Binding.AgentConfiguration.Builder WithInteractionCaptureMode (int p0)
			{
				// "(I)" marks a single int parameter.
				const string __id = "withInteractionCaptureMode.(I)Lcom/alvirel/eumagent/runtime/AgentConfiguration$Builder;";
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					// Any int, including zero or negative values, is placed in the argument slot
					// as is.
					__args [0] = new JniArgumentValue (p0);
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
					return global::Java.Lang.Object.GetObject<global::AlviRel.Agent.Droid.Binding.AgentConfiguration.Builder> (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
				} finally {
				}
			}

			/// <summary>
			/// Connector cache for withJSAgentAjaxEnabled.
			/// </summary>
			static Delegate? cb_withJSAgentAjaxEnabled_Z;
			static Delegate GetWithJSAgentAjaxEnabled_ZHandler ()
			{
				if (cb_withJSAgentAjaxEnabled_Z == null)
					cb_withJSAgentAjaxEnabled_Z = JNINativeWrapper.CreateDelegate (new Func<IntPtr, IntPtr, bool, IntPtr> (n_WithJSAgentAjaxEnabled_Z));
				return cb_withJSAgentAjaxEnabled_Z;
			}

			/// <summary>
			/// Boolean entry point forwarded to WithJSAgentAjaxEnabled.
			/// </summary>
			static IntPtr n_WithJSAgentAjaxEnabled_Z (IntPtr jnienv, IntPtr native__this, bool p0)
			{
				var __this = global::Java.Lang.Object.GetObject<global::AlviRel.Agent.Droid.Binding.AgentConfiguration.Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
				return JNIEnv.ToLocalJniHandle (__this.WithJSAgentAjaxEnabled (p0));
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='com.alvirel.eumagent.runtime']/class[@name='AgentConfiguration.Builder']/method[@name='withJSAgentAjaxEnabled' and count(parameter)=1 and parameter[1][@type='boolean']]"
			[Register ("withJSAgentAjaxEnabled", "(Z)Lcom/alvirel/eumagent/runtime/AgentConfiguration$Builder;", "GetWithJSAgentAjaxEnabled_ZHandler")]
			public virtual unsafe global::AlviRel.Agent.Droid.Binding.AgentConfiguration.Builder WithJSAgentAjaxEnabled (bool p0)
			{
				// The Java method is spelled with uppercase "JS" while the field above uses
				// lowercase "js". The id must copy the Java spelling exactly.
				const string __id = "withJSAgentAjaxEnabled.(Z)Lcom/alvirel/eumagent/runtime/AgentConfiguration$Builder;";
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (p0);
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
					return global::Java.Lang.Object.GetObject<global::AlviRel.Agent.Droid.Binding.AgentConfiguration.Builder> (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
				} finally {
				}
			}

			/// <summary>
			/// Connector cache for withJSAgentInjectionEnabled.
			/// </summary>
			static Delegate? cb_withJSAgentInjectionEnabled_Z;
			static Delegate GetWithJSAgentInjectionEnabled_ZHandler ()
			{
				if (cb_withJSAgentInjectionEnabled_Z == null)
					cb_withJSAgentInjectionEnabled_Z = JNINativeWrapper.CreateDelegate (new Func<IntPtr, IntPtr, bool, IntPtr> (n_WithJSAgentInjectionEnabled_Z));
				return cb_withJSAgentInjectionEnabled_Z;
			}

			/// <summary>
			/// Boolean entry point forwarded to the virtual managed method.
			/// </summary>
			static IntPtr n_WithJSAgentInjectionEnabled_Z (IntPtr jnienv, IntPtr native__this, bool p0)
			{
				var __this = global::Java.Lang.Object.GetObject<global::AlviRel.Agent.Droid.Binding.AgentConfiguration.Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
				return JNIEnv.ToLocalJniHandle (__this.WithJSAgentInjectionEnabled (p0));
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='com.alvirel.eumagent.runtime']/class[@name='AgentConfiguration.Builder']/method[@name='withJSAgentInjectionEnabled' and count(parameter)=1 and parameter[1][@type='boolean']]"
			[Register ("withJSAgentInjectionEnabled", "(Z)Lcom/alvirel/eumagent/runtime/AgentConfiguration$Builder;", "GetWithJSAgentInjectionEnabled_ZHandler")]
			public virtual unsafe global::AlviRel.Agent.Droid.Binding.AgentConfiguration.Builder WithJSAgentInjectionEnabled (bool p0)
			{
				// Boolean-argument pattern, again with the Java method's uppercase "JS" spelling.
				const string __id = "withJSAgentInjectionEnabled.(Z)Lcom/alvirel/eumagent/runtime/AgentConfiguration$Builder;";
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (p0);
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
					return global::Java.Lang.Object.GetObject<global::AlviRel.Agent.Droid.Binding.AgentConfiguration.Builder> (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
				} finally {
				}
			}

			/// <summary>
			/// Connector cache for withLoggingEnabled.
			/// </summary>
			static Delegate? cb_withLoggingEnabled_Z;
			static Delegate GetWithLoggingEnabled_ZHandler ()
			{
				if (cb_withLoggingEnabled_Z == null)
					cb_withLoggingEnabled_Z = JNINativeWrapper.CreateDelegate (new Func<IntPtr, IntPtr, bool, IntPtr> (n_WithLoggingEnabled_Z));
				return cb_withLoggingEnabled_Z;
			}

			/// <summary>
			/// Boolean entry point forwarded to WithLoggingEnabled.
			/// </summary>
			static IntPtr n_WithLoggingEnabled_Z (IntPtr jnienv, IntPtr native__this, bool p0)
			{
				var __this = global::Java.Lang.Object.GetObject<global::AlviRel.Agent.Droid.Binding.AgentConfiguration.Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
				return JNIEnv.ToLocalJniHandle (__this.WithLoggingEnabled (p0));
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='com.alvirel.eumagent.runtime']/class[@name='AgentConfiguration.Builder']/method[@name='withLoggingEnabled' and count(parameter)=1 and parameter[1][@type='boolean']]"
			[Register ("withLoggingEnabled", "(Z)Lcom/alvirel/eumagent/runtime/AgentConfiguration$Builder;", "GetWithLoggingEnabled_ZHandler")]
			public virtual unsafe global::AlviRel.Agent.Droid.Binding.AgentConfiguration.Builder WithLoggingEnabled (bool p0)
			{
				// AgentConfiguration above exposes LoggingLevel but no boolean logging field, so
				// this setting cannot be read back through its properties.
				const string __id = "withLoggingEnabled.(Z)Lcom/alvirel/eumagent/runtime/AgentConfiguration$Builder;";
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (p0);
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
					return global::Java.Lang.Object.GetObject<global::AlviRel.Agent.Droid.Binding.AgentConfiguration.Builder> (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
				} finally {
				}
			}

			/// <summary>
			/// Connector cache for withLoggingLevel.
			/// </summary>
			static Delegate? cb_withLoggingLevel_I;
			static Delegate GetWithLoggingLevel_IHandler ()
			{
				if (cb_withLoggingLevel_I == null)
					cb_withLoggingLevel_I = JNINativeWrapper.CreateDelegate (new Func<IntPtr, IntPtr, int, IntPtr> (n_WithLoggingLevel_I));
				return cb_withLoggingLevel_I;
			}

			/// <summary>
			/// The int arrives by value and is forwarded unchanged.
			/// </summary>
			static IntPtr n_WithLoggingLevel_I (IntPtr jnienv, IntPtr native__this, int p0)
			{
				var __this = global::Java.Lang.Object.GetObject<global::AlviRel.Agent.Droid.Binding.AgentConfiguration.Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
				return JNIEnv.ToLocalJniHandle (__this.WithLoggingLevel (p0));
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='com.alvirel.eumagent.runtime']/class[@name='AgentConfiguration.Builder']/method[@name='withLoggingLevel' and count(parameter)=1 and parameter[1][@type='int']]"
			[Register ("withLoggingLevel", "(I)Lcom/alvirel/eumagent/runtime/AgentConfiguration$Builder;", "GetWithLoggingLevel_IHandler")]
			public virtual unsafe global::AlviRel.Agent.Droid.Binding.AgentConfiguration.Builder WithLoggingLevel (int p0)
			{
				// Int-argument pattern, as in WithInteractionCaptureMode.
				const string __id = "withLoggingLevel.(I)Lcom/alvirel/eumagent/runtime/AgentConfiguration$Builder;";
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (p0);
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
					return global::Java.Lang.Object.GetObject<global::AlviRel.Agent.Droid.Binding.AgentConfiguration.Builder> (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
				} finally {
				}
			}

			/// <summary>
			/// Connector cache for withNetworkRequestCallback.
			/// </summary>
			static Delegate? cb_withNetworkRequestCallback_Lcom_alvirel_eumagent_runtime_NetworkRequestCallback_;
			static Delegate GetWithNetworkRequestCallback_Lcom_alvirel_eumagent_runtime_NetworkRequestCallback_Handler ()
			{
				if (cb_withNetworkRequestCallback_Lcom_alvirel_eumagent_runtime_NetworkRequestCallback_ == null)
					cb_withNetworkRequestCallback_Lcom_alvirel_eumagent_runtime_NetworkRequestCallback_ = JNINativeWrapper.CreateDelegate (new Func<IntPtr, IntPtr, IntPtr, IntPtr> (n_WithNetworkRequestCallback_Lcom_alvirel_eumagent_runtime_NetworkRequestCallback_));
				return cb_withNetworkRequestCallback_Lcom_alvirel_eumagent_runtime_NetworkRequestCallback_;
			}

			/// <summary>
			/// Java entry point. The callback is wrapped without taking its reference.
			/// </summary>
			static IntPtr n_WithNetworkRequestCallback_Lcom_alvirel_eumagent_runtime_NetworkRequestCallback_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
			{
				var __this = global::Java.Lang.Object.GetObject<global::AlviRel.Agent.Droid.Binding.AgentConfiguration.Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
				var p0 = global::Java.Lang.Object.GetObject<global::AlviRel.Agent.Droid.Binding.INetworkRequestCallback> (native_p0, JniHandleOwnership.DoNotTransfer);
				return JNIEnv.ToLocalJniHandle (__this.WithNetworkRequestCallback (p0));
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='com.alvirel.eumagent.runtime']/class[@name='AgentConfiguration.Builder']/method[@name='withNetworkRequestCallback' and count(parameter)=1 and parameter[1][@type='com.alvirel.eumagent.runtime.NetworkRequestCallback']]"
			[Register ("withNetworkRequestCallback", "(Lcom/alvirel/eumagent/runtime/NetworkRequestCallback;)Lcom/alvirel/eumagent/runtime/AgentConfiguration$Builder;", "GetWithNetworkRequestCallback_Lcom_alvirel_eumagent_runtime_NetworkRequestCallback_Handler")]
			public virtual unsafe global::AlviRel.Agent.Droid.Binding.AgentConfiguration.Builder WithNetworkRequestCallback (global::AlviRel.Agent.Droid.Binding.INetworkRequestCallback? p0)
			{
				// One NetworkRequestCallback parameter, returning the builder.
				const string __id = "withNetworkRequestCallback.(Lcom/alvirel/eumagent/runtime/NetworkRequestCallback;)Lcom/alvirel/eumagent/runtime/AgentConfiguration$Builder;";
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					// Raw peer handle, or a null reference for null, as in WithCrashCallback.
					__args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
					return global::Java.Lang.Object.GetObject<global::AlviRel.Agent.Droid.Binding.AgentConfiguration.Builder> (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
				} finally {
					// Keeps the callback reachable until Java has finished the call.
					GC.KeepAlive (p0);
				}
			}

			/// <summary>
			/// Connector cache for withScreenshotURL.
			/// </summary>
			static Delegate? cb_withScreenshotURL_Ljava_lang_String_;
			static Delegate GetWithScreenshotURL_Ljava_lang_String_Handler ()
			{
				if (cb_withScreenshotURL_Ljava_lang_String_ == null)
					cb_withScreenshotURL_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate (new Func<IntPtr, IntPtr, IntPtr, IntPtr> (n_WithScreenshotURL_Ljava_lang_String_));
				return cb_withScreenshotURL_Ljava_lang_String_;
			}

			/// <summary>
			/// Java entry point: converts the string argument, then calls the virtual
			/// WithScreenshotURL.
			/// </summary>
			static IntPtr n_WithScreenshotURL_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
			{
				var __this = global::Java.Lang.Object.GetObject<global::AlviRel.Agent.Droid.Binding.AgentConfiguration.Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
				var p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
				return JNIEnv.ToLocalJniHandle (__this.WithScreenshotURL (p0));
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='com.alvirel.eumagent.runtime']/class[@name='AgentConfiguration.Builder']/method[@name='withScreenshotURL' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
			[Register ("withScreenshotURL", "(Ljava/lang/String;)Lcom/alvirel/eumagent/runtime/AgentConfiguration$Builder;", "GetWithScreenshotURL_Ljava_lang_String_Handler")]
			public virtual unsafe global::AlviRel.Agent.Droid.Binding.AgentConfiguration.Builder WithScreenshotURL (string? p0)
			{
				// Same string-argument pattern as WithAppKey.
				const string __id = "withScreenshotURL.(Ljava/lang/String;)Lcom/alvirel/eumagent/runtime/AgentConfiguration$Builder;";
				IntPtr native_p0 = JNIEnv.NewString (p0);
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_p0);
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
					return global::Java.Lang.Object.GetObject<global::AlviRel.Agent.Droid.Binding.AgentConfiguration.Builder> (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
				} finally {
					// Deletes the temporary Java string made for the argument.
					JNIEnv.DeleteLocalRef (native_p0);
				}
			}

			/// <summary>
			/// Connector cache for withScreenshotsEnabled.
			/// </summary>
			static Delegate? cb_withScreenshotsEnabled_Z;
			static Delegate GetWithScreenshotsEnabled_ZHandler ()
			{
				if (cb_withScreenshotsEnabled_Z == null)
					cb_withScreenshotsEnabled_Z = JNINativeWrapper.CreateDelegate (new Func<IntPtr, IntPtr, bool, IntPtr> (n_WithScreenshotsEnabled_Z));
				return cb_withScreenshotsEnabled_Z;
			}

			/// <summary>
			/// Boolean entry point forwarded to WithScreenshotsEnabled.
			/// </summary>
			static IntPtr n_WithScreenshotsEnabled_Z (IntPtr jnienv, IntPtr native__this, bool p0)
			{
				var __this = global::Java.Lang.Object.GetObject<global::AlviRel.Agent.Droid.Binding.AgentConfiguration.Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
				return JNIEnv.ToLocalJniHandle (__this.WithScreenshotsEnabled (p0));
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='com.alvirel.eumagent.runtime']/class[@name='AgentConfiguration.Builder']/method[@name='withScreenshotsEnabled' and count(parameter)=1 and parameter[1][@type='boolean']]"
			[Register ("withScreenshotsEnabled", "(Z)Lcom/alvirel/eumagent/runtime/AgentConfiguration$Builder;", "GetWithScreenshotsEnabled_ZHandler")]
			public virtual unsafe global::AlviRel.Agent.Droid.Binding.AgentConfiguration.Builder WithScreenshotsEnabled (bool p0)
			{
				// Last builder setter, with the boolean pattern. Like the others, it returns the
				// Java builder for chaining before Build is called.
				const string __id = "withScreenshotsEnabled.(Z)Lcom/alvirel/eumagent/runtime/AgentConfiguration$Builder;";
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (p0);
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
					return global::Java.Lang.Object.GetObject<global::AlviRel.Agent.Droid.Binding.AgentConfiguration.Builder> (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
				} finally {
				}
			}
		}
	}
}
