/*
 * Ties a module certificate to a .NET X509Certificate2 instance.
 */
using System.Security.Cryptography.X509Certificates;

namespace St.Signature {
	public interface IX509Certificate2 : ICertificate {
		X509Certificate2 Certificate { get; }
	}
}
