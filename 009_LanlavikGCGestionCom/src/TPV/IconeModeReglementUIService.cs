/*
 * Serves a fixed list of payment-mode icons through the same list cache used for loaded data,
 * keyed by string code. No service is called: each entry is built from TPVCst.LookupIcone
 * constants.
 */
using Lanlavik.ComponentModel;
using Lanlavik.Data;
using Lanlavik.GC.Common;
using System.Collections.Generic;

namespace Lanlavik.GC.GestionCom.TPV
{
    public class IconeModeReglementUIService : UIServiceListeCacheBase<IconeModeReglementUIService, string, Icone>
    {
        private static CacheDescription<string, Icone> iconeModeReglementCacheDescription =
            new CacheDescription<string, Icone>(ObjectScope.Business);

        protected override IEnumerable<Icone> ChargerListe(out BusinessResult br)
        {
            // A new result with no errors is returned, because building the list in memory cannot
            // fail.
            br = new BusinessResult();

            // Five entries, each pairing a lookup code with its image constant; supporting another
            // payment mode icon means adding one more pair here.
            return new List<Icone>
                            {
                                new Icone { Code = TPVCst.LookupIcone.Bourse, Image = TPVCst.LookupIcone.BourseCodeIcone },
                                new Icone { Code = TPVCst.LookupIcone.CarteBancaire, Image = TPVCst.LookupIcone.CarteBancaireCodeIcone },
                                new Icone { Code = TPVCst.LookupIcone.Cheque, Image = TPVCst.LookupIcone.ChequeCodeIcone },
                                new Icone { Code = TPVCst.LookupIcone.Espece, Image = TPVCst.LookupIcone.EspeceCodeIcone },
                                new Icone { Code = TPVCst.LookupIcone.TicketRestau, Image = TPVCst.LookupIcone.TicketRestauCodeIcone }
                            };
        }

        protected override CacheDescription<string, Icone> GetCacheDescription()
        {
            return iconeModeReglementCacheDescription;
        }
    }
}
