// Stands in for the Java VM behind JNI on an Android device: Java objects are entries of a table reached through
// numbered references (local and global alike), classes are objects of that table, and every call of a Java
// member (constructor, method, field read or write) is written to Java.Interop.JavaJournal. No Java code runs:
// a method answers the default value of its declared primitive type, or a new object of its declared class.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Threading;
using Android.Runtime;

namespace Java.Interop
{
	internal sealed class JavaInstance
	{
		public JavaInstance (int id, string @class, object value)
		{
			Id = id;
			Class = @class;
			Value = value;
		}

		public int Id { get; }
		public string Class { get; }
		// a java/lang/String's text, a java/lang/Class's name, or the arguments its constructor was called with
		public object Value { get; }
		public Dictionary<string, object> Fields { get; } = new Dictionary<string, object> ();
		public List<object> Items;
		public Dictionary<object, object> Map;
		public IJavaObject Peer;
	}

	internal static unsafe class JavaVM
	{
		static readonly object gate = new object ();
		static readonly Dictionary<IntPtr, JavaInstance> references = new Dictionary<IntPtr, JavaInstance> ();
		static readonly Dictionary<string, JavaInstance> classes = new Dictionary<string, JavaInstance> ();
		static readonly Dictionary<string, Type> peerTypes = new Dictionary<string, Type> ();
		static readonly List<string[]> methods = new List<string[]> ();
		static long lastReference;
		static int lastId;

		public static JavaInstance NewInstance (string @class, object value = null)
		{
			return new JavaInstance (Interlocked.Increment (ref lastId), @class, value);
		}

		public static JavaInstance ClassOf (string name)
		{
			// Any name gets a class object on first use. JNI FindClass instead raises
			// NoClassDefFoundError for a class the VM cannot load.
			lock (gate) {
				if (!classes.TryGetValue (name, out var c))
					classes [name] = c = NewInstance ("java/lang/Class", name);
				return c;
			}
		}

		public static IntPtr NewReference (JavaInstance instance)
		{
			if (instance == null)
				return IntPtr.Zero;
			lock (gate) {
				// A reference is never freed when a call returns, and there is no limit on how
				// many are live. In JNI, a local reference lasts only until its native method
				// returns, and the number of live local references is limited.
				var reference = new IntPtr (++lastReference);
				references [reference] = instance;
				return reference;
			}
		}

		public static JavaInstance Deref (IntPtr reference)
		{
			if (reference == IntPtr.Zero)
				return null;
			lock (gate) {
				if (!references.TryGetValue (reference, out var instance))
					throw new ArgumentException ($"0x{reference.ToInt64 ():x} is not a live Java reference.");
				return instance;
			}
		}

		public static void DeleteReference (IntPtr reference)
		{
			lock (gate)
				references.Remove (reference);
		}

		public static void Release (IntPtr reference, JniHandleOwnership transfer)
		{
			if (transfer != JniHandleOwnership.DoNotTransfer)
				DeleteReference (reference);
		}

		// Peers: the managed object that stands for a Java object.

		public static void RegisterPeerType (string name, Type type)
		{
			lock (gate)
				if (!peerTypes.ContainsKey (name))
					peerTypes [name] = type;
		}

		static Type PeerTypeOf (string name)
		{
			lock (gate)
				return peerTypes.TryGetValue (name, out var type) ? type : null;
		}

		public static IntPtr Attach (IJavaObject peer, IntPtr reference, JniHandleOwnership transfer)
		{
			if (reference == IntPtr.Zero)
				return IntPtr.Zero;
			var instance = Deref (reference);
			var own = transfer == JniHandleOwnership.TransferGlobalRef ? reference : NewReference (instance);
			if (transfer == JniHandleOwnership.TransferLocalRef)
				DeleteReference (reference);
			lock (gate)
				if (instance.Peer == null)
					instance.Peer = peer;
			return own;
		}

		public static void Detach (IJavaObject peer, IntPtr reference)
		{
			if (reference == IntPtr.Zero)
				return;
			var instance = Deref (reference);
			lock (gate)
				if (instance.Peer == peer)
					instance.Peer = null;
			DeleteReference (reference);
		}

		public static object GetObject (IntPtr reference, JniHandleOwnership transfer, Type type)
		{
			if (reference == IntPtr.Zero)
				return null;
			var instance = Deref (reference);
			object peer = instance.Peer;
			if (!type.IsInstanceOfType (peer))
				peer = Activator.CreateInstance (ConcreteType (type, instance), BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic,
						null, new object [] { reference, JniHandleOwnership.DoNotTransfer }, null);
			Release (reference, transfer);
			return peer;
		}

		// The managed type a Java object is given: its class's own peer type, or an interface's Invoker.
		static Type ConcreteType (Type type, JavaInstance instance)
		{
			var known = PeerTypeOf (instance.Class);
			if (known != null && type.IsAssignableFrom (known) && !known.IsAbstract && !known.IsInterface)
				return known;
			if (!type.IsInterface)
				return type;
			var connector = type.GetCustomAttribute<RegisterAttribute> (false)?.Connector;
			return (string.IsNullOrEmpty (connector) ? null : type.Assembly.GetType (connector))
				?? throw new InvalidCastException ($"No Invoker for {type.FullName}.");
		}

		public static bool IsInstanceOf (JavaInstance instance, string className)
		{
			// JNI IsInstanceOf follows the Java class hierarchy; this answers from the same class
			// name, java/lang/Object, or registered managed peer types only. It is false when
			// className has no registered peer type. It is also false when the object has neither
			// an attached peer nor a registered peer type for its own class. For example, a
			// java/util/ArrayList object with no peer, tested against java/util/List, is false
			// unless both names are registered and the first type is assignable to the second.
			if (instance.Class == className || className == "java/lang/Object")
				return true;
			var target = PeerTypeOf (className);
			var actual = instance.Peer?.GetType () ?? PeerTypeOf (instance.Class);
			return target != null && actual != null && target.IsAssignableFrom (actual);
		}

		// Members.

		public static IntPtr MethodId (string className, string name, string signature)
		{
			// Any class, name and signature is accepted here, where JNI GetMethodID raises
			// NoSuchMethodError for a method the class does not declare. Each call adds a new
			// entry, so asking for the same method twice gives two different IDs.
			lock (gate) {
				methods.Add (new [] { className, name, signature });
				return new IntPtr (methods.Count);
			}
		}

		public static object CallMethod (IntPtr self, IntPtr methodId, JniArgumentValue* args)
		{
			string [] method;
			lock (gate)
				method = methods [(int) methodId - 1];
			return Invoke ("call", method [0], Deref (self), method [1], method [2], args);
		}

		// encodedMember: "name.(parameters)return" of a method, "name.type" of a field.
		public static object Invoke (string className, JavaInstance self, string encodedMember, JniArgumentValue* args)
		{
			int dot = encodedMember.IndexOf ('.');
			return Invoke ("call", className, self, encodedMember.Substring (0, dot), encodedMember.Substring (dot + 1), args);
		}

		static object Invoke (string kind, string className, JavaInstance self, string name, string signature, JniArgumentValue* args)
		{
			var types = ParameterTypes (signature);
			var values = new object [types.Count];
			for (int i = 0; i < values.Length; i++)
				values [i] = Read (args + i, types [i]);
			var result = Result (signature.Substring (signature.IndexOf (')') + 1));
			Journal (kind, className, self, name, signature, values, result);
			return result;
		}

		// Creates an object through its constructor; arguments are Java values (strings, boxed primitives, objects).
		public static IntPtr NewObject (string className, string signature, params object [] args)
		{
			var instance = NewInstance (className, args);
			Journal ("new", className, null, "<init>", signature, args, instance);
			return NewReference (instance);
		}

		public static object GetField (string className, JavaInstance self, string encodedMember)
		{
			int dot = encodedMember.IndexOf ('.');
			string name = encodedMember.Substring (0, dot), type = encodedMember.Substring (dot + 1);
			var owner = self ?? ClassOf (className);
			object value;
			lock (gate)
				if (!owner.Fields.TryGetValue (name, out value))
					value = type [0] == 'L' || type [0] == '[' ? null : Result (type);
			Journal ("get", className, self, name, type, new object [0], value);
			return value;
		}

		public static void SetField (string className, JavaInstance self, string encodedMember, object value)
		{
			int dot = encodedMember.IndexOf ('.');
			string name = encodedMember.Substring (0, dot), type = encodedMember.Substring (dot + 1);
			var owner = self ?? ClassOf (className);
			lock (gate)
				owner.Fields [name] = value;
			Journal ("set", className, self, name, type, new [] { value }, null);
		}

		static List<string> ParameterTypes (string signature)
		{
			var types = new List<string> ();
			int i = 1;
			while (signature [i] != ')') {
				int start = i;
				while (signature [i] == '[')
					i++;
				if (signature [i] == 'L')
					i = signature.IndexOf (';', i);
				i++;
				types.Add (signature.Substring (start, i - start));
			}
			return types;
		}

		static object Read (JniArgumentValue* arg, string type)
		{
			switch (type [0]) {
			case 'Z': return arg->z;
			case 'B': return arg->b;
			case 'C': return arg->c;
			case 'S': return arg->s;
			case 'I': return arg->i;
			case 'J': return arg->j;
			case 'F': return arg->f;
			case 'D': return arg->d;
			default: return Deref (arg->l);
			}
		}

		// What a member of the given declared type answers: a primitive's default value, or a new object of its class.
		static object Result (string type)
		{
			switch (type [0]) {
			case 'V': return null;
			case 'Z': return false;
			case 'B': return (sbyte) 0;
			case 'C': return '\0';
			case 'S': return (short) 0;
			case 'I': return 0;
			case 'J': return 0L;
			case 'F': return 0f;
			case 'D': return 0d;
			case '[': return new JavaInstance (Interlocked.Increment (ref lastId), type, null) { Items = new List<object> () };
			default:
				var className = type.Substring (1, type.Length - 2);
				return NewInstance (className, className == "java/lang/String" ? "" : null);
			}
		}

		// Java values: null, a boxed primitive, a string (in collections) or a JavaInstance.

		public static IntPtr ToReference (object value)
		{
			return value is string s ? NewReference (NewInstance ("java/lang/String", s)) : NewReference (value as JavaInstance);
		}

		public static object ToJava (object value)
		{
			switch (value) {
			case null:
				return null;
			case string _:
				return value;
			case IJavaObject peer:
				return Deref (peer.Handle);
			case IDictionary dictionary:
				var map = NewInstance ("java/util/HashMap");
				map.Map = new Dictionary<object, object> ();
				foreach (DictionaryEntry entry in dictionary)
					map.Map [ToJava (entry.Key)] = ToJava (entry.Value);
				return map;
			case IEnumerable items:
				var list = NewInstance ("java/util/ArrayList");
				list.Items = items.Cast<object> ().Select (ToJava).ToList ();
				return list;
			default:
				return value;
			}
		}

		public static object FromJava (object value, Type type)
		{
			if (value == null)
				return type.IsValueType ? Activator.CreateInstance (type) : null;
			if (value is JavaInstance instance) {
				if (instance.Class == "java/lang/String")
					return instance.Value;
				if (type.IsGenericType && type.GetGenericTypeDefinition () == typeof (IDictionary<,>))
					type = typeof (JavaDictionary<,>).MakeGenericType (type.GetGenericArguments ());
				else if (type.IsGenericType && (type.GetGenericTypeDefinition () == typeof (IList<>) || type.GetGenericTypeDefinition () == typeof (ICollection<>)))
					type = typeof (JavaList<>).MakeGenericType (type.GetGenericArguments ());
				else if (!typeof (IJavaObject).IsAssignableFrom (type))
					type = typeof (Java.Lang.Object);
				return GetObject (NewReference (instance), JniHandleOwnership.TransferLocalRef, type);
			}
			return type.IsInstanceOfType (value) ? value : Convert.ChangeType (value, type, CultureInfo.InvariantCulture);
		}

		// Journal.

		static void Journal (string kind, string className, JavaInstance self, string name, string signature, object [] args, object result)
		{
			JavaJournal.Append (new JavaCall (kind, className, self?.Id ?? 0, name, signature,
					args.Select (a => Render (a)).ToArray (), result == null && kind != "get" ? null : Render (result)));
		}

		static string Render (object value)
		{
			switch (value) {
			case null:
				return "null";
			case string s:
				return "\"" + s.Replace ("\\", "\\\\").Replace ("\"", "\\\"").Replace ("\r", "\\r").Replace ("\n", "\\n") + "\"";
			case bool b:
				return b ? "true" : "false";
			case JavaInstance instance when instance.Class == "java/lang/String" || instance.Class == "java/lang/Class":
				return Render (instance.Value);
			case JavaInstance instance when instance.Map != null:
				return "{" + string.Join (", ", instance.Map.Select (e => Render (e.Key) + "=" + Render (e.Value))) + "}";
			case JavaInstance instance when instance.Items != null:
				return "[" + string.Join (", ", instance.Items.Select (Render)) + "]";
			case JavaInstance instance:
				return instance.Class + "#" + instance.Id + (instance.Value is object [] args ? "(" + string.Join (", ", args.Select (Render)) + ")" : "");
			default:
				return Convert.ToString (value, CultureInfo.InvariantCulture);
			}
		}
	}
}
