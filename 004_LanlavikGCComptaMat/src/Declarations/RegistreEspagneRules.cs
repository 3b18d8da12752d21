/*
 * Turns a register of type TReg into XML bytes, and reads one back from a stream, with an
 * XmlSerializer built for TReg; both return the result in a BusinessResult.
 */
#region using directives

using System.IO;
using System.Xml.Serialization;
using Lanlavik.Data;
using Lanlavik.GC.Common;

#endregion

namespace Lanlavik.GC.ComptaMat.Declarations
{
	public static class RegistreEspagneRules
	{
		#region Publics
		public static BusinessResult<byte[]> GenererTabByteXML<TReg, TLigne>(TReg registre)
			where TReg : IRegistre<TLigne>
			where TLigne : ILigneRegistre
		{
			var result = new BusinessResult<byte[]>();
			using (var ms = new MemoryStream())
			{
				try
				{
					var serializer = new XmlSerializer(typeof(TReg));
					serializer.Serialize(ms, registre);
					// Serializing leaves the position at the end, so it is reset to let the copy
					// start at the first byte.
					ms.Position = 0;
					result.Value = StreamHelper.StreamToByteArray(ms);
				}
				catch (System.InvalidOperationException error)
				{
					// Serialization failure becomes an error entry instead of an exception, and
					// Value stays unset.
					result.AddError(1, "Erreur dans la serialisation du flux XML", typeof(TReg).ToString(), error.Message);
				}
			}

			return result;
		}

		public static BusinessResult<TReg> LireFluxXml<TReg, TLigne>(Stream flux)
			where TReg : IRegistre<TLigne>
			where TLigne : ILigneRegistre
		{
			var result = new BusinessResult<TReg>();

			var serializer = new XmlSerializer(typeof(TReg));
			result.Value = (TReg)serializer.Deserialize(flux);
			// Closes the caller's stream after reading, so callers must not reuse it.
			flux.Dispose();
			
			return result;
		}
		#endregion
	}
}
