namespace Lanlavik.GC.ComptaMat.Parametre.Lookup
{
    using System.Collections.Generic;
    using System.Linq;
    using System.Runtime.Serialization;
    using Lanlavik.Data;
    using Lanlavik.ServiceModel;
    using Lanlavik.Windows;
    using Lanlavik.Windows.Data;
    using Lanlavik.Windows.Lookups;
    using Lanlavik.GC.ComptaMat.Parametre;
    using Lanlavik.GC.Common;

    /// <summary>
    /// Filtre du lookup sur la region viticole de paramRegion
    /// </summary>
    [DataContract]
    public class ParamRegionLookupFilter
    {
        #region TypeChangement

        /// <summary>
        /// Type de changement
        /// </summary>
        [DataMember]
        public string TypeChgt { get; set; }

        #endregion
    }

    /// <summary>
    /// Module de lookup de la region viticole
    /// </summary>
    public class ParamRegionLookupModule : UICustomLookupModule<ParamRegionLookupModule, ParamRegion, string, ParamRegionLookupFilter>
    {
        /// <summary>
        /// Liste des regions viticoles chargé
        /// </summary>
        private IEnumerable<ParamRegion> listeRegionViticole;

        /// <summary>
        /// Chargement de la liste de region viticole
        /// </summary>
        /// <returns>La Liste de Region viticole</returns>
        protected override IEnumerable<ParamRegion> LoadEntities()
        {
            // The list is loaded once per module instance; later calls, including KeyToEntity,
            // reuse it even if TypeChgt changes.
            if (this.listeRegionViticole == null)
            {
                BusinessResult result;

                IList<ParamRegion> listeRegion;

                // The flag passed to the service is false only for SansRegionPerso and true for
                // every other TypeChgt.
                if (this.Entity.Params.TypeChgt == ParametreCst.TypeChgtLkParamRegion.SansRegionPerso)
                {
                    listeRegion = ServiceProviderHelper<IParamRegionService>.Instance.ChargerListeParamRegionInfosGene(false, out result);
                }
                else
                {
                    listeRegion = ServiceProviderHelper<IParamRegionService>.Instance.ChargerListeParamRegionInfosGene(true, out result);
                }

                if (result.HasViolations())
                {
                    // Errors are shown but not thrown, so filtering still runs on whatever list
                    // the service returned.
                    AffichageErreurs.Afficher(result);
                }

                // Application France
                if (InfosAppliUIContext.DefaultContext.EstAppliFrance)
                {
                    // The France version keeps every region except Spain and other export.
                    this.listeRegionViticole = listeRegion.ToList().FindAll(p => p.Id != ParametreCst.ParamRegionCode.Espagne && p.Id != ParametreCst.ParamRegionCode.AutreExport);
                }

                // Application espagne
                else if (InfosAppliUIContext.DefaultContext.EstAppliEspagne)
                {
                    // The Spanish version keeps only Spain and the custom region.
                    this.listeRegionViticole = listeRegion.ToList().FindAll(p => p.Id == ParametreCst.ParamRegionCode.Espagne || p.Id == ParametreCst.ParamRegionCode.Personnalisee);
                }

                // Application exoterique
                else
                {
                    // Any other version keeps only other export and the custom region.
                    this.listeRegionViticole = listeRegion.ToList().FindAll(p => p.Id == ParametreCst.ParamRegionCode.AutreExport || p.Id == ParametreCst.ParamRegionCode.Personnalisee);
                }
            }

            return this.listeRegionViticole;
        }

        /// <summary>
        /// Transformation d'un id vers une entité
        /// <param name="key">id à transformer</param>
        /// </summary>
        /// <returns>l'entité corrrespondante</returns>
        protected override ParamRegion KeyToEntity(string key)
        {
            // Keys are resolved against the same filtered list, so a region excluded for this
            // country version gives null.
            var liste = this.LoadEntities();

            return liste.ToList().Find(l => l.Id == key);
        }

        /// <summary>
        /// Charge l'affichage de la valeur de la lookup
        /// </summary>
        /// <param name="view">la vue contenant l'entité courante</param>
        /// <returns>l'affichage d ela valeur</returns>
        protected override string ViewToText(EntityViewBase<ParamRegion> view)
        {
            return view.Entity.LibelleRegion;
        }
    }
}
