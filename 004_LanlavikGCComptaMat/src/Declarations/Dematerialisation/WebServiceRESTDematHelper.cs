// Missing from the first commit, written from its callers (the Beaujolais and Actualys e-declaration rules of part 005):
// the POST of a declaration file to a portal's REST web service, as a multipart form with the portal account.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;
using Lanlavik.Data;
using Lanlavik.GC.Common;

namespace Lanlavik.GC.ComptaMat.Declarations.Dematerialisation
{
    /// <summary>Content type of the files posted to a portal.</summary>
    public enum ContentTypeEnum
    {
        TextPlain,
        Csv,
    }

    public static class WebServiceRESTDematHelper
    {
        /// <summary>
        /// Posts the files (one form part each, named by its Parametre) with the portal account and gives the answer's body.
        /// The password is held encoded in the settings: it goes through StringHelperGc.Decoder, which refuses here.
        /// </summary>
        public static BusinessResult<T> LancerRequetePOST<T>(string url, string login, string motDePasse, ContentTypeEnum typeContenu, List<WebServiceRestDematFile> fichiers)
        {
            var resultat = new BusinessResult<T>();
            try
            {
                string compte = Convert.ToBase64String(Encoding.UTF8.GetBytes(login + ":" + StringHelperGc.Decoder(motDePasse)));
                string limite = "----" + Guid.NewGuid().ToString("N");
                var requete = (HttpWebRequest)WebRequest.Create(url);
                requete.Method = "POST";
                requete.ContentType = "multipart/form-data; boundary=" + limite;
                requete.Headers[HttpRequestHeader.Authorization] = "Basic " + compte;
                var corps = new StringBuilder();
                foreach (WebServiceRestDematFile fichier in fichiers)
                {
                    corps.Append("--").Append(limite).Append("\r\n")
                        .AppendFormat("Content-Disposition: form-data; name=\"{0}\"; filename=\"{1}\"\r\n", fichier.Parametre, fichier.NomFichier)
                        .AppendFormat("Content-Type: {0}\r\n\r\n", fichier.TypeFichier ?? (typeContenu == ContentTypeEnum.Csv ? "text/csv" : "text/plain"))
                        .Append(fichier.Fichier).Append("\r\n");
                }
                corps.Append("--").Append(limite).Append("--\r\n");
                byte[] octets = Encoding.UTF8.GetBytes(corps.ToString());
                using (Stream flux = requete.GetRequestStream())
                {
                    flux.Write(octets, 0, octets.Length);
                }
                using (var reponse = (HttpWebResponse)requete.GetResponse())
                using (var lecteur = new StreamReader(reponse.GetResponseStream(), Encoding.UTF8))
                {
                    resultat.Value = (T)Convert.ChangeType(lecteur.ReadToEnd(), typeof(T));
                }
            }
            catch (Exception ex) when (ex is WebException || ex is NotSupportedException || ex is UriFormatException)
            {
                resultat.AddError(BusinessErrorKindsCommon.WebServices.ErreurInattendue, ex.Message);
            }
            return resultat;
        }
    }
}
