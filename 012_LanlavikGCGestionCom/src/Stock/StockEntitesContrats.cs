// Missing from the first commit: stock entities and options that the GestionCom service contracts
// (part 010) carry. The contracts only pass them on; their members are written from their
// callers (services, rules and screens of parts 013, 014 and 015, whose DAL shows their columns)
// as those parts come into the build.
using System.Runtime.Serialization;
using System.ServiceModel;
using Lanlavik.ServiceModel.Streaming;

namespace Lanlavik.GC.GestionCom.Stock
{
    /// <summary>Habillage (dressing of bottles) operation.</summary>
    [DataContract]
    public partial class Habillage
    {
    }

    /// <summary>Purchase of sugar.</summary>
    [DataContract]
    public partial class AchatSucre
    {
    }

    /// <summary>Purchase of another article.</summary>
    [DataContract]
    public partial class AchatAutreArticle
    {
    }

    /// <summary>Blending (coupage) operation.</summary>
    [DataContract]
    public partial class Coupage
    {
    }

    /// <summary>Delivery to a distillery.</summary>
    [DataContract]
    public partial class Distillerie
    {
    }

    /// <summary>Sale recorded in the cellar register.</summary>
    [DataContract]
    public partial class RegistreCaveVente
    {
    }

    /// <summary>Transfer between marketable and non-marketable stock.</summary>
    [DataContract]
    public partial class TransfertStockCommercialisable
    {
    }

    /// <summary>Options of a stock computation.</summary>
    [DataContract]
    public partial class CalculStockOptions
    {
    }

    /// <summary>Result of a stock valuation.</summary>
    [DataContract]
    public partial class ValorisationResult
    {
    }

    /// <summary>What remains to be done after the cellar register was activated.</summary>
    [DataContract]
    public partial class ResteAFaireSuiteActivationRegistreDeCave
    {
    }

    /// <summary>Sort criteria of the stock printout.</summary>
    [DataContract]
    public partial class ImpressionStockCritereTri
    {
    }

    /// <summary>Column that the advanced stock printout groups by.</summary>
    [DataContract]
    public partial class ImpressionStockAvanceColonneARegrouper
    {
    }

    /// <summary>Single-valued fields of the bottling printout.</summary>
    [DataContract]
    public partial class ImpressionMisesBtChampsUnique
    {
    }

    /// <summary>Single-valued fields of the dressing printout.</summary>
    [DataContract]
    public partial class ImpressionHabillageChampsUniques
    {
    }

    /// <summary>
    /// Parameters of the streamed save of a reconditioning (the entity is in the stream), as the
    /// screen fills them and the service reads them.
    /// </summary>
    [MessageContract]
    public partial class ReconditionnementSauverParameters : StreamParameters
    {
        [MessageHeader]
        public bool EstLogicielCuverie { get; set; }

        [MessageHeader]
        public double? QuantiteDisponible { get; set; }

        [MessageHeader]
        public double? QuantiteSeuil { get; set; }

        [MessageHeader]
        public bool EstContexteChampagne { get; set; }
    }
}
