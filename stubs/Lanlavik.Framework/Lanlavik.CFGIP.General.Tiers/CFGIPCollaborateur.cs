// Stand-in for the maker's CFGIP directory (Lanlavik.CFGIP.General.Tiers): the collaborator, a natural person of the
// directory with its login code and password, and the rule that fills a collaborator with a person's data.
using System.Runtime.Serialization;

namespace Lanlavik.CFGIP.General.Tiers
{
    [DataContract]
    public partial class Collaborateur : PersonnePhysique
    {
        [DataMember] public string Code { get; set; }
        [DataMember] public string Password { get; set; }
    }

    public static partial class CollaborateurRules
    {
        /// <summary>Copies the person's identity, descriptions, contact details and accounts into the collaborator.</summary>
        public static void CompleterCollaborateurAvecPersonnePhysique(PersonnePhysique collaborateur, PersonnePhysique personne)
        {
            collaborateur.Id = personne.Id;
            collaborateur.Prenom = personne.Prenom;
            collaborateur.NomNaissance = personne.NomNaissance;
            collaborateur.CodeInseeCommuneNaissance = personne.CodeInseeCommuneNaissance;
            collaborateur.Description = personne.Description;
            collaborateur.TiersExport = personne.TiersExport;
            collaborateur.ComptesBancaires = personne.ComptesBancaires;
            collaborateur.Coordonnees = personne.Coordonnees;
        }
    }
}
