using System;
using System.IO;

namespace LandeRen.Foundation.Common {
    /// <summary>
    /// Resolves the company directory inside the machine-wide common application data folder,
    /// where program config files are stored.
    /// </summary>
    public class DataPathResolver {

        /// <summary>
        /// Recomputed on every read. Spaces are removed from the company name so the folder name
        /// has none.
        /// </summary>
        public static string VariableDataPath {
            get { 
                return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData),
                                   CompanyInformation.COMPANY_NAME.Replace(" ", "")); 
            }
        }
    }
}
