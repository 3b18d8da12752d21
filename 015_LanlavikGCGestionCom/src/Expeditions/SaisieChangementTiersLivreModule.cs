using Lanlavik.GC.GestionCom.Expeditions.SaisieChangementTiersLivre;
using Lanlavik.Windows.Data;

namespace Lanlavik.GC.GestionCom.Expeditions
{
    /// <summary>
    /// Représente le module de saisie du tiers livré (c'est la classe métier qui a la logique)
    /// </summary>
    public class SaisieChangementTiersLivreModule : UIItemModule<ChangementTiersLivreUI, ChangementTiersLivreUIView>
    {
        /// <summary>
        /// Constructeur
        /// </summary>
        public SaisieChangementTiersLivreModule()
        {
            // The module opens with a new item already added, so the form always has a current
            // entity for the lookup and for ShowModal to read.
            Manager.Add();
        }
    }
}
