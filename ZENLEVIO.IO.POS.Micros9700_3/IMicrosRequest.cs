/*
 * Read-only view of an incoming request: its raw ISLMessage and its Micros message type.
 */
namespace ZENLEVIO.IO.POS.Micros9700_3
{
    public interface IMicrosRequest
    {
        ISLMessage RawMessage
        {
            get;
        }
        MicrosMessageType MessageType
        {
            get;
        }
    }
}
