/*
 * Visitor contract for walking a traceability tree, with prefix and postfix hooks for the root,
 * each arc and each content. The arc and content hooks also receive visit info.
 */
namespace Lanlavik.GC.Cuverie.Traçabilite;

public interface IVisiteurTraçabilite
{
	void TraiterContenuRacinePrefixe(ArbreContenu contenuRacine);

	void TraiterContenuRacinePostfixe(ArbreContenu contenuRacine);

	void VisiterArcPrefixe(ArbreArc arc, InfoVisiteurTraçabilite infoVisiteur);

	void VisiterArcPostfixe(ArbreArc arc, InfoVisiteurTraçabilite infoVisiteur);

	void VisiterContenuPrefixe(ArbreContenu contenu, InfoVisiteurTraçabilite infoVisiteur);

	void VisiterContenuPostfixe(ArbreContenu contenu, InfoVisiteurTraçabilite infoVisiteur);
}
