/*
 * Declares crypto event kinds and the delegate signature for their handlers.
 */
namespace LANNOVIA

{
    public enum CryptoEventType
    { Message, FileProgress };

    public delegate void cryptoEventHandler(object sender, CryptoEventArgs e);

}
