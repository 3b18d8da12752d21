/*
 * Static constants for account handling: the characters accepted in an account code, and short
 * interval codes grouped under IntervalleCompte.
 */
using System;
using System.CodeDom;

namespace Lanlavik.GC.GestionCom.Compta
{
    public static class ComptaCst
    {
        /// <summary>
        /// Only uppercase letters, digits and punctuation appear; lowercase letters and space are
        /// absent, so a code containing them does not match this set.
        /// </summary>
        public static readonly string CaracteresAutorisesCompte = @"ABCDEFGHIJKLMNOPQRSTUVWXYZ0123456789!""#$%&'()*+,-./:;<>=?@[\]^_{|}";
        public static class IntervalleCompte
        {
            public static readonly short IntervalleComptabiliteGenerale = 1;
            public static readonly short IntervalleTiers = 5;
            public static readonly short IntervalleCompteCharge = 7;
            public static readonly short IntervalleCompteProduit = 8;
            public static readonly short IntervalleCompteFournisseur = 15;
            public static readonly short IntervalleCompteClient = 16;

            public static readonly short IntervalleCompteSalaire = 136;
        }
    }
}
