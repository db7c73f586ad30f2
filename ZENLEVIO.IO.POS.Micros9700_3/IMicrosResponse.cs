/*
 * Reply that reports its message type and builds its ISLMessage from server config.
 */
namespace ZENLEVIO.IO.POS.Micros9700_3
{
    public interface IMicrosResponse
    {
        ISLMessage BuildRawMessage(PosServerConfig config);
        MicrosMessageType MessageType
        {
            get;
        }
    }
}
