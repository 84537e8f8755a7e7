/*
 * Defines protobuf-net message contracts: a PBHeres message carries a repeated list of
 * PBHeresProperty records, each holding an ID and three integer inherit values. The ProtoMember
 * numbers, not the property names, identify each field on the wire. Each class keeps its own
 * extension store so that fields it does not map are kept across a deserialize and re-serialize.
 */
#pragma warning disable 1591, 0612, 3021, 0109
#region Designer generated code
using pb = global::ProtoBuf;
using scg = global::System.Collections.Generic;

namespace GameData
{

	[global::System.Serializable, pb::ProtoContract(Name = @"PBHeresProperty")]
	public class PBHeresProperty : pb::IExtensible
	{
		#region Constructors

		public PBHeresProperty()
		{
		}
		#endregion
		#region Extensions

		/// <summary>
		/// Starts null; Extensible.GetExtensionObject creates it only when createIfMissing is true,
		/// and unknown fields read from the wire are kept here.
		/// </summary>
		private pb::IExtension extensionObject;

		pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
		}
		#endregion
		#region Fields
		/// <summary>
		/// With IsRequired false and a default of 0, protobuf-net omits this field when it is 0,
		/// and a missing field reads back as 0. The same rule holds for the three inherit fields.
		/// </summary>
		[global::System.ComponentModel.DefaultValue(default(int))]
		[pb::ProtoMember(1, IsRequired = false, Name = @"ID", DataFormat = pb::DataFormat.TwosComplement)]
		public int ID
		{
			get { return _ID; }
			set { _ID = value; }
		}
		private int _ID;
		[global::System.ComponentModel.DefaultValue(default(int))]
		[pb::ProtoMember(2, IsRequired = false, Name = @"ExpInherit", DataFormat = pb::DataFormat.TwosComplement)]
		public int ExpInherit
		{
			get { return _ExpInherit; }
			set { _ExpInherit = value; }
		}
		private int _ExpInherit;
		[global::System.ComponentModel.DefaultValue(default(int))]
		[pb::ProtoMember(3, IsRequired = false, Name = @"StarsInherit", DataFormat = pb::DataFormat.TwosComplement)]
		public int StarsInherit
		{
			get { return _StarsInherit; }
			set { _StarsInherit = value; }
		}
		private int _StarsInherit;
		[global::System.ComponentModel.DefaultValue(default(int))]
		[pb::ProtoMember(4, IsRequired = false, Name = @"SignInherit", DataFormat = pb::DataFormat.TwosComplement)]
		public int SignInherit
		{
			get { return _SignInherit; }
			set { _SignInherit = value; }
		}
		private int _SignInherit;
		#endregion
	}

	[global::System.Serializable, pb::ProtoContract(Name = @"PBHeres")]
	public class PBHeres : pb::IExtensible
	{
		#region Fields
		/// <summary>
		/// There is no setter, so deserialization appends to the existing readonly list, and
		/// callers fill it through HeresList.Add.
		/// </summary>
		[pb::ProtoMember(1, Name = @"HeresList", DataFormat = pb::DataFormat.Default)]
		public scg::List<global::GameData.PBHeresProperty> HeresList
		{
			get { return _HeresList; }
		}
		private readonly scg::List<global::GameData.PBHeresProperty> _HeresList = new scg::List<global::GameData.PBHeresProperty>();
		#endregion

		#region Constructors

		public PBHeres()
		{
		}
		#endregion
		#region Extensions

		private pb::IExtension extensionObject;

		pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
		}
		#endregion
	}

}

#endregion Designer generated code
