/*
 * Plain data classes for the IMS records the TS control reads: agencies, carriers with their TS
 * vendor codes, customers with contacts, policies with terms and lines, agency codes per carrier,
 * the stored WARP cache and the signed-in user. They hold no behaviour. Records link to each other
 * by Guid. For example, a Policy names its customer, carrier and policy line by UID, and a
 * TSAgencyRecord pairs an agency with a carrier to hold that agency's code.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Entities
{
    public class Agency
    {
        public Guid UID { get; set; }
        public string DisplayName { get; set; }
        public string Street1 { get; set; }
        public string Street2 { get; set; }
        public string City { get; set; }
        public string State { get; set; }
        public string Zip { get; set; }
    }

    public class Carrier
    {
        public Guid UID { get; set; }
        public TSVendor TSVendor { get; set; }
    }

    public class TSVendor
    {
        public List<TSVendorCode> TSVendorCodes { get; set; }
    }

    public class TSVendorCode
    {
        public string Code { get; set; }
        public string Description { get; set; }
        public string ProductID { get; set; }
        public List<CommandContainer> Commands { get; set; }
    }

    /// <summary>
    /// One menu command, kept as a button's Tag. In the tests the Loss Run button's tag holds
    /// Command VLOSSRUN, ProductCode HO (the vendor code) and ProductID 2 (that code's ProductID).
    /// </summary>
    public class CommandContainer
    {
        public string Command { get; set; }
        public string Description { get; set; }
        public string ProductID { get; set; }
        public string ProductCode { get; set; }
    }

    public class Customer
    {
        public Guid UID { get; set; }
        public Guid AgencyUID { get; set; }
        public Contact PrimaryContact { get; set; }
    }

    public class Contact
    {
        public string FirstName { get; set; }
        public string LastName { get; set; }
        public string Salutation { get; set; }
        public string CompanyName { get; set; }
        public List<Address> Addresses { get; set; }
        public List<PhoneNumber> PhoneNumbers { get; set; }
    }

    public class Address
    {
        public string Street1 { get; set; }
        public string Street2 { get; set; }
        public string City { get; set; }
        public string State { get; set; }
        public string Zip { get; set; }
    }

    public class PhoneNumber
    {
        public string PhoneNumber1 { get; set; }
        public string PhoneType { get; set; }
    }

    public class Policy
    {
        public Guid UID { get; set; }
        public Guid CustomerUID { get; set; }
        public Guid CarrierUID { get; set; }
        public Guid PolicyLineUID { get; set; }
        public string PolicyNumber { get; set; }
        /// <summary>
        /// May be null; the tests expect a null here to leave the inquiry's NAICCode null rather
        /// than fail.
        /// </summary>
        public string NAICFromDownload { get; set; }
        public List<PolicyTerm> PolicyTerms { get; set; }
    }

    public class PolicyTerm
    {
        public DateTime EffectiveDate { get; set; }
        public DateTime ExpirationDate { get; set; }
        /// <summary>
        /// XmlIgnore keeps this back reference to the owning policy out of the XML, which could not
        /// hold the cycle, so after loading it stays null until something sets it.
        /// </summary>
        [XmlIgnore]
        public Policy Policy { get; set; }
    }

    public class PolicyLine
    {
        public Guid UID { get; set; }
        /// <summary>
        /// The tests expect this value to reach the inquiry as its LOB code.
        /// </summary>
        public string AL3Line { get; set; }
    }

    /// <summary>
    /// The agency's code with a carrier
    /// </summary>
    public class TSAgencyRecord
    {
        public Guid AgencyUID { get; set; }
        public Guid CarrierUID { get; set; }
        public string AgencyCode { get; set; }
    }

    /// <summary>
    /// WARP cache file kept in the database
    /// </summary>
    public class WarpCache
    {
        /// <summary>
        /// Raw bytes of the WARP cache file. The tests expect SetUpTS to write them to TS
        /// Cache\Data\WARPCach.dat, and to store an empty array when nothing is kept.
        /// </summary>
        public byte[] FileData { get; set; }
    }

    public class User
    {
        public string Login { get; set; }
        public string Password { get; set; }
    }

    public class Producer
    {
    }
}

namespace Entities.Claims
{
    public class ClaimsView
    {
        /// <summary>
        /// The tests expect this number to go out as the one ExternalID code of a claim inquiry.
        /// </summary>
        public string ClaimNumber { get; set; }
    }

    public class Claim
    {
    }
}
