// Stand-in for the IMS data service, the server behind ProxyManager (not to be had here):
// its tables in memory, read from an XML file.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Serialization;
using Entities;
using Proxies;

namespace IMS
{
    public class DataService : IThinDataService, IThickDataService
    {
        public List<Agency> Agencies = new List<Agency>();
        public List<Carrier> Carriers = new List<Carrier>();
        public List<Customer> Customers = new List<Customer>();
        public List<Policy> Policies = new List<Policy>();
        public List<PolicyLine> PolicyLines = new List<PolicyLine>();
        public List<TSAgencyRecord> TSAgencyRecords = new List<TSAgencyRecord>();
        public WarpCache WarpCache;

        public static DataService Load(string file)
        {
            using (FileStream fs = File.OpenRead(file))
                return (DataService)new XmlSerializer(typeof(DataService)).Deserialize(fs);
        }

        public string GetAgencyCode(Guid agencyUID, Guid carrierUID)
        {
            return TSAgencyRecords.Where(r => r.AgencyUID == agencyUID && r.CarrierUID == carrierUID)
                                  .Select(r => r.AgencyCode).FirstOrDefault();
        }

        public Agency GetAgency(Guid agencyUID)
        {
            return Agencies.FirstOrDefault(a => a.UID == agencyUID);
        }

        public Customer GetCustomer(Guid customerUID)
        {
            return Customers.FirstOrDefault(c => c.UID == customerUID);
        }

        /// <summary>
        /// The term with the latest effective date; its policy lists its terms latest first
        /// </summary>
        public PolicyTerm GetLatestPolicyTerm(Guid policyUID)
        {
            Policy policy = Policies.First(p => p.UID == policyUID);
            policy.PolicyTerms = policy.PolicyTerms.OrderByDescending(t => t.EffectiveDate).ToList();
            policy.PolicyTerms.ForEach(t => t.Policy = policy);
            return policy.PolicyTerms[0];
        }

        public PolicyLine GetPolicyLine(Guid policyLineUID)
        {
            return PolicyLines.FirstOrDefault(l => l.UID == policyLineUID);
        }

        public Carrier GetTsCarrier(Guid carrierUID)
        {
            return Carriers.FirstOrDefault(c => c.UID == carrierUID);
        }

        public WarpCache GetWarpCache()
        {
            return WarpCache;
        }

        public void SaveWarpCache(byte[] fileData)
        {
            WarpCache = new WarpCache { FileData = fileData };
        }
    }
}
