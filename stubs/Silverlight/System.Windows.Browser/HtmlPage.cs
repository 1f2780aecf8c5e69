// Stand-in for Silverlight's bridge to the hosting web page (System.Windows.Browser). The host page's
// address is the program's first http(s) argument (else http://localhost/), its query string comes
// from that address; the program keeps the page loaded in a WPF WebBrowser (in a window it never
// shows), Invoke, Eval and Navigate go to that page, and its script reaches the registered objects
// through window.external (ScriptableObjects).
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Windows.Controls;
using System.Windows.Interop;
using System.Windows.Threading;

namespace System.Windows.Browser
{
    public static class HtmlPage
    {
        static readonly HtmlWindow window = new HtmlWindow();
        static readonly HtmlDocument document = new HtmlDocument();
        static readonly ScriptableObjects scriptable = new ScriptableObjects();
        static WebBrowser browser;
        static bool loaded;

        public static HtmlWindow Window { get { return window; } }

        public static HtmlDocument Document { get { return document; } }

        public static bool IsEnabled { get { return true; } }

        /// <summary>Makes the object's [ScriptableMember] members callable from the page's script under the name (the page starts loading).</summary>
        public static void RegisterScriptableObject(string scriptKey, object instance)
        {
            scriptable.Objects[scriptKey] = instance;
            Page();
        }

        /// <summary>The host page, loaded on first use in a WebBrowser whose window.external is ScriptableObjects.</summary>
        internal static WebBrowser Page()
        {
            if (browser == null)
            {
                browser = new WebBrowser { ObjectForScripting = scriptable };
                browser.LoadCompleted += (sender, e) => loaded = true;
                new WindowInteropHelper(new System.Windows.Window { Content = browser, ShowInTaskbar = false }).EnsureHandle();
                browser.Navigate(document.DocumentUri);
            }
            return browser;
        }

        /// <summary>Calls a function of the page's script and returns its answer, once the page has loaded.</summary>
        internal static object InvokeScript(string name, params object[] args)
        {
            var page = Page();
            if (!loaded)
            {
                var frame = new DispatcherFrame();
                page.LoadCompleted += (sender, e) => frame.Continue = false;
                Dispatcher.PushFrame(frame);
            }
            return page.InvokeScript(name, args ?? new object[0]);
        }
    }

    public class ScriptObject
    {
        /// <summary>Calls a script function of the page.</summary>
        public virtual object Invoke(string name, params object[] args)
        {
            return HtmlPage.InvokeScript(name, args);
        }
    }

    public sealed class HtmlWindow : ScriptObject
    {
        public object Eval(string code)
        {
            return HtmlPage.InvokeScript("eval", code);
        }

        public void Navigate(Uri navigateToUri)
        {
            Navigate(navigateToUri, "_self");
        }

        /// <summary>The host page itself goes to the address for "_self", another window opens it for other targets.</summary>
        public void Navigate(Uri navigateToUri, string target)
        {
            if (target == "_self") HtmlPage.Page().Navigate(navigateToUri);
            else HtmlPage.InvokeScript("open", navigateToUri.ToString(), target);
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
