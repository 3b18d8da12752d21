// Missing from the first commit, written from its callers (ControleIntegriteService's per-chain providers): saves one
// record of an integrity chain. It chains the record to the last saved one of its chain (or, for the first, to the
// chain's starting fingerprint), numbers it, fingerprints it, then writes it.
using Lanlavik.Data;

namespace Lanlavik.GC.Common.Divers.Integrite
{
    public abstract class SauverControleIntegriteMethodProvider<T> where T : ControleIntegrite
    {
        protected abstract string EmpreinteInitiale { get; }

        protected abstract void CalculerEmpreintePourControleIntegrite(T controleIntegrite);

        protected abstract BusinessResult<T> ChargerDernierControleIntegrite(T controleIntegrite);

        protected abstract BusinessResult<bool> SauverControleIntegrite(T controleIntegrite);

        public BusinessResult Sauver(T controleIntegrite)
        {
            BusinessResult result = new BusinessResult();
            BusinessResult<T> resultDernier = ChargerDernierControleIntegrite(controleIntegrite);
            result.Merge(resultDernier);
            if (!result.IsSuccess)
            {
                return result;
            }

            T dernier = resultDernier.Value;
            controleIntegrite.NrEnregistrement = dernier == null ? 1 : dernier.NrEnregistrement + 1;
            controleIntegrite.EmpreintePrecedente = dernier == null ? EmpreinteInitiale : dernier.Empreinte;
            CalculerEmpreintePourControleIntegrite(controleIntegrite);
            result.Merge(SauverControleIntegrite(controleIntegrite));
            return result;
        }
    }
}
