// Stand-in for WARP's wt_usview.dll COM server (not to be had here): plain classes
// with the members TS_Control calls, keeping each value it is handed.
// Phone and Phones implement the interop interfaces of WARPAPI/WARP/Phone.cs.
using System.Collections.Generic;

namespace WT_USView
{
    public class Transaction
    {
        public string State;
        public DateTime EvaluationPeriodEffectiveDate, EvaluationPeriodExpirationDate;
        public NamedInsured NamedInsured;
        public PolicyInfos PolicyInfos;
        public ExternalIDs ExternalIDs;
        public Company Company;

        public void set_EvaluationPeriodEffectiveDate(ref DateTime value) { EvaluationPeriodEffectiveDate = value; }
        public void set_EvaluationPeriodExpirationDate(ref DateTime value) { EvaluationPeriodExpirationDate = value; }
        public void set_NamedInsured(ref NamedInsured value) { NamedInsured = value; }
        public void set_PolicyInfos(ref PolicyInfos value) { PolicyInfos = value; }
        public void set_ExternalIDs(ref ExternalIDs value) { ExternalIDs = value; }
        public void set_Company(ref Company value) { Company = value; }
    }

    public class DateTime
    {
        public string Day, Month, Year;

        public override string ToString() { return string.Format("{0}/{1}/{2}", Month, Day, Year); }
    }

    public class Company
    {
        public string CompanyName, CompanyLine, AgencyCode;
    }

    public class PolicyInfo
    {
        public string PolicyNumber, LOBCode, NAICCode;
        public DateTime OriginalInceptionDate, PolicyEffectiveDate, PolicyExpirationDate;

        public void set_OriginalInceptionDate(ref DateTime value) { OriginalInceptionDate = value; }
        public void set_PolicyEffectiveDate(ref DateTime value) { PolicyEffectiveDate = value; }
        public void set_PolicyExpirationDate(ref DateTime value) { PolicyExpirationDate = value; }
    }

    public class PolicyInfos : List<PolicyInfo>
    {
        public void AddPolicyInfo(ref PolicyInfo item) { Add(item); }
    }

    public class NamedInsured
    {
        public Entity Entity;
        public Addresses Addresses;
        public Phones Phones;

        public void set_Entity(ref Entity value) { Entity = value; }
        public void set_Addresses(ref Addresses value) { Addresses = value; }
        public void set_Phones(ref Phones value) { Phones = value; }
    }

    public class Entity
    {
        public string FirstName, LastName, AttentionLine, Commercial_Name1;
    }

    public class Address
    {
        public string Address1, Address2, City, State, ZipCode;
    }

    public class Addresses : List<Address>
    {
        public void AddAddress(ref Address item) { Add(item); }
    }

    public class Phone : _Phone
    {
        public string PhoneType { get; set; }
        public string PhoneNumber { get; set; }
        public string ID { get; set; }
    }

    public class Phones : List<Phone>, _Phones
    {
        public void AddPhone(ref Phone Item) { Add(Item); }
    }

    public class ExternalID
    {
        public string Code, Value;
    }

    public class ExternalIDs : List<ExternalID>
    {
        public void AddExternalID(ref ExternalID item) { Add(item); }
    }
}
