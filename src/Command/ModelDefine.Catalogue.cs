/*
 * Declares protobuf-net message contracts: a catalogue tree, product and material configurations,
 * package pricing, and a login request and result. Products holds YearCar entries, each YearCar
 * holds CarBrand entries and each CarBrand holds Car entries, while PackageInfo holds CarPartImg
 * and ProductPackage entries and each ProductPackage holds CarPartPrice entries. Each property is
 * bound to a numbered wire tag; scalars marked IsRequired are written even when they hold their
 * default value, and lists are exposed through getters over readonly lists that the serializer
 * fills. Every class implements IExtensible, so fields with undeclared tags are kept rather than
 * dropped.
 */
#pragma warning disable CS1591, CS0612, CS3021, IDE1006
namespace Command
{

    /// <summary>
    /// Root of the catalogue tree and only a wrapper around the year list; with an empty list and
    /// no stored unknown fields it encodes to zero bytes, and decoding zero bytes yields an
    /// instance with an empty Years list.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Products")]
    public class Products : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Stays null until Extensible.GetExtensionObject is asked to create it; the serializer
        /// fills it with fields whose tags this class does not declare and writes them back out on
        /// re-encoding.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        /// <summary>
        /// Created once with the object and never replaced; because the property has no setter, the
        /// serializer adds decoded years to this list, so decoding into an instance that already
        /// holds years appends to them rather than replacing them.
        /// </summary>
        private readonly global::System.Collections.Generic.List<Command.YearCar> _Years = new global::System.Collections.Generic.List<Command.YearCar>();
        [global::ProtoBuf.ProtoMember(1, Name=@"Years", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<Command.YearCar> Years
        {
            get { return _Years; }
        }
        /// <summary>
        /// An explicit interface implementation, reachable only through an IExtensible reference;
        /// the ref lets the helper store a newly created extension object back into the field.
        /// </summary>
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    /// <summary>
    /// A message of three strings; no other class here holds it in a field or a list.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CarProduct")]
    public class CarProduct : global::ProtoBuf.IExtensible
    {
        private string _Id;
        private string _Brand;
        private string _Name;
        private global::ProtoBuf.IExtension extensionObject;
        /// <summary>
        /// Decoding matches on tags 1, 2 and 3, not on property order or the Name text, so renaming
        /// a property leaves the wire format unchanged while changing a tag number breaks reading
        /// of earlier data.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"Id", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string Id
        {
            get { return _Id; }
            set { _Id = value; }
        }
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"Brand", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string Brand
        {
            get { return _Brand; }
            set { _Brand = value; }
        }
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"Name", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string Name
        {
            get { return _Name; }
            set { _Name = value; }
        }
        /// <summary>
        /// This follows the same pattern as every class here: with createIfMissing false it returns
        /// the current store, which may be null.
        /// </summary>
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    /// <summary>
    /// One model year and the brands offered in it, the middle level between Products and CarBrand.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"YearCar")]
    public class YearCar : global::ProtoBuf.IExtensible
    {
        private int _Year;
        private global::ProtoBuf.IExtension extensionObject;
        private readonly global::System.Collections.Generic.List<Command.CarBrand> _Brands = new global::System.Collections.Generic.List<Command.CarBrand>();
        /// <summary>
        /// TwosComplement writes the int as a plain varint: 2020 needs two bytes because it exceeds
        /// 127 but not 16383, while any negative value is sign-extended to 64 bits and takes ten
        /// bytes.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"Year", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int Year
        {
            get { return _Year; }
            set { _Year = value; }
        }
        /// <summary>
        /// Each CarBrand is written as its own length-delimited entry under tag 2, in list order;
        /// an empty list writes no bytes.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, Name=@"Brands", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<Command.CarBrand> Brands
        {
            get { return _Brands; }
        }
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    /// <summary>
    /// One brand within a year, with its name strings, its image and the cars listed under it.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CarBrand")]
    public class CarBrand : global::ProtoBuf.IExtensible
    {
        private string _Brand;
        private string _BrandCN;
        private string _Py;
        private string _Img;
        private global::ProtoBuf.IExtension extensionObject;
        /// <summary>
        /// Each Car has its own Brand and BrandCN; nothing in this class keeps those copies equal
        /// to the brand fields above.
        /// </summary>
        private readonly global::System.Collections.Generic.List<Command.Car> _BrandModels = new global::System.Collections.Generic.List<Command.Car>();
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"Brand", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string Brand
        {
            get { return _Brand; }
            set { _Brand = value; }
        }
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"BrandCN", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string BrandCN
        {
            get { return _BrandCN; }
            set { _BrandCN = value; }
        }
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"Py", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string Py
        {
            get { return _Py; }
            set { _Py = value; }
        }
        [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"Img", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string Img
        {
            get { return _Img; }
            set { _Img = value; }
        }
        /// <summary>
        /// Tag 5 follows the four required strings; as a repeated field it is not required, so a
        /// brand with no models sends no entries for it.
        /// </summary>
        [global::ProtoBuf.ProtoMember(5, Name=@"BrandModels", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<Command.Car> BrandModels
        {
            get { return _BrandModels; }
        }
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    /// <summary>
    /// The leaf of the catalogue tree, with twelve properties, every one marked required, so its
    /// int and bool values are written even when they are zero or false.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Car")]
    public class Car : global::ProtoBuf.IExtensible
    {
        private string _Id;
        private string _Brand;
        private string _BrandCN;
        private string _Model;
        private string _SubModel;
        private string _Series;
        private string _Img;
        private int _ServiceStatus;
        private string _ModelAsset;
        private int _Year;
        private bool _LockDemoUser;
        private int _ModelVersion;
        private global::ProtoBuf.IExtension extensionObject;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"Id", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string Id
        {
            get { return _Id; }
            set { _Id = value; }
        }
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"Brand", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string Brand
        {
            get { return _Brand; }
            set { _Brand = value; }
        }
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"BrandCN", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string BrandCN
        {
            get { return _BrandCN; }
            set { _BrandCN = value; }
        }
        [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"Model", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string Model
        {
            get { return _Model; }
            set { _Model = value; }
        }
        [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"SubModel", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string SubModel
        {
            get { return _SubModel; }
            set { _SubModel = value; }
        }
        [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name=@"Series", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string Series
        {
            get { return _Series; }
            set { _Series = value; }
        }
        [global::ProtoBuf.ProtoMember(7, IsRequired = true, Name=@"Img", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string Img
        {
            get { return _Img; }
            set { _Img = value; }
        }
        /// <summary>
        /// ServiceStatus is written as a plain varint, like Year; nothing in this file interprets
        /// its values.
        /// </summary>
        [global::ProtoBuf.ProtoMember(8, IsRequired = true, Name=@"ServiceStatus", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int ServiceStatus
        {
            get { return _ServiceStatus; }
            set { _ServiceStatus = value; }
        }
        [global::ProtoBuf.ProtoMember(9, IsRequired = true, Name=@"ModelAsset", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string ModelAsset
        {
            get { return _ModelAsset; }
            set { _ModelAsset = value; }
        }
        /// <summary>
        /// Car keeps its own Year even when it is reached through a YearCar that has one; the two
        /// are separate fields and may differ.
        /// </summary>
        [global::ProtoBuf.ProtoMember(10, IsRequired = true, Name=@"Year", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int Year
        {
            get { return _Year; }
            set { _Year = value; }
        }
        /// <summary>
        /// Because the field is required, false is written rather than left out: key byte 88 (tag
        /// 11 shifted left three bits, wire type 0) followed by a 0 byte, two bytes in all.
        /// </summary>
        [global::ProtoBuf.ProtoMember(11, IsRequired = true, Name=@"LockDemoUser", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public bool LockDemoUser
        {
            get { return _LockDemoUser; }
            set { _LockDemoUser = value; }
        }
        /// <summary>
        /// Tag 20 skips tags 12 to 19, which this class leaves unused; its varint key of 160 is
        /// above 127, so this field costs two key bytes, where tags 1 to 15 cost one.
        /// </summary>
        [global::ProtoBuf.ProtoMember(20, IsRequired = true, Name=@"ModelVersion", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int ModelVersion
        {
            get { return _ModelVersion; }
            set { _ModelVersion = value; }
        }
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    /// <summary>
    /// Carries only a brand string under tag 1.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Product0Info")]
    public class Product0Info : global::ProtoBuf.IExtensible
    {
        private string _Brand;
        private global::ProtoBuf.IExtension extensionObject;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"Brand", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string Brand
        {
            get { return _Brand; }
            set { _Brand = value; }
        }
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    /// <summary>
    /// A material name with the configurations listed under it.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Product1Imgs")]
    public class Product1Imgs : global::ProtoBuf.IExtensible
    {
        private string _Material;
        private global::ProtoBuf.IExtension extensionObject;
        /// <summary>
        /// Product1Imgs, Product2Imgs and Product3Imgs each keep their own MaterailsConfig list;
        /// nothing in this file shares one instance between them.
        /// </summary>
        private readonly global::System.Collections.Generic.List<Command.MaterailsConfig> _Configs = new global::System.Collections.Generic.List<Command.MaterailsConfig>();
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"Material", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string Material
        {
            get { return _Material; }
            set { _Material = value; }
        }
        /// <summary>
        /// Configs under tag 2 lets one material carry several MaterailsConfig entries, each
        /// encoded as a nested message.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, Name=@"Configs", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<Command.MaterailsConfig> Configs
        {
            get { return _Configs; }
        }
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    /// <summary>
    /// Like Product1Imgs, but keyed by a brand and a brand image instead of a material, which moves
    /// Configs from tag 2 to tag 3.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Product2Imgs")]
    public class Product2Imgs : global::ProtoBuf.IExtensible
    {
        private string _Brand;
        private string _BrandImg;
        private global::ProtoBuf.IExtension extensionObject;
        private readonly global::System.Collections.Generic.List<Command.MaterailsConfig> _Configs = new global::System.Collections.Generic.List<Command.MaterailsConfig>();
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"Brand", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string Brand
        {
            get { return _Brand; }
            set { _Brand = value; }
        }
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"BrandImg", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string BrandImg
        {
            get { return _BrandImg; }
            set { _BrandImg = value; }
        }
        [global::ProtoBuf.ProtoMember(3, Name=@"Configs", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<Command.MaterailsConfig> Configs
        {
            get { return _Configs; }
        }
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    /// <summary>
    /// Product2Imgs with an extra string list under tag 4; tags 1 to 3 match Product2Imgs, so bytes
    /// written from a Product2Imgs decode into this class with SizeList left empty, and in the
    /// reverse direction the sizes are kept as unknown fields.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Product3Imgs")]
    public class Product3Imgs : global::ProtoBuf.IExtensible
    {
        private string _Brand;
        private string _BrandImg;
        private global::ProtoBuf.IExtension extensionObject;
        private readonly global::System.Collections.Generic.List<Command.MaterailsConfig> _Configs = new global::System.Collections.Generic.List<Command.MaterailsConfig>();
        /// <summary>
        /// Repeated strings are written as one entry per string under tag 4, in order; duplicates
        /// and empty strings are kept as separate entries.
        /// </summary>
        private readonly global::System.Collections.Generic.List<string> _SizeList = new global::System.Collections.Generic.List<string>();
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"Brand", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string Brand
        {
            get { return _Brand; }
            set { _Brand = value; }
        }
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"BrandImg", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string BrandImg
        {
            get { return _BrandImg; }
            set { _BrandImg = value; }
        }
        [global::ProtoBuf.ProtoMember(3, Name=@"Configs", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<Command.MaterailsConfig> Configs
        {
            get { return _Configs; }
        }
        [global::ProtoBuf.ProtoMember(4, Name=@"SizeList", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<string> SizeList
        {
            get { return _SizeList; }
        }
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    /// <summary>
    /// Eight required strings at tags 1 to 8. Price is a string here, whereas ProductPackage and
    /// CarPartPrice carry prices as double, so this class passes it on as text and parses no
    /// number.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"MaterailsConfig")]
    public class MaterailsConfig : global::ProtoBuf.IExtensible
    {
        private string _Img;
        private string _PRM;
        private string _Id;
        private string _Audio;
        private string _Model;
        private string _Name;
        private string _Price;
        private string _PackageId;
        private global::ProtoBuf.IExtension extensionObject;
        /// <summary>
        /// Every field here is length-delimited, so its key byte is the tag shifted left three bits
        /// plus 2: 10 for Img at tag 1, up to 66 for PackageId at tag 8.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"Img", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string Img
        {
            get { return _Img; }
            set { _Img = value; }
        }
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"PRM", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string PRM
        {
            get { return _PRM; }
            set { _PRM = value; }
        }
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"Id", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string Id
        {
            get { return _Id; }
            set { _Id = value; }
        }
        [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"Audio", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string Audio
        {
            get { return _Audio; }
            set { _Audio = value; }
        }
        [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"Model", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string Model
        {
            get { return _Model; }
            set { _Model = value; }
        }
        [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name=@"Name", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string Name
        {
            get { return _Name; }
            set { _Name = value; }
        }
        [global::ProtoBuf.ProtoMember(7, IsRequired = true, Name=@"Price", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string Price
        {
            get { return _Price; }
            set { _Price = value; }
        }
        [global::ProtoBuf.ProtoMember(8, IsRequired = true, Name=@"PackageId", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string PackageId
        {
            get { return _PackageId; }
            set { _PackageId = value; }
        }
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    /// <summary>
    /// Groups part images and product packages with a base price; the two lists are independent,
    /// and nothing in this class links an image to a package.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PackageInfo")]
    public class PackageInfo : global::ProtoBuf.IExtensible
    {
        private double _BasePrice;
        private global::ProtoBuf.IExtension extensionObject;
        /// <summary>
        /// Both lists are created with the instance and never reassigned, so a PackageInfo never
        /// has a null list to check.
        /// </summary>
        private readonly global::System.Collections.Generic.List<Command.CarPartImg> _Imgs = new global::System.Collections.Generic.List<Command.CarPartImg>();
        private readonly global::System.Collections.Generic.List<Command.ProductPackage> _Packages = new global::System.Collections.Generic.List<Command.ProductPackage>();
        /// <summary>
        /// Imgs under tag 1 and Packages under tag 2 are repeated messages; only BasePrice at tag 3
        /// is a required scalar, so it is written even when it is 0.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, Name=@"Imgs", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<Command.CarPartImg> Imgs
        {
            get { return _Imgs; }
        }
        [global::ProtoBuf.ProtoMember(2, Name=@"Packages", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<Command.ProductPackage> Packages
        {
            get { return _Packages; }
        }
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"BasePrice", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public double BasePrice
        {
            get { return _BasePrice; }
            set { _BasePrice = value; }
        }
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    /// <summary>
    /// Four required strings followed by three optional ones; ShortName, EnglishName and TipImg are
    /// not marked required, so a null value for any of them leaves that tag out of the output.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CarProductInfo")]
    public class CarProductInfo : global::ProtoBuf.IExtensible
    {
        private string _Id;
        private string _Name;
        private string _About;
        private string _Img;
        private global::ProtoBuf.IExtension extensionObject;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"Id", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string Id
        {
            get { return _Id; }
            set { _Id = value; }
        }
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"Name", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string Name
        {
            get { return _Name; }
            set { _Name = value; }
        }
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"About", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string About
        {
            get { return _About; }
            set { _About = value; }
        }
        [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"Img", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string Img
        {
            get { return _Img; }
            set { _Img = value; }
        }
        [global::ProtoBuf.ProtoMember(5, Name=@"ShortName", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string ShortName { get; set; }
        [global::ProtoBuf.ProtoMember(6, Name=@"EnglishName", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string EnglishName { get; set; }
        /// <summary>
        /// Tags 5 to 7 come after the required tags 1 to 4, so data written without them still
        /// decodes, leaving these properties null.
        /// </summary>
        [global::ProtoBuf.ProtoMember(7, Name=@"TipImg", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string TipImg { get; set; }
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    /// <summary>
    /// A package with two id strings, a price, a name, a car image and a list of per-part prices.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ProductPackage")]
    public class ProductPackage : global::ProtoBuf.IExtensible
    {
        private string _PackageId;
        private string _ProductId;
        /// <summary>
        /// Price is a double set through its property; this class does not relate it to the sum of
        /// PartPrices.
        /// </summary>
        private double _Price;
        private string _Name;
        private string _CarImg;
        private global::ProtoBuf.IExtension extensionObject;
        /// <summary>
        /// PartPrices under tag 6 is the only repeated field; each CarPartPrice pairs a part number
        /// with a price.
        /// </summary>
        private readonly global::System.Collections.Generic.List<Command.CarPartPrice> _PartPrices = new global::System.Collections.Generic.List<Command.CarPartPrice>();
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"PackageId", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string PackageId
        {
            get { return _PackageId; }
            set { _PackageId = value; }
        }
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"ProductId", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string ProductId
        {
            get { return _ProductId; }
            set { _ProductId = value; }
        }
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"Price", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public double Price
        {
            get { return _Price; }
            set { _Price = value; }
        }
        [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"Name", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string Name
        {
            get { return _Name; }
            set { _Name = value; }
        }
        [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"CarImg", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string CarImg
        {
            get { return _CarImg; }
            set { _CarImg = value; }
        }
        [global::ProtoBuf.ProtoMember(6, Name=@"PartPrices", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<Command.CarPartPrice> PartPrices
        {
            get { return _PartPrices; }
        }
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    /// <summary>
    /// Pairs an int part number with an image string.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CarPartImg")]
    public class CarPartImg : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// PackageInfo.Imgs and ProductPackage.PartPrices both key their entries by this int Part,
        /// but nothing in this file matches the two, and duplicate Part values are kept as separate
        /// list entries.
        /// </summary>
        private int _Part;
        private string _Img;
        private global::ProtoBuf.IExtension extensionObject;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"Part", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int Part
        {
            get { return _Part; }
            set { _Part = value; }
        }
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"Img", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string Img
        {
            get { return _Img; }
            set { _Img = value; }
        }
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    /// <summary>
    /// Pairs an int part number with a double price; both are required, so a part priced at 0 is
    /// still written.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CarPartPrice")]
    public class CarPartPrice : global::ProtoBuf.IExtensible
    {
        private int _Part;
        private double _Price;
        private global::ProtoBuf.IExtension extensionObject;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"Part", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int Part
        {
            get { return _Part; }
            set { _Part = value; }
        }
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"Price", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public double Price
        {
            get { return _Price; }
            set { _Price = value; }
        }
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    /// <summary>
    /// A login request carrying Account and Pass as two required strings at tags 1 and 2; this
    /// class stores and writes them as given, with no transformation.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"LoginReq")]
    public class LoginReq : global::ProtoBuf.IExtensible
    {
        private string _Account;
        private string _Pass;
        private global::ProtoBuf.IExtension extensionObject;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"Account", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string Account
        {
            get { return _Account; }
            set { _Account = value; }
        }
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"Pass", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string Pass
        {
            get { return _Pass; }
            set { _Pass = value; }
        }
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    /// <summary>
    /// A login response with twelve scalar or nested fields and three repeated lists across tags 1
    /// to 16, with tag 11 unused.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"LoginResult")]
    public class LoginResult : global::ProtoBuf.IExtensible
    {
        private string _PartnerId;
        private string _PartnerName;
        private string _Address;
        private string _Province;
        private string _City;
        private string _County;
        private string _LoginId;
        private string _Contact;
        /// <summary>
        /// A nested message held by reference; it is null until set or decoded, so readers have to
        /// check it before use.
        /// </summary>
        private Command.ContractInfo _ContractInfo;
        /// <summary>
        /// Defaults to false and is written even then, because the field is required.
        /// </summary>
        private bool _isDevUser;
        private string _LoginAccount;
        private string _Pass;
        private global::ProtoBuf.IExtension extensionObject;
        /// <summary>
        /// Permission and RoleCodes are repeated strings at tags 2 and 9, interleaved with the
        /// scalar tags; like every list here they are filled by appending, so decoding the same
        /// bytes twice into one instance doubles their entries.
        /// </summary>
        private readonly global::System.Collections.Generic.List<string> _Permission = new global::System.Collections.Generic.List<string>();
        private readonly global::System.Collections.Generic.List<string> _RoleCodes = new global::System.Collections.Generic.List<string>();
        private readonly global::System.Collections.Generic.List<Command.ThirdPartyLoginInfo> _ThirdPartyInfo = new global::System.Collections.Generic.List<Command.ThirdPartyLoginInfo>();
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"PartnerId", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string PartnerId
        {
            get { return _PartnerId; }
            set { _PartnerId = value; }
        }
        [global::ProtoBuf.ProtoMember(2, Name=@"Permission", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<string> Permission
        {
            get { return _Permission; }
        }
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"PartnerName", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string PartnerName
        {
            get { return _PartnerName; }
            set { _PartnerName = value; }
        }
        [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"Address", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string Address
        {
            get { return _Address; }
            set { _Address = value; }
        }
        [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"Province", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string Province
        {
            get { return _Province; }
            set { _Province = value; }
        }
        [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name=@"City", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string City
        {
            get { return _City; }
            set { _City = value; }
        }
        [global::ProtoBuf.ProtoMember(7, IsRequired = true, Name=@"County", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string County
        {
            get { return _County; }
            set { _County = value; }
        }
        [global::ProtoBuf.ProtoMember(8, IsRequired = true, Name=@"LoginId", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string LoginId
        {
            get { return _LoginId; }
            set { _LoginId = value; }
        }
        [global::ProtoBuf.ProtoMember(9, Name=@"RoleCodes", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<string> RoleCodes
        {
            get { return _RoleCodes; }
        }
        [global::ProtoBuf.ProtoMember(10, IsRequired = true, Name=@"Contact", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string Contact
        {
            get { return _Contact; }
            set { _Contact = value; }
        }
        /// <summary>
        /// Tag 12 follows tag 10; tag 11 is not declared in this class, so an incoming field 11
        /// goes to the extension store.
        /// </summary>
        [global::ProtoBuf.ProtoMember(12, IsRequired = true, Name=@"ContractInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public Command.ContractInfo ContractInfo
        {
            get { return _ContractInfo; }
            set { _ContractInfo = value; }
        }
        [global::ProtoBuf.ProtoMember(13, IsRequired = true, Name=@"isDevUser", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public bool isDevUser
        {
            get { return _isDevUser; }
            set { _isDevUser = value; }
        }
        [global::ProtoBuf.ProtoMember(14, IsRequired = true, Name=@"LoginAccount", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string LoginAccount
        {
            get { return _LoginAccount; }
            set { _LoginAccount = value; }
        }
        /// <summary>
        /// ThirdPartyInfo is a repeated nested message at tag 15, the last tag whose key fits in
        /// one byte.
        /// </summary>
        [global::ProtoBuf.ProtoMember(15, Name=@"ThirdPartyInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<Command.ThirdPartyLoginInfo> ThirdPartyInfo
        {
            get { return _ThirdPartyInfo; }
        }
        /// <summary>
        /// Pass also appears in LoginReq at tag 2; here it sits at tag 16, whose key of 130 is
        /// above 127 and so takes two bytes.
        /// </summary>
        [global::ProtoBuf.ProtoMember(16, IsRequired = true, Name=@"Pass", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string Pass
        {
            get { return _Pass; }
            set { _Pass = value; }
        }
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
}

#pragma warning restore CS1591, CS0612, CS3021, IDE1006
