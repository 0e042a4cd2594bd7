using System;

namespace NorraNix
{
    /// <summary>
    /// Sends an error to the back end's error log. It is called from catch blocks, so it never
    /// throws: a failure to send is dropped.
    /// </summary>
    public class cErrorSender
    {
        public void SendErrorLog(string sErrorMsg, string sCustomerCode, string sScreenName)
        {
            try
            {
                WebService ws = new WebService();
                ws.CallService(GetDTO(sErrorMsg, sCustomerCode, sScreenName));
            }
            catch
            {
            }
        }

        private string GetDTO(string sErrorMsg, string sCustomerCode, string sScreenName)
        {
            DTO dto = new DTO { Query = "Error Log" };
            dto.AddFormValue("Message", sErrorMsg);
            dto.AddFormValue("Customer", sCustomerCode);
            dto.AddFormValue("Screen", sScreenName);
            // "{0:u}" ends in 'Z'; dropping it leaves "yyyy-MM-dd HH:mm:ss" in local time.
            dto.AddFormValue("DateCreated", String.Format("{0:u}", DateTime.Now).Substring(0, String.Format("{0:u}", DateTime.Now).Length - 1));
            return dto.getDTO();
        }
    }
}
