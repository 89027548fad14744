/*
 * The brands and product lines offered for one service type: each entry names its brand, its
 * line and the line's icon.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace Command
{
    [ProtoContract(Name = @"GetBrandByServiceTypeResult")]
    public class GetBrandByServiceTypeResult : IExtensible
    {
        /// <summary>
        /// The list is created once and never replaced; protobuf-net fills it through the getter,
        /// so decoding into an existing object appends to what that object already holds.
        /// </summary>
        private readonly List<ServiceTypeBrand> _Products = new List<ServiceTypeBrand>();
        [ProtoMember(1, Name = @"Products", DataFormat = DataFormat.Default)]
        public List<ServiceTypeBrand> Products
        {
            get { return _Products; }
        }

        private IExtension extensionObject;

        /// <summary>
        /// Lets protobuf-net keep fields whose tags this class doesn't declare, so they survive a
        /// decode and re-encode.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    [ProtoContract(Name = @"ServiceTypeBrand")]
    public class ServiceTypeBrand : IExtensible
    {
        /// <summary>
        /// Tags 1 to 3 identify the fields on the wire; changing one breaks reading of data already
        /// written.
        /// </summary>
        [ProtoMember(1, Name = @"BrandName", DataFormat = DataFormat.Default)]
        public string BrandName { get; set; }

        [ProtoMember(2, Name = @"Name", DataFormat = DataFormat.Default)]
        public string Name { get; set; }

        [ProtoMember(3, Name = @"Icon", DataFormat = DataFormat.Default)]
        public string Icon { get; set; }

        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
