using System;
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
}
