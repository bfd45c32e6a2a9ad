// Stands in for Xamarin.Android's java.util peers the binding names (Map through its Invoker, Date).
using System;
using Android.Runtime;

namespace Java.Util
{
	[Register ("java/util/Map", "", "Java.Util.IMapInvoker")]
	public interface IMap : IJavaObject, IDisposable
	{
	}

	[Register ("java/util/Map", DoNotGenerateAcw = true)]
	internal sealed class IMapInvoker : Java.Lang.Object, IMap
	{
		public IMapInvoker (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) { }
	}

	[Register ("java/util/Date", DoNotGenerateAcw = true)]
	public class Date : Java.Lang.Object
	{
		protected Date (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) { }
	}
}
