/*
 * List module over CollaborateurGC entities that shows how many are users against a maximum and,
 * on save, removes user status from those unmarked. The constructor subscribes the load and save
 * handlers, then calls the manager's default load. LibelleVolumetrie counts items with
 * EstUtilisateur and formats that count with NombreMaximumUtilisateurs. Saving first checks every
 * unmarked collaborator against the domain root user and stops at the first match or lookup error.
 * Only when all pass does it clear each one's UtilisateurId and save it.
 */
using System;
using System.Linq;
using System.Windows;
using Lanlavik.Windows;
using Lanlavik.Windows.Core;
using Lanlavik.Windows.Controls.Validation;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Data;
using Lanlavik.Data.Query;
using Lanlavik.Data.Validation;
using Lanlavik.Progiciel.Security;
using Lanlavik.Client.Data.Information;
using Lanlavik.Progiciel.Data;
using Lanlavik.Progiciel.Data.Information;
using Lanlavik.Progiciel.Security.Data;
using Lanlavik.Progiciel.ServiceModel;
using Lanlavik.ServiceModel;
using Lanlavik.GC.GestionCom;
using Lanlavik.GC.Common;
using Lanlavik.GC.GestionCom.Tiers.SaisieCollaborateurs;

namespace Lanlavik.GC.GestionCom.Tiers
{
    public class GestionVolumetrieMaxUtilisateursModule : UIListModule<CollaborateurGC, CollaborateurGCView> {
        public int NombreMaximumUtilisateurs { get; set; }

        public bool ModificationObligatoire { get; set; }

        /// <summary>
        /// Libellé de la volumétrie courante des utilisateurs
        /// </summary>
        [DependOn("CurrentItems.CurrentItem.EstUtilisateur")]
        public string LibelleVolumetrie
        {
            get
            {
                // With 5 items of which 3 have EstUtilisateur true and a maximum of 4, the
                // resource is formatted with 3 and 4.
                int nombreUtilisateurs = this.CurrentItems != null ? this.CurrentItems.Count(c => c.EstUtilisateur) : 0;
                return ApplicationResources.Instance.GetString("GestionCom.Tiers.GestionVolumetrieMaxUtilisateursForm.LibelleVolumetrieCourante", nombreUtilisateurs, this.NombreMaximumUtilisateurs);
            }
        }

        public GestionVolumetrieMaxUtilisateursModule() {
            this.ModificationObligatoire = false;

            // Handlers are attached before the default load call, so a load raised by that call
            // reaches Manager_LoadExecuted.
            this.Manager.LoadExecuted += this.Manager_LoadExecuted;
            this.Manager.SaveExecuted += this.Manager_SaveExecuted;

            this.Manager.LoadExecutedDefault(this);
        }

        private void Manager_LoadExecuted(object sender, ExecutedEventArgs e)
        {
            BusinessResult<System.Collections.Generic.IEnumerable<CollaborateurGC>> Collaborateurs = ServiceProviderHelper<Lanlavik.GC.GestionCom.Tiers.ICollaborateurGCService>.Instance.ChargerCollaborateursUtilisateurs();

            if (this.CheckBusinessResult(Collaborateurs))
            {
                // The list is replaced only when the service result passes the check; on failure
                // the current entities stay as they were.
                this.CurrentEntities.LoadFrom(Collaborateurs.Value.ToList());
            }
        }

        private void Manager_SaveExecuted(object sender, ExecutedEventArgs e)
        {
            // A deferred query: each foreach below enumerates CurrentItems again rather than a
            // fixed copy.
            var utilisateurs = this.CurrentItems.Where(c => c.EstUtilisateur == false);

            foreach (CollaborateurGCView utilisateur in utilisateurs)
            {
                BusinessResult resultDomainApp;
                // The root-user lookup uses the current domain id and the collaborator code; a
                // failed lookup ends the whole save before any collaborator is changed.
                bool estAdministrateurDomaine = this.InstanceFor<Lanlavik.GC.Common.GCDomainsProvider>(Lanlavik.GC.Common.GCDomainsProvider.Description).IsUserRoot(ClientContext.Current.DomainId, utilisateur.Code, out resultDomainApp);
                if (!this.CheckBusinessResult(resultDomainApp))
                {
                    return;
                }
                
                if (estAdministrateurDomaine)
                {
                    this.CheckBusinessError(BusinessErrorKindsGestionCom.Collaborateur.AdministrateurDomaineNonSupprimible, BusinessErrorResGestionCom.Collaborateur.AdministrateurDomaineAvecCodeNonSupprimible, utilisateur.Code);
                    // Returning here blocks every change, including for collaborators already
                    // checked, so the check phase is all-or-nothing.
                    return;
                }
            }

            foreach (var utilisateur in utilisateurs)
            {
                // Clearing UtilisateurId removes the user link. Each save result is checked on its
                // own, and the loop goes on even after a failed save.
                utilisateur.Entity.UtilisateurId = null;
                this.CheckBusinessResult(ServiceProviderHelper<Lanlavik.GC.GestionCom.Tiers.ICollaborateurGCService>.Instance.SauverCollaborateurGC(utilisateur.Entity, false, true));
            }
        }
    }
}
