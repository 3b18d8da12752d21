/*
 * Fallback display that sets the same emulated protocol but never exchanges anything with the
 * device. EstConnecte returns a fresh result set to true on every call.
 */
using System;
using Lanlavik.Data;

namespace Lanlavik.GC.GestionCom.TPV.Afficheurs
{
	/// <summary>
	/// Classe représentant un afficheur client inconnu.
	/// </summary>
	public class AfficheurInconnu : MaterielAfficheurBase
	{
		public AfficheurInconnu(ISupportCommunication supportCommunication)
			: base(supportCommunication)
		{
			ProtcoleEmulation = ProtocoleAfficheurEnum.xINXPHOS;
		}


		public override BusinessResult<bool> EstConnecte()
		{
			return new BusinessResult<bool>() { Value = true };
		}

		public override byte DonnerByteCP1252EnEscPos()
		{
			return 0x11;
		}
	}
}
