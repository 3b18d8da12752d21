namespace Lanlavik.GC.GestionCom.Tiers
{
	using Lanlavik.GC.Common;

	/// <summary>
	/// Converter des types de contacts.
	/// </summary>
	public class TypeDeContactEnumBoolConverter : EnumBoolConverterBase<TypeContactEnum>
    {
		/// <summary>
		/// Ajouter un ensemble de valeurs.
		/// </summary>
		/// <param name="valeursAAjouter">Les valeurs à ajouter.</param>
		/// <returns>La nouvelle valeur.</returns>
		public override TypeContactEnum AddValue(TypeContactEnum valeursAAjouter)
        {
            // Bitwise OR sets the given flags and keeps the others, so adding a flag already
            // present changes nothing.
            this.ValeurCourante |= valeursAAjouter;
            return this.ValeurCourante;
        }

        /// <summary>
        /// Supprimer un ensemble de valeurs.
        /// </summary>
        /// <param name="valeursASupprimer">Les valeurs à supprimer.</param>
        /// <returns>La nouvelle valeur.</returns>
        public override TypeContactEnum RemoveValue(TypeContactEnum valeursASupprimer)
        {
            // Clearing with AND NOT removes only the given flags; removing a flag that is not set
            // leaves the value unchanged.
            this.ValeurCourante &= ~valeursASupprimer;
            return this.ValeurCourante;
        }
    }
}
