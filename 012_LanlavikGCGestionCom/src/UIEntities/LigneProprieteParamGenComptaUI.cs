// GC's own UI entities (Lanlavik GC client): one line of a settings screen shown as a property list (value, kind, group,
// right), and the general accounting settings' line, written from ParamGenComptaUIRules (009) and the views of part 015.
using Lanlavik.Rights;

namespace Lanlavik.GC.GestionCom.Compta
{
    public class LigneProprieteEntityUI<TTypeProprieteEnum, TGroupeProprieteEnum>
    {
        public object Valeur { get; set; }

        public TTypeProprieteEnum ContentType { get; set; }

        public TGroupeProprieteEnum Groupe { get; set; }

        public RightType RightType { get; set; }
    }

    public class LigneProprieteParamGenComptaUI : LigneProprieteEntityUI<TypeProprieteParamGenComptaUIEnum, GroupeProprieteParamGenComptaUIEnum>
    {
    }

    // named by callers; no file shows its code (values chosen in the callers' order)
    public enum TypeProprieteParamGenComptaUIEnum
    {
        Clients,
        ClientsPrimeurs,
        Fournisseurs,
        CentralisateurClient,
        CentralisateurClientPrimeur,
        CentralisateurFournisseur,
        AutoliquidationTVA,
        EstUtiliseAutoliquidationTVA,
        CompteEnvoi,
        CompteFactureAvoir,
        CompteAvoir,
        RadicalEnvoiPDV,
        RadicalFactureAvoirPDV,
        RadicalAvoirPDV,
        TEXT,
        INTEGER,
        PASSWORD,
        BOOLEAN,
        COMPTE,
        SOLDECOMPTE,
        VENTILCOMPTE,
    }

    // named by callers; no file shows its code (values chosen)
    public enum GroupeProprieteParamGenComptaUIEnum
    {
        Radical,
        Centralisateur,
        AutoliquidationTVA,
    }
}
