/*
 * xUnit tests that drive TS_Control against an in-memory IMS.DataService, the stub WARP servers
 * and a console captured in a StringWriter. The constructor builds one agency, carrier, customer,
 * policy and policy line linked by fresh Guids. It wires them into ProxyManager and SystemGlobals
 * and routes every menu click to PerformInquiry with claim CLM-7. SetUpMenu follows the host's
 * order: store the cache, SetUpTS, GetCarrier, SetupMenuItems. Each test then checks the menu, the
 * Transport and Transaction the control built, or the lines the answer window wrote.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using DevExpress.XtraBars;
using Entities;
using Entities.Claims;
using Proxies;
using SystemShared;
using TS;
using Xunit;

// the tests share ProxyManager, SystemGlobals, the console and the cache file
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class TSControlTests : IDisposable
{
    static readonly string CacheFile = Application.StartupPath + @"\TS Cache\Data\WARPCach.dat";
    /// <summary>
    /// Two products in the cache's pipe-separated line format: CA with three commands and HO with
    /// one. The carrier's third code, XX, has no line here.
    /// </summary>
    static readonly byte[] Cache = Encoding.ASCII.GetBytes(
        "CA|Harbor Mutual|HM01|AUTOB|VPOLICY,VDBILL,VCLMSTAT\nHO|Harbor Mutual|HM02|HOME|VLOSSRUN\n");

    readonly IMS.DataService _data = new IMS.DataService();
    readonly StringWriter _console = new StringWriter();
    readonly TextWriter _stdout = Console.Out;
    readonly TS_Control _ts = new TS_Control();
    readonly Policy _policy;

    public TSControlTests()
    {
        Directory.CreateDirectory(Application.StartupPath + @"\TS Cache\Windows");
        Directory.CreateDirectory(Application.StartupPath + @"\TS Cache\Data");
        // xUnit runs the constructor for each test, so every test starts with no cache file; the
        // upload test depends on this.
        File.Delete(CacheFile);
        // Dispose restores the saved Console.Out.
        Console.SetOut(_console);

        Guid agency = Guid.NewGuid(), carrier = Guid.NewGuid(), customer = Guid.NewGuid(), line = Guid.NewGuid();
        _data.Agencies.Add(new Agency { UID = agency, DisplayName = "Lakeside Agency" });
        _data.Carriers.Add(new Carrier { UID = carrier, TSVendor = new TSVendor { TSVendorCodes = new List<TSVendorCode>
        {
            new TSVendorCode { Code = "CA", Description = "Commercial Auto", ProductID = "1" },
            new TSVendorCode { Code = "HO", Description = "Homeowners", ProductID = "2" },
            new TSVendorCode { Code = "XX", Description = "Personal Umbrella", ProductID = "3" }
        } } });
        _data.Customers.Add(new Customer { UID = customer, AgencyUID = agency, PrimaryContact = new Contact
        {
            FirstName = "Dana", LastName = "Reyes",
            Addresses = new List<Address> { new Address { Street1 = "88 Depot Road", City = "Springfield" } },
            PhoneNumbers = new List<PhoneNumber> { new PhoneNumber { PhoneNumber1 = "217-555-0142", PhoneType = "Business" } }
        } });
        // Terms are listed oldest first, so the expected 2026 and 2027 years show that the latest
        // term is chosen by effective date, not by list order.
        _policy = new Policy
        {
            UID = Guid.NewGuid(), CustomerUID = customer, CarrierUID = carrier, PolicyLineUID = line,
            PolicyNumber = "CA-1", NAICFromDownload = "23787", PolicyTerms = new List<PolicyTerm>
            {
                new PolicyTerm { EffectiveDate = new DateTime(2025, 3, 1), ExpirationDate = new DateTime(2026, 3, 1) },
                new PolicyTerm { EffectiveDate = new DateTime(2026, 3, 1), ExpirationDate = new DateTime(2027, 3, 1) }
            }
        };
        _data.Policies.Add(_policy);
        _data.PolicyLines.Add(new PolicyLine { UID = line, AL3Line = "AUTOB" });
        _data.TSAgencyRecords.Add(new TSAgencyRecord { AgencyUID = agency, CarrierUID = carrier, AgencyCode = "LK-42" });

        ProxyManager.ThinDataServiceProxy = _data;
        ProxyManager.ThickDataServiceProxy = _data;
        SystemGlobals.User = new User { Login = "agent", Password = "secret" };
        // Same wiring as the example host, with a fixed claim number.
        _ts.ClickEvent = (sender, e) => _ts.PerformInquiry((CommandContainer)e.Item.Tag, new ClaimsView { ClaimNumber = "CLM-7" });
    }

    public void Dispose()
    {
        Console.SetOut(_stdout);
    }

    PopupMenu SetUpMenu()
    {
        // Stores the cache first, so SetUpTS writes it to the cache file that the menu's products
        // and carriers come from.
        _data.SaveWarpCache(Cache);
        Assert.True(_ts.SetUpTS("agent", "secret", 1));
        _ts.GetCarrier(_policy.CarrierUID);
        PopupMenu menu = new PopupMenu();
        _ts.SetupMenuItems(menu, _policy.UID);
        return menu;
    }

    void Click(PopupMenu menu, string caption)
    {
        // Single throws when no button, or more than one, has the caption, which fails the test.
        menu.ItemLinks.Single(l => l.Item.Caption == caption).Item.PerformClick();
    }

    [Fact]
    public void SetUpFetchesTheWarpCacheFromTheDatabase()
    {
        _data.SaveWarpCache(Cache);

        Assert.True(_ts.SetUpTS("agent", "secret", 1));
        // The file on disk must match the stored bytes exactly.
        Assert.Equal(Cache, File.ReadAllBytes(CacheFile));
    }

    [Fact]
    public void SetUpUploadsTheCacheThatWarpStartsWhenNoneIsKept()
    {
        Assert.True(_ts.SetUpTS("agent", "secret", 1));
        // With no cache stored, the test expects the empty file WARP starts with to be saved to
        // the database.
        Assert.Empty(_data.GetWarpCache().FileData);
    }

    [Fact]
    public void MenuHasAButtonForEachCommandOfTheCarriersCodesThenUpdatePasswords()
    {
        PopupMenu menu = SetUpMenu();

        // Exact expected captions: each CA command shows the code's description, a dash and the
        // command's name. The HO button shows no description even though the code has one. XX gets
        // no button, and Update Passwords comes last.
        Assert.Equal(new[] { "Commercial Auto -  Policy", "Commercial Auto -  Billing", "Commercial Auto -  Claim", " Loss Run", "Update Passwords" },
                     menu.ItemLinks.Select(l => l.Item.Caption));
        CommandContainer lossRun = (CommandContainer)menu.ItemLinks[3].Item.Tag;
        Assert.Equal(new[] { "VLOSSRUN", "HO", "2" }, new[] { lossRun.Command, lossRun.ProductCode, lossRun.ProductID });
        // Only Update Passwords starts a new group.
        Assert.Equal(new[] { false, false, false, false, true }, menu.ItemLinks.Select(l => l.BeginGroup));

        BarItemLink first = menu.ItemLinks[0];
        // Calling SetupMenuItems again on the same menu must keep the same first link object.
        _ts.SetupMenuItems(menu, _policy.UID);
        Assert.Same(first, menu.ItemLinks[0]);
    }

    [Fact]
    public void PolicyInquirySendsThePolicyWithItsLatestTermInsuredAndAgency()
    {
        Click(SetUpMenu(), "Commercial Auto -  Policy");

        // ToID HM01 and company line AUTOB come from the CA cache line. Agency code LK-42 comes
        // from the TSAgencyRecord for this agency and carrier.
        Assert.Equal("HM01", _ts.Transport.ToID);
        WT_USView.Company company = _ts.Transaction.Company;
        Assert.Equal(new[] { "Harbor Mutual", "AUTOB", "LK-42" }, new[] { company.CompanyName, company.CompanyLine, company.AgencyCode });
        WT_USView.PolicyInfo policy = _ts.Transaction.PolicyInfos.Single();
        Assert.Equal(new[] { "CA-1", "AUTOB", "23787" }, new[] { policy.PolicyNumber, policy.LOBCode, policy.NAICCode });
        Assert.Equal(new[] { "2026", "2027" }, new[] { policy.PolicyEffectiveDate.Year, policy.PolicyExpirationDate.Year });
        WT_USView.NamedInsured insured = _ts.Transaction.NamedInsured;
        Assert.Equal("Reyes", insured.Entity.LastName);
        Assert.Equal("Springfield", insured.Addresses.Single().City);
        Assert.Equal("217-555-0142", insured.Phones.Single().PhoneNumber);
        // A policy inquiry sends no ExternalIDs.
        Assert.Null(_ts.Transaction.ExternalIDs);
        // StartsWith also proves that nothing reached the console before the answer window's first
        // line.
        Assert.StartsWith("VPOLICY to HM01: Harbor Mutual, line AUTOB, agency code LK-42", _console.ToString());
        // The agency's display name goes out as the producer's placing office.
        Assert.Contains("placing office Lakeside Agency", _console.ToString());
    }

    [Fact]
    public void ClaimInquiryCarriesTheClaimNumberAndNoNaicThePolicyLacks()
    {
        // Cleared before SetUpMenu, so the inquiry reads the null.
        _policy.NAICFromDownload = null;

        Click(SetUpMenu(), "Commercial Auto -  Claim");

        Assert.Equal("CLM-7", _ts.Transaction.ExternalIDs.Single().Code);
        Assert.Null(_ts.Transaction.PolicyInfos.Single().NAICCode);
        Assert.Contains("claim CLM-7", _console.ToString());
    }

    [Fact]
    public void InquiryForAProductTheCacheLacksSendsNothing()
    {
        SetUpMenu();

        // XX is a carrier code with no cache line. The test expects nothing to be filled or shown:
        // no ToID, no company and an empty console.
        _ts.PerformInquiry(new CommandContainer { Command = "VPOLICY", ProductCode = "XX" }, null);

        Assert.Null(_ts.Transport.ToID);
        Assert.Null(_ts.Transaction.Company);
        Assert.Equal("", _console.ToString());
    }

    [Fact]
    public void UpdatePasswordsOpensLocalSecurityForTheUser()
    {
        Click(SetUpMenu(), "Update Passwords");

        // Trim drops the newline WriteLine adds; the equality also means no inquiry output came
        // before it.
        Assert.Equal("Local security opened for agent", _console.ToString().Trim());
    }
}
