/*
 * Creates, finds, edits and deletes product types and their size rows through one DatabaseContext
 * held per manager instance. Each outcome is wrapped in a BusinessLayerResult whose Errors list is
 * empty on success. Each write stages its change and calls SaveChanges straight away, and a row
 * count of zero is treated as failure. A product must be saved before sizes are attached, since
 * each size row stores the product's Id in product_typeId.
 */
using System.Collections.Generic;
using System.Linq;
using System.Web;
using companyproject.Entities;
using companyproject.DAL;
using companyproject.ViewModels;

namespace companyproject.Managers
{
    public class ProductManager
    {
        /// <summary>
        /// Every method of this instance shares this context, so entities it loads stay tracked and
        /// later calls on the same manager can change and save them.
        /// </summary>
        DatabaseContext db = new DatabaseContext();
        public BusinessLayerResult<product_type> addProduct(AddProductViewModel model)
        {
            BusinessLayerResult<product_type> product = new BusinessLayerResult<product_type>();
            // Result is set before saving, so on failure the caller still gets the unsaved entity
            // alongside the error.
            product.Result = new product_type()
            {
                product_materials = model.productmolecul,
                measures = model.sizes,
                product_type_name = model.title,
                productNameSub = model.Description,
                usage_areas = model.usageareas,
                productPhotoPath = model.productPhotoPath
            };
            db.product_type.Add(product.Result);
            // SaveChanges returns the number of rows written: one new row gives 1, while 0 falls
            // through to the error.
            int sonuc = db.SaveChanges();
            if (sonuc > 0)
            {
                return product;
            }
            product.Errors.Add("An unknown error occured while adding the product");
            return product;
        }

        public BusinessLayerResult<product_size> addSizeToProduct(product_type product, AddProductViewModel model)
        {
            BusinessLayerResult<product_size> size = new BusinessLayerResult<product_size>();
            // product.Id is read as it stands, so pass a product that has already been saved, such
            // as the Result of addProduct on the same manager; the model's size fields are copied
            // without conversion.
            size.Result = new product_size()
            {
                height = model.Height,
                lenght = model.Lenght,
                width = model.With,
                product_typeId = product.Id,
                productCode = model.productCode
            };
            db.product_size.Add(size.Result);
            int sonuc = db.SaveChanges();
            if (sonuc > 0)
            {
                return size;
            }
            size.Errors.Add("An unknown error occured while adding the size");
            return size;
        }

        public BusinessLayerResult<product_size> addSizeToProductWithProductId(int? productId, AddSizeToProductViewModel model)
        {
            BusinessLayerResult<product_size> am = new BusinessLayerResult<product_size>();
            // productId.Value throws InvalidOperationException when productId is null, so callers
            // must pass an Id; the model's size values are stored as their ToString text.
            am.Result = new product_size()
            {
                height = model.Height.ToString(),
                lenght = model.Lenght.ToString(),
                width = model.With.ToString(),
                product_typeId = productId.Value,
                productCode = model.ProductCodes
            };
            db.product_size.Add(am.Result);
            int result = db.SaveChanges();
            if (result > 0)
            {
                return am;
            }
            am.Errors.Add("An unknown error occured while adding the size");
            return am;
        }

        public BusinessLayerResult<product_type> findProductWithId(int? productId)
        {
            BusinessLayerResult<product_type> am = new BusinessLayerResult<product_type>();
            // A null productId matches no row, so Result stays null and the not-found error is
            // added.
            am.Result = db.product_type.FirstOrDefault(x => x.Id == productId);
            if (am.Result != null)
            {
                return am;
            }

            am.Errors.Add("Product can not find");
            return am;
        }

        public BusinessLayerResult<product_type> deleteProduct(product_type model)
        {
            BusinessLayerResult<product_type> am = new BusinessLayerResult<product_type>();
            // Only model.Id is used; the row is reloaded so that Remove acts on an entity tracked
            // by this context, and an unknown Id ends in the not-found error.
            am.Result = db.product_type.FirstOrDefault(x => x.Id == model.Id);
            if (am.Result != null)
            {
                db.product_type.Remove(am.Result);
                int result = db.SaveChanges();
                if (result > 0)
                {
                    return am;
                }

                am.Errors.Add("Product can not delete");
                return am;
            }

            am.Errors.Add("Product can not find");
            return am;
        }

        public BusinessLayerResult<product_size> deleteSizeFromProduct(int? productId)
        {
            BusinessLayerResult<product_size> am = new BusinessLayerResult<product_size>();
            // The first matching size is only a presence check and becomes Result; RemoveRange
            // then removes every size with this product Id, and SaveChanges returns their total,
            // e.g. 3 for three sizes.
            am.Result = db.product_size.FirstOrDefault(x => x.product_typeId == productId);
            if (am.Result != null)
            {
                db.product_size.RemoveRange(db.product_size.Where(x => x.product_typeId == productId));
                int result = db.SaveChanges();
                if (result > 0)
                {
                    return am;
                }

                am.Errors.Add("Product size can not delete");
                return am;
            }

            // A product with no sizes is not an error: Result stays null and Errors stays empty.
            return am;
        }

        public BusinessLayerResult<product_size> deleteSizeFromProductSingle(int? productId, int? sizeId)
        {
            BusinessLayerResult<product_size> am = new BusinessLayerResult<product_size>();
            // Both Ids must match, so a size Id that belongs to another product is reported as not
            // found rather than deleted.
            am.Result = db.product_size.FirstOrDefault(x => x.Id == sizeId && x.product_typeId == productId);
            if (am.Result != null)
            {
                db.product_size.Remove(am.Result);
                int result = db.SaveChanges();
                if (result > 0)
                {
                    return am;
                }
                am.Errors.Add("Size can not delete");
                return am;
            }

            am.Errors.Add("Size not found.");
            return am;
        }

        public BusinessLayerResult<product_type> editProduct(product_type model)
        {
            BusinessLayerResult<product_type> am = new BusinessLayerResult<product_type>();
            am.Result = db.product_type.FirstOrDefault(x => x.Id == model.Id);

            if (am.Result != null)
            {
                // productPhotoPath is not copied, so an edit keeps the stored photo path.
                am.Result.measures = model.measures;
                am.Result.productNameSub = model.productNameSub;
                am.Result.product_materials = model.product_materials;
                am.Result.product_type_name = model.product_type_name;
                am.Result.usage_areas = model.usage_areas;
                // Change tracking writes only changed values; if every copied field already equals
                // the stored one, SaveChanges returns 0 and the update error is added.
                int result = db.SaveChanges();
                if (result > 0)
                {
                    return am;
                }
                am.Errors.Add("An error occured while updating product");
                return am;
            }

            am.Errors.Add("Product not found");
            return am;
        }
    }
}
