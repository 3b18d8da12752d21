using System;
using System.Xml.Serialization;

namespace Lanlavik.GC.ComptaMat.Declarations.Dematerialisation.Bourgogne
{
    /// <summary>
    /// Tax category names serialised under the HELIX namespace; renaming a member changes the
    /// output.
    /// </summary>
    [Serializable]
    [XmlType(Namespace = "HELIX")]
    public enum CategorieFiscale
    {
        VIN_TRANQUILLE,
        VIN_MOUSSEUX,
        PRODUIT_INTERMEDIAIRE,
        ALCOOL,
        // No file shows these members' codes: their names stand as their codes.
        CollectionVinTranquille,
        CollectionVinMousseux,
        CollectionProduitsIntermediaires,
        CollectionCognacArmagnacAlcools,
    }
}
