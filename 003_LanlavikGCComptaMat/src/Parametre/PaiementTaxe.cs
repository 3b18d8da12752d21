/*
 * Plain holder, without data contract attributes, of two yes-or-no flags for annual tax payment.
 */
using System;

namespace Lanlavik.GC.ComptaMat.Parametre
{
    public class PaiementTaxe
    {
        public Boolean PaiementTaxeAnnuelleVin { get; set; }
        public Boolean PaiementTaxeAnnuelleSucre { get; set; }
    }
}
