using System;

namespace Lanlavik.GC.GestionCom.Stock
{
    /// <summary>
    /// arguments des événements correspondant aux résultats possibles d'une vérification de fourniture
    /// </summary>
    public class AjouterFournitureEventArgs : EventArgs
    {
        /// <summary>
        /// constructeur
        /// </summary>
        /// <param name="FournitureId">id de la fourniture(inactive) qui compose la nomenclature que  l'on essaie d'ajouter</param>
        public AjouterFournitureEventArgs(Guid FournitureId)
        {
            // A null or empty id is rejected, so every instance refers to a real supply item.
            // Lanlavik.GuidHelper.IsNullOrEmpty decides what counts as empty.
            if(Lanlavik.GuidHelper.IsNullOrEmpty(FournitureId))
            {
                throw new NullReferenceException();
            }

            this.FournitureIdAVerifier = FournitureId;
            // Accepting the line is the default, so a handler that never sets ActionAFaire leaves
            // the line accepted.
            this.ActionAFaire = AjouterAction.LigneAcceptee;
        }

        /// <summary>
        /// id de la fourniture à vérifier
        /// </summary>
        public Guid FournitureIdAVerifier { get; set; }

        /// <summary>
        /// indique le bouton sur lequel l'utilisateur à cliquer
        /// </summary>
        public AjouterAction ActionAFaire { get; set; }

        /// <summary>
        /// liste des boutons sur lesquels l'utilisateur à peu cliquer
        /// </summary>
        public enum AjouterAction
        {
            /// <summary>
            /// The explicit values keep each choice's number fixed if members are reordered.
            /// </summary>
            LigneAcceptee = 0,
            LigneIgnoree = 1,
            NomenclatureEffacee = 2
        }
    }      
}
