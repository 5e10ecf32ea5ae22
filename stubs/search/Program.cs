// Stand-in for the video site's search, which these machines can't reach. From a catalog of
// "id title" lines it answers /results?search_query=words+joined+by+plus with a watch link for each
// video whose title holds every query word, and /v/ID with a page titled with that video's title.
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;

namespace Search {
    public static class Program {
        //search.exe http://127.0.0.1:PORT/ catalog.txt
        public static void Main(string[] args) {
            Serve(args[0], args[1]);
            Console.WriteLine("Search stand-in at " + args[0]);
            Thread.Sleep(Timeout.Infinite);
        }

        //answers requests to prefix on a background thread
        public static void Serve(string prefix, string catalogPath) {
            string[][] catalog = File.ReadAllLines(catalogPath).Where(line => line.Trim() != "").Select(line => line.Split(new[] { ' ' }, 2)).ToArray();
            HttpListener listener = new HttpListener();
            listener.Prefixes.Add(prefix);
            listener.Start();
            new Thread(() => {
                while(true)
                    Answer(listener.GetContext(), catalog);
            }) { IsBackground = true }.Start();
        }

        static string[] Words(string text) {
            return Regex.Split(text.ToLowerInvariant(), @"\W+").Where(word => word != "").ToArray();
        }

        static void Answer(HttpListenerContext context, string[][] catalog) {
            string path = context.Request.Url.AbsolutePath, page = null;
            if(path == "/results") {
                string[] query = Words(context.Request.QueryString["search_query"] ?? "");
                page = "<html><body><a href=\"/\">Home</a>" + string.Concat(catalog.Where(video => query.All(Words(video[1]).Contains))
                    .Select(video => "<a href=\"/watch?v=" + video[0] + "\">" + WebUtility.HtmlEncode(video[1]) + "</a>")) + "</body></html>";
            } else if(path.StartsWith("/v/")) {
                string[] found = catalog.FirstOrDefault(video => video[0] == path.Substring(3));
                if(found != null)
                    page = "<html><head><title>" + WebUtility.HtmlEncode(found[1]) + "</title></head><body>" + WebUtility.HtmlEncode(found[1]) + "</body></html>";
            }
            byte[] body = Encoding.UTF8.GetBytes(page ?? "Not found");
            context.Response.StatusCode = page == null ? 404 : 200;
            context.Response.ContentType = "text/html; charset=utf-8";
            context.Response.OutputStream.Write(body, 0, body.Length);
            context.Response.Close();
        }
    }
}
