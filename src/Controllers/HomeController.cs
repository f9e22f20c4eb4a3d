/*
 * Serves the public site pages: the slider, product list and product detail views, plus small
 * contact-info partials that read the contact_info row with Id 1. Three forms post back here. A
 * job application saves an uploaded CV under ~/images/cvFile and then hands the model to
 * JopAppManager. The contact page and the footer form go through contactManager. Post outcomes go
 * back either as TempData messages plus a redirect to the GET action, or, for the footer form, as
 * JSON carrying a numeric state.
 */
using companyproject.DAL;
using companyproject.Entities;
using companyproject.Managers;
using companyproject.ViewModels;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Web;
using System.Web.Mvc;

namespace companyproject.Controllers
{
    public class HomeController : Controller
    {
        /// <summary>
        /// Each controller instance creates its own context and managers, so they last only as long
        /// as the request that created the controller.
        /// </summary>
        DatabaseContext db = new DatabaseContext();
        contactManager cm = new contactManager();
        JopAppManager jam = new JopAppManager();

        public ActionResult Index()
        {
            var sliders = db.index_slider.ToList();

            return View(sliders);
        }

        [ChildActionOnly]
        public ActionResult IndexSlider()
        {
            var sliders = db.index_slider.ToList();

            return PartialView(viewName:"IndexSlider",model: sliders);
        }
        [ChildActionOnly]
        public ActionResult ContactInfo()
        {
            // FirstOrDefault yields null when no row has Id 1, and the partial then receives a
            // null model.
            var contact = db.contact_info.FirstOrDefault(x => x.Id == 1);
            return PartialView(viewName:"ContactInfo",model: contact);
        }
        [ChildActionOnly]
        public ActionResult ContactFooter()
        {
            var contact = db.contact_info.FirstOrDefault(x => x.Id == 1);
            return PartialView(viewName:"ContactFooter",model: contact);
        }
        [ChildActionOnly]
        public ActionResult ContactForm()
        {
            var contact = db.contact_info.FirstOrDefault(x => x.Id == 1);
            return PartialView(viewName:"ContactForm",model: contact);
        }
        public ActionResult AboutUs()
        {
            return View();
        }

        public ActionResult Products()
        {
            var products = db.product_type.ToList();

            return View(products);
        }

        public ActionResult ProductDetail(int? id)
        {
            // A missing id answers 400 before any query runs.
            if (id == null)
            {
                return new HttpStatusCodeResult(HttpStatusCode.BadRequest);
            }

            var product = db.product_type.FirstOrDefault(x => x.Id == id);


            return View(product);
        }

        public ActionResult HumanResources()
        {
            return View();
        }

        [HttpPost]
        public ActionResult HumanResources(HPJobApplicationFormViewModel model, HttpPostedFileBase cv)
        {
            // cvPath is filled in by this action after the file is saved, so any validation entry
            // for it is dropped before IsValid is read.
            ModelState.Remove("cvPath");
            if (ModelState.IsValid)
            {
                if (cv != null)
                {
                    // The upload must pass three checks in order: the browser-reported content
                    // type, then the byte size, then the file name extension.
                    if (cv.ContentType == "image/jpeg" || cv.ContentType == "image/jpg" ||
                        cv.ContentType == "image/png" || cv.ContentType == "application/msword" ||
                        cv.ContentType ==
                        "application/vnd.openxmlformats-officedocument.wordprocessingml.document" ||
                        cv.ContentType == "application/pdf")
                    {
                        // The limit is in bytes, so a 7,000,001-byte file is rejected and a
                        // 7,000,000-byte file is accepted.
                        if (cv.ContentLength > 7000000)
                        {

                            TempData["error"] = "You can send maximum 7mb file";
                            return RedirectToAction("HumanResources", "Home");

                        }

                        //guid ile benzersiz bir dosya ismi yaratıyoruz.
                        string fileName = Guid.NewGuid().ToString().Replace("-", "").Substring(0, 4);
                        //gelen dosyanın içindeki adı yani uzantı hariç ismine eklemek için aldık.
                        string ext_Name = cv.FileName.Split('.')[0] ?? "";
                        /*gelen dosyanın adını ve uzantısını ayrı ayrı targetteki split komutu ile alıyoruz
                        ext_ile 12.jpg nin jpg sini aldık. parametre olarak '.' dedikleri için onu ayırıyor */
                        string extension = cv.FileName.Split('.').Last() ?? "";
                        /*extandion da ise jpg gibi tabirim yerindeyse son kısmını ayrı bir değişkene atıyor */

                        string[] allowedExtensions = { "pdf", "png", "jpg", "jpeg", "doc", "docx" };
                        // The comparison ignores case, so "CV.PDF" passes as "PDF". A name without
                        // a dot makes the whole name the extension, so "resume" is rejected.
                        if (!allowedExtensions.Contains(extension, StringComparer.OrdinalIgnoreCase))
                        {
                            TempData["error"] = "unsupported file format please send only pdf, png, jpg, jpeg, doc, docx format file";
                            return RedirectToAction("HumanResources", "Home");
                        }


                        Random rr = new Random();
                        // Next(1000) gives 0 to 999, so name "Ann", surname "Lee", draw 42 and
                        // extension "pdf" produce "Ann_Lee_42.pdf". The same person can still draw
                        // the same number twice, and the second save then writes to the same path
                        // as the first.
                        ext_Name = ToFileNamePart(model.name) + "_" + ToFileNamePart(model.surname) + "_" +
                            rr.Next(1000)
                            .ToString() + "." + extension;
                        /*Bir önceki ext_Name ile dosyanın birden fazla aynı ime sahip olmasını engelliyoruz.
                          Aynı isimle birden fazla CV girilmesi durumunda karışıklık olmasın diye 
                         CV'lerin arkasına random sayı konulup, uzantıyla birleştirilmesi hedeflenmiştir. 
                         İleride CV ye herhangi bir yerden geri erişileceği için bu yapının dolayı karışıklık
                         yaşanılmaması hedeflenmiştir.*/

                        cv.SaveAs(Server.MapPath("~/images/cvFile/" + ext_Name));



                        // The stored URL gets a second random query value from 0 to 99999, for
                        // example "/images/cvFile/Ann_Lee_42.pdf?c=5071". The file on disk keeps
                        // the name without the query.
                        model.cvPath = "/images/cvFile/" + ext_Name + "?c=" + rr.Next(100000).ToString();
        BusinessLayerResult<job_application_form> res = jam.addForm(model);
                        // The file is already saved at this point, so a manager error still leaves
                        // the CV on disk.
                        if (res.Errors.Count > 0)
                        {
                            string err = null;
                            // Each error overwrites err, so only the last message in the list
                            // reaches the user.
                            res.Errors.ForEach(x =>
                            {
                                err = x;
                            });
                            TempData["error"] = err;

                            return RedirectToAction("HumanResources", "Home");
                        }

                        TempData["success"] = "We received your application, thanks for your interest.";
                        return RedirectToAction("HumanResources", "Home");
                    }


                }
                // Reached when no file was sent or its content type is not listed, and both cases
                // show the same format message.
                TempData["error"] = "unsupported file format please send only pdf, png, jpg, jpeg, doc, docx format file";
                return RedirectToAction("HumanResources", "Home");
            }

            // An invalid model renders the form again without a model, so the entered values are
            // not passed back.
            return View();
        }

        /// <summary>
        /// Removes every character that Path.GetInvalidFileNameChars reports, so "a/b" becomes
        /// "ab", and null becomes an empty string.
        /// </summary>
        private static string ToFileNamePart(string value)
        {
            if (value == null)
            {
                return "";
            }
            char[] invalid = Path.GetInvalidFileNameChars();
            return new string(value.Where(c => !invalid.Contains(c)).ToArray());
        }

        public ActionResult Contact()
        {
            return View();
        }

        [HttpPost]
        public ActionResult Contact(HPContactViewModel model)
        {
            if (ModelState.IsValid)
            {
                // Unlike the CV path, this flow stores nothing before the manager runs, so an
                // error leaves no side effects here.
                BusinessLayerResult<contact_form> res = cm.addContactFromHomePage(model);
                if (res.Errors.Count > 0)
                {
                    string err = null;
                    // As in the job form, only the last error message is kept.
                    res.Errors.ForEach(x =>
                    {
                        err = x;
                    });
                    TempData["error"] = err;
                    return RedirectToAction("Contact", "Home");
                }
                TempData["success"] = "We have received your message, we will contact you as soon as possible";
                return RedirectToAction("Contact", "Home");


            }

            // Returning the model redisplays the visitor's input together with its validation
            // messages.
            return View(model);
        }

        [HttpPost]
        public ActionResult FooterContact(string fullname,string mailadres,string message)
        {
            
            // Only empty strings are tested here. The JSON state tells the caller the outcome: 0
            // for blank fields, 1 for manager errors, 2 for success.
            if (fullname != "" && mailadres !="" && message !="")
            {
                // The three separate form values are packed into the view model the footer manager
                // method expects.
                FooterContactViewModel fModel = new FooterContactViewModel() {fullname=fullname,mail=mailadres,message=message};
                BusinessLayerResult<contact_us_form> res = cm.addContactFromFooter(fModel);
                if (res.Errors.Count > 0)
                {
                    string err = null;
                    res.Errors.ForEach(x =>
                    {
                        err = x;
                    });

                    return Json(new { error = true, error_msg = err, state = 1 });
                }

                //success
                return Json(new { error = false, error_msg = "Your message has been successfully received, we will return as soon as possible.", state = 2 });
            }
            else
            {
                return Json(new { error = true, error_msg = "Please fill all the blanks",state = 0 });
            }
        }
    }
}
