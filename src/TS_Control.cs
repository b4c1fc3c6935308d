/*
 * Drives an inquiry through an external COM-style API. For a chosen policy it fills a popup menu
 * with one button per command that the API reports for each of the carrier's vendor codes. When a
 * button is used, PerformInquiry loads the customer and agency, fills a Transport and a
 * Transaction with them and the policy, resolves the carrier, and opens the API's display UI. Call
 * order matters: GetCarrier must set _carrier before SetupMenuItems, and SetupMenuItems loads the
 * _policy that PerformInquiry reads. SetUpTS prepares the machine beforehand and records success
 * in IsSetUp. Command lists per product code are cached in _commandContainers for the instance's
 * lifetime.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Entities;
using System.Windows.Forms;
using System.IO;
using System.Runtime.InteropServices;
using Proxies;
using DevExpress.XtraBars;
using WARPEngine;
using System.Diagnostics;
using SystemShared;
using Entities.Claims;

namespace TS
{
    /// <summary>
    /// Links to TS DLLs for Bill, Claim and Policy inquiry
    /// </summary>
    public class TS_Control
    {
        /// <summary>
        /// Set by GetCarrier. Its vendor codes drive SetupMenuItems, and its UID is used for the
        /// agency code lookup in SetCarrierInfo.
        /// </summary>
        private Carrier _carrier;
        /// <summary>
        /// The command being run. It is assigned at the start of PerformInquiry and read by
        /// SetRequestInfo, SetCarrierInfo and PrepTrans.
        /// </summary>
        private CommandContainer _command;
        private Agency _agency;
        private Entities.Producer _producer;
        /// <summary>
        /// Loaded by SetupMenuItems and reused by PerformInquiry. Its UID also tells SetupMenuItems
        /// whether the menu is already built for this policy.
        /// </summary>
        private Policy _policy;
        /// <summary>
        /// Only read by PrepTrans when the command is the claim command, so it may be null for
        /// other commands.
        /// </summary>
        private ClaimsView _claim;
        private Entities.Customer _customer;
        /// <summary>
        /// Cache of command buttons across all vendor codes. BuildCommandList filters it by
        /// ProductCode so the API is queried at most once per code that returned commands.
        /// </summary>
        private List<CommandContainer> _commandContainers;
        /// <summary>
        /// Attached to every command button when the menu is built. The delegate value is read at
        /// that moment, so it must be assigned before SetupMenuItems runs. Each button carries its
        /// CommandContainer in Tag.
        /// </summary>
        public ItemClickEventHandler ClickEvent;

        /// <summary>
        /// Once true, SetUpTS returns immediately without repeating any setup step.
        /// </summary>
        public bool IsSetUp { get; set; }
        /// <summary>
        /// Set by CheckWarpCache when neither the local cache file nor a stored copy exists. After
        /// a successful vendor config, SetUpTS then uploads the local file.
        /// </summary>
        public bool UploadFileNeeded { get; set; }
        public Transport Transport { get; set; }
        public WT_USView.Transaction Transaction { get; set; }

        /// <summary>
        /// Captured by SetUpTS on its first pass. PerformInquiry passes the login to the carrier
        /// lookup, and StartRealTime sends both values. They stay empty until SetUpTS runs with
        /// check of 1 or less.
        /// </summary>
        string _userLogin = string.Empty;
        string _userPassword = string.Empty;
        string _cachFile = string.Empty;

        
        public TS_Control()
        {
            IsSetUp = false;
            UploadFileNeeded = false;
            _commandContainers = new List<CommandContainer>();
            // Local cache file under the startup folder. CheckWarpCache writes it from the stored
            // copy, and UploadWarpCacheFile reads it back.
            _cachFile = Application.StartupPath + @"\TS Cache\Data\WARPCach.dat"; 
        }

        #region Object Creation

        /// <summary>
        /// Create objects necessary for TS API
        /// </summary>
        private void CreateObjects()
        {
            // Runs at the start of each inquiry, so the new Transport and Transaction carry
            // nothing from an earlier request.
            Transport = null;
            Transaction = null;
            Transport = new Transport();
            Transaction = new WT_USView.Transaction();
            Transaction.State = "US";
        }

        #endregion

        #region Data Collection

        /// <summary>
        /// Get Agency Code: Takes Agency Code from TSAgencyRecord Entity on agency's LOB selected for carrier 
        /// </summary>
        /// <returns>Agency Code, String</returns>
        private string GetAgencyCode()
        {
            // The agency code is looked up by the agency and carrier UIDs together, so both
            // _agency and _carrier must already be set.
            return ProxyManager.ThinDataServiceProxy.GetAgencyCode(_agency.UID, _carrier.UID);
        }

        /// <summary>
        /// Check if command is based on a claim and get claim record
        /// </summary>
        /// <returns>Claim Entity</returns>
        private Claim GetClaim()
        {
            if (_command.Command == Constants.ClaimCommand)
            {
            }
            return null;
        }

        /// <summary>
        /// Get producer for polixy
        /// </summary>
        /// <returns>Producer Entity</returns>
        private Entities.Producer GetProducer()
        {
            return null;
        }

        /// <summary>
        /// Get Agency entity using customer's agency UID
        /// </summary>
        /// <returns>Agency Entity</returns>
        private Agency GetAgency()
        {
            // Depends on _customer, so GetCustomer must run first, as PerformInquiry does.
            return ProxyManager.ThinDataServiceProxy.GetAgency(_customer.AgencyUID);
        }

        /// <summary>
        /// Get Customer Entity
        /// </summary>
        /// <returns>Customer Entity</returns>
        private Entities.Customer GetCustomer()
        {
            // Depends on _policy, which SetupMenuItems loads before any button can be clicked.
            return ProxyManager.ThinDataServiceProxy.GetCustomer(_policy.CustomerUID); 
        }

        /// <summary>
        /// Get Policy using the Policy UID for the latest policy term
        /// </summary>
        /// <param name="policyUID">Policy UID Guid</param>
        /// <returns>Policy Entity</returns>
        private Policy GetPolicy(Guid policyUID)
        {
            // Returns the Policy attached to the latest term for this UID. PrepTrans later reads
            // PolicyTerms[0] of that policy.
            return ProxyManager.ThinDataServiceProxy.GetLatestPolicyTerm(policyUID).Policy;
        }

        /// <summary>
        /// Get AL3Line reference using policy's LOB reference
        /// </summary>
        /// <returns>AL3 line, string</returns>
        private string GetAL3Line()
        {
            // The AL3 line value becomes the LOBCode of the PolicyInfo built in PrepTrans.
            return ProxyManager.ThinDataServiceProxy.GetPolicyLine(_policy.PolicyLineUID).AL3Line; 
        }

        /// <summary>
        /// Settings for carrier, product and version
        /// </summary>
        /// <param name="company">Carrier</param>
        /// <param name="product">Product</param>
        /// <param name="version">Version</param>
        private void SetTransportInfo(string company, string product, string version)
        {
            // Identifies the calling application to the Transport by organisation, product name
            // and version. The setter takes its argument by ref, as the API's setters do
            // throughout.
            ClientApp ca = new ClientApp();
            ca.Org = company;
            ca.Name = product;
            ca.Version = version;
            Transport.set_ClientApp(ref ca);
        }

        #endregion

        #region Preparing Transport Entities

        /// <summary>
        /// Setting up objects in the xml
        /// </summary>
        /// <param name="command">Command, ie: VPOLICY, VPOLICY, etc.</param>
        private void PrepTrans(string command)
        {
            // Dates come from the first entry in PolicyTerms, so the policy must have at least one
            // term. Parts are written with int.ToString, so a day of 5 becomes "5", not "05".
            PolicyTerm policyTerm = _policy.PolicyTerms[0];
            WT_USView.DateTime effDate = new WT_USView.DateTime();
            WT_USView.DateTime expDate = new WT_USView.DateTime();

            effDate.Day = policyTerm.EffectiveDate.Day.ToString();
            effDate.Month = policyTerm.EffectiveDate.Month.ToString();
            effDate.Year = policyTerm.EffectiveDate.Year.ToString();

            expDate.Day = policyTerm.ExpirationDate.Day.ToString();
            expDate.Month = policyTerm.ExpirationDate.Month.ToString();
            expDate.Year = policyTerm.ExpirationDate.Year.ToString();

            Transaction.set_EvaluationPeriodEffectiveDate(ref effDate);
            Transaction.set_EvaluationPeriodExpirationDate(ref expDate);

            WT_USView.PolicyInfo pi = new WT_USView.PolicyInfo();
            WT_USView.PolicyInfos pis = new WT_USView.PolicyInfos();

            pi.PolicyNumber = _policy.PolicyNumber;
            pi.LOBCode = GetAL3Line();
            // The NAIC code is only set when the downloaded value is non-empty; otherwise the
            // PolicyInfo keeps its own default.
            if (!string.IsNullOrEmpty(_policy.NAICFromDownload))
                pi.NAICCode = _policy.NAICFromDownload;
            // The original inception date is filled with the current term's effective date, the
            // same value as PolicyEffectiveDate.
            pi.set_OriginalInceptionDate(ref effDate);
            pi.set_PolicyEffectiveDate(ref effDate);
            pi.set_PolicyExpirationDate(ref expDate);

            WT_USView.NamedInsured ni = new WT_USView.NamedInsured();
            WT_USView.Entity entity = new WT_USView.Entity();
            WT_USView.Addresses addresses = new WT_USView.Addresses();
            WT_USView.Phones phones = new WT_USView.Phones();

            // The named insured is taken from the customer's primary contact. Each address and
            // phone is copied one for one, so an empty collection yields an empty Addresses or
            // Phones object.
            entity.FirstName = _customer.PrimaryContact.FirstName;
            entity.LastName = _customer.PrimaryContact.LastName;
            entity.AttentionLine = _customer.PrimaryContact.Salutation;
            entity.Commercial_Name1 = _customer.PrimaryContact.CompanyName;

            foreach (Entities.Address add in _customer.PrimaryContact.Addresses)
            {
                WT_USView.Address address = new WT_USView.Address();

                address.Address1 = add.Street1;
                address.Address2 = add.Street2;
                address.City = add.City;
                address.State = add.State;
                address.ZipCode = add.Zip;

                addresses.AddAddress(ref address);
            }

            foreach (PhoneNumber phone in _customer.PrimaryContact.PhoneNumbers)
            {
                WT_USView.Phone phoneNumber = new WT_USView.Phone();
                phoneNumber.PhoneNumber = phone.PhoneNumber1;
                phoneNumber.PhoneType = phone.PhoneType;

                phones.AddPhone(ref phoneNumber);
            }

            ni.set_Entity(ref entity);
            ni.set_Addresses(ref addresses);
            ni.set_Phones(ref phones);

            Transaction.set_NamedInsured(ref ni);

            pis.AddPolicyInfo(ref pi);
            Transaction.set_PolicyInfos(ref pis);

            // Only for the claim command, the claim number is attached as an external ID with an
            // empty value. _claim must be non-null here.
            if (command == Constants.ClaimCommand)
            {
                WT_USView.ExternalIDs externalIDs = new WT_USView.ExternalIDs();
                WT_USView.ExternalID externalID = new WT_USView.ExternalID();

                externalID.Code = _claim.ClaimNumber;
                externalID.Value = string.Empty;

                externalIDs.AddExternalID(ref externalID);
                Transaction.set_ExternalIDs(ref externalIDs);
            }
        }

        private void SetRequestInfo()
        {
            // Wraps the Transaction in a TransactionRequest together with the remote command and
            // the customer and agency. These are copied into this engine's own Customer and
            // Producer types, so the mapping mirrors PrepTrans for a different type family.
            // PerformInquiry calls this before SetCarrierInfo and PrepTrans set the Transaction's
            // company and policy data.
            WARPEngine.TransactionRequests trs = new TransactionRequests();
            WARPEngine.TransactionRequest tr = new TransactionRequest();
            Transactions ts = new Transactions();

            // Collection and API methods take ref object, so the Transaction is passed through an
            // object variable.
            object transaction = Transaction;
            ts.Add(ref transaction);
            tr.set_Transactions(ts);

            WARPEngine.RemoteCommands rcs = new RemoteCommands();
            WARPEngine.RemoteCommand rc = new RemoteCommand();
            // The command text comes from the clicked button's CommandContainer, for example
            // VPOLICY.
            rc.RemoteCommandText = _command.Command;
            rc.Product = "WARP";
            rcs.AddItem(ref rc);
            Transport.set_RemoteCommands(ref rcs);

            WARPEngine.Customer cus = new WARPEngine.Customer();
            WARPEngine.Entity entity = new WARPEngine.Entity();
            WARPEngine.Addresses addresses = new WARPEngine.Addresses();
            WARPEngine.Phones phones = new WARPEngine.Phones();

            entity.FirstName = _customer.PrimaryContact.FirstName;
            entity.LastName = _customer.PrimaryContact.LastName;
            entity.AttentionLine = _customer.PrimaryContact.Salutation;
            entity.Commercial_Name1 = _customer.PrimaryContact.CompanyName;

            foreach (Entities.Address add in _customer.PrimaryContact.Addresses)
            {
                WARPEngine.Address address = new WARPEngine.Address();

                address.Address1 = add.Street1;
                address.Address2 = add.Street2;
                address.City = add.City;
                address.State = add.State;
                address.ZipCode = add.Zip;

                addresses.AddAddress(ref address);
            }

            foreach (PhoneNumber phone in _customer.PrimaryContact.PhoneNumbers)
            {
                WARPEngine.Phone phoneNumber = new WARPEngine.Phone();
                phoneNumber.PhoneNumber = phone.PhoneNumber1;
                phoneNumber.PhoneType = phone.PhoneType;

                phones.AddPhone(ref phoneNumber);
            }

            cus.set_Entity(ref entity);
            cus.set_Addresses(ref addresses);
            cus.set_Phones(ref phones);

            tr.set_Customer(ref cus);

            // The producer is built from the agency: the placing office is the agency's display
            // name, and a single address comes from the agency's street fields.
            WARPEngine.Producer prod = new WARPEngine.Producer();
            WARPEngine.Addresses prodAddresses = new WARPEngine.Addresses();
            WARPEngine.Address prodAddress = new WARPEngine.Address();

            prod.PlacingOffice = _agency.DisplayName;

            prodAddress.Address1 = _agency.Street1;
            prodAddress.Address2 = _agency.Street2;
            prodAddress.City = _agency.City;
            prodAddress.State = _agency.State;
            prodAddress.ZipCode = _agency.Zip;

            prodAddresses.AddAddress(ref prodAddress);
            prod.set_Addresses(ref prodAddresses);

            tr.set_Producer(ref prod);

            trs.AddTransactionRequest(ref tr);
            Transport.set_TransactionRequests(ref trs);
        }

        #endregion

        /// <summary>
        /// Set the TS carrier info for the com api
        /// </summary>
        /// <param name="login">User login</param>
        /// <returns>bool, False if error, true for success</returns>
        private bool SetCarrierInfo(string login)
        {
            // ReturnCarrier returns a 2D array. Cell [0,0] holds either the error marker or the
            // company name, [1,0] the destination ID, and [5,0] the company line.
            WARPExchange.Services s = new WARPExchange.Services();
            dynamic result = s.ReturnCarrier(Transport, _command.ProductCode, login, true);

            if (result[0, 0] == Constants.Error)
            {
                // Returning false makes PerformInquiry stop before PrepTrans and StartRealTime.
                return false;
            }
            else
            {
                WT_USView.Company company = new WT_USView.Company();
                company.CompanyName = result[0, 0];
                company.CompanyLine = result[5, 0];
                company.AgencyCode = GetAgencyCode();

                Transport.ToID = result[1, 0];
                Transaction.set_Company(ref company);
                return true;
            }
        }

        /// <summary>
        /// Starts a TS request using the API
        /// </summary>
        private void StartRealTime()
        {
            // rt and rt1 both hold the same Transport because each API call takes it as ref
            // object.
            WARPExchange.Services service = new WARPExchange.Services();
            object rt = Transport;

            dynamic tsInfo;
            object rt1 = Transport;
            // This result is overwritten by MakeItSo on the next call, so only MakeItSo's status
            // decides what happens.
            tsInfo = service.DoCompanyUniques(ref rt1, true);

            bool option = true;
            tsInfo = service.MakeItSo(ref rt, _userLogin, _userPassword, ref option, true);

            // On "OK" the request is displayed. Otherwise cell [1,0] carries the message shown to
            // the user.
            if (tsInfo[0, 0] == "OK")
            {
                try
                {
                    tsInfo = service.TransactionDisplayUI(rt);     //displays the UI locally

                    // When display fails, the first three rows of the result are shown one after
                    // another. Exceptions from the display call are reported by message only.
                    if (tsInfo[0, 0] == Constants.Error)
                    {
                        MessageBox.Show(tsInfo[0, 0]);
                        MessageBox.Show(tsInfo[1, 0]);
                        MessageBox.Show(tsInfo[2, 0]);
                    }
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message);
                }
            }
            else
            {
                MessageBox.Show(tsInfo[1, 0]);
            }
        }

        /// <summary>
        /// The order of operations for setting up the call to tsdisplay
        /// </summary>
        /// <param name="commandContainer">command to send</param>
        /// <param name="claim">claim linked ot command</param>
        public void PerformInquiry(CommandContainer commandContainer, ClaimsView claim)
        {
            // Order matters here. New objects come first because every later step writes into
            // them. The customer must be loaded before the agency, since the agency is found by
            // the customer's AgencyUID. SetCarrierInfo needs the agency for the agency code.
            // PrepTrans and StartRealTime run only when the carrier lookup succeeds.
            CreateObjects();

            _command = commandContainer;
            _customer = GetCustomer();
            _agency = GetAgency();
            _producer = GetProducer();
            _claim = claim;

            // Fixed organisation, product and version strings identify this application to the
            // API.
            SetTransportInfo("Telnenia, Inc", "IMS", "4.0");
            SetRequestInfo();

            if (SetCarrierInfo(_userLogin))
            {
                PrepTrans(_command.Command);

                StartRealTime();
            }
        }

        /// <summary>
        /// Calls the local security UI of TS API
        /// </summary>
        public void CallLocalSecurity()
        {
            // Passes the current user's login and password by ref to the API's local security UI.
            // Any values written back to the locals are not kept.
            string login = SystemGlobals.User.Login;
            string password = SystemGlobals.User.Password;

            WARPExchange.Services ts = new WARPExchange.Services();
            ts.LocalSecurityUI(ref login, ref password);
        }

        public void GetCarrier(Guid carrierUID)
        {
            // Must run before SetupMenuItems and PerformInquiry, which both read _carrier.
            _carrier = ProxyManager.ThinDataServiceProxy.GetTsCarrier(carrierUID); 
        }

        /// <summary>
        /// Setup each menu button with a command and vendor code
        /// </summary>
        /// <param name="menu">menu to add buttons</param>
        public void SetupMenuItems(PopupMenu menu, Guid policyUID)
        {
            // If the menu was last built for this same policy, it is left as it is. A different
            // policy UID reloads the policy and rebuilds every button.
            if (_policy != null && policyUID == _policy.UID)
                return;

            _policy = GetPolicy(policyUID);

            menu.ItemLinks.Clear();

            foreach (var codes in _carrier.TSVendor.TSVendorCodes)
            {
                // Commands is replaced on each vendor code with the cached or freshly queried list
                // for its code.
                codes.Commands = BuildCommandList(codes);

                foreach (var command in codes.Commands)
                {
                    BarButtonItem buttonItem = new BarButtonItem { Caption = command.Description, Tag = command };
                    buttonItem.ItemClick += ClickEvent;
                    menu.AddItem(buttonItem);
                }
            }

            // The password button is added only when at least one command button exists, and it
            // starts a new group.
            if (menu.ItemLinks.Count > 0)
            {
                BarButtonItem buttonItem = new BarButtonItem { Caption = "Update Passwords" };
                buttonItem.ItemClick += PasswordButtonClick;
                menu.AddItem(buttonItem).BeginGroup = true;
            }
        }

        private List<CommandContainer> BuildCommandList(TSVendorCode code)
        {
            // A cache hit returns the containers already stored for this product code without
            // calling the API.
            List<CommandContainer> items = _commandContainers.Where(c => c.ProductCode == code.Code).ToList();

            if (items.Count <= 0)
            {
                WARPExchange.Services s = new WARPExchange.Services();
                dynamic c = s.ReturnCommand(code.Code, false);

                // Reads at most six columns, 0 through 5, of row 0. Empty entries are skipped, and
                // an index failure is swallowed, so a shorter array just yields fewer commands. If
                // nothing is found, the next call queries the API again.
                for (int x = 0; x <= 5; x++)
                {
                    try
                    {
                        if (!string.IsNullOrEmpty((string)c[0, x]))
                        {
                            CommandContainer ci = new CommandContainer()
                            {
                                Command = (string)c[0, x],
                                Description = ReturnCommandDescription((string)c[0, x], code.Description),
                                ProductID = code.ProductID,
                                ProductCode = code.Code
                            };
                            items.Add(ci);
                            _commandContainers.Add(ci);
                        }
                    }
                    catch (Exception)
                    {
                        // Most likely this is the index not being present in the array of containers
                    }
                }
            }

            return items;

        }

        /// <summary>
        /// Adds a "description - " prefix only when the code description contains "Commercial" or
        /// "Personal". For "Personal Auto" with VPOLICY the result is "Personal Auto -  Policy",
        /// with two spaces from the prefix plus the format. Without a prefix it is " Policy".
        /// Unknown commands give an empty string.
        /// </summary>
        private string ReturnCommandDescription(string command, string codeDescription)
        {
            string d = string.Empty;
            if (codeDescription.Contains("Commercial") || codeDescription.Contains("Personal")) 
                d = string.Format("{0} - ", codeDescription);
            
            switch (command)
            {
                case "VLOSSRUN": return string.Format("{0} {1}", d, "Loss Run");
                case "VPAYMENT": return string.Format("{0} {1}", d, "View/Make Payment");
                case "VPOLICY": return string.Format("{0} {1}", d, "Policy");
                case "VWEBSITE": return string.Format("{0} {1}", d, "Website");
                case "VCLMSTAT": return string.Format("{0} {1}", d, "Claim");
                case "VDBILL": return string.Format("{0} {1}", d, "Billing");
                default: return "";
            }
        }

        /// <summary>
        /// Event handler for password button on the menu
        /// </summary>
        /// <param name="sender">Sender object</param>
        /// <param name="e">Event args</param>
        private void PasswordButtonClick(object sender, ItemClickEventArgs e)
        {
            CallLocalSecurity();
        }

        /// <summary>
        /// Shows rows 1 and 2 of the result on any non-OK status and returns cell [0,0], which
        /// SetUpTS compares with "OK".
        /// </summary>
        private string VendorConfig(string user, string adminPW, string logo)
        {
            WARPCfg.Services s = new WARPCfg.Services();
            dynamic result = s.VendorConfig(user, ref adminPW, ref logo);

            if (result[0, 0] != "OK")
            {
                MessageBox.Show(result[1, 0]);
                MessageBox.Show(result[2, 0]);
            }

            return result[0, 0];
        }

        #region Setup

        public bool SetUpTS(string login, string password, int check)
        {
            // A check above 1 fails at once with a message. Otherwise the steps run in order:
            // restore or flag the cache, store the credentials, copy files into the system
            // directory, then test registration. If components cannot be created, they are
            // registered and false is returned, so the user must click again to finish.
            if (IsSetUp == false)
            {
                //get warp cache
                if (check <= 1)
                {
                    CheckWarpCache();
                    _userLogin = login;
                    _userPassword = password;
                    CheckWindowsDlls(); //checks that proper dlls are in windows dir
                    if (!AreDllsRegistered())
                    {
                        MessageBox.Show("Setting up files before continuing.");
                        RegisterDlls(login, password, check);
                        MessageBox.Show("Setup complete. Click the TS button again to continue.");
                        return false;
                    }
                    else
                    {
                        // Vendor configuration is run with an empty admin password and logo.
                        string success = VendorConfig(login, string.Empty, string.Empty);
                        IsSetUp = (success == "OK");
                        // The upload runs only after a successful config, and only when
                        // CheckWarpCache found no stored copy.
                        if (UploadFileNeeded && IsSetUp)
                            UploadWarpCacheFile();

                        if (!IsSetUp)
                        {
                            MessageBox.Show("Set up Failed. Please try again or contact tech support.");
                        }

                        return IsSetUp;
                    }

                }
                else
                {
                    MessageBox.Show("Unable to register DLLs. TS Setup has failed.");
                    return false;
                }

            }
            else return IsSetUp;
        }

        /// <summary>
        ///Check that all dlls for TS are in the windows install directory
        /// </summary>
        private void CheckWindowsDlls()
        {
            // Copies each file from the startup folder's TS Cache\Windows directory into the
            // system directory, unless a file with that name is already there; existing files are
            // not overwritten. Directory.GetFiles throws if the source folder is missing.
            string[] files = System.IO.Directory.GetFiles(Application.StartupPath + @"\TS Cache\Windows");
            foreach (string file in files)
            {
                string windowsFilePath = string.Format(@"{0}\{1}", Environment.SystemDirectory, Path.GetFileName(file));
                if (!File.Exists(windowsFilePath))
                {
                    File.Copy(file, windowsFilePath);
                }
            }
        }

        /// <summary>
        /// Check if dll was registered successfully 
        /// </summary>
        /// <returns>Boolean</returns>
        private bool AreDllsRegistered()
        {
            // Registration is tested by creating two COM objects. Any exception during creation
            // counts as not registered.
            try
            {
                WARPCfg.Services config = new WARPCfg.Services();
                WARPHook.Services hook = new WARPHook.Services();

                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        private void RegisterDlls(string login, string password, int check)
        {
            // All registration is delegated to SystemMethods.RegisterDLLs with the argument "All".
            SystemShared.SystemMethods.RegisterDLLs("All");
        }

        /// <summary>
        /// Register a dll on the local machine
        /// </summary>
        /// <param name="file">File name</param>
        private void RegisterDll(string file, bool register)
        {
            // Runs regsvr32 silently with /s, adding /u to unregister, and waits for it to exit.
            // Exceptions are swallowed, so the caller gets no result.
            string args = register ? "" : "/u";
            try
            {
                Process proc = new Process();
                proc.StartInfo.FileName = @"regsvr32.exe";
                proc.StartInfo.Arguments = string.Format("/s \"{0}\" {1}", file, args);
                proc.StartInfo.UseShellExecute = false;
                proc.StartInfo.CreateNoWindow = true;
                proc.StartInfo.RedirectStandardOutput = true;
                proc.Start();
                proc.WaitForExit();
                proc.Close();
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Register exe files that require commandline args in registry
        /// </summary>
        /// <param name="file">Exe file to register using /regserver argument</param>
        private void RegisterExe(string file, bool register)
        {
            // Runs the executable through cmd with /regserver or /unregserver. For C:\a.exe
            // registering, the command line is /c"C:\a.exe" /regserver. Exceptions are swallowed.
            string args = register ? "/regserver" : "/unregserver";
            try
            {
                string argument = string.Format("\"{0}\" {1}", file, args);

                ProcessStartInfo p = new ProcessStartInfo("cmd", "/c" + argument);
                p.RedirectStandardOutput = true;
                p.UseShellExecute = false;
                p.CreateNoWindow = true;

                Process proc = new Process();
                proc.StartInfo = p;
                proc.Start();
                proc.WaitForExit();
                proc.Close();
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Check if warp cach exists, if not download from db. If the db has none, flag the file for upload
        /// </summary>
        private void CheckWarpCache()
        {
            // Acts only when the local file is missing. It writes the stored copy if one exists,
            // otherwise it flags the file for upload. FileMode.Create needs the target directory
            // to exist.
            if (!File.Exists(_cachFile))
            {
                var wc = ProxyManager.ThickDataServiceProxy.GetWarpCache();
                if (wc != null)
                {
                    using (FileStream fs = new FileStream(_cachFile, FileMode.Create, FileAccess.Write))
                    {
                        fs.Write(wc.FileData, 0, wc.FileData.Length);
                    }
                }
                else
                {
                    UploadFileNeeded = true;
                }
            }
        }

        private void UploadWarpCacheFile()
        {
            if (File.Exists(_cachFile))
            {
                byte[] fileData = null;
                using (FileStream fs = new FileStream(_cachFile, FileMode.Open, FileAccess.Read))
                {
                    using (BinaryReader br = new BinaryReader(fs))
                    {
                        // The whole file is read in one call. The length goes through
                        // Convert.ToInt32, which throws OverflowException for files longer than
                        // int.MaxValue bytes.
                        fileData = br.ReadBytes(Convert.ToInt32(new FileInfo(_cachFile).Length));
                        ProxyManager.ThickDataServiceProxy.SaveWarpCache(fileData);
                    }
                }
            }
        }

        /// <summary>
        /// Determines which dlls need to be registered and what they should be registered as
        /// </summary>
        /// <returns>List of strings of dll file names</returns>
        private List<string> GenerateListTSDlls()
        {
            // Returns a fixed list of 32 names: 27 with a .dll extension and 5 with .exe.
            List<string> dlls = new List<string>();

            dlls.Add(@"warpcfg.dll");
            dlls.Add(@"warpconnect.dll");
            dlls.Add(@"warpengine.dll");
            dlls.Add(@"warpexchange.dll");
            dlls.Add(@"warpupd.dll");
            dlls.Add(@"warpxmlprocess.dll");
            dlls.Add(@"wc_wxml.dll");
            dlls.Add(@"wi_usclaim.dll");
            dlls.Add(@"wm_changepassword.dll");
            dlls.Add(@"wm_clientproduct.dll");
            dlls.Add(@"wm_connectdata.dll");
            dlls.Add(@"wp_cnauto.dll");
            dlls.Add(@"wp_cnhome.dll");
            dlls.Add(@"wp_usauto.dll");
            dlls.Add(@"wp_uscommauto.dll");
            dlls.Add(@"wp_uscommbop.dll");
            dlls.Add(@"wp_uscommpkg.dll");
            dlls.Add(@"wp_usdf.dll");
            dlls.Add(@"wp_usgl.dll");
            dlls.Add(@"wp_ushome.dll");
            dlls.Add(@"wp_usumbrella.dll");
            dlls.Add(@"wp_uswc.dll");
            dlls.Add(@"wt_usalert.dll");
            dlls.Add(@"wt_uscertificate.dll");
            dlls.Add(@"wt_usendorsement.dll");
            dlls.Add(@"wt_usview.dll");

            dlls.Add(@"WARPCach.exe");
            dlls.Add(@"WARPHack.exe");
            dlls.Add(@"WARPConnectUI.exe");
            dlls.Add(@"WARP2d.exe");
            dlls.Add(@"WARPNetConnect.exe");

            dlls.Add(@"warphook.dll");

            return dlls;

        }
        #endregion



    }
}
