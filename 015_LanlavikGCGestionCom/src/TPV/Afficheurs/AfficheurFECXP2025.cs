/*
 * Wraps a customer display reached through a communication support. The constructor sets the
 * emulated protocol. EstConnecte probes the device once with a fixed request and caches the
 * outcome.
 */
using System.Collections.Generic;
using Lanlavik.Data;

namespace Lanlavik.GC.GestionCom.TPV.Afficheurs
{
	/// <summary>
	/// Classe représentant un afficheur client Fec Xp2025
	/// </summary>
	public class AfficheurFECXP2025 : MaterielAfficheurBase
	{
		private BusinessResult<bool> _brEstConnecte;

		public AfficheurFECXP2025(ISupportCommunication supportCommunication)
			: base(supportCommunication)
		{
			ProtcoleEmulation = ProtocoleAfficheurEnum.xINXPHOS;
		}

		public override BusinessResult<bool> EstConnecte()
		{
			// Only the first call probes, so a failed result stays cached and is returned on later
			// calls.
			if (_brEstConnecte == null)
			{
				_brEstConnecte = new BusinessResult<bool>();
				var reponseBr = ObtenirReponseString(new byte[] { 0x2, 0x5, 0x53, 0x49, 0x3 }, new List<byte>() { 0xaa }, 30);
				_brEstConnecte.Merge(reponseBr);
				// A null or empty reply fails before Contains is reached.
				_brEstConnecte.Value = reponseBr.IsSuccess && !string.IsNullOrEmpty(reponseBr.Value) && reponseBr.Value.Contains("PLD3300");
			}
			return _brEstConnecte;
		}

		public override byte DonnerByteCP1252EnEscPos()
		{
			return 0x11;
		}
	}
}
