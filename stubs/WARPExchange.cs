// Stand-in for WARP's warpexchange.dll, warpcfg.dll and warphook.dll COM servers (not to be had here).
// WARP's product table is its cache file, TS Cache\Data\WARPCach.dat beside the program, a line a product:
//   code|company name|ToID|company line|command,command,...
// Answers are string arrays, as WARP gives them. TransactionDisplayUI stands in for the carrier's
// answer window and LocalSecurityUI for the password window: both write to the console.
using System;
using System.IO;
using System.Windows.Forms;
using WARPEngine;

namespace WARPExchange
{
    public class Services
    {
        internal static string CacheFile
        {
            get { return Application.StartupPath + @"\TS Cache\Data\WARPCach.dat"; }
        }

        /// <summary>
        /// WARP's answer: one row a value, in the first column
        /// </summary>
        internal static string[,] Answer(params string[] rows)
        {
            string[,] answer = new string[rows.Length, 1];
            for (int i = 0; i < rows.Length; i++)
                answer[i, 0] = rows[i];
            return answer;
        }

        private static string[] Product(string code)
        {
            if (File.Exists(CacheFile))
            {
                foreach (string line in File.ReadAllLines(CacheFile))
                {
                    string[] product = line.Split('|');
                    if (product.Length == 5 && product[0] == code)
                        return product;
                }
            }
            return null;
        }

        public object ReturnCommand(string code, bool showErrors)
        {
            string[] product = Product(code);
            string[] commands = product == null ? new string[0] : product[4].Split(',');
            string[,] answer = new string[1, commands.Length];
            for (int i = 0; i < commands.Length; i++)
                answer[0, i] = commands[i].Trim();
            return answer;
        }

        public object ReturnCarrier(Transport transport, string code, string login, bool showErrors)
        {
            string[] product = Product(code);
            if (product == null)
                return Answer("ERROR", string.Format("Product {0} is not in the WARP cache.", code));
            return Answer(product[1], product[2], null, null, null, product[3]);
        }

        public object DoCompanyUniques(ref object transport, bool showErrors)
        {
            return Answer("OK");
        }

        public object MakeItSo(ref object transport, string login, string password, ref bool option, bool showErrors)
        {
            if (string.IsNullOrEmpty(login) || string.IsNullOrEmpty(password))
                return Answer("ERROR", "A TS login and password are needed.");
            return Answer("OK");
        }

        public object TransactionDisplayUI(object transport)
        {
            Transport t = (Transport)transport;
            TransactionRequest request = t.TransactionRequests[0];
            WT_USView.Transaction tr = (WT_USView.Transaction)request.Transactions[0];
            WT_USView.PolicyInfo pi = tr.PolicyInfos[0];
            WT_USView.Entity insured = tr.NamedInsured.Entity;

            Console.WriteLine("{0} to {1}: {2}, line {3}, agency code {4}", t.RemoteCommands[0].RemoteCommandText,
                t.ToID, tr.Company.CompanyName, tr.Company.CompanyLine, tr.Company.AgencyCode);
            Console.WriteLine("  policy {0}, LOB {1}, NAIC {2}, {3} to {4}", pi.PolicyNumber, pi.LOBCode, pi.NAICCode,
                tr.EvaluationPeriodEffectiveDate, tr.EvaluationPeriodExpirationDate);
            Console.WriteLine("  insured {0} {1} {2}", insured.FirstName, insured.LastName, insured.Commercial_Name1);
            foreach (WT_USView.Address a in tr.NamedInsured.Addresses)
                Console.WriteLine("  {0} {1}, {2}, {3} {4}", a.Address1, a.Address2, a.City, a.State, a.ZipCode);
            foreach (WT_USView.Phone p in tr.NamedInsured.Phones)
                Console.WriteLine("  {0} phone {1}", p.PhoneType, p.PhoneNumber);
            if (tr.ExternalIDs != null)
                foreach (WT_USView.ExternalID id in tr.ExternalIDs)
                    Console.WriteLine("  claim {0}", id.Code);
            Console.WriteLine("  placing office {0}", request.Producer.PlacingOffice);
            return Answer("OK");
        }

        public void LocalSecurityUI(ref string login, ref string password)
        {
            Console.WriteLine("Local security opened for {0}", login);
        }
    }
}

namespace WARPCfg
{
    public class Services
    {
        public object VendorConfig(string user, ref string adminPW, ref string logo)
        {
            if (string.IsNullOrEmpty(user))
                return WARPExchange.Services.Answer("ERROR", "WARP needs a user to configure.", "Enter a TS login.");

            if (!File.Exists(WARPExchange.Services.CacheFile))
                File.WriteAllBytes(WARPExchange.Services.CacheFile, new byte[0]);
            return WARPExchange.Services.Answer("OK");
        }
    }
}

namespace WARPHook
{
    public class Services
    {
    }
}
