/*
 * LoadCertificate reads a named resource embedded in the assembly that holds BuildData into a byte
 * array sized from the stream's Length; a missing resource gives a null stream and so an
 * exception.
 */
using System.IO;
using System.Reflection;

namespace Lanmerix.Mobile.Common
{
    public class CertificateService
	{
		public CertificateService() { }

		protected byte[] LoadCertificate(string resourceName)
		{
			using (Stream stream = typeof(BuildData).GetTypeInfo().Assembly.GetManifestResourceStream(resourceName))
			{
				byte[] certData = new byte[stream.Length];
				using (MemoryStream memoryStream = new MemoryStream(certData))
				{
					stream.CopyTo(memoryStream);
				}

				return certData;
			}
		}
	}
}
