using System;
using System.Configuration;
using Gateway;

// Signs a payment request with Gateway.AliPay.CreatUrl and sends it with Get_Http to the billing
// stand-in of the started site (stubs/Billing/billing.html, served as /billing.html). Its URL is the setting BillingUrl in App.config,
// or the first argument.
class Program
{
    static void Main(string[] args)
    {
        string url = args.Length > 0 ? args[0] : ConfigurationManager.AppSettings["BillingUrl"];
        string[] para = { "service=create_direct_pay_by_user", "partner=2088000000000000", "out_trade_no=20240101001", "subject=points", "total_fee=10.00" };
        string sign = AliPay.CreatUrl(para, "utf-8", "MD5", "merchant-key");
        string request = url + "?" + string.Join("&", para) + "&sign=" + sign + "&sign_type=MD5";
        Console.WriteLine(request);
        Console.WriteLine(AliPay.Get_Http(request, 10000));
    }
}
