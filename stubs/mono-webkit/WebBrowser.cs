// Stand-in for the browser engine that Mono's WebBrowser control loads when MONO_BROWSER_ENGINE=webkit
// (Debian no longer ships one). It draws nothing: Navigation.Go downloads the page, and its document
// answers a tag's elements and their attributes, which is all that TrailerViewer reads of a page.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Runtime.Remoting.Messaging;
using System.Runtime.Remoting.Proxies;
using System.Text.RegularExpressions;
using System.Threading;
using Mono.WebBrowser;
using Mono.WebBrowser.DOM;

namespace Mono.WebKit {
#pragma warning disable 67
    public class WebBrowser : IWebBrowser {
        public event AlertEventHandler Alert;
        public event ContextMenuEventHandler ContextMenuShown;
        public event CreateNewWindowEventHandler CreateNewWindow;
        public event EventHandler Focus;
        public event NodeEventHandler KeyDown, KeyPress, KeyUp, MouseClick, MouseDoubleClick, MouseDown, MouseEnter, MouseLeave, MouseMove, MouseUp;
        public event LoadCommitedEventHandler LoadCommited;
        public event LoadFinishedEventHandler LoadFinished;
        public event LoadStartedEventHandler LoadStarted;
        public event NavigationRequestedEventHandler NavigationRequested;
        public event ProgressChangedEventHandler ProgressChanged;
        public event SecurityChangedEventHandler SecurityChanged;
        public event StatusChangedEventHandler StatusChanged;

        public IDocument Document { get; private set; }
        public INavigation Navigation { get; }
        public IWindow Window { get { return null; } }
        public bool Initialized { get { return true; } }
        public bool Offline { get; set; }

        public WebBrowser() {
            Navigation = Dom.Make<INavigation>((name, args) => {
                if(name == "Go" && args[0] is string)
                    Go((string)args[0]);
                return null;
            });
        }

        public bool Load(IntPtr handle, int width, int height) { return true; }
        public void Activate() { }
        public void Deactivate() { }
        /// <summary>
        /// Runs nothing in this stub, whereas a browser engine executes the script in the loaded
        /// page.
        /// </summary>
        public void ExecuteScript(string script) { }
        public void FocusIn(FocusOption focus) { }
        public void FocusOut() { }
        /// <summary>
        /// The Render overloads ignore their content, so Document stays the last page Go fetched,
        /// where an engine would display the given content.
        /// </summary>
        public void Render(byte[] data) { }
        public void Render(string html) { }
        public void Render(string html, string uri, string contentType) { }
        public void Resize(int width, int height) { }
        public void Shutdown() { }

        //downloads off the calling thread, then finishes on it; a page that can't be had finishes empty
        void Go(string url) {
            // Only LoadFinished is raised, once the whole page is downloaded; the other load
            // events above never fire, unlike an engine that reports start, progress and commit.
            SynchronizationContext caller = SynchronizationContext.Current ?? new SynchronizationContext();
            ThreadPool.QueueUserWorkItem(state => {
                string html = "";
                try {
                    using(WebClient client = new WebClient())
                        html = client.DownloadString(url);
                } catch(System.Exception) { }
                caller.Post(done => {
                    Document = Page(url, html);
                    if(LoadFinished != null)
                        LoadFinished(this, new LoadFinishedEventArgs(url));
                }, null);
            });
        }

        static IDocument Page(string url, string html) {
            Match title = Regex.Match(html, "<title>(.*?)</title>", RegexOptions.IgnoreCase | RegexOptions.Singleline);
            return Dom.Make<IDocument>((name, args) => {
                if(name == "get_Url")
                    return url;
                if(name == "get_Title")
                    return WebUtility.HtmlDecode(title.Groups[1].Value);
                if(name != "GetElementsByTagName")
                    return null;
                // Tags are found by a regular expression over the raw text, so tags inside
                // comments or script text count too, which a parsed document would not return.
                List<IElement> elements = Regex.Matches(html, "<" + Regex.Escape((string)args[0]) + @"\b([^>]*)>", RegexOptions.IgnoreCase).Cast<Match>()
                    .Select(tag => Element(url, tag.Groups[1].Value)).ToList();
                return Dom.Make<IElementCollection>((member, none) => member == "GetEnumerator" ? (object)elements.GetEnumerator() : null);
            });
        }

        //an element answers its attributes; an href comes back resolved against the page's address
        static IElement Element(string url, string attributes) {
            Dictionary<string, string> values = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
            foreach(Match attribute in Regex.Matches(attributes, @"([\w-]+)\s*=\s*(?:""([^""]*)""|'([^']*)'|([^\s""'>]+))"))
                values[attribute.Groups[1].Value] = WebUtility.HtmlDecode(attribute.Groups[2].Value + attribute.Groups[3].Value + attribute.Groups[4].Value);
            return Dom.Make<IElement>((name, args) => {
                string value;
                if(name != "GetAttribute")
                    return null;
                if(!values.TryGetValue((string)args[0], out value))
                    return "";
                return ((string)args[0]).Equals("href", StringComparison.OrdinalIgnoreCase) ? new Uri(new Uri(url), value).AbsoluteUri : value;
            });
        }
    }

    //answers the members of a DOM interface that a function knows, the others with their type's default
    class Dom : RealProxy {
        readonly Func<string, object[], object> answer;

        Dom(Type type, Func<string, object[], object> answer) : base(type) {
            this.answer = answer;
        }

        public static T Make<T>(Func<string, object[], object> answer) {
            return (T)new Dom(typeof(T), answer).GetTransparentProxy();
        }

        public override IMessage Invoke(IMessage message) {
            IMethodCallMessage call = (IMethodCallMessage)message;
            Type type = ((MethodInfo)call.MethodBase).ReturnType;
            object result = answer(call.MethodName, call.InArgs);
            if(result == null && type.IsValueType && type != typeof(void))
                result = Activator.CreateInstance(type);
            return new ReturnMessage(result, null, 0, call.LogicalCallContext, call);
        }
    }
}
