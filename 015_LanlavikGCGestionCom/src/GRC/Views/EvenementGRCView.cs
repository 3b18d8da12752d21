using System;
using System.Collections.Generic;
using System.Windows;
using Lanlavik.GC.GestionCom.Tiers;
using Lanlavik.Rights;
using Lanlavik.Windows;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;

namespace Lanlavik.GC.GestionCom.GRC.Views
{
    /// <summary>
    /// The view that the GRC events' views (appointment, task, other) share: the members of <see cref="EvenementGRC"/>,
    /// the edit right on the client or supplier, the company's visibility and the label of the kind of third party.
    /// </summary>
    public class EvenementGRCView<T> : EntityViewBase<T> where T : EvenementGRC
    {
        public static readonly EntityInstanceProperty<T, EvenementGRCView<T>> EvenementGRCViewInstance = new EntityInstanceProperty<T, EvenementGRCView<T>>();
        public static readonly EntityValueProperty<T, EvenementGRCView<T>, Guid> IdProperty = new EntityValueProperty<T, EvenementGRCView<T>, Guid>("Id");
        public static readonly EntityValueProperty<T, EvenementGRCView<T>, Guid> SocieteIdProperty = new EntityValueProperty<T, EvenementGRCView<T>, Guid>("SocieteId");
        public static readonly EntityListPrimitiveProperty<T, EvenementGRCView<T>, Guid> ListeTiersIdProperty = new EntityListPrimitiveProperty<T, EvenementGRCView<T>, Guid>("ListeTiersId");
        public static readonly EntityValueProperty<T, EvenementGRCView<T>, Guid?> ActionComPeriodeIdProperty = new EntityValueProperty<T, EvenementGRCView<T>, Guid?>("ActionComPeriodeId");
        public static readonly EntityValueProperty<T, EvenementGRCView<T>, string> ObjetProperty = new EntityValueProperty<T, EvenementGRCView<T>, string>("Objet");
        public static readonly EntityValueProperty<T, EvenementGRCView<T>, string> LibelleProperty = new EntityValueProperty<T, EvenementGRCView<T>, string>("Libelle");
        public static readonly EntityValueProperty<T, EvenementGRCView<T>, Guid?> CategorieIdProperty = new EntityValueProperty<T, EvenementGRCView<T>, Guid?>("CategorieId");
        public static readonly EntityListPrimitiveProperty<T, EvenementGRCView<T>, Guid> ListeCollaborateurIdProperty = new EntityListPrimitiveProperty<T, EvenementGRCView<T>, Guid>("ListeCollaborateurId");
        public static readonly EntityListPrimitiveProperty<T, EvenementGRCView<T>, Guid> ListeContactCliFourIdProperty = new EntityListPrimitiveProperty<T, EvenementGRCView<T>, Guid>("ListeContactCliFourId");
        public static readonly EntityListPrimitiveProperty<T, EvenementGRCView<T>, Guid> ListePieceJointeIdProperty = new EntityListPrimitiveProperty<T, EvenementGRCView<T>, Guid>("ListePieceJointeId");
        public static readonly EntityValueProperty<T, EvenementGRCView<T>, TypeTiersEnum> TypeTiersProperty = new EntityValueProperty<T, EvenementGRCView<T>, TypeTiersEnum>("TypeTiers");
        public static readonly EntityValueProperty<T, EvenementGRCView<T>, string> EtatSynchroIdProperty = new EntityValueProperty<T, EvenementGRCView<T>, string>("EtatSynchroId");

        /// <summary>Kept on the view: whether the user may change the client or supplier of the event.</summary>
        public static readonly ViewValueProperty<T, EvenementGRCView<T>, RightType> DroitModificationCliFourProperty = new ViewValueProperty<T, EvenementGRCView<T>, RightType>("DroitModificationCliFour");

        /// <summary>Kept on the view: whether the company field shows (only where the dossier has several).</summary>
        public static readonly ViewValueProperty<T, EvenementGRCView<T>, Visibility> VisibiliteSocieteProperty = new ViewValueProperty<T, EvenementGRCView<T>, Visibility>("VisibiliteSociete");

        public Guid Id { get { return GetValue(IdProperty); } set { SetValue(IdProperty, value); } }
        public Guid SocieteId { get { return GetValue(SocieteIdProperty); } set { SetValue(SocieteIdProperty, value); } }
        public IList<Guid> ListeTiersId { get { return GetValue(ListeTiersIdProperty); } }
        public Guid? ActionComPeriodeId { get { return GetValue(ActionComPeriodeIdProperty); } set { SetValue(ActionComPeriodeIdProperty, value); } }
        public string Objet { get { return GetValue(ObjetProperty); } set { SetValue(ObjetProperty, value); } }
        public string Libelle { get { return GetValue(LibelleProperty); } set { SetValue(LibelleProperty, value); } }
        public Guid? CategorieId { get { return GetValue(CategorieIdProperty); } set { SetValue(CategorieIdProperty, value); } }
        public IList<Guid> ListeCollaborateurId { get { return GetValue(ListeCollaborateurIdProperty); } }
        public IList<Guid> ListeContactCliFourId { get { return GetValue(ListeContactCliFourIdProperty); } }
        public IList<Guid> ListePieceJointeId { get { return GetValue(ListePieceJointeIdProperty); } }
        public string EtatSynchroId { get { return GetValue(EtatSynchroIdProperty); } set { SetValue(EtatSynchroIdProperty, value); } }

        public TypeTiersEnum TypeTiers { get { return GetValue(TypeTiersProperty); } set { SetValue(TypeTiersProperty, value); } }

        public RightType DroitModificationCliFour { get { return GetValue(DroitModificationCliFourProperty); } set { SetValue(DroitModificationCliFourProperty, value); } }
        public Visibility VisibiliteSociete { get { return GetValue(VisibiliteSocieteProperty); } set { SetValue(VisibiliteSocieteProperty, value); } }

        /// <summary>Opens the attachments window on the event's attachments and keeps those the user leaves when he accepts.</summary>
        public void AppelFenetrePieceJointe()
        {
            List<Guid> retour;
            if (UIFormProxy<SaisiePieceJointeFormProxy>.Instance.ShowDialogAvecPassageDeParametre(new List<Guid>(ListePieceJointeId), out retour) == Lanlavik.Windows.DialogResult.Ok)
            {
                ListePieceJointeId.Clear();
                foreach (Guid id in retour)
                {
                    ListePieceJointeId.Add(id);
                }
                OnPropertyChanged("ListePieceJointeId");
            }
        }

        /// <summary>"Client" or "Fournisseur", after the kind of third party of the event (the agenda's labels for the two kinds).</summary>
        [Lanlavik.Data.DependOn("TypeTiers")]
        public string IntituleCliFour
        {
            get
            {
                return Lanlavik.ApplicationResources.Instance.GetString(TypeTiers == TypeTiersEnum.Fournisseur
                    ? "GestionCom.GRC.Agenda.ChoixTypeTiersForm.Fournisseur"
                    : "GestionCom.GRC.Agenda.ChoixTypeTiersForm.Client");
            }
        }
    }
}
