using Lanlavik.GC.Common;

namespace Lanlavik.GC.ComptaMat.Registres.ImpressionRegistre
{
    /// <summary>
    /// Implémentation de <see cref="EnumBoolConverterBase{TEnum}"/> pour <see cref="RegistreCst.TypeRegistreES"/>
    /// </summary>
    public class TypeRegistreEnumBoolConverter : EnumBoolConverterBase<RegistreCst.TypeRegistreES>
    {
        /// <summary>
        /// Ajoute à <see cref="EnumBoolConverterBase{TEnum}.ValeurCourante" /> les valeurs passées en paramètre.
        /// </summary>
        /// <param name="valeursAAjouter">Valeurs à ajouter.</param>
        /// <returns>La valeur de <see cref="EnumBoolConverterBase{TEnum}.ValeurCourante" />.</returns>
        public override RegistreCst.TypeRegistreES AddValue(RegistreCst.TypeRegistreES valeursAAjouter)
        {
            // The enum is used as a set of bit flags, so adding is a bitwise OR. Adding a flag
            // that is already set leaves the value unchanged, and the stored value is also
            // returned so the caller can push it back to the binding.
            ValeurCourante |= valeursAAjouter;
            return ValeurCourante;
        }

        /// <summary>
        /// Supprime de <see cref="EnumBoolConverterBase{TEnum}.ValeurCourante" /> les valeurs passées en paramètre.
        /// </summary>
        /// <param name="valeursASupprimer">Les valeurs a supprimer.</param>
        /// <returns>La valeur de <see cref="EnumBoolConverterBase{TEnum}.ValeurCourante" />.</returns>
        public override RegistreCst.TypeRegistreES RemoveValue(RegistreCst.TypeRegistreES valeursASupprimer)
        {
            // Clearing uses AND with the complement, so only the flags passed in are removed and
            // all others keep their state. Removing a flag that is not set is harmless.
            ValeurCourante &= ~valeursASupprimer;
            return ValeurCourante;
        }
    }
}
