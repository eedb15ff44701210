using System.Xml;

namespace St.Signature {
	public interface ISignatureModule {


		//只读属性
		string ID { get; }
		string Name { get; }

		/// <summary>
		/// 返回当前模块是否只是一个模块，还是可以管理多个子模块.
		/// </summary>
		bool IsSuperModule { get; }

		/// <summary>
		/// 返回当前模块是否可以进行签名操作.
		/// </summary>
		bool CanSign { get; }

		/// <summary>
		/// Signs the document in place with a certificate from this module; returns whether signing
		/// succeeded.
		/// </summary>
		bool Sign(XmlDocument doc, ICertificate cert);
	}
}
