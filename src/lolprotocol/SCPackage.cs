/*
 * Server-to-client envelope for protobuf-net, with an optional head at tag 1 and body at tag 2.
 * Either may read as null after deserializing if the sender omitted it.
 */
namespace lolprotocol
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="SCPackage")]
	public class SCPackage : global::ProtoBuf.IExtensible
	{
		private lolprotocol.SCPackageHead _head;
		private lolprotocol.SCPackageBody _body;
		private global::ProtoBuf.IExtension extensionObject;

		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
		}
		
		/// <summary>
		/// HeatBeat.handleHeatBeat reads head.errno directly, so packets routed there must carry a
		/// head.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name="head", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(null)]
		public lolprotocol.SCPackageHead head
		{
			get { return _head; }
			set { _head = value; }
		}
		
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name="body", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(null)]
		public lolprotocol.SCPackageBody body
		{
			get { return _body; }
			set { _body = value; }
		}
	}
	
}
