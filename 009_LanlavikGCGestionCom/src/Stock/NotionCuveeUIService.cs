/*
 * Serves the cuvee notion from a session-scoped list cache and turns it into a localized label.
 * ChargerListe fills the cache from ICuveeService. ObtenirNotionCuvee looks an id up in the list
 * returned by DonnerListe and falls back to the Autre entry. Both GetNotionCuveeResLocale
 * overloads call ObtenirNotionCuvee, map the id found onto StockCst.NotionCuveeCode and read the
 * matching resource string; the second overload also formats that string with arguments from the
 * caller.
 */
using System;
using System.Collections.Generic;
using Lanlavik.GC.Common;
using Lanlavik.Data;
using Lanlavik.ServiceModel;
using Lanlavik.GC.GestionCom.UIEntities;
using System.Linq;
using static Lanlavik.GC.Common.CommonCst;

namespace Lanlavik.GC.GestionCom.Stock
{
    public class NotionCuveeUIService : UIServiceListeCacheBase<NotionCuveeUIService, string, NotionCuvee>
    {
        /// <summary>
        /// The field is static, so every instance shares one Session-scoped description.
        /// </summary>
        private static CacheDescription<string, NotionCuvee> NotionCuveeCacheDescription = new CacheDescription<string, NotionCuvee>(ComponentModel.ObjectScope.Session);

        protected override CacheDescription<string, NotionCuvee> GetCacheDescription()
        {
            return NotionCuveeCacheDescription;
        }

        protected override IEnumerable<NotionCuvee> ChargerListe(out BusinessResult br)
        {
            // The single parameter notion is wrapped in a list so the list cache can serve it by
            // id; a null from the service leaves the list empty.
            List<NotionCuvee> lstResult = new List<NotionCuvee>();
            NotionCuvee notion = ServiceProviderHelper<ICuveeService>.Instance.ChargerNotionCuveeParam(out br);
            if (notion != null)
                lstResult.Add(notion);
            return lstResult;
        }

        /// <summary>
        /// Recupere une notion de cuvée par son ID
        /// </summary>
        public NotionCuvee ObtenirNotionCuvee(string uneNotionCuvee, out BusinessResult br)
        {
            br = new BusinessResult();
            BusinessResult result1;
            // Ids are compared with string ==, so a match must be exact and case-sensitive. The
            // status of reading the list is merged into br whether or not a match is found.
            NotionCuvee notion = DonnerListe(out result1).ToList().Find((NotionCuvee notion2) => { return notion2.Id == uneNotionCuvee; });
            br.Merge((BusinessResult)result1);
            // An unknown or null id falls back to the entry whose id is the data value of
            // NotionCuveeCode.Autre. If that entry is not in the list either, null is returned.
            if (notion == null)
            {
                BusinessResult result2;
                NotionCuvee NotionGenerique = DonnerListe(out result2).ToList().Find((NotionCuvee notion2) => { return notion2.Id == EnumHelper.GetDataValue(StockCst.NotionCuveeCode.Autre); });
                br.Merge((BusinessResult)result2);
                return NotionGenerique;
            }
            return notion;
        }

        /// <summary>
        /// Renvoi la valeur de la notion de cuvée pour le fichier de ressources en parametres
        /// </summary>
        public string GetNotionCuveeResLocale(string FichierResx, string Prefixe, string uneNotionCuvee, out BusinessResult br)
        {
            string retour;
            NotionCuvee notion = ObtenirNotionCuvee(uneNotionCuvee, out br);
            StockCst.NotionCuveeCode valeur;
            // The resource key is FichierResx, a dot, Prefixe and the code name; with FichierResx
            // "Stock" and Prefixe "Lib", Reserve reads "Stock.LibReserve". A failed load, a null
            // notion or an id that does not parse as a code all fall back to the Cuvee key.
            if (br.IsSuccess && notion != null && EnumHelper.Parse(notion.Id, out valeur))
            {
                switch (valeur)
                {
                    case StockCst.NotionCuveeCode.Cuvee:
                        retour = ApplicationResources.Instance.GetString(FichierResx + "."+Prefixe+"Cuvee");
                        break;
                    case StockCst.NotionCuveeCode.Reserve:
                        retour = ApplicationResources.Instance.GetString(FichierResx + "." + Prefixe+"Reserve");
                        break;
                    case StockCst.NotionCuveeCode.Marque:
                        retour = ApplicationResources.Instance.GetString(FichierResx + "."+Prefixe+"Marque");
                        break;
                    case StockCst.NotionCuveeCode.Chateau:
                        retour = ApplicationResources.Instance.GetString(FichierResx + "."+Prefixe+"Chateau");
                        break;
                    case StockCst.NotionCuveeCode.Autre:
                        retour = ApplicationResources.Instance.GetString(FichierResx + "."+Prefixe+"Autre");
                        // Only the Autre text can carry the notion's own Libelle, which is
                        // inserted at {0} when the resource contains that placeholder. The other
                        // texts are returned unformatted.
                        if (retour.Contains("{0}"))
                        {
                            retour = string.Format(System.Globalization.CultureInfo.InvariantCulture, retour, notion.Libelle);
                        }
                        break;
                    default:
                        // A code without a case of its own reads the Cuvee text.
                        retour = ApplicationResources.Instance.GetString(FichierResx + "."+Prefixe+"Cuvee");
                        break;
                }
            }
            else
            {
                retour = ApplicationResources.Instance.GetString(FichierResx + "."+Prefixe+"Cuvee");
            }
            return retour;
        }

        /// <summary>
        /// Renvoi la valeur de la notion de cuvée pour le fichier de ressources en parametres
        /// </summary>
        public string GetNotionCuveeResLocale(string FichierResx, string Prefixe, string uneNotionCuvee, out BusinessResult br, params object[] messageArgs)
        {
            string retour;
            NotionCuvee notion = ObtenirNotionCuvee(uneNotionCuvee, out br);
            StockCst.NotionCuveeCode valeur;
            // The same key rules apply as in the overload above. Here every text found through a
            // parsed code goes through string.Format with messageArgs, which throws a
            // FormatException if the resource refers to more arguments than were passed.
            if (br.IsSuccess && notion != null && EnumHelper.Parse(notion.Id, out valeur))
            {
                string str="";
                switch (valeur)
                {
                    case StockCst.NotionCuveeCode.Cuvee:
                        str = ApplicationResources.Instance.GetString(FichierResx + "." + Prefixe + "Cuvee");
                        retour = string.Format(System.Globalization.CultureInfo.InvariantCulture, str, messageArgs);
                        break;
                    case StockCst.NotionCuveeCode.Reserve:
                        str = ApplicationResources.Instance.GetString(FichierResx + "." + Prefixe + "Reserve");
                        retour = string.Format(System.Globalization.CultureInfo.InvariantCulture, str, messageArgs);
                        break;
                    case StockCst.NotionCuveeCode.Marque:
                        str = ApplicationResources.Instance.GetString(FichierResx + "." + Prefixe + "Marque");
                        retour = string.Format(System.Globalization.CultureInfo.InvariantCulture, str, messageArgs);
                        break;
                    case StockCst.NotionCuveeCode.Chateau:
                        str = ApplicationResources.Instance.GetString(FichierResx + "." + Prefixe + "Chateau");
                        retour = string.Format(System.Globalization.CultureInfo.InvariantCulture, str, messageArgs);
                        break;
                    case StockCst.NotionCuveeCode.Autre:
                        str = ApplicationResources.Instance.GetString(FichierResx + "." + Prefixe + "Autre");
                        // For Autre the Libelle goes first, so {0} is the libelle and the caller's
                        // arguments shift up by one: messageArgs ["X", "Y"] becomes [Libelle, "X",
                        // "Y"] and "X" fills {1}.
                        Object[] tArgs = new object[messageArgs.Length+1];
			            tArgs[0] = notion.Libelle;
			            for (int i=0;i<messageArgs.Length;i++)
			            {
			            		tArgs[i+1]=messageArgs[i];
			            }
			            retour = string.Format(System.Globalization.CultureInfo.InvariantCulture, str, tArgs);
                        break;
                    default:
                        str = ApplicationResources.Instance.GetString(FichierResx + "." + Prefixe + "Cuvee");
                        retour = string.Format(System.Globalization.CultureInfo.InvariantCulture, str, messageArgs);
                        break;
                }
            }
            else
            {
                // On this fallback no formatting is applied, so any placeholders in the Cuvee text
                // stay in the returned string.
                retour = ApplicationResources.Instance.GetString(FichierResx + "."+Prefixe+"Cuvee");
            }
            return retour;
        }
    }
}
