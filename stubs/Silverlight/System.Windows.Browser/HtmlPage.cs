// Stand-in for Silverlight's bridge to the hosting web page (System.Windows.Browser). There is no
// page here: the host page's address is the program's first http(s) argument (else
// http://localhost/), its query string comes from that address, and calls into the page's script
// (Invoke, Eval, Navigate) are written to the trace and return null.
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Net;

namespace System.Windows.Browser
{
    public static class HtmlPage
    {
        static readonly HtmlWindow window = new HtmlWindow();
        static readonly HtmlDocument document = new HtmlDocument();

        public static HtmlWindow Window { get { return window; } }

        public static HtmlDocument Document { get { return document; } }

        public static bool IsEnabled { get { return true; } }

        /// <summary>
        /// Silverlight made the object's [ScriptableMember] members callable from the page's script
        /// under the name; there is no page script here to call them, so nothing is kept.
        /// </summary>
        public static void RegisterScriptableObject(string scriptKey, object instance)
        {
        }
    }

    public class ScriptObject
    {
        /// <summary>Calls a script function of the page.</summary>
        public virtual object Invoke(string name, params object[] args)
        {
            Trace.WriteLine("HtmlPage: " + name + "(" + string.Join(", ", (args ?? new object[0]).Select(a => Convert.ToString(a))) + ")");
            return null;
        }
    }

    public sealed class HtmlWindow : ScriptObject
    {
        public object Eval(string code)
        {
            Trace.WriteLine("HtmlPage: eval " + code);
            return null;
        }

        public void Navigate(Uri navigateToUri)
        {
            Navigate(navigateToUri, "_self");
        }

        public void Navigate(Uri navigateToUri, string target)
        {
            Trace.WriteLine("HtmlPage: navigate " + target + " " + navigateToUri);
        }

        public bool Confirm(string confirmText)
        {
            return MessageBox.Show(confirmText, string.Empty, MessageBoxButton.OKCancel) == MessageBoxResult.OK;
        }

        public void Alert(string alertText)
        {
            MessageBox.Show(alertText);
        }
    }

    public sealed class HtmlDocument : ScriptObject
    {
        Uri documentUri;
        IDictionary<string, string> queryString;

        /// <summary>The host page: the program's first http(s) argument, else http://localhost/.</summary>
        public Uri DocumentUri
        {
            get
            {
                if (documentUri == null)
                {
                    var page = Environment.GetCommandLineArgs().Skip(1).FirstOrDefault(a => a.StartsWith("http://", StringComparison.OrdinalIgnoreCase) || a.StartsWith("https://", StringComparison.OrdinalIgnoreCase));
                    documentUri = new Uri(page ?? "http://localhost/");
                }
                return documentUri;
            }
        }

        public IDictionary<string, string> QueryString
        {
            get
            {
                if (queryString == null)
                {
                    queryString = new Dictionary<string, string>();
                    foreach (var pair in DocumentUri.Query.TrimStart('?').Split(new[] { '&' }, StringSplitOptions.RemoveEmptyEntries))
                    {
                        var parts = pair.Split(new[] { '=' }, 2);
                        queryString[WebUtility.UrlDecode(parts[0])] = parts.Length > 1 ? WebUtility.UrlDecode(parts[1]) : string.Empty;
                    }
                }
                return queryString;
            }
        }
    }

    [AttributeUsage(AttributeTargets.Method | AttributeTargets.Property | AttributeTargets.Event)]
    public sealed class ScriptableMemberAttribute : Attribute
    {
        public string ScriptAlias { get; set; }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ScriptableTypeAttribute : Attribute
    {
    }

    public static class HttpUtility
    {
        public static string HtmlEncode(string html) { return WebUtility.HtmlEncode(html); }

        public static string HtmlDecode(string html) { return WebUtility.HtmlDecode(html); }

        public static string UrlEncode(string url) { return WebUtility.UrlEncode(url); }

        public static string UrlDecode(string url) { return WebUtility.UrlDecode(url); }
    }
}
