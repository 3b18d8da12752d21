/*
 * Saves the expedition being edited and keeps the navigation list in step with the saved result.
 * Sauver turns the current view into an Expedition entity and narrows the removed-document list to
 * documents the stored expedition really held. It then decides which identifier the save will use.
 * It builds per-document information lines, adds empty SSCC package identities where needed and
 * loads the removed documents. It hands all of this to the interop save, then writes the returned
 * number back and adds or updates the matching list row. The small members below give access to
 * the product provider and the expedition number, check the grouped print settings and look up a
 * document in the current view.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Media.Effects;
using Lanlavik.ComponentModel;
using Lanlavik.Data;
using Lanlavik.Data.PropertyDescription;
using Lanlavik.GC.Common;
using Lanlavik.GC.Entities;
using Lanlavik.GC.GestionCom.Documents;
using Lanlavik.GC.GestionCom.Documents.DocumentFilles;
using Lanlavik.GC.GestionCom.Edition;
using Lanlavik.GC.GestionCom.Expeditions.SaisieExpedition;
using Lanlavik.GC.GestionCom.Expeditions.SelectionExpedition;
using Lanlavik.GC.GestionCom.Interop;
using Lanlavik.GC.GestionCom.Parametres;
using Lanlavik.GC.GestionCom.Produits;
using Lanlavik.GC.GestionCom.Tiers;
using Lanlavik.GC.Labo.Articles;
using Lanlavik.GC.Labo.Articles.Interface;
using Lanlavik.GC.Paiement.CRM;
using Lanlavik.ServiceModel;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.ModelStructure;
using Lanlavik.Windows.Data.PropertyDescription;

namespace Lanlavik.GC.GestionCom.Expeditions
{
	/// <summary>
	/// Module US d'expédition
	/// </summary>
	public partial class SaisieExpeditionModule : UIItemModuleGC<ExpeditionUI, SaisieExpedition.ExpeditionUIView, ExpeditionListe, ExpeditionListeNavigationModule>,
		INotifySelectAllChanginOnColisage
	{
		#region Méthodes

		#region Enregistrement

        /// <summary>
        /// Permet d'enregsitrer l'expédition dans GC_SyntheseExp
        /// </summary>
        /// <param name="elementsSelectionnes">Permet de savoir si on ne veut enregistrer que les éléments sélectionnés, ou tous les éléments du grid</param>
        /// <param name="br">BusinessResult</param>
        public void Sauver(bool elementsSelectionnes, out BusinessResult br)
        {
            br = new BusinessResult();
            //copie de la vue en entité
            Expedition expedition = ExpeditionTransformation.ExpeditionUIViewVersExpedition(CurrentItem, elementsSelectionnes);

            // on ne garde que les documents supprimés qui faisaient réellement partie de l'expédition enregistrée
            if (ListeDocumentSupprime.Any())
            {
                // The stored expedition is loaded with only its document links, because that is
                // all the filtering below needs.
                bool chargementListeDocumentsSupprimesTropLourd;
                BusinessResult brChargement;
                Expedition expeditionOrigine = ServiceProviderHelper<IExpeditionService>.Instance.ChargerExpeditionParId(expedition.Id, new List<Guid>(), ExpeditionChargementEnum.DocumentsExpeditions, out chargementListeDocumentsSupprimesTropLourd, out brChargement);
                br.Merge(brChargement);
                List<Guid> listeDocumentsSupprimesExistants = new List<Guid>();
                // If the load fails or finds no stored expedition, nothing is kept, so the
                // removed-document list ends up empty.
                if (br.IsSuccess && expeditionOrigine != null)
                {
                    foreach (Guid idDocumentASuppr in ListeDocumentSupprime)
                    {
                        if (expeditionOrigine.DocumentsExpeditions != null
                            && expeditionOrigine.DocumentsExpeditions.Exists(docExpedOrg => GuidHelper.IsEqual(docExpedOrg.DocumentId, idDocumentASuppr)))
                        {
                            listeDocumentsSupprimesExistants.Add(idDocumentASuppr);
                        }
                    }
                }
                // The list is emptied and refilled rather than replaced, so the same instance
                // keeps its new contents; for example, removed {A, B} with only A stored becomes
                // {A}.
                ListeDocumentSupprime.Clear();
                ListeDocumentSupprime.AddRange(listeDocumentsSupprimesExistants);
            }

            bool estNouvelleExpedition = false;
            bool doitChangerIdentifiantExped = false;
            // In a merge, Nr.Value throws if the view has no number, since Nr is a nullable int;
            // the entity then takes the identifier of the expedition already stored under that
            // number.
            if (CurrentItem.EstFusionExpedition)
            {
                BusinessResult brExpedition;
                var expeditionBDD = ServiceProviderHelper<IExpeditionService>.Instance.ChargerParNumeroExpedition(CurrentItem.Nr.Value, out brExpedition);
                br.Merge(brExpedition);
                if (br.IsSuccess && expeditionBDD != null)
                {
                    ExpeditionTransformation.RemplacerIdentifiantExpedition(expedition, expeditionBDD.Id);
                }
            }
            else
            {
                bool chargementListeDocumentsExpedTropLourd;
                // Outside a merge, the expedition stored under the same identifier is reloaded to
                // check that it still has the same number.
                var expeditionBDD = ServiceProviderHelper<IExpeditionService>.Instance.ChargerExpeditionParId(expedition.Id, new List<Guid>(), ExpeditionChargementEnum.DocumentsExpeditions, out chargementListeDocumentsExpedTropLourd, out br);
                if (br.IsSuccess && expeditionBDD != null)
                {
                    // #48801, on n'a plus le bon numéro d'expédition, ce n'est plus la même expédition, il faut régénérer un identifiant
                    // ça ne devrait pas se produire, mais au cas où, on le fait quand même pour éviter (entre autre) une violation de contrainte d'unicité
                    if (expeditionBDD.Nr != expedition.Nr)
                    {
                        doitChangerIdentifiantExped = true;
                        // A fresh identifier is needed only if the stored expedition holds a
                        // document that the new one lacks. For example, stored {A, B} and new {A}
                        // gives a new Guid. Stored {A} and new {A, B} keeps the identifier, with
                        // doitChangerIdentifiantExped true and estNouvelleExpedition false.
                        foreach (DocumentExpedition docExped in expeditionBDD.DocumentsExpeditions)
                        {
                            if (!expedition.DocumentsExpeditions.Exists(d=>GuidHelper.IsEqual(d.DocumentId,docExped.DocumentId)))
                            {
                                estNouvelleExpedition = true;
                                break;
                            }
                        }

                        if (estNouvelleExpedition)
                        {
                            ExpeditionTransformation.RemplacerIdentifiantExpedition(expedition, Guid.NewGuid());
                        }
                    }
                }
            }
            
            // Information lines are built from CurrentEntity and stamped with the expedition date
            // of the entity built above.
            List<DocumentInformationExpedition> docInfoExped = ExpeditionTransformation.ExpeditionVersDocumentInformationExpedition(CurrentEntity, expedition.DtExpedition);

            // estNouvelleExpedition is set only when doitChangerIdentifiantExped is already true,
            // so this test comes down to not being a new expedition. Deletion markers are added
            // only when the identifier is kept.
            if (!doitChangerIdentifiantExped || !estNouvelleExpedition)
            {
                foreach (Guid docId in ListeDocumentSupprime)
                {
                    docInfoExped.Add(new DocumentInformationExpedition() { DocumentId = docId, EstSupprime = true });
                }
            }

            if (InfosDossierUIContext.DefaultContext.PossedeOptionCodeBarreEtiqSSCCActive)
            {
                foreach (Colisage col in expedition.Colisages)
                {
                    // Only packages with no identity yet are looked at, so packages that already
                    // have one are never given a second.
                    if (!col.ColisIdentites.Any())
                    {
                        // The document is loaded with its third-party data, because the client
                        // identifier comes from doc.DocumentTiers.
                        BusinessResult brDocument;
                        DocumentBase doc =
                            this.InstanceFor<DocumentUIService>(
                                (IObjectDescription<DocumentUIService>)DocumentUIService.DefaultDescription).DonnerDocumentBaseParId(col.DocumentId,
                                                                                                DocumentChargementEnum.
                                                                                                    Tiers, DocumentDetailChargementEnum.Toutes, out brDocument);

                        if (brDocument.IsSuccess && doc != null)
                        {
                            BusinessResult brClient;
                            // brDocument and brClient are not merged into br. A failed lookup just
                            // leaves the package without an identity instead of stopping the save.
                            ClientBase cli = this.InstanceFor<ClientBaseUIService>((IObjectDescription<ClientBaseUIService>)ClientBaseUIService.DefaultDescription).DonnerClientBaseParId(doc.DocumentTiers.TiersId, ClientChargementEnum.AdresseLivraison, out brClient);
                            if (cli != null)
                            {
                                // When the document and client qualify for SSCC, an empty identity
                                // is attached and _doitRafraichirPourSSCC records that the display
                                // must be refreshed.
                                if (SSCCRules.EstClientSSCC(doc, cli))
                                {
                                    col.ColisIdentites.Add(SSCCRules.DonnerColisIdentiteVide());
                                    _doitRafraichirPourSSCC = true; 
                                }
                            }

                        }
                    }
                }
            }

            // Each removed document is loaded in full with its expedition-addition details, and
            // the list goes to the save so their packages can be handled.
            List<DocumentBase> listeDocumentASupprimer = new List<DocumentBase>();
            //pour chaque document supprimé, on charge le doc en mode ajout de doc. afin de recente les colis
            foreach (Guid idDocumentASuppr in ListeDocumentSupprime)
            {
                BusinessResult brDocumentASuppr;
                listeDocumentASupprimer.Add(this.InstanceFor<DocumentUIService>((IObjectDescription<DocumentUIService>)DocumentUIService.DefaultDescription).DonnerDocumentBaseParId(idDocumentASuppr, DocumentChargementEnum.DetailsEtAjoutExpedition, DocumentDetailChargementEnum.Toutes, out brDocumentASuppr));
                br.Merge(brDocumentASuppr);
                // The first failed load stops the loop, and the failed result then blocks the save
                // below.
                if (!br.IsSuccess)
                {
                    break;
                }
            }

            if (br.IsSuccess)
            {
                BusinessResult br2;
                int nrExped = 0;
                // A merge always passes true as the new-expedition flag; otherwise the flag
                // computed above is passed.
                if (CurrentItem.EstFusionExpedition)
                {
                    nrExped = ExpeditionInteropServiceProxy.Instance.Sauver(expedition, docInfoExped, true
                                                                            , listeDocumentASupprimer
                                                                            , out br2);
                }
                else
                {
                    nrExped = ExpeditionInteropServiceProxy.Instance.Sauver(expedition, docInfoExped, estNouvelleExpedition
                                                                            , listeDocumentASupprimer
                                                                            , out br2);
                }
                br.Merge(br2);
                if (br.IsSuccess)
                {
                    // The number returned by the save is copied to the entity, to NrExped and to
                    // the view, the view through SetValueWithoutEdit rather than its ordinary
                    // setter.
                    expedition.Nr = nrExped;
                    NrExped = nrExped;
                    base.CurrentItem.SetValueWithoutEdit<SaisieExpedition.ExpeditionUIView, int?>(SaisieExpedition.ExpeditionUIView.NrProperty, nrExped);
                    // After a multi-pallet document addition, both flags are cleared so the next
                    // save follows the ordinary path.
                    if (CurrentItem.EstAjoutDocMultiPalette)
                    {
                        CurrentItem.EstFusionExpedition = false;
                        CurrentItem.EstAjoutDocMultiPalette = false;

                    }
                    // When the selected list row already shows this identifier, a non-zero number,
                    // the same document count and the same date, nothing changes.
                    if (Manager.EntiteSelectionnee != null
                        && GuidHelper.IsEqual(Manager.EntiteSelectionnee.Id, expedition.Id)
                    && Manager.EntiteSelectionnee.NrExpedition.HasValue
                        && Manager.EntiteSelectionnee.NrExpedition.Value != 0
                        && Manager.EntiteSelectionnee.NrExpedition == expedition.Nr
                        && Manager.EntiteSelectionnee.NbDocument == expedition.DocumentsExpeditions.Count
                        && Manager.EntiteSelectionnee.DtExpedition.IsEqualTo(expedition.DtExpedition))
                    {
                    }
                    else if (Manager.EntiteSelectionnee == null 
                             || !GuidHelper.IsEqual(expedition.Id, Manager.EntiteSelectionnee.Id))
                    {
                        Manager.AjouterElement(new ExpeditionListe()
                        {
                            DtExpedition = expedition.DtExpedition
                            ,
                            Id = expedition.Id
                            ,
                            NbDocument = expedition.DocumentsExpeditions.Count
                            ,
                            NrExpedition = expedition.Nr
                        });
                    }
                    else
                    {
                        // The selected row is deep-copied, updated with the new number, date and
                        // document count, and then passed to ModifierElement.
                        ExpeditionListe expeditionListeModifiee = CloneableManager.DeepCopy<ExpeditionListe>(Manager.EntiteSelectionnee);
                        expeditionListeModifiee.NrExpedition = expedition.Nr;
                        expeditionListeModifiee.DtExpedition = expedition.DtExpedition;
                        expeditionListeModifiee.NbDocument = expedition.DocumentsExpeditions.Count;
                        Manager.ModifierElement(expeditionListeModifiee);
                    }
                }
            }

            // Every path reaches this call, so the combined result goes to ThrowBusinessResult
            // whether or not the save ran.
            ThrowBusinessResult(br);
        }

        #endregion

        #endregion

		#region Services
		/// <summary>
		/// Gets the produit service.
		/// </summary>
		/// <value>The produit service.</value>
		public ProduitDataProvider ProduitDataProvider
		{
			get
			{
				// The provider is resolved again on each access through InstanceFor with the
				// default description of DataProviderGCBase.
				return this.InstanceFor<ProduitDataProvider>((IObjectDescription<ProduitDataProvider>)DataProviderGCBase<ProduitDataProvider, ProduitRequetesCache>.DefaultDescription);
			}
		}
		#endregion

		#region NrExped

        /// <summary>
        /// Contient le numero d expedition de l'expedition
        /// </summary>
        public int? NrExped
        {
            get
            {
                // The value is held in NrExpedProperty and is set by Sauver once a save succeeds.
                return base.GetValue<int?>(NrExpedProperty);
            }
            set
            {
                base.SetValue<int?>(NrExpedProperty, value);
            }
        }

        #endregion

        #region ExistingAuMoinsUneImpressionParametree

        private bool ExisteAuMoinsUneImpressionParametree
        {
            get
            {
                // Returns true when any one of the ten grouped print flags equals true, and false
                // otherwise, including when ParamExpedition is null.
                if (this.ParamExpedition != null)
                {
                    if (this.ParamExpedition.ImpBonTranspGrp == true
                        || this.ParamExpedition.ImpAvisExpGrp == true
                        || this.ParamExpedition.ImpBordExpGrp == true
                        || this.ParamExpedition.ImpCMRGrp == true
                        || this.ParamExpedition.ImpEtiquArtGrp == true
                        || this.ParamExpedition.ImpEtiquColGrp == true
                        || this.ParamExpedition.ImpEtiquPalGrp == true
                        || this.ParamExpedition.ImpPackLstGrp == true
                        || this.ParamExpedition.ImpPrepProdGrp == true
                        || this.ParamExpedition.ImpPropColGrp == true
                        )
                    {
                        return true;
                    }
                }
                return false;
            }
        }

		#endregion

        #region ExisteDocumentDansExpedition

        private bool ExisteDocumentDansExpedition(Guid documentId)
        {
            // A linear scan of the view's documents matched with GuidHelper.IsEqual; it returns
            // false when there is no current item or no document list.
            if ((CurrentItem != null)
                && CurrentItem.Documents != null)
            {
                foreach (SelectionDocumentIdView doc in CurrentItem.Documents)
                {
                    if (GuidHelper.IsEqual(doc.DocumentId, documentId))
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        #endregion
    }
}
