using System;
using System.Runtime.CompilerServices;
using Lanlavik.GC.GestionCom.Compta.Lookup.Compte;
using Xunit;

namespace LanlavikGC.Tests.Part015.Compta
{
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
