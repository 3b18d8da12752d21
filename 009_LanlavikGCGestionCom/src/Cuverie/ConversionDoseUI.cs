// Missing from the first commit, written from its caller (part 015's disgorging view, whose dose conversion command hands it
// to the cellar application's dose conversion screen and reads the dose back): the dose conversion of a disgorging, the
// disgorging settings, the volume per bottle (centilisation) and the dose per bottle.
namespace Lanlavik.GC.Cuverie.Interventions
{
    public class ConversionDoseUI
    {
        /// <summary>Les paramètres de dégorgement.</summary>
        public Lanlavik.GC.Cuverie.Parametres.ParamDegorgement ParamDegorgement { get; set; }

        /// <summary>Le volume dégorgé par bouteille.</summary>
        public double Centilisation { get; set; }

        /// <summary>La dose par bouteille.</summary>
        public double DoseParBouteille { get; set; }
    }
}
