namespace Lanlavik.GC.ComptaMat.Parametre
{
    /// <summary>
    /// Classe permettant de renseigner la quantité et le degré pour mettre à jour le stock des vins affectés à la partie F
    /// </summary>
    public class MvtRegulAlcoolFort {
        #region Properties
        /// <summary>
        /// La quantité négative ou positive à mettre à jour
        /// </summary>
        public double Quantite { get; set; }

        /// <summary>
        /// Le nombre de centilitres d'un vin lorsqu'il est sous sa matérialité de vin alcool fort
        /// </summary>
        public decimal Volume { get; set; }

        /// <summary>
        /// Le nombre de centilitres d'un vin lorsqu'il est sous sa matérialité de vin alcool fort à mettre à jour
        /// </summary>
        public double Centilisation { get; set; }

        /// <summary>
        /// Le degré d'un vin lorsqu'il est sous sa matérialité de vin alcool fort
        /// </summary>
        public double Degre { get; set; }

        #endregion Properties
    }
}
