/*
 * Wraps a Java crash-summary object as a managed peer with no members beyond JNI identity. Its
 * class handle and managed type come from one static `_members` table, which all three overriding
 * properties read.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace AlviRel.Agent.Droid.Binding
{
	// Metadata.xml XPath class reference: path="/api/package[@name='com.alvirel.eumagent.runtime']/class[@name='CrashReportSummary']"
	[global::Android.Runtime.Register ("com/alvirel/eumagent/runtime/CrashReportSummary", DoNotGenerateAcw=true)]
	public class CrashReportSummary : global::Java.Lang.Object {

		internal static readonly JniPeerMembers _members = new XAPeerMembers ("com/alvirel/eumagent/runtime/CrashReportSummary", typeof (CrashReportSummary));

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
		/// This is the only constructor, so instances come from wrapping existing Java objects.
		/// Managed code cannot create new ones here; `transfer` says who releases `javaReference`.
		/// </summary>
		protected CrashReportSummary (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}
	}
}
