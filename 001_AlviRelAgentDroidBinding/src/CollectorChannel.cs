/*
 * Exposes a Java runtime class to managed code as a peer type with no callable members of its own.
 * Handles are passed around but never called through here: `_members` supplies both the Java class
 * handle and the managed type that the base `Java.Lang.Object` asks for. Because of
 * `DoNotGenerateAcw=true`, no Android callable wrapper is built for it.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace AlviRel.Agent.Droid.Binding
{
	// Metadata.xml XPath class reference: path="/api/package[@name='com.alvirel.eumagent.runtime']/class[@name='CollectorChannel']"
	[global::Android.Runtime.Register ("com/alvirel/eumagent/runtime/CollectorChannel", DoNotGenerateAcw=true)]
	public class CollectorChannel : global::Java.Lang.Object {

		internal static readonly JniPeerMembers _members = new XAPeerMembers ("com/alvirel/eumagent/runtime/CollectorChannel", typeof (CollectorChannel));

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

		/// <summary>
		/// The runtime uses this constructor to wrap an existing Java instance. `transfer` decides
		/// whether the new wrapper takes over the incoming reference or leaves it with the caller.
		/// </summary>
		protected CollectorChannel (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}
	}
}
