/*
 * Change reasons with explicit values; AccountChange is 3 though declared before
 * QuotaViolationChange at 2.
 */
namespace TELREVIK.iOS.Native.Foundation {
	public enum NSUbiquitousKeyValueStoreChangeReasonValues {

		ServerChange = 0,
		InitialSyncChange = 1,
		AccountChange = 3,
		QuotaViolationChange = 2

	}

}
