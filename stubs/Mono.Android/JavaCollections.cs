// Stands in for Xamarin.Android's managed views of java.util collections (JavaCollection<T>, JavaList<T>, JavaSet,
// JavaSet<T>, JavaDictionary<K,V>): the elements live in the Java object of the stand-in Java VM; these views read
// and change them in place. Their own element operations are not journalled; a collection passed to a Java
// member shows in the journal with its elements.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Java.Interop;

namespace Android.Runtime
{
	public class JavaCollection<T> : Java.Lang.Object, ICollection<T>
	{
		public JavaCollection (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) { }

		internal List<object> Items {
			get {
				var instance = JavaVM.Deref (Handle);
				return instance.Items ?? (instance.Items = new List<object> ());
			}
		}

		internal virtual bool IsSet => false;

		public int Count => Items.Count;

		public bool IsReadOnly => false;

		public void Add (T item)
		{
			if (!IsSet || !Contains (item))
				Items.Add (JavaVM.ToJava (item));
		}

		public void Clear () => Items.Clear ();

		/// <summary>
		/// Elements are matched by .NET Equals on their Java values: strings and boxed primitives
		/// by value, and any other Java object only when it is the very same object. java.util
		/// collections call the element's own equals method instead. Remove, IndexOf and the
		/// duplicate check of a set's Add match the same way.
		/// </summary>
		public bool Contains (T item) => Items.Contains (JavaVM.ToJava (item));

		public void CopyTo (T [] array, int arrayIndex)
		{
			foreach (var item in this)
				array [arrayIndex++] = item;
		}

		public bool Remove (T item) => Items.Remove (JavaVM.ToJava (item));

		public IEnumerator<T> GetEnumerator () => Items.ToList ().Select (i => (T) JavaVM.FromJava (i, typeof (T))).GetEnumerator ();

		IEnumerator IEnumerable.GetEnumerator () => GetEnumerator ();

		public static ICollection<T> FromJniHandle (IntPtr handle, JniHandleOwnership transfer)
		{
			return handle == IntPtr.Zero ? null : new JavaCollection<T> (handle, transfer);
		}

		public static IntPtr ToLocalJniHandle (ICollection<T> items)
		{
			return JavaVM.NewReference (NewJavaCollection ("java/util/ArrayList", items, false));
		}

		internal static JavaInstance NewJavaCollection (string className, IEnumerable items, bool isSet)
		{
			if (items == null)
				return null;
			if (items is IJavaObject peer)
				return JavaVM.Deref (peer.Handle);
			var instance = JavaVM.NewInstance (className);
			instance.Items = new List<object> ();
			foreach (var item in items)
				if (!isSet || !instance.Items.Contains (JavaVM.ToJava (item)))
					instance.Items.Add (JavaVM.ToJava (item));
			return instance;
		}
	}

	public class JavaList<T> : JavaCollection<T>, IList<T>
	{
		public JavaList (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) { }

		public T this [int index] {
			get => (T) JavaVM.FromJava (Items [index], typeof (T));
			set => Items [index] = JavaVM.ToJava (value);
		}

		public int IndexOf (T item) => Items.IndexOf (JavaVM.ToJava (item));

		public void Insert (int index, T item) => Items.Insert (index, JavaVM.ToJava (item));

		public void RemoveAt (int index) => Items.RemoveAt (index);
	}

	public class JavaSet<T> : JavaCollection<T>
	{
		public JavaSet (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) { }

		internal override bool IsSet => true;

		public static new ICollection<T> FromJniHandle (IntPtr handle, JniHandleOwnership transfer)
		{
			return handle == IntPtr.Zero ? null : new JavaSet<T> (handle, transfer);
		}

		public static new IntPtr ToLocalJniHandle (ICollection<T> items)
		{
			return JavaVM.NewReference (NewJavaCollection ("java/util/HashSet", items, true));
		}
	}

	public class JavaSet : JavaSet<object>, ICollection
	{
		public JavaSet (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) { }

		bool ICollection.IsSynchronized => false;

		object ICollection.SyncRoot => this;

		void ICollection.CopyTo (Array array, int index)
		{
			foreach (var item in this)
				array.SetValue (item, index++);
		}

		public static new ICollection FromJniHandle (IntPtr handle, JniHandleOwnership transfer)
		{
			return handle == IntPtr.Zero ? null : new JavaSet (handle, transfer);
		}

		public static IntPtr ToLocalJniHandle (ICollection items)
		{
			return JavaVM.NewReference (NewJavaCollection ("java/util/HashSet", items, true));
		}
	}

	public class JavaDictionary<K, V> : Java.Lang.Object, IDictionary<K, V>
	{
		public JavaDictionary (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) { }

		Dictionary<object, object> Map {
			get {
				var instance = JavaVM.Deref (Handle);
				return instance.Map ?? (instance.Map = new Dictionary<object, object> ());
			}
		}

		public V this [K key] {
			get => TryGetValue (key, out var value) ? value : throw new KeyNotFoundException (Convert.ToString (key));
			set => Map [JavaVM.ToJava (key)] = JavaVM.ToJava (value);
		}

		public ICollection<K> Keys => Map.Keys.Select (k => (K) JavaVM.FromJava (k, typeof (K))).ToList ();

		public ICollection<V> Values => Map.Values.Select (v => (V) JavaVM.FromJava (v, typeof (V))).ToList ();

		public int Count => Map.Count;

		public bool IsReadOnly => false;

		public void Add (K key, V value) => Map.Add (JavaVM.ToJava (key), JavaVM.ToJava (value));

		public void Add (KeyValuePair<K, V> item) => Add (item.Key, item.Value);

		public void Clear () => Map.Clear ();

		public bool Contains (KeyValuePair<K, V> item) => TryGetValue (item.Key, out var value) && Equals (JavaVM.ToJava (value), JavaVM.ToJava (item.Value));

		public bool ContainsKey (K key) => Map.ContainsKey (JavaVM.ToJava (key));

		public void CopyTo (KeyValuePair<K, V> [] array, int arrayIndex)
		{
			foreach (var entry in this)
				array [arrayIndex++] = entry;
		}

		public IEnumerator<KeyValuePair<K, V>> GetEnumerator ()
		{
			return Map.ToList ().Select (e => new KeyValuePair<K, V> ((K) JavaVM.FromJava (e.Key, typeof (K)), (V) JavaVM.FromJava (e.Value, typeof (V)))).GetEnumerator ();
		}

		IEnumerator IEnumerable.GetEnumerator () => GetEnumerator ();

		public bool Remove (K key) => Map.Remove (JavaVM.ToJava (key));

		public bool Remove (KeyValuePair<K, V> item) => Contains (item) && Remove (item.Key);

		public bool TryGetValue (K key, out V value)
		{
			var found = Map.TryGetValue (JavaVM.ToJava (key), out var java);
			value = found ? (V) JavaVM.FromJava (java, typeof (V)) : default (V);
			return found;
		}

		public static IDictionary<K, V> FromJniHandle (IntPtr handle, JniHandleOwnership transfer)
		{
			return handle == IntPtr.Zero ? null : new JavaDictionary<K, V> (handle, transfer);
		}

		public static IntPtr ToLocalJniHandle (IDictionary<K, V> dictionary)
		{
			if (dictionary == null)
				return IntPtr.Zero;
			if (dictionary is IJavaObject peer)
				return JNIEnv.ToLocalJniHandle (peer);
			var instance = JavaVM.NewInstance ("java/util/HashMap");
			instance.Map = dictionary.ToDictionary (e => JavaVM.ToJava (e.Key), e => JavaVM.ToJava (e.Value));
			return JavaVM.NewReference (instance);
		}
	}
}
