using Lanlavik.Data;

namespace Lanlavik.GC.GestionCom.Stock
{
    /// <summary>
    /// Classe permettant de manipuler les objets CapsuleDestruction.
    /// </summary>
    public static class CapsuleDestructionRules
    {
       /// <summary>
        /// Methode permettant de controler une CapsuleDestruction.
        /// </summary>
        /// <param name="capsuleDestructionAControler">CapsuleDestruction a controler</param>
        /// <param name="gestionErreur">BusinessResult contenant les erreur de test.</param>
        public static void ControlerCapsuleDestruction(CapsuleDestruction capsuleDestructionAControler, BusinessResult gestionErreur)
        {
        }

    }
}
