using System;
using System.Collections.Generic;

namespace Lanlavik.GC.ComptaMat.Declarations
{
    /// <summary>
    /// export des séries 100 à 200
    /// </summary>
    public class ExportBeauj100
    {

        /// <summary>
        /// Code d'identification
        /// </summary>
        public string CodeIdentification { get; set; }

        /// <summary>
        /// RaisonSocial du destinataire
        /// </summary>
        public string RaisonSocial { get; set; }

        /// <summary>
        /// Nom du contact
        /// </summary>
        public string NomContact { get; set; }

        /// <summary>
        /// numéro de téléphone destinataire
        /// </summary>
        public string Telephone { get; set; }

        /// <summary>
        /// Fax du destinataire
        /// </summary>
        public string Fax { get; set; }

        /// <summary>
        /// Code CVI du déclarant
        /// </summary>
        public string CodeCVI { get; set; }

        /// <summary>
        /// Numéro de TVA
        /// </summary>
        public string NumTVA { get; set; }

        /// <summary>
        /// Référence de l'opérateur
        /// </summary>
        public string RefOperateur { get; set; }

    }

    /// <summary>
    /// export des séries 100 à 200
    /// </summary>
    public class ExportBeauj101
    {

        /// <summary>
        /// Nature de l'entrée
        /// </summary>
        public char NatureEntree { get; set; }

        /// <summary>
        /// volume
        /// </summary>
        public decimal VolumeEntree { get; set; }

    }

    /// <summary>
    /// export des séries 100 à 200
    /// </summary>
    public class ExportBeauj102
    {
        /// <summary>
        /// Code pays destinaire
        /// </summary>
        public string PaysDest { get; set; }
        /// <summary>
        /// This is the exit volume for the destination country in PaysDest. It is a decimal, like
        /// the other volumes, so the 199 totals add up without rounding drift.
        /// </summary>
        public decimal VolumeSortie { get; set; }
    }

    /// <summary>
    /// export des séries 100 à 200
    /// </summary>
    public class ExportBeauj103
    {

        /// <summary>
        /// Volume de la sortie
        /// </summary>
        public decimal VolumeSortie { get; set; }

        /// <summary>
        /// Numéro du contrat
        /// </summary>
        public string NumCtrAchat { get; set; }

        /// <summary>
        /// Pays destinataire
        /// </summary>
        public string PaysDest { get; set; }

    }

    /// <summary>
    /// export des séries 100 à 200
    /// </summary>
    public class ExportBeauj104
    {

        /// <summary>
        /// Volume de l'enregistrement
        /// </summary>
        public decimal VolumeSortie { get; set; }

        /// <summary>
        /// Nature sortie
        /// </summary>
        public char NatureSortie { get; set; }

    }

    /// <summary>
    /// export des séries 100 à 200
    /// </summary>
    public class ExportBeauj199
    {

        /// <summary>
        /// Nombre d'enregistrement 101
        /// </summary>
        public int NbEnregistrement101 { get; set; }

        /// <summary>
        /// Somme du volume enregistrements 101
        /// </summary>
        public decimal SommeVolumeEnr101 { get; set; }

        /// <summary>
        /// Nombre d'enregistrements 102
        /// </summary>
        public int NbEnregistrement102 { get; set; }

        /// <summary>
        /// Somme du volume enregistrement 102
        /// </summary>
        public decimal SommeVolumeEnr102 { get; set; }

        /// <summary>
        /// Nombre d'enregistrement 103
        /// </summary>
        public int NbEnregistrement103 { get; set; }

        /// <summary>
        /// Somme du volume enregistrements 103
        /// </summary>
        public decimal SommeVolumeEnr103 { get; set; }

    }

    /// <summary>
    /// Regroupe l'ensemble des enregistrements en fonction de l'appellation
    /// </summary>
    public class ExportBeaujAppellation
    {

        /// <summary>
        /// CodeInterprof de l'appellation
        /// </summary>
        public string CodeAppellationInterpro { get; set; }

        /// <summary>
        /// Code INAO de l'appellation
        /// </summary>
        public string CodeAppellationINAO { get; set; }

        /// <summary>
        /// This is kept apart from CodeAppellationInterpro, and nothing here ties the two values
        /// together. The four record lists below have no initializer, so they stay null until a
        /// caller assigns them.
        /// </summary>
        public string CodeInterpro { get; set; }

        /// <summary>
        /// Liste des enregistrements 101
        /// </summary>
        public List<ExportBeauj101> Enr101 { get; set; }

        /// <summary>
        /// Liste des enregistrements 102
        /// </summary>
        public List<ExportBeauj102> Enr102 { get; set; }

        /// <summary>
        /// Liste des enregistrements 103
        /// </summary>
        public List<ExportBeauj103> Enr103 { get; set; }

        /// <summary>
        /// Liste des enregistrements 104
        /// </summary>
        public List<ExportBeauj104> Enr104 { get; set; }

    }

}
