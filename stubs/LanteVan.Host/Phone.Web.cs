// Stands in for Android's WebView renderer: raises Navigating for a URL and, unless cancelled, fetches it,
// following each redirect by hand (Navigating again for each Location; a custom-scheme URL is not fetched),
// then Navigated; the page's HTML is shown as plain text. The cookies are kept here.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using Xamarin.Forms;

namespace LanteVan.Host
{
    public partial class Phone
    {
        static readonly HttpClient Web = new HttpClient(new HttpClientHandler { AllowAutoRedirect = false, UseCookies = false });
        readonly Dictionary<WebView, WebPage> _pages = new Dictionary<WebView, WebPage>();
        /// <summary>
        /// Cookies live only in memory for this Phone and are lost when the process ends, whereas
        /// Android's WebView keeps persistent cookies on disk across app restarts.
        /// </summary>
        CookieContainer _cookies = new CookieContainer();

        class WebPage
        {
            public string Url;
            public string Text;
        }

        internal void ClearCookies() => _cookies = new CookieContainer();

        void WebLines(WebView web, int depth)
        {
            string text = null;
            switch (web.Source)
            {
                case HtmlWebViewSource html:
                    text = PlainText(html.Html);
                    break;
                case UrlWebViewSource url:
                    if (!_pages.TryGetValue(web, out var page) || page.Url != url.Url)
                    {
                        _pages[web] = page = new WebPage { Url = url.Url };
                        _changed = true;
                        Navigate(web, page);
                    }
                    text = page.Text ?? page.Url;
                    break;
            }
            var lines = text?.Split('\n') ?? new string[0];
            Line(depth, null, "web: " + lines.FirstOrDefault());
            foreach (var line in lines.Skip(1))
                Line(depth + 2, null, line);
        }

        // async void as a renderer's handler: what the app's handlers throw reaches the main loop.
        async void Navigate(WebView web, WebPage page)
        {
            Interlocked.Increment(ref _work);
            var controller = (IWebViewController)web;
            var url = page.Url;
            try
            {
                await Task.Yield(); // after the screen is drawn, as a renderer would
                while (url != null)
                {
                    var navigating = new WebNavigatingEventArgs(WebNavigationEvent.NewPage, web.Source, url);
                    controller.SendNavigating(navigating);
                    if (navigating.Cancel)
                        return;
                    var uri = new Uri(url);
                    if (uri.Scheme != Uri.UriSchemeHttp && uri.Scheme != Uri.UriSchemeHttps)
                    {
                        controller.SendNavigated(new WebNavigatedEventArgs(WebNavigationEvent.NewPage, web.Source, url, WebNavigationResult.Failure));
                        return;
                    }
                    var request = new HttpRequestMessage(HttpMethod.Get, uri);
                    var cookies = _cookies.GetCookieHeader(uri);
                    if (cookies.Length > 0)
                        request.Headers.Add("Cookie", cookies);
                    using var response = await Web.SendAsync(request);
                    if (response.Headers.TryGetValues("Set-Cookie", out var set))
                        foreach (var cookie in set)
                            _cookies.SetCookies(uri, cookie);
                    var status = (int)response.StatusCode;
                    if (status >= 300 && status < 400 && response.Headers.Location != null)
                    {
                        var location = response.Headers.Location;
                        url = location.IsAbsoluteUri ? location.OriginalString : new Uri(uri, location).ToString();
                        continue;
                    }
                    page.Text = PlainText(await response.Content.ReadAsStringAsync());
                    controller.SendNavigated(new WebNavigatedEventArgs(WebNavigationEvent.NewPage, web.Source, url,
                        response.IsSuccessStatusCode ? WebNavigationResult.Success : WebNavigationResult.Failure));
                    url = null;
                }
            }
            catch (Exception e) when (e is HttpRequestException || e is TaskCanceledException || e is UriFormatException)
            {
                // A failed fetch shows the exception's message as the page text, where Android's
                // WebView would show its own error page.
                page.Text = e.Message;
                controller.SendNavigated(new WebNavigatedEventArgs(WebNavigationEvent.NewPage, web.Source, url, WebNavigationResult.Failure));
            }
            finally
            {
                Interlocked.Decrement(ref _work);
            }
        }
    }
}
