namespace Lanlavik.GC.GestionCom.GRC
{
    /// <summary>
    /// Constantes utiles pour le projet GRC
    /// </summary>
    public static class GRCCst
    {
        #region NomColonnes de Tableaux
        /// <summary>
        /// Nom des colonnes du TableauBordPlanning
        /// </summary>
        public static class NomColonnesTableauBordPlanning
        {
            /// <summary>
            /// Nom de la colonne xColonneType
            /// </summary>
            public static readonly string NomColonneType = "xColonneType";
            /// <summary>
            /// Nom de la colonne xColonneDate
            /// </summary>
            public static readonly string NomColonneDate = "xColonneDate";
            /// <summary>
            /// Nom de la colonne xColonneCodeTiers
            /// </summary>
            public static readonly string NomColonneCodeTiers = "xColonneCodeTiers";
            /// <summary>
            /// Nom de la colonne xColonneNomTiers
            /// </summary>
            public static readonly string NomColonneNomTiers = "xColonneNomTiers";
            /// <summary>
            /// Nom de la colonne xColonnePrenomTiers
            /// </summary>
            public static readonly string NomColonnePrenomTiers = "xColonnePrenomTiers";
            /// <summary>
            /// Nom de la colonne xColonneAdresse
            /// </summary>
            public static readonly string NomColonneAdresse = "xColonneAdresse";
            /// <summary>
            /// Nom de la colonne xColonneCodePostal
            /// </summary>
            public static readonly string NomColonneCodePostal = "xColonneCodePostal";
            /// <summary>
            /// Nom de la colonne xColonneCommune
            /// </summary>
            public static readonly string NomColonneCommune = "xColonneCommune";
            /// <summary>
            /// Nom de la colonne xColonneObjet
            /// </summary>
            public static readonly string NomColonneObjet = "xColonneObjet";
            /// <summary>
            /// Nom de la colonne xColonneLibelle
            /// </summary>
            public static readonly string NomColonneLibelle = "xColonneLibelle";
            /// <summary>
            /// Nom de la colonne xColonneCategorie
            /// </summary>
            public static readonly string NomColonneCategorie = "xColonneCategorie";
            /// <summary>
            /// Nom de la colonne xColonneActionCommerciale
            /// </summary>
            public static readonly string NomColonneActionCommerciale = "xColonneActionCommerciale";
            /// <summary>
            /// Nom de la colonne xColonneRappel
            /// </summary>
            public static readonly string NomColonneRappel = "xColonneRappel";
            /// <summary>
            /// Nom de la colonne xColonneTypeRDV
            /// </summary>
            public static readonly string NomColonneTypeRDV = "xColonneTypeRDV";
            /// <summary>
            /// Nom de la colonne xColonneSens
            /// </summary>
            public static readonly string NomColonneSens = "xColonneSens";
            /// <summary>
            /// Nom de la colonne xColonneEtatAvancement
            /// </summary>
            public static readonly string NomColonneEtatAvancement = "xColonneEtatAvancement";
            /// <summary>
            /// Nom de la colonne xColonneEstTermine
            /// </summary>
            public static readonly string NomColonneEstTermine = "xColonneEstTermine";
            /// <summary>
            /// Nom de la colonne xColonneDateFin
            /// </summary>
            public static readonly string NomColonneDateFin = "xColonneDateFin";
            /// <summary>
            /// Nom de la colonne xColonneEntreprise
            /// </summary>
            public static readonly string NomColonneEntreprise = "xColonneEntreprise";
            /// <summary>
            /// Nom de la colonne xColonneTelephoneFixe
            /// </summary>
            public static readonly string NomColonneTelephoneFixe = "xColonneTelephoneFixe";
            /// <summary>
            /// Nom de la colonne xColonneTelephonePortable
            /// </summary>
            public static readonly string NomColonneTelephonePortable = "xColonneTelephonePortable";
            /// <summary>
            /// Nom de la colonne xColonneEmail
            /// </summary>
            public static readonly string NomColonneEmail = "xColonneEmail";
            /// <summary>
            /// Nom de la colonne xColonnePriorite
            /// </summary>
            public static readonly string NomColonnePriorite = "xColonnePriorite";
            /// <summary>
            /// Nom de la colonne xColonneDateEstTermine
            /// </summary>
            public static readonly string NomColonneDateEstTermine = "xColonneDateEstTermine";
            /// <summary>
            /// Nom de la colonne xColonneSite
            /// </summary>
            public static readonly string NomColonneSite = "xColonneSite";
        }
        #endregion NomColonnes
    }
}
