/*
 * Wraps one loosely typed value as a protobuf-net message, and implements IExtensible so that
 * fields with undeclared tags are kept.
 */
using System;
using ProtoBuf;

namespace Command
{
    [Serializable, ProtoContract(Name = @"DefaultObj")]
    public partial class DefaultObj : IExtensible
    {
        private object _Value;

        /// <summary>缺省值</summary>
        [ProtoMember(1, IsRequired = false, Name = @"Value", DataFormat = DataFormat.Default)]
        public object Value
        {
            get { return _Value; }
            set { _Value = value; }
        }

        private IExtension _extensionObject;

        /// <summary>
        /// The store for unknown fields is created on the first request that passes createIfMissing
        /// as true.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref _extensionObject, createIfMissing);
        }
    }
}
