using System;
using System.Linq;
using DnsClient;
using ExtCore;
namespace ExtWinFNet
{
    /// <summary>
    /// DNS lookups of ExtWinF_DnsMx (MX, TXT and SPF records), done with the DnsClient package.
    /// Each list holds the records as strings.
    /// </summary>
    public static class ExtWinF_DnsMx_Orig
    {
        private static LookupClient lookupclient = new LookupClient(new LookupClientOptions { Timeout = TimeSpan.FromSeconds(5), Retries = 3 });

        public static ExtCore_ArrayList GetMxRecords(ExtCore_Context context, string strDomain)
        {
            ExtCore_ArrayList alist = new ExtCore_ArrayList(context);
            IDnsQueryResponse response = lookupclient.Query(strDomain, QueryType.MX);
            foreach (var record in response.Answers.MxRecords().OrderBy(r => r.Preference))
            {
                alist.Add(record.Exchange.Value.TrimEnd('.'));
            }
            return alist;
        }

        public static ExtCore_ArrayList GetTextRecords(ExtCore_Context context, string strDomain)
        {
            ExtCore_ArrayList alist = new ExtCore_ArrayList(context);
            IDnsQueryResponse response = lookupclient.Query(strDomain, QueryType.TXT);
            foreach (var record in response.Answers.TxtRecords())
            {
                alist.Add(string.Join("", record.Text));
            }
            return alist;
        }

        public static ExtCore_ArrayList GetSPFRecords(ExtCore_Context context, string strDomain)
        {
            ExtCore_ArrayList alist = new ExtCore_ArrayList(context);
            foreach (string strRecord in GetTextRecords(context, strDomain))
            {
                if (strRecord.StartsWith("v=spf1", StringComparison.OrdinalIgnoreCase))
                {
                    alist.Add(strRecord);
                }
            }
            return alist;
        }

        public static bool IsSPFSetup(ExtCore_Context context, string strValue)
        {
            return GetSPFRecords(context, strValue).Count > 0;
        }
    }
}
