using System;

namespace LANNOVIA
{
    /// <summary>
    /// Stand-in for the decoder of the hidden .enc data that Search.Get_Data_Encrypted reads. No
    /// decoder is written for that data, so every call refuses.
    /// </summary>
    public class Rawy
    {
        public static string Decrypt_At_Postion(string Path, int Position)
        {
            throw new NotSupportedException("Rawy is a stand-in: the .enc data is not decoded here (" + Path + " at " + Position + ").");
        }
    }
}
