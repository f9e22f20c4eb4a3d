/*
 * Static helpers over the current request's session. Login reads the value under the "login" key
 * and stays null until Set stores one there; Auth checks it.
 */
using System.Web;

namespace companyproject.Models
{
    public class CurrentSession
    {
        public static object Login
        {
            get { return Get<object>("login"); }
        }

        public static void Set<T>(string key, T obj)
        {
            HttpContext.Current.Session[key] = obj;
        }

        public static T Get<T>(string key)
        {
            return (T)HttpContext.Current.Session[key];
        }

        public static void Clear()
        {
            HttpContext.Current.Session.Clear();
        }
    }
}
