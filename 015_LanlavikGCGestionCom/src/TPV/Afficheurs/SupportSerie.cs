namespace Lanlavik.GC.GestionCom.TPV.Afficheurs
{
	using Lanlavik.Data;
	using System;
	using System.Collections.Generic;
	using System.IO;
	using System.IO.Ports;
	using System.Linq;
	using System.Resources;
	using System.Text;

	/// <summary>
	/// Support de communication de type serie.
	/// </summary>
	public class SupportSerie : SupportCommunicationBase
	{
		#region Constructeur

		/// <summary>
		/// Initialisation des données en fonction du nom du support de communication.
		/// </summary>
		/// <param name="nomPortCom">Nom du support de communication</param>
		public SupportSerie(string nomPortCom)
		{
			this.NomSupport = nomPortCom;
			// The SerialPort is created here but not opened; each send or read opens it on first
			// use.
			this.ConfigurerPortCom(this.NomSupport);
		}

		#endregion

		#region Proprietes

		/// <summary>
		/// Support de communication du périphérique.
		/// </summary>
		public SerialPort PortCom
		{
			set;
			get;
		}

		/// <summary>
		/// Nom du port de la caisse, par exemple : LPT1, USB001, COM1.
		/// </summary>
		public override string NomSupport
		{
			get;
			set;
		}

		#endregion

		#region Méthodes Publiques

		/// <summary>
		/// Envoit une commande dans le flux de communication sur le poste en cours.
		/// </summary>
		/// <param name="commande">Commande à passer</param>
		/// <returns>
		/// Business resulte des opération effectuées.
		/// </returns>
		public override BusinessResult EnvoyerCommande(byte[] commande)
		{
			// Pas d'envoi si la tablette n'est pas configurée
			if (this.EstEnvoiCommandeDesactive)
			{
				return new BusinessResult();
			}

			// The check above already runs in EnvoyerCommandes; here it only avoids building the
			// list.
			return this.EnvoyerCommandes(new List<byte[]> { commande });
		}

		/// <summary>
		/// Envoi au périphérique, via une liste de commandes les 
		/// instructions concernées dans le flux de communication sur le poste en cours.
		/// </summary>
		/// <param name="commandes">Commandes à passer</param>
		/// <returns>Business resulte des opération effectuées.</returns>
		public override BusinessResult EnvoyerCommandes(List<byte[]> commandes)
		{
			BusinessResult result = new BusinessResult();
			// Pas d'envoi si la tablette n'est pas configurée ou si pas de commandes.
			if (this.EstEnvoiCommandeDesactive || commandes == null)
			{
				return result;
			}

			// The port stays open after sending so following commands and reads reuse it;
			// FermerCommunication or Dispose closes it.
			try
			{
				// On test si la caisse est déjà ouverte ?
				if (!this.PortCom.IsOpen)
				{
					this.PortCom.Open();
				}

				// On lance le traitement de chaque instruction.
				foreach (byte[] commande in commandes)
				{
					// A null entry records an error but the loop goes on, so the later commands
					// are still written.
					if (commande != null)
					{
						this.PortCom.Write(commande, 0, commande.Length);
					}
					else
					{
						result.AddError(
							BusinessErrorKindsGestionCom.ParamGenCaisse.PortCOMPasTrouve,
							BusinessErrorResGestionCom.ParamGenCaisse.PortCOMPasTrouve);
					}
				}
			}
			catch (IOException)
			{
				result.AddError(
							BusinessErrorKindsGestionCom.ParamGenCaisse.PortCOMPasTrouve,
							BusinessErrorResGestionCom.ParamGenCaisse.PortCOMPasTrouve);
			}
			catch (UnauthorizedAccessException)
			{
				result.AddError(
							BusinessErrorKindsGestionCom.ParamGenCaisse.PortCOMPasTrouve,
							BusinessErrorResGestionCom.ParamGenCaisse.PortCOMPasTrouve);
			}

			return result;
		}

		/// <summary>
		/// Envoi une commande au périphérique PORA ou USB dans le cadre d'un test de communication.
		/// </summary>
		/// <param name="commande">Commande a passer</param>
		/// <returns>Retourne OK si tout est passé</returns>
		public override BusinessResult EnvoyerCommandeTest(byte[] commande)
		{
			// Création du résultat de la méthode
			BusinessResult result = new BusinessResult();

			// Pas d'envoi si la tablette n'est pas configurée
			if (this.EstEnvoiCommandeDesactive)
			{
				return result;
			}

			if (commande == null)
			{
				result.AddError(
					BusinessErrorKindsGestionCom.ParamGenCaisse.PortCOMPasTrouve,
					BusinessErrorResGestionCom.ParamGenCaisse.PortCOMPasTrouve);
				return result;
			}

			try
			{
				// On test si la caisse est déjà ouverte ?
				if (!this.PortCom.IsOpen)
				{
					this.PortCom.Open();
				}

				this.PortCom.Write(commande, 0, commande.Length);
			}
			catch (IOException)
			{
				// IOException during a test uses the test message, while access denied uses the
				// normal one.
				result.AddError(
							BusinessErrorKindsGestionCom.ParamGenCaisse.PortCOMPasTrouve,
							BusinessErrorResGestionCom.ParamGenCaisse.PortCOMPasTrouveTest);
			}
			catch (UnauthorizedAccessException)
			{
				result.AddError(
							BusinessErrorKindsGestionCom.ParamGenCaisse.PortCOMPasTrouve,
							BusinessErrorResGestionCom.ParamGenCaisse.PortCOMPasTrouve);
			}

			return result;
		}

		#endregion

		#region Méthodes privées

		/// <summary>
		/// Chargement des paramètres du port com dans le support.
		/// </summary>
		/// <param name="nomPortCom">Nom du port connecté.</param>
		private void ConfigurerPortCom(string nomPortCom)
		{
			// On créer le port com avec le nom passé en paramètre. On défini les paramètres
			this.PortCom = new SerialPort(nomPortCom)
				{
					Encoding = Encoding.ASCII,
					BaudRate = 9600,
					DataBits = 8,
					Parity = Parity.None,
					StopBits = StopBits.One,
					ReadTimeout = 500
				};
		}

		/// <summary>
		/// Lecture de la réponse d'un appareil connecté s'il elle
		/// est attendu après la lecture.
		/// </summary>
		/// <param name="finReception">Caracter terminaison (lecture)</param>
		/// <param name="nombreByteMax">Le nombre max d'octet a lire</param>
		/// <returns>Réponse de l'appareil en String</returns>
		public override BusinessResult<List<byte>> LireReponseAttendue(List<byte> finReception, int nombreByteMax)
		{
			Requires.NotNull(finReception, "finReception");

			BusinessResult<List<byte>> result = new BusinessResult<List<byte>>();
			result.Value = new List<byte>();
			// Only TimeoutException is caught here; an IOException or UnauthorizedAccessException
			// from Open or ReadByte reaches the caller.
			try
			{
				if (!this.PortCom.IsOpen)
				{
					this.PortCom.Open();
				}

				int i = 0;
				byte octet;
				// At most nombreByteMax bytes are kept, the end marker excluded; with
				// nombreByteMax of 0 or less, one byte is still read and kept because the test
				// runs after the first pass. Example: nombreByteMax 4 and no marker gives 4 bytes.
				do
				{
					// Le cast est indispensable BT#137493 2010-02-17
					octet = (byte)this.PortCom.ReadByte();
					// Any byte listed in finReception ends the read; an empty list means only
					// nombreByteMax or a timeout stops it.
					if (finReception.Contains(octet))
					{
						break;
					}

					i++;
					result.Value.Add(octet); 
				}
				while (i < nombreByteMax);
			}
			catch (TimeoutException)
			{
				result.AddError(
							BusinessErrorKindsGestionCom.ParamGenCaisse.PortCOMPasTrouve,
							BusinessErrorResGestionCom.ParamGenCaisse.PortCOMPasTrouve);
			}

			return result;
		}

		/// <summary>
		/// Lecture de la réponse d'un appareil connecté s'il elle
		/// est attendu après la lecture.
		/// </summary>
		/// <param name="finReception">Caracter terminaison (lecture)</param>
		/// <param name="nombreByteMax">Le nombre max d'octet a lire</param>
		/// <returns>Réponse de l'appareil en String</returns>
		public override BusinessResult<List<byte>> LireReponse(List<byte> finReception, int nombreByteMax)
		{
			Requires.NotNull(finReception, "finReception");

			BusinessResult<List<byte>> result = new BusinessResult<List<byte>>();
			result.Value = new List<byte>();
			try
			{
				if (!this.PortCom.IsOpen)
				{
					this.PortCom.Open();
				}

				int i = 0;
				byte octet;
				do
				{
					// The loop matches LireReponseAttendue, but a timeout here is not an error:
					// the caller gets whatever arrived, possibly an empty list.
					octet = (byte)this.PortCom.ReadByte();
					if (finReception.Contains(octet))
					{
						break;
					}

					i++;
					result.Value.Add(octet);
				}
				while (i < nombreByteMax);
			}
			catch (TimeoutException)
			{
				/* Et on ne gère pas ce qui est lu évidemment 
				 * c'est pour cela d'utiliser LireReponse plutôt que 
				 * LireReponseAttendue 2016-08-26 */
				if (result.Value == null)
				{
					result.Value = new List<byte>();
				}
			}
			catch (IOException)
			{
				/* Pouvoir passer dans ce catch permet de passer en gestion centralisée en cas de bug à la fermeture du port COm (INC00145467)*/
			}

			return result;
		}

		/// <summary>
		/// Fermeture de la communication (port COM) si ouverte
		/// </summary>
		public override void FermerCommunication()
		{
			if (this.PortCom != null && this.PortCom.IsOpen)
			{
				this.PortCom.Close();
			}
		}

		/// <summary>
		/// Méthode de Dispose
		/// </summary>
		/// <param name="disposing">Disposing</param>
		protected override void Dispose(bool disposing)
		{
			// The base class is disposed first, then the port.
			base.Dispose(disposing);

			if (disposing && this.PortCom != null)
			{
				if (this.PortCom.IsOpen)
				{
					// BT_9466, BT_9467 gestion des port déjà fermés hors Afficheurs
					// et des accès not authorized 2010-07-02
					try
					{
						this.PortCom.Close();
					}
					catch (IOException)
					{
					}
					catch (UnauthorizedAccessException)
					{
					}
				}

				this.PortCom.Dispose();
				// Set to null so FermerCommunication and a second Dispose skip the released port.
				this.PortCom = null;
			}
		}

		#endregion
	} 
}
