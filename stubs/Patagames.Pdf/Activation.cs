// Stand-in for the Patagames SDK's activation type (no registry serves the SDK). It exists only so
// that LicenseService finds it by name; it holds no licence key and activates nothing.
namespace Patagames.Activation {

	/// <summary>
	/// The SDK's activation type, empty.
	/// </summary>
	public static class Activation
	{
	}

}
