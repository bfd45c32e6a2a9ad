// Stand-in for Prism's parameter bags (Prism.Common.ParametersBase, Prism.Navigation.NavigationParameters,
// Prism.Services.Dialogs.DialogParameters): ordered key/value pairs, also read from a "k=v&k2=v2" query.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace Prism.Common
{
    public abstract class ParametersBase : IEnumerable<KeyValuePair<string, object>>
    {
        readonly List<KeyValuePair<string, object>> _entries = new List<KeyValuePair<string, object>>();

        protected ParametersBase() { }

        protected ParametersBase(string query)
        {
            if (string.IsNullOrWhiteSpace(query)) return;
            foreach (var pair in query.TrimStart('?').Split('&'))
            {
                if (pair.Length == 0) continue;
                var equal = pair.IndexOf('=');
                var key = equal < 0 ? pair : pair.Substring(0, equal);
                var value = equal < 0 ? "" : pair.Substring(equal + 1);
                Add(Uri.UnescapeDataString(key), Uri.UnescapeDataString(value));
            }
        }

        public object this[string key] => _entries.FirstOrDefault(e => e.Key == key).Value;

        public void Add(string key, object value) => _entries.Add(new KeyValuePair<string, object>(key, value));

        public bool ContainsKey(string key) => _entries.Any(e => e.Key == key);

        public T GetValue<T>(string key)
        {
            TryGetValue(key, out T value);
            return value;
        }

        public bool TryGetValue<T>(string key, out T value)
        {
            foreach (var entry in _entries.Where(e => e.Key == key))
            {
                value = Convert<T>(entry.Value);
                return true;
            }
            value = default;
            return false;
        }

        static T Convert<T>(object value)
        {
            if (value == null) return default;
            if (value is T typed) return typed;
            var target = Nullable.GetUnderlyingType(typeof(T)) ?? typeof(T);
            if (target.IsEnum) return (T)Enum.Parse(target, value.ToString());
            return (T)System.Convert.ChangeType(value, target, System.Globalization.CultureInfo.InvariantCulture);
        }

        public IEnumerator<KeyValuePair<string, object>> GetEnumerator() => _entries.GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    public interface IParameters : IEnumerable<KeyValuePair<string, object>>
    {
        object this[string key] { get; }
        void Add(string key, object value);
        bool ContainsKey(string key);
        T GetValue<T>(string key);
        bool TryGetValue<T>(string key, out T value);
    }
}

namespace Prism.Navigation
{
    using Prism.Common;

    public interface INavigationParameters : IParameters { }

    /// <summary>
    /// This class lacks Prism's query-string constructor, so it can only be filled through Add.
    /// </summary>
    public class NavigationParameters : ParametersBase, INavigationParameters
    {
    }
}

namespace Prism.Services.Dialogs
{
    using Prism.Common;

    public interface IDialogParameters : IParameters { }

    public class DialogParameters : ParametersBase, IDialogParameters
    {
        public DialogParameters() { }

        public DialogParameters(string query) : base(query) { }
    }
}
