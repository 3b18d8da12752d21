// Missing from the first commit, written from its callers (part 014 DepotService.RenvoyerEntrFiscLookup,
// SaisieEntrepriseFacturanteService): the lookup of one bonded warehouse, as ChargerListeEntrFiscLookup builds each (null when
// none); and the saving of a company's warehouses, each with its postal address (the company's country when it has none),
// written in the columns EntrFiscDAL reads. The production municipalities are saved by their own service afterwards.
using System;
using System.Collections.Generic;
using System.Linq;
using Lanlavik.Data;
using Lanlavik.Data.SqlClient;
using Lanlavik.GC.Common;
using Lanlavik.GC.Common.DAL;
using Lanlavik.GC.Common.Divers;
using Lanlavik.GC.ComptaMat.Parametre.DAL;

namespace Lanlavik.GC.ComptaMat.Parametre
{
    public partial class EntrFiscService
    {
        public EntrFiscLookup ChargerEntrFiscLookupParId(Guid entrFiscId, out BusinessResult businessResult)
        {
            return ChargerListeEntrFiscLookup(out businessResult).FirstOrDefault(l => l.Id == entrFiscId);
        }

        public void SauverListeEntrFisc(Guid societeId, List<EntrFisc> listeEntrFisc, List<CommuneProduction> listeCommuneProduction, string codePays, ContexteJournal contexteJournal, out BusinessResult businessResult)
        {
            businessResult = new BusinessResult();
            using (var session = new GCDataAccessSession(businessResult, typeof(EntrFiscService)))
            {
                foreach (EntrFisc entrFisc in listeEntrFisc ?? new List<EntrFisc>())
                {
                    entrFisc.SocieteId = societeId;
                    if (entrFisc.AdressePostale != null)
                    {
                        if (string.IsNullOrEmpty(entrFisc.AdressePostale.Pays))
                        {
                            entrFisc.AdressePostale.Pays = codePays;
                        }
                        AdresseDAL.Sauver(entrFisc.AdressePostale, out Guid adresseId, businessResult);
                        entrFisc.AdressePostale.Id = adresseId;
                        entrFisc.AdressePostaleId = adresseId;
                    }
                    bool existe = entrFisc.Id != Guid.Empty && EntrFiscDAL.ChargerEntrFiscParId(entrFisc.Id, businessResult) != null;
                    if (entrFisc.Id == Guid.Empty)
                    {
                        entrFisc.Id = Guid.NewGuid();
                    }
                    EntrFiscDAL.Ecrire(session, entrFisc, existe);
                    if (!businessResult.IsSuccess)
                    {
                        break;
                    }
                }
                if (businessResult.IsSuccess)
                {
                    session.Complete();
                }
            }
        }
    }
}

namespace Lanlavik.GC.ComptaMat.Parametre.DAL
{
    public static partial class EntrFiscDAL
    {
        internal static void Ecrire(DataAccessSession session, EntrFisc entrFisc, bool existe)
        {
            ParamGenerauxComptaMatService.Ecrire(session, "GCComptaMat.EntrFisc", entrFisc, Proprietes, existe);
        }
    }
}
