/*
 * Sends a request XML string with fixed credentials to the external data service and parses the
 * reply into a DataTable. The raw reply is also kept so callers can inspect it after CallService
 * returns.
 */
using System;


namespace NorraNix
{
    public class WebService
    {
        private static string Username = "norraNix";
        private static string Password = "YOUR_SERVICE_PASSWORD";
        private NorraNix.ExternalData.talratra oED;
        private bool IsDebug = true;
        private string response = "";

        public WebService()
        {
            oED = new NorraNix.ExternalData.talratra();
        }

        public DataTable CallService(string XML)
        {
            if (IsDebug)
            {
                Console.WriteLine("WSDL:" + XML);
            }
            // Overwritten on every call, so getXMLResponse reflects only the most recent request.
            response = oED.Query(Username, Password, XML);
            if (IsDebug)
            {
                Console.WriteLine("WSDL Response:" + response);
            }
            DataTable dt = new DataTable();
            return dt.LoadTable(response);
        }

        public string getXMLResponse()
        {
            return response;
        }


    }
}
