/*
 * Holds the company's short and legal names as static strings.
 */
namespace LandeRen.Foundation.Common {
    internal class CompanyInformation {
        public static readonly string COMPANY_NAME = "LandeRen";
        public static readonly string COMPANY_LEGAL_NAME = "LandeRen Corporation";
    }
}
