/*
 * License-verification backend with no native side: Create always succeeds, and Init and Dispose
 * do nothing.
 */
namespace miberen
{
	public class LicenseVerificationBackendDummy : LicenseVerificationConnector
	{
		public LicenseVerificationBackendDummy(string moduleIdentifier)
			: base(moduleIdentifier, "dummy", string.Empty)
		{
		}
		
		
		public override bool Create()
		{
			return true;
		}
		
		
		public override void Init()
		{
		}
		
		
		public override void Dispose()
		{
		}
	}
}
