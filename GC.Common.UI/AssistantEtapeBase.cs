using System.Collections.Generic;
using System.Windows;

namespace Lanlavik.GC.Common
{
    /// <summary>
    /// Étapes d'un assistant : l'étape courante, les boutons Suivant / Précédent / Terminer qu'elle offre, et le chemin
    /// suivi, que Précédent remonte (une étape sautée à l'aller l'est aussi au retour).
    /// </summary>
    public abstract class AssistantEtapeBase<TEntite>
    {
        private readonly Stack<int> _etapesPassees = new Stack<int>();

        public int EtapeCourante { get; set; }

        public Visibility SuivantPossible { get; set; }

        public Visibility PrecedentPossible { get; set; }

        public Visibility TerminerPossible { get; set; }

        /// <summary>Garde l'étape quittée ; la classe dérivée choisit la suivante d'après l'entité.</summary>
        public virtual void Suivant(TEntite entite)
        {
            _etapesPassees.Push(EtapeCourante);
        }

        /// <summary>Revient à l'étape d'où l'on est venu.</summary>
        public virtual void Precedent()
        {
            if (_etapesPassees.Count > 0)
            {
                EtapeCourante = _etapesPassees.Pop();
            }
        }
    }
}
