/*
 * Adds certificate selection, given a parent window handle, to signature modules.
 */
using System;

namespace St.Signature {
	public interface IOwnSignatureModule : ISignatureModule {
		
		/// <summary>
		/// 返回已选择的当前的证书所选择的证书.
		/// </summary>
		ICertificate SelectCertificate(IntPtr hwndParent);

	}
}
