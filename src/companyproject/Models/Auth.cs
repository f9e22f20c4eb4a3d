/*
 * Action filter that runs before the action. When the session holds no login value, it sets a
 * redirect result to /SelvifenAdmin/Login, so the action never runs.
 */
using System.Web.Mvc;

namespace companyproject.Models
{
    public class Auth : ActionFilterAttribute
    {
        public override void OnActionExecuting(ActionExecutingContext filterContext)
        {
            if (CurrentSession.Login == null)
            {
                filterContext.Result = new RedirectResult("/SelvifenAdmin/Login");
            }
        }
    }
}
