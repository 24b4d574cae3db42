using System;
using System.IO;

namespace LandeRen.Foundation.Common {
    /// <summary>
    /// Supplies a folder path for storing data.
    /// </summary>
    public interface IDataPath {
        String getPath();
    }

    public class DataPath: IDataPath {

        public const string COMPANY_NAME = "LandeRen";
        /// <summary>
        /// Shared root instance whose service id is empty, so its path is the company folder
        /// itself.
        /// </summary>
        public static DataPath ROOT_INSTANCE = new DataPath();

        private string serviceId;

        /// <summary> 
        /// root storage
        /// </summary>
        public DataPath() {
            serviceId = "";
        }

        /// <summary>
        /// child storage
        /// </summary>
        public DataPath(String serviceId) {
            // A null service id is stored as an empty string, so Path.Combine in getPath never
            // receives null.
            this.serviceId = (serviceId != null) ? serviceId : "";
        }

        public String getPath() {
            // Result is CommonApplicationData\LandeRen\serviceId. With an empty serviceId, this
            // ends at the company folder.
            return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), COMPANY_NAME, serviceId);
        }
    }
}
