/*
 * Copies a job application view model into a new job_application_form row and saves it at once
 * through the manager's own DatabaseContext.
 */
using System.Web;
using companyproject.Entities;
using companyproject.DAL;
using companyproject.ViewModels;

namespace companyproject.Managers
{
    public class JopAppManager
    {
        DatabaseContext db = new DatabaseContext();

        public BusinessLayerResult<job_application_form> addForm(HPJobApplicationFormViewModel model)
        {
            BusinessLayerResult<job_application_form> appForm = new BusinessLayerResult<job_application_form>();
            appForm.Result = new job_application_form()
            {
                birth_date = model.birth_date,
                cvPath = model.cvPath,
                email = model.email,
                name = model.name,
                phone = model.phone,
                position = model.position,
                surname = model.surname
            };

            db.job_application_form.Add(appForm.Result);
            // SaveChanges returns the number of rows written; zero means nothing was stored, so
            // the error is added while Result still holds the unsaved entity.
            int sonuc = db.SaveChanges();
            if (sonuc > 0)
            {
                return appForm;
            }
            appForm.Errors.Add("An error occured while adding data");
            return appForm;

        }
    }
}
