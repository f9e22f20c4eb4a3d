/*
 * Manages admin accounts in admin_panel: login checks a username and password against stored
 * password hashes, and add, edit and delete change rows through one DatabaseContext kept per
 * manager instance. New and changed passwords go through Crypto.HashPassword before saving, and
 * each method returns a BusinessLayerResult whose Errors list holds a message when it fails.
 */
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.Helpers;
using companyproject.Entities;
using companyproject.DAL;
using companyproject.ViewModels;

namespace companyproject.Managers
{
    public class adminManager
    {
        DatabaseContext context = new DatabaseContext();

        public BusinessLayerResult<admin_panel> adminLogin(LoginViewModel model)
        {
            BusinessLayerResult<admin_panel> am = new BusinessLayerResult<admin_panel>();
            // The username filter runs in the database; ToList then brings the matches into
            // memory, because VerifyHashedPassword cannot be translated to SQL, and the first row
            // whose hash verifies becomes Result.
            am.Result = context.admin_panel.Where(x => x.user_name == model.Username).ToList().FirstOrDefault(x => Crypto.VerifyHashedPassword(x.password, model.Password));

            if (am.Result != null)
            {
                return am;
            }

            // An unknown username and a wrong password give the same message.
            am.Errors.Add("Wrong password or username");

            return am;
        }

        public BusinessLayerResult<admin_panel> addAdmin(admin_panel model)
        {
            BusinessLayerResult<admin_panel> am = new BusinessLayerResult<admin_panel>();
             // A match on either mail or user name blocks the insert, and that existing admin is
             // left in Result next to the error.
             am.Result = context.admin_panel.FirstOrDefault(x => x.mail == model.mail || x.user_name == model.user_name);

            if (am.Result != null)
            {
                am.Errors.Add("Email address or username is in use");
                return am;
            }

            // The plain password from the model is replaced by a salted hash, so a fresh hash
            // differs even for the same password.
            am.Result = new admin_panel()
            {
                mail = model.mail,
                password = Crypto.HashPassword(model.password),
                user_name = model.user_name
            };
            context.admin_panel.Add(am.Result);
            int sonuc = context.SaveChanges();
            
            if (sonuc > 0)
            {
                return am;
            }

            am.Errors.Add("An unknown error occurred while creating the user"); 
            return am;
        }

        public BusinessLayerResult<admin_panel> deleteAdmin(int? adminId)
        {
            BusinessLayerResult<admin_panel> am = new BusinessLayerResult<admin_panel>();
            // A null adminId matches no row and ends in the no-admin error.
            am.Result = context.admin_panel.FirstOrDefault(x => x.Id == adminId);

            if (am.Result != null)
            {
                context.admin_panel.Remove(am.Result);
                int result = context.SaveChanges();

                if (result > 0)
                {
                    return am;
                }

                am.Errors.Add("An error occured while deleting admin user");
                return am;
            }

            am.Errors.Add("There is no admin to delete");
            return am;
        }

        public BusinessLayerResult<admin_panel> editAdmin(admin_panel model)
        {
            BusinessLayerResult<admin_panel> am = new BusinessLayerResult<admin_panel>();
            am.Result = context.admin_panel.FirstOrDefault(x => x.Id == model.Id);

            if (am.Result == null)
            {
                am.Errors.Add("There is no admin to update");
                return am;
            }

            am.Result.mail = model.mail;
            // The edit form sends the stored hash back unless a new password was typed.
            am.Result.password = model.password == am.Result.password ? model.password : Crypto.HashPassword(model.password);
            am.Result.user_name = model.user_name;
            // If mail, user name and password all equal the stored values, nothing is written,
            // SaveChanges returns 0 and the update error is added.
            int result = context.SaveChanges();
            
            if (result > 0)
            {
                return am;
            }
            
            am.Errors.Add("An error occured while updating user informations");
            return am;
        }
    }
}
