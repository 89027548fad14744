/*
 * Serializes and deserializes a fixed set of Command message types with protobuf-net by mapping
 * each type to an integer key and dispatching on that key to a type-specific Write or Read
 * overload. The static constructor fills the knownTypes table, giving keys 0 through 60 in
 * declaration order. Serialize and Deserialize use the same numbering, so the table and both
 * switch statements must stay aligned. Enum keys 58 and 59 deserialize through helper methods that
 * handle a null incoming value. Object is the last entry, key 60.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;


    public sealed partial class ProtoModelSerializer : ProtoBuf.Meta.TypeModel
    {
        /// <summary>
        /// Takes no arguments and sets no state; the type table is static, so every instance shares
        /// the same mapping.
        /// </summary>
        public ProtoModelSerializer()
        {
        }

        /// <summary>
        /// Runs once, before the first instance is created or any static member is used, so
        /// knownTypes is filled before Serialize or Deserialize can be called.
        /// </summary>
        static ProtoModelSerializer()
        {
            // The capacity of 61 matches the 61 entries, keys 0 through 60, so the dictionary is
            // not resized while it is filled. Each key must equal the matching case number in
            // Serialize and Deserialize. For example, Command.OrderReq has key 19, and case 19 in
            // both switches casts to OrderReq. Inserting a type in the middle would move every
            // later key and break that match unless both switches are renumbered too. A duplicate
            // type would make the collection initializer's Add throw, which fails the static
            // constructor.
            knownTypes = new Dictionary<System.Type, int>(61)
            {
                {typeof (Command.Products), 0},
                {typeof (Command.CarProduct), 1},
                {typeof (Command.YearCar), 2},
                {typeof (Command.CarBrand), 3},
                {typeof (Command.Car), 4},
                {typeof (Command.Product0Info), 5},
                {typeof (Command.Product1Imgs), 6},
                {typeof (Command.Product2Imgs), 7},
                {typeof (Command.Product3Imgs), 8},
                {typeof (Command.MaterailsConfig), 9},
                {typeof (Command.PackageInfo), 10},
                {typeof (Command.CarProductInfo), 11},
                {typeof (Command.ProductPackage), 12},
                {typeof (Command.CarPartImg), 13},
                {typeof (Command.CarPartPrice), 14},
                {typeof (Command.LoginReq), 15},
                {typeof (Command.LoginResult), 16},
                {typeof (Command.ThirdPartyLoginInfo), 17},
                {typeof (Command.ContractInfo), 18},
                {typeof (Command.OrderReq), 19},
                {typeof (Command.OrderResult), 20},
                {typeof (Command.ClientOrderInfo), 21},
                {typeof (Command.OrderSetService), 22},
                {typeof (Command.OrderSetProduct), 23},
                {typeof (Command.ClientOrderOperation), 24},
                {typeof (Command.OrderNoteInfo), 25},
                {typeof (Command.ClientOrderNoteReq), 26},
                {typeof (Command.ClientOrderPhotoReq), 27},
                {typeof (Command.ClientUpdateInfo), 28},
                {typeof (Command.GetYearListResult), 29},
                {typeof (Command.GetBrandListResult), 30},
                {typeof (Command.GetCarByYearBrandResult), 31},
                {typeof (Command.GetYearList2Result), 32},
                {typeof (Command.GetCarBrandListResult), 33},
                {typeof (Command.GetCarByBrandResult), 34},
                {typeof (Command.GetCarProductBrandResult), 35},
                {typeof (Command.GetCarProductListResult), 36},
                {typeof (Command.GetCarProduct1ListResult), 37},
                {typeof (Command.GetProduct1ImgsResult), 38},
                {typeof (Command.GetProduct2ImgsResult), 39},
                {typeof (Command.GetProduct3ImgsResult), 40},
                {typeof (Command.QueryOrderResult), 41},
                {typeof (Command.QueryOrderNoteResult), 42},
                {typeof (Command.RegReq), 43},
                {typeof (Command.AddPartnerReq), 44},
                {typeof (Command.MarketTypes), 45},
                {typeof (Command.MarketBrands), 46},
                {typeof (Command.MarketItems), 47},
                {typeof (Command.MarketItem), 48},
                {typeof (Command.MarketItemsV2), 49},
                {typeof (Command.MarketItemV2), 50},
                {typeof (Command.AddMarketItemReq), 51},
                {typeof (Command.AddMarketItemReqV2), 52},
                {typeof (Command.EditMarketItemReq), 53},
                {typeof (Command.EditMarketItemReqV2), 54},
                {typeof (Command.UpdatePassReq), 55},
                {typeof (Command.RegClientInfo), 56},
                {typeof (Command.PrePay), 57},
                {typeof (Command.EnumOrderOperation), 58},
                {typeof (Command.SystemLanguage), 59},
                {typeof (object), 60},
            };
        }

        /// <summary>
        /// Writes value to dest using the overload picked by modelKey, the number knownTypes gives
        /// the value's type. Each case casts value to its type and calls the Write overload for
        /// that type. A wrong key causes an InvalidCastException from the cast instead of a
        /// mismatched encoding. A key outside 0 to 60 matches no case, so nothing is written and no
        /// error is raised.
        /// </summary>
        protected override void Serialize(int modelKey, object value, ProtoWriter dest) 
        {
            // The cases run in the same order as the knownTypes entries, so case n handles the
            // type with key n. For example, with modelKey 20 the value is cast to OrderResult and
            // written.
            switch (modelKey)
            {
                // A null value still casts to a reference type without throwing; what happens next
                // depends on the Write overload for that type.
                case 0:
                    Write((Command.Products)value, dest);
                    break;
                case 1:
                    Write((Command.CarProduct)value, dest);
                    break;
                case 2:
                    Write((Command.YearCar)value, dest);
                    break;
                case 3:
                    Write((Command.CarBrand)value, dest);
                    break;
                case 4:
                    Write((Command.Car)value, dest);
                    break;
                case 5:
                    Write((Command.Product0Info)value, dest);
                    break;
                case 6:
                    Write((Command.Product1Imgs)value, dest);
                    break;
                case 7:
                    Write((Command.Product2Imgs)value, dest);
                    break;
                case 8:
                    Write((Command.Product3Imgs)value, dest);
                    break;
                case 9:
                    Write((Command.MaterailsConfig)value, dest);
                    break;
                case 10:
                    Write((Command.PackageInfo)value, dest);
                    break;
                case 11:
                    Write((Command.CarProductInfo)value, dest);
                    break;
                case 12:
                    Write((Command.ProductPackage)value, dest);
                    break;
                case 13:
                    Write((Command.CarPartImg)value, dest);
                    break;
                case 14:
                    Write((Command.CarPartPrice)value, dest);
                    break;
                case 15:
                    Write((Command.LoginReq)value, dest);
                    break;
                case 16:
                    Write((Command.LoginResult)value, dest);
                    break;
                case 17:
                    Write((Command.ThirdPartyLoginInfo)value, dest);
                    break;
                case 18:
                    Write((Command.ContractInfo)value, dest);
                    break;
                case 19:
                    Write((Command.OrderReq)value, dest);
                    break;
                case 20:
                    Write((Command.OrderResult)value, dest);
                    break;
                case 21:
                    Write((Command.ClientOrderInfo)value, dest);
                    break;
                case 22:
                    Write((Command.OrderSetService)value, dest);
                    break;
                case 23:
                    Write((Command.OrderSetProduct)value, dest);
                    break;
                case 24:
                    Write((Command.ClientOrderOperation)value, dest);
                    break;
                case 25:
                    Write((Command.OrderNoteInfo)value, dest);
                    break;
                case 26:
                    Write((Command.ClientOrderNoteReq)value, dest);
                    break;
                case 27:
                    Write((Command.ClientOrderPhotoReq)value, dest);
                    break;
                case 28:
                    Write((Command.ClientUpdateInfo)value, dest);
                    break;
                case 29:
                    Write((Command.GetYearListResult)value, dest);
                    break;
                case 30:
                    Write((Command.GetBrandListResult)value, dest);
                    break;
                case 31:
                    Write((Command.GetCarByYearBrandResult)value, dest);
                    break;
                case 32:
                    Write((Command.GetYearList2Result)value, dest);
                    break;
                case 33:
                    Write((Command.GetCarBrandListResult)value, dest);
                    break;
                case 34:
                    Write((Command.GetCarByBrandResult)value, dest);
                    break;
                case 35:
                    Write((Command.GetCarProductBrandResult)value, dest);
                    break;
                case 36:
                    Write((Command.GetCarProductListResult)value, dest);
                    break;
                case 37:
                    Write((Command.GetCarProduct1ListResult)value, dest);
                    break;
                case 38:
                    Write((Command.GetProduct1ImgsResult)value, dest);
                    break;
                case 39:
                    Write((Command.GetProduct2ImgsResult)value, dest);
                    break;
                case 40:
                    Write((Command.GetProduct3ImgsResult)value, dest);
                    break;
                case 41:
                    Write((Command.QueryOrderResult)value, dest);
                    break;
                case 42:
                    Write((Command.QueryOrderNoteResult)value, dest);
                    break;
                case 43:
                    Write((Command.RegReq)value, dest);
                    break;
                case 44:
                    Write((Command.AddPartnerReq)value, dest);
                    break;
                case 45:
                    Write((Command.MarketTypes)value, dest);
                    break;
                case 46:
                    Write((Command.MarketBrands)value, dest);
                    break;
                case 47:
                    Write((Command.MarketItems)value, dest);
                    break;
                case 48:
                    Write((Command.MarketItem)value, dest);
                    break;
                case 49:
                    Write((Command.MarketItemsV2)value, dest);
                    break;
                case 50:
                    Write((Command.MarketItemV2)value, dest);
                    break;
                case 51:
                    Write((Command.AddMarketItemReq)value, dest);
                    break;
                case 52:
                    Write((Command.AddMarketItemReqV2)value, dest);
                    break;
                case 53:
                    Write((Command.EditMarketItemReq)value, dest);
                    break;
                case 54:
                    Write((Command.EditMarketItemReqV2)value, dest);
                    break;
                case 55:
                    Write((Command.UpdatePassReq)value, dest);
                    break;
                case 56:
                    Write((Command.RegClientInfo)value, dest);
                    break;
                case 57:
                    Write((Command.PrePay)value, dest);
                    break;
                // EnumOrderOperation is cast straight from the boxed value here, so a null value
                // would throw during unboxing. On the read side, ReadEnumOrderOperation handles
                // null.
                case 58:
                    Write((Command.EnumOrderOperation)value, dest);
                    break;
                case 59:
                    Write((Command.SystemLanguage)value, dest);
                    break;
                // Key 60 belongs to System.Object, so no cast is needed, and value goes to the
                // Write overload that takes object.
                case 60:
                    Write(value, dest);
                    break;
            }
        }

        /// <summary>
        /// Reads one value from source for the type chosen by modelKey and returns it boxed as
        /// object. value is the existing instance passed to the Read overload, and the switch
        /// returns whatever that overload produces. For reference types the cast keeps a null
        /// value, but enum keys go through helpers because unboxing null to an enum would throw.
        /// </summary>
        protected override object Deserialize(int modelKey, object value, ProtoReader source)
        {
            // Uses the same numbering as Serialize and knownTypes, so data written under key n
            // must be read back under key n.
            switch (modelKey)
            {
                // Case 0 is Command.Products. Every class case up to 57 follows the same
                // cast-then-Read pattern.
                case 0:
                    return Read((Command.Products)value, source);
                case 1:
                    return Read((Command.CarProduct)value, source);
                case 2:
                    return Read((Command.YearCar)value, source);
                case 3:
                    return Read((Command.CarBrand)value, source);
                case 4:
                    return Read((Command.Car)value, source);
                case 5:
                    return Read((Command.Product0Info)value, source);
                case 6:
                    return Read((Command.Product1Imgs)value, source);
                case 7:
                    return Read((Command.Product2Imgs)value, source);
                case 8:
                    return Read((Command.Product3Imgs)value, source);
                case 9:
                    return Read((Command.MaterailsConfig)value, source);
                case 10:
                    return Read((Command.PackageInfo)value, source);
                case 11:
                    return Read((Command.CarProductInfo)value, source);
                case 12:
                    return Read((Command.ProductPackage)value, source);
                case 13:
                    return Read((Command.CarPartImg)value, source);
                case 14:
                    return Read((Command.CarPartPrice)value, source);
                case 15:
                    return Read((Command.LoginReq)value, source);
                case 16:
                    return Read((Command.LoginResult)value, source);
                case 17:
                    return Read((Command.ThirdPartyLoginInfo)value, source);
                case 18:
                    return Read((Command.ContractInfo)value, source);
                case 19:
                    return Read((Command.OrderReq)value, source);
                case 20:
                    return Read((Command.OrderResult)value, source);
                case 21:
                    return Read((Command.ClientOrderInfo)value, source);
                case 22:
                    return Read((Command.OrderSetService)value, source);
                case 23:
                    return Read((Command.OrderSetProduct)value, source);
                case 24:
                    return Read((Command.ClientOrderOperation)value, source);
                case 25:
                    return Read((Command.OrderNoteInfo)value, source);
                case 26:
                    return Read((Command.ClientOrderNoteReq)value, source);
                case 27:
                    return Read((Command.ClientOrderPhotoReq)value, source);
                case 28:
                    return Read((Command.ClientUpdateInfo)value, source);
                case 29:
                    return Read((Command.GetYearListResult)value, source);
                case 30:
                    return Read((Command.GetBrandListResult)value, source);
                case 31:
                    return Read((Command.GetCarByYearBrandResult)value, source);
                case 32:
                    return Read((Command.GetYearList2Result)value, source);
                case 33:
                    return Read((Command.GetCarBrandListResult)value, source);
                case 34:
                    return Read((Command.GetCarByBrandResult)value, source);
                case 35:
                    return Read((Command.GetCarProductBrandResult)value, source);
                case 36:
                    return Read((Command.GetCarProductListResult)value, source);
                case 37:
                    return Read((Command.GetCarProduct1ListResult)value, source);
                case 38:
                    return Read((Command.GetProduct1ImgsResult)value, source);
                case 39:
                    return Read((Command.GetProduct2ImgsResult)value, source);
                case 40:
                    return Read((Command.GetProduct3ImgsResult)value, source);
                case 41:
                    return Read((Command.QueryOrderResult)value, source);
                case 42:
                    return Read((Command.QueryOrderNoteResult)value, source);
                case 43:
                    return Read((Command.RegReq)value, source);
                case 44:
                    return Read((Command.AddPartnerReq)value, source);
                case 45:
                    return Read((Command.MarketTypes)value, source);
                case 46:
                    return Read((Command.MarketBrands)value, source);
                case 47:
                    return Read((Command.MarketItems)value, source);
                case 48:
                    return Read((Command.MarketItem)value, source);
                case 49:
                    return Read((Command.MarketItemsV2)value, source);
                case 50:
                    return Read((Command.MarketItemV2)value, source);
                case 51:
                    return Read((Command.AddMarketItemReq)value, source);
                case 52:
                    return Read((Command.AddMarketItemReqV2)value, source);
                case 53:
                    return Read((Command.EditMarketItemReq)value, source);
                case 54:
                    return Read((Command.EditMarketItemReqV2)value, source);
                case 55:
                    return Read((Command.UpdatePassReq)value, source);
                case 56:
                    return Read((Command.RegClientInfo)value, source);
                case 57:
                    return Read((Command.PrePay)value, source);
                // EnumOrderOperation is a value type, so this key goes through a helper that
                // checks for null before unboxing, unlike the direct casts above.
                case 58:
                    return ReadEnumOrderOperation(value, source);
                // SystemLanguage has the same null-safe unboxing as key 58.
                case 59:
                    return ReadSystemLanguage(value, source);
                // Key 60, System.Object, passes value uncast to the object Read overload.
                case 60:
                    return Read(value, source);
            }
            // Reached only when modelKey matches no case, that is, any key outside 0 to 60. The
            // caller gets null instead of an exception.
            return null;
        }

        /// <summary>
        /// Unboxes the incoming value as EnumOrderOperation when one is present, or falls back to
        /// the enum's default, and then calls the typed Read overload. The result is boxed again
        /// for Deserialize's object return.
        /// </summary>
        internal static object ReadEnumOrderOperation(object value, ProtoReader source)
        {
            // A direct cast of null to the enum would throw NullReferenceException, so the null
            // case must be split off first.
            if (value != null)
            {
                return Read((Command.EnumOrderOperation)value, source);
            }
            // default(Command.EnumOrderOperation) is the enum's zero value. For example,
            // Deserialize(58, null, source) arrives here and passes that zero value as the
            // starting value to Read.
            return Read(default(Command.EnumOrderOperation), source);
        }

        /// <summary>
        /// Does the same null-safe unboxing as ReadEnumOrderOperation, for the SystemLanguage enum
        /// used by key 59.
        /// </summary>
        internal static object ReadSystemLanguage(object value, ProtoReader source)
        {
            if (value != null)
            {
                return Read((Command.SystemLanguage)value, source);
            }
            // With no incoming value, Read starts from SystemLanguage's zero value, the same
            // fallback as for EnumOrderOperation.
            return Read(default(Command.SystemLanguage), source);
        }
    }
