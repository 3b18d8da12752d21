/*
 * Adds read-only display properties to the document list view model, derived from its generated
 * stored values. Each one is recomputed from its source value, which its DependOn attribute names,
 * and several call module services on every read: the current currency for the amount, the client
 * service for the name and first name, and the seller service for the seller code. Results from
 * the currency and client services pass through ThrowBusinessResult, and the seller result through
 * CheckBusinessResult.
 */
using System;
using System.Linq;
using Lanlavik.Data;
using Lanlavik.Data.Filtering;
using Lanlavik.GC.GestionCom.Documents;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.GC.GestionCom.Startup;
using Lanlavik.GC.Common;
using Lanlavik.GC.GestionCom.Reglements;
using Lanlavik.ComponentModel;
using Lanlavik.GC.Common.UIEntities;
using Lanlavik.GC.GestionCom.Tiers;

namespace Lanlavik.GC.GestionCom.TPV.Lookup
{
    using Client = Lanlavik.GC.GestionCom.Tiers.Client;
    public partial class DocumentListeView
    {
        /// <summary>
        /// Fetched from the common data provider on each access, not cached, so each formatted
        /// amount triggers a new currency lookup.
        /// </summary>
        private Devise DeviseCourrante
        {
            get
            {
                BusinessResult BrResult2;
                var dev = Module.InstanceFor<CommonDataProvider>().DeviseUIService.DonnerDeviseCourante(out BrResult2);
                ThrowBusinessResult(BrResult2);
                return dev;
            }
        }

        /// <summary>
        /// Montant TTC formaté
        /// </summary>
        [DependOn("MontantTTC")]
        public string MontantTTCFormated
        {

            get
            {
                if (GetValue(MontantTTCProperty).HasValue)
                {
                    // The decimal is converted to double before formatting; the format string
                    // comes from the current currency and is applied with the UI culture.
                    return ((double)GetValue(MontantTTCProperty).Value).ToString(StringFormatHelperGC.FormatTextMonetaire(DeviseCourrante, true), System.Globalization.CultureInfo.CurrentUICulture);
                }
                // Reached only when MontantTTC is null, where Nullable.ToString yields an empty
                // string.
                return GetValue(MontantTTCProperty).ToString();
            }

        }

        /// <summary>
        /// Nom du client
        /// </summary>
        [DependOn("TiersId")]
        public string Nom
        {

            get
            {

                string nom = string.Empty;

                BusinessResult brResult;

                // Each read of Nom performs its own client lookup by TiersId; Prenom repeats the
                // same lookup independently.
                Client tiers = Module.InstanceFor<ClientUIService>().DonnerElement(TiersId, out brResult);
                ThrowBusinessResult(brResult);

                // A missing client or missing billing address leaves the empty default instead of
                // failing.
                if ((brResult.IsSuccess) && (tiers != null) && (tiers.AdrFact != null))
                {
                    nom = tiers.AdrFact.Nom;
                }

                return nom;
            }

        }

        /// <summary>
        /// Prénom du client
        /// </summary>
        [DependOn("TiersId")]
        public string Prenom
        {

            get
            {

                string prenom = string.Empty;

                BusinessResult brResult;

                // Same lookup and guards as Nom, reading the first name from the billing address
                // instead.
                Client tiers = Module.InstanceFor<ClientUIService>().DonnerElement(TiersId, out brResult);
                ThrowBusinessResult(brResult);

                if ((brResult.IsSuccess) && (tiers != null) && (tiers.AdrFact != null))
                {
                    prenom = tiers.AdrFact.Prenom;
                }

                return prenom;
            }

        }

        /// <summary>
        /// Code du vendeur à afficher dans les listes
        /// </summary>
        [DependOn("VendeurId")]
        public string VendeurCode
        {
            get
            {
                BusinessResult brResult;
                Vendeur vendeur = (Vendeur)VendeurUIService.DonnerElement(VendeurId, out brResult);
                // Uses CheckBusinessResult rather than ThrowBusinessResult, and falls back to an
                // empty code when the call is unsuccessful or the seller is null.
                CheckBusinessResult(brResult);

                if ((brResult.IsSuccess) && (vendeur != null)) 
                {
                    return vendeur.Code;
                }
                return string.Empty;
            }
        }

		
		/// <summary>
        /// Date formaté (Sans heure)
        /// </summary>
        [DependOn("Dt")]
        public string Date
        {
            get
            {
                // Requires Dt to have a value, since Nullable.Value throws when it is null; the
                // date is formatted with the current culture's short pattern.
                return Dt.Value.ToShortDateString();
            }
        }

        /// <summary>
        /// Heure formatée
        /// </summary>
        [DependOn("Dt")]
        public string Heure
        {
            get
            {
                // Same precondition as Date; only the time part is shown, in the current culture's
                // short time pattern.
                return Dt.Value.ToShortTimeString();
            }
        }

        private VendeurUIService VendeurUIService
        {
            get
            {
                return Module.InstanceFor<VendeurUIService>();
            }
        }
    }
}
