// Missing from the first commit: the GC's helper on business results, the merge that the depot entry (015's
// SaisieDepotModule) calls after saving: the service's result on the saved sub-entity is carried over onto the screen's
// entity, under the property that holds that sub-entity, so that its violations show on the screen's fields.
using Lanlavik.Data;

namespace Lanlavik.GC.Common
{
    public static partial class GCBusinessResultHelper
    {
        /// <summary>
        /// Carries the violations of <paramref name="source"/> (the result on <paramref name="entiteSource"/>) into
        /// <paramref name="cible"/>, on <paramref name="entiteCible"/>, under its property <paramref name="nomPropriete"/>
        /// (which holds <paramref name="entiteSource"/>); they count in <paramref name="cible"/> as well.
        /// </summary>
        public static void Merge(BusinessResult source, object entiteSource, BusinessResult cible, object entiteCible, string nomPropriete)
        {
            if (source == null)
            {
                return;
            }
            BusinessResult resultatPropriete = cible.EntitiesRef[entiteCible].PropertiesRef[nomPropriete];
            if (entiteSource != null)
            {
                resultatPropriete = resultatPropriete.EntitiesRef[entiteSource];
            }
            resultatPropriete.Merge(source);
        }
    }
}
