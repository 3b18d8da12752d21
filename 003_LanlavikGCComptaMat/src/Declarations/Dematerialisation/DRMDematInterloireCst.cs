/*
 * Holds the texts written for the Interloire declaration: observation labels attached to
 * particular movements, and the full names of derived products, lees and DRA in white and red.
 */
using System;

namespace Lanlavik.GC.ComptaMat.Declarations.Dematerialisation
{
    public static class DRMDematInterloireCst
    {
        public static class Observations
        {
            public static readonly String ReintegrationExport = "Retour de marchandise export";
            public static readonly String Manipulation = "Manipulation oenologique";
            public static readonly String AutreEntreeAcquitte = "Autre entrée acquittée";
            public static readonly String AutreSortieAcquitte = "Autre sortie acquittée";
            public static readonly String Distillation = "Distillation";
            public static readonly String Lies = "Lies";
        }

        public static class LibelleProduitDerive
        {
            /// <summary>
            /// These labels are longer than the Alsace LibelleCompletPD labels for the same
            /// products, so the two sets hold different strings.
            /// </summary>
            public static readonly String Lies = "Lies, Bourbes et vins à éliminer";
            public static readonly String DRAB = "DRA (Dépassement de Rendement Autorisé) Blanc";
            public static readonly String DRAR = "DRA (Dépassement de Rendement Autorisé) Rouge";
        }
    }
}
