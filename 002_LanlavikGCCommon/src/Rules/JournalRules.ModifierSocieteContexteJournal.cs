using System;
using Lanlavik.GC.Common.Divers;

namespace Lanlavik.GC.Common
{
    public static partial class JournalRules
    {
        /// <summary>
        /// Met la société d'une fiche (son id et le code de son dossier) dans le contexte du journal, pour que les
        /// événements journalisés ensuite le soient sous cette société (saisie d'inventaire, entreprise facturante).
        /// </summary>
        /// <param name="societeId">Id de la société.</param>
        /// <param name="contexteJournal">Contexte du journal à modifier.</param>
        /// <param name="codeSociete">Code du dossier de la société.</param>
        public static void ModifierSocieteContexteJournal(Guid societeId, ContexteJournal contexteJournal, string codeSociete)
        {
            Requires.NotNull(contexteJournal, "contexteJournal");
            contexteJournal.SocieteId = societeId;
            contexteJournal.CodeSociete = codeSociete;
        }
    }
}
