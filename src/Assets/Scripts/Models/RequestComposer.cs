/*
 * Declares the request bodies the client sends to its HTTP server. Each one is a plain class of
 * public fields that MainScript passes to JsonFx's JsonWriter.Serialize, as it does with LoginReq
 * and RegClientInfo. The field names, casing included, therefore become the JSON member names.
 * Strings start as empty strings and lists as empty lists, so an untouched field is sent as an
 * empty value rather than null.
 */
using System.Collections.Generic;
using Command;
using JsonFx.Json;
using UnityEngine;

namespace Assets.Scripts.Models
{
    /// <summary>
    /// MainScript sends this to the Login action, filled with the Name and Pass kept in
    /// LocalSaveData.
    /// </summary>
    public class LoginReq
    {
        public string Account = string.Empty;
        public string Pass = string.Empty;
    }

    public class RegReq
    {
        public string Account = string.Empty;
        public string Code = string.Empty;
        public string Pass = string.Empty;
    }

    /// <summary>
    /// Unlike the other requests, its field names are lowercase, and its images are lists of
    /// strings rather than one ImgJson string.
    /// </summary>
    public class AddPartnerReq
    {   
        public string address = string.Empty;
        public string contactName = string.Empty;
        public string contactNumber = string.Empty;
        public List<string> credImgJson = new List<string>();
        public string name = string.Empty;
        public List<string> storeImgJson = new List<string>();
    }

    public class AddMarketItemReq
    {
        public string About = string.Empty;
        public string Brand = string.Empty;
        public string City = string.Empty;
        public string ContactNumber = string.Empty;
        public string County = string.Empty;
        public string ImgJson = string.Empty;
        public string Name = string.Empty;
        /// <summary>
        /// An int, so an unset price is sent as 0.
        /// </summary>
        public int Price;
        public string TypeId = string.Empty;
    }

    /// <summary>
    /// Swaps the Name, Brand, City and County fields of AddMarketItemReq for Module and P0 to P5.
    /// It also adds IsSale, which stays true unless it is set.
    /// </summary>
    public class AddMarketItemReqV2
    {
        public int Module;
        public string P0 = string.Empty;
        public string P1 = string.Empty;
        public string P2 = string.Empty;
        public string P3 = string.Empty;
        public string P4 = string.Empty;
        public string P5 = string.Empty;

        public string About = string.Empty;

        public string ContactNumber = string.Empty;

        public string ImgJson = string.Empty;

        public int Price;
        public string TypeId = string.Empty;
        public bool IsSale = true;
    }

    public class EditMarketItemReq
    {
        public string About = string.Empty;
        public string Brand = string.Empty;
        public string City = string.Empty;
        public string ContactNumber = string.Empty;
        public string County = string.Empty;
        public string Id = string.Empty;
        public string ImgJson = string.Empty;
        public string Name = string.Empty;
        public int Price;
        public string TypeId = string.Empty;
    }

    public class EditMarketItemReqV2
    {
        public int Module;
        /// <summary>
        /// An int here, while EditMarketItemReq carries Id as a string.
        /// </summary>
        public int Id;
        public string P0 = string.Empty;
        public string P1 = string.Empty;
        public string P2 = string.Empty;
        public string P3 = string.Empty;
        public string P4 = string.Empty;
        public string P5 = string.Empty;

        public string About = string.Empty;

        public string ContactNumber = string.Empty;

        public string ImgJson = string.Empty;

        public int Price;
        public string TypeId = string.Empty;
    }

    public class OrderReq
    {
        public string CarId = string.Empty;
        public string ClientOrderTime = string.Empty;
        public string CustomerCarId = string.Empty;
        public string CustomerCarNumber = string.Empty;
        public string CustomerName = string.Empty;
        public string CustomerPhone = string.Empty;
        public string Note = string.Empty;
        public string OrderDetailInfo = string.Empty;
        public List<string> PackageIds = new List<string>();
        public List<string> Photos = new List<string>();
        public string ProductId = string.Empty;
        public int ServiceId;
        /// <summary>
        /// Starts at 1 rather than 0, so a request built without setting it still carries type 1.
        /// </summary>
        public int OrderType = 1;
    }

    public class ClientOrderNoteReq
    {
        public string Note = string.Empty;
        public string OrderId = string.Empty;
        public string Img = string.Empty;
    }

    public class UpdatePassReq
    {
        public string NewPass = string.Empty;
        public string OldPass = string.Empty;
    }

    /// <summary>
    /// MainScript.ClientReg builds this after a successful login. ClientGuid holds
    /// SystemInfo.deviceUniqueIdentifier, and SystemInfo holds the formatted hardware report.
    /// </summary>
    public class RegClientInfo
    {
        public string Account = string.Empty;
        public string ClientGuid = string.Empty;
        public string SystemInfo = string.Empty;
    }

    public class OrderSetService
    {
        /// <summary>
        /// A float amount, while ServiceTime and ServiceDayCount are sent as strings.
        /// </summary>
        public float ChangeMoney;
        public string OrderId = string.Empty;
        public string ServiceTime = string.Empty;
        public string ServiceDayCount = string.Empty;
    }

    public class OrderSetProduct
    {
        public string OrderId = string.Empty;
        public string ExpressCompany = string.Empty;
        public string ExpressNum = string.Empty;
    }

    public class PrePay
    {
        /// <summary>
        /// A float, like ChangeMoney in OrderSetService.
        /// </summary>
        public float PayMoney;
        public string OrderId = string.Empty;
        public string PayChannel = string.Empty;
        public string WorkFlowId = string.Empty;
    }
}
