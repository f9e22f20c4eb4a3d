/*
 * Pairs a result with a list of error messages; the list starts empty, so an empty list after a
 * call means success.
 */
using System.Collections.Generic;
using System.Web;

namespace companyproject.Managers
{
    public class BusinessLayerResult<T> where T:class
    {
        public List<string> Errors { get; set; }
        public T Result { get; set; }

        public BusinessLayerResult()
        {
            Errors = new List<string>();
        }
    }
}
