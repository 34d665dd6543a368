/*
 * Runs three activation web-service calls (perform, refresh, release) for a product key and
 * reports the result. Each method creates its own CopyProtection, calls SetInstallationID, and
 * encodes an identifier from it. It sends that identifier with the key and environment details.
 * Each reply then passes through MakeXMLCompliant, CreateXMLDocument and GetStandardResponseCodes
 * in that order, giving a success flag, a reason code and an error message.
 */
using Galmevo.Utils;
using static Galmevo.Utils.WebServiceConnector;
namespace Galmevo.Protection
{
	public class TestProtection : object
	{
		/// <summary>
		/// Sends the encoded request data, four fixed concatenated strings, and the machine and
		/// user names. The extra out string returned by PerformActivation is not used.
		/// </summary>
		public static bool TestPerformActivation(string productKey, out int ireason, out string errorMsg)
		{
			CopyProtection copyProtection = new CopyProtection();
			string sInstallationID;
			// Runs before GetActivationRequest, the same order the other two methods use before
			// reading installation state.
			copyProtection.SetInstallationID();
			ActivationRequest request = copyProtection.GetActivationRequest();
			// EncodeBlock is called with 20 and 4 on the activation request data to produce the
			// string passed as the installation identifier.
			CopyProtection.EncodeBlock(20, 4, request.data, out sInstallationID);
			string @string;
			return Utilities.GetStandardResponseCodes(Utilities.CreateXMLDocument(Utilities.MakeXMLCompliant(WebService.PerformActivation(productKey, sInstallationID, string.Concat(new string[]
			{
				"Galmevo.Protection.PerformActivation_3",
				"E2",
				"C1_1",
				"4",
				"D",
				"NftRN6DEQSPNSnGwKRelJVuimdIxtJgv",
				".WM40uQ3CNq7gBieCe3ZCYvga",
				"Tu_kd6hv",
				"Ugov7sSbp",
				"QNnnTcKigNLjcXtyqprsltw4RM8g",
				"F8TKZ_1",
				"Lx"
			}), string.Concat(new string[]
			{
				"Galmevo.Protection.PerformActivation_4",
				"QF81nijegyRpPfAdcRTSi54jiW1rP8u4k",
				"v_0",
				"61fbhmSKvAJhs9_fTbOK.6bgqOLWo",
				"22TfmAt",
				"I8RsX7UlL3xE97MbI35aYWKQlL8n",
				"TzepDXBl",
				"HOIq7XhWp_",
				"JAP8Fk7Z4NLi6TaAJnBj.VhkQIfo",
				"bjE2f0"
			}), string.Concat(new string[]
			{
				"Galmevo.Protection.PerformActivation_5",
				"M",
				"Lhq3oDLT6QLv3cPCvuFAYzNJ599b9dVz2",
				"B0",
				"Pk3OD",
				"N9kpvOBtVE7nCqZ0MEYVs",
				"5NFHcuxZ1.p8ZaXQCw1iQ24QafhsTjZss9Afcz",
				".vD4lYWUPjjGdbFYdfNUYYKjlFyRevMBX5",
				"IG.2D_state",
				"5Oa7HdwOWJr3t0QAZYu9eF_1"
			}), string.Concat(new string[]
			{
				"Galmevo.Protection.PerformActivation_6",
				"q73ZjeNPXCKQe6KwI",
				"sbUMfqdzWq0d.aNJyjmIQUpa_jpk",
				"g_N",
				"s0NkxnoMDt_9cplAgz9oTKkoguhfNzS",
				"NMP2rpojSeINy6QfATj",
				"pke_",
				".iIXAZv_.U1DT4uC_cb4pAZVeMsBfb",
				"u8licxwOvUyhXPcmo1bdm",
				"sG0_1"
			}), System.Environment.MachineName, System.Environment.UserName, out @string))), out ireason, out errorMsg);
		}
		/// <summary>
		/// Builds the same identifier as TestPerformActivation but sends only the key, identifier
		/// and user name. Its extra out string is also unused.
		/// </summary>
		public static bool TestRefreshActivation(string productKey, out int ireason, out string errorMsg)
		{
			CopyProtection copyProtection = new CopyProtection();
			string sInstallationID;
			copyProtection.SetInstallationID();
			ActivationRequest request = copyProtection.GetActivationRequest();
			CopyProtection.EncodeBlock(20, 4, request.data, out sInstallationID);
			string @string;
			return Utilities.GetStandardResponseCodes(Utilities.CreateXMLDocument(Utilities.MakeXMLCompliant(WebService.RefreshActivation(productKey, sInstallationID, System.Environment.UserName, out @string))), out ireason, out errorMsg);
		}
		public static bool TestReleaseActivation(string productKey, out int ireason, out string errorMsg)
		{
			CopyProtection copyProtection = new CopyProtection();
			// copyProtection2 refers to the same object, so SetInstallationID through it sets the
			// _InstallationID read below.
			CopyProtection copyProtection2 = copyProtection;
			string sSerial;
			copyProtection2.SetInstallationID();
			// Unlike the other methods, this encodes the raw _InstallationID with 16 as the first
			// argument, not the activation request data.
			CopyProtection.EncodeBlock(16, 4, copyProtection._InstallationID, out sSerial);
			return Utilities.GetStandardResponseCodes(Utilities.CreateXMLDocument(Utilities.MakeXMLCompliant(WebService.ReleaseActivation(productKey, sSerial, System.Environment.UserName))), out ireason, out errorMsg);
		}
	}
}
