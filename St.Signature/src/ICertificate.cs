namespace St.Signature {
	/// <summary>
	/// A certificate always knows the module that produced it, so Sign can be routed back to it.
	/// </summary>
	public interface ICertificate {

		//只读属性

		/// <summary>
		/// 返回当前的证书所属的模块.
		/// </summary>
		ISignatureModule Module { get; }

	}
}
