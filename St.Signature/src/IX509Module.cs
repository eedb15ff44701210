/*
 * Signature module that enumerates its X.509 certificates and checks whether each is usable.
 */
using System.Collections.Generic;

namespace St.Signature {
	public interface IX509Module : ISignatureModule {

		IEnumerable<IX509Certificate2> Certificates { get; }

		/// <summary>
		/// 检查证书是否可用.
		/// </summary>
		bool Check(IX509Certificate2 certificate);

	}
}
