/*
 * Client-to-server envelope for protobuf-net, with an optional head at tag 1 and an optional body
 * at tag 2. Both are null by default and left out of the output when null.
 */
namespace lolprotocol
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="CSPackage")]
	public class CSPackage : global::ProtoBuf.IExtensible
	{
		private lolprotocol.CSPackageHead _head;
		private lolprotocol.CSPackageBody _body;
		/// <summary>
		/// Stores fields with tags other than 1 and 2 so they survive reserialization; protobuf-net
		/// reaches it through the explicit IExtensible method below.
		/// </summary>
		private global::ProtoBuf.IExtension extensionObject;

		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
		}
		
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name="head", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(null)]
		public lolprotocol.CSPackageHead head
		{
			get { return _head; }
			set { _head = value; }
		}
		
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name="body", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(null)]
		public lolprotocol.CSPackageBody body
		{
			get { return _body; }
			set { _body = value; }
		}
	}
	
}
