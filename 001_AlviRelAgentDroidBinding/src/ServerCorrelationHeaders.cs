/*
 * Exposes the Java class ServerCorrelationHeaders to managed code, with only its static generate
 * method. Generate calls that method through the shared _members table and wraps the Java Map it
 * returns as a dictionary of string lists.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace AlviRel.Agent.Droid.Binding
{
    [global::Android.Runtime.Register ("com/alvirel/eumagent/runtime/ServerCorrelationHeaders", DoNotGenerateAcw=true)]
    public class ServerCorrelationHeaders : global::Java.Lang.Object {

        /// <summary>
        /// For this class, the peer class handle serves both as class_ref and as ThresholdClass,
        /// because no per-instance class is kept.
        /// </summary>
        internal static IntPtr class_ref {
            get {
                return _members.JniPeerType.PeerReference.Handle;
            }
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

        internal static readonly JniPeerMembers _members = new XAPeerMembers ("com/alvirel/eumagent/runtime/ServerCorrelationHeaders", typeof (ServerCorrelationHeaders));

        /// <summary>
        /// Used when the runtime wraps an existing Java instance; transfer decides whether the
        /// wrapper takes ownership of javaReference.
        /// </summary>
        protected ServerCorrelationHeaders (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
        {
        }

        // Metadata.xml XPath method reference: path="/api/package[@name='com.alvirel.eumagent.runtime']/class[@name='ServerCorrelationHeaders']/method[@name='generate' and count(parameter)=0]"
        [Register ("generate", "()Ljava/util/Map;", "")]
        public static unsafe global::System.Collections.Generic.IDictionary<string, global::System.Collections.Generic.IList<string>> Generate ()
        {
            // The key combines the Java method name and its JNI signature, here no arguments and a
            // java.util.Map result, so that _members can look up the static method.
            const string __id = "generate.()Ljava/util/Map;";
            var __rm = _members.StaticMethods.InvokeObjectMethod (__id, null);
            // TransferLocalRef lets the returned dictionary take over the local reference from the
            // call, so no separate delete follows.
            return global::Android.Runtime.JavaDictionary<string, global::System.Collections.Generic.IList<string>>.FromJniHandle (__rm.Handle, JniHandleOwnership.TransferLocalRef);
        }

    }
}
