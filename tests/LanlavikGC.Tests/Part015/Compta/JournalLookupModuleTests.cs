using System;
using System.Runtime.CompilerServices;
using Lanlavik.GC.GestionCom.Compta.Lookup.Compte;
using Lanlavik.GC.GestionCom.Compta.Lookup.Journal;
using Xunit;

namespace LanlavikGC.Tests.Part015.Compta
{
    // The journal lookup: changing the company of its filter resets the fiscal year chosen for the previous company, in
    // that lookup only.
    public class JournalLookupModuleTests
    {
        [Fact]
        public void A_company_change_resets_the_fiscal_year_of_its_own_lookup_only()
        {
            var modifie = new JournalLookupModule();
            var autre = new JournalLookupModule();
            modifie.Params.Exercice = 2024;
            autre.Params.Exercice = 2024;

            modifie.Params.Societe = Guid.Empty;

            Assert.Equal(0, modifie.Params.Exercice);
            Assert.Equal(2024, autre.Params.Exercice);
        }
    }

    // The account lookup, opened again, lets the module of its previous opening go.
    public class CompteLookupModuleTests
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static WeakReference Ouvrir()
        {
            return new WeakReference(new CompteLookupModule());
        }

        [Fact]
        public void A_closed_account_lookup_is_released_once_the_next_one_opens()
        {
            WeakReference precedent = Ouvrir();
            var suivant = new CompteLookupModule();
            System.GC.Collect();
            System.GC.WaitForPendingFinalizers();
            System.GC.Collect();
            Assert.False(precedent.IsAlive);
            System.GC.KeepAlive(suivant);
        }
    }
}
