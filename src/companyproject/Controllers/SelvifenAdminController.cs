/*
 * Runs an admin area for a web site: login and logout, the home page slider, contact settings,
 * read-only lists of submitted forms, products with their sizes and slide images, and admin users.
 * Pages that list or load records read straight from db, while every database change goes through
 * a manager, which returns a BusinessLayerResult whose Errors list decides the outcome. Uploaded
 * images are written to disk under a generated name before the manager call, and deletes remove
 * the database record first and then the file named by the returned path. Form actions answer with
 * views or redirects that carry TempData messages, and AJAX delete and add actions answer with
 * small JSON objects.
 */
using companyproject.DAL;
using companyproject.Entities;
using companyproject.Managers;
using companyproject.Models;
using companyproject.ViewModels;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.Mvc;

namespace companyproject.Controllers
{
    public class SelvifenAdminController : Controller
    {
        /// <summary>
        /// Every controller instance creates its own managers, so nothing held here is shared
        /// between requests.
        /// </summary>
        private adminManager am = new adminManager();
        private contactManager cm = new contactManager();
        private homepageSliderManager sm = new homepageSliderManager();
        private ProductManager pm = new ProductManager();

        /// <summary>
        /// Used only for reads: the list pages and the GET edit pages.
        /// </summary>
        private DatabaseContext db = new DatabaseContext();
        [Auth]
        public ActionResult Index()
        {
            return View();
        }
        public ActionResult Login()
        {
            return View();
        }
        /// <summary>
        /// When the model is valid, the manager checks the credentials; on any error the messages
        /// go into ModelState and the form is shown again, otherwise the admin record is stored in
        /// the session and the dashboard is opened.
        /// </summary>
        [HttpPost]
        public ActionResult Login(LoginViewModel model)
        {
            if (ModelState.IsValid)
            {
                BusinessLayerResult<admin_panel> result = am.adminLogin(model);
                if (result.Errors.Count>0)
                {
                    result.Errors.ForEach(x => ModelState.AddModelError("", x));
                    return View(model);
                }
                // Logout clears this same session through CurrentSession.Clear.
                CurrentSession.Set<admin_panel>("login", result.Result);
                return RedirectToAction("Index", "SelvifenAdmin");
            }
         
            return View(model);
        }
        [Auth]
        public ActionResult HomeSlider()
        {
            ViewData["sliderList"] = db.index_slider.ToList();
            return View();
        }
        /// <summary>
        /// Validates the form, saves the uploaded image and then asks the slider manager to store
        /// the slide; both the success and the error paths redirect back to the GET page with a
        /// TempData message.
        /// </summary>
        [Auth]
        [HttpPost]
        public ActionResult HomeSlider(HPSliderViewModel model, HttpPostedFileBase slider1)
        {
            // FilePath is set below from the saved upload, so its validation entry is removed
            // before IsValid is checked.
            ModelState.Remove("FilePath");
            if (ModelState.IsValid)
            {
                if (slider1 != null)
                {
                    // Only these three content types are accepted; a missing file or any other
                    // type falls through to the "slideError" message after the if.
                    if (slider1.ContentType == "image/jpeg" || slider1.ContentType == "image/jpg" || slider1.ContentType == "image/png")
                    {
                        string guid = Guid.NewGuid().ToString().Replace("-", "");
                        // The extension comes from the content subtype, so "image/png" with a Guid
                        // such as 3f2a... becomes "post_3f2a....png", with the Guid hyphens
                        // removed so the name is 32 hex characters.
                        string file_name = "post_" + guid + "." + slider1.ContentType.Split('/')[1];
                        Random random = new Random();
                        slider1.SaveAs(Server.MapPath("~/images/sliders/" + file_name));
                        // The stored path gets a random query suffix in the range 0 to 99999, for
                        // example "/images/sliders/post_3f2a....png?c=4821"; the delete actions
                        // split on '?' to recover the disk path.
                        model.FilePath = "/images/sliders/" + file_name + "?c=" + random.Next(100000);

                        var result_slide = sm.addSlider(model);
                        if (result_slide.Errors.Count > 0)
                        {
                            string err = null;
                            // Each error overwrites err, so only the last one is kept: with errors
                            // "A" and "B" the message is "B".
                            result_slide.Errors.ForEach(x => err = x);
                            TempData["sliderError"] = err;
                            return RedirectToAction("HomeSlider", "SelvifenAdmin");
                        }
                        TempData["slideSuccess"] = "Slider successfully added";
                        return RedirectToAction("HomeSlider", "SelvifenAdmin");
                    }
                }
                TempData["slideError"] = "only jpeg, jpg, png file format supported";
                return RedirectToAction("HomeSlider", "SelvifenAdmin");
            }
            return View(model);
        }
        /// <summary>
        /// AJAX delete for a home page slide; it answers with JSON, where a missing id gives code 0
        /// and a manager error gives code 1.
        /// </summary>
        [HttpPost]
        [Auth]
        public ActionResult DeleteSlider(int? id)
        {
            if (id == null)
            {
                return Json(new { hata = true, message = "Id field cannot be blank", code = 0 });
            }
            var result = sm.deleteIndexSliderWithId(id);
            if (result.Errors.Count>0)
            {
                string err = null;
                result.Errors.ForEach(x => err = x);
                return Json(new { hata = true, message = err, code = 1 });
            }

            // The manager returns the deleted record, and its file_path is used to find the image;
            // a record without a path returns the same success JSON.
            if (result.Result.file_path != null)
            {
                // The part before '?' is the file path: "/images/sliders/post_x.png?c=4821" gives
                // "/images/sliders/post_x.png".
                var file_path = result.Result.file_path.Split('?');
                if (System.IO.File.Exists(Server.MapPath(file_path[0])))
                {
                    System.IO.File.Delete(Server.MapPath(file_path[0]));
                }
                return Json(new { error = false, message = "slider deleted successfully",url= "/SelvifenAdmin/HomeSlider/" });
            }
            return Json(new { error = false, message = "slider deleted successfully",url= "/SelvifenAdmin/HomeSlider/" });
        }
        /// <summary>
        /// The contact settings live in the row with Id 1; when that row is missing the view gets
        /// an empty model.
        /// </summary>
        [Auth]
        public ActionResult ContactConfig()
        {
            ContactViewModel model = new ContactViewModel();
            
            contact_info contact_Infos = db.contact_info.FirstOrDefault(x => x.Id == 1);
            if (contact_Infos!=null)
            {
                model = new ContactViewModel()
                {
                    address = contact_Infos.address,
                    mail = contact_Infos.mail,
                    phone = contact_Infos.phone,
                };
            }
            return View(model);
        }

        /// <summary>
        /// Sends the edited contact fields to the contact manager; success and failure both
        /// redisplay the same view, with errors placed in ModelState.
        /// </summary>
        [Auth]
        [HttpPost]
        public ActionResult ContactConfig(ContactViewModel model)
        {
            if (ModelState.IsValid)
            {
                BusinessLayerResult<companyproject.Entities.contact_info> Results = cm.addContact(model);
                if (Results.Errors.Count > 0)
                {
                    Results.Errors.ForEach(x => ModelState.AddModelError("", x));
                    return View(model);
                }

                ViewBag.Success = "Contact information has been updated successfully.";
                return View(model);
            }

            return View(model);
        }
        [Auth]
        public ActionResult ContactList()
        {
            var liste = db.contact_form.ToList();
            return View(liste);
        }
        [Auth]
        public ActionResult HumanResource()
        {
            var list = db.job_application_form.ToList();
            return View(list);
        }
        
        /// <summary>
        /// The id parameter is not used; the view is shown without a model.
        /// </summary>
        [Auth]
        public ActionResult AddProduct(int? id)
        {
            return View();
        }
        /// <summary>
        /// Builds a product in a fixed order: main photo, product record, sizes, and then up to
        /// three optional slide images. The main photo is required, because both the null check and
        /// the type check guard everything after them.
        /// </summary>
        [Auth]
        [HttpPost]
        public ActionResult AddProduct(AddProductViewModel model, HttpPostedFileBase productPhoto, HttpPostedFileBase imageOneTitle, HttpPostedFileBase imageTwoTitle, HttpPostedFileBase imageThreeTitle)
        {
            // productPhotoPath is filled from the upload below, so its validation entry is removed
            // first.
            ModelState.Remove("productPhotoPath");

            if (ModelState.IsValid)
            {
                if (productPhoto != null)
                {
                    if (productPhoto.ContentType == "image/jpeg" || productPhoto.ContentType == "image/jpg" || productPhoto.ContentType == "image/png")
                    {
                        Guid guid = Guid.NewGuid();
                        string file_name = guid.ToString().Replace("-", "");
                        string file = "post_" + file_name + "." + productPhoto.ContentType.Split('/')[1];
                        Random rnd = new Random();
                        productPhoto.SaveAs(Server.MapPath("~/images/product/" + file));
                        model.productPhotoPath = "/images/product/" + file + "?c=" + rnd.Next(100000);
                        // The created product from result.Result is passed to the size and slider
                        // calls below, so it must exist before they run.
                        var result = pm.addProduct(model);
                        if (result.Errors.Count > 0)
                        {
                            result.Errors.ForEach(x => ModelState.AddModelError("", x));
                            return View(model);
                        }

                        // The sizes are added from the same submitted model; an error here returns
                        // the form even though the product record has already been added.
                        var result2 = pm.addSizeToProduct(result.Result, model);

                        if (result2.Errors.Count > 0)
                        {
                            result2.Errors.ForEach(x => ModelState.AddModelError("", x));
                            return View(model);
                        }

                        // Each optional slide image follows the same pattern as the main photo,
                        // with its own file name and slider manager method (addSliderToProduct, 2
                        // and 3). A missing file or an unsupported type is skipped without a
                        // message.
                        if (imageOneTitle != null)
                        {
                            if (imageOneTitle.ContentType == "image/jpeg" || imageOneTitle.ContentType == "image/jpg" || imageOneTitle.ContentType == "image/png")
                            {

                                guid = Guid.NewGuid();
                                string file_name2 = guid.ToString().Replace("-", "");
                                string file2 = "post_" + file_name2 + "." + imageOneTitle.ContentType.Split('/')[1];
                                Random rnd2 = new Random();
                                imageOneTitle.SaveAs(Server.MapPath("~/images/product/" + file2));
                                model.slider1Path = "/images/product/" + file2 + "?c=" + rnd2.Next(100000);
                                var sliderResult = sm.addSliderToProduct(model, result.Result);

                                if (sliderResult.Errors.Count > 0)
                                {
                                    string err = null;
                                    sliderResult.Errors.ForEach(x => err = x);
                                    // A slide error only sets TempData and does not stop the
                                    // action, so the product success message below is still set.
                                    TempData["sliderError"] = err;
                                }
                            }
                        }
                        if (imageTwoTitle != null)
                        {
                            if (imageTwoTitle.ContentType == "image/jpeg" || imageTwoTitle.ContentType == "image/jpg" || imageTwoTitle.ContentType == "image/png")
                            {
                                guid = Guid.NewGuid();
                                string file_name3 = guid.ToString().Replace("-", "");
                                string file3 = "post_" + file_name3 + "." + imageTwoTitle.ContentType.Split('/')[1];
                                Random rnd3 = new Random();
                                imageTwoTitle.SaveAs(Server.MapPath("~/images/product/" + file3));
                                model.slider2Path = "/images/product/" + file3 + "?c=" + rnd3.Next(100000);
                                var sliderResult = sm.addSliderToProduct2(model, result.Result);

                                if (sliderResult.Errors.Count > 0)
                                {
                                    string err = null;
                                    sliderResult.Errors.ForEach(x => err = x);
                                    TempData["sliderError"] = err;
                                }
                            }
                        }
                        if (imageThreeTitle != null)
                        {
                            if (imageThreeTitle.ContentType == "image/jpeg" || imageThreeTitle.ContentType == "image/jpg" || imageThreeTitle.ContentType == "image/png")
                            {
                                guid = Guid.NewGuid();
                                string file_name4 = guid.ToString().Replace("-", "");
                                string file4 = "post_" + file_name4 + "." + imageThreeTitle.ContentType.Split('/')[1];
                                Random rnd4 = new Random();
                                imageThreeTitle.SaveAs(Server.MapPath("~/images/product/" + file4));
                                model.slider3Path = "/images/product/" + file4 + "?c=" + rnd4.Next(100000);
                                var sliderResult = sm.addSliderToProduct3(model, result.Result);

                                if (sliderResult.Errors.Count > 0)
                                {
                                    string err = null;
                                    sliderResult.Errors.ForEach(x => err = x);
                                    TempData["sliderError"] = err;
                                }
                            }
                        }

                        // Reached after the main photo passed its checks, whatever the outcome of
                        // the optional slides.
                        TempData["productAddSuccess"] = "Product added succesfully";
                        return RedirectToAction("AddProduct", "SelvifenAdmin");
                    }
                }
                // Also reached when a photo was sent with an unsupported content type, not only
                // when none was selected.
                TempData["productAddNotSuccess"] = "You have not selected a product image";

                return RedirectToAction("AddProduct", "SelvifenAdmin");
            }


            return View(model);
        }
        /// <summary>
        /// AJAX delete of a product. It finds the product, removes its sizes, removes its slides
        /// and their image files, removes the product record and finally its main photo file. Each
        /// manager error stops the sequence with a code 0 JSON answer.
        /// </summary>
        [Auth]
        [HttpPost]
        public ActionResult DeleteProduct(int? productId)
        {
            if (productId == null)
            {
                return new HttpStatusCodeResult(System.Net.HttpStatusCode.BadRequest);
            }
            var result1 = pm.findProductWithId(productId);
            if (result1.Errors.Count > 0)
            {
                string err = null;
                result1.Errors.ForEach(x => err = x);
                return Json(new { hata = true, message = err, code = 0 });
            }

            // Uses the Id from the lookup result, so the lookup must succeed before any deletion
            // starts.
            var result2 = pm.deleteSizeFromProduct(result1.Result.Id);
            if (result2.Errors.Count > 0)
            {
                string err = null;
                result2.Errors.ForEach(x => err = x);
                return Json(new { hata = true, message = err, code = 0 });
            }

            // The manager returns the removed slide records, and the loop deletes each image file
            // whose path is not null.
            var sliderResult = sm.deleteSliderFromProductWithProductId(result1.Result.Id);

            foreach (var item in sliderResult)
            {
                if (item.file_path != null)
                {
                    var file_path = item.file_path.Split('?');
                    if (System.IO.File.Exists(Server.MapPath(file_path[0])))
                    {
                        System.IO.File.Delete(Server.MapPath(file_path[0]));
                    }
                }
            }



            // The deleted product is returned in result3, and its productPhotoPath is read after
            // the record is gone.
            var result3 = pm.deleteProduct(result1.Result);
            if (result3.Errors.Count > 0)
            {
                string err = null;
                result3.Errors.ForEach(x => err = x);
                return Json(new { hata = true, message = err, code = 0 });
            }
            if (result3.Result.productPhotoPath != null)
            {
                var file2_path = result3.Result.productPhotoPath.Split('?');
                if (System.IO.File.Exists(Server.MapPath(file2_path[0])))
                {
                    System.IO.File.Delete(Server.MapPath(file2_path[0]));
                }

            }
            // The success answer uses the key "success" with the value false together with a
            // redirect url, the same shape as the other product and size actions.
            return Json(new { success = false, message = "Product deleted succesfully", url = "/SelvifenAdmin/ProductList" });

        }

        /// <summary>
        /// A null id gives 400 Bad Request; an id that matches no product passes a null model to
        /// the view.
        /// </summary>
        [Auth]
        public ActionResult EditProduct(int? id)
        {
            if (id == null)
            {
                return new HttpStatusCodeResult(System.Net.HttpStatusCode.BadRequest);
            }
            var model = db.product_type.FirstOrDefault(x => x.Id == id);
            return View(model);
        }
        /// <summary>
        /// Sends the edited product to the manager and redirects back to the edit page for the same
        /// Id, with either the last error or a success message in TempData.
        /// </summary>
        [Auth]
        [HttpPost]
        public ActionResult EditProduct(product_type model)
        {
            if (ModelState.IsValid)
            {
                var result = pm.editProduct(model);
                if (result.Errors.Count > 0)
                {
                    string err = null;
                    result.Errors.ForEach(x => err = x);
                    TempData["error"] = err;
                    return RedirectToAction("EditProduct", "SelvifenAdmin", new { id = model.Id });
                }
                TempData["success"] = "Product updated succesfully";
                return RedirectToAction("EditProduct", "SelvifenAdmin", new { id = model.Id });
            }
            return View(model);
        }
        /// <summary>
        /// AJAX delete of one product slide; productId is only used to build the return url.
        /// </summary>
        [Auth]
        [HttpPost]
        public JsonResult DeleteSlideFromProduct(int? slideId, int? productId)
        {
            if (slideId == null || productId == null)
            {
                // A missing slide or product id gives code 5; a manager error gives code 0.
                // AllowGet lets these JSON results be returned to GET requests as well.
                return Json(new { hata = true, message = "Not valid.", code = 5 }, JsonRequestBehavior.AllowGet);
            }

            var result1 = sm.deleteProductSliderWithId(slideId);
            if (result1.Errors.Count > 0)
            {
                string err = null;
                result1.Errors.ForEach(x => err = x);
                return Json(new { hata = true, message = err, code = 0 }, JsonRequestBehavior.AllowGet);
            }
            // Same file cleanup as DeleteSlider: strip the "?c=" suffix, map the path and delete
            // the file if it exists.
            if (result1.Result.file_path != null)
            {
                var file_path = result1.Result.file_path.Split('?');
                if (System.IO.File.Exists(Server.MapPath(file_path[0])))
                {
                    System.IO.File.Delete(Server.MapPath(file_path[0]));
                }
            }



            return Json(new { success = false, message = "Slider deleted succesfully.", url = "/SelvifenAdmin/EditProduct?Id=" + productId }, JsonRequestBehavior.AllowGet);

        }
        /// <summary>
        /// Adds one slide to an existing product from the first uploaded file in the request, with
        /// optional title and subtitle, and answers with JSON.
        /// </summary>
        [Auth]
        public ActionResult AddSlideToProductSingle(int? productId, string title, string subtitle)
        {
            // Gives 400 only when files were sent, productId is null and a title or subtitle is
            // present; in every other case, including a null productId with no title or subtitle,
            // execution continues.
            if (Request.Files.Count > 0 && productId == null)
            {

                if (title != null || subtitle != null)
                {
                    return new HttpStatusCodeResult(System.Net.HttpStatusCode.BadRequest);
                }

            }
            // Only the first file in the request is read; any others are ignored.
            var files = Request.Files;
            var file = files[0];
            if (file != null)
            {
                if (file.ContentType == "image/jpeg" || file.ContentType == "image/jpg" || file.ContentType == "image/png")
                {
                    string guid = Guid.NewGuid().ToString().Replace("-", "");
                    string file_name = "post_" + guid + "." + file.ContentType.Split('/')[1];
                    Random random = new Random();
                    file.SaveAs(Server.MapPath("~/images/product/" + file_name));
                    AddSlideToProductSingleViewModel model = new AddSlideToProductSingleViewModel()
                    {
                        filePath = "/images/product/" + file_name + "?c=" + random.Next(100000),
                        Subtitle = subtitle,
                        Title = title

                    };

                    // The manager links the slide to the product by productId; on error the last
                    // message goes both to TempData and to the JSON answer.
                    var result_slide = sm.addSliderToProductWithProductId(productId, model);
                    if (result_slide.Errors.Count > 0)
                    {
                        string err = null;
                        result_slide.Errors.ForEach(x => err = x);
                        TempData["sliderError"] = err;
                        return Json(new { hata = true, message = err, code = 0 });
                    }
                    return Json(new { success = false, message = "Slide added succesfully", url = "/SelvifenAdmin/EditProduct?Id=" + productId });
                }
            }
            // A content type other than the three image types ends here with code 1.
            return Json(new { hata = true, message = "Unsupported file", code = 1 });
        }
        [Auth]
        public ActionResult ProductList()
        {
            var liste = db.product_type.ToList();
            return View(liste);
        }
        /// <summary>
        /// All five values are required, because any null gives 400 before Value is read, which
        /// would otherwise throw on a null.
        /// </summary>
        [HttpPost]
        [Auth]
        public ActionResult AddSizeToProduct(int? productId, string ProductCode, int? With, int? Lenght, int? Height)
        {
            if (productId == null || ProductCode == null || With == null || Lenght == null || Height == null)
            {
                return new HttpStatusCodeResult(System.Net.HttpStatusCode.BadRequest);
            }
            // The ProductCode argument is stored in the ProductCodes property of the view model.
            AddSizeToProductViewModel model = new AddSizeToProductViewModel()
            {
                Height = Height.Value,
                Lenght = Lenght.Value,
                With = With.Value,
                ProductCodes = ProductCode
            };

            var result = pm.addSizeToProductWithProductId(productId, model);
            if (result.Errors.Count > 0)
            {
                string err = null;
                result.Errors.ForEach(x => err = x);
                return Json(new { hata = true, message = err, code = 0 });
            }
            return Json(new { success = false, message = "Size added", url = "/SelvifenAdmin/EditProduct?id=" + productId });
        }
        /// <summary>
        /// Both ids are required; the manager removes the one size, and productId is also used for
        /// the return url.
        /// </summary>
        [Auth]
        [HttpPost]
        public ActionResult DeleteSizeFromProduct(int? productId, int? sizeId)
        {

            if (productId == null || sizeId == null)
            {
                return new HttpStatusCodeResult(System.Net.HttpStatusCode.BadRequest);
            }
            var result = pm.deleteSizeFromProductSingle(productId, sizeId);
            if (result.Errors.Count > 0)
            {
                string err = null;
                result.Errors.ForEach(x => err = x);
                return Json(new { hata = true, message = err, code = 0 });
            }
            return Json(new { success = false, message = "Size deleted!", url = "/SelvifenAdmin/EditProduct?id=" + productId });
        }
        /// <summary>
        /// Lists all admin users through ViewData and not through the view model.
        /// </summary>
        [Auth]

        public ActionResult Users()
        {
            ViewData["userList"] = db.admin_panel.ToList();
            return View();
        }
        /// <summary>
        /// Adds a new admin through the manager, and on both success and error redirects back to
        /// the list with a TempData message; an invalid model is shown again in the form.
        /// </summary>
        [Auth]
        [HttpPost]
        public ActionResult Users(admin_panel model)
        {
            if (ModelState.IsValid)
            {
                var result = am.addAdmin(model);
                if (result.Errors.Count > 0)
                {
                    string err = null;
                    result.Errors.ForEach(x => err = x);
                    TempData["addError"] = err;
                    return RedirectToAction("Users", "SelvifenAdmin");
                }
                TempData["addSuccess"] = "User successfully added";
                return RedirectToAction("Users", "SelvifenAdmin");
            }
            return View(model);
        }
        /// <summary>
        /// A null id or an unknown id passes a null model to the view, because no record matches.
        /// </summary>
        [Auth]
        public ActionResult EditUser(int? id)
        {
            var model = db.admin_panel.FirstOrDefault(x => x.Id == id);
            return View(model);
        }
        /// <summary>
        /// Saves through the manager and redirects back to the edit page for the same Id with a
        /// TempData message.
        /// </summary>
        [Auth]
        [HttpPost]
        public ActionResult EditUser(admin_panel model)
        {
            if (ModelState.IsValid)
            {
                var result = am.editAdmin(model);
                if (result.Errors.Count > 0)
                {
                    string err = null;
                    result.Errors.ForEach(x => err = x);
                    TempData["error"] = err;
                    return RedirectToAction("EditUser", "SelvifenAdmin", new { id = model.Id });
                }
                TempData["success"] = "User updated";
                return RedirectToAction("EditUser", "SelvifenAdmin", new { id = model.Id });
            }
            return View(model);
        }
        /// <summary>
        /// AJAX delete of an admin user by id; a null id gives 400, a manager error gives code 0
        /// JSON, and success returns the url of the user list.
        /// </summary>
        [Auth]
        [HttpPost]
        public ActionResult UserDelete(int? userId)
        {
            if (userId == null)
            {
                return new HttpStatusCodeResult(System.Net.HttpStatusCode.BadRequest);
            }
            var result = am.deleteAdmin(userId);
            if (result.Errors.Count > 0)
            {
                string err = null;
                result.Errors.ForEach(x => err = x);
                TempData["deleteError"] = err;
                return Json(new { hata = true, message = err, code = 0 });
            }
            return Json(new { error = false, message = "User deleted succesfully",url= "/SelvifenAdmin/Users" });
        }
        /// <summary>
        /// ChildActionOnly means it can only be rendered from inside another view, not requested by
        /// URL; it lists every row of contact_us_form.
        /// </summary>
        [Auth]
        [ChildActionOnly]
        public ActionResult FooterContact()
        {
            var table = db.contact_us_form.ToList();
            return View(table);
        }
        /// <summary>
        /// Clears the session and returns to the login page.
        /// </summary>
        public ActionResult Logout()
        {
            CurrentSession.Clear();
            return RedirectToAction("Login", "SelvifenAdmin");
        }
    }
}
