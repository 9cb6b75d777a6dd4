/*
 * Starts the example site once for a whole xUnit collection and gives its tests helpers to request
 * pages, replay WebForms postbacks and cut one module's markup out of a page. The constructor
 * finds the folder holding example/start, runs it on port 18080 and polls Default.aspx until it
 * answers; Dispose kills the site's process tree. Get and PostBack both go through Send, which
 * fails the test on any non-success status.
 */
namespace LanraVex.Modules.LanraVexGallery.Tests
{
    using System;
    using System.Collections.Generic;
    using System.Diagnostics;
    using System.IO;
    using System.Net.Http;
    using System.Text.RegularExpressions;
    using System.Threading;
    using Xunit;

    /// <summary>
    /// The example site, started by example/start on ports of its own, and requested over HTTP.
    /// </summary>
    public sealed class ExampleSite : IDisposable
    {
        public readonly string Root;
        private readonly Process site;
        private readonly HttpClient client = new HttpClient { BaseAddress = new Uri("http://127.0.0.1:18080/"), Timeout = TimeSpan.FromMinutes(2) };

        public ExampleSite()
        {
            Root = AppContext.BaseDirectory;
            // Climbs one folder per pass; if no ancestor holds example/start,
            // Path.GetDirectoryName finally returns null and Path.Combine throws.
            while (!File.Exists(Path.Combine(Root, "example", "start")))
            {
                Root = Path.GetDirectoryName(Root);
            }
            ProcessStartInfo start = new ProcessStartInfo("bash", Path.Combine(Root, "example", "start"));
            // Must match the port in the client's BaseAddress, or Answers never succeeds and the
            // constructor fails after its wait.
            start.Environment["PORT"] = "18080";
            site = Process.Start(start);
            // Up to 120 checks a second apart, about two minutes, before the assertion fails the
            // fixture.
            for (int i = 0; !Answers(); i++)
            {
                Assert.True(i < 120, "the example site did not start");
                Thread.Sleep(1000);
            }
        }

        private bool Answers()
        {
            try
            {
                return client.GetAsync("Default.aspx").Result.IsSuccessStatusCode;
            }
            catch (AggregateException)
            {
                return false;
            }
        }

        public string Get(string url, string userAgent = null, string language = null)
        {
            HttpRequestMessage request = new HttpRequestMessage(HttpMethod.Get, url);
            if (userAgent != null)
            {
                request.Headers.Add("User-Agent", userAgent);
            }
            if (language != null)
            {
                request.Headers.Add("Accept-Language", language);
            }
            return Send(request);
        }

        /// <summary>
        /// Posts the page's own form fields back, with __EVENTTARGET and __EVENTARGUMENT set.
        /// </summary>
        public string PostBack(string url, string page, string target, string argument = "")
        {
            Dictionary<string, string> fields = new Dictionary<string, string>();
            // Picks up only hidden inputs whose attributes come in exactly the order type, name,
            // id, value; their values are HTML-decoded before being posted back.
            foreach (Match field in Regex.Matches(page, "<input type=\"hidden\" name=\"([^\"]*)\" id=\"[^\"]*\" value=\"([^\"]*)\""))
            {
                fields[field.Groups[1].Value] = System.Net.WebUtility.HtmlDecode(field.Groups[2].Value);
            }
            fields["__EVENTTARGET"] = target;
            fields["__EVENTARGUMENT"] = argument;
            return Send(new HttpRequestMessage(HttpMethod.Post, url) { Content = new FormUrlEncodedContent(fields) });
        }

        private string Send(HttpRequestMessage request)
        {
            HttpResponseMessage response = client.Send(request);
            string page = response.Content.ReadAsStringAsync().Result;
            Assert.True(response.IsSuccessStatusCode, page);
            return page;
        }

        /// <summary>
        /// The part of the page that the module renders, from its anchor to the next module's.
        /// </summary>
        public static string Module(string page, int moduleId)
        {
            int start = page.IndexOf("<a name=\"a" + moduleId + "\"");
            Assert.True(start >= 0, "module " + moduleId + " is not on the page");
            // Searches from one past the anchor so it finds the next module's anchor rather than
            // this one; the last module runs to the end of the page.
            int end = page.IndexOf("<a name=\"a", start + 1);
            return end < 0 ? page.Substring(start) : page.Substring(start, end - start);
        }

        public void Dispose()
        {
            site.Kill(true);
            client.Dispose();
        }
    }

    [CollectionDefinition("Example site")]
    public class ExampleSiteCollection : ICollectionFixture<ExampleSite>
    {
    }
}
