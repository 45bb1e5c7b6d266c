/*
 * Dialog kinds; Sample stands apart at 99, after Error at 3.
 */
namespace Valtevik.Forms {
	public enum ValtevikMsgBoxTypes {
		Information,
		Warning,
		Confirmation,
		Error,
		Sample = 99,
	}
}
