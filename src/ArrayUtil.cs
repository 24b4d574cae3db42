namespace LandeRen.Foundation.Common
{
    /// <summary>
    /// Static helper for filling byte buffers.
    /// </summary>
    public class ArrayUtil
    {
        //======================================================================
        /// <summary>
        /// Description:  Perform fill on a given data buffer, for a specified count using a specific byte value.
        /// Notes:
        /// </summary>
        /// 
        /// <param name="data">Input - A correctly sized buffer, to contain the serialized value of this data item.</param>
        /// <param name="b">Input - The byte value to "fill" into the buffer (i.e. 0x11, 0x43, etc.).</param>
        //======================================================================
        public static void FillArray(byte[] data, byte b)
        {
            // Every element is overwritten, whatever the array's length. An empty array is left
            // unchanged, and a null array throws.
            for (int i = 0; i < data.Length; i++)
            {
                data[i] = b;
            }
        }
    }
}
