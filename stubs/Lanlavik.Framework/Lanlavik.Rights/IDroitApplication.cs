// Stands in for the framework's contract of an application's rights (Lanlavik.Rights.IDroitApplication): the rights
// module registers the application's functions, loads their rights and drops its cached data.
namespace Lanlavik.Rights
{
    public interface IDroitApplication
    {
        void Register();

        void ChargerFonctions();

        bool ChargerFonction(string idFonction);

        void InvaliderDonnees();
    }
}
