// Missing from the first commit, written from its callers (part 005's Interloire e-declaration rules, part 009's
// Prestashop helper): a call to a REST web service whose request body is written in the helper's serialisation (raw
// stream, XML document, form fields named by their data members, JSON, plain XML or XML data contract) and whose answer is read back the same way (a string answer is the body's text).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Json;
using System.Text;
using System.Xml;
using System.Xml.Serialization;
using Lanlavik.Data;

namespace Lanlavik.GC.Common
{
    public partial class WebServiceRESTHelper
    {
        private readonly TypeSerialisationEnum _serialisation;

        public WebServiceRESTHelper(TypeSerialisationEnum serialisation)
        {
            _serialisation = serialisation;
        }

        /// <summary>
        /// Posts the body with the headers. The answer of a successful call is the result's value; the answer of a call
        /// the service refuses (an HTTP error status) is given in erreur; a call that gets no answer adds an error.
        /// </summary>
        public BusinessResult<TReponse> LancerRequetePOST<TCorps, TReponse, TErreur>(string url, Dictionary<string, string> entetes, TCorps corps, out TErreur erreur)
        {
            return Envoyer<TCorps, TReponse, TErreur>("POST", url, entetes, true, corps, null, null, out erreur);
        }

        /// <summary>Reads the resource at the url, as LancerRequetePOST.</summary>
        public BusinessResult<TReponse> LancerRequeteGET<TReponse, TErreur>(string url, Dictionary<string, string> entetes, out TErreur erreur)
        {
            return Envoyer<object, TReponse, TErreur>("GET", url, entetes, false, null, null, null, out erreur);
        }

        /// <summary>Replaces the resource at the url by the body, as LancerRequetePOST.</summary>
        public BusinessResult<TReponse> LancerRequetePUT<TCorps, TReponse, TErreur>(string url, Dictionary<string, string> entetes, TCorps corps, out TErreur erreur)
        {
            return Envoyer<TCorps, TReponse, TErreur>("PUT", url, entetes, true, corps, null, null, out erreur);
        }

        private BusinessResult<TReponse> Envoyer<TCorps, TReponse, TErreur>(string methode, string url, Dictionary<string, string> entetes, bool avecCorps, TCorps corps, string typeContenu, string accept, out TErreur erreur)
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
                if (avecCorps)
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

        /// <summary>Plain XML (XmlSerializer), as the Prestashop shop's web service speaks it.</summary>
        private bool EstXml
        {
            get { return _serialisation == TypeSerialisationEnum.Xml; }
        }

        private bool EstJson
        {
            get { return _serialisation == TypeSerialisationEnum.Json || _serialisation == TypeSerialisationEnum.SerialisationJson; }
        }

        private string TypeContenu()
        {
            if (_serialisation == TypeSerialisationEnum.Form) return "application/x-www-form-urlencoded";
            return EstJson ? "application/json" : "application/xml";
        }

        private void Ecrire<T>(Stream flux, T corps)
        {
            if (corps is Stream)
            {
                ((Stream)(object)corps).CopyTo(flux);
            }
            else if (RedacteurRequete != null)
            {
                RedacteurRequete.Ecrire(flux, corps);
            }
            else if (_serialisation == TypeSerialisationEnum.Form)
            {
                byte[] octets = Encoding.UTF8.GetBytes(string.Join("&", typeof(T).GetProperties(BindingFlags.Public | BindingFlags.Instance)
                    .Select(p => Uri.EscapeDataString(NomChamp(p)) + "=" + Uri.EscapeDataString(Convert.ToString(p.GetValue(corps)) ?? string.Empty))));
                flux.Write(octets, 0, octets.Length);
            }
            else if (corps is XmlDocument)
            {
                ((XmlDocument)(object)corps).Save(flux);
            }
            else if (EstXml)
            {
                new XmlSerializer(typeof(T)).Serialize(flux, corps);
            }
            else if (EstJson)
            {
                new DataContractJsonSerializer(typeof(T)).WriteObject(flux, corps);
            }
            else
            {
                new DataContractSerializer(typeof(T)).WriteObject(flux, corps);
            }
        }

        private static string NomChamp(PropertyInfo propriete)
        {
            var membre = propriete.GetCustomAttribute<DataMemberAttribute>();
            return membre != null && !string.IsNullOrEmpty(membre.Name) ? membre.Name : propriete.Name;
        }

        private T Lire<T>(Stream flux)
        {
            using (flux)
            {
                if (typeof(T) == typeof(string))
                {
                    return (T)(object)new StreamReader(flux, Encoding.UTF8).ReadToEnd();
                }
                if (LecteurReponse != null)
                {
                    return LecteurReponse.Lire<T>(flux);
                }
                if (typeof(T) == typeof(XmlDocument))
                {
                    var document = new XmlDocument();
                    document.Load(flux);
                    return (T)(object)document;
                }
                if (EstXml)
                {
                    return (T)new XmlSerializer(typeof(T)).Deserialize(flux);
                }
                XmlObjectSerializer lecteur = EstJson ? (XmlObjectSerializer)new DataContractJsonSerializer(typeof(T)) : new DataContractSerializer(typeof(T));
                return (T)lecteur.ReadObject(flux);
            }
        }
    }
}
