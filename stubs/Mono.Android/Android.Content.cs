// Stands in for Xamarin.Android's android.content.Context peer and the running application's Context
// (Android.App.Application.Context), the one the stand-in host gives its app.
using System;
using Android.Runtime;
using Java.Interop;

namespace Android.Content
{
	[Register ("android/content/Context", DoNotGenerateAcw = true)]
	public class Context : Java.Lang.Object
	{
		protected Context (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) { }
	}
}

namespace Android.App
{
	[Register ("android/app/Application", DoNotGenerateAcw = true)]
	public class Application : Android.Content.Context
	{
		static Android.Content.Context context;

		protected Application (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) { }

		public static Android.Content.Context Context {
			get {
				if (context == null)
					context = GetObject<Application> (JavaVM.NewReference (JavaVM.NewInstance ("android/app/Application")), JniHandleOwnership.TransferLocalRef);
				return context;
			}
		}
	}
}
