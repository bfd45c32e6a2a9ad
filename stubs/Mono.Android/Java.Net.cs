// Stands in for Xamarin.Android's java.net.URL peer: made from its text through the URL(String) constructor.
using System;
using Android.Runtime;
using Java.Interop;

namespace Java.Net
{
	[Register ("java/net/URL", DoNotGenerateAcw = true)]
	public class URL : Java.Lang.Object
	{
		public URL (string spec) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			SetHandle (JavaVM.NewObject ("java/net/URL", "(Ljava/lang/String;)V", spec), JniHandleOwnership.TransferLocalRef);
		}

		protected URL (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) { }
	}
}
