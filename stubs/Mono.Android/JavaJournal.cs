// Stands in for what a device shows of the calls made into Java (a debugger or the agent's own log): the stand-in
// host writes every call of a Java member here, in order. Set LANTEVAN_JAVA_JOURNAL (to anything but 0) to see
// each call on standard error as it is made.
using System;
using System.Collections.Generic;

namespace Java.Interop
{
	public sealed class JavaCall
	{
		internal JavaCall (string kind, string className, int receiver, string member, string signature, IReadOnlyList<string> arguments, string result)
		{
			Kind = kind;
			Class = className;
			Receiver = receiver;
			Member = member;
			Signature = signature;
			Arguments = arguments;
			Result = result;
		}

		// "new" (a constructor), "call" (a method), "get" or "set" (a field)
		public string Kind { get; }
		// JNI name of the class whose member is called, e.g. com/alvirel/eumagent/runtime/Instrumentation
		public string Class { get; }
		// number of the object the member is called on; 0 for a static member
		public int Receiver { get; }
		public string Member { get; }
		// JNI signature, e.g. (Ljava/lang/Throwable;I)V, or a field's type
		public string Signature { get; }
		// the arguments as text: strings quoted, objects as class#number(constructor arguments)
		public IReadOnlyList<string> Arguments { get; }
		// the value answered, as text; null for a void method or a field write
		public string Result { get; }

		public override string ToString ()
		{
			return $"{Kind} {Class}{(Receiver == 0 ? "" : "#" + Receiver)}.{Member} {Signature} ({string.Join (", ", Arguments)})"
				+ (Result == null ? "" : " -> " + Result);
		}
	}

	public static class JavaJournal
	{
		static readonly List<JavaCall> calls = new List<JavaCall> ();
		static readonly string echo = Environment.GetEnvironmentVariable ("LANTEVAN_JAVA_JOURNAL");

		public static IReadOnlyList<JavaCall> Calls {
			get {
				lock (calls)
					return calls.ToArray ();
			}
		}

		public static event Action<JavaCall> Called;

		internal static void Append (JavaCall call)
		{
			lock (calls)
				calls.Add (call);
			if (!string.IsNullOrEmpty (echo) && echo != "0")
				Console.Error.WriteLine ("[java] " + call);
			Called?.Invoke (call);
		}
	}
}
