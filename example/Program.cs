// Plays the IMS host's part, and no more: start as
//   Example.exe <data file> <login> <password> <claim number>
using System;
using System.IO;
using System.Windows.Forms;
using DevExpress.XtraBars;
using Entities;
using Entities.Claims;
using Proxies;
using SystemShared;
using TS;

namespace Example
{
    static class Program
    {
        /// <summary>
        /// args must hold four values in this order: data file, TS login, TS password, claim
        /// number.
        /// </summary>
        static void Main(string[] args)
        {
            // what the install ships beside the program
            Directory.CreateDirectory(Application.StartupPath + @"\TS Cache\Windows");
            // CreateDirectory leaves an existing folder as it is, so running the program again is
            // harmless.
            Directory.CreateDirectory(Application.StartupPath + @"\TS Cache\Data");

            IMS.DataService data = IMS.DataService.Load(args[0]);
            // One loaded object answers both proxy roles, so the WARP cache saved through it can
            // be read back from it.
            ProxyManager.ThinDataServiceProxy = data;
            ProxyManager.ThickDataServiceProxy = data;
            SystemGlobals.User = new User { Login = args[1], Password = args[2] };

            TS_Control ts = new TS_Control();
            ClaimsView claim = new ClaimsView { ClaimNumber = args[3] };
            // Every button click passes the clicked item's Tag, cast to CommandContainer, and the
            // one claim given on the command line to PerformInquiry.
            ts.ClickEvent = (sender, e) => ts.PerformInquiry((CommandContainer)e.Item.Tag, claim);
            Console.WriteLine("TS set up: {0}", ts.SetUpTS(args[1], args[2], 1));

            foreach (Policy policy in data.Policies)
            {
                Console.WriteLine();
                Console.WriteLine("TS menu of policy {0}", policy.PolicyNumber);
                // The same order as the tests' SetUpMenu: carrier first, then a fresh menu per
                // policy, so one policy's buttons do not carry over to the next.
                ts.GetCarrier(policy.CarrierUID);
                PopupMenu menu = new PopupMenu();
                ts.SetupMenuItems(menu, policy.UID);
                foreach (BarItemLink link in menu.ItemLinks)
                {
                    Console.WriteLine("[{0}]", link.Item.Caption);
                    // Clicks every button, so each inquiry's console output follows its caption.
                    link.Item.PerformClick();
                }
            }
        }
    }
}
