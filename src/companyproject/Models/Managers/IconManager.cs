/*
 * Holds only a public database context, created anew for each IconManager instance.
 */
using System.Web;
using companyproject.Entities;
using companyproject.DAL;
using companyproject.ViewModels;

namespace companyproject.Managers
{
    public class IconManager
    {
        public DatabaseContext db = new DatabaseContext();
    }
}
