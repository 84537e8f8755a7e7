/*
 * Protobuf-net message contract for sign-in state: two int counts (fields 1 and 2), a repeated
 * list of DaySignInfo entries (field 3) and two int flags (fields 4 and 5). Unknown wire fields
 * are kept in an extension object so they survive a read-write round trip.
 */
using ProtoBuf;
using System.Collections.Generic;

using System;
namespace GameData {
		#region Messages


[Serializable, ProtoContract(Name=@"PBSignInStruct")]
		public class PBSignInStruct : IExtensible
		{
			public PBSignInStruct() {}
			
		private int _NowsignNum;
		/// <summary>
		/// TwosComplement writes a plain varint, so a negative value such as -1 costs ten bytes.
		/// With IsRequired false and DefaultValue 0, a value of 0 is left off the wire.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"NowsignNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int NowsignNum
		{
			get { return _NowsignNum; }
			set { _NowsignNum = value; }
		}
		private int _FirstSignNum;
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"FirstSignNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int FirstSignNum
		{
			get { return _FirstSignNum; }
			set { _FirstSignNum = value; }
		}
		/// <summary>
		/// The list has no setter; deserialization adds entries to this instance, and an empty list
		/// writes nothing.
		/// </summary>
		private readonly List<global::GameData.DaySignInfo> _AllDaysInfo = new List<global::GameData.DaySignInfo>();
		[global::ProtoBuf.ProtoMember(3, Name=@"AllDaysInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public List<global::GameData.DaySignInfo> AllDaysInfo
		{
			get { return _AllDaysInfo; }
		}
			
		private int _isSignIn;
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"isSignIn", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int isSignIn
		{
			get { return _isSignIn; }
			set { _isSignIn = value; }
		}
		private int _isdisplay;
		[global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"isdisplay", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int isdisplay
		{
			get { return _isdisplay; }
			set { _isdisplay = value; }
		}
		private ProtoBuf.IExtension extensionObject;
		/// <summary>
		/// The extension store is created lazily, only when createIfMissing is true.
		/// </summary>
		ProtoBuf.IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
		}
		
		#endregion
		
}
