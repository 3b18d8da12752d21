using System;

namespace Lanlavik.GC.ComptaMat.Declarations
{
    /// <summary>
    /// Paramètres additionnels pour la méthode ControlerMouvementDocument (Détermine si le mouvement concerne un registre
    /// contenant des informations sur le TSCA ou si il fait partie du contexte de la purge de RAZRegistre)
    /// </summary>
    public class ParamControlerMvtComptaMat
    {
        /// <summary>
        /// Détermine si le mouvement concerne un registre contenant des informations sur le TSCA
        /// </summary>
        public bool EstConcerneRegistreCave { get; set; }
        /// <summary>
        /// Détermine si le mouvement fait partie du contexte de la purge de RAZRegistre
        /// </summary>
        public bool ContextePurge { get; set; }
    }
}
