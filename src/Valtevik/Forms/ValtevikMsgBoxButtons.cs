/*
 * Button choices as bit values; YesNO and OKCancel are ORs of single flags.
 */
namespace Valtevik.Forms {
	public enum ValtevikMsgBoxButtons {
		None,
		OK = 1,
		Yes = 2,
		No = 4,
		YesNO = 6,
		Ignore = 8,
		Retry = 16,
		Abort = 32,
		Cancel = 64,
		OKCancel = 65,
	}
}
