// Missing from the first commit, written from its caller (part 013 LegendeRules.AppliquerLegende): what a content shown
// on the cellar plan gives for a legend to be applied to it.
using System;
using Lanlavik.GC.Cuverie.Inventaire;

namespace Lanlavik.GC.Cuverie.Legendes
{
    public interface IContenuLegende
    {
        ContenuListe Contenu { get; }
        ContenantListe Contenant { get; }
        Produit Produit { get; }
        Guid? ModeleBarriqueIdAAfficher { get; }
        TypeRemplissageEnum TypeRemplissage { get; }
        decimal PourcentageRemplissage { get; }
        decimal Remplissage { get; }
    }
}
