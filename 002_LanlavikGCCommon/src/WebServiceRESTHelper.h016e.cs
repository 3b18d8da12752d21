// Missing from the first commit, written from its callers (part 014's Prestashop image upload): the DELETE call, and a POST
// whose body carries its own content type (a multipart image), answered and refused as LancerRequetePOST's are.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using Lanlavik.Data;

namespace Lanlavik.GC.Common
{
    public partial class WebServiceRESTHelper
    {
        /// <summary>Deletes the resource; nothing is read back from a successful call.</summary>
        public BusinessResult LancerRequeteDELETE<TErreur>(string url, Dictionary<string, string> entetes, out TErreur erreur)
        {
            return Envoyer<object, Stream, TErreur>("DELETE", url, entetes, null, null, null, out erreur);
        }

        /// <summary>As the four-argument POST, with the body's content type and the Accept header given (null: the helper's).</summary>
        public BusinessResult<TReponse> LancerRequetePOST<TCorps, TReponse, TErreur>(string url, Dictionary<string, string> entetes, TCorps corps, out TErreur erreur, string typeContenu, string accept)
        {
            return Envoyer<TCorps, TReponse, TErreur>("POST", url, entetes, corps, typeContenu, accept, out erreur);
        }

        private BusinessResult<TReponse> Envoyer<TCorps, TReponse, TErreur>(string methode, string url, Dictionary<string, string> entetes, TCorps corps, string typeContenu, string accept, out TErreur erreur)
        {
            var resultat = new BusinessResult<TReponse>();
            erreur = default(TErreur);
            try
            {
                var requete = (HttpWebRequest)WebRequest.Create(url);
                requete.Method = methode;
                requete.Accept = accept;
                foreach (KeyValuePair<string, string> entete in entetes ?? new Dictionary<string, string>())
                {
                    requete.Headers[entete.Key] = entete.Value;
                }
                if (corps != null)
                {
                    requete.ContentType = typeContenu ?? TypeContenu();
                    using (Stream flux = requete.GetRequestStream())
                    {
                        Ecrire(flux, corps);
                    }
                }
                using (var reponse = (HttpWebResponse)requete.GetResponse())
                {
                    if (typeof(TReponse) != typeof(Stream))
                    {
                        resultat.Value = Lire<TReponse>(reponse.GetResponseStream());
                    }
                }
            }
            catch (WebException ex) when (ex.Response != null)
            {
                erreur = Lire<TErreur>(ex.Response.GetResponseStream());
            }
            catch (Exception ex) when (ex is WebException || ex is UriFormatException || ex is NotSupportedException)
            {
                resultat.AddError(BusinessErrorKindsCommon.WebServices.ErreurInattendue, ex.Message);
            }
            return resultat;
        }
    }
}
