/*
 * Binds native social-request calls: a factory taking service type, an int method, URL and
 * parameters, plus objUuid-keyed calls that set the account and perform the request with a string
 * handler.
 */
using System.Runtime.InteropServices;

namespace TELREVIK.iOS.Native.Social
{
public partial class SLRequest
{
	[DllImport("__Internal")]
	protected extern static void UP_SLRequest_set_account(string objUuid, string value);

	[DllImport("__Internal")]
	protected extern static string UP_SLRequest_requestForServiceType_requestMethod_URL_parameters_(string serviceType, int requestMethod, string url, string parameters);

	[DllImport("__Internal")]
	protected extern static void UP_SLRequest_performRequestWithHandler_(string objUuid, string handler);
}
}
