namespace Lanlavik.GC.ComptaMat
{
    /// <summary>
    /// Resource keys of the messages of the regional settings screens (regional parameters and their
    /// checks), read by ParamRegionRules. Each key ends with the member's name.
    /// </summary>
    public static class BusinessErrorRes
    {
        public static class SaisieControlesParamGenerauxRegionaux
        {
            public static readonly string LibelleFiscalObligatoire = "ComptaMat.Parametre.Erreur.SaisieControlesParamGenerauxRegionaux.LibelleFiscalObligatoire";
            public static readonly string LoginObligatoire = "ComptaMat.Parametre.Erreur.SaisieControlesParamGenerauxRegionaux.LoginObligatoire";
            public static readonly string MailObligatoire = "ComptaMat.Parametre.Erreur.SaisieControlesParamGenerauxRegionaux.MailObligatoire";
            public static readonly string MdpObligatoire = "ComptaMat.Parametre.Erreur.SaisieControlesParamGenerauxRegionaux.MdpObligatoire";
            public static readonly string NomObligatoire = "ComptaMat.Parametre.Erreur.SaisieControlesParamGenerauxRegionaux.NomObligatoire";
            public static readonly string NrIdInterProfObligatoire = "ComptaMat.Parametre.Erreur.SaisieControlesParamGenerauxRegionaux.NrIdInterProfObligatoire";
            public static readonly string PrenomObligatoire = "ComptaMat.Parametre.Erreur.SaisieControlesParamGenerauxRegionaux.PrenomObligatoire";
        }

        public static class SaisieParametrageRegional
        {
            public static readonly string FormDeclDouaneObligatoire = "ComptaMat.Parametre.Erreur.SaisieParametrageRegional.FormDeclDouaneObligatoire";
            public static readonly string PortailObligatoire = "ComptaMat.Parametre.Erreur.SaisieParametrageRegional.PortailObligatoire";
        }
    }
}
