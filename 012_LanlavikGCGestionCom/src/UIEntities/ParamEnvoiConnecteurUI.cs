// GC's own UI entity (Lanlavik GC client), written from its caller (part 015's connector sending summary,
// SaisieRecapitulatifEnvoiConnecteurModule): one kind of data that the connector sends (articles, customers) and
// the label of what its settings select.
namespace Lanlavik.GC.GestionCom.Import.Connecteurs
{
    public partial class ParamEnvoiConnecteurUI
    {
        public string TypeDonnees { get; set; }
        public string LibelleParamEnvoi { get; set; }
    }
}
