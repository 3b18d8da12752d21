using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using Lanlavik.Data;
using Lanlavik.GC.Common;
using Lanlavik.GC.ComptaMat.Journal;
using Lanlavik.GC.ComptaMat.Comptabilite;
using Lanlavik.GC.PaysDouane;
using Lanlavik.GC.ComptaMat.Referentiel;


namespace Lanlavik.GC.ComptaMat.Declarations
{
    /// <summary>
    /// Classe d'impression de l'interface pour les drm
    /// </summary>
    [DataContract]
    public class ImpressionDRMUI
    {

        /// <summary>
        /// Pour savoir le type d'édition de la balance en cours de traitement
        /// </summary>
        [DataMember]
        public DeclarationCst.TypeEditionDRMEnum TypeEdition { get; set; }

        /// <summary>
        /// Date de fin de période à éditer retournée à l'IHM
        /// </summary>
        [DataMember]
        public DateTime DtFinDeclaration { get; set; }

        /// <summary>
        /// The DRM to print is always created on new instances. After WCF deserialization it is
        /// null if the payload omits DRMEdite, because initializers are skipped and the setter is
        /// private.
        /// </summary>
        DRM _drmEdite = new DRM();  // Pour l'impression
        /// <summary>
        /// Write a description of DRMEdite property here.
        /// </summary>
        [DataMember]
        public DRM DRMEdite { get { return _drmEdite; } private set { _drmEdite = value; } }

        /// <summary>
        /// This list of months fills a drop-down. It starts empty locally but may be null after
        /// deserialization without the member, so readers should guard against null.
        /// </summary>
        List<ImpressionDRMUIMoisHisto> _ListeMoisHisto = new List<ImpressionDRMUIMoisHisto>();
        /// <summary>
        /// Write a description of ListeMoisHisto property here.
        /// </summary>
        [DataMember]
        public List<ImpressionDRMUIMoisHisto> ListeMoisHisto { get { return _ListeMoisHisto; } private set { _ListeMoisHisto = value; } }

        /// <summary>
        /// These are the transport mode choices for the drop-down. The same
        /// null-after-deserialization rule applies as for the other initialized members of this
        /// class.
        /// </summary>
        List<ImpressionDRMUIModeCircu> _ListeModeCircu = new List<ImpressionDRMUIModeCircu>();
        /// <summary>
        /// Write a description of ListeModeCircu property here.
        /// </summary>
        [DataMember]
        public List<ImpressionDRMUIModeCircu> ListeModeCircu { get { return _ListeModeCircu; } private set { _ListeModeCircu = value; } }

        /// <summary>
        /// These are the wine and alcohol choices for the drop-down. Only the serializer or this
        /// class can replace the list, and callers add items to the existing instance.
        /// </summary>
        List<ImpressionDRMUIVinAlc> _ListeVinAlc = new List<ImpressionDRMUIVinAlc>();
        /// <summary>
        /// Write a description of ListeVinAlc property here.
        /// </summary>
        [DataMember]
        public List<ImpressionDRMUIVinAlc> ListeVinAlc { get { return _ListeVinAlc; } private set { _ListeVinAlc = value; } }

        /// <summary>
        /// Write a description of EditeLeId property here.
        /// </summary>
        [DataMember]
        public Guid? EditeLeId { get; set; }

        /// <summary>
        /// These are the print history rows, keyed by Id, for the history sheet. They start empty
        /// locally and may be null when received without this member.
        /// </summary>
        List<ImpressionDRMUIEditionHisto> _EditionHisto = new List<ImpressionDRMUIEditionHisto>();
        /// <summary>
        /// Write a description of EditionHisto property here.
        /// </summary>
        [DataMember]
        public List<ImpressionDRMUIEditionHisto> EditionHisto { get { return _EditionHisto; } private set { _EditionHisto = value; } }

        /// <summary>
        /// Callers fill the agricultural register sub-object in place rather than assigning it,
        /// since the setter is private. It may be null after deserialization.
        /// </summary>
        ImpressionDRMUIRegistreAgri _registreAgri = new ImpressionDRMUIRegistreAgri();
        /// <summary>
        /// Write a description of RegistreAgri property here.
        /// </summary>
        [DataMember]
        public ImpressionDRMUIRegistreAgri RegistreAgri { get { return _registreAgri; } private set { _registreAgri = value; } }

        /// <summary>
        /// Callers fill the customs register sub-object in place. It has the same null rule after
        /// deserialization as RegistreAgri.
        /// </summary>
        ImpressionDRMUIRegistreDouane _registreDouane = new ImpressionDRMUIRegistreDouane();
        /// <summary>
        /// Write a description of RegistreDouane property here.
        /// </summary>
        [DataMember]
        public ImpressionDRMUIRegistreDouane RegistreDouane { get { return _registreDouane; } private set { _registreDouane = value; } }

        /// <summary>
        /// Het le repertoire contenant le fichier de dematerialisation
        /// </summary>
        [DataMember]
        public string RepertoireFichierDematDRM { get; set; }

    }

    /// <summary>
    /// Mois pour droplist
    /// </summary>
    [DataContract]
    public class ImpressionDRMUIMoisHisto
    {
        /// <summary>
        /// Write a description of Mois property here.
        /// </summary>
        [DataMember]
        public DateTime Mois { get; set; }
    }

    /// <summary>
    /// ModeCircu pour droplist
    /// </summary>
    [DataContract]
    public class ImpressionDRMUIModeCircu
    {
        /// <summary>
        /// Write a description of Id property here.
        /// </summary>
        [DataMember]
        public string Id { get; set; }

        /// <summary>
        /// Write a description of Libelle property here.
        /// </summary>
        [DataMember]
        public string Libelle { get; set; }
    }

    /// <summary>
    /// VinAlc pour droplist
    /// </summary>
    [DataContract]
    public class ImpressionDRMUIVinAlc
    {
        /// <summary>
        /// Write a description of DtFinProduction property here.
        /// </summary>
        [DataMember]
        public DateTime? DtFinProduction { get; set; }

        /// <summary>
        /// Write a description of Id property here.
        /// </summary>
        [DataMember, KeyAttribute]
        public Guid Id { get; set; }

        /// <summary>
        /// Write a description of Libelle property here.
        /// </summary>
        [DataMember]
        public string Libelle { get; set; }

        /// <summary>
        /// Write a description of LibelleCielId property here.
        /// </summary>
        [DataMember]
        public string LibelleCielId { get; set; }

        /// <summary>
        /// Write a description of Visibilite property here.
        /// </summary>
        [DataMember]
        public bool Visibilite { get; set; }
    }

    /// <summary>
    /// Edition Histo pour la fiche historique
    /// </summary>
    [DataContract]
    public class ImpressionDRMUIEditionHisto
    {
        /// <summary>
        /// Write a description of Id property here.
        /// </summary>
        [DataMember, KeyAttribute]
        public Guid Id { get; set; }

        /// <summary>
        /// Write a description of EntrFiscId property here.
        /// </summary>
        [DataMember]
        public Guid EntrFiscId { get; set; }

        /// <summary>
        /// Write a description of Mois property here.
        /// </summary>
        [DataMember]
        public DateTime Mois { get; set; }

        /// <summary>
        /// Write a description of Dt property here.
        /// </summary>
        [DataMember]
        public DateTime Dt { get; set; }

        /// <summary>
        /// Write a description of Commentaire property here.
        /// </summary>
        [DataMember]
        public string Commentaire { get; set; }

        /// <summary>
        /// Write a description of EnvoiDematDRM property here.
        /// </summary>
        [DataMember]
        public bool EnvoiDematDRM { get; set; }

        /// <summary>
        /// Write a description of EditBalance property here.
        /// </summary>
        [DataMember]
        public bool EditBalance { get; set; }

        /// <summary>
        /// Write a description of EditRegistreES property here.
        /// </summary>
        [DataMember]
        public bool EditRegistreES { get; set; }

        /// <summary>
        /// Write a description of EditListeDAADSA property here.
        /// </summary>
        [DataMember]
        public bool EditListeDAADSA { get; set; }

        /// <summary>
        /// Write a description of ArchiveBalance property here.
        /// </summary>
        [DataMember]
        public string ArchiveBalance { get; set; }

        /// <summary>
        /// Write a description of ArchiveListeDAADSA property here.
        /// </summary>
        [DataMember]
        public string ArchiveListeDAADSA { get; set; }

        /// <summary>
        /// Write a description of EditDAI property here.
        /// </summary>
        [DataMember]
        public bool EditDAI { get; set; }

        /// <summary>
        /// Write a description of ArchiveDAI property here.
        /// </summary>
        [DataMember]
        public string ArchiveDAI { get; set; }

        /// <summary>
        /// Write a description of EditANIVIN property here.
        /// </summary>
        [DataMember]
        public bool EditANIVIN { get; set; }

        /// <summary>
        /// Write a description of ArchiveANIVIN property here.
        /// </summary>
        [DataMember]
        public string ArchiveANIVIN { get; set; }

        /// <summary>
        /// Write a description of RegistreEspagne property here.
        /// </summary>
        [DataMember]
        public ImpressionDRMUIEditionHistoEsp RegistreEspagne { get; set; }
    }

}
