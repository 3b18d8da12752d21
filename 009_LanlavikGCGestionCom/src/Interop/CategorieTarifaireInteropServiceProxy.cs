/*
 * Connects price-category data to a native manager. It loads the category list and
 * quantity-discount values on request. When the native side raises an InvaliderCache callback, it
 * clears the cached category list and the cash-register general parameters so that they are
 * reloaded on their next read.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;
using Lanlavik.ComponentModel;
using Lanlavik.Data;
using Lanlavik.GC.Common.Interop;
using Lanlavik.GC.GestionCom.Tiers;
using Lanlavik.Runtime.InteropServices.Serialization;

namespace Lanlavik.GC.GestionCom.Interop
{
    public class CategorieTarifaireInteropServiceProxy
    {
        #region Attributs

        private static ICategorieTarifaireInteropService _instance = new CategorieTarifaireInteropService();

        #endregion

        #region Proprietes

        public static ICategorieTarifaireInteropService Instance
        {
            get
            {
                return _instance;
            }
        }

        #endregion

        #region Constructeurs

        private CategorieTarifaireInteropServiceProxy()
        {
        }

        #endregion
    }

    public class CategorieTarifaireInteropService : InteropServiceBase, ICategorieTarifaireInteropService
    {
        #region Attributs

        private const string ClassNameInterop = "TCategorieTarifaireInteropManager";
        private const string CommandInvaliderCache = "InvaliderCache";

        #endregion

        #region Surcharge

        protected override void CallFromNativeWorld(object sender, CallBackEventArgs e)
        {
            // The match is case-insensitive. Both caches are cleared together because the
            // cash-register parameters are invalidated alongside the price categories.
            if (String.Equals(e.Command, CommandInvaliderCache, StringComparison.OrdinalIgnoreCase))
            {
                InstanceFor<TiersDataProvider>(TiersDataProvider.DefaultDescription).CategorieTarifaireUIService.InvaliderListe();
                InstanceFor<TPV.ParamGenCaisseUIService>(TPV.ParamGenCaisseUIService.DefaultDescription).InvaliderListe();
            }
        }

        #endregion

        #region Implementation

        public List<CategorieTarifaireInterop> ChargerListeCategorieTarifaire(out BusinessResult br)
        {
            br = new BusinessResult();
            var resultat = ExecuteToNativeWorld("ChargerListeCategorieTarifaire", "");
            CategorieTarifaireInteropCollectionContainer conteneurListe;
            // The answer's UTF-8 bytes are SOAP-deserialized into a container whose items are
            // copied into a new list. br is a fresh result that gets no violations here.
            using (var ms = new MemoryStream(Encoding.UTF8.GetBytes(resultat)))
            {
                SoapFormater.Deserialize(ms, out conteneurListe);
            }
            List<CategorieTarifaireInterop> liste = new List<CategorieTarifaireInterop>();
            foreach (CategorieTarifaireInterop cat in conteneurListe.Items)
            {
                liste.Add(cat);
            }

            return liste;
        }

        public double ObtenirValeurRemiseQuantitative(string CodeCategorieTarifaire, double quantite, out BusinessResult br)
        {
            br = new BusinessResult();

            // The argument is "code;quantity", with the quantity formatted in the current culture,
            // and the answer is parsed with that same culture. For example, code C1 and 2.5 under
            // a French culture are sent as "C1;2,5". A null or empty answer gives 0.
            string resultat = ExecuteToNativeWorld("ObtenirValeurRemiseQuantitative", CodeCategorieTarifaire + ";" + quantite.ToString(CultureInfo.CurrentCulture));

            if (!string.IsNullOrEmpty(resultat))
            {
                return Convert.ToDouble(resultat, CultureInfo.CurrentCulture);
            }
            return 0;
        }               

        #endregion
    }
}
