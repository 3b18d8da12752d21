using System;

namespace Lanlavik.GC.GestionCom.Tiers
{
    /// <summary>
    /// Constantes qui permettent d'identifier un champ dans le Référential Generic (RG) mappant la table AdresseInterop structure : (A,B,...)
    /// </summary>
    public static class AdresseInteropBaseRGChampCst
    {
        /// <summary>
        /// Identifiant du champ titre
        /// </summary>
        public static readonly string Titre = "Titre";

        /// <summary>
        /// Identifiant du champ nom
        /// </summary>
        public static readonly string Nom = "Nom";

        /// <summary>
        /// Identifiant du champ Prenom
        /// </summary>
        public static readonly string Prenom = "Prenom";

        /// <summary>
        /// Identifiant du champ Libelle
        /// </summary>
        public static readonly string Libelle = "Libelle";

        /// <summary>
        /// Identifiant du champ Code postal
        /// </summary>
        public static readonly string CodePostal = "CodePostal";

        /// <summary>
        /// Identifiant du champ Ville
        /// </summary>
        public static readonly string Ville = "Ville";

        /// <summary>
        /// Identifiant du champ Pays
        /// </summary>
        public static readonly string Pays = "Pays";

        /// <summary>
        /// Identifiant du champ Telephone1
        /// </summary>
        public static readonly string Telephone1 = "NrTel1";

        /// <summary>
        /// Identifiant du champ Telephone2
        /// </summary>
        public static readonly string Telephone2 = "NrTel2";

        /// <summary>
        /// Identifiant du champ Telephone3
        /// </summary>
        public static readonly string Telephone3 = "NrTel3";

        /// <summary>
        /// Identifiant du champ Fax1
        /// </summary>
        public static readonly string Fax1 = "Fax1";

        /// <summary>
        /// Identifiant du champ Fax2
        /// </summary>
        public static readonly string Fax2 = "Fax2";

        /// <summary>
        /// Identifiant du champ TypeUtilisationTelephone1
        /// </summary>
        public static readonly string TypeUtilisationTelephone1 = "TypeUtilisationTelephone1";

        /// <summary>
        /// Identifiant du champ TypeUtilisationTelephone2
        /// </summary>
        public static readonly string TypeUtilisationTelephone2 = "TypeUtilisationTelephone2";

        /// <summary>
        /// Identifiant du champ TypeUtilisationTelephone3
        /// </summary>
        public static readonly string TypeUtilisationTelephone3 = "TypeUtilisationTelephone3";

        /// <summary>
        /// Identifiant du champ TypeUtilisationFax1
        /// </summary>
        public static readonly string TypeUtilisationFax1 = "TypeUtilisationFax1";

        /// <summary>
        /// Identifiant du champ TypeUtilisationFax2
        /// </summary>
        public static readonly string TypeUtilisationFax2 = "TypeUtilisationFax2";
    }
}
