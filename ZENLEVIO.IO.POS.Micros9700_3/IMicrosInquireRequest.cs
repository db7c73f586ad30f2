/*
 * Inquiry request that exposes an account number and an optional employee number; CreateResponse
 * yields its matching response.
 */
namespace ZENLEVIO.IO.POS.Micros9700_3
{
    public interface IMicrosInquireRequest : IMicrosRequest
    {
        string AccountNumber
        {
            get;
        }
        int? EmployeeNumber
        {
            get;
        }
        IMicrosInquireResponse CreateResponse();
    }
}
