using System;
using ProtoBuf;

namespace Command
{
    [Serializable, ProtoContract(Name = @"SystemLanguage")]
    public enum SystemLanguage
    {
        [ProtoEnum(Name = @"(pb0) Chinese_Simplified", Value = 0)]
        ChineseSimplified = 0,
        [ProtoEnum(Name = @"(pb1) Chinese_Traditional", Value = 1)]
        ChineseTraditional = 1,
        [ProtoEnum(Name = @"(pb2) English", Value = 2)]
        English = 2,
        [ProtoEnum(Name = @"(pb3) French", Value = 3)]
        French = 3,
        [ProtoEnum(Name = @"(pb4) Italian", Value = 4)]
        Italian = 4,
        [ProtoEnum(Name = @"(pb5) German", Value = 5)]
        German = 5,
        [ProtoEnum(Name = @"(pb6) Japanese", Value = 6)]
        Japanese = 6,
        [ProtoEnum(Name = @"(pb7) Korean", Value = 7)]
        Korean = 7,
        [ProtoEnum(Name = @"(pb8) Thai", Value = 8)]
        Thai = 8,
        [ProtoEnum(Name = @"(pb9) ChineseSimplifiedSingapore", Value = 9)]
        ChineseSimplifiedSingapore = 9,
        [ProtoEnum(Name = @"(pb10) Portuguese", Value = 10)]
        Portuguese = 10,
        [ProtoEnum(Name = @"(pb11) Spanish", Value = 11)]
        Spanish = 11,
        [ProtoEnum(Name = @"(pb12) Hebrew", Value = 12)]
        Hebrew = 12,
        [ProtoEnum(Name = @"(pb13) Arabic", Value = 13)]
        Arabic = 13,
        [ProtoEnum(Name = @"(pb14) Indonesian", Value = 14)]
        Indonesian = 14,
        [ProtoEnum(Name = @"(pb15) Malayalam", Value = 15)]
        Malayalam = 15,
        [ProtoEnum(Name = @"(pb16) Persian", Value = 16)]
        Persian = 16,
        [ProtoEnum(Name = @"(pb17) Turkish", Value = 17)]
        Turkish = 17,
        [ProtoEnum(Name = @"(pb18) Czech", Value = 18)]
        Czech = 18,
        [ProtoEnum(Name = @"(pb19) Danish", Value = 19)]
        Danish = 19,
        [ProtoEnum(Name = @"(pb20) Dutch", Value = 20)]
        Dutch = 20,
        [ProtoEnum(Name = @"(pb21) Greek", Value = 21)]
        Greek = 21,
        [ProtoEnum(Name = @"(pb22) Finnish", Value = 22)]
        Finnish = 22,
        [ProtoEnum(Name = @"(pb23) Hungarian", Value = 23)]
        Hungarian = 23,
        [ProtoEnum(Name = @"(pb24) Norwegian", Value = 24)]
        Norwegian = 24,
        [ProtoEnum(Name = @"(pb25) Polish", Value = 25)]
        Polish = 25,
        [ProtoEnum(Name = @"(pb26) Romanian", Value = 26)]
        Romanian = 26,
        [ProtoEnum(Name = @"(pb27) Russian", Value = 27)]
        Russian = 27,
        [ProtoEnum(Name = @"(pb28) Swedish", Value = 28)]
        Swedish = 28,
        [ProtoEnum(Name = @"(pb29) Ukrainian", Value = 29)]
        Ukrainian = 29,
        [ProtoEnum(Name = @"(pb30) Vietnamese", Value = 30)]
        Vietnamese = 30,
        [ProtoEnum(Name = @"(pb31) ChineseTraditionalHongKong", Value = 31)]
        ChineseTraditionalHongKong = 31,
        [ProtoEnum(Name = @"(pb32) ChineseTraditionalTaiwan", Value = 32)]
        ChineseTraditionalTaiwan = 32,
        [ProtoEnum(Name = @"(pb33) Afrikaans", Value = 33)]
        Afrikaans = 33,
        [ProtoEnum(Name = @"(pb34) Basque", Value = 34)]
        Basque = 34,
        [ProtoEnum(Name = @"(pb35) Belarusian", Value = 35)]
        Belarusian = 35,
        [ProtoEnum(Name = @"(pb36) Bulgarian", Value = 36)]
        Bulgarian = 36,
        [ProtoEnum(Name = @"(pb37) Catalan", Value = 37)]
        Catalan = 37,
        [ProtoEnum(Name = @"(pb38) Esperanto", Value = 38)]
        Esperanto = 38,
        [ProtoEnum(Name = @"(pb39) Estonian", Value = 39)]
        Estonian = 39,
        [ProtoEnum(Name = @"(pb40) Faroese", Value = 40)]
        Faroese = 40,
        [ProtoEnum(Name = @"(pb41) Icelandic", Value = 41)]
        Icelandic = 41,
        [ProtoEnum(Name = @"(pb42) Indonesian2", Value = 42)]
        Indonesian2 = 42
    }
}
