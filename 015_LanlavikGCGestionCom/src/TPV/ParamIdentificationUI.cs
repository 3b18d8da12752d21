using System;

namespace Lanlavik.GC.GestionCom.TPV
{
    /// <summary>
    /// What the till ticket hands to the identification screen (the till's site, the collaborator who locked it when it
    /// unlocks), and what it reads back once the screen closes: the collaborator, company and seller chosen, or Sortir when
    /// the cashier left.
    /// </summary>
    public class ParamIdentificationUI
    {
        public Guid Id { get; set; }

        public string Code { get; set; }

        public Guid SocieteId { get; set; }

        public Guid VendeurId { get; set; }

        public Guid SiteId { get; set; }

        public bool EstAppeleDepuisVerouillage { get; set; }

        public bool Sortir { get; set; }
    }
}
