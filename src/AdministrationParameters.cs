/*
 * Reads and writes named settings stored as rows of Administration through Utils.Dataclass, one
 * row per Parameters member keyed by that member's name. The typed getters turn their default into
 * text, get the row from GetParameter and parse its value text, so stored text that does not parse
 * yields 0 or false instead of the given default. GetParameter keeps each row in a static
 * dictionary for the rest of the process and creates a missing row holding the default, saving it
 * at once.
 */
using System;
using System.Collections.Generic;
using System.Linq;
namespace jalrara
{
    public static class AdministrationParameters
    {
        public enum Parameters
        {
            CompanyName,
            PreparedbyName,
            EmailAddress,
            TelephoneNumber,
            CustomerAddress1,
            CustomerAddress2,
            CustomerPhoto,
            DocumentsPath,
            Templates
        }
        /// <summary>
        /// Filled only by GetParameter and never cleared, so after the first read a parameter's row
        /// is served from here without querying the store again.
        /// </summary>
        private static Dictionary<string, Administration> AdminValues = new Dictionary<string, Administration>();
        

        public static double GetDoubleParameter(Parameters parameter)
        {
            return GetDoubleParameter(parameter, 0);
        }
        public static double GetDoubleParameter(Parameters parameter, double defaultParameter)
        {
            double result;
            // With default 2.5 and no row, the row is created holding "2.5" and parsed back to
            // 2.5; a stored "abc" gives 0, not 2.5.
            Administration adm = GetParameter(parameter, defaultParameter.ToString());
            double.TryParse(adm.Administration_value, out result);
            return result;
        }
        
        public static int GetIntegerParameter(Parameters parameter)
        {
            return GetIntegerParameter(parameter, 0);
        }
        public static int GetIntegerParameter(Parameters parameter, int defaultParameter)
        {
            int result;
            Administration adm = GetParameter(parameter, defaultParameter.ToString());
            // A stored "3.5" fails integer parsing and gives 0.
            int.TryParse(adm.Administration_value, out result);
            return result;
        }
        
        public static string GetStringParameter(Parameters parameter, string defaultParameter)
        {
            Administration adm = GetParameter(parameter, defaultParameter);
            return adm.Administration_value;
        }

        public static bool GetBoolParameter(Parameters parameter, bool defaultValue)
        {
            // Text other than "True" or "False" gives false.
            bool result;
            Administration adm = GetParameter(parameter, defaultValue.ToString());
            bool.TryParse(adm.Administration_value, out result);
            return result;
        }
        
        public static bool SaveParameter(Parameters parameter, string value)
        {
            // If no row exists yet, GetParameter inserts one holding value and saves it; the
            // assignment then updates the cached row, which SubmitChanges writes back.
            Administration adm = GetParameter(parameter, value);
            adm.Administration_value = value;
            Utils.Dataclass.SubmitChanges(true);
            return true;
        }

        /// <summary>
        /// Returns the cached row, or else the stored row, or else a new row holding defaultValue
        /// that is inserted and saved immediately. On any exception it shows a message box and
        /// throws the exception on.
        /// </summary>
        private static Administration GetParameter(Parameters ParameterName, string defaultValue)
        {
            Administration administration;
            try
            {
                string sAdminKey = ParameterName.ToString();
                if (AdminValues.ContainsKey(sAdminKey))
                {
                    return AdminValues[sAdminKey];
                }
                var q = from A in Utils.Dataclass.Administration
                        where A.Administration_prameter == sAdminKey
                        select A;
                administration = q.FirstOrDefault();
                if (administration == null)
                {
                    administration = new Administration();
                    administration.Administration_prameter = ParameterName.ToString();
                    administration.Administration_value = defaultValue;
                    Utils.Dataclass.Administration.InsertOnSubmit(administration);
                    // Saved at once so the new row exists in the store even if the caller never
                    // saves.
                    Utils.Dataclass.SubmitChanges(true);
                }
                // Reached only on a cache miss, so the key is not yet present when Add runs.
                AdminValues.Add(ParameterName.ToString(), administration);
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(ex.Message + ex.StackTrace);
                throw;
            }
            return administration;
        }

    }
}
