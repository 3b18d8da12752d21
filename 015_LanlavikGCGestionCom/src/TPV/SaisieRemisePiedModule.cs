/*
 * Edits one RemiseUI for the discount window. SaisieDepuisTickets keeps the caller's ParamRemiseUI
 * and copies its amounts into the current entity. Each time the shared view validates, the rate,
 * the discount amount and the resulting amount are written back into that same object, which the
 * caller reads as the result.
 */
using System;
using Lanlavik.ComponentModel;
using Lanlavik.Data.BusinessRules;
using Lanlavik.Data.Caching;
using Lanlavik.GC.Common;
using Lanlavik.GC.GestionCom.Documents;
using Lanlavik.GC.GestionCom.TPV.SaisieRemisePied;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.DataInput;

namespace Lanlavik.GC.GestionCom.TPV {
    public class SaisieRemisePiedModule : UIItemModule<RemiseUI, RemiseUIView> {
        private ParamRemiseUI _remiseEnRetour;

        public SaisieRemisePiedModule() {
            // Runs in the constructor, before any SaisieDepuisTickets call writes into
            // CurrentEntity and CurrentItem.
            Manager.Add();

            // The handler is attached to the shared view instance, not to a per-module object.
            RemiseUIView.RemiseUIViewInstance.Validating += RemiseUIViewInstance_Validating;
        }

        private void RemiseUIViewInstance_Validating(
            object sender, 
            Lanlavik.Windows.Data.PropertyDescription.EntityInstancePropertyValidatingEventArgs<RemiseUI, 
            RemiseUIView> e) {
            RemiseEnRetour.PourcentageRemise = (double)CurrentItem.Taux.GetValueOrDefault();
            // Null values count as 0. For example, MontantSansRemise 100 and MontantRemise 15 give
            // a MontantTTC of 85.
            RemiseEnRetour.MontantTTC = CurrentItem.MontantSansRemise - CurrentItem.MontantRemise.GetValueOrDefault();
            RemiseEnRetour.MontantRemise = CurrentItem.MontantRemise.GetValueOrDefault();
        }

        /// <summary>
        /// Contient la remise à retourner
        /// </summary>
        public ParamRemiseUI RemiseEnRetour {
            get { return _remiseEnRetour; }
            set { _remiseEnRetour = value; }
        }

        /// <summary>
        ///     On récupère les valeurs de la classe paramètres
        /// </summary>
        /// <param name="remise"></param>
        public void SaisieDepuisTickets(ParamRemiseUI remise) {
            // The caller's object itself is kept, so the validation writes land in the parameter
            // the caller passed.
            RemiseEnRetour = remise;
            // variables en entrée
            CurrentEntity.Montant = RemiseEnRetour.MontantTTC;
            CurrentEntity.Taux = RemiseEnRetour.PourcentageRemise;
            CurrentEntity.MontantRemise = RemiseEnRetour.MontantRemise;
            // MontantSansRemise is the base that validation subtracts the discount from to get
            // MontantTTC.
            CurrentItem.MontantSansRemise = RemiseEnRetour.MontantSansRemise;
        }
    }
}
