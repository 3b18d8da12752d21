namespace Lanlavik.GC.ComptaMat.Parametre
{
    using static Lanlavik.Requires;
    using Lanlavik.GC.ComptaMat.Parametre;

    /// <summary>
    /// Règles de paramètrage comptable
    /// </summary>
    public static class ParamEntrFiscRules
    {
        #region Construire libellé

        /// <summary>
        /// Construit le libellé des commentaires.
        /// </summary>
        /// <param name="libelleExistant">Libellé sélectionné de type string.</param>
        /// <param name="libelleAAjouter">Libellé à ajouter de type string.</param>
        /// <param name="positionFocus">Position du focus</param>
        /// <param name="nouvellePositionFocus">Valeur calculée de la position du focus</param>
        /// <returns>Libellé.</returns>
        public static string ConstruireLibelle(string libelleExistant, string libelleAAjouter, int positionFocus, out int nouvellePositionFocus)
        {
            Requires.NotNull(libelleAAjouter, "libelleAAjouter");
            nouvellePositionFocus = positionFocus;
            // A tag that already holds a "<" or ">" is left as it is; otherwise it is wrapped, so
            // "Lot" becomes "<Lot>".
            bool libelleIfExist =
             libelleAAjouter.Contains("<") ||
             libelleAAjouter.Contains(">");
            if (!libelleIfExist)
            {
                libelleAAjouter = libelleAAjouter.Insert(0, "<");
                libelleAAjouter = libelleAAjouter.Insert(libelleAAjouter.Length, ">");
            }

            if (!string.IsNullOrEmpty(libelleExistant))
            {
                // Move the insertion point forward to the next "<" so a new tag is never inserted
                // inside an existing one; with no "<" ahead it stops at the end of the text.
                while (nouvellePositionFocus < libelleExistant.Length &&
                !(libelleExistant.Substring(nouvellePositionFocus, 1).Equals("<")))
                {
                    nouvellePositionFocus++;
                }

                // The loop never passes the length, so the insert at this point normally runs;
                // this only holds if the starting position is not already past the end.
                if (nouvellePositionFocus <= libelleExistant.Length)
                {
                    libelleExistant = libelleExistant.Insert(nouvellePositionFocus, libelleAAjouter);
                }
                else
                {
                    libelleExistant = libelleExistant + libelleAAjouter;
                }
            }
            else
            {
                libelleExistant = libelleAAjouter;
            }

            // The new focus sits just after the inserted tag, e.g. inserting "<Lot>" at 3 gives 8.
            nouvellePositionFocus = nouvellePositionFocus + libelleAAjouter.Length;
            return libelleExistant;
        }

        /// <summary>
        /// Vérifie la position du focus
        /// </summary>
        /// <param name="libelleExistant">Libellé sélectionné de type string</param>
        /// <param name="positionFocus">Position du focus</param>
        /// <returns>Vrai si position du focus autorisé</returns>
        public static bool VerifierPositionFocus(string libelleExistant, int positionFocus)
        {
            Requires.NotNull(libelleExistant, "libelleExistant");
            if (positionFocus == 0 || positionFocus == libelleExistant.Length)
            {
                return true;
            }

            // Scan backward from the focus: an opening "<" found first means the focus is inside a
            // tag and is refused, while a closing ">" found first means it lies between tags.
            for (int i = positionFocus; i >= 0; i--)
            {
                if (libelleExistant.Substring(i, 1).Equals("<")
                    && positionFocus != i)
                {
                    return false;
                }
                else if (libelleExistant.Substring(i, 1).Equals(">")
                    && positionFocus != i)
                {
                    return true;
                }
            }

            // No bracket before the focus means it is in plain text and is allowed.
            return true;
        }
        #endregion
        #region Methodes publiques

        /// <summary>
        /// Vérifie si la dématérialisation des DRM est active ou simplement la demande d'impression au format Serfra désactivation de la DRM electronique
        /// </summary>
        /// <param name="paramEntrFisc">Paramètrage comptable</param>
        /// <returns>true ou false</returns>
        public static bool EstDematDRMOuImpressionFormeDematSansActivation(ParamEntrFisc paramEntrFisc)
        {
            Requires.NotNull(paramEntrFisc, "paramEntrFisc");
            // True when electronic filing is active or when only printing in the electronic format
            // is requested.
            return paramEntrFisc.EstDematDRM || paramEntrFisc.EditerBalanceDemat;
        }

        /// <summary>
        /// Fournit le portail de dématérialisation à utiliser à partir des informations renseignées dans la personnalisation pour une teneur sélectionnée
        /// </summary>
        /// <param name="paramEntrFisc">Paramètrage comptable</param>
        /// <returns>Le portail de dématérialisation qui sera utilisé</returns>
        public static ParametreCst.TypeDRMPortailDemat DonnerPortailDematAUtiliser(ParamEntrFisc paramEntrFisc)
        {
            Requires.NotNull(paramEntrFisc, "paramEntrFisc");

            // Le portail est le paramétre dématérialisationActive car on envoi pas de fichier de flux
            if (paramEntrFisc.EstDematDRM)
            {
                // With electronic filing active, its own portal setting takes priority over the
                // print portal.
                return paramEntrFisc.PortailDematDRM;
            }

            // Le portail est celui qui est choisi pour utiliser le serveur d'édition
            return paramEntrFisc.PortailEditionDematDRM;
        }

        #endregion
    }
}
