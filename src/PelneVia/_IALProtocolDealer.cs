namespace PelneVia
{
    /// <summary>
    /// The side a message came from (a client connection), handed to every dealer with the message.
    /// </summary>
    public interface _IALProtocolDealer
    {
    }
}
