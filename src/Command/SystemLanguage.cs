/*
 * Lists the languages a SystemLanguage value can name, as an enum that is marked serializable and
 * is also a protobuf-net contract. Each member carries a ProtoEnum attribute that repeats its
 * number and gives the name used in the contract. Every Value equals the member's C# constant, so
 * a cast to int and the number sent on the wire agree. The numbers run from 0 to 42 without gaps,
 * and renumbering a member would change how stored or transmitted values are read back.
 */
using System;
using ProtoBuf;

namespace Command
{
    /// <summary>
    /// The Name given here fixes the enum's contract name separately from the C# identifier.
    /// </summary>
    [Serializable, ProtoContract(Name = @"SystemLanguage")]
    public enum SystemLanguage
    {
        /// <summary>
        /// The contract name keeps the underscore that the C# member drops. Because its value is 0,
        /// this member is also what an uninitialised SystemLanguage variable or field holds.
        /// </summary>
        [ProtoEnum(Name = @"Chinese_Simplified", Value = 0)]
        ChineseSimplified = 0,
        /// <summary>
        /// The contract name again differs from the C# name by its underscore.
        /// </summary>
        [ProtoEnum(Name = @"Chinese_Traditional", Value = 1)]
        ChineseTraditional = 1,
        [ProtoEnum(Name = @"English", Value = 2)]
        English = 2,
        [ProtoEnum(Name = @"French", Value = 3)]
        French = 3,
        [ProtoEnum(Name = @"Italian", Value = 4)]
        Italian = 4,
        [ProtoEnum(Name = @"German", Value = 5)]
        German = 5,
        [ProtoEnum(Name = @"Japanese", Value = 6)]
        Japanese = 6,
        [ProtoEnum(Name = @"Korean", Value = 7)]
        Korean = 7,
        [ProtoEnum(Name = @"Thai", Value = 8)]
        Thai = 8,
        /// <summary>
        /// The regional Chinese variants take their own numbers instead of sharing 0 or 1.
        /// </summary>
        [ProtoEnum(Name = @"ChineseSimplifiedSingapore", Value = 9)]
        ChineseSimplifiedSingapore = 9,
        [ProtoEnum(Name = @"Portuguese", Value = 10)]
        Portuguese = 10,
        [ProtoEnum(Name = @"Spanish", Value = 11)]
        Spanish = 11,
        [ProtoEnum(Name = @"Hebrew", Value = 12)]
        Hebrew = 12,
        [ProtoEnum(Name = @"Arabic", Value = 13)]
        Arabic = 13,
        [ProtoEnum(Name = @"Indonesian", Value = 14)]
        Indonesian = 14,
        [ProtoEnum(Name = @"Malayalam", Value = 15)]
        Malayalam = 15,
        [ProtoEnum(Name = @"Persian", Value = 16)]
        Persian = 16,
        [ProtoEnum(Name = @"Turkish", Value = 17)]
        Turkish = 17,
        [ProtoEnum(Name = @"Czech", Value = 18)]
        Czech = 18,
        [ProtoEnum(Name = @"Danish", Value = 19)]
        Danish = 19,
        [ProtoEnum(Name = @"Dutch", Value = 20)]
        Dutch = 20,
        [ProtoEnum(Name = @"Greek", Value = 21)]
        Greek = 21,
        [ProtoEnum(Name = @"Finnish", Value = 22)]
        Finnish = 22,
        [ProtoEnum(Name = @"Hungarian", Value = 23)]
        Hungarian = 23,
        [ProtoEnum(Name = @"Norwegian", Value = 24)]
        Norwegian = 24,
        [ProtoEnum(Name = @"Polish", Value = 25)]
        Polish = 25,
        [ProtoEnum(Name = @"Romanian", Value = 26)]
        Romanian = 26,
        [ProtoEnum(Name = @"Russian", Value = 27)]
        Russian = 27,
        [ProtoEnum(Name = @"Swedish", Value = 28)]
        Swedish = 28,
        [ProtoEnum(Name = @"Ukrainian", Value = 29)]
        Ukrainian = 29,
        [ProtoEnum(Name = @"Vietnamese", Value = 30)]
        Vietnamese = 30,
        [ProtoEnum(Name = @"ChineseTraditionalHongKong", Value = 31)]
        ChineseTraditionalHongKong = 31,
        [ProtoEnum(Name = @"ChineseTraditionalTaiwan", Value = 32)]
        ChineseTraditionalTaiwan = 32,
        [ProtoEnum(Name = @"Afrikaans", Value = 33)]
        Afrikaans = 33,
        [ProtoEnum(Name = @"Basque", Value = 34)]
        Basque = 34,
        [ProtoEnum(Name = @"Belarusian", Value = 35)]
        Belarusian = 35,
        [ProtoEnum(Name = @"Bulgarian", Value = 36)]
        Bulgarian = 36,
        [ProtoEnum(Name = @"Catalan", Value = 37)]
        Catalan = 37,
        [ProtoEnum(Name = @"Esperanto", Value = 38)]
        Esperanto = 38,
        [ProtoEnum(Name = @"Estonian", Value = 39)]
        Estonian = 39,
        [ProtoEnum(Name = @"Faroese", Value = 40)]
        Faroese = 40,
        [ProtoEnum(Name = @"Icelandic", Value = 41)]
        Icelandic = 41,
        /// <summary>
        /// Indonesian2 has its own number, separate from Indonesian at 14, so code and wire data
        /// treat the two as distinct values.
        /// </summary>
        [ProtoEnum(Name = @"Indonesian2", Value = 42)]
        Indonesian2 = 42
    }
}
