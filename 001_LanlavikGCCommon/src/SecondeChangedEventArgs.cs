using System;

namespace Lanlavik.GC.Common
{
    /// <summary>
    /// Arguments pour évènement de changment de seconde
    /// </summary>
    public class SecondeChangedEventArgs : EventArgs
    {
        /// <summary>
        /// Obtient / définit le nombre de secondes restantes
        /// </summary>
        public int SecondesRestantes { get; set; }

        /// <summary>
        /// Instancie une nouvelle instance de <see cref="SecondeChangedEventArgs"/>
        /// </summary>
        /// <param name="secondesRestantes">Le nombre de secondes restantes</param>
        public SecondeChangedEventArgs(int secondesRestantes)
        {
            // Stores the count as given. No range is enforced, so zero or negative values pass
            // through unchanged.
            SecondesRestantes = secondesRestantes;
        }
    }
}
