using System;

namespace Lanlavik.GC.GestionCom.Utilitaires.SaisiePurgeHistorique
{
    /// <summary>
    /// Vue de la class <see cref="EntrepriseExercice"/>.
    /// </summary>
    /// <remarks>
    /// Cette Vue est une représentation partielle de la classe <see cref="EntrepriseExercice"/> puisque seules certaines de ses propriétés y figurent.
    /// </remarks>
    public partial class EntrepriseExerciceView
    {
        /// <summary>
        /// Désigne la propriété <see cref="Entreprise"/>.
        /// </summary>
        public static readonly Lanlavik.Windows.Data.Internal.ViewBase<EntrepriseExercice>.ViewValueProperty<EntrepriseExerciceView, string> EntrepriseProperty = new Lanlavik.Windows.Data.Internal.ViewBase<EntrepriseExercice>.ViewValueProperty<EntrepriseExerciceView, string>("Entreprise");
        /// <summary>
        /// Retourne la valeur de la propriété <see cref="Entreprise"/>.
        /// </summary>
        [Lanlavik.Data.DependOnAttribute("EntrepriseId")]
        public string Entreprise
        {
            get
            {
                string entreprise = "";
                // The code is recomputed on every read; DependOn on EntrepriseId ties refreshes of
                // this property to changes of that identifier.
                Lanlavik.Data.BusinessResult<Lanlavik.GC.Common.Tiers.EntrepriseFacturante> result = this.Module.InstanceFor<GC.Common.Tiers.EntrepriseFacturanteUIService>(GC.Common.Tiers.EntrepriseFacturanteUIService.DefaultDescription).DonnerElement(this.EntrepriseId);
                // The looked-up company is used only when CheckBusinessResult accepts the result;
                // otherwise the property falls back to the empty string set above, so a failed
                // lookup shows a blank code instead of throwing.
                if (base.CheckBusinessResult(result)){
                    entreprise = result.Value.Dossier.Code;
                }

                return entreprise;
            }
        }
    }
}
