/*
 * Builds a new SituationTVA from an interop VAT situation, copying only its Code and Libelle into
 * the object initializer.
 */
namespace Lanlavik.GC.GestionCom.Divers
{
    using Lanlavik.GC.GestionCom.Interop;

    public static class SituationTVATransformation
    {
        public static SituationTVA SituationTVAInteropVersSituationTVA(SituationTVAInterop situationTvaInterop)
        {
            return new SituationTVA
            {
                Code = situationTvaInterop.Code,
                Libelle = situationTvaInterop.Libelle
            };
        }
    }
}
