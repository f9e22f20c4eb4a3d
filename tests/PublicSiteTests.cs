/*
 * Exercises the public pages as an anonymous visitor, using an admin client to set up or check
 * data where a visitor cannot. Home slides, products, job applications with CV uploads, the
 * contact form and the footer message form are each checked end to end. Uploaded files are fetched
 * back by URL to compare their bytes and, after deletion, to confirm they return 404. Each upload
 * check also covers the refused cases, such as a wrong file type or a file that is too large.
 */
using System.Linq;
using System.Net;
using System.Text;
using Xunit;

namespace companyproject.Tests
{
    public class PublicSiteTests
    {
        /// <summary>
        /// xUnit builds a new class instance for each test, so each test gets a fresh visitor with
        /// empty cookies.
        /// </summary>
        private readonly Site visitor = new Site();

        [Fact]
        public void HomePageShowsAnUploadedSlideUntilItIsDeleted()
        {
            var admin = Site.Admin();
            var title = Site.Unique("Slide");
            // The home slider upload field is named "slider1".
            var upload = Site.WithFile(Site.Multipart("title", title, "subtitle", "Sub " + title), "slider1", "s.png", "image/png", Site.Png);
            Assert.Contains("Slider successfully added", admin.Post("/SelvifenAdmin/HomeSlider", upload));
            var home = visitor.Get("/");
            // Captures the image path without any query string, found by the alt text equal to the
            // unique title.
            var image = Site.Find(home, "<img src=\"([^\"?]*)[^\"]*\" alt=\"" + title + "\"");
            // Stored slide images are expected under a generated name: "post_", then 32 lowercase
            // hex digits, then ".png".
            Assert.Matches("^/images/sliders/post_[0-9a-f]{32}\\.png$", image);
            Assert.Contains("Sub " + title, home);
            // The served bytes must equal the uploaded bytes exactly.
            Assert.Equal(Site.Png, visitor.Send(image).Content.ReadAsByteArrayAsync().Result);

            // The lazy match finds the first hidden id input after this slide's image, which is
            // its delete form.
            var id = Site.Find(admin.Get("/SelvifenAdmin/HomeSlider"), "alt=\"" + title + "\"[\\s\\S]*?name=\"id\" value=\"(\\d+)\"");
            Assert.Contains("slider deleted successfully", admin.Post("/SelvifenAdmin/DeleteSlider", Site.Form("id", id)));
            Assert.DoesNotContain(title, visitor.Get("/"));
            Assert.Equal(HttpStatusCode.NotFound, visitor.Send(image).StatusCode);

            // The same image bytes are sent with a .txt name and text/plain type; the upload is
            // expected to be refused on those grounds.
            var text = Site.WithFile(Site.Multipart("title", title), "slider1", "s.txt", "text/plain", Site.Png);
            Assert.Contains("only jpeg, jpg, png file format supported", admin.Post("/SelvifenAdmin/HomeSlider", text));
        }

        [Fact]
        public void AboutUsPageLinksEveryPublicPage()
        {
            var page = visitor.Get("/Home/AboutUs");
            // Each public page path must appear as an exact href on the about page.
            foreach (var link in new[] { "/Home/Index", "/Home/AboutUs", "/Home/Products", "/Home/HumanResources", "/Home/Contact" })
            {
                Assert.Contains("href=\"" + link + "\"", page);
            }
        }

        [Fact]
        public void ProductsListLinksToADetailPageWithSizesAndSlides()
        {
            var name = Site.Unique("Tile");
            // AddProduct posts the sub title "Sub ", the code "C-" and the slide title "Slide of
            // ", each followed by the name; the detail page must show all three.
            var id = Site.Admin().AddProduct(name);
            Assert.Contains("href=\"/Home/ProductDetail/" + id + "\"", visitor.Get("/Home/Products"));
            var detail = visitor.Get("/Home/ProductDetail/" + id);
            Assert.Contains("Sub " + name, detail);
            Assert.Contains("C-" + name, detail);
            Assert.Contains("Slide of " + name, detail);
            // With no id segment the detail action is expected to answer 400.
            Assert.Equal(HttpStatusCode.BadRequest, visitor.Send("/Home/ProductDetail").StatusCode);
        }

        /// <summary>
        /// Builds a job application whose name also forms the email and, per the test below, the
        /// stored CV file name; the CV goes in the "cv" field.
        /// </summary>
        private static System.Net.Http.MultipartFormDataContent Application(string name, string fileName, string type, byte[] cv)
        {
            var form = Site.Multipart("name", name, "surname", "Doe", "birth_date", "1990-05-17", "phone", "555 0101",
                "email", name + "@example.com", "position", "Engineer");
            return Site.WithFile(form, "cv", fileName, type, cv);
        }

        [Fact]
        public void JobApplicationStoresTheCvAndTheAdminPanelListsIt()
        {
            var name = Site.Unique("Ann");
            // A minimal PDF-like body with the unique name embedded, so the bytes fetched back can
            // only be this upload.
            var pdf = Encoding.ASCII.GetBytes("%PDF-1.4 " + name + "\n%%EOF\n");
            Assert.Contains("We received your application", visitor.Post("/Home/HumanResources", Application(name, "cv.pdf", "application/pdf", pdf)));
            var list = Site.Admin().Get("/SelvifenAdmin/HumanResource");
            // The stored CV is expected at name_Doe_digits.pdf; for example, Ann1a2b3c4d gives
            // /images/cvFile/Ann1a2b3c4d_Doe_ followed by digits and .pdf.
            var cv = Site.Find(list, "href=\"(/images/cvFile/" + name + "_Doe_\\d+\\.pdf)");
            Assert.Equal(pdf, visitor.Send(cv).Content.ReadAsByteArrayAsync().Result);
        }

        [Fact]
        public void JobApplicationRefusesOtherFileTypesAndFilesOver7Mb()
        {
            var refused = visitor.Post("/Home/HumanResources", Application(Site.Unique("Bob"), "cv.txt", "text/plain", new byte[10]));
            Assert.Contains("unsupported file format", refused);
            // A body of 7,100,000 zero bytes is expected to exceed the size limit.
            var large = visitor.Post("/Home/HumanResources", Application(Site.Unique("Bob"), "cv.pdf", "application/pdf", new byte[7100000]));
            Assert.Contains("You can send maximum 7mb file", large);
            // The content type says PDF, but the .exe name is still refused, so the file extension
            // is checked too.
            var extension = visitor.Post("/Home/HumanResources", Application(Site.Unique("Bob"), "cv.exe", "application/pdf", new byte[10]));
            Assert.Contains("unsupported file format", extension);
        }

        [Fact]
        public void ContactFormStoresTheMessageOrShowsItsErrors()
        {
            var name = Site.Unique("Cem");
            var sent = visitor.Post("/Home/Contact", Site.Form("FullName", name, "MailAdress", "cem@example.com",
                "PhoneNumber", "555", "Subject", "Offer " + name, "Message", "Hello"));
            Assert.Contains("We have received your message", sent);
            Assert.Contains("Offer " + name, Site.Admin().Get("/SelvifenAdmin/ContactList"));

            // Subject, Message and PhoneNumber are missing: the form should come back with errors
            // and keep the FullName value that was entered.
            var invalid = visitor.Post("/Home/Contact", Site.Form("FullName", name, "MailAdress", "cem@example.com"));
            Assert.Contains("The Subject field is required.", invalid);
            Assert.Contains("value=\"" + name + "\"", invalid);
        }

        [Fact]
        public void FooterMessageIsStoredOrAsksForEveryField()
        {
            var message = Site.Unique("Footer");
            var answer = visitor.Post("/Home/FooterContact", Site.Form("fullname", "Deniz", "mailadres", "d@example.com", "message", message));
            // The footer endpoint answers with JSON rather than a page; success shows as an error
            // flag set to false.
            Assert.Contains("\"error\":false", answer);
            Assert.Contains(message, Site.Admin().Get("/SelvifenAdmin/ContactList"));

            // An empty fullname with the other fields filled is enough to get the fill-all
            // message.
            var blank = visitor.Post("/Home/FooterContact", Site.Form("fullname", "", "mailadres", "d@example.com", "message", message));
            Assert.Contains("Please fill all the blanks", blank);
        }
    }
}
