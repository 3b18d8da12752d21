// GC lookup parameters (no file of the first commit holds the class): the values 015's CompteParamsView describes; callers name it Lanlavik.GC.GestionCom.Compta.CompteParams (ComptaUIRules, FamilleTiersView, the till views).
using System;

namespace Lanlavik.GC.GestionCom.Compta
{
    /// <summary>Paramètres du lookup, renseignés par le module qui l'ouvre.</summary>
    public partial class CompteParams
    {
        public System.Nullable<System.Guid> Societe { get; set; }
        public int Exercice { get; set; }
        public string CompteDebut { get; set; }
        public string CompteFin { get; set; }
        public TypeCompte TypeCompte { get; set; }
        public System.Nullable<bool> AutoriserNouvellesValeurs { get; set; }
        public System.Nullable<bool> EtalonVisible { get; set; }
        public System.Nullable<bool> TousLesComptesVisibles { get; set; }
        public bool ChangementSocieteInterdit { get; set; }
        public bool MasquerComptesVisibles { get; set; }
        public IntervalleCompteEnum IntervalleCompte { get; set; }
    }
}
