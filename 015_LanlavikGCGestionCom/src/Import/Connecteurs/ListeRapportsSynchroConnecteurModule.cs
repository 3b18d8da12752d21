/*
 * List module for synchronisation reports. InitialiserModule stores the given list in
 * ListeDonneesAGerer and loads it into the collection exposed by CurrentEntities.
 * RapportSynchronisation holds the screen that its form registers.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using Lanlavik.Windows.Data;
using Lanlavik.GC.GestionCom.Rules;

namespace Lanlavik.GC.GestionCom.Import.Connecteurs
{
    public class ListeRapportsSynchroConnecteurModule : UIListModule<RapportSynchroConnecteur>
    {
        /// <summary>
        /// Hides the inherited CurrentEntities and returns Data cast to
        /// ListeRapportsSynchroConnecteurCollection. The cast throws if Data is any other non-null
        /// type.
        /// </summary>
        public new ListeRapportsSynchroConnecteurCollection CurrentEntities
        {
            get { return (ListeRapportsSynchroConnecteurCollection)Data; }
        }

        public IList<RapportSynchroConnecteur> ListeDonneesAGerer { get; set; }

        public IRapportSynchronisation RapportSynchronisation { get; set; }

        public void InitialiserModule(List<RapportSynchroConnecteur> liste)
        {
            // Stores the caller's list reference itself, so later changes to that list show
            // through this property.
            ListeDonneesAGerer = liste;
            CurrentEntities.LoadFrom(liste);
        }
    }
}
