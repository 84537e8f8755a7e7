/*
 * Defines protobuf-net contracts for a table of random-name rows: each PBRandNameProperty row
 * carries a required integer ID and up to five optional strings, and PBRandName wraps the rows as
 * repeated field 1. The serializer reads and writes the public properties, matching them by the
 * field numbers in the ProtoMember attributes. Both classes keep any unrecognised wire fields in
 * an extension object so they survive a round trip.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace GameData
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBRandNameProperty")]
    public class PBRandNameProperty : global::ProtoBuf.IExtensible
    {
        public PBRandNameProperty() {}
        
        private int _ID;
        /// <summary>
        /// Values are identified on the wire by field number, not property name, so changing 1
        /// breaks existing data; TwosComplement writes a plain varint, so a negative ID costs ten
        /// bytes.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"ID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int ID
        {
          get { return _ID; }
          set { _ID = value; }
        }
        private string _Name = "";
        /// <summary>
        /// DefaultValue matches the initial empty string, so an empty Name is left off the wire and
        /// reads back as empty; Name1 through Name4 behave the same way.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"Name", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [DefaultValue("")]
        public string Name
        {
          get { return _Name; }
          set { _Name = value; }
        }
        private string _Name1 = "";
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"Name1", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [DefaultValue("")]
        public string Name1
        {
          get { return _Name1; }
          set { _Name1 = value; }
        }
        private string _Name2 = "";
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"Name2", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [DefaultValue("")]
        public string Name2
        {
          get { return _Name2; }
          set { _Name2 = value; }
        }
        private string _Name3 = "";
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"Name3", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [DefaultValue("")]
        public string Name3
        {
          get { return _Name3; }
          set { _Name3 = value; }
        }
        private string _Name4 = "";
        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"Name4", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [DefaultValue("")]
        public string Name4
        {
          get { return _Name4; }
          set { _Name4 = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        /// <summary>
        /// Creates the extension store only when createIfMissing is true; otherwise it returns null
        /// if no unknown fields were read.
        /// </summary>
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
          { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBRandName")]
  public class PBRandName : global::ProtoBuf.IExtensible
  {
    public PBRandName() {}
    
    /// <summary>
    /// The list is readonly and has no setter, so deserialization adds rows to this existing list
    /// instead of replacing it.
    /// </summary>
    private readonly global::System.Collections.Generic.List<PBRandNameProperty> _RandNameList = new global::System.Collections.Generic.List<PBRandNameProperty>();
    [global::ProtoBuf.ProtoMember(1, Name=@"RandNameList", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<PBRandNameProperty> RandNameList
    {
      get { return _RandNameList; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
    
}
