/*
 * Writes contact data through one DatabaseContext held per manager instance: the site's contact
 * details as a single row, home page contact form entries and footer messages. Each method maps a
 * view model to an entity, saves immediately, and reports a SaveChanges count of zero as an error
 * in the returned result.
 */
using System.Linq;
using System.Web;
using companyproject.Entities;
using companyproject.DAL;
using companyproject.ViewModels;

namespace companyproject.Managers
{
    public class contactManager
    {
        DatabaseContext context = new DatabaseContext();

        public BusinessLayerResult<contact_info> addContact(ContactViewModel model)
        {
            BusinessLayerResult<contact_info> am = new BusinessLayerResult<contact_info>();
            // Contact details live in the row with Id 1; if that row exists it is updated in
            // place, otherwise a new row is inserted below.
            am.Result = context.contact_info.FirstOrDefault(x => x.Id == 1);

            if (am.Result != null)
            {
                am.Result.phone = model.phone;
                am.Result.mail = model.mail;
                am.Result.address = model.address;

                // The row came from a query on this context and is tracked, so the changed
                // properties are saved without calling Add.
                int rols = context.SaveChanges();

                if (rols > 0)
                {
                    return am;
                }

                am.Errors.Add("An unknown error occurred while adding the information");
                return am;
            }

            // On the insert path the new row is never put into Result, so a successful insert
            // returns a null Result with no errors.
            contact_info ct = new contact_info()
            {
                address = model.address,
                mail = model.mail,
                phone = model.phone
            };
            context.contact_info.Add(ct);
            int ret = context.SaveChanges();
            if (ret > 0)
            {
                return am;
            }

            am.Errors.Add("An unknown error occurred while updating the information");
            return am;
        }

        public BusinessLayerResult<contact_form> addContactFromHomePage(HPContactViewModel model)
        {
            BusinessLayerResult<contact_form> obj = new BusinessLayerResult<contact_form>();
            // Result holds the entity that is added, so after a successful save it also carries
            // the key the database assigned.
            obj.Result = new contact_form()
            {
                full_name = model.FullName,
                mailAdress = model.MailAdress,
                Messages = model.Message,
                Phone = model.PhoneNumber,
                subject = model.Subject
            };
            context.contact_form.Add(obj.Result);
            int sonuc = context.SaveChanges();
            if (sonuc > 0)
            {
                return obj;
            }

            obj.Errors.Add("An unknown error occurred while sending the contact form");
            return obj;
        }

        public BusinessLayerResult<contact_us_form> addContactFromFooter(FooterContactViewModel model)
        {
            // Footer messages go to contact_us_form, a separate table from the home page form, and
            // only name, mail and message are kept.
            BusinessLayerResult<contact_us_form> am = new BusinessLayerResult<contact_us_form>();
            am.Result = new contact_us_form()
            {
                full_name = model.fullname,
                mail = model.mail,
                messages = model.message
            };
            context.contact_us_form.Add(am.Result);
            int sonuc = context.SaveChanges();
            if (sonuc > 0)
            {
                return am;
            }
            am.Errors.Add("An error occured while adding contact form");
            return am;
        }
    }
}
