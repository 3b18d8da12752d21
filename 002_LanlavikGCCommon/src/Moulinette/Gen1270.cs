/*
 * Declares five property-only interfaces whose members match those of ICodeLibelle,
 * ICouleurEntite, IDonneeSystemeEntite, IOrdreEntite and IVisibiliteEntite, without inheriting
 * from them.
 */
using System;

namespace Lanlavik.GC.Common.Moulinette
{
    public interface ICodeLibelle1270
    {
        String Code { get; set; }
        Guid Id { get; set; }
        String Libelle { get; set; }
    }

    public interface ICouleurEntite1270
    {
        String Couleur { get; set; }
    }

    public interface IDonneeSystemeEntite1270
    {
        string DonneeSystemeId { get; set; }
    }

    public interface IOrdreEntite1270
    {
        /// <summary>
        /// Nullable, so an entity may carry no order at all.
        /// </summary>
        Nullable<Int32> Ordre { get; set; }
    }

    public interface IVisibiliteEntite1270
    {
        bool Visibilite { get; set; }
    }
}
