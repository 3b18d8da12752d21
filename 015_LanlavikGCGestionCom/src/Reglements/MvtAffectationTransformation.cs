#if INTEROP
using Lanlavik.GC.GestionCom.Interop;

namespace Lanlavik.GC.GestionCom.Reglements
{
    public static class MvtAffectationTransformation
    {
        public static MvtAffectationInterop MvtAffectationVersMvtAffectationInterop(MvtAffectation mvtAffectation)
        {
            MvtAffectationInterop mvtAffectationInterop = null;

            if (mvtAffectation != null)
            {
                mvtAffectationInterop = new MvtAffectationInterop();

                mvtAffectationInterop.NrAffectation = mvtAffectation.NrAffectation;
                mvtAffectationInterop.DocumentId = mvtAffectation.DocumentId;
                mvtAffectationInterop.TiersId = mvtAffectation.TiersId;
                mvtAffectationInterop.Montant = mvtAffectation.Montant;
                mvtAffectationInterop.Dt = mvtAffectation.Dt;
                mvtAffectationInterop.NatureMvt = mvtAffectation.NatureMvt;
            }

            return mvtAffectationInterop;
        }
    }
}
#endif
