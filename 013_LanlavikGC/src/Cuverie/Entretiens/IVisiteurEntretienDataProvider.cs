/*
 * Contract through which maintenance code asks for a parent content related to a given content.
 */
using Lanlavik.Data;
using Lanlavik.GC.Cuverie.Traçabilite;

namespace Lanlavik.GC.Cuverie.Entretiens;

public interface IVisiteurEntretienDataProvider
{
	BusinessResult<Contenu> DonnerContenuPereVideAvecEntretien(Contenu contenu);
}
