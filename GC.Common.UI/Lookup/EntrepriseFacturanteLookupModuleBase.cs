using System;
using System.Collections.Generic;
using System.Linq;
using Lanlavik.Data;
using Lanlavik.GC.Common.Tiers;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Lookups;

namespace Lanlavik.GC.Common.Lookup
{
    /// <summary>
    /// Base des listes de choix des entreprises facturantes (clé : Id de l'entreprise) : la liste complète du dossier,
    /// lue par le service cache client (EntrepriseFacturanteUIService) ; le module dérivé la filtre selon son mode
    /// (EntrepriseFacturanteLookupFilter).
    /// </summary>
    public abstract class EntrepriseFacturanteLookupModuleBase<TSelf> : UICustomLookupModule<TSelf, EntrepriseFacturante, Guid, EntrepriseFacturanteLookupFilter>
    {
        /// <summary>Le service cache des entreprises facturantes.</summary>
        protected EntrepriseFacturanteUIService EntrepriseFacturanteUIService
        {
            get { return InstanceFor<CommonDataProvider>(CommonDataProvider.DefaultDescription).EntrepriseFacturanteUIService; }
        }

        /// <summary>Toutes les entreprises facturantes du dossier (une erreur de chargement est remontée).</summary>
        protected List<EntrepriseFacturante> ListeEntreprisesFacturantesComplete()
        {
            BusinessResult res;
            IEnumerable<EntrepriseFacturante> liste = EntrepriseFacturanteUIService.DonnerListe(out res);
            CheckBusinessResult(res);
            return liste == null ? new List<EntrepriseFacturante>() : liste.ToList();
        }

        protected override EntrepriseFacturante KeyToEntity(Guid key)
        {
            BusinessResult res;
            EntrepriseFacturante entreprise = EntrepriseFacturanteUIService.DonnerElement(key, out res);
            CheckBusinessResult(res);
            return entreprise;
        }

        /// <summary>Le code du dossier de l'entreprise.</summary>
        protected override string ViewToText(EntityViewBase<EntrepriseFacturante> view)
        {
            return view.Entity.Dossier == null ? string.Empty : view.Entity.Dossier.Code;
        }
    }
}
