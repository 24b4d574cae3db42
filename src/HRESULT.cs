namespace LandeRen.Foundation.Common {
	/// <summary>
	/// HRESULT-Codes and substructuring details are available here: 
	/// 		https://msdn.microsoft.com/en-us/library/windows/desktop/aa378137%28v=vs.85%29.aspx
	/// </summary>
	///  
	/// This implied a need to populate the C# equivalents... 
	/// 		https://msdn.microsoft.com/en-us/library/system.runtime.interopservices.exception.errorcode%28v=vs.110%29.aspx
	public abstract class HRESULT {

		/// <summary>
		/// Implementations supply the full 32-bit code. Facility and Name are metadata reported
		/// alongside it.
		/// </summary>
		public abstract int ErrorCode { get ; }
		public abstract int Facility { get ; }
		public abstract string Name { get ; }

		public bool isError() {
			// The int is widened to long with sign extension, so any negative ErrorCode (bit 31
			// set) tests as an error.
			return ((ErrorCode & 0x80000000L) > 0);
		}

        /// <summary>
        /// The result always has bit 29 set; bit 31 is added for errors. For example, facility 7,
        /// code 0x7D3 and isError true give 0xA00707D3.
        /// </summary>
        public static int buildHResult(ushort facility, ushort code, bool isError)
        {
            /*see http://en.wikipedia.org/wiki/HRESULT
                         1 <-1
                        0 <-31
            BIT #        1 <-28
                              1987 <-0+15
                               19 <-0+15, +1
            0x80.00.07.D3 = 10000000 00000000 00000111 1 1010 011
            0x80.00.07.D3 = 
                        SEVERITY|RESERVED,FACILITY    ,VALUE
            */

            return (isError ? unchecked((int)0xA0000000) : 0x20000000) | (facility & 0x7FF) << 16 | code & 0xFFFF;
        }
    }
}
