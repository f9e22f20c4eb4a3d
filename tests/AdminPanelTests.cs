/*
 * End-to-end checks of the admin panel against a running site, driven through Site clients that
 * each keep their own cookies. Site.Admin gives a client that is logged in with the seeded
 * test/test account. New Site instances act as anonymous visitors to the public pages. Generated
 * names from Site.Unique keep each run's records apart from data left by earlier runs.
 * Confirmation texts, redirect statuses and Location headers are asserted exactly as the server
 * returns them.
 */
using System.Net;
using Xunit;

namespace companyproject.Tests
{
    public class AdminPanelTests
    {
        [Fact]
        public void AuthPageRedirectsAVisitorWithoutLoginToLogin()
        {
            // Send does not follow redirects, so the 302 and its target can be asserted directly.
            var response = new Site().Send("/SelvifenAdmin/Index");
            Assert.Equal(HttpStatusCode.Found, response.StatusCode);
            Assert.Equal("/SelvifenAdmin/Login", response.Headers.Location.OriginalString);
        }

        [Fact]
        public void SeededAdminLogsInToADashboardLinkingEveryAdminPage()
        {
            var site = new Site();
            // Send is used instead of Post so that the redirect after a successful login stays
            // visible.
            var response = site.Send("/SelvifenAdmin/Login", Site.Form("Username", "test", "Password", "test"));
            Assert.Equal(HttpStatusCode.Found, response.StatusCode);
            Assert.Equal("/SelvifenAdmin", response.Headers.Location.OriginalString);
            // The same client now carries the session cookie set by the login response.
            var index = site.Get("/SelvifenAdmin/Index");
            foreach (var page in new[] { "HomeSlider", "ContactConfig", "ContactList", "HumanResource", "AddProduct", "ProductList", "Users", "Logout" })
            {
                Assert.Contains("href=\"/SelvifenAdmin/" + page + "\"", index);
            }
        }

        [Fact]
        public void WrongPasswordIsRefusedAndLogoutEndsTheSession()
        {
            var site = new Site();
            // A refused login answers without a 302, so Post returns the login page itself, which
            // carries the error text.
            Assert.Contains("Wrong password or username", site.Post("/SelvifenAdmin/Login", Site.Form("Username", "test", "Password", "wrong")));
            // The cookies from the failed attempt do not authenticate, so the index still
            // redirects.
            Assert.Equal(HttpStatusCode.Found, site.Send("/SelvifenAdmin/Index").StatusCode);

            site = Site.Admin();
            Assert.Equal(HttpStatusCode.OK, site.Send("/SelvifenAdmin/Index").StatusCode);
            site.Get("/SelvifenAdmin/Logout");
            // After logout the session cookie no longer grants access, and the index redirects to
            // the login page again.
            Assert.Equal("/SelvifenAdmin/Login", site.Send("/SelvifenAdmin/Index").Headers.Location.OriginalString);
        }

        [Fact]
        public void ContactDetailsAreCreatedThenUpdatedAndShownOnThePublicPages()
        {
            var admin = Site.Admin();
            // Both values carry random suffixes, so the DoesNotContain check below cannot match
            // text left by another run.
            var first = Site.Unique("first");
            var second = Site.Unique("second");
            foreach (var phone in new[] { first, second })
            {
                // The second pass overwrites the first, so only the second values should remain
                // stored.
                var saved = admin.Post("/SelvifenAdmin/ContactConfig", Site.Form("mail", phone + "@example.com", "phone", phone, "address", "Street " + phone));
                Assert.Contains("Contact information has been updated successfully.", saved);
            }
            Assert.Contains("value=\"" + second + "\"", admin.Get("/SelvifenAdmin/ContactConfig"));
            foreach (var page in new[] { "/", "/Home/Contact" })
            {
                // A fresh client with no login checks that anonymous visitors see the saved
                // details.
                var html = new Site().Get(page);
                Assert.Contains("Street " + second, html);
                Assert.DoesNotContain(first, html);
            }
            // The mail field is left out, so the validation error is rendered in the returned
            // form.
            Assert.Contains("The mail field is required.", admin.Post("/SelvifenAdmin/ContactConfig", Site.Form("phone", second, "address", "x")));
        }

        [Fact]
        public void ProductIsAddedEditedGivenSizesAndSlidesAndDeletedWithItsFiles()
        {
            var admin = Site.Admin();
            var name = Site.Unique("Brick");
            var id = admin.AddProduct(name);
            var edit = admin.Get("/SelvifenAdmin/EditProduct/" + id);
            // The capture stops at '?', which drops any query string from the src; the alt, width
            // and closing tag pick out the main photo rather than a slide image.
            var photo = Site.Find(edit, "<img src=\"([^\"?]*)[^\"]*\" alt=\"" + name + "\" width=\"200\" /></p>");
            Assert.Equal(HttpStatusCode.OK, admin.Send(photo).StatusCode);

            // Renames the product by appending "b" and replaces its text fields; the edit page
            // that comes back should show the new name.
            edit = admin.Post("/SelvifenAdmin/EditProduct", Site.Form("Id", id, "product_type_name", name + "b", "productNameSub", "New sub",
                "usage_areas", "Walls", "measures", "Small", "product_materials", "Clay"));
            Assert.Contains("Product updated succesfully", edit);
            Assert.Contains("value=\"" + name + "b\"", edit);

            Assert.Contains("Size added", admin.Post("/SelvifenAdmin/AddSizeToProduct",
                Site.Form("productId", id, "ProductCode", "K-" + name, "With", "1", "Lenght", "2", "Height", "3")));
            // The lazy match takes the first hidden sizeId input after the size's code, which is
            // the delete form for that row.
            var sizeId = Site.Find(admin.Get("/SelvifenAdmin/EditProduct/" + id), "K-" + name + "[\\s\\S]*?name=\"sizeId\" value=\"(\\d+)\"");
            Assert.Contains("Size deleted!", admin.Post("/SelvifenAdmin/DeleteSizeFromProduct", Site.Form("productId", id, "sizeId", sizeId)));
            Assert.DoesNotContain("K-" + name, admin.Get("/SelvifenAdmin/EditProduct/" + id));
            // A size without code or dimensions is expected to be rejected with 400 rather than a
            // page.
            Assert.Equal(HttpStatusCode.BadRequest, admin.Send("/SelvifenAdmin/AddSizeToProduct", Site.Form("productId", id)).StatusCode);

            // The slide image goes in the multipart field named "file", beside productId, title
            // and subtitle.
            var slide = Site.WithFile(Site.Multipart("productId", id, "title", "Extra " + name, "subtitle", "x"), "file", "e.png", "image/png", Site.Png);
            Assert.Contains("Slide added succesfully", admin.Post("/SelvifenAdmin/AddSlideToProductSingle", slide));
            edit = admin.Get("/SelvifenAdmin/EditProduct/" + id);
            var slideImage = Site.Find(edit, "<img src=\"([^\"?]*)[^\"]*\" alt=\"Extra " + name + "\"");
            // The same lazy pattern links the slide's alt text to its own delete form's slideId.
            var slideId = Site.Find(edit, "alt=\"Extra " + name + "\"[\\s\\S]*?name=\"slideId\" value=\"(\\d+)\"");
            Assert.Contains("Slider deleted succesfully.", admin.Post("/SelvifenAdmin/DeleteSlideFromProduct", Site.Form("slideId", slideId, "productId", id)));
            Assert.DoesNotContain("Extra " + name, admin.Get("/SelvifenAdmin/EditProduct/" + id));
            // A 404 for the old image URL shows the file itself was removed along with the slide
            // record.
            Assert.Equal(HttpStatusCode.NotFound, admin.Send(slideImage).StatusCode);

            Assert.Contains("Product deleted succesfully", admin.Post("/SelvifenAdmin/DeleteProduct", Site.Form("productId", id)));
            Assert.DoesNotContain(name, admin.Get("/SelvifenAdmin/ProductList"));
            // Deleting the product is expected to remove its photo file as well.
            Assert.Equal(HttpStatusCode.NotFound, admin.Send(photo).StatusCode);
            // A second delete of the same id finds nothing and answers with the not-found message.
            Assert.Contains("Product can not find", admin.Post("/SelvifenAdmin/DeleteProduct", Site.Form("productId", id)));
        }

        [Fact]
        public void AddProductWithoutAnImageIsRefused()
        {
            // No file part is added, so the upload check is what refuses the form.
            var form = Site.Multipart("title", Site.Unique("NoPhoto"), "Description", "d", "usageareas", "u", "productmolecul", "m");
            Assert.Contains("You have not selected a product image", Site.Admin().Post("/SelvifenAdmin/AddProduct", form));
        }

        [Fact]
        public void UserIsAddedRefusedWhenInUseEditedAndDeleted()
        {
            var admin = Site.Admin();
            var user = Site.Unique("user");
            Assert.Contains("User successfully added", admin.Post("/SelvifenAdmin/Users", Site.Form("mail", user + "@example.com", "user_name", user, "password", "pw")));
            // A different mail with the same user_name is still refused, so a username clash alone
            // triggers the in-use message.
            Assert.Contains("Email address or username is in use", admin.Post("/SelvifenAdmin/Users", Site.Form("mail", "other" + user, "user_name", user, "password", "pw")));
            // The capture takes the id cell of the row whose next cell is this user's mail.
            var id = Site.Find(admin.Get("/SelvifenAdmin/Users"), "<td>(\\d+)</td>\\s*<td>" + user + "@example.com</td>");

            // The password is stored hashed; the edit form sends the stored value back unless a new one is typed.
            var stored = Site.Find(admin.Get("/SelvifenAdmin/EditUser/" + id), "name=\"password\" value=\"([^\"]*)\"");
            // The value in the form must differ from the plain password, otherwise nothing was
            // hashed.
            Assert.NotEqual("pw", stored);
            // First pass: send the stored hash back unchanged, so "pw" must still log in. Second
            // pass: send "pw2" as a new password.
            foreach (var password in new[] { stored, "pw2" })
            {
                var edited = admin.Post("/SelvifenAdmin/EditUser", Site.Form("Id", id, "mail", user + "@example.org", "user_name", user + "x", "password", password));
                Assert.Contains("User updated", edited);
                var login = new Site();
                // The ternary maps the stored hash back to the plain "pw" that it stands for.
                login.Post("/SelvifenAdmin/Login", Site.Form("Username", user + "x", "Password", password == stored ? "pw" : password));
                // An OK from the index proves the login succeeded; a failed login would get a 302
                // here.
                Assert.Equal(HttpStatusCode.OK, login.Send("/SelvifenAdmin/Index").StatusCode);
            }

            Assert.Contains("User deleted succesfully", admin.Post("/SelvifenAdmin/UserDelete", Site.Form("userId", id)));
            Assert.DoesNotContain(user, admin.Get("/SelvifenAdmin/Users"));
            // Deleting an id that is already gone returns the not-found message.
            Assert.Contains("There is no admin to delete", admin.Post("/SelvifenAdmin/UserDelete", Site.Form("userId", id)));
        }
    }
}
