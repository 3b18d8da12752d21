/*
 * Holds the Devis operation codes in IdentifiantsFonctionnalites.Devis, each DEVI plus a suffix
 * such as DEVICREA, under the parent General.Devis (DEVIS). Unlike Commandereservation, it has no
 * regler, masquer or valoriser entries. Inside General the simple name Devis means that string
 * field, not this class.
 */
namespace Lanlavik.GC.Common.Droits
{
    public static partial class IdentifiantsFonctionnalites
    {
        #region "Devis"
        public static class Devis
        {
            public static readonly string DevisCreation = "DEVICREA";
            public static readonly string DevisModification = "DEVIMODI";
            public static readonly string DevisSuppression = "DEVISUPP";
            public static readonly string DevisConsultation = "DEVICONS";
            public static readonly string DevisEdition = "DEVIEDIT";
            public static readonly string DevisTransfert = "DEVITRAN"; //"TRANSFERT"
            public static readonly string DevisDuplication = "DEVIDUPL"; //"DUPLIQUER"
            public static readonly string DevisModificationPrixDeVente = "DEVIMODPX"; //Modif prix de vente
            public static readonly string DevisRemiseALaLigne = "DEVIREMLI"; //Remise à la ligne
            public static readonly string DevisRemiseEnSynthese = "DEVIREMSY"; //Remise en synthèse

        }
        #endregion
    }
}
