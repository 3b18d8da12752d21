// Missing from the first commit, written from its callers (part 015's customer and supplier works screens: their UI rules
// initialise the filter of a new or of a saved search with the contact means of the dossier, and the sales filter's view
// checks the sales filter before it is applied). Choices no file shows: the contact means of the dossier are those the two
// CRM relation filters (with and without a relation) offer, each one without its usage; a saved filter keeps its parts and
// gets a new one where it has none; a sales filter is refused when its date bounds are crossed, with the works screens'
// only error (DateInvalide).
using System.Collections.Generic;
using System.Linq;
using Lanlavik.Data;

namespace Lanlavik.GC.GestionCom.Tiers
{
    public static partial class TravauxClientFournisseurRules
    {
        /// <summary>A new filter on the tiers of that type, its CRM relation filters offering these contact means.</summary>
        public static TravauxClientFournisseurFiltre InitialiserFiltre(TypeTiersEnum typeTiers, IEnumerable<MoyenContact> listeMoyenContact)
        {
            var filtre = InitialiserFiltre(typeTiers);
            AjouterMoyensContact(filtre.FiltreGRC, listeMoyenContact);
            return filtre;
        }

        /// <summary>A saved filter on the tiers of that type, each missing part made anew (the CRM one with these contact means).</summary>
        public static TravauxClientFournisseurFiltre InitialiserFiltre(TravauxClientFournisseurFiltre filtre, TypeTiersEnum typeTiers, IEnumerable<MoyenContact> listeMoyenContact)
        {
            if (filtre == null)
            {
                return InitialiserFiltre(typeTiers, listeMoyenContact);
            }
            var nouveau = InitialiserFiltre(typeTiers, listeMoyenContact);
            filtre.TypeTiers = typeTiers;
            filtre.FiltrePersonnalise = filtre.FiltrePersonnalise ?? nouveau.FiltrePersonnalise;
            filtre.FiltreStandard = filtre.FiltreStandard ?? nouveau.FiltreStandard;
            filtre.FiltreClientVentes = filtre.FiltreClientVentes ?? nouveau.FiltreClientVentes;
            if (filtre.FiltreClientVentes.FiltreArticle == null)
            {
                filtre.FiltreClientVentes.FiltreArticle = nouveau.FiltreClientVentes.FiltreArticle;
            }
            filtre.FiltreGRC = filtre.FiltreGRC ?? nouveau.FiltreGRC;
            filtre.FiltreGRC.FiltreInclusifRelation = filtre.FiltreGRC.FiltreInclusifRelation ?? nouveau.FiltreGRC.FiltreInclusifRelation;
            filtre.FiltreGRC.FiltreExclusifRelation = filtre.FiltreGRC.FiltreExclusifRelation ?? nouveau.FiltreGRC.FiltreExclusifRelation;
            filtre.FiltreConnecteur = filtre.FiltreConnecteur ?? nouveau.FiltreConnecteur;
            return filtre;
        }

        /// <summary>Checks a sales filter: the earliest date of its documents may not come after the latest.</summary>
        public static BusinessResult ControlerClientVenteFiltre(ClientVentesFiltre filtre)
        {
            var br = new BusinessResult();
            var filtreArticle = filtre == null ? null : filtre.FiltreArticle;
            if (filtreArticle != null && filtreArticle.DateAuPlusTot.HasValue && filtreArticle.DateAuPlusTard.HasValue
                && filtreArticle.DateAuPlusTot.Value > filtreArticle.DateAuPlusTard.Value)
            {
                br.AddError(BusinessErrorKindsGestionCom.TravauxClientFournisseur.DateInvalide, BusinessErrorResGestionCom.TravauxClientFournisseur.DateInvalide);
            }
            return br;
        }

        private static void AjouterMoyensContact(ClientFournisseurGRCFiltre filtreGRC, IEnumerable<MoyenContact> listeMoyenContact)
        {
            if (filtreGRC == null || listeMoyenContact == null)
            {
                return;
            }
            foreach (var relation in new[] { filtreGRC.FiltreInclusifRelation, filtreGRC.FiltreExclusifRelation }.Where(r => r != null))
            {
                relation.ListeMoyenContact.AddRange(listeMoyenContact.Select(m => new TypeDeContact { MoyenContact = m }));
            }
        }
    }
}
