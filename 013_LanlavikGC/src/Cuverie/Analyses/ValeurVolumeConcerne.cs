/*
 * Value type pairing a value and a percentage with a decimal volume.
 */
namespace Lanlavik.GC.Cuverie.Analyses;

internal struct ValeurVolumeConcerne
{
	public double Valeur;

	public double Pourcentage;

	public decimal VolumeConcerne;
}
