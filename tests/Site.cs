/*
 * A test client that talks to the running site over HTTP, plus helpers the tests use to build form
 * bodies and read values out of returned HTML. Each instance holds its own cookie container, so
 * separate instances act as separate browser sessions. Send makes the raw request, and Get and
 * Post build on it. Admin and AddProduct wrap common setup, and Find fails the test when a pattern
 * is absent. Tests run one at a time because they share one server and its data.
 */
using System;
using System.Net;
using System.Net.Http;
using System.Text.RegularExpressions;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace companyproject.Tests
{
    // Drives the started site over HTTP as a browser would: its own cookies, redirects followed by hand.
    public class Site
    {
        /// <summary>
        /// SITE_URL overrides the target address; when it is unset, a local address on port 8080 is
        /// used.
        /// </summary>
        public static readonly string Url = Environment.GetEnvironmentVariable("SITE_URL") ?? "http://127.0.0.1:8080";
        /// <summary>
        /// These bytes are uploaded wherever a test needs an image file, and are compared byte for
        /// byte when the file is fetched back.
        /// </summary>
        public static readonly byte[] Png = Convert.FromBase64String(
            "iVBORw0KGgoAAAANSUhEUgAAAAEAAAABCAYAAAAfFcSJAAAADUlEQVR42mP8z8BQDwAEhQGAhKmMIQAAAABJRU5ErkJggg==");

        /// <summary>
        /// Automatic redirects are turned off so tests can assert 302 status codes and Location
        /// headers.
        /// </summary>
        private readonly HttpClient client = new HttpClient(new HttpClientHandler { AllowAutoRedirect = false, CookieContainer = new CookieContainer() })
        {
            BaseAddress = new Uri(Url)
        };

        public static string Unique(string prefix)
        {
            // Appends the first 8 hex digits of a new Guid; for example, "Tile" becomes something
            // like "Tile3f2a9c1b".
            return prefix + Guid.NewGuid().ToString("N").Substring(0, 8);
        }

        public HttpResponseMessage Send(string path, HttpContent content = null)
        {
            // A null body means GET; anything else is sent as a POST. The call blocks on Result.
            return (content == null ? client.GetAsync(path) : client.PostAsync(path, content)).Result;
        }

        public string Get(string path)
        {
            return Send(path).Content.ReadAsStringAsync().Result;
        }

        // Posts, and where the answer redirects, returns the page it leads to.
        public string Post(string path, HttpContent content)
        {
            var response = Send(path, content);
            // Only one redirect is followed, and always with GET; a chain of redirects would
            // return the second redirect's body.
            return response.StatusCode == HttpStatusCode.Found ? Get(response.Headers.Location.OriginalString)
                : response.Content.ReadAsStringAsync().Result;
        }

        public static FormUrlEncodedContent Form(params string[] pairs)
        {
            var fields = new System.Collections.Generic.Dictionary<string, string>();
            // Arguments come in name/value pairs. An odd count throws when reading i + 1, and a
            // repeated name keeps its last value.
            for (int i = 0; i < pairs.Length; i += 2)
            {
                fields[pairs[i]] = pairs[i + 1];
            }
            return new FormUrlEncodedContent(fields);
        }

        public static MultipartFormDataContent Multipart(params string[] pairs)
        {
            var content = new MultipartFormDataContent();
            for (int i = 0; i < pairs.Length; i += 2)
            {
                // Part names are wrapped in quotes for the Content-Disposition header.
                content.Add(new StringContent(pairs[i + 1]), "\"" + pairs[i] + "\"");
            }
            return content;
        }

        public static MultipartFormDataContent WithFile(MultipartFormDataContent content, string name, string fileName, string type, byte[] bytes)
        {
            var file = new ByteArrayContent(bytes);
            file.Headers.ContentType = new System.Net.Http.Headers.MediaTypeHeaderValue(type);
            // Adds the file part with a quoted field name and file name and the given content
            // type; the same form object is returned so calls can chain.
            content.Add(file, "\"" + name + "\"", "\"" + fileName + "\"");
            return content;
        }

        public static string Find(string html, string pattern)
        {
            var match = Regex.Match(html, pattern);
            // The failure message includes the whole page, so a mismatch can be diagnosed from the
            // test output.
            Assert.True(match.Success, "no " + pattern + " in " + html);
            // Returns capture group 1, so every pattern passed in needs one capture group.
            return match.Groups[1].Value;
        }

        public static Site Admin()
        {
            var site = new Site();
            // The login response is not checked; a failed login surfaces later as redirects in the
            // calling test.
            site.Post("/SelvifenAdmin/Login", Form("Username", "test", "Password", "test"));
            return site;
        }

        // Adds a product through the admin panel with a photo, one size and one slide; returns its Id.
        public string AddProduct(string name)
        {
            var form = Multipart("title", name, "Description", "Sub " + name, "usageareas", "Roofs", "sizes", "Large",
                "productmolecul", "Steel", "productCode", "C-" + name, "With", "10", "Lenght", "20", "Height", "30", "SubTitle", "Slide of " + name);
            WithFile(form, "productPhoto", "photo.png", "image/png", Png);
            WithFile(form, "imageOneTitle", "slide.png", "image/png", Png);
            Assert.Contains("Product added succesfully", Post("/SelvifenAdmin/AddProduct", form));
            // Reads the new product's id from the list row whose image alt equals the unique name.
            return Find(Get("/SelvifenAdmin/ProductList"), "<td>(\\d+)</td>\\s*<td><img[^>]*alt=\"" + name + "\"");
        }
    }
}
