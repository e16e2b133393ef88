// Stand-in for SecureBlackbox, the commercial PGP library that src/util/PGPHelper.cs calls and that
// no registry serves. It holds only the members PGPHelper calls; the PGP work itself is handed on
// to BouncyCastle.

namespace SBUtils
{
	public static class __Global
	{
		/// <summary>
		/// Lets a test begin behind the licence check. Only tests set it: the library, the example,
		/// the settings and the other stand-ins never do.
		/// </summary>
		public static bool AcceptLicenseForTests = false;

		/// <summary>
		/// The licence check stays in force: no key is accepted, whatever it is.
		/// </summary>
		public static void SetLicenseKey(string licenseKeyS)
		{
			if(!AcceptLicenseForTests)
				throw new System.Exception("PGP library licence key not accepted");
		}
	}
}
