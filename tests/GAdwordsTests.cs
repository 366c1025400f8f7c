/*
 * Checks that GAdwords.GetCaptchaImage fetches an image over HTTP, sends the given cookies as a
 * Cookie header and takes the reply's Set-Cookie into the ref string. A local HttpListener on a
 * free port serves one PNG with a new cookie, and its task returns the Cookie header it received.
 * After the listener stops, a second call must give null and leave the earlier header as it was.
 */
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Net;
using System.Threading.Tasks;
using KeywordAnalyzer;
using Xunit;

namespace Tests
{
    public class GAdwordsTests
    {
        [Fact]
        public async Task GetCaptchaImageSendsCookiesAndGivesNullWhenFetchFails()
        {
            string url = "http://127.0.0.1:" + SecurityTests.FreePort() + "/captchaData?token=t1";
            HttpListener listener = new HttpListener();
            listener.Prefixes.Add(url.Substring(0, url.IndexOf("captchaData")));
            listener.Start();
            Task<string> served = Task.Run(delegate
            {
                HttpListenerContext context = listener.GetContext();
                MemoryStream png = new MemoryStream();
                new Bitmap(30, 10).Save(png, ImageFormat.Png);
                context.Response.Headers.Add("Set-Cookie", "S=new");
                context.Response.OutputStream.Write(png.ToArray(), 0, (int)png.Length);
                context.Response.Close();
                // The header is read on the server thread and handed back through the task, so the
                // test can await it after the call returns.
                return context.Request.Headers["Cookie"];
            });
            CookieCollection cookies = new CookieCollection();
            cookies.Add(new Cookie("S", "abc", "/", "google.com"));
            cookies.Add(new Cookie("PREF", "x1", "/", ".adwords.google.com"));
            string cookieHeader = "";

            Image img = GAdwords.GetCaptchaImage(url, cookies, ref cookieHeader);

            Assert.Equal(new Size(30, 10), img.Size);
            // Both cookies arrive in the order they were added, each followed by a semicolon, even
            // though their domains differ.
            Assert.Equal("S=abc; PREF=x1;", (await served).Trim());
            Assert.Equal("S=new", cookieHeader);

            listener.Stop();
            // With the listener stopped the request fails, and the method reports that as null
            // rather than throwing.
            Assert.Null(GAdwords.GetCaptchaImage(url, cookies, ref cookieHeader));
            Assert.Equal("S=new", cookieHeader);
        }
    }
}
