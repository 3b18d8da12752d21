namespace Lanlavik.GC.Common.Tiers
{
    /// <summary>Rules reading the identity of a billing company.</summary>
    public static partial class EntrepriseFacturanteRules
    {
        /// <summary>The SIRET number of the company's establishment, as stored; empty when it has none.</summary>
        public static string DonnerSiret(EntrepriseFacturante entreprise)
        {
            if (entreprise == null || entreprise.Etablissement == null)
            {
                return string.Empty;
            }
            return entreprise.Etablissement.Siret ?? string.Empty;
        }
    }
}
