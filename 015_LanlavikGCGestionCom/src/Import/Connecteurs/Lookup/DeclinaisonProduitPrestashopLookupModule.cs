/*
 * Supplies a pick list of product variations, keyed by string and fetched from
 * DeclinaisonProduitConnecteurUIService. The service is queried with a site filter only when the
 * filter carries a site address, a connector key and an external product code. Otherwise the list
 * stays empty. Each entry shows as Code and Libelle.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using Lanlavik.Windows.Lookups;
using Lanlavik.Windows.Data;
using Lanlavik.GC.Common;
using Lanlavik.Data;
using System.Globalization;

namespace Lanlavik.GC.GestionCom.Import.Connecteurs.Lookup
{
    public class DeclinaisonProduitPrestashopLookupModule : UICustomLookupModule<DeclinaisonProduitPrestashopLookupModule, DeclinaisonProduitConnecteur, String, DeclinaisonProduitConnecteurLookupFilter>
    {
        protected override DeclinaisonProduitConnecteur KeyToEntity(string key)
        {
            BusinessResult<DeclinaisonProduitConnecteur> okResult = InstanceFor<DeclinaisonProduitConnecteurUIService>().DonnerElement(key);
            CheckBusinessResult(okResult);

            return okResult.Value;
        }

        protected override IEnumerable<DeclinaisonProduitConnecteur> LoadEntities()
        {
            BusinessResult<IEnumerable<DeclinaisonProduitConnecteur>> okResult = new BusinessResult<IEnumerable<DeclinaisonProduitConnecteur>>();
            // This empty list is returned when the guard below fails, so incomplete filter data
            // yields no entries and no service call.
            okResult.Value = new List<DeclinaisonProduitConnecteur>();

            // Only these three values must be non-empty. ConnecteurId and CodeLangueExterne are
            // passed on unchecked.
            if (Params != null && !Params.Entity.AdresseSiteWeb.IsNullOrEmpty() && !Params.Entity.CleConnecteur.IsNullOrEmpty() && !Params.Entity.CodeProduitExterne.IsNullOrEmpty())
            {
                PrestashopFiltre filtre = new PrestashopFiltre { AdresseSiteWeb = Params.Entity.AdresseSiteWeb, CleSiteWeb = Params.Entity.CleConnecteur, CodeProduitExterne = Params.Entity.CodeProduitExterne, ConnecteurId = Params.Entity.ConnecteurId, CodeLangueExterne = Params.Entity.CodeLangueExterne};
                okResult = InstanceFor<DeclinaisonProduitConnecteurUIService>().ChargerListeAvecFiltre(filtre);
                CheckBusinessResult(okResult);
            }

            return okResult.Value;
        }

        protected override string ViewToText(EntityViewBase<DeclinaisonProduitConnecteur> view)
        {
            // For example, Code "A12" with Libelle "Rouge" gives "A12 - Rouge", while an empty
            // Code gives an empty string whatever the Libelle.
            if (view.Entity.Code.IsNullOrEmpty() == false)
            {
                return String.Format(CultureInfo.InvariantCulture, "{0} - {1}", view.Entity.Code, view.Entity.Libelle);
            }
            else
            {
                return string.Empty;
            }
        }
    }
}
