// Missing from the first commit, written from its caller (part 005's regional settings, which gives the wines and spirits
// their default CIEL tax label when the electronic DRM is switched on): the wines saved as ModifierListeVinAlcs saves them,
// then, once saved, one journal event per wine (ActualisationAutoLibelleCiel: its code, and its new label as comment).
using System.Collections.Generic;
using System.Linq;
using System.ServiceModel;
using Lanlavik.Data;
using Lanlavik.GC.Common;
using Lanlavik.GC.Common.Divers;
using Lanlavik.Progiciel.Treatment;
using Lanlavik.Progiciel.Data.Treatment;
using Lanlavik.ServiceModel.Streaming;

namespace Lanlavik.GC.ComptaMat.Parametre
{
    public partial interface IVinAlcService
    {
        [OperationContract]
        BusinessResult ModifierListeVinAlcsEtTracerLibelleDemat(List<VinAlc> vinAlcs, ContexteJournal contexteJournal);
    }

    public partial class VinAlcService
    {
        public BusinessResult ModifierListeVinAlcsEtTracerLibelleDemat(List<VinAlc> vinAlcs, ContexteJournal contexteJournal)
        {
            bool connexionGlobaleActive, enrojementDeclarationActive;
            BusinessResult businessResult = ModifierListeVinAlcs(vinAlcs, out connexionGlobaleActive, out enrojementDeclarationActive);
            if (!businessResult.IsSuccess || contexteJournal == null || vinAlcs == null || vinAlcs.Count == 0)
            {
                return businessResult;
            }
            List<TreatmentReport> evenements = vinAlcs.Select(v => JournalRules.CreerEvenementJournal(contexteJournal, v.Code, v.DematLibelleFiscal,
                CommonCst.GCTreatmentTypeEnum.ActualisationAutoLibelleCiel)).ToList();
            using (StreamResponse reponse = new TreatmentReportService().Save(new TreatmentReportParameters { TreatmentReports = evenements }))
            {
                businessResult.Merge(reponse.Br);
            }
            return businessResult;
        }
    }
}
