/*
 * Result of comparing two dates: equal, first earlier, or first later.
 */
namespace Lanlavik.GC.Cuverie.Parametres;

internal enum ComparaisonDatesEnum
{
	DatesEgales,
	Date1AnterieureDate2,
	Date1PosterieureDate2
}
