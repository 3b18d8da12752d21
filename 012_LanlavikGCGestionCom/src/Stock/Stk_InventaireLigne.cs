namespace Lanlavik.GC.GestionCom.Stock
{
    /// <summary>
    /// Noms des colonnes de la table des lignes d'inventaire (Stk_InventaireLigne), qui sont ceux des propriétés d'une
    /// ligne d'inventaire (InventaireDetail) ; l'écran de saisie de l'inventaire les compare au chemin de tri de ses
    /// colonnes pour imprimer en numérique les quantités, volumes et PMPA.
    /// </summary>
    public static class Stk_InventaireLigne
    {
        public const string PROPERTYNAME_QTINVENTAIRE = "QtInventaire";
        public const string PROPERTYNAME_QTTHEORIQUE = "QtTheorique";
        public const string PROPERTYNAME_VOLTHEORIQUE = "VolTheorique";
        public const string PROPERTYNAME_VOLINVENTAIRE = "VolInventaire";
        public const string PROPERTYNAME_VOLALCPURTHEORIQUE = "VolAlcPurTheorique";
        public const string PROPERTYNAME_VOLALCPURINVENTAIRE = "VolAlcPurInventaire";
        public const string PROPERTYNAME_PMPATHEORIQUE = "PmpaTheorique";
        public const string PROPERTYNAME_PMPAINVENTAIRE = "PmpaInventaire";
    }
}
