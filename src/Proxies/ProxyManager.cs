/*
 * Static slots through which the TS code reaches IMS data: a thin service for lookups by Guid, and
 * a thick one that loads and saves the stored WARP cache. The host and the tests put one object in
 * both before using the TS control.
 */
using System;
using Entities;

namespace Proxies
{
    /// <summary>
    /// Data services of the IMS, set by the host when it starts
    /// </summary>
    public static class ProxyManager
    {
        public static IThinDataService ThinDataServiceProxy { get; set; }
        public static IThickDataService ThickDataServiceProxy { get; set; }
    }

    public interface IThinDataService
    {
        string GetAgencyCode(Guid agencyUID, Guid carrierUID);
        Agency GetAgency(Guid agencyUID);
        Customer GetCustomer(Guid customerUID);
        PolicyTerm GetLatestPolicyTerm(Guid policyUID);
        PolicyLine GetPolicyLine(Guid policyLineUID);
        Carrier GetTsCarrier(Guid carrierUID);
    }

    public interface IThickDataService
    {
        WarpCache GetWarpCache();
        void SaveWarpCache(byte[] fileData);
    }
}
