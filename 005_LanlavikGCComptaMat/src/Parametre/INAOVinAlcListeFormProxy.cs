// Missing from the first commit, written from its callers (the wine/alcohol record): the proxy of the INAO list window
// (INAOVinAlcListeForm), which builds the window and shows it modal on the production communes, giving back the type,
// appellation, denomination and product chosen.
using System.Collections.Generic;
using Lanlavik.GC.Common;
using Lanlavik.Windows;

namespace Lanlavik.GC.ComptaMat.Parametre
{
    public class INAOVinAlcListeFormProxy : UIFormProxyBase
    {
        private static readonly INAOVinAlcListeFormProxy _instance = new INAOVinAlcListeFormProxy();

        public static INAOVinAlcListeFormProxy Instance
        {
            get { return _instance; }
        }

        protected override string FormTypeName
        {
            get { return typeof(INAOVinAlcListeForm).AssemblyQualifiedName; }
        }

        public DialogResult ShowModalSurCommunesProduction(List<CommuneProduction> communes, out TypeVinAlc typeVinAlc, out INAOAppellation appellation,
            out INAODenomination denomination, out INAOProduit produit, string qualiteAlcId)
        {
            return new INAOVinAlcListeForm().ShowModalSurCommunesProduction(communes, out typeVinAlc, out appellation, out denomination, out produit, qualiteAlcId);
        }

        public DialogResult ShowModalSurCommunesProductionEtTypeVinAlc(List<CommuneProduction> communes, out TypeVinAlc typeVinAlc, out INAOAppellation appellation,
            out INAODenomination denomination, out INAOProduit produit, string filtre, string qualiteAlcId, bool estFiltreActivationDRM)
        {
            return new INAOVinAlcListeForm().ShowModalSurCommunesProductionEtTypeVinAlc(communes, out typeVinAlc, out appellation, out denomination, out produit,
                filtre, qualiteAlcId, estFiltreActivationDRM);
        }
    }
}
