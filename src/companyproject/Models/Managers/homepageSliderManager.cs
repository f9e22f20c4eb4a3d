/*
 * Adds and deletes slides for the home page (index_slider) and for products (product_slider), all
 * through one DatabaseContext per manager instance. The three addSliderToProduct variants read
 * different fields of the same AddProductViewModel, so a product form yields up to three slides
 * when all three are called. Each copies product.Id as the foreign key, so the product must
 * already have its key. Deletes look the slide up first and report a missing row apart from a
 * failed save.
 */
using System.Collections.Generic;
using System.Linq;
using System.Web;
using companyproject.Entities;
using companyproject.DAL;
using companyproject.ViewModels;

namespace companyproject.Managers
{
    public class homepageSliderManager
    {
        DatabaseContext Context = new DatabaseContext();
        public BusinessLayerResult<index_slider> addSlider(HPSliderViewModel model)
        {
            BusinessLayerResult<index_slider> am = new BusinessLayerResult<index_slider>();

            am.Result = new index_slider()
            {
                file_path = model.FilePath,
                subtitle = model.subtitle,
                title = model.title
            };
            Context.index_slider.Add(am.Result);

            // After a successful save, Result's key is filled in by the database and can be used
            // by the caller.
            int result = Context.SaveChanges();
            if (result > 0)
            {
                return am;
            }

            am.Errors.Add("An unknown error occurred while adding the slider");
            return am;
        }
        /// <summary>
        /// First slide: slider1Path, SubTitle and title; title is the one required field of the
        /// model used here, so the other two slides may get no title.
        /// </summary>
        public BusinessLayerResult<product_slider> addSliderToProduct(AddProductViewModel model, product_type product)
        {
            BusinessLayerResult<product_slider> am = new BusinessLayerResult<product_slider>();

            am.Result = new product_slider()
            {
                file_path = model.slider1Path,
                product_typeId = product.Id,
                subtitle = model.SubTitle,
                title = model.title
            };
            Context.product_slider.Add(am.Result);
            int result = Context.SaveChanges();
            if (result > 0)
            {
                return am;
            }

            am.Errors.Add("An unknown error occured while adding the slider");
            return am;
        }

        /// <summary>
        /// Second slide: slider2Path, subtittle1 and title1. Each variant saves on its own, so if a
        /// later one fails the earlier slides stay stored.
        /// </summary>
        public BusinessLayerResult<product_slider> addSliderToProduct2(AddProductViewModel model, product_type product)
        {
            BusinessLayerResult<product_slider> am = new BusinessLayerResult<product_slider>();

            am.Result = new product_slider()
            {
                file_path = model.slider2Path,
                product_typeId = product.Id,
                subtitle = model.subtittle1,
                title = model.title1
            };
            Context.product_slider.Add(am.Result);
            int result = Context.SaveChanges();
            if (result > 0)
            {
                return am;
            }

            am.Errors.Add("An unknown error occured while adding the slider");
            return am;
        }

        /// <summary>
        /// Third slide: slider3Path, subtitle2 and title2. No field is checked here, so a call
        /// without slider3Path still adds a row unless the database rejects it.
        /// </summary>
        public BusinessLayerResult<product_slider> addSliderToProduct3(AddProductViewModel model, product_type product)
        {
            BusinessLayerResult<product_slider> am = new BusinessLayerResult<product_slider>();

            am.Result = new product_slider()
            {
                file_path = model.slider3Path,
                product_typeId = product.Id,
                subtitle = model.subtitle2,
                title = model.title2
            };
            Context.product_slider.Add(am.Result);
            int result = Context.SaveChanges();
            if (result > 0)
            {
                return am;
            }

            am.Errors.Add("An unknown error occured while adding the slider");
            return am;
        }

        public BusinessLayerResult<index_slider> deleteIndexSliderWithId(int? id)
        {
            BusinessLayerResult<index_slider> am = new BusinessLayerResult<index_slider>();

            // Home page slides are matched on path_id rather than Id, and only the first match is
            // removed.
            am.Result = Context.index_slider.FirstOrDefault(x => x.path_id == id);

            if (am.Result != null)
            {
                Context.index_slider.Remove(am.Result);
                int result = Context.SaveChanges();
                if (result > 0)
                {
                    return am;
                }

                am.Errors.Add("An unknown error occurred while deleting the slider");
                return am;
            }

            // A null Result with this message means no row matched; the other error means a row
            // was found but nothing was removed.
            am.Errors.Add("Could not find the slider to delete");
            return am;
        }

        public BusinessLayerResult<product_slider> deleteProductSliderWithId(int? id)
        {
            BusinessLayerResult<product_slider> am = new BusinessLayerResult<product_slider>();

            // Product slides are matched on their Id key.
            am.Result = Context.product_slider.FirstOrDefault(x => x.Id == id);

            if (am.Result != null)
            {
                Context.product_slider.Remove(am.Result);
                int result = Context.SaveChanges();
                if (result > 0)
                {
                    return am;
                }

                am.Errors.Add("An error occured while deleting slider");
                return am;
            }

            am.Errors.Add("Slider can not found");
            return am;
        }

        /// <summary>
        /// Removes every slide of a product and returns the removed entities, or an empty list when
        /// the product has none; the errors gathered in am are not part of the return value.
        /// </summary>
        public List<product_slider> deleteSliderFromProductWithProductId(int? productId)
        {
            BusinessLayerResult<product_slider> am = new BusinessLayerResult<product_slider>();
            List<product_slider> list = Context.product_slider.Where(x => x.product_typeId == productId).ToList();
            if (list != null && list.Count > 0)
            {
                foreach (product_slider pr in list)
                {
                    Context.product_slider.Remove(pr);
                    // SaveChanges runs once per slide, so if one save throws, the slides deleted
                    // before it stay deleted.
                    int result = Context.SaveChanges();
                    if (result <= 0)
                    {
                        am.Errors.Add("Product slider can not delete");
                    }
                }
                return list;
            }
            return list;
        }

        public BusinessLayerResult<product_slider> addSliderToProductWithProductId(int? productId, AddSlideToProductSingleViewModel model)
        {
            BusinessLayerResult<product_slider> am = new BusinessLayerResult<product_slider>();
            // productId.Value throws InvalidOperationException when productId is null, so callers
            // must pass a product id.
            am.Result = new product_slider()
            {
                file_path = model.filePath,
                product_typeId = productId.Value,
                subtitle = model.Subtitle,
                title = model.Title
            };
            Context.product_slider.Add(am.Result);
            int result = Context.SaveChanges();
            if (result > 0)
            {
                return am;
            }

            am.Errors.Add("An error occured while adding slide");
            return am;
        }
    }
}
