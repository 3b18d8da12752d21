using System;
using System.Data;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;
using LanlavikGC.GestionCom.Entities;
using LanlavikGC.GestionCom.Contracts;
using LanlavikGC.Common.Contracts;
using LanlavikGC.Common.Entities;
using Lanlavik.GC.Common.Entities;
using LanlavikGC.Cuverie.Entities;
using LanlavikGC.GestionCom.Contracts.Services;
using Lanlavik.GC.Common.UI.UserControls.Help;
using Lanlavik.GC.ComptaMat.Entities;
using Lanlavik.GC.ComptaMat.Rules;

namespace Lanlavik.GC.ComptaMat.Declarations.ImpressionDRM
{
    /// <summary>
    /// View over one shipping mode offered when printing the declaration. Its Id is a string here,
    /// while the history entries use a Guid, so the two identifiers are not interchangeable.
    /// </summary>
    public class ImpressionDRMUIModeCircuView : EntityViewBase<ImpressionDRMUIModeCircu>
    {
        #region Property descriptions

        /// <summary>
        /// Expression donnant accès à la vue en tant qu'instance du type entité
        /// </summary>
        public static readonly EntityInstanceProperty<ImpressionDRMUIModeCircu, ImpressionDRMUIModeCircuView> ImpressionDRMUIModeCircuViewInstance =
            new EntityInstanceProperty<ImpressionDRMUIModeCircu, ImpressionDRMUIModeCircuView>();

        /// <summary>
        /// Description valeur "Id" de la vue 
        /// </summary>
        public static readonly EntityValueProperty<ImpressionDRMUIModeCircu, ImpressionDRMUIModeCircuView, string> IdProperty =
            new EntityValueProperty<ImpressionDRMUIModeCircu, ImpressionDRMUIModeCircuView, string>("Id");

        /// <summary>
        /// Description valeur "Libelle" de la vue 
        /// </summary>
        public static readonly EntityValueProperty<ImpressionDRMUIModeCircu, ImpressionDRMUIModeCircuView, string> LibelleProperty =
            new EntityValueProperty<ImpressionDRMUIModeCircu, ImpressionDRMUIModeCircuView, string>("Libelle");

        #endregion

        #region Properties
        /// <summary>
        /// Propriété 'Id' de la vue ImpressionDRMUIModeCircu.
        /// </summary>
        public string Id
        {
            get
            {
                // Each accessor reads through a static property description whose name string
                // ("Id", "Libelle", ...) must match the wrapped entity's member. Renaming the C#
                // property alone leaves that string unchanged, while renaming the string alone
                // breaks the link.
                return this.GetValue<string>(IdProperty);
            }
            set
            {
                // Writes go through SetValue with the same description as the getter, so the
                // getter and setter always address the same entity member.
                this.SetValue(IdProperty, value);
            }
        }

        /// <summary>
        /// Propriété 'Libelle' de la vue ImpressionDRMUIModeCircu.
        /// </summary>
        public string Libelle
        {
            get
            {
                // Label shown for the shipping mode. The Id, not this text, identifies the mode.
                return this.GetValue<string>(LibelleProperty);
            }
            set
            {
                this.SetValue(LibelleProperty, value);
            }
        }

        #endregion
    }

    /// <summary>
    /// View over one print-history entry of the monthly declaration. The "Edit..." flags record
    /// which statements or lists were produced, and the "Archive..." strings record where each one
    /// was archived. The pairs are Balance, ListeDAADSA, DAI and ANIVIN. EditRegistreES and
    /// EnvoiDematDRM have no archive string in this view. The Spanish registers sit in a separate
    /// child view rather than in flat members.
    /// </summary>
    public class ImpressionDRMUIEditionHistoView : EntityViewBase<ImpressionDRMUIEditionHisto>
    {
        #region Property descriptions

        /// <summary>
        /// Expression donnant accès à la vue en tant qu'instance du type entité
        /// </summary>
        public static readonly EntityInstanceProperty<ImpressionDRMUIEditionHisto, ImpressionDRMUIEditionHistoView> ImpressionDRMUIEditionHistoViewInstance =
            new EntityInstanceProperty<ImpressionDRMUIEditionHisto, ImpressionDRMUIEditionHistoView>();

        /// <summary>
        /// Description valeur "Id" de la vue 
        /// </summary>
        public static readonly EntityValueProperty<ImpressionDRMUIEditionHisto, ImpressionDRMUIEditionHistoView, Guid> IdProperty =
            new EntityValueProperty<ImpressionDRMUIEditionHisto, ImpressionDRMUIEditionHistoView, Guid>("Id");

        /// <summary>
        /// Description valeur "Dt" de la vue 
        /// </summary>
        public static readonly EntityValueProperty<ImpressionDRMUIEditionHisto, ImpressionDRMUIEditionHistoView, DateTime> DtProperty =
            new EntityValueProperty<ImpressionDRMUIEditionHisto, ImpressionDRMUIEditionHistoView, DateTime>("Dt");

        /// <summary>
        /// Description valeur "Commentaire" de la vue 
        /// </summary>
        public static readonly EntityValueProperty<ImpressionDRMUIEditionHisto, ImpressionDRMUIEditionHistoView, string> CommentaireProperty =
            new EntityValueProperty<ImpressionDRMUIEditionHisto, ImpressionDRMUIEditionHistoView, string>("Commentaire");

        /// <summary>
        /// Description valeur "Mois" de la vue 
        /// </summary>
        public static readonly EntityValueProperty<ImpressionDRMUIEditionHisto, ImpressionDRMUIEditionHistoView, DateTime> MoisProperty =
            new EntityValueProperty<ImpressionDRMUIEditionHisto, ImpressionDRMUIEditionHistoView, DateTime>("Mois");

        /// <summary>
        /// Description valeur "EditBalance" de la vue 
        /// </summary>
        public static readonly EntityValueProperty<ImpressionDRMUIEditionHisto, ImpressionDRMUIEditionHistoView, bool> EditBalanceProperty =
            new EntityValueProperty<ImpressionDRMUIEditionHisto, ImpressionDRMUIEditionHistoView, bool>("EditBalance");

        /// <summary>
        /// Description valeur "EditRegistreES" de la vue 
        /// </summary>
        public static readonly EntityValueProperty<ImpressionDRMUIEditionHisto, ImpressionDRMUIEditionHistoView, bool> EditRegistreESProperty =
            new EntityValueProperty<ImpressionDRMUIEditionHisto, ImpressionDRMUIEditionHistoView, bool>("EditRegistreES");

        /// <summary>
        /// Description valeur "EditListeDAADSA" de la vue 
        /// </summary>
        public static readonly EntityValueProperty<ImpressionDRMUIEditionHisto, ImpressionDRMUIEditionHistoView, bool> EditListeDAADSAProperty =
            new EntityValueProperty<ImpressionDRMUIEditionHisto, ImpressionDRMUIEditionHistoView, bool>("EditListeDAADSA");

        /// <summary>
        /// Description valeur "ArchiveBalance" de la vue 
        /// </summary>
        public static readonly EntityValueProperty<ImpressionDRMUIEditionHisto, ImpressionDRMUIEditionHistoView, string> ArchiveBalanceProperty =
            new EntityValueProperty<ImpressionDRMUIEditionHisto, ImpressionDRMUIEditionHistoView, string>("ArchiveBalance");

        /// <summary>
        /// Description valeur "ArchiveListeDAADSA" de la vue 
        /// </summary>
        public static readonly EntityValueProperty<ImpressionDRMUIEditionHisto, ImpressionDRMUIEditionHistoView, string> ArchiveListeDAADSAProperty =
            new EntityValueProperty<ImpressionDRMUIEditionHisto, ImpressionDRMUIEditionHistoView, string>("ArchiveListeDAADSA");

        /// <summary>
        /// Description valeur "EditDAI" de la vue 
        /// </summary>
        public static readonly EntityValueProperty<ImpressionDRMUIEditionHisto, ImpressionDRMUIEditionHistoView, bool> EditDAIProperty =
            new EntityValueProperty<ImpressionDRMUIEditionHisto, ImpressionDRMUIEditionHistoView, bool>("EditDAI");

        /// <summary>
        /// Description valeur "ArchiveDAI" de la vue 
        /// </summary>
        public static readonly EntityValueProperty<ImpressionDRMUIEditionHisto, ImpressionDRMUIEditionHistoView, string> ArchiveDAIProperty =
            new EntityValueProperty<ImpressionDRMUIEditionHisto, ImpressionDRMUIEditionHistoView, string>("ArchiveDAI");

        /// <summary>
        /// Description valeur "EditANIVIN" de la vue 
        /// </summary>
        public static readonly EntityValueProperty<ImpressionDRMUIEditionHisto, ImpressionDRMUIEditionHistoView, bool> EditANIVINProperty =
            new EntityValueProperty<ImpressionDRMUIEditionHisto, ImpressionDRMUIEditionHistoView, bool>("EditANIVIN");

        /// <summary>
        /// Description valeur "EnvoiDematDRM" de la vue 
        /// </summary>
        public static readonly EntityValueProperty<ImpressionDRMUIEditionHisto, ImpressionDRMUIEditionHistoView, bool> EnvoiDematDRMProperty =
            new EntityValueProperty<ImpressionDRMUIEditionHisto, ImpressionDRMUIEditionHistoView, bool>("EnvoiDematDRM");

        /// <summary>
        /// Description valeur "ArchiveANIVIN" de la vue 
        /// </summary>
        public static readonly EntityValueProperty<ImpressionDRMUIEditionHisto, ImpressionDRMUIEditionHistoView, string> ArchiveANIVINProperty =
            new EntityValueProperty<ImpressionDRMUIEditionHisto, ImpressionDRMUIEditionHistoView, string>("ArchiveANIVIN");

        /// <summary>
        /// Description valeur "RegistreEspagne" de la vue 
        /// </summary>
        public static readonly EntityReferenceProperty<ImpressionDRMUIEditionHisto, ImpressionDRMUIEditionHistoView, ImpressionDRMUIEditionHistoEsp, ImpressionDRMUIEditionHistoEspView> ImpressionDRMUIEditionHistoEspProperty =
            new EntityReferenceProperty<ImpressionDRMUIEditionHisto, ImpressionDRMUIEditionHistoView, ImpressionDRMUIEditionHistoEsp, ImpressionDRMUIEditionHistoEspView>("RegistreEspagne");

        #endregion

        #region Properties
        /// <summary>
        /// Propriété 'Id' de la vue ImpressionDRMUIEditionHisto.
        /// </summary>
        public Guid Id
        {
            get
            {
                // The Id is a Guid, unlike the string Id of ImpressionDRMUIModeCircuView. Bindings
                // or lookups that mix the two views must not assume one key type.
                return this.GetValue<Guid>(IdProperty);
            }
            set
            {
                this.SetValue(IdProperty, value);
            }
        }

        /// <summary>
        /// Propriété 'Dt' de la vue ImpressionDRMUIEditionHisto.
        /// </summary>
        public DateTime Dt
        {
            get
            {
                // Print timestamp of this history entry, distinct from the declared month held in
                // Mois.
                return this.GetValue<DateTime>(DtProperty);
            }
            set
            {
                this.SetValue(DtProperty, value);
            }
        }

        /// <summary>
        /// Propriété 'Commentaire' de la vue ImpressionDRMUIEditionHisto.
        /// </summary>
        public string Commentaire
        {
            get
            {
                // Free-text comment entered for this printing. It is stored as given through
                // SetValue; no trimming or length rule is applied in this view.
                return this.GetValue<string>(CommentaireProperty);
            }
            set
            {
                this.SetValue(CommentaireProperty, value);
            }
        }

        /// <summary>
        /// Propriété 'Mois' de la vue ImpressionDRMUIEditionHisto.
        /// </summary>
        public DateTime Mois
        {
            get
            {
                // Mois and Dt are both DateTime but hold different things: Mois is the declared
                // month and Dt is when the printing was done. Do not sort or filter history by one
                // when the other is meant.
                return this.GetValue<DateTime>(MoisProperty);
            }
            set
            {
                this.SetValue(MoisProperty, value);
            }
        }

        /// <summary>
        /// Propriété 'EditBalance' de la vue ImpressionDRMUIEditionHisto.
        /// </summary>
        public bool EditBalance
        {
            get
            {
                return this.GetValue<bool>(EditBalanceProperty);
            }
            set
            {
                this.SetValue(EditBalanceProperty, value);
            }
        }

        /// <summary>
        /// Propriété 'EditRegistreES' de la vue ImpressionDRMUIEditionHisto.
        /// </summary>
        public bool EditRegistreES
        {
            get
            {
                // EditRegistreES has no archive string in this view. The Spanish input/output
                // register has its own flag and archive pair, EstRegistreES and ArchiveRegistreES,
                // in RegistreEspagne. The two are separate values.
                return this.GetValue<bool>(EditRegistreESProperty);
            }
            set
            {
                this.SetValue(EditRegistreESProperty, value);
            }
        }

        /// <summary>
        /// Propriété 'EditListeDAADSA' de la vue ImpressionDRMUIEditionHisto.
        /// </summary>
        public bool EditListeDAADSA
        {
            get
            {
                return this.GetValue<bool>(EditListeDAADSAProperty);
            }
            set
            {
                this.SetValue(EditListeDAADSAProperty, value);
            }
        }

        /// <summary>
        /// Propriété 'ArchiveBalance' de la vue ImpressionDRMUIEditionHisto.
        /// </summary>
        public string ArchiveBalance
        {
            get
            {
                // Archive location for the balance produced when EditBalance is set. The two
                // values describe the same document and should be updated together.
                return this.GetValue<string>(ArchiveBalanceProperty);
            }
            set
            {
                this.SetValue(ArchiveBalanceProperty, value);
            }
        }

        /// <summary>
        /// Propriété 'ArchiveListeDAADSA' de la vue ImpressionDRMUIEditionHisto.
        /// </summary>
        public string ArchiveListeDAADSA
        {
            get
            {
                // Archive location for the list produced when EditListeDAADSA is set.
                return this.GetValue<string>(ArchiveListeDAADSAProperty);
            }
            set
            {
                this.SetValue(ArchiveListeDAADSAProperty, value);
            }
        }

        /// <summary>
        /// Propriété 'EditDAI' de la vue ImpressionDRMUIEditionHisto.
        /// </summary>
        public bool EditDAI
        {
            get
            {
                return this.GetValue<bool>(EditDAIProperty);
            }
            set
            {
                this.SetValue(EditDAIProperty, value);
            }
        }

        /// <summary>
        /// Propriété 'ArchiveDAI' de la vue ImpressionDRMUIEditionHisto.
        /// </summary>
        public string ArchiveDAI
        {
            get
            {
                // Archive location for the document produced when EditDAI is set.
                return this.GetValue<string>(ArchiveDAIProperty);
            }
            set
            {
                this.SetValue(ArchiveDAIProperty, value);
            }
        }

        /// <summary>
        /// Propriété 'EditANIVIN' de la vue ImpressionDRMUIEditionHisto.
        /// </summary>
        public bool EditANIVIN
        {
            get
            {
                return this.GetValue<bool>(EditANIVINProperty);
            }
            set
            {
                this.SetValue(EditANIVINProperty, value);
            }
        }

        /// <summary>
        /// Propriété 'EnvoiDematDRM' de la vue ImpressionDRMUIEditionHisto.
        /// </summary>
        public bool EnvoiDematDRM
        {
            get
            {
                // Records electronic sending of the declaration rather than a printed document.
                // Unlike the Edit... flags, it has no Archive... counterpart in this view.
                return this.GetValue<bool>(EnvoiDematDRMProperty);
            }
            set
            {
                this.SetValue(EnvoiDematDRMProperty, value);
            }
        }

        /// <summary>
        /// Propriété 'ArchiveANIVIN' de la vue ImpressionDRMUIEditionHisto.
        /// </summary>
        public string ArchiveANIVIN
        {
            get
            {
                // Archive location for the document produced when EditANIVIN is set.
                return this.GetValue<string>(ArchiveANIVINProperty);
            }
            set
            {
                this.SetValue(ArchiveANIVINProperty, value);
            }
        }

        /// <summary>
        /// Propriété 'RegistreEspagne' de la vue ImpressionDRMUIEditionHisto.
        /// </summary>
        public ImpressionDRMUIEditionHistoEspView RegistreEspagne
        {
            // Read-only by design: this view exposes the Spanish register block through the
            // reference property named "RegistreEspagne", so the history view has no setter here.
            // Its static field is called ImpressionDRMUIEditionHistoEspProperty, not
            // RegistreEspagneProperty. Search by the string "RegistreEspagne" when tracing
            // bindings or renaming.
            get { return this.GetValue<ImpressionDRMUIEditionHistoEspView>(ImpressionDRMUIEditionHistoEspProperty); }
        }

        #endregion
    }

    /// <summary>
    /// View over the Spanish-register part of one print-history entry. It is reached from
    /// ImpressionDRMUIEditionHistoView.RegistreEspagne. The members come in pairs: an "Est..." flag
    /// says whether that register was produced, and the matching "Archive..." string says where it
    /// was archived. Keep the two members of a pair together when adding or removing a register, so
    /// each flag still has its archive value.
    /// </summary>
    public class ImpressionDRMUIEditionHistoEspView : EntityViewBase<ImpressionDRMUIEditionHistoEsp>
    {
        #region Property descriptions

        /// <summary>
        /// Expression donnant accès à la vue en tant qu'instance du type entité
        /// </summary>
        public static readonly EntityInstanceProperty<ImpressionDRMUIEditionHistoEsp, ImpressionDRMUIEditionHistoEspView> ImpressionDRMUIEditionHistoEspViewInstance =
            new EntityInstanceProperty<ImpressionDRMUIEditionHistoEsp, ImpressionDRMUIEditionHistoEspView>();

        /// <summary>
        /// Description valeur "EstRegistreMatierePremiere" de la vue 
        /// </summary>
        public static readonly EntityValueProperty<ImpressionDRMUIEditionHistoEsp, ImpressionDRMUIEditionHistoEspView, bool> EstRegistreMatierePremiereProperty =
            new EntityValueProperty<ImpressionDRMUIEditionHistoEsp, ImpressionDRMUIEditionHistoEspView, bool>("EstRegistreMatierePremiere");

        /// <summary>
        /// Description valeur "ArchiveRegistreMatierePremiere" de la vue 
        /// </summary>
        public static readonly EntityValueProperty<ImpressionDRMUIEditionHistoEsp, ImpressionDRMUIEditionHistoEspView, string> ArchiveRegistreMatierePremiereProperty =
            new EntityValueProperty<ImpressionDRMUIEditionHistoEsp, ImpressionDRMUIEditionHistoEspView, string>("ArchiveRegistreMatierePremiere");

        /// <summary>
        /// Description valeur "EstRegistreElaboration" de la vue 
        /// </summary>
        public static readonly EntityValueProperty<ImpressionDRMUIEditionHistoEsp, ImpressionDRMUIEditionHistoEspView, bool> EstRegistreElaborationProperty =
            new EntityValueProperty<ImpressionDRMUIEditionHistoEsp, ImpressionDRMUIEditionHistoEspView, bool>("EstRegistreElaboration");

        /// <summary>
        /// Description valeur "ArchiveRegistreElaboration" de la vue 
        /// </summary>
        public static readonly EntityValueProperty<ImpressionDRMUIEditionHistoEsp, ImpressionDRMUIEditionHistoEspView, string> ArchiveRegistreElaborationProperty =
            new EntityValueProperty<ImpressionDRMUIEditionHistoEsp, ImpressionDRMUIEditionHistoEspView, string>("ArchiveRegistreElaboration");

        /// <summary>
        /// Description valeur "EstRegistreProduitFini" de la vue 
        /// </summary>
        public static readonly EntityValueProperty<ImpressionDRMUIEditionHistoEsp, ImpressionDRMUIEditionHistoEspView, bool> EstRegistreProduitFiniProperty =
            new EntityValueProperty<ImpressionDRMUIEditionHistoEsp, ImpressionDRMUIEditionHistoEspView, bool>("EstRegistreProduitFini");

        /// <summary>
        /// Description valeur "ArchiveRegistreProduitFini" de la vue 
        /// </summary>
        public static readonly EntityValueProperty<ImpressionDRMUIEditionHistoEsp, ImpressionDRMUIEditionHistoEspView, string> ArchiveRegistreProduitFiniProperty =
            new EntityValueProperty<ImpressionDRMUIEditionHistoEsp, ImpressionDRMUIEditionHistoEspView, string>("ArchiveRegistreProduitFini");

        /// <summary>
        /// Description valeur "EstRegistreMiseEnBouteille" de la vue 
        /// </summary>
        public static readonly EntityValueProperty<ImpressionDRMUIEditionHistoEsp, ImpressionDRMUIEditionHistoEspView, bool> EstRegistreMiseEnBouteilleProperty =
            new EntityValueProperty<ImpressionDRMUIEditionHistoEsp, ImpressionDRMUIEditionHistoEspView, bool>("EstRegistreMiseEnBouteille");

        /// <summary>
        /// Description valeur "ArchiveRegistreMiseEnBouteille" de la vue 
        /// </summary>
        public static readonly EntityValueProperty<ImpressionDRMUIEditionHistoEsp, ImpressionDRMUIEditionHistoEspView, string> ArchiveRegistreMiseEnBouteilleProperty =
            new EntityValueProperty<ImpressionDRMUIEditionHistoEsp, ImpressionDRMUIEditionHistoEspView, string>("ArchiveRegistreMiseEnBouteille");

        /// <summary>
        /// Description valeur "EstRegistrePratOenologique" de la vue 
        /// </summary>
        public static readonly EntityValueProperty<ImpressionDRMUIEditionHistoEsp, ImpressionDRMUIEditionHistoEspView, bool> EstRegistrePratOenologiqueProperty =
            new EntityValueProperty<ImpressionDRMUIEditionHistoEsp, ImpressionDRMUIEditionHistoEspView, bool>("EstRegistrePratOenologique");

        /// <summary>
        /// Description valeur "ArchiveRegistrePratOenologique" de la vue 
        /// </summary>
        public static readonly EntityValueProperty<ImpressionDRMUIEditionHistoEsp, ImpressionDRMUIEditionHistoEspView, string> ArchiveRegistrePratOenologiqueProperty =
            new EntityValueProperty<ImpressionDRMUIEditionHistoEsp, ImpressionDRMUIEditionHistoEspView, string>("ArchiveRegistrePratOenologique");

        /// <summary>
        /// Description valeur "EstRegistreES" de la vue 
        /// </summary>
        public static readonly EntityValueProperty<ImpressionDRMUIEditionHistoEsp, ImpressionDRMUIEditionHistoEspView, bool> EstRegistreESProperty =
            new EntityValueProperty<ImpressionDRMUIEditionHistoEsp, ImpressionDRMUIEditionHistoEspView, bool>("EstRegistreES");

        /// <summary>
        /// Description valeur "ArchiveRegistreES" de la vue 
        /// </summary>
        public static readonly EntityValueProperty<ImpressionDRMUIEditionHistoEsp, ImpressionDRMUIEditionHistoEspView, string> ArchiveRegistreESProperty =
            new EntityValueProperty<ImpressionDRMUIEditionHistoEsp, ImpressionDRMUIEditionHistoEspView, string>("ArchiveRegistreES");

        #endregion

        #region Properties
        /// <summary>
        /// Propriété 'EstRegistreMatierePremiere' de la vue ImpressionDRMUIEditionHistoEsp.
        /// </summary>
        public bool EstRegistreMatierePremiere
        {
            get
            {
                return this.GetValue<bool>(EstRegistreMatierePremiereProperty);
            }
            set
            {
                this.SetValue(EstRegistreMatierePremiereProperty, value);
            }
        }

        /// <summary>
        /// Propriété 'ArchiveRegistreMatierePremiere' de la vue ImpressionDRMUIEditionHistoEsp.
        /// </summary>
        public string ArchiveRegistreMatierePremiere
        {
            get
            {
                // Archive location paired with EstRegistreMatierePremiere.
                return this.GetValue<string>(ArchiveRegistreMatierePremiereProperty);
            }
            set
            {
                this.SetValue(ArchiveRegistreMatierePremiereProperty, value);
            }
        }

        /// <summary>
        /// Propriété 'EstRegistreElaboration' de la vue ImpressionDRMUIEditionHistoEsp.
        /// </summary>
        public bool EstRegistreElaboration
        {
            get
            {
                return this.GetValue<bool>(EstRegistreElaborationProperty);
            }
            set
            {
                this.SetValue(EstRegistreElaborationProperty, value);
            }
        }

        /// <summary>
        /// Propriété 'ArchiveRegistreElaboration' de la vue ImpressionDRMUIEditionHistoEsp.
        /// </summary>
        public string ArchiveRegistreElaboration
        {
            get
            {
                // Archive location paired with EstRegistreElaboration.
                return this.GetValue<string>(ArchiveRegistreElaborationProperty);
            }
            set
            {
                this.SetValue(ArchiveRegistreElaborationProperty, value);
            }
        }

        /// <summary>
        /// Propriété 'EstRegistreProduitFini' de la vue ImpressionDRMUIEditionHistoEsp.
        /// </summary>
        public bool EstRegistreProduitFini
        {
            get
            {
                return this.GetValue<bool>(EstRegistreProduitFiniProperty);
            }
            set
            {
                this.SetValue(EstRegistreProduitFiniProperty, value);
            }
        }

        /// <summary>
        /// Propriété 'ArchiveRegistreProduitFini' de la vue ImpressionDRMUIEditionHistoEsp.
        /// </summary>
        public string ArchiveRegistreProduitFini
        {
            get
            {
                // Archive location paired with EstRegistreProduitFini.
                return this.GetValue<string>(ArchiveRegistreProduitFiniProperty);
            }
            set
            {
                this.SetValue(ArchiveRegistreProduitFiniProperty, value);
            }
        }

        /// <summary>
        /// Propriété 'EstRegistreMiseEnBouteille' de la vue ImpressionDRMUIEditionHistoEsp.
        /// </summary>
        public bool EstRegistreMiseEnBouteille
        {
            get
            {
                return this.GetValue<bool>(EstRegistreMiseEnBouteilleProperty);
            }
            set
            {
                this.SetValue(EstRegistreMiseEnBouteilleProperty, value);
            }
        }

        /// <summary>
        /// Propriété 'ArchiveRegistreMiseEnBouteille' de la vue ImpressionDRMUIEditionHistoEsp.
        /// </summary>
        public string ArchiveRegistreMiseEnBouteille
        {
            get
            {
                // Archive location paired with EstRegistreMiseEnBouteille.
                return this.GetValue<string>(ArchiveRegistreMiseEnBouteilleProperty);
            }
            set
            {
                this.SetValue(ArchiveRegistreMiseEnBouteilleProperty, value);
            }
        }

        /// <summary>
        /// Propriété 'EstRegistrePratOenologique' de la vue ImpressionDRMUIEditionHistoEsp.
        /// </summary>
        public bool EstRegistrePratOenologique
        {
            get
            {
                return this.GetValue<bool>(EstRegistrePratOenologiqueProperty);
            }
            set
            {
                this.SetValue(EstRegistrePratOenologiqueProperty, value);
            }
        }

        /// <summary>
        /// Propriété 'ArchiveRegistrePratOenologique' de la vue ImpressionDRMUIEditionHistoEsp.
        /// </summary>
        public string ArchiveRegistrePratOenologique
        {
            get
            {
                // Archive location paired with EstRegistrePratOenologique.
                return this.GetValue<string>(ArchiveRegistrePratOenologiqueProperty);
            }
            set
            {
                this.SetValue(ArchiveRegistrePratOenologiqueProperty, value);
            }
        }

        /// <summary>
        /// Propriété 'EstRegistreES' de la vue ImpressionDRMUIEditionHistoEsp.
        /// </summary>
        public bool EstRegistreES
        {
            get
            {
                // Mirrors EditRegistreES on the parent history view but is a separate stored
                // value. Setting one does not change the other.
                return this.GetValue<bool>(EstRegistreESProperty);
            }
            set
            {
                this.SetValue(EstRegistreESProperty, value);
            }
        }

        /// <summary>
        /// Propriété 'ArchiveRegistreES' de la vue ImpressionDRMUIEditionHistoEsp.
        /// </summary>
        public string ArchiveRegistreES
        {
            get
            {
                // Archive location paired with EstRegistreES.
                return this.GetValue<string>(ArchiveRegistreESProperty);
            }
            set
            {
                this.SetValue(ArchiveRegistreESProperty, value);
            }
        }

        #endregion
    }

}
