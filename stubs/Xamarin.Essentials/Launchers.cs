// Stand-in for Xamarin.Essentials' outward actions (Browser, Launcher with OpenFileRequest and
// ReadOnlyFile, Email with EmailMessage, Sms with SmsMessage, PhoneDialer, Clipboard) and
// FeatureNotSupportedException: each action is written to the console as one line.
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Xamarin.Essentials
{
    public class FeatureNotSupportedException : NotSupportedException
    {
        public FeatureNotSupportedException()
        {
        }

        public FeatureNotSupportedException(string message) : base(message)
        {
        }
    }

    public static class Browser
    {
        public static Task OpenAsync(string uri) => OpenAsync(new Uri(uri));

        public static Task OpenAsync(Uri uri)
        {
            Console.WriteLine($"[Browser] url={uri.AbsoluteUri}");
            return Task.CompletedTask;
        }
    }

    public class ReadOnlyFile
    {
        public ReadOnlyFile(string fullPath)
        {
            FullPath = fullPath;
        }

        public string FullPath { get; }
    }

    public class OpenFileRequest
    {
        public ReadOnlyFile File { get; set; }
    }

    public static class Launcher
    {
        public static Task<bool> OpenAsync(string uri) => OpenAsync(new Uri(uri));

        public static Task<bool> OpenAsync(Uri uri)
        {
            Console.WriteLine($"[Launcher] url={uri.AbsoluteUri}");
            return Task.FromResult(true);
        }

        public static Task<bool> OpenAsync(OpenFileRequest request)
        {
            if (!System.IO.File.Exists(request?.File?.FullPath))
                throw new System.IO.FileNotFoundException("File not found", request?.File?.FullPath);
            Console.WriteLine($"[Launcher] file={request.File.FullPath}");
            return Task.FromResult(true);
        }
    }

    public class EmailMessage
    {
        public string Subject { get; set; }

        public string Body { get; set; }

        public List<string> To { get; set; }
    }

    public static class Email
    {
        /// <summary>
        /// Never throws FeatureNotSupportedException, unlike Xamarin.Essentials, which throws when
        /// no mail app can compose; here the message is only logged.
        /// </summary>
        public static Task ComposeAsync(EmailMessage message)
        {
            Console.WriteLine($"[Email] to={string.Join(";", message?.To ?? new List<string>())} subject={message?.Subject} body={message?.Body?.Replace("\r", " ").Replace("\n", " ")}");
            return Task.CompletedTask;
        }
    }

    public class SmsMessage
    {
        public SmsMessage(string body, string recipient)
        {
            Body = body;
            if (!string.IsNullOrWhiteSpace(recipient))
                Recipients.Add(recipient);
        }

        public string Body { get; set; }

        public List<string> Recipients { get; set; } = new List<string>();
    }

    public static class Sms
    {
        public static Task ComposeAsync(SmsMessage message)
        {
            Console.WriteLine($"[Sms] to={string.Join(";", message?.Recipients ?? new List<string>())} body={message?.Body}");
            return Task.CompletedTask;
        }
    }

    public static class PhoneDialer
    {
        public static void Open(string number)
        {
            if (string.IsNullOrWhiteSpace(number))
                throw new ArgumentNullException(nameof(number));
            Console.WriteLine($"[PhoneDialer] number={number}");
        }
    }

    public static class Clipboard
    {
        /// <summary>
        /// Text set here cannot be read back, because the stub only logs it, whereas
        /// Xamarin.Essentials puts it on the system clipboard.
        /// </summary>
        public static Task SetTextAsync(string text)
        {
            Console.WriteLine($"[Clipboard] text={text?.Replace("\r", " ").Replace("\n", " ")}");
            return Task.CompletedTask;
        }
    }
}
