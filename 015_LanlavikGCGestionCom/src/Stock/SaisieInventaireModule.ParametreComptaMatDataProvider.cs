using Lanlavik.GC.ComptaMat.Parametre;

namespace Lanlavik.GC.GestionCom.Stock
{
    public partial class SaisieInventaireModule
    {
        /// <summary>
        /// Accesseur aux UIServices du paramétrage de la comptabilité matières (entrepôts fiscaux, paramètres régionaux),
        /// comme le module de saisie d'une ligne d'inventaire le donne.
        /// </summary>
        private ParametreComptaMatDataProvider ParametreComptaMatDataProvider
        {
            get { return InstanceFor<ParametreComptaMatDataProvider>(ParametreComptaMatDataProvider.DefaultDescription); }
        }
    }
}
