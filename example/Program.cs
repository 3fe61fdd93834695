/*
 * Reads the first command-line argument as a command name and runs one handler for it, printing
 * results to standard output and errors to standard error. Main sets up log4net's basic console
 * logging first, so anything the library logs during a command appears among the results. Each
 * branch checks both the command word and the exact argument count, and any mismatch falls through
 * to the usage text, including a run with no arguments. The exit code is 0 on success, 1 when a
 * record or setting name is not found, and 2 for bad usage.
 */
using System;
using System.Data;
using System.Linq;

namespace jalrara.Example
{
    /// <summary>
    /// Runs the library's jobs on the database that App.config names, one command each.
    /// </summary>
    public static class Program
    {
        public static int Main(string[] args)
        {
            // This runs before any command so that messages logged inside the library calls reach
            // the console; Print's fallback message refers the user to them.
            log4net.Config.BasicConfigurator.Configure();
            // With no arguments the command is empty, which matches no branch and ends at the
            // usage message.
            string command = args.Length > 0 ? args[0] : "";
            int id;
            // int.TryParse guards the id, so input such as "analyze abc" or "analyze 5 6" gets the
            // usage text instead of an exception.
            if (command == "analyze" && args.Length == 2 && int.TryParse(args[1], out id))
                return Analyze(id);
            // With two arguments the setting is only read; with three it is saved first and then
            // read back.
            if (command == "setting" && (args.Length == 2 || args.Length == 3))
                return Setting(args[1], args.Length == 3 ? args[2] : null);
            if (command == "photo" && args.Length == 2 && int.TryParse(args[1], out id))
                return Photo(id);
            if (command == "import-contacts" && args.Length == 1)
            {
                Console.WriteLine(OutlookHelper.GetContactList());
                return 0;
            }
            // Takes a recipient, a subject, a body and an optional fifth argument that is passed
            // as the last parameter; the fourth parameter is always null here.
            if (command == "send" && (args.Length == 4 || args.Length == 5))
            {
                OutlookHelper.SendMessageToOutBox(args[1], args[2], args[3], null, args.Length == 5 ? args[4] : null);
                Console.WriteLine("The message was handed to Outlook.");
                return 0;
            }
            if (command == "sites" && args.Length == 1)
            {
                // Prints site entries followed by category entries, one tab-separated name and
                // value per line.
                foreach (var site in DefaultSettings.Sites.Concat(DefaultSettings.Categories))
                    Console.WriteLine(site.Name + "\t" + site.Value);
                return 0;
            }
            Console.Error.WriteLine("usage: analyze <PropertyID> | setting <Name> [<value>] | photo <PhotoId> | import-contacts | send <to> <subject> <body> [<attachment>] | sites");
            return 2;
        }

        /// <summary>
        /// Finds the first Real_Estates entry whose PropertyID equals id and prints its figures in
        /// a fixed order: scalar values, then the two tables, then the MarginalRateofReturn and
        /// SalePriceList entries. If no entry matches, it returns 1 and prints none of them.
        /// </summary>
        private static int Analyze(int id)
        {
            var property = Utils.Dataclass.GetTable<Real_Estates>().FirstOrDefault(P => P.PropertyID == id);
            if (property == null)
            {
                Console.Error.WriteLine("There is no property with id " + id + ".");
                return 1;
            }
            // Each value is printed with two decimals after a tab, so an IncomeSum of 1234.5
            // prints as "IncomeSum", a tab, then "1234.50".
            Action<string, double> show = (name, value) => Console.WriteLine(name + "\t" + value.ToString("0.00"));
            show("IncomeSum", property.IncomeSum);
            show("TotalFundedReserves", property.TotalFundedReserves);
            show("NonReimbursableUtilities", property.NonReimbursableUtilities);
            show("MaintenanceRepairOther", property.MaintenanceRepairOther);
            show("Management", property.Management);
            show("RealEstateTaxes", property.RealEstateTaxes);
            show("Insurance", property.Insurance);
            show("OriginalBasis", property.OriginalBasis);
            show("Depreciation_LandValue", property.Depreciation_LandValue);
            show("Depreciation_DepreciableBase", property.Depreciation_DepreciableBase);
            show("Depreciation_Depreciation", property.Depreciation_Depreciation);
            show("Depreciation_FirstYearDepreciation", property.Depreciation_FirstYearDepreciation);
            show("Depreciation_DepreciationForEachFullYear", property.Depreciation_DepreciationForEachFullYear);
            Console.WriteLine();
            Print(property.NOI_BTCFTable);
            Print(property.OptimalHoldingPeriodTable);
            // Either list may be null, and the empty sequence stands in for it so Concat does not
            // throw. Each entry is labelled with its IncomeName and Year, separated by a tab.
            foreach (var line in (property.MarginalRateofReturn ?? Enumerable.Empty<NOIBTCF>()).Concat(property.SalePriceList ?? Enumerable.Empty<NOIBTCF>()))
                show(line.IncomeName + "\t" + line.Year, line.Value);
            return 0;
        }

        /// <summary>
        /// Writes a DataTable as tab-separated text: a header line of column names, one line per
        /// row, then a blank line. Double cells get two decimals and other cells use ToString.
        /// </summary>
        private static void Print(DataTable table)
        {
            // A null table gets a note instead of being dereferenced.
            if (table == null)
            {
                Console.WriteLine("The table could not be calculated; see the log above.");
                return;
            }
            Console.WriteLine(string.Join("\t", table.Columns.Cast<DataColumn>().Select(C => C.ColumnName)));
            foreach (DataRow row in table.Rows)
                Console.WriteLine(string.Join("\t", row.ItemArray.Select(V => V is double ? ((double)V).ToString("0.00") : V.ToString())));
            Console.WriteLine();
        }

        /// <summary>
        /// Resolves the name against the AdministrationParameters.Parameters enum. This
        /// Enum.TryParse overload is case-sensitive, so the name must match a member exactly. An
        /// unknown name prints every valid name and returns 1.
        /// </summary>
        private static int Setting(string name, string value)
        {
            AdministrationParameters.Parameters parameter;
            if (!Enum.TryParse(name, out parameter))
            {
                Console.Error.WriteLine("Unknown setting " + name + "; one of: " + string.Join(", ", Enum.GetNames(typeof(AdministrationParameters.Parameters))));
                return 1;
            }
            // Because the save comes before the read, the printed line follows it; an empty string
            // is passed to GetStringParameter as the fallback.
            if (value != null)
                AdministrationParameters.SaveParameter(parameter, value);
            Console.WriteLine(parameter + "\t" + AdministrationParameters.GetStringParameter(parameter, ""));
            return 0;
        }

        /// <summary>
        /// Finds a photo by PhotoId and prints its PhotoPath together with the width and height of
        /// photo.Photo, or a note when that property is null.
        /// </summary>
        private static int Photo(int id)
        {
            var photo = Utils.Dataclass.GetTable<Photos>().FirstOrDefault(P => P.PhotoId == id);
            if (photo == null)
            {
                Console.Error.WriteLine("There is no photo with id " + id + ".");
                return 1;
            }
            var image = photo.Photo;
            Console.WriteLine(photo.PhotoPath + "\t" + (image == null ? "no image could be loaded" : image.Width + " x " + image.Height));
            return 0;
        }
    }
}
