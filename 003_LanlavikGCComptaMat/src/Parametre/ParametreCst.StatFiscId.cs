// Missing from the first commit, written from its caller (part 015's family tasting entry, which compares a bonded
// warehouse's declarant status with ParametreCst.StatFiscId.Declarant): the declarant statuses by their fiscal id.
namespace Lanlavik.GC.ComptaMat.Parametre
{
    public static partial class ParametreCst
    {
        public static class StatFiscId
        {
            /// <summary>Le statut d'un entrepôt déclarant.</summary>
            public const StatutDeclarantEnum Declarant = StatutDeclarantEnum.Declarant;
        }
    }
}
