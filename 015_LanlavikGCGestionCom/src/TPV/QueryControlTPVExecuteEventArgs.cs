using System;

namespace Lanlavik.GC.GestionCom.TPV
{
    /// <summary>
    /// Event args de l'execution de recherche
    /// </summary>
    public class QueryControlTPVExecuteEventArgs : EventArgs
    {
        #region Fields

        /// <summary>
        /// Autocompletion de la recherche
        /// </summary>
        private bool _withAutoCompletion;

        #endregion

        #region Properties

        /// <summary>
        /// Permet de savoir si une auto-completion a été effectué
        /// Dans le cas contraire, la recherche est réduite
        /// </summary>
        public bool WithAutoCompletion
        {
            get { return _withAutoCompletion; }
        }

        /// <summary>
        /// Valeur de retour si autocompletion
        /// </summary>
        public string CompletedValue { get; set; }

        #endregion

        #region Constructor
        
        /// <summary>
        /// Constructeur interne (Automatique)
        /// </summary>
        /// <param name="withAutoCompletion">Indique si autocomplétion ou non sur le contrôle</param>
        internal QueryControlTPVExecuteEventArgs(bool withAutoCompletion)
        {
            _withAutoCompletion = withAutoCompletion;
        }

        #endregion
    }
}
