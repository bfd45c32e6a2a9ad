/*
 * Declares the managed side of a Java binding for six Java interfaces in the
 * com.alvirel.eumagent.runtime package, so that C# code can call Java objects that implement them
 * and can implement them itself for Java to call. Each interface extends IJavaObject and
 * IDisposable, so an instance stands for a Java peer object whose handle lives until it is
 * disposed or collected. On every interface and member, a Register attribute ties the C# name to a
 * Java name and a JNI signature. Calls from C# into Java go through the invoker type named on the
 * interface. Calls from Java into a C# implementation go through the handler getter named in each
 * method's connector string.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace AlviRel.Agent.Droid.Binding
{
    /// <summary>
    /// Binds the Java interface com/alvirel/eumagent/runtime/CallTracker. The empty second argument
    /// is the signature slot, which types leave blank. The third names the invoker class that wraps
    /// a Java object implementing this interface when it crosses into C#. In every member's
    /// connector string, the text after the colon is a type name plus the assembly
    /// AlviRel.Agent.AndroidSDK.Binding. If that invoker class or assembly is renamed without
    /// updating these strings, the handler lookup fails at run time. SetStartTime takes JNI type J,
    /// a 64-bit Java long, which matches C# long exactly. WithArguments maps the Java varargs
    /// Object... parameter to a C# params array, so a caller can pass values inline, and it returns
    /// a CallTracker.
    /// </summary>
    [global::Android.Runtime.Register ("com/alvirel/eumagent/runtime/CallTracker", "", "AlviRel.Agent.Droid.Binding.ICallTrackerInvoker")]
    public interface ICallTracker : global::Android.Runtime.IJavaObject, global::System.IDisposable {

        // Metadata.xml XPath method reference: path="/api/package[@name='com.alvirel.eumagent.runtime']/class[@name='CallTracker']/method[@name='reportCallEnded' and count(parameter)=0]"
        [Register ("reportCallEnded", "()V", "GetReportCallEndedHandler:AlviRel.Agent.Droid.Binding.ICallTrackerInvoker, AlviRel.Agent.AndroidSDK.Binding")]
        void ReportCallEnded ();

        // Metadata.xml XPath method reference: path="/api/package[@name='com.alvirel.eumagent.runtime']/class[@name='CallTracker']/method[@name='reportCallEndedWithException' and count(parameter)=1 and parameter[1][@type='java.lang.Exception']]"
        [Register ("reportCallEndedWithException", "(Ljava/lang/Exception;)V", "GetReportCallEndedWithException_Ljava_lang_Exception_Handler:AlviRel.Agent.Droid.Binding.ICallTrackerInvoker, AlviRel.Agent.AndroidSDK.Binding")]
        void ReportCallEndedWithException (global::Java.Lang.Exception p0);

        // Metadata.xml XPath method reference: path="/api/package[@name='com.alvirel.eumagent.runtime']/class[@name='CallTracker']/method[@name='reportCallEndedWithReturnValue' and count(parameter)=1 and parameter[1][@type='java.lang.Object']]"
        [Register ("reportCallEndedWithReturnValue", "(Ljava/lang/Object;)V", "GetReportCallEndedWithReturnValue_Ljava_lang_Object_Handler:AlviRel.Agent.Droid.Binding.ICallTrackerInvoker, AlviRel.Agent.AndroidSDK.Binding")]
        void ReportCallEndedWithReturnValue (global::Java.Lang.Object p0);

        // Metadata.xml XPath method reference: path="/api/package[@name='com.alvirel.eumagent.runtime']/class[@name='CallTracker']/method[@name='setStartTime' and count(parameter)=1 and parameter[1][@type='long']]"
        [Register ("setStartTime", "(J)V", "GetSetStartTime_JHandler:AlviRel.Agent.Droid.Binding.ICallTrackerInvoker, AlviRel.Agent.AndroidSDK.Binding")]
        void SetStartTime (long p0);

        // Metadata.xml XPath method reference: path="/api/package[@name='com.alvirel.eumagent.runtime']/class[@name='CallTracker']/method[@name='withArguments' and count(parameter)=1 and parameter[1][@type='java.lang.Object...']]"
        [Register ("withArguments", "([Ljava/lang/Object;)Lcom/alvirel/eumagent/runtime/CallTracker;", "GetWithArguments_arrayLjava_lang_Object_Handler:AlviRel.Agent.Droid.Binding.ICallTrackerInvoker, AlviRel.Agent.AndroidSDK.Binding")]
        ICallTracker WithArguments (params global::Java.Lang.Object[] p0);

    }

    /// <summary>
    /// Binds the Java interface CollectorChannelFactory, which has a single factory method. Its JNI
    /// return type ()Lcom/alvirel/eumagent/runtime/CollectorChannel; names a Java class rather than
    /// an interface, so the C# return type is the bound class CollectorChannel, not an I-prefixed
    /// interface. A C# implementation of this interface receives calls from Java through the
    /// GetNewCollectorChannelHandler connector on the invoker type. A Java implementation is
    /// reached from C# through that same invoker.
    /// </summary>
    [global::Android.Runtime.Register ("com/alvirel/eumagent/runtime/CollectorChannelFactory", "", "AlviRel.Agent.Droid.Binding.ICollectorChannelFactoryInvoker")]
    public interface ICollectorChannelFactory : global::Android.Runtime.IJavaObject, global::System.IDisposable {

        // Metadata.xml XPath method reference: path="/api/package[@name='com.alvirel.eumagent.runtime']/class[@name='CollectorChannelFactory']/method[@name='newCollectorChannel' and count(parameter)=0]"
        [Register ("newCollectorChannel", "()Lcom/alvirel/eumagent/runtime/CollectorChannel;", "GetNewCollectorChannelHandler:AlviRel.Agent.Droid.Binding.ICollectorChannelFactoryInvoker, AlviRel.Agent.AndroidSDK.Binding")]
        global::AlviRel.Agent.Droid.Binding.CollectorChannel NewCollectorChannel ();

    }

    /// <summary>
    /// Binds the Java interface CrashReportCallback. Its one method is meant to be implemented in
    /// C# and called from Java, so the connector handler on ICrashReportCallbackInvoker is what
    /// routes the Java call into managed code. The JNI signature carries only a raw
    /// java.util.Collection. The CrashReportSummary element type in the C# ICollection therefore
    /// comes from the binding's marshaling and is not checked when the method is looked up by name
    /// and signature. OnCrashesReported returns void, written V in the signature.
    /// </summary>
    [global::Android.Runtime.Register ("com/alvirel/eumagent/runtime/CrashReportCallback", "", "AlviRel.Agent.Droid.Binding.ICrashReportCallbackInvoker")]
    public interface ICrashReportCallback : global::Android.Runtime.IJavaObject, global::System.IDisposable {

        // Metadata.xml XPath method reference: path="/api/package[@name='com.alvirel.eumagent.runtime']/class[@name='CrashReportCallback']/method[@name='onCrashesReported' and count(parameter)=1 and parameter[1][@type='java.util.Collection']]"
        [Register ("onCrashesReported", "(Ljava/util/Collection;)V", "GetOnCrashesReported_Ljava_util_Collection_Handler:AlviRel.Agent.Droid.Binding.ICrashReportCallbackInvoker, AlviRel.Agent.AndroidSDK.Binding")]
        void OnCrashesReported (global::System.Collections.Generic.ICollection<global::AlviRel.Agent.Droid.Binding.CrashReportSummary> p0);

    }

    /// <summary>
    /// Binds the Java interface HttpRequestTracker. Its Java getX methods appear as read-only C#
    /// properties, and its withX methods appear as methods that return an IHttpRequestTracker, so a
    /// caller can chain them, for example tracker.WithURL(u).WithResponseCode(200).ReportDone().
    /// This file does not show whether each with-call returns the same Java object or a different
    /// one. The typed WithUserData overloads take boxed Java types such as Java.Lang.Boolean,
    /// Double, Long and java.util.Date, not C# primitives, so each value has to be a Java object
    /// before it is passed in.
    /// </summary>
    [global::Android.Runtime.Register ("com/alvirel/eumagent/runtime/HttpRequestTracker", "", "AlviRel.Agent.Droid.Binding.IHttpRequestTrackerInvoker")]
    public interface IHttpRequestTracker : global::Android.Runtime.IJavaObject, global::System.IDisposable {

        // Metadata.xml XPath method reference: path="/api/package[@name='com.alvirel.eumagent.runtime']/class[@name='HttpRequestTracker']/method[@name='getError' and count(parameter)=0]"
        string Error {
            // For a bound property, the Register attribute goes on the get accessor, not on the
            // property, because the accessor is what maps to the Java method getError. The
            // signature ()Ljava/lang/String; returns a Java String, which the binding turns into a
            // C# string.
            [Register ("getError", "()Ljava/lang/String;", "GetGetErrorHandler:AlviRel.Agent.Droid.Binding.IHttpRequestTrackerInvoker, AlviRel.Agent.AndroidSDK.Binding")]
            get;
        }

        // Metadata.xml XPath method reference: path="/api/package[@name='com.alvirel.eumagent.runtime']/class[@name='HttpRequestTracker']/method[@name='getException' and count(parameter)=0]"
        global::Java.Lang.Exception Exception {
            // Maps to getException with return type java.lang.Exception. It is kept separate from
            // the Throwable property further down, which uses the broader java.lang.Throwable
            // type. The two are bound to different Java methods and cannot be swapped.
            [Register ("getException", "()Ljava/lang/Exception;", "GetGetExceptionHandler:AlviRel.Agent.Droid.Binding.IHttpRequestTrackerInvoker, AlviRel.Agent.AndroidSDK.Binding")]
            get;
        }

        // Metadata.xml XPath method reference: path="/api/package[@name='com.alvirel.eumagent.runtime']/class[@name='HttpRequestTracker']/method[@name='getInstrumentationSource' and count(parameter)=0]"
        string InstrumentationSource {
            // Reads the value that WithInstrumentationSource sets on the Java side, through the
            // Java method getInstrumentationSource. The ()Ljava/lang/String; signature means the
            // result comes back as a C# string.
            [Register ("getInstrumentationSource", "()Ljava/lang/String;", "GetGetInstrumentationSourceHandler:AlviRel.Agent.Droid.Binding.IHttpRequestTrackerInvoker, AlviRel.Agent.AndroidSDK.Binding")]
            get;
        }

        // Metadata.xml XPath method reference: path="/api/package[@name='com.alvirel.eumagent.runtime']/class[@name='HttpRequestTracker']/method[@name='getRequestContentLength' and count(parameter)=0]"
        global::Java.Lang.Long RequestContentLength {
            // The return type is the boxed java.lang.Long, not the primitive J. This makes it a
            // reference type, so callers must be ready for a null result where a plain long could
            // never be null. WithRequestContentLength takes the same boxed type.
            [Register ("getRequestContentLength", "()Ljava/lang/Long;", "GetGetRequestContentLengthHandler:AlviRel.Agent.Droid.Binding.IHttpRequestTrackerInvoker, AlviRel.Agent.AndroidSDK.Binding")]
            get;
        }

        // Metadata.xml XPath method reference: path="/api/package[@name='com.alvirel.eumagent.runtime']/class[@name='HttpRequestTracker']/method[@name='getRequestHeaderFields' and count(parameter)=0]"
        global::Java.Util.IMap RequestHeaderFields {
            // Returns the Java java.util.Map as the binding's IMap wrapper, not as a C#
            // dictionary. Keys and values stay Java objects, and the map's generic types are not
            // part of the JNI signature ()Ljava/util/Map;.
            [Register ("getRequestHeaderFields", "()Ljava/util/Map;", "GetGetRequestHeaderFieldsHandler:AlviRel.Agent.Droid.Binding.IHttpRequestTrackerInvoker, AlviRel.Agent.AndroidSDK.Binding")]
            get;
        }

        // Metadata.xml XPath method reference: path="/api/package[@name='com.alvirel.eumagent.runtime']/class[@name='HttpRequestTracker']/method[@name='getResponseCode' and count(parameter)=0]"
        int ResponseCode {
            [Register ("getResponseCode", "()I", "GetGetResponseCodeHandler:AlviRel.Agent.Droid.Binding.IHttpRequestTrackerInvoker, AlviRel.Agent.AndroidSDK.Binding")]
            get;
        }

        // Metadata.xml XPath method reference: path="/api/package[@name='com.alvirel.eumagent.runtime']/class[@name='HttpRequestTracker']/method[@name='getResponseContentLength' and count(parameter)=0]"
        global::Java.Lang.Long ResponseContentLength {
            // Like RequestContentLength, this returns a boxed java.lang.Long through
            // ()Ljava/lang/Long;, so a null result is possible and must be checked before the
            // value is unboxed.
            [Register ("getResponseContentLength", "()Ljava/lang/Long;", "GetGetResponseContentLengthHandler:AlviRel.Agent.Droid.Binding.IHttpRequestTrackerInvoker, AlviRel.Agent.AndroidSDK.Binding")]
            get;
        }

        // Metadata.xml XPath method reference: path="/api/package[@name='com.alvirel.eumagent.runtime']/class[@name='HttpRequestTracker']/method[@name='getResponseHeaderFields' and count(parameter)=0]"
        global::Java.Util.IMap ResponseHeaderFields {
            // Returns the response headers as a Java Map wrapper. The same rule as
            // RequestHeaderFields applies: entries are Java objects, and their types are not fixed
            // by the signature.
            [Register ("getResponseHeaderFields", "()Ljava/util/Map;", "GetGetResponseHeaderFieldsHandler:AlviRel.Agent.Droid.Binding.IHttpRequestTrackerInvoker, AlviRel.Agent.AndroidSDK.Binding")]
            get;
        }

        // Metadata.xml XPath method reference: path="/api/package[@name='com.alvirel.eumagent.runtime']/class[@name='HttpRequestTracker']/method[@name='getThrowable' and count(parameter)=0]"
        global::Java.Lang.Throwable Throwable {
            // Bound to getThrowable with type java.lang.Throwable, which is wider than the
            // Exception property above because it also covers Java errors. WithThrowable sets the
            // same type.
            [Register ("getThrowable", "()Ljava/lang/Throwable;", "GetGetThrowableHandler:AlviRel.Agent.Droid.Binding.IHttpRequestTrackerInvoker, AlviRel.Agent.AndroidSDK.Binding")]
            get;
        }

        // Metadata.xml XPath method reference: path="/api/package[@name='com.alvirel.eumagent.runtime']/class[@name='HttpRequestTracker']/method[@name='getURL' and count(parameter)=0]"
        global::Java.Net.URL URL {
            // The Java name getURL keeps its all-capital acronym, so the C# property is URL. It
            // returns a java.net.URL wrapper, not a System.Uri. Renaming the property does not
            // change the binding, because the Register attribute on this accessor holds the Java
            // name.
            [Register ("getURL", "()Ljava/net/URL;", "GetGetURLHandler:AlviRel.Agent.Droid.Binding.IHttpRequestTrackerInvoker, AlviRel.Agent.AndroidSDK.Binding")]
            get;
        }

        // Metadata.xml XPath method reference: path="/api/package[@name='com.alvirel.eumagent.runtime']/class[@name='HttpRequestTracker']/method[@name='reportDone' and count(parameter)=0]"
        [Register ("reportDone", "()V", "GetReportDoneHandler:AlviRel.Agent.Droid.Binding.IHttpRequestTrackerInvoker, AlviRel.Agent.AndroidSDK.Binding")]
        void ReportDone ();

        // Metadata.xml XPath method reference: path="/api/package[@name='com.alvirel.eumagent.runtime']/class[@name='HttpRequestTracker']/method[@name='setStartTime' and count(parameter)=1 and parameter[1][@type='long']]"
        [Register ("setStartTime", "(J)V", "GetSetStartTime_JHandler:AlviRel.Agent.Droid.Binding.IHttpRequestTrackerInvoker, AlviRel.Agent.AndroidSDK.Binding")]
        void SetStartTime (long p0);

        // Metadata.xml XPath method reference: path="/api/package[@name='com.alvirel.eumagent.runtime']/class[@name='HttpRequestTracker']/method[@name='withError' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
        [Register ("withError", "(Ljava/lang/String;)Lcom/alvirel/eumagent/runtime/HttpRequestTracker;", "GetWithError_Ljava_lang_String_Handler:AlviRel.Agent.Droid.Binding.IHttpRequestTrackerInvoker, AlviRel.Agent.AndroidSDK.Binding")]
        global::AlviRel.Agent.Droid.Binding.IHttpRequestTracker WithError (string p0);

        // Metadata.xml XPath method reference: path="/api/package[@name='com.alvirel.eumagent.runtime']/class[@name='HttpRequestTracker']/method[@name='withInstrumentationSource' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
        [Register ("withInstrumentationSource", "(Ljava/lang/String;)Lcom/alvirel/eumagent/runtime/HttpRequestTracker;", "GetWithInstrumentationSource_Ljava_lang_String_Handler:AlviRel.Agent.Droid.Binding.IHttpRequestTrackerInvoker, AlviRel.Agent.AndroidSDK.Binding")]
        global::AlviRel.Agent.Droid.Binding.IHttpRequestTracker WithInstrumentationSource (string p0);

        // Metadata.xml XPath method reference: path="/api/package[@name='com.alvirel.eumagent.runtime']/class[@name='HttpRequestTracker']/method[@name='withRequestContentLength' and count(parameter)=1 and parameter[1][@type='java.lang.Long']]"
        [Register ("withRequestContentLength", "(Ljava/lang/Long;)Lcom/alvirel/eumagent/runtime/HttpRequestTracker;", "GetWithRequestContentLength_Ljava_lang_Long_Handler:AlviRel.Agent.Droid.Binding.IHttpRequestTrackerInvoker, AlviRel.Agent.AndroidSDK.Binding")]
        global::AlviRel.Agent.Droid.Binding.IHttpRequestTracker WithRequestContentLength (global::Java.Lang.Long p0);

        // Metadata.xml XPath method reference: path="/api/package[@name='com.alvirel.eumagent.runtime']/class[@name='HttpRequestTracker']/method[@name='withRequestHeaderFields' and count(parameter)=1 and parameter[1][@type='java.util.Map']]"
        [Register ("withRequestHeaderFields", "(Ljava/util/Map;)Lcom/alvirel/eumagent/runtime/HttpRequestTracker;", "GetWithRequestHeaderFields_Ljava_util_Map_Handler:AlviRel.Agent.Droid.Binding.IHttpRequestTrackerInvoker, AlviRel.Agent.AndroidSDK.Binding")]
        global::AlviRel.Agent.Droid.Binding.IHttpRequestTracker WithRequestHeaderFields (global::Java.Util.IMap p0);

        // Metadata.xml XPath method reference: path="/api/package[@name='com.alvirel.eumagent.runtime']/class[@name='HttpRequestTracker']/method[@name='withResponseCode' and count(parameter)=1 and parameter[1][@type='int']]"
        [Register ("withResponseCode", "(I)Lcom/alvirel/eumagent/runtime/HttpRequestTracker;", "GetWithResponseCode_IHandler:AlviRel.Agent.Droid.Binding.IHttpRequestTrackerInvoker, AlviRel.Agent.AndroidSDK.Binding")]
        global::AlviRel.Agent.Droid.Binding.IHttpRequestTracker WithResponseCode (int p0);

        // Metadata.xml XPath method reference: path="/api/package[@name='com.alvirel.eumagent.runtime']/class[@name='HttpRequestTracker']/method[@name='withResponseContentLength' and count(parameter)=1 and parameter[1][@type='java.lang.Long']]"
        [Register ("withResponseContentLength", "(Ljava/lang/Long;)Lcom/alvirel/eumagent/runtime/HttpRequestTracker;", "GetWithResponseContentLength_Ljava_lang_Long_Handler:AlviRel.Agent.Droid.Binding.IHttpRequestTrackerInvoker, AlviRel.Agent.AndroidSDK.Binding")]
        global::AlviRel.Agent.Droid.Binding.IHttpRequestTracker WithResponseContentLength (global::Java.Lang.Long p0);

        // Metadata.xml XPath method reference: path="/api/package[@name='com.alvirel.eumagent.runtime']/class[@name='HttpRequestTracker']/method[@name='withResponseHeaderFields' and count(parameter)=1 and parameter[1][@type='java.util.Map']]"
        [Register ("withResponseHeaderFields", "(Ljava/util/Map;)Lcom/alvirel/eumagent/runtime/HttpRequestTracker;", "GetWithResponseHeaderFields_Ljava_util_Map_Handler:AlviRel.Agent.Droid.Binding.IHttpRequestTrackerInvoker, AlviRel.Agent.AndroidSDK.Binding")]
        global::AlviRel.Agent.Droid.Binding.IHttpRequestTracker WithResponseHeaderFields (global::Java.Util.IMap p0);

        // Metadata.xml XPath method reference: path="/api/package[@name='com.alvirel.eumagent.runtime']/class[@name='HttpRequestTracker']/method[@name='withStatusLine' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
        [Register ("withStatusLine", "(Ljava/lang/String;)Lcom/alvirel/eumagent/runtime/HttpRequestTracker;", "GetWithStatusLine_Ljava_lang_String_Handler:AlviRel.Agent.Droid.Binding.IHttpRequestTrackerInvoker, AlviRel.Agent.AndroidSDK.Binding")]
        global::AlviRel.Agent.Droid.Binding.IHttpRequestTracker WithStatusLine (string p0);

        // Metadata.xml XPath method reference: path="/api/package[@name='com.alvirel.eumagent.runtime']/class[@name='HttpRequestTracker']/method[@name='withThrowable' and count(parameter)=1 and parameter[1][@type='java.lang.Throwable']]"
        [Register ("withThrowable", "(Ljava/lang/Throwable;)Lcom/alvirel/eumagent/runtime/HttpRequestTracker;", "GetWithThrowable_Ljava_lang_Throwable_Handler:AlviRel.Agent.Droid.Binding.IHttpRequestTrackerInvoker, AlviRel.Agent.AndroidSDK.Binding")]
        global::AlviRel.Agent.Droid.Binding.IHttpRequestTracker WithThrowable (global::Java.Lang.Throwable p0);

        // Metadata.xml XPath method reference: path="/api/package[@name='com.alvirel.eumagent.runtime']/class[@name='HttpRequestTracker']/method[@name='withURL' and count(parameter)=1 and parameter[1][@type='java.net.URL']]"
        [Register ("withURL", "(Ljava/net/URL;)Lcom/alvirel/eumagent/runtime/HttpRequestTracker;", "GetWithURL_Ljava_net_URL_Handler:AlviRel.Agent.Droid.Binding.IHttpRequestTrackerInvoker, AlviRel.Agent.AndroidSDK.Binding")]
        global::AlviRel.Agent.Droid.Binding.IHttpRequestTracker WithURL (global::Java.Net.URL p0);

        // Metadata.xml XPath method reference: path="/api/package[@name='com.alvirel.eumagent.runtime']/class[@name='HttpRequestTracker']/method[@name='withUserData' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='java.lang.String']]"
        [Register ("withUserData", "(Ljava/lang/String;Ljava/lang/String;)Lcom/alvirel/eumagent/runtime/HttpRequestTracker;", "GetWithUserData_Ljava_lang_String_Ljava_lang_String_Handler:AlviRel.Agent.Droid.Binding.IHttpRequestTrackerInvoker, AlviRel.Agent.AndroidSDK.Binding")]
        global::AlviRel.Agent.Droid.Binding.IHttpRequestTracker WithUserData (string p0, string p1);

        // Metadata.xml XPath method reference: path="/api/package[@name='com.alvirel.eumagent.runtime']/class[@name='HttpRequestTracker']/method[@name='withUserDataBoolean' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='java.lang.Boolean']]"
        [Register ("withUserDataBoolean", "(Ljava/lang/String;Ljava/lang/Boolean;)Lcom/alvirel/eumagent/runtime/HttpRequestTracker;", "GetWithUserDataBoolean_Ljava_lang_String_Ljava_lang_Boolean_Handler:AlviRel.Agent.Droid.Binding.IHttpRequestTrackerInvoker, AlviRel.Agent.AndroidSDK.Binding")]
        global::AlviRel.Agent.Droid.Binding.IHttpRequestTracker WithUserDataBoolean (string p0, global::Java.Lang.Boolean p1);

        // Metadata.xml XPath method reference: path="/api/package[@name='com.alvirel.eumagent.runtime']/class[@name='HttpRequestTracker']/method[@name='withUserDataDate' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='java.util.Date']]"
        [Register ("withUserDataDate", "(Ljava/lang/String;Ljava/util/Date;)Lcom/alvirel/eumagent/runtime/HttpRequestTracker;", "GetWithUserDataDate_Ljava_lang_String_Ljava_util_Date_Handler:AlviRel.Agent.Droid.Binding.IHttpRequestTrackerInvoker, AlviRel.Agent.AndroidSDK.Binding")]
        global::AlviRel.Agent.Droid.Binding.IHttpRequestTracker WithUserDataDate (string p0, global::Java.Util.Date p1);

        // Metadata.xml XPath method reference: path="/api/package[@name='com.alvirel.eumagent.runtime']/class[@name='HttpRequestTracker']/method[@name='withUserDataDouble' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='java.lang.Double']]"
        [Register ("withUserDataDouble", "(Ljava/lang/String;Ljava/lang/Double;)Lcom/alvirel/eumagent/runtime/HttpRequestTracker;", "GetWithUserDataDouble_Ljava_lang_String_Ljava_lang_Double_Handler:AlviRel.Agent.Droid.Binding.IHttpRequestTrackerInvoker, AlviRel.Agent.AndroidSDK.Binding")]
        global::AlviRel.Agent.Droid.Binding.IHttpRequestTracker WithUserDataDouble (string p0, global::Java.Lang.Double p1);

        // Metadata.xml XPath method reference: path="/api/package[@name='com.alvirel.eumagent.runtime']/class[@name='HttpRequestTracker']/method[@name='withUserDataLong' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='java.lang.Long']]"
        [Register ("withUserDataLong", "(Ljava/lang/String;Ljava/lang/Long;)Lcom/alvirel/eumagent/runtime/HttpRequestTracker;", "GetWithUserDataLong_Ljava_lang_String_Ljava_lang_Long_Handler:AlviRel.Agent.Droid.Binding.IHttpRequestTrackerInvoker, AlviRel.Agent.AndroidSDK.Binding")]
        global::AlviRel.Agent.Droid.Binding.IHttpRequestTracker WithUserDataLong (string p0, global::Java.Lang.Long p1);

    }

    /// <summary>
    /// Binds the Java interface NetworkRequestCallback. Its single method takes an
    /// HttpRequestTracker and returns JNI type Z, a Java boolean, which becomes a C# bool. When C#
    /// implements this interface, Java calls reach OnNetworkRequest through the connector handler
    /// on INetworkRequestCallbackInvoker. The value the implementation returns is passed straight
    /// back to the Java caller.
    /// </summary>
    [global::Android.Runtime.Register ("com/alvirel/eumagent/runtime/NetworkRequestCallback", "", "AlviRel.Agent.Droid.Binding.INetworkRequestCallbackInvoker")]
    public interface INetworkRequestCallback : global::Android.Runtime.IJavaObject, global::System.IDisposable {

        // Metadata.xml XPath method reference: path="/api/package[@name='com.alvirel.eumagent.runtime']/class[@name='NetworkRequestCallback']/method[@name='onNetworkRequest' and count(parameter)=1 and parameter[1][@type='com.alvirel.eumagent.runtime.HttpRequestTracker']]"
        [Register ("onNetworkRequest", "(Lcom/alvirel/eumagent/runtime/HttpRequestTracker;)Z", "GetOnNetworkRequest_Lcom_alvirel_eumagent_runtime_HttpRequestTracker_Handler:AlviRel.Agent.Droid.Binding.INetworkRequestCallbackInvoker, AlviRel.Agent.AndroidSDK.Binding")]
        bool OnNetworkRequest (global::AlviRel.Agent.Droid.Binding.IHttpRequestTracker p0);

    }

    /// <summary>
    /// Binds the Java interface SessionFrame, which has two void methods: End, with signature ()V,
    /// and UpdateName, which takes one Java String converted from a C# string. The calls are
    /// dispatched through ISessionFrameInvoker. The connector strings point to the assembly
    /// AlviRel.Agent.AndroidSDK.Binding, the same as every other interface here.
    /// </summary>
    [global::Android.Runtime.Register ("com/alvirel/eumagent/runtime/SessionFrame", "", "AlviRel.Agent.Droid.Binding.ISessionFrameInvoker")]
    public interface ISessionFrame : global::Android.Runtime.IJavaObject, global::System.IDisposable {

        // Metadata.xml XPath method reference: path="/api/package[@name='com.alvirel.eumagent.runtime']/class[@name='SessionFrame']/method[@name='end' and count(parameter)=0]"
        [Register ("end", "()V", "GetEndHandler:AlviRel.Agent.Droid.Binding.ISessionFrameInvoker, AlviRel.Agent.AndroidSDK.Binding")]
        void End ();

        // Metadata.xml XPath method reference: path="/api/package[@name='com.alvirel.eumagent.runtime']/class[@name='SessionFrame']/method[@name='updateName' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
        [Register ("updateName", "(Ljava/lang/String;)V", "GetUpdateName_Ljava_lang_String_Handler:AlviRel.Agent.Droid.Binding.ISessionFrameInvoker, AlviRel.Agent.AndroidSDK.Binding")]
        void UpdateName (string p0);

    }
}
