namespace Lanlavik.GC.GestionCom.Produits
{
    #region ProduitCaracteristiqueBaseRGTransformation

    /// <summary>
    /// Class permettant de faire les transformations concernant le RG du ProduitCaracteristique
    /// </summary>
    public static class ProduitCaracteristiqueBaseRGTransformation
    {
        #region RenseignerColonnesInterop

        /// <summary>
        /// Remplir les valeurs dans le champs de ProduitCaracteristique passer en paramatere
        /// </summary>
        /// <param name="ligne">La DataRow dans laquelle on rajoute les valeurs</param>
        /// <param name="listeChampCaracteristique">Les champs associés a ProduitCarac</param>
        /// <param name="caracteristique">L'entité Carac source</param>
        /// <returns>Rien, mais rempli la ligne</returns>
        public static void  RenseignerColonnesInterop(System.Data.DataRow ligne, 
                                                    System.Collections.Generic.List<Lanlavik.GC.Common.RGChampBase> listeChampCaracteristique,
                                                    ProduitCarac caracteristique)
        {
            // A null characteristic leaves the row untouched; the row and field list are then not
            // read, but otherwise they must not be null.
            if(caracteristique == null)
                return;

            ligne.BeginEdit();

            // Only string fields are handled; fields of any other type are skipped.
            foreach (Lanlavik.GC.Common.RGChampBase champZoneLibre in listeChampCaracteristique)
            {
                if (champZoneLibre.TypeValeur == typeof(string))
                {
                    string valeurString;
                    RenvoyerValeur(champZoneLibre, caracteristique, out valeurString);
                    // A null value leaves the existing column value in place instead of writing
                    // DBNull.
                    if(valeurString != null)
                        ligne[champZoneLibre.NomRG] = valeurString;
                }
            }

            ligne.EndEdit();
        }

        /// <summary>
        /// Renvoyer la valeur du champ string demander
        /// </summary>
        /// <param name="champZoneLibre">
        /// Le champ demander
        /// </param>
        /// <param name="caracteristique">L'entité de laquelle on recupere la valeur</param>
        /// <param name="valeur">La valeur du champ</param>
        private static void RenvoyerValeur(Lanlavik.GC.Common.RGChampBase champZoneLibre, 
                                         ProduitCarac caracteristique, out string valeur)
        {
            //Modifier la valeur se trouvant dans la data row en fonction du champ
            if (caracteristique != null) 
            {
                if (string.Equals(champZoneLibre.NomId,
                    ProduitCaracteristiqueBaseRGChampCst.Code,
                    System.StringComparison.OrdinalIgnoreCase))
                {
                    valeur = caracteristique.Code;
                }
                else if (string.Equals(champZoneLibre.NomId,
                    ProduitCaracteristiqueBaseRGChampCst.Libelle,
                    System.StringComparison.OrdinalIgnoreCase))
                {
                    valeur = caracteristique.Libelle;
                }
                else
                {
                    // Only Code and Libelle are supported; other field names return null and so
                    // are not written.
                    valeur = null;
                }
            }
            else
            {
                valeur = null;
            }
        }

        #endregion
    }

    #endregion
}
