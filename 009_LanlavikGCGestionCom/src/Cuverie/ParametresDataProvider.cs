using Lanlavik.Data;
using Lanlavik.GC.Common;

namespace Lanlavik.GC.Cuverie.Parametres
{
    /// <summary>
    /// Fournisseur des services clients du paramétrage de la cuverie (produits œnologiques, unités d'utilisation,
    /// produits additionnels et d'entretien).
    /// </summary>
    public partial class ParametresDataProvider : DataProviderGCBase<ParametresDataProvider, CuverieRequetesCache>
    {
        public ProduitOenologiqueUIService ProduitOenologiqueUIService
        {
            get { return InstanceFor<ProduitOenologiqueUIService>(ProduitOenologiqueUIService.DefaultDescription); }
        }

        public UniteUtilPdtOenoUIService UniteUtilPdtOenoUIService
        {
            get { return InstanceFor<UniteUtilPdtOenoUIService>(UniteUtilPdtOenoUIService.DefaultDescription); }
        }

        public ProduitAdditionnelUIService ProduitAdditionnelUIService
        {
            get { return InstanceFor<ProduitAdditionnelUIService>(ProduitAdditionnelUIService.DefaultDescription); }
        }

        public ProduitEntretienUIService ProduitEntretienUIService
        {
            get { return InstanceFor<ProduitEntretienUIService>(ProduitEntretienUIService.DefaultDescription); }
        }

        public BatimentUIService BatimentUIService
        {
            get { return InstanceFor<BatimentUIService>(BatimentUIService.DefaultDescription); }
        }

        public ModeleBarriqueUIService ModeleBarriqueUIService
        {
            get { return InstanceFor<ModeleBarriqueUIService>(ModeleBarriqueUIService.DefaultDescription); }
        }

        public ProduitUIService ProduitUIService
        {
            get { return InstanceFor<ProduitUIService>(ProduitUIService.DefaultDescription); }
        }

        public ParamInterventionUIService ParamInterventionUIService
        {
            get { return InstanceFor<ParamInterventionUIService>(ParamInterventionUIService.DefaultDescription); }
        }

        public TypeCuveUIService TypeCuveUIService
        {
            get { return InstanceFor<TypeCuveUIService>(TypeCuveUIService.DefaultDescription); }
        }

        public ParamSynchroUIService ParamSynchroUIService
        {
            get { return InstanceFor<ParamSynchroUIService>(ParamSynchroUIService.DefaultDescription); }
        }

        public ParamUniteContenuUIService ParamUniteContenuUIService
        {
            get { return InstanceFor<ParamUniteContenuUIService>(ParamUniteContenuUIService.DefaultDescription); }
        }

        /// <summary>
        /// Les données du paramétrage viennent par les données de référence de la cuverie : rien à charger ici.
        /// </summary>
        public ParamDegorgementUIService ParamDegorgementUIService
        {
            get { return InstanceFor<ParamDegorgementUIService>(ParamDegorgementUIService.DefaultDescription); }
        }

        protected override void ChargerRequetesCache(CuverieRequetesCache requetesCache, out BusinessResult br)
        {
            br = new BusinessResult();
        }

        protected override bool RechercherDonneesManquantes(CuverieRequetesCache requetesCache)
        {
            return true;
        }
    }
}
