namespace Lanlavik.GC.GestionCom.Divers.Archive.Meta
{
    using System.Collections.Generic;
    using System.Xml.Serialization;

    /// <summary>
    /// ArchiveDescription
    /// </summary>
    [XmlRoot]
    public class ArchiveDescription
    {
        /// <summary>
        /// Gets or sets Header
        /// </summary>
        [XmlElement]
        public ArchiveDescriptionHeader Header { get; set; }

        /// <summary>
        /// Gets or sets Content
        /// </summary>
        [XmlElement]
        public ArchiveDescriptionContent Content { get; set; }
    }

    /// <summary>
    /// NodeDescriptionBase
    /// </summary>
    public abstract class NodeDescriptionBase
    {
        /// <summary>
        /// Gets or sets title to display
        /// </summary>
        [XmlAttribute]
        public string Name { get; set; }

        /// <summary>
        /// Gets or sets description to display
        /// </summary>
        [XmlAttribute]
        public string Description { get; set; }
    }

    /// <summary>
    /// ArchiveDescriptionHeader
    /// </summary>
    public class ArchiveDescriptionHeader
    {
        /// <summary>
        /// Gets or sets title to display
        /// </summary>
        [XmlAttribute]
        public string Title { get; set; }

        /// <summary>
        /// Gets or sets date of the export
        /// </summary>
        [XmlAttribute]
        public string Dt { get; set; }

        /// <summary>
        /// Gets or sets user identifier
        /// </summary>
        [XmlAttribute]
        public string UserId { get; set; }

        /// <summary>
        /// Gets or sets Application name
        /// </summary>
        [XmlAttribute]
        public string AppName { get; set; }

        /// <summary>
        /// Gets or sets Application version
        /// </summary>
        [XmlAttribute]
        public string AppVersion { get; set; }

        /// <summary>
        /// Gets or sets Entreprise
        /// </summary>
        [XmlElement]
        public ArchiveSociete Entreprise { get; set; }

        /// <summary>
        /// Gets or sets exercice
        /// </summary>
        [XmlElement]
        public ArchiveExercice Exercice { get; set; }
    }

    /// <summary>
    /// SpecialValueSet
    /// </summary>
    public class SpecialValueSet
    {
        /// <summary>Key</summary>
        [XmlAttribute]
        public string Key { get; set; }

        /// <summary>Values</summary>
        [XmlArray]
        public List<SpecialValue> Values { get; internal set; }
    }

    /// <summary>
    /// SpecialValue
    /// </summary>
    public class SpecialValue
    {
        /// <summary>SpecialValueSetKey</summary>
        [XmlAttribute]
        public string Key { get; set; }

        /// <summary>DisplayedText</summary>
        [XmlAttribute]
        public string Value { get; set; }
    }

    /// <summary>
    /// ArchiveDescriptionContent
    /// </summary>
    public class ArchiveDescriptionContent
    {
        /// <summary>Files</summary>
        [XmlArray]
        public List<ArchiveFileDescription> Files { get; internal set; }

        /// <summary>SpecialValues</summary>
        [XmlArray]
        public List<SpecialValueSet> SpecialValues { get; internal set; }
    }

    /// <summary>
    /// ArchiveFileDescription
    /// </summary>
    public class ArchiveFileDescription : NodeDescriptionBase
    {
        /// <summary>FileName</summary>
        [XmlAttribute]
        public string FileName { get; set; }

        /// <summary>Columns</summary>
        [XmlArray]
        public List<ColumnDescription> Columns { get; internal set; }
    }

    /// <summary>
    /// ColumnDescription
    /// </summary>
    public class ColumnDescription : NodeDescriptionBase
    {
        /// <summary>Special Values list key od the column</summary>
        [XmlAttribute]
        public string SpecialValueSet { get; set; }

        /// <summary>SpecialValueText</summary>
        [XmlAttribute]
        public string SpecialValueText { get; set; }
    }

    /// <summary>
    /// ArchiveSociete
    /// </summary>
    public class ArchiveSociete
    {
        /// <summary>
        /// Gets or sets Code
        /// </summary>
        [XmlAttribute]
        public string Code { get; set; }

        /// <summary>
        /// Gets or sets Name
        /// </summary>
        [XmlAttribute]
        public string Name { get; set; }
    }

    /// <summary>
    /// ArchiveExercice
    /// </summary>
    public class ArchiveExercice
    {
        /// <summary>
        /// Gets or sets Code
        /// </summary>
        [XmlAttribute]
        public string Code { get; set; }

        /// <summary>
        /// Gets or sets Debut
        /// </summary>
        [XmlAttribute]
        public string StartDt { get; set; }

        /// <summary>
        /// Gets or sets Fin
        /// </summary>
        [XmlAttribute]
        public string EndDt { get; set; }
    }
}
