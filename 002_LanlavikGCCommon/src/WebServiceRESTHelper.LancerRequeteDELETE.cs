// Missing from the first commit, written from its callers (part 014's Prestashop image upload): the DELETE call, and a POST
// whose body carries its own content type (a multipart image), answered and refused as LancerRequetePOST's are.
using System.Collections.Generic;
using System.IO;
using Lanlavik.Data;

namespace Lanlavik.GC.Common
{
    public partial class WebServiceRESTHelper
    {
        /// <summary>Deletes the resource; nothing is read back from a successful call.</summary>
        public BusinessResult LancerRequeteDELETE<TErreur>(string url, Dictionary<string, string> entetes, out TErreur erreur)
        {
            return Envoyer<object, Stream, TErreur>("DELETE", url, entetes, false, null, null, null, out erreur);
        }

        /// <summary>As the four-argument POST, with the body's content type and the Accept header given (null: the helper's).</summary>
        public BusinessResult<TReponse> LancerRequetePOST<TCorps, TReponse, TErreur>(string url, Dictionary<string, string> entetes, TCorps corps, out TErreur erreur, string typeContenu, string accept)
        {
            return Envoyer<TCorps, TReponse, TErreur>("POST", url, entetes, corps != null, corps, typeContenu, accept, out erreur);
        }
    }
}
