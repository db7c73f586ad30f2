/*
 * Inquiry reply holding lines of info text, settable before BuildRawMessage.
 */
namespace ZENLEVIO.IO.POS.Micros9700_3
{
    public interface IMicrosInquireResponse : IMicrosResponse
    {
        string[] InfoMessage
        {
            get;
            set;
        }
    }
}
