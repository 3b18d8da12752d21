// GC's own rule (Lanlavik GC), written from its callers (the shipment's carriage-cost spreading and optimisation, which look
// for the carrier's geographic zone of a delivery postal code, and for the one zone of a department's code): a carrier's
// zone is named by the start of the postal codes it serves (the department, "33", or a narrower prefix); a postal code
// belongs to a zone when it starts with the zone's code, spaces and case aside. No zone code, or no postal code, matches nothing.
namespace Lanlavik.GC.Common
{
    public static partial class AdressePostaleRules
    {
        public static bool EstCodePostalTransporteurValide(string codePostal, string codeZone)
        {
            if (string.IsNullOrWhiteSpace(codePostal) || string.IsNullOrWhiteSpace(codeZone))
            {
                return false;
            }
            string cp = codePostal.Replace(" ", string.Empty).ToUpperInvariant();
            string zone = codeZone.Replace(" ", string.Empty).ToUpperInvariant();
            return cp.StartsWith(zone, System.StringComparison.Ordinal);
        }
    }
}
