using System;
using System.Collections.Generic;
using Lanlavik.Data;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Lookups;

namespace Lanlavik.GC.GestionCom.Stock.Lookup
{
    /// <summary>
    /// Liste de choix des emplacements de stockage (clé : Id de l'emplacement), lue par le service des emplacements du
    /// client (EmplacementUIService) et limitée par le filtre : emplacements du dépôt (DepotId), ou des dépôts de la liste
    /// (LstDepotsId) dans le mode des dépôts de même rattachement ; sans dépôt, aucun emplacement.
    /// </summary>
    public class EmplacementLookupModule : UICustomLookupModule<EmplacementLookupModule, Emplacement, Guid, EmplacementFiltre>
    {
        private EmplacementUIService EmplacementUIService
        {
            get { return InstanceFor<StockDataProvider>(StockDataProvider.DefaultDescription).EmplacementUIService; }
        }

        protected override IEnumerable<Emplacement> LoadEntities()
        {
            BusinessResult<List<Emplacement>> res = EmplacementUIService.ChargerListeFiltre(Entity == null ? null : Entity.Params);
            ThrowBusinessResult(res);
            return res.Value;
        }

        protected override Emplacement KeyToEntity(Guid key)
        {
            BusinessResult res;
            Emplacement emplacement = EmplacementUIService.DonnerElement(key, out res);
            ThrowBusinessResult(res);
            return emplacement;
        }

        protected override string ViewToText(EntityViewBase<Emplacement> view)
        {
            return view.Entity.Libelle;
        }
    }
}
