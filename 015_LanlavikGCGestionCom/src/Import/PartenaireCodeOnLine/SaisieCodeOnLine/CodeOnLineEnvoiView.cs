using System;
using System.CodeDom.Compiler;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Data;
	namespace Lanlavik.GC.GestionCom.Import.PartenaireCodeOnLine.SaisieCodeOnLine
{
	public class CodeOnLineEnvoiView
		:
		EntityViewBase<CodeOnLineEnvoi>
	{		
		public static readonly ViewValueProperty<CodeOnLineEnvoiView, bool> EstFiltreOuCorrespondandeModifieProperty =
			new ViewValueProperty<CodeOnLineEnvoiView, bool>("EstFiltreOuCorrespondandeModifie");
		[DependOn("NbProduitsEnvoiEchec")]
		public string TexteNbProduitsEnvoiEchec
		{
			get
			{
			    if (NbProduitsEnvoiEchec == - 1)
			    {
			        return Lanlavik.ApplicationResources.Instance.GetString("GestionCom.Import.PartenaireCodeOnLine.SaisieCodeOnLineForm.ErreurTechniqueConnexion");
			    }

			    return Lanlavik.ApplicationResources.Instance.GetString("GestionCom.Import.PartenaireCodeOnLine.SaisieCodeOnLineForm.NbProduitsEnvoiEchec", NbProduitsEnvoiEchec);
			}

		}

		[DependOn("NbProduitsEnvoiEchec")]
		public System.Windows.Visibility VisibiliteTexteNbProduitsEnvoiEchec
		{
			get
			{
                if(NbProduitsEnvoiEchec == 0)
				{
					return System.Windows.Visibility.Collapsed;
				}
				else
				{
					return System.Windows.Visibility.Visible;
				}
            }

        }

		[DependOn("NbProduitsEnvoiReussi")]
		public string TexteNbProduitsEnvoiReussi
		{
			get
			{
				return Lanlavik.ApplicationResources.Instance.GetString("GestionCom.Import.PartenaireCodeOnLine.SaisieCodeOnLineForm.NbProduitsEnvoiReussi", NbProduitsEnvoiReussi);
			}

		}

		[DependOn("NbProduitsEnvoiReussi")]
		public System.Windows.Visibility VisibiliteTexteNbProduitsEnvoiReussi
		{
			get
			{
                if(NbProduitsEnvoiReussi == 0)
				{
					return System.Windows.Visibility.Collapsed;
				}
				else
				{
					return System.Windows.Visibility.Visible;
				}
            }

        }

		[DependOn("NbProduitsEnvoiEchec")]
		[DependOn("NbProduitsEnvoiReussi")]
		public System.Windows.Visibility VisibiliteRapportEnvoi
		{
			get
			{
                if(NbProduitsEnvoiEchec == 0 && NbProduitsEnvoiReussi == 0)
				{
					return System.Windows.Visibility.Collapsed;
				}
				else
				{
					return System.Windows.Visibility.Visible;
				}
            }

        }

		[DependOn("NbProduitsEnvoiEchec")]
		[DependOn("NbProduitsEnvoiReussi")]
		[DependOn("EstFiltreOuCorrespondandeModifie")]
		public System.Windows.Visibility VisibiliteEnvoiNonActualise
		{
			get
			{
                if(EstFiltreOuCorrespondandeModifie && (NbProduitsEnvoiEchec != 0 || NbProduitsEnvoiReussi != 0))
				{
					return System.Windows.Visibility.Visible;
				}
				else
				{
					return System.Windows.Visibility.Collapsed;
				}
            }

		}

		public bool EstFiltreOuCorrespondandeModifie
		{ 
			get
			{
				return this.GetValue(EstFiltreOuCorrespondandeModifieProperty);
			}
			set
			{
				this.SetValue(EstFiltreOuCorrespondandeModifieProperty, value);
			}
		}

		[DependOn("HeureDernierEnvoi")]
		public System.Windows.Visibility VisibiliteHeureDernierEnvoi
		{						
			get
			{
                if(!HeureDernierEnvoi.HasValue)
				{
					return System.Windows.Visibility.Collapsed;
				}
				else
				{
					return System.Windows.Visibility.Visible;
				}
            }

        }

		[DependOn("HeureDernierEnvoi")]
		public string LibelleHeureDernierEnvoi
		{						
			get
			{
				if(HeureDernierEnvoi.HasValue)
				{
					return Lanlavik.ApplicationResources.Instance.GetString("GestionCom.Import.PartenaireCodeOnLine.SaisieCodeOnLineForm.HeureDernierEnvoiFmt", HeureDernierEnvoi.Value.ToShortTimeString());
				}
				else
				{
					return string.Empty;
				}
			}
		}

   		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public Guid IdFictif{ 
			get{ 
								return this.GetValue(CodeOnLineEnvoiView.IdFictifProperty);
								 }
			set{ 
								this.SetValue(CodeOnLineEnvoiView.IdFictifProperty, value);
								 }
		}
	
   		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public int? NbProduitsEnvoiEchec{ 
			get{ 
								return this.GetValue(CodeOnLineEnvoiView.NbProduitsEnvoiEchecProperty);
								 }
			set{ 
								this.SetValue(CodeOnLineEnvoiView.NbProduitsEnvoiEchecProperty, value);
								 }
		}
	
   		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public int? NbProduitsEnvoiReussi{ 
			get{ 
								return this.GetValue(CodeOnLineEnvoiView.NbProduitsEnvoiReussiProperty);
								 }
			set{ 
								this.SetValue(CodeOnLineEnvoiView.NbProduitsEnvoiReussiProperty, value);
								 }
		}
	
   		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public DateTime? HeureDernierEnvoi{ 
			get{ 
								return this.GetValue(CodeOnLineEnvoiView.HeureDernierEnvoiProperty);
								 }
			set{ 
								this.SetValue(CodeOnLineEnvoiView.HeureDernierEnvoiProperty, value);
								 }
		}
	
   		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public ListView<CodeOnLineRapportLigneMessageSynchroView> LignesRapport{ 
			get{ 
								return this.GetValue(CodeOnLineEnvoiView.LignesRapportProperty);
								 }
		}
	
		static CodeOnLineEnvoiView()
		{
			CodeOnLineEnvoiViewInstance = new EntityInstanceProperty<CodeOnLineEnvoi, CodeOnLineEnvoiView>();
			IdFictifProperty = new EntityValueProperty<CodeOnLineEnvoi, CodeOnLineEnvoiView, Guid> ("IdFictif");
			NbProduitsEnvoiEchecProperty = new EntityValueProperty<CodeOnLineEnvoi, CodeOnLineEnvoiView, int?> ("NbProduitsEnvoiEchec");
			NbProduitsEnvoiReussiProperty = new EntityValueProperty<CodeOnLineEnvoi, CodeOnLineEnvoiView, int?> ("NbProduitsEnvoiReussi");
			HeureDernierEnvoiProperty = new EntityValueProperty<CodeOnLineEnvoi, CodeOnLineEnvoiView, DateTime?> ("HeureDernierEnvoi");
			LignesRapportProperty = new EntityListProperty<CodeOnLineEnvoi, CodeOnLineEnvoiView, CodeOnLineRapportLigneMessageSynchro, CodeOnLineRapportLigneMessageSynchroView> ("LignesRapport");
		}
		
		public static readonly EntityInstanceProperty<CodeOnLineEnvoi, CodeOnLineEnvoiView> CodeOnLineEnvoiViewInstance;
		public static readonly EntityValueProperty<CodeOnLineEnvoi, CodeOnLineEnvoiView, Guid> IdFictifProperty;
		public static readonly EntityValueProperty<CodeOnLineEnvoi, CodeOnLineEnvoiView, int?> NbProduitsEnvoiEchecProperty;
		public static readonly EntityValueProperty<CodeOnLineEnvoi, CodeOnLineEnvoiView, int?> NbProduitsEnvoiReussiProperty;
		public static readonly EntityValueProperty<CodeOnLineEnvoi, CodeOnLineEnvoiView, DateTime?> HeureDernierEnvoiProperty;
		public static readonly EntityListProperty<CodeOnLineEnvoi, CodeOnLineEnvoiView, CodeOnLineRapportLigneMessageSynchro, CodeOnLineRapportLigneMessageSynchroView> LignesRapportProperty;
	}
}
